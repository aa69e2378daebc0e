/*
 * Exposes remoting service settings and loads them from a configuration file path, returning
 * success as a bool.
 */
using System;

namespace Dalmelor.Torterio.Framework.Remoting
{
    public interface IRemotingServiceConfigure
    {
        RemotingServiceInfo RemotingServiceInfo { get; }

        bool LoadRemotingServiceConfigure(String strMapConfigureFileFullName);
    }
}
