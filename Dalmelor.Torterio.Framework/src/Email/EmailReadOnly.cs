namespace Dalmelor.Torterio.Framework.Email
{
	/// <summary>
	/// EmailReadOnly
	/// 
	/// v1.0.0.0
	/// </summary>
	public static class EmailReadOnly
	{
		/// <summary>
		/// Email 服务器缺省端口
		/// </summary>
		public static readonly int Email_Server_Defaule_Port = 25;
	}
}
