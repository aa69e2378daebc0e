/*
 * Starts a remoting server from the given settings and stops it.
 */
namespace Dalmelor.Torterio.Framework.Remoting
{
    public interface IRemotingService
    {
        void StartServer(RemotingServiceInfo udtRemotingInfo);

        void StopServer();
    }
}
