/*
 * Names where an SMTP mail configuration is read from: the XML file name, the node path inside it,
 * and a key name for each setting (Address, Port, LoginType, UserName, Password, SenderEmail).
 * Each key name is paired with a "_Value" field holding its default. The internal class only holds
 * static readonly strings.
 */
using System;

namespace Dalmelor.Torterio.Report
{
    class EmailReadOnly
    {
        public EmailReadOnly()
        {
        }

        public static readonly String SmtpMail_Configure_File_Name = "EmailServer_Configure.xml";

        /// <summary>
        /// Written as an absolute, slash-separated node path starting from the document root.
        /// </summary>
        public static readonly String Email_Default_SMTPEmailServerPath = @"/Configure/SMTPEmailServer";

        public static readonly String Email_Default_Address = "Address";
        public static readonly String Email_Default_Address_Value = "127.0.0.1";
        public static readonly String Email_Default_Port = "Port";
        public static readonly String Email_Default_Port_Value = "25";
        public static readonly String Email_Default_LoginType = "LoginType";
        public static readonly String Email_Default_LoginType_Value = "0";
        public static readonly String Email_Default_UserName = "UserName";
        public static readonly String Email_Default_UserName_Value = string.Empty;
        public static readonly String Email_Default_Password = "Password";
        public static readonly String Email_Default_Password_Value = string.Empty;
        public static readonly String Email_Default_SenderEmail = "SenderEmail";
        public static readonly String Email_Default_SenderEmail_Value = string.Empty;

    }
}
