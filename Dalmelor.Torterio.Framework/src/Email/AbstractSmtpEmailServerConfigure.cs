/*
 * Base for SMTP server settings. A subclass implements Initialize to fill the properties from the
 * given configuration file name through the protected setters, while other code can only read
 * them. The IpAddress, Port and SenderEmail setters validate with MyChecker and throw
 * ArgumentException on a rejected value, so bad configuration surfaces during Initialize.
 * LoginType, UserName and Password accept any value.
 */
using System;

using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Framework.Email
{
    public abstract class AbstractSmtpEmailServerConfigure
    {
        public abstract void Initialize(string strConfigureFileFullName);

        public string IpAddress
        {
            get
            {
                return m_strIpAddress;
            }

            protected set
            {
                // The field is assigned only after the check passes, so a rejected address leaves
                // the previous value in place.
                if (false == MyChecker.CheckIpAddress(value))
                {
                    throw new ArgumentException(string.Format("Argument Error:{0}. Ip address must be *.*.*.*.", value));
                }

                m_strIpAddress = value;
            }
        }

        public int Port
        {
            get
            {
                return m_intPort;
            }

            protected set
            {
                // Which ports are accepted is decided by MyChecker.CheckPort; a rejected port
                // keeps the old value.
                if (false == MyChecker.CheckPort(value))
                {
                    throw new ArgumentException(string.Format("Argument Error:{0}. Port must be int.", value));
                }

                m_intPort = value;
            }
        }

        public int LoginType
        {
            get
            {
                return m_intLoginType;
            }

            protected set
            {
                m_intLoginType = value;
            }
        }

        public string UserName
        {
            get
            {
                return m_strUserName;
            }

            protected set
            {
                m_strUserName = value;
            }
        }

        public string Password
        {
            get
            {
                return m_strPassword;
            }

            protected set
            {
                m_strPassword = value;
            }
        }

        public string SenderEmail
        {
            get
            {
                return m_strSenderEmail;
            }

            protected set
            {
                // As with IpAddress, a value that fails CheckEmailAddress throws before the field
                // changes.
                if (false == MyChecker.CheckEmailAddress(value))
                {
                    throw new ArgumentException(string.Format("Argument Error:{0}. Email must be *@*.", value));
                }

                m_strSenderEmail = value;
            }
        }

        /// <summary>
        /// These defaults bypass the setters' checks, so IpAddress and SenderEmail stay empty if a
        /// subclass never sets them.
        /// </summary>
        private string m_strIpAddress = string.Empty;
        private int m_intPort = EmailReadOnly.Email_Server_Defaule_Port;
        private int m_intLoginType = 0;
        private string m_strUserName = string.Empty;
        private string m_strPassword = string.Empty;
        private string m_strSenderEmail = string.Empty;
    }
}
