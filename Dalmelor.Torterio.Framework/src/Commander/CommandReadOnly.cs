namespace Dalmelor.Torterio.Framework.Commander
{
	/// <summary>
	/// CommandReadOnly
	/// 
	/// v1.0.0.0
	/// </summary>
	public static class CommandReadOnly
    {
        /// <summary>
        /// 心跳时间间隔
        /// </summary>
        public static readonly int Pulse_Check_Time_Interval = 30000;

        /// <summary>
        /// 心跳检测阈值
        /// </summary>
        public static readonly int Pulse_Check_Time_Threshold = 300000;

		/// <summary>
		/// 命令类型参数分隔符,语法：类型1/参数1类型1/参数1类型1/参数1类型1/参数1
		/// </summary>
		public static readonly char Command_Type_Separator_Char = ' ';

		/// <summary>
		/// 命令类型参数分隔符,语法：类型1参数1/类型1参数1
		/// </summary>
		public static readonly char Command_Argument_Separator_Char = ',';

        /// <summary>
        /// Remoting 远程命令节点表达式
        /// </summary>
        public static readonly string RemotingClient_Commander_Node_Path = @"/Configure/CommanderServer";
    }
}
