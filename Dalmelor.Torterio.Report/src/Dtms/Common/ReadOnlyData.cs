namespace Dalmelor.Torterio.Dtms.Common
{
    /// <summary>
    /// 只读数据：路测文件旁各输出文件的后缀，及路测数据表的统计条件(DataTable.Select过滤条件)
    /// </summary>
    public static class ReadOnlyData
    {
        #region 文件名后缀
        /// <summary>
        /// 呼叫事件文件：路测文件名(去扩展名) + 此后缀，如 run1.csv -> run1_Event.xml
        /// </summary>
        public readonly static string m_strCallEventFielName = "_Event.xml";

        /// <summary>
        /// 邮件正文文件(HTML)
        /// </summary>
        public readonly static string m_strMailBodyFielName = "_MailBody.html";

        /// <summary>
        /// 邮件信息文件(MailInfo)
        /// </summary>
        public readonly static string m_strMailInfoFielName = "_MailInfo.xml";

        /// <summary>
        /// 邮件附件：路测报表
        /// </summary>
        public readonly static string m_strMultiReportFielName = "_MultiReport.xls";
        #endregion

        #region 统计条件
        /// <summary>
        /// 基本覆盖条件
        /// </summary>
        public readonly static string m_strDataBasiceCoverageCondition = "[RX Power] >= -90 AND [TX Power] <= 15 AND [Strongest Ec/Io] >= -12";

        /// <summary>
        /// 深度覆盖条件
        /// </summary>
        public readonly static string m_strDataDeepCoverageCondition = "[RX Power] >= -80 AND [TX Power] <= 5 AND [Strongest Ec/Io] >= -10";

        /// <summary>
        /// 覆盖有效采样点条件
        /// </summary>
        public readonly static string m_strAvailableSampleCountCondition = "[RX Power] IS NOT NULL AND [TX Power] IS NOT NULL AND [Strongest Ec/Io] IS NOT NULL";

        /// <summary>
        /// 语音质量条件
        /// </summary>
        public readonly static string m_strVoiceQualityCondition = "[F-FCH FER] <= 3";

        /// <summary>
        /// FER有效采样点条件
        /// </summary>
        public readonly static string m_strFerAvailableSampleCountCondition = "[F-FCH FER] IS NOT NULL";
        #endregion
    }
}
