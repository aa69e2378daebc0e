/*
 * Holds one server's connection settings as strings, trimming them as they are assigned. It builds
 * request URLs through the ConstDefinition.RequestUrl format and checks the settings with
 * MyChecker in IsValid.
 */
using System;

namespace Dalmelor.Torterio.Framework.Common
{
    // ServerConnectionInfo

    // 服务器连接类
    // Name名称；ChannelType通道类型；IpAddress地址；Port端口；ServicePort服务端口；InterfaceUrl接口地址
    public class ServerConnectionInfo
    {
        private string m_strName = string.Empty;

        public string Name
        {
            get { return m_strName; }
            // Trims on assignment, so "  Main " is stored as "Main"; a null value makes Trim throw
            // NullReferenceException.
            set { m_strName = value.Trim(); }
        }

        private string m_strChannelType = string.Empty;

        public string ChannelType
        {
            get { return m_strChannelType; }
            // Also upper-cased, so " http" is stored as "HTTP", and both RequestUrl and
            // CheckChannelType see that form.
            set { m_strChannelType = value.Trim().ToUpper(); }
        }

        private string m_strIpAddress = string.Empty;

        public string IpAddress
        {
            get { return m_strIpAddress; }
            set { m_strIpAddress = value.Trim(); }
        }

        private string m_strPort = string.Empty;

        public string Port
        {
            get { return m_strPort; }
            set { m_strPort = value.Trim(); }
        }

        private string m_strServicePort = string.Empty;

        public string ServicePort
        {
            get { return m_strServicePort; }
            set { m_strServicePort = value.Trim(); }
        }

        private string m_strInterfaceUrl = string.Empty;

        public string InterfaceUrl
        {
            get { return m_strInterfaceUrl; }
            set { m_strInterfaceUrl = value.Trim(); }
        }

        public string RequestUrl
        {
            // Fills the format's placeholders 0 to 3 with channel type, IP address, service port
            // and interface URL; Port takes no part in the URL.
            get { return string.Format(ConstDefinition.RequestUrl, m_strChannelType, m_strIpAddress, m_strServicePort, m_strInterfaceUrl); }
        }

        public string RequestUrlPrefix
        {
            // The same format with an empty interface URL.
            get { return string.Format(ConstDefinition.RequestUrl, m_strChannelType, m_strIpAddress, m_strServicePort, ""); }
        }

        #region Methods
        /// <summary>
        /// Get server IP
        /// </summary>
        public string GetIPAddress()
        {
            return m_strIpAddress;
        }

        /// <summary>
        /// Get server Name
        /// </summary>
        public string GetServerName()
        {
            return m_strName;
        }

        /// <summary>
        /// Get server Port
        /// </summary>
        public string GetPort()
        {
            return m_strPort;
        }

        /// <summary>
        /// Validate server connection info
        /// </summary>
        public bool IsValid()
        {
            // Checks stop at the first failure, in order Name, ChannelType, IpAddress, Port,
            // ServicePort; InterfaceUrl is never checked.
            if (string.IsNullOrEmpty(Name))
            {
                return false;
            }
            else if (!Utility.MyChecker.CheckChannelType(ChannelType))
            {
                return false;
            }
            else if (!Utility.MyChecker.CheckIpAddress(IpAddress))
            {
                return false;
            }
            else if (!Utility.MyChecker.CheckPort(Port))
            {
                return false;
            }
            else if (!Utility.MyChecker.CheckPort(ServicePort))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion
    }
}
