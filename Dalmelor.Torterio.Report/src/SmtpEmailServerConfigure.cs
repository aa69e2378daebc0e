/*
 * Loads SMTP server settings from an XML file into the inherited properties and throws on the
 * first problem it finds. The problems are a missing file, a file that fails to load, a missing
 * server node, and a port or login type that is not an integer.
 */
using System;
using System.IO;
using Dalmelor.Torterio.Framework.Email;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Report
{
    internal class SmtpEmailServerConfigure : AbstractSmtpEmailServerConfigure
    {
        public override void Initialize(string strConfigureFileFullName)
        {
            if (!File.Exists(strConfigureFileFullName))
            {
                throw new FileNotFoundException("File don't exist", strConfigureFileFullName);
            }
            XmlHelper xmlHelper = new XmlHelper();
            if (!xmlHelper.Load(strConfigureFileFullName))
            {
                throw new FileLoadException("File load fail", strConfigureFileFullName);
            }
            XmlNodeAdopter xna = xmlHelper.GetSingleNode(EmailReadOnly.Email_Default_SMTPEmailServerPath);
            if (xna == null)
            {
                throw new FileLoadException("File load fail", strConfigureFileFullName);
            }
            // Each read passes a child node name together with a second EmailReadOnly constant.
            this.IpAddress = xna.GetChildNodeInnerText(EmailReadOnly.Email_Default_Address, EmailReadOnly.Email_Default_Address_Value);
            this.UserName = xna.GetChildNodeInnerText(EmailReadOnly.Email_Default_UserName, EmailReadOnly.Email_Default_UserName_Value);
            this.Password = xna.GetChildNodeInnerText(EmailReadOnly.Email_Default_Password, EmailReadOnly.Email_Default_Password_Value);
            this.SenderEmail = xna.GetChildNodeInnerText(EmailReadOnly.Email_Default_SenderEmail, EmailReadOnly.Email_Default_SenderEmail_Value);
            string strPort = xna.GetChildNodeInnerText(EmailReadOnly.Email_Default_Port, EmailReadOnly.Email_Default_Port_Value);
            string strLoginType = xna.GetChildNodeInnerText(EmailReadOnly.Email_Default_LoginType, EmailReadOnly.Email_Default_LoginType_Value);
            // Properties set above stay assigned if a parse below throws. Port is already set when
            // LoginType is checked.
            int intPort = -1;
            if (!Int32.TryParse(strPort, out intPort))
            {
                throw new ArgumentException(string.Format("Xml file {0}: Port must be int.", strConfigureFileFullName));
            }
            this.Port = intPort;
            int intLoginType = -1;
            if (!Int32.TryParse(strLoginType, out intLoginType))
            {
                throw new ArgumentException(string.Format("Xml file {0}: LoginType must be int.", strConfigureFileFullName));
            }
            this.LoginType = intLoginType;
        }
    }
}
