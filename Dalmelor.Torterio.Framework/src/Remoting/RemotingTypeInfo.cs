namespace Dalmelor.Torterio.Framework.Remoting
{
	/// <summary>
	/// Remoting 类型信息
	/// </summary>
	public struct RemotingTypeInfo
	{
		// 构造函数
		public RemotingTypeInfo(string strMode, string strLibFileName, string strTypeName, string strInterface)
		{
			m_strMode = strMode;
			m_strLibFileName = strLibFileName;
			m_strTypeName = strTypeName;
			m_strInterface = strInterface;
		}

		// 类型属性
		#region
		/// <summary>
		/// 服务端类型模式
		/// </summary>
		public string Mode
		{
			get
			{
				return m_strMode;
			}
		}

		/// <summary>
		/// Dll 类型快文件名
		/// </summary>
		public string LibFileName
		{
			get
			{
				return m_strLibFileName;
			}
		}

		/// <summary>
		/// 远程类型名
		/// </summary>
		public string TypeName
		{
			get
			{
				return m_strTypeName;
			}
		}

		/// <summary>
		/// 远程类型定位接口
		/// </summary>
		public string Interface
		{
			get
			{
				return m_strInterface;
			}
		}
		#endregion

		// 成员定义
		#region
		/// <summary>
		/// 服务端类型模式
		/// </summary>
		private string m_strMode;

		/// <summary>
		/// Dll 类型快文件名
		/// </summary>
		private string m_strLibFileName;

		/// <summary>
		/// 远程类型名
		/// </summary>
		private string m_strTypeName;

		/// <summary>
		/// 远程类型定位接口
		/// </summary>
		private string m_strInterface;
		#endregion
	}
}
