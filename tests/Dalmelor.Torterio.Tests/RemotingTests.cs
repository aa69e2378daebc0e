/*
 * Starts .NET Remoting servers on free loopback ports and calls an echo object through them in two
 * ways. The first uses a server-activated object whose address is read from a client XML file. The
 * second uses a client-activated object created from a second application domain. FreePort and
 * Listens surround each test: the port is chosen before the server starts, and after StopServer
 * nothing may accept connections on it. NewServiceInfo describes one TCP channel and registers the
 * echo type as Singleton for both kinds of server.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using Dalmelor.Torterio.Framework.Remoting;
using Xunit;

namespace Dalmelor.Torterio.Tests
{
    /// <summary>
    /// Object served by the remoting tests.
    /// </summary>
    public class RemotingEchoService : MarshalByRefObject
    {
        public string Echo(string strText)
        {
            return "echo:" + strText;
        }
    }

    /// <summary>
    /// Client of a client-activated service, run in an application domain of its own.
    /// </summary>
    public class RemotingCaoClient : MarshalByRefObject
    {
        public string Call(string strUrl, string strText)
        {
            // Passing a UrlAttribute asks the activator at that URL to create the object, so the
            // result should be a transparent proxy. A local object yields null, and the Echo
            // assertion then fails.
            RemotingEchoService udtService = (RemotingEchoService)Activator.CreateInstance(typeof(RemotingEchoService), null, new object[] { new UrlAttribute(strUrl) });
            return RemotingServices.IsTransparentProxy(udtService) ? udtService.Echo(strText) : null;
        }
    }

    /// <summary>
    /// F7: SAO and CAO remoting servers on a loopback port, the client XML and the client creater.
    /// </summary>
    public class RemotingTests
    {
        private static int FreePort()
        {
            // Port 0 lets the operating system choose a free port. Stopping the listener releases
            // it for the server, but another process could take it in the meantime.
            TcpListener udtListener = new TcpListener(IPAddress.Loopback, 0);
            udtListener.Start();
            int intPort = ((IPEndPoint)udtListener.LocalEndpoint).Port;
            udtListener.Stop();
            return intPort;
        }

        private static bool Listens(int intPort)
        {
            try
            {
                // A successful connect means something still listens on the port; a refused
                // connection throws SocketException and gives false.
                using (new TcpClient("127.0.0.1", intPort))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static RemotingServiceInfo NewServiceInfo(int intPort, string strInterface)
        {
            return new RemotingServiceInfo(new RemotingChannelInfo("Tcp", "127.0.0.1", intPort, "Binary", "Full"),
                new RemotingTypeInfo[] { new RemotingTypeInfo("Singleton", typeof(RemotingEchoService).Assembly.Location, typeof(RemotingEchoService).FullName, strInterface) });
        }

        [Fact]
        public void SaoServerAnswersTheClientNamedInTheClientXml()
        {
            int intPort = FreePort();
            string strXml = Path.Combine(Path.GetTempPath(), "RemotingClient-" + Guid.NewGuid().ToString("N") + ".xml");
            // BadServer names port 70000, above the highest TCP port of 65,535, and the test
            // expects reading that entry to throw ArgumentException.
            File.WriteAllText(strXml, "<Configure><DbServer><Channel>Tcp</Channel><Address>127.0.0.1</Address><Port>" + intPort + "</Port><Interface>EchoSao</Interface></DbServer>"
                + "<BadServer><Channel>Tcp</Channel><Address>127.0.0.1</Address><Port>70000</Port><Interface>EchoSao</Interface></BadServer></Configure>");

            RemotingClientRequestConfigure udtConfigure = new RemotingClientRequestConfigure();
            Assert.Throws<ArgumentException>(() => udtConfigure.GetRemotingClientInfo(strXml, "/Configure/BadServer"));
            RemotingClientRequestInfo udtRequest = udtConfigure.GetRemotingClientInfo(strXml, RemotingReadOnly.Remoting_Default_MapServerPath);
            // The XML file is deleted as soon as it has been read, before the server starts.
            File.Delete(strXml);
            Assert.Equal(intPort, udtRequest.Port);

            SAORemotingService udtServer = new SAORemotingService();
            udtServer.StartServer(NewServiceInfo(intPort, "EchoSao"));
            try
            {
                RemotingClientCreater<RemotingEchoService> udtCreater = new RemotingClientCreater<RemotingEchoService>();
                // The URL is built from the configured channel, address, port and interface
                // through the shared format string, so it must match the interface name the server
                // registered.
                udtCreater.SetRequestUrl(string.Format(RemotingReadOnly.RemotingServer_Address, udtRequest.Channel, udtRequest.Address, udtRequest.Port, udtRequest.Interface));
                RemotingEchoService udtProxy = udtCreater.CreateRemotingClient();

                Assert.True(RemotingServices.IsTransparentProxy(udtProxy));
                Assert.Equal("echo:sao", udtProxy.Echo("sao"));
            }
            finally
            {
                udtServer.StopServer();
            }
            // StopServer must also close the listening socket, not just stop serving the object.
            Assert.False(Listens(intPort));
        }

        [Fact]
        public void CaoServerCreatesObjectsForAClientDomain()
        {
            int intPort = FreePort();
            CAORemotingService udtServer = new CAORemotingService();
            udtServer.StartServer(NewServiceInfo(intPort, "EchoCao"));
            // The client domain gets the same setup as the test domain, so it can load the test
            // assembly. Activation from there is a cross-domain remoting call.
            AppDomain appdClient = AppDomain.CreateDomain("RemotingClient", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                RemotingCaoClient udtClient = (RemotingCaoClient)appdClient.CreateInstanceAndUnwrap(typeof(RemotingCaoClient).Assembly.FullName, typeof(RemotingCaoClient).FullName);

                // The URL ends in the interface name EchoCao that NewServiceInfo registered for
                // this server.
                Assert.Equal("echo:cao", udtClient.Call("tcp://127.0.0.1:" + intPort + "/EchoCao", "cao"));
            }
            finally
            {
                AppDomain.Unload(appdClient);
                udtServer.StopServer();
            }
            Assert.False(Listens(intPort));
        }
    }
}
