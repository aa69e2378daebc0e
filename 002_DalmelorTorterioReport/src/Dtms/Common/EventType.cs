namespace Dalmelor.Torterio.Dtms.Common
{
    /// <summary>
    /// 呼叫事件类型：事件文件EventType列中的代码
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// 发起呼叫
        /// </summary>
        BeginCall = 1001,
        /// <summary>
        /// 呼叫失败
        /// </summary>
        FailedCall = 1003,
        /// <summary>
        /// 掉话
        /// </summary>
        DroppedCall = 1005,
        /// <summary>
        /// 正常结束呼叫
        /// </summary>
        EndOfCall = 1006,
        /// <summary>
        /// EVDO接入成功
        /// </summary>
        AccessSuccess = 2001,
        /// <summary>
        /// EVDO接入失败
        /// </summary>
        AccessFailure = 2002,
        /// <summary>
        /// EVDO会话建立成功
        /// </summary>
        SessionSuccess = 2003,
        /// <summary>
        /// EVDO会话建立失败
        /// </summary>
        SessionFailure = 2004
    }
}
