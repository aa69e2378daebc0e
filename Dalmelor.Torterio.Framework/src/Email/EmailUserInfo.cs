/*
 * Holds one email address, checked by MyChecker.CheckEmailAddress when set, with an optional
 * account name and password.
 */
using System;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Framework.Email
{
	public class EmailUserInfo
	{
		public EmailUserInfo(string strEmailAddress)
		{
			// Setting through the property runs the check, so an address the checker rejects makes
			// the constructor throw ArgumentException and no instance is created.
			EmailAddress = strEmailAddress;
		}

		public EmailUserInfo(string strEmailAddress, string strUserName, string strPassword)
		{
			m_strUserName = strUserName;
			m_strPassword = strPassword;
			EmailAddress = strEmailAddress;
		}


		public string EmailAddress
		{
			get { return m_strEmail; }
			private set
			{
				if (false == MyChecker.CheckEmailAddress(value))
				{
					throw new ArgumentException(string.Format("Email address:{0} is not right.", value));
				}
				
				m_strEmail = value;
			}
		}

		public string UserName
		{
			get { return m_strUserName; }
		}

		public string Password
		{
			get { return m_strPassword; }
		}


		/// <summary>
		/// The single-argument constructor leaves these as empty strings.
		/// </summary>
		private string m_strUserName = string.Empty;
		private string m_strPassword = string.Empty;
		private string m_strEmail = string.Empty;
	}
}
