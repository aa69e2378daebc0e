namespace Dalmelor.Torterio.Framework.Common
{
    /// <summary>
    /// 代理服务器的连接信息
    /// </summary>
    internal struct ProxyInfo
    {
        #region private fields
        /// <summary>
        /// 代理服务器的Address
        /// </summary>
        private string m_strAddress;

        /// <summary>
        /// 代理服务器的连接端口
        /// </summary>
        private int m_intPort;

        /// <summary>
        /// 代理服务器的用户名
        /// </summary>
        private string m_strUserName;

        /// <summary>
        /// 代理服务器的密码
        /// </summary>
        private string m_strPassword;
        #endregion

        #region Constructor
        /// <summary>
        /// 带参数的构造函
        /// </summary>
        /// <param name="strAddress">代理服务器的地址</param>
        /// <param name="intPort">代理服务器的端口号</param>
        public ProxyInfo(string strAddress, int intPort)
        {
            m_strAddress = strAddress;
            m_intPort = intPort;
            m_strUserName = string.Empty;
            m_strPassword = string.Empty;
        }

        /// <summary>
        /// 带参数的构造函
        /// </summary>
        /// <param name="strAddress">代理服务器的地址</param>
        /// <param name="intPort">代理服务器的端口号</param>
        /// <param name="strUserName">用户名</param>
        /// <param name="strPassword">密码</param>
        public ProxyInfo(string strAddress, int intPort, string strUserName, string strPassword)
        {
            m_strAddress = strAddress;
            m_intPort = intPort;
            m_strUserName = strUserName;
            m_strPassword = strPassword;
        }
        #endregion

        #region properties
        /// <summary>
        /// 代理服务器IP地址（IPv6或IPv4，DNS域名）
        /// </summary>
        public string Address
        {
            get { return m_strAddress; }
        }

        /// <summary>
        /// 代理服务器端口号（0～65535）
        /// </summary>
        public int Port
        {
            get { return m_intPort; }
        }

        /// <summary>
        /// 用户名（如果不通过HTTP连接到Internet资源，设置为空字符串）
        /// </summary>
        public string UserName
        {
            get { return m_strUserName; }
        }

        /// <summary>
        /// 代理服务器的连接密码
        /// </summary>
        public string Password
        {
            get { return m_strPassword; }
        }
        #endregion
    }
}
