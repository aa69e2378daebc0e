/*
 * Sends mail through SmtpEmailSender to a local SMTP server and checks what that server stored,
 * and also checks that a port with no listener makes Send return false. LocalSmtpServerConfigure
 * sets the address, port and sender in its constructor and leaves Initialize empty, so no
 * configuration file is read. The delivery test tags the subject, body, attachment and one
 * receiver with a fresh GUID, which lets it pick out its own mail in the maildir among mails from
 * earlier runs. DecodeBase64Part recovers the base64-encoded HTML body and attachment text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Dalmelor.Torterio.Framework.Email;
using Xunit;

namespace Dalmelor.Torterio.Tests
{
    /// <summary>
    /// F6: SmtpEmailSender sends to the local SMTP server on 127.0.0.1:2525, which keeps each mail in
    /// the maildir Mail beside the tests.
    /// </summary>
    public class MailTests
    {
        /// <summary>
        /// SMTP server settings as a host program sets them.
        /// </summary>
        private class LocalSmtpServerConfigure : AbstractSmtpEmailServerConfigure
        {
            public LocalSmtpServerConfigure(int intPort)
            {
                IpAddress = "127.0.0.1";
                Port = intPort;
                SenderEmail = "report.sender@torterio.test";
            }

            public override void Initialize(string strConfigureFileFullName)
            {
            }
        }

        internal static string DecodeBase64Part(string strMail, string strPartHeader)
        {
            // Finds the part header (case-insensitively), then the blank line that ends its
            // headers; the content starts just after. This needs "\n" line ends, which is why the
            // mail's CRLF pairs are replaced first.
            int intStart = strMail.IndexOf("\n\n", strMail.IndexOf(strPartHeader, StringComparison.OrdinalIgnoreCase)) + 2;
            // The content runs to the next blank line. The line breaks inside the base64 are
            // removed before decoding, and a leading byte-order mark is stripped.
            string strBase64 = strMail.Substring(intStart, strMail.IndexOf("\n\n", intStart) - intStart);
            return Encoding.UTF8.GetString(Convert.FromBase64String(strBase64.Replace("\n", string.Empty))).TrimStart('\uFEFF');
        }

        [Fact]
        public void SendDeliversMailWithAttachmentToTheServer()
        {
            // The "N" format is 32 hex digits without hyphens, safe inside addresses and file
            // names.
            string strTag = Guid.NewGuid().ToString("N");
            string strAttachment = Path.Combine(Path.GetTempPath(), "report-" + strTag + ".txt");
            File.WriteAllText(strAttachment, "KPI report " + strTag);

            EmailInfo udtEmailInfo = new EmailInfo();
            udtEmailInfo.Subject = "Drive test report " + strTag;
            udtEmailInfo.BodyMessage = "<p>Report body " + strTag + "</p>";
            udtEmailInfo.Attatchments = new List<string> { strAttachment };
            List<EmailUserInfo> lstReceivers = new List<EmailUserInfo>
            {
                new EmailUserInfo("first." + strTag + "@torterio.test"),
                new EmailUserInfo("second@torterio.test")
            };

            bool blnSent = new SmtpEmailSender(new LocalSmtpServerConfigure(2525)).Send(udtEmailInfo, lstReceivers);
            // The attachment is deleted right after Send returns, so Send must have read it by
            // then.
            File.Delete(strAttachment);
            Assert.True(blnSent);

            string strMail = null;
            // Delivered mails are kept as files in the maildir's "new" folder. Every file is
            // scanned and kept only if it names the tagged receiver.
            foreach (string strFile in Directory.GetFiles(Path.Combine(Application.StartupPath, "Mail", "new")))
            {
                string strText = File.ReadAllText(strFile).Replace("\r\n", "\n");
                if (strText.Contains("first." + strTag + "@torterio.test"))
                {
                    strMail = strText;
                }
            }
            Assert.NotNull(strMail);
            Assert.Contains("X-MailFrom: report.sender@torterio.test", strMail);
            // Both receivers appear in the one stored mail, in the order given.
            Assert.Contains("X-RcptTo: first." + strTag + "@torterio.test, second@torterio.test", strMail);
            Assert.Contains("\nSubject: Drive test report " + strTag + "\n", strMail);
            Assert.Contains("<p>Report body " + strTag + "</p>", DecodeBase64Part(strMail, "content-type: text/html"));
            Assert.Contains("filename=report-" + strTag + ".txt", strMail);
            Assert.Equal("KPI report " + strTag, DecodeBase64Part(strMail, "name=report-" + strTag + ".txt"));
        }

        [Fact]
        public void SendReturnsFalseWhenNoServerListens()
        {
            // Port 0 lets the system pick a free port. Stopping the listener leaves that port
            // closed, so Send is expected to return false instead of throwing.
            TcpListener udtListener = new TcpListener(IPAddress.Loopback, 0);
            udtListener.Start();
            int intClosedPort = ((IPEndPoint)udtListener.LocalEndpoint).Port;
            udtListener.Stop();

            EmailInfo udtEmailInfo = new EmailInfo();
            udtEmailInfo.Subject = "Not sent";
            udtEmailInfo.BodyMessage = "Nobody listens.";

            Assert.False(new SmtpEmailSender(new LocalSmtpServerConfigure(intClosedPort)).Send(udtEmailInfo, new List<EmailUserInfo> { new EmailUserInfo("nobody@torterio.test") }));
        }
    }
}
