namespace Dalmelor.Torterio.Framework.Db
{
	/// <summary>
	///		数据库命令执行器 Uri
	/// </summary>
	public struct DbCommanderUri
	{
		public DbCommanderUri(string strDbCommanderUri)
		{
			m_strDbCommanderUri = strDbCommanderUri;
		}

		/// <summary>
		///		转换为 String
		/// </summary>
		/// <param name="udtDbCommanderUri"></param>
		/// <returns></returns>
		public static implicit operator string(DbCommanderUri udtDbCommanderUri)
		{
			return udtDbCommanderUri.DbCommanderUriStr;
		}

		/// <summary>
		///		转换为自定义类型
		/// </summary>
		/// <param name="strDbCommanderUri"></param>
		/// <returns></returns>
		public static implicit operator DbCommanderUri(string strDbCommanderUri)
		{
			return new DbCommanderUri(strDbCommanderUri);
		}

		// 职能成员
		#region
		/// <summary>
		///		字符表示
		/// </summary>
		public string DbCommanderUriStr
		{
			get
			{
				return m_strDbCommanderUri;
			}
		}
		#endregion

		#region 成员定义
		private string m_strDbCommanderUri;
		#endregion
	}
}
