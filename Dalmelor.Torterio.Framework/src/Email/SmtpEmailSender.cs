/*
 * Sends one HTML mail through SMTP, using the host, port, sender address and account of the
 * configuration passed to the constructor. Send builds a MailMessage for all receivers and
 * attachments, sends it over the network and then disposes the message and the client, reporting
 * the outcome as a bool.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using System.Text;


namespace Dalmelor.Torterio.Framework.Email
{
	public class SmtpEmailSender : IEmailSender
	{
		private AbstractSmtpEmailServerConfigure m_udtSmtpEmailServerConfigure = null;

		public SmtpEmailSender(AbstractSmtpEmailServerConfigure udtSmtpEmailServerConfigure)
		{
			if (udtSmtpEmailServerConfigure == null)
			{
				// Rejecting null here lets Send read the configuration without further null
				// checks.
				throw new ArgumentNullException("SmtpEmailServerConfigure is null");
			}

			m_udtSmtpEmailServerConfigure = udtSmtpEmailServerConfigure;
		}


		public bool Send(IEmailInfo udtEmailInfo, IList<EmailUserInfo> lstEmailReceiverInfo)
		{
			if (udtEmailInfo == null || lstEmailReceiverInfo == null)
			{
				return false;
			}

			// Create email message.
			MailMessage udtMail = new MailMessage();

			// Sender
			udtMail.From = new MailAddress(m_udtSmtpEmailServerConfigure.SenderEmail, "DALMELOR_TORTERIO"); 

			// Receiver
			foreach (EmailUserInfo udtReceiverInfo in lstEmailReceiverInfo)
			{
				// Every receiver goes into To, so each sees all the others; each address was
				// already checked when its EmailUserInfo was built.
				udtMail.To.Add(new MailAddress(udtReceiverInfo.EmailAddress)); 
			}
			
			// Attachement
			foreach (string strAttatchment in udtEmailInfo.Attatchments)
			{
				// Each entry is a file path, and Attachment opens that file, which is why the
				// message is disposed after sending.
				udtMail.Attachments.Add(new Attachment(strAttatchment)); 
			}

			//Subject
			udtMail.Subject = udtEmailInfo.Subject;

			//Subject Encoding
			udtMail.SubjectEncoding = System.Text.Encoding.UTF8;

			//Email message
			udtMail.Body = udtEmailInfo.BodyMessage;

			// Email message encoding
			udtMail.BodyEncoding = System.Text.Encoding.UTF8;

			// Support HTML mail.
			udtMail.IsBodyHtml = true;
			
			//Priority
			udtMail.Priority = MailPriority.High;


			// Create smpt client.
			SmtpClient udtSmtpClient = new SmtpClient();

			// Smtp client hostname.
			udtSmtpClient.Host = m_udtSmtpEmailServerConfigure.IpAddress;

			// Smpt server port.
			udtSmtpClient.Port = m_udtSmtpEmailServerConfigure.Port;
			
			// SMTP account.
			udtSmtpClient.Credentials = new NetworkCredential(m_udtSmtpEmailServerConfigure.UserName, m_udtSmtpEmailServerConfigure.Password);

			// Feact internet protocol(Send Email).
			udtSmtpClient.DeliveryMethod =SmtpDeliveryMethod.Network;

			// Any exception from Send, such as an unreachable server, rejected credentials or a
			// message with no receivers, returns false; the finally block disposes message and
			// client in both cases.
			try
			{
				// [MailMessage]
				udtSmtpClient.Send(udtMail);
			}
			catch { return false; }
			finally
			{
				// 释放附件文件和SMTP连接
				udtMail.Dispose();
				udtSmtpClient.Dispose();
			}

			return true;
		}

	}

}
