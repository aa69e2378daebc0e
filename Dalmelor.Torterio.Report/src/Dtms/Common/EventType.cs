namespace Dalmelor.Torterio.Dtms.Common
{
    /// <summary>
    /// 呼叫事件类型：事件文件EventType列中的代码。2001-2004是本项目的EVDO事件代码：
    /// 事件文件中每次EVDO接入尝试、会话建立尝试以其结果代码记一行，统计引擎据此计接入和会话成功率。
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
        /// EVDO接入成功：一次接入尝试成功的事件代码
        /// </summary>
        AccessSuccess = 2001,
        /// <summary>
        /// EVDO接入失败：一次接入尝试失败的事件代码
        /// </summary>
        AccessFailure = 2002,
        /// <summary>
        /// EVDO会话建立成功：一次会话建立尝试成功的事件代码
        /// </summary>
        SessionSuccess = 2003,
        /// <summary>
        /// EVDO会话建立失败：一次会话建立尝试失败的事件代码
        /// </summary>
        SessionFailure = 2004
    }
}
