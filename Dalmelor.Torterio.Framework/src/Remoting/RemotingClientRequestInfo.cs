/*
 * Holds the four values a remoting client needs to reach a server, fixed at construction and
 * exposed through read-only getters.
 */
namespace Dalmelor.Torterio.Framework.Remoting
{        
    /// <summary>
    /// 用于客户端配置的请求数据
    /// </summary>
    public class RemotingClientRequestInfo
    {
        /// <summary>
        /// The arguments come in channel, address, port, interface order, matching the placeholders
        /// of RemotingServer_Address. None of them is checked.
        /// </summary>
        public RemotingClientRequestInfo(string strChannel, string strAddress, int intPort, string strInterface)
        {
            this.m_strChannel = strChannel;
            this.m_strAddress = strAddress;
            this.m_intPort = intPort;
            this.m_strInterface = strInterface;
        }

        public string Channel { get { return this.m_strChannel; } }

        public string Address { get { return this.m_strAddress; } }

        public int Port { get { return this.m_intPort; } }

        public string Interface { get { return this.m_strInterface; } }
        
        #region Data
        private string m_strChannel = string.Empty;
        private string m_strAddress = string.Empty;
        private int m_intPort = 0;

        private string m_strInterface = string.Empty;
        #endregion
    }
}
