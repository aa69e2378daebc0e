/*
 * Mutable address-and-port pair. As a struct it is copied on assignment, so changing Port or
 * Address on a copy leaves the original untouched.
 */
namespace Dalmelor.Torterio.Framework.Net
{
	/// <summary>
	/// 服务器地址
	/// </summary>
	internal struct ServerAddress
	{
		// 构造函数
		public ServerAddress(string strAddress, int intPort)
		{
			m_strAddress = strAddress;
			m_intPort = intPort;
		}

		// 公共成员
		#region
		public string Address
		{
			get
			{
				return m_strAddress;
			}

			set
			{
				m_strAddress = value;
			}
		}

		public int Port
		{
			get
			{
				return m_intPort;
			}

			set
			{
				m_intPort = value;
			}
		}
		#endregion

		private string m_strAddress;
		private int m_intPort;
	}
}
