namespace Dalmelor.Torterio.Framework.Common
{
    #region 公共委托
    /// <summary>
    /// 公共委托
    /// </summary>
    public delegate void MyEventHandler(object objSender, System.EventArgs entArgs);
    #endregion

    #region TestMode测试类型Enum
    /// <summary>
    /// TestType
    /// </summary>
    public enum TestType
    {
        /// <summary>
        /// DriveTest
        /// </summary>
        DriveTest = 0,

        /// <summary>
        /// HotspotTest
        /// </summary>
        HotspotTest = 1,

        /// <summary>
        /// Other
        /// </summary>
        Other = 2
    };
    #endregion

    #region DalmelorToolType Enum
    //DalmelorToolType
    /// <summary>
    /// DalmelorTool工具类型
    /// </summary>
    public enum DalmelorToolType
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// Dalmelor_CNA
        /// </summary>
        Dalmelor_CNA = 1,
        /// <summary>
        /// Dalmelor_CNT
        /// </summary>
        Dalmelor_CNT = 2,
    }
    #endregion

    #region T-Phone测试功能类型
    //T-Phone测试功能类型
    ///<summary>
    ///测试功能类型
    ///</summary>
    public enum TphoneTestModeType
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// IncomingShortVoiceCall
        /// </summary>
        IncomingShortVoiceCall = 1,
        /// <summary>
        /// VoiceOutgoing
        /// </summary>
        VoiceOutgoing = 2,
        /// <summary>
        /// IdleTest
        /// </summary>
        IdleTest = 3,
        /// <summary>
        /// FTPDownload
        /// </summary>
        FTPDownload = 4,
        /// <summary>
        /// FTPUpload
        /// </summary>
        FTPUpload = 5,
        /// <summary>
        /// Ping
        /// </summary>
        Ping = 6,
        /// <summary>
        /// PPP
        /// </summary>
        PPP = 7,
        /// <summary>
        /// IncomingLongVoiceCall
        /// </summary>
        IncomingLongVoiceCall = 8
    }
    #endregion

    #region 下发终端任务的下发类型
    /// <summary>
    /// 下发类型
    /// </summary>
    public enum TestTaskType
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// RunNow
        /// </summary>
        RunNow = 1,
        /// <summary>
        /// SpecifiedTime
        /// </summary>
        SpecifiedTime = 2,
        /// <summary>
        /// Periodic
        /// </summary>
        Periodic = 3,
        /// <summary>
        /// ManualExecutive
        /// </summary>
        ManualExecutive = 4,
    }
    #endregion

    #region 对终端的操作状态
    /// <summary>
    /// 查询终端状态
    /// </summary>
    public enum TerminalQueryStatus
    {
        /// <summary>
        /// WaitingReply
        /// </summary>
        WaitingReply = 1,
        /// <summary>
        /// Replied
        /// </summary>
        Replied = 2,
        /// <summary>
        /// ReplyTimeOut
        /// </summary>
        ReplyTimeOut = 3,

        /// <summary>
        /// WaitingLocate
        /// </summary>
        WaitingLocate = 4,
        /// <summary>
        /// LocateLonLatCompleted
        /// </summary>
        LocateLonLatCompleted = 5,
        /// <summary>
        /// LocateCellCompleted
        /// </summary>
        LocateCellCompleted = 6,
        /// <summary>
        /// LocateTimeOut
        /// </summary>
        LocateTimeOut = 7
    }
    #endregion

    #region TerminalMessageType Enum
    //终端消息类型
    /// <summary>
    /// 终端消息类型
    /// </summary>
    public enum TerminalMessageType
    {
        /// <summary> 
        ///  修改下位机服务编码
        /// </summary>
        ChangeServeCode = 0x0000,
        /// <summary> 
        ///  修改下位机服务编码下发
        /// </summary>
        ChangeServeCodeResp = 0x8000,
        /// <summary> 
        ///  下位机状态下查询发
        /// </summary>
        QueryTerminalStatus = 0x0001,
        /// <summary> 
        ///  下位机状态查询应答
        /// </summary>
        QuerTermanalStatusResp = 0x8001,
        /// <summary> 
        ///  查询下位机位置发
        /// </summary>
        QueryTerminalPlace = 0x0002,
        /// <summary> 
        ///  查询下位机位置下发
        /// </summary>
        QueryTerminalPlaceResp = 0x8002,
        /// <summary> 
        ///  下位机参数配置
        /// </summary>
        SystemParameterConfig = 0x0003,
        /// <summary> 
        ///  下位机参数配置下发
        /// </summary>
        SystemParameterConfigResp = 0x8003,
        /// <summary> 
        ///  下发任务上产
        /// </summary>
        TestTaskConfig = 0x0004,
        /// <summary> 
        ///  下发任务下发
        /// </summary>
        TestTaskConfigResp = 0x8004,
        /// <summary> 
        ///  下发开始执行任务上产
        /// </summary>
        TestTaskAssign = 0x0005,
        /// <summary> 
        ///  下发开始执行任务下发
        /// </summary>
        TestTaskAssignResp = 0x8005,
        /// <summary> 
        ///  下发丢弃任务上产
        /// </summary>
        TestTaskDiscard = 0x0006,
        /// <summary> 
        ///  下发丢弃任务下发
        /// </summary>
        TestTaskDiscardResp = 0x8006,
        /// <summary> 
        ///  查询下位机在某一任务下执行状态发
        /// </summary>
        QueryTestTaskStatus = 0x0007,
        /// <summary> 
        ///  查询下位机在某一任务下执行状态下发
        /// </summary>
        QueryTestTaskStatusResp = 0x8007,
        /// <summary> 
        ///  测试上报任务状态发
        /// </summary>
        TestTaskReport = 0x8008,
        /// <summary> 
        ///  测试上报任务状态下发
        /// </summary>
        TestTaskReportResp = 0x0008,
        /// <summary> 
        ///  默认值
        /// </summary>
        None = 0x8888
    };
    #endregion

    #region 任务状态Enum
    /// <summary>
    /// 任务状态
    /// </summary>
    public enum TestTaskStatus
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// 规划
        /// </summary>
        Planned = 1,
        /// <summary>
        /// 已指派
        /// </summary>
        Assigned = 2,
        /// <summary>
        /// 下发
        /// </summary>
        Dispatching = 3,
        /// <summary>
        /// 下发成功
        /// </summary>
        DispatchCompleted = 4,
        /// <summary>
        /// 下发失败
        /// </summary>
        DispatchFailed = 5,
        /// <summary>
        /// 开始执行
        /// </summary>
        Executing = 6,
        /// <summary>
        /// 执行完成
        /// </summary>
        ExecuteCompleted = 7,
        /// <summary>
        /// 执行失败
        /// </summary>
        ExecuteFailed = 8,
        /// <summary>
        /// 任务已取消
        /// </summary>
        Cancel = 9
    }
    #endregion

    #region 优化项类型Enum
    /// <summary>
    /// 优化项类型
    /// </summary>
    public enum ProblemType
    {
        /// <summary>
        /// 空
        /// </summary>
        None = 0,
        /// <summary>
        /// PoorCoverage
        /// </summary>
        PoorCoverage = 1,
        /// <summary>
        /// PilotPollution
        /// </summary>
        PilotPollution = 2,
        /// <summary>
        /// High DroppedCalls
        /// </summary>
        HighDroppedCalls = 3,
        /// <summary>
        /// PoorVoiceQuality
        /// </summary>
        PoorVoiceQuality = 4,
        /// <summary>
        /// LowCallSetupRate
        /// </summary>
        LowCallSetupRate = 5,
        /// <summary>
        /// LowThroughput
        /// </summary>
        LowThroughput = 6,
        /// <summary>
        /// LowAccessECIO
        /// </summary>
        LowAccessECIO = 7,
        /// <summary>
        /// EVDO PoorCoverage
        /// </summary>
        EVDOPoorCoverage = 8,
        /// <summary>
        /// HighConnectionReleaseFailure
        /// </summary>
        HighConnectionReleaseFailure = 9,
        /// <summary>
        /// HighConnectionAttemptFailure
        /// </summary>
        HighConnectionAttemptFailure = 10
    }
    #endregion

    #region 问题解决方案状态
    /// <summary>
    /// 优化项状态
    /// </summary>
    public enum ProblemStatus
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// WaitingConfirmation
        /// </summary>
        WaitingConfirmation = 1,
        /// <summary>
        /// Confirmation
        /// </summary>
        Confirmation = 2,
        /// <summary>
        /// Closed
        /// </summary>
        Closed = 3
    }
    #endregion

    #region AnalysisType
    /// <summary>
    /// 分析类型
    /// </summary>
    public enum AnalysisType
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// 单拨测试指标定制分析
        /// </summary>
        KPIAnalysis = 1,
        /// <summary>
        /// 导频污染分析
        /// </summary>
        PNAnalysis = 2,
        /// <summary>
        /// 弱覆盖分析
        /// </summary>
        PoorCoverageAnalysis = 3,
        /// <summary>
        /// 语音质量差分析
        /// </summary>
        VoiceQualityAnalysis = 4,
        /// <summary>
        /// 后处理分析
        /// </summary>
        Post = 5
    }
    #endregion

    #region CellsiteExportStatus
    /// <summary>
    /// 拖图下载状态
    /// </summary>
    public enum CellsiteExportStatus
    {
        /// <summary>
        /// None
        /// </summary>
        None = 1,
        /// <summary>
        /// 完成
        /// </summary>
        Completed = 2,
        /// <summary>
        /// 操作失败
        /// </summary>
        Fail = 3,
        /// <summary>
        /// 进行中
        /// </summary>
        Transfering = 4
    }
    #endregion

    #region SpecialFolderType
    /// <summary>
    /// SpecialFolderType
    /// </summary>
    public enum SpecialFolderType
    {
        /// <summary>
        /// System Files
        /// </summary>
        SystemFiles = 0,
        /// <summary>
        /// Cache
        /// </summary>
        Cache = 1,
        /// <summary>
        /// Temporary Files
        /// </summary>
        TemporaryFiles = 2,
        /// <summary>
        /// Application
        /// </summary>
        Application = 3,
        /// <summary>
        /// Configure
        /// </summary>
        Configure = 4,
        /// <summary>
        /// Template
        /// </summary>
        Template = 5,
        /// <summary>
        /// User
        /// </summary>
        User = 6,
    }
    #endregion

}
