namespace Dalmelor.Torterio.Framework.Remoting
{
	/// <summary>
	/// Remoting 通道设置
	/// </summary>
	public struct RemotingChannelInfo
	{
		// 构造函数
		public RemotingChannelInfo(string strChannel, string strAddress, int intPort, string strFormatter, string strTypeFilterLevel)
		{
			m_strChannel = strChannel;
			m_strAddress = strAddress;
			m_intPort = intPort;
			m_strFormatter = strFormatter;
			m_strTypeFilterLevel = strTypeFilterLevel;
		}

		// 公共成员
		#region
		/// <summary>
		/// 通道
		/// </summary>
		public string Channel
		{
			get
			{
				return m_strChannel;
			}
		}

		/// <summary>
		/// 地址
		/// </summary>
		public string Address
		{
			get
			{
				return m_strAddress;
			}
		}

		/// <summary>
		/// 端口
		/// </summary>
		public int Port
		{
			get
			{
				return m_intPort;
			}
		}

		/// <summary>
		/// 格式器
		/// </summary>
		public string Formatter
		{
			get
			{
				return m_strFormatter;
			}
		}

		/// <summary>
		/// 类型过滤级别
		/// </summary>
		public string TypeFilterLevel
		{
			get
			{
				return m_strTypeFilterLevel;
			}
		}
		#endregion

		// 私有成员
		#region
		/// <summary>
		/// 通道
		/// </summary>
		private string m_strChannel;

		/// <summary>
		/// 地址
		/// </summary>
		private string m_strAddress;

		/// <summary>
		/// 端口
		/// </summary>
		private int m_intPort;

		/// <summary>
		/// 格式器
		/// </summary>
		private string m_strFormatter;

		/// <summary>
		/// 类型过滤级别
		/// </summary>
		private string m_strTypeFilterLevel;
		#endregion
	}
}
