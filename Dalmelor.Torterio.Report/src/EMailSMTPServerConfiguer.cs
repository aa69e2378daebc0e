/*
 * Loads SMTP settings from the fixed XML path in PathReadonly into public fields: address, port,
 * login type, user name, password and sender. If the file is missing, an error is logged and the
 * field defaults stay. Every root child named Server overwrites all six fields, so the last Server
 * element wins.
 */
using System;
using System.Xml;
using System.IO;
using Dalmelor.Torterio.Utility;
using Dalmelor.Torterio.Framework.Common;

namespace Dalmelor.Torterio.Report
{
    public class EMailSMTPServerConfiguer
    {
        public string m_strIPAddress = "";
        /// <summary>
        /// The port starts at the shared default from EmailReadOnly and keeps it unless a Server
        /// element is read.
        /// </summary>
        public int m_intPort = Dalmelor.Torterio.Framework.Email.EmailReadOnly.Email_Server_Defaule_Port;
        public int m_intLoginType = 0;
        public string m_strUserName = "";
        public string m_strPassword = "";
        public string m_strSender = "";

        public void Load()
        {
            XmlDocument xdtXmlDocument = new XmlDocument();
            // A missing file is logged and the fields keep their defaults.
            if (!File.Exists(PathReadonly.m_strEMailSMTPServerConfiguer))
            {
                LogConsole.WriteError("文件" + PathReadonly.m_strEMailSMTPServerConfiguer + "不存在");
                return;
            }
            xdtXmlDocument.Load(PathReadonly.m_strEMailSMTPServerConfiguer);
            XmlNode xndXmlNode = xdtXmlDocument.DocumentElement;
            // A document without a root element leaves every field at its default.
            if (xndXmlNode == null) return;
            XmlNodeList xndXmlNodeList = xndXmlNode.ChildNodes;
            for (int i = 0; i < xndXmlNodeList.Count; i++)
            {
                if (xndXmlNodeList[i].Name == "Server")
                {
                    // All six attributes are required. A missing one makes the indexer return null
                    // and throws. Port or LoginType text that is not an integer throws
                    // FormatException from Convert.ToInt32.
                    m_strIPAddress = xndXmlNodeList[i].Attributes["Address"].Value;
                    m_intPort = Convert.ToInt32(xndXmlNodeList[i].Attributes["Port"].Value);
                    m_intLoginType = Convert.ToInt32(xndXmlNodeList[i].Attributes["LoginType"].Value);
                    m_strUserName = xndXmlNodeList[i].Attributes["UserName"].Value;
                    m_strPassword = xndXmlNodeList[i].Attributes["Password"].Value;
                    m_strSender = xndXmlNodeList[i].Attributes["Sender"].Value;
                }
            }
        }
    }
}
