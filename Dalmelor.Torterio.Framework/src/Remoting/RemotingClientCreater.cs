/*
 * Builds a proxy of type T for the URL set by SetRequestUrl, which must be called first; an empty
 * URL or any exception yields null instead of a proxy.
 */
using System;

// 用于生成 Remoting 客户端的
namespace Dalmelor.Torterio.Framework.Remoting
{
	/// <summary>
	/// Remoting 客户端
	/// </summary>
	public class RemotingClientCreater<T> where T : class
	{
		public void SetRequestUrl(string strRequestUrl)
		{
			m_strRequestUrl = strRequestUrl;
		}

		/// <summary>
		/// 创建
		/// </summary>
		/// <returns></returns>
		public T CreateRemotingClient()
		{
			try
			{
				if (string.IsNullOrEmpty(m_strRequestUrl))
				{
					return null;
				}

				return (T)Activator.GetObject(typeof(T), m_strRequestUrl);
			}
			catch
			{
				return null;
			}
		}

		private string m_strRequestUrl = string.Empty;
	}
}
