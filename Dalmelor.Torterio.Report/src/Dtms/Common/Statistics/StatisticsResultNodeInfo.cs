/*
 * String constants naming the elements and attributes of the statistics result XML.
 * DriveTestStatisticsWriter.GetOrCreateNode trims the slashes from a node path, splits it, and
 * skips the first segment as the document root without checking it. So each path here must start
 * with the root name, or its first real element would be dropped. Every other string is an
 * attribute name; one node's dictionary writes all of its keys onto one element.
 */
namespace Dalmelor.Torterio.Dtms.Common.Statistics
{
    /// <summary>
    /// Node paths and attribute names of the statistics result XML. DriveTestStatisticsWriter
    /// writes them and the survey report reads them back. The attribute names are also the cell
    /// names of the survey report template and the ${...} markers of the mail templates.
    /// </summary>
    public static class StatisticsResultNodeInfo
    {
        #region 节点
        /// <summary>
        /// 根节点名称
        /// </summary>
        public static readonly string ROOT_NODE_NAME = "StatisticsResult";

        /// <summary>
        /// 基本信息节点
        /// </summary>
        public static readonly string REPORT_INFO_BASICEINFO_NODE = "/StatisticsResult/BasicInfo";

        /// <summary>
        /// 文件列表节点，每个文件一个子节点
        /// </summary>
        public static readonly string REPORT_FILE_INFO_NODE = "/StatisticsResult/FileList";

        /// <summary>
        /// 单个文件节点名称
        /// </summary>
        public static readonly string REPORT_SINGLEFILE_INFO_Name = "File";

        /// <summary>
        /// 呼叫事件节点
        /// </summary>
        public static readonly string REPORT_INFO_EVENT_NODE = "/StatisticsResult/Event";

        /// <summary>
        /// 覆盖性能节点
        /// </summary>
        public static readonly string REPORT_INFO_PERFORMANCE_NODE = "/StatisticsResult/Performance";

        /// <summary>
        /// 关键KPI节点
        /// </summary>
        public static readonly string KPI_REGISTERINFO_NODE = "/StatisticsResult/KeyKpi";
        #endregion

        #region 基本信息
        /// <summary>
        /// These are the attributes of the BasicInfo node. RegionName, IMSI, TestDevice, Uploader
        /// and TestMode are the same strings as the File attribute names below, but they sit on
        /// different elements, so they never overwrite each other.
        /// </summary>
        public static readonly string REPORT_INFO_REGION_NAME = "RegionName";
        public static readonly string REPORT_INFO_NETWORK_SCALE_Name = "NetworkScale";
        public static readonly string REPORT_INFO_TESTTIMERANGE_NAME = "TestTimeRange";
        public static readonly string REPORT_INFO_TEST_DEVICE_NAME = "TestDevice";
        public static readonly string REPORT_INFO_TEST_IMSI_NAME = "IMSI";
        public static readonly string REPORT_INFO_TEST__MODE_NAME = "TestMode";
        public static readonly string REPORT_INFO_UPLOADER_NAME = "Uploader";
        #endregion

        #region 单个文件
        /// <summary>
        /// These are the attribute names of each File element under FileList. The writer appends
        /// one File element per entry of m_lstFileAttributes, in list order, and each key of that
        /// entry's dictionary becomes one attribute.
        /// </summary>
        public static readonly string REPORT_SINGLEFILE_INFO_FILENAME_Name = "FileName";
        /// <summary>
        /// 文件大小(MB)
        /// </summary>
        public static readonly string REPORT_SINGLEFILE_INFO_FILESIZE_Name = "FileSize";
        public static readonly string REPORT_SINGLEFILE_INFO_REGION_Name = "RegionName";
        public static readonly string REPORT_SINGLEFILE_INFO_IMSI_NAME = "IMSI";
        /// <summary>
        /// Each File carries a single TestTime, while BasicInfo carries a TestTimeRange for the
        /// whole set.
        /// </summary>
        public static readonly string REPORT_SINGLEFILE_INFO_TESTTIME_Name = "TestTime";
        public static readonly string REPORT_SINGLEFILE_INFO_DEVICE_Name = "TestDevice";
        public static readonly string REPORT_SINGLEFILE_INFO_UPLOADER_Name = "Uploader";
        public static readonly string REPORT_SINGLEFILE_INFO_TESTMODE_Name = "TestMode";
        /// <summary>
        /// Service and Technology have no BasicInfo counterpart among these names.
        /// </summary>
        public static readonly string REPORT_SINGLEFILE_INFO_SERVICE_Name = "Service";
        public static readonly string REPORT_SINGLEFILE_INFO_TECHNOLOGY_Name = "Technology";
        #endregion

        #region 呼叫事件
        // CDMA
        public static readonly string REPORT_INFO_EVENT_ALLSUCCED_RATE = "CallSetupSuccessRate";
        /// <summary>
        /// The CDMA call attributes keep the success and drop rates next to their attempt, setup
        /// and drop counts on the one Event element.
        /// </summary>
        public static readonly string REPORT_INFO_EVENT_ALL_DROPOUT_RATE = "CallDropRate";
        public static readonly string REPORT_INFO_EVENT_AllCALL_COUNT = "CallAttemptCount";
        public static readonly string REPORT_INFO_EVENT_ALLSUCCEED_COUNT = "CallSetupCount";
        public static readonly string REPORT_INFO_EVENT_ALL_DROPOUT_COUNT = "CallDropCount";

        // EVDO
        public static readonly string REPORT_INFO_EVENT_ConnectionAttemptSuccessNumSuccessRate = "ConnectionAttemptSuccessRate";
        /// <summary>
        /// The EVDO event names use the same Event node path as the CDMA ones.
        /// </summary>
        public static readonly string REPORT_INFO_EVENT_ConnectionReleaseSuccessRate = "ConnectionReleaseSuccessRate";
        public static readonly string REPORT_INFO_EVENT_AccessAttemptSuccessRate = "AccessAttemptSuccessRate";
        public static readonly string REPORT_INFO_EVENT_SessionAttemptSuccessRate = "SessionAttemptSuccessRate";
        public static readonly string REPORT_INFO_EVENT_ConnectionAttemptFailureNum = "ConnectionAttemptFailureCount";
        public static readonly string REPORT_INFO_EVENT_ConnectionReleaseFailureNum = "ConnectionReleaseFailureCount";
        #endregion

        #region 覆盖性能
        // CDMA
        public static readonly string REPORT_INFO_PERFORMANCE_COPVERAGE1RATE_NAME = "Coverage1Rate";
        public static readonly string REPORT_INFO_PERFORMANCE_COPVERAGE2Rate_NAME = "Coverage2Rate";
        /// <summary>
        /// This TotalSampleCount is the same string as KPI_IREGISTERNFO_TotalNumofSample_NAME. One
        /// goes on the Performance element and the other on KeyKpi, so both can be written without
        /// clashing.
        /// </summary>
        public static readonly string REPORT_INFO_PERFORMANCE_TOTALCOUNT_NAME = "TotalSampleCount";
        /// <summary>
        /// This attribute value, CoverageSampleCount, differs from
        /// StatisticsReadonly.CoverageSampleCount, whose value is CoverageSample. This one names an
        /// attribute in the result XML; that one names a condition in StatisticConfigure.XML.
        /// </summary>
        public static readonly string REPORT_INFO_PERFORMANCE_CDMASuiteCoverageCount_NAME = "CoverageSampleCount";
        public static readonly string REPORT_INFO_PERFORMANCE_COPVERAGE1COUNT_NAME = "Coverage1Count";
        public static readonly string REPORT_INFO_PERFORMANCE_COPVERAGE2COUNT_NAME = "Coverage2Count";
        /// <summary>
        /// ConnectEcIoRate is the result attribute; the condition it relates to in
        /// StatisticConfigure.XML is named ConnectEcIo.
        /// </summary>
        public static readonly string REPORT_INFO_PERFORMANCE_CONNECTECIORATE_NAME = "ConnectEcIoRate";
        /// <summary>
        /// 语音质量(显示文本)
        /// </summary>
        public static readonly string REPORT_INFO_PERFORMANCE_VOICEQULITY_NAME = "VoiceQualityRate";
        /// <summary>
        /// 语音质量(数值，问题判定用)
        /// </summary>
        public static readonly string REPORT_INFO_PERFORMANCE_VoiceQulity_NAME = "VoiceQualityValue";
        /// <summary>
        /// The main SID, BID, NID and PN are single attribute values on the Performance element.
        /// </summary>
        public static readonly string REPORT_INFO_PERFORMANCE_MAINOCURRENCSID_NAME = "MainSID";
        public static readonly string REPORT_INFO_PERFORMANCE_MAINOCURRENCBID_NAME = "MainBID";
        public static readonly string REPORT_INFO_PERFORMANCE_MAINOCURRENCENID_NAME = "MainNID";
        public static readonly string REPORT_INFO_PERFORMANCE_MAINOCURRENCPN_NAME = "MainPN";

        // EVDO
        public static readonly string REPORT_INFO_PERFORMANCE_CoverRate_NAME = "EvdoCoverageRate";
        /// <summary>
        /// These EVDO coverage names sit on Performance beside the CDMA coverage names and have
        /// distinct strings.
        /// </summary>
        public static readonly string REPORT_INFO_PERFORMANCE_CoverCount_NAME = "EvdoCoverageCount";
        public static readonly string REPORT_INFO_PERFORMANCE_SuiteCoverCount_NAME = "EvdoCoverageSampleCount";
        #endregion

        #region 关键KPI
        /// <summary>
        /// MultiReportKeyKPIInfo.LoadKeyKPIInfo reads TestMileage, CoverageMileage and PNList for
        /// any technology number. TotalSampleCount is not among the attributes it reads.
        /// </summary>
        public static readonly string KPI_IREGISTERNFO_TestMileage_NAME = "TestMileage";
        public static readonly string KPI_IREGISTERNFO_CoverMileage_NAME = "CoverageMileage";
        public static readonly string KPI_IREGISTERNFO_PNList_NAME = "PNList";
        public static readonly string KPI_IREGISTERNFO_TotalNumofSample_NAME = "TotalSampleCount";

        // CDMA
        public static readonly string KPI_IREGISTERNFO_AvgStrongestEcIo_NAME = "AvgStrongestEcIo";
        /// <summary>
        /// LoadKeyKPIInfo reads these CDMA averages only when the technology number is 1.
        /// </summary>
        public static readonly string KPI_IREGISTERNFO_AvgRxPower_NAME = "AvgRxPower";
        public static readonly string KPI_IREGISTERNFO_AvgTxPower_NAME = "AvgTxPower";
        public static readonly string KPI_IREGISTERNFO_AvgTxAdj_NAME = "AvgTxAdj";
        public static readonly string KPI_IREGISTERNFO_AvgFER_NAME = "AvgFER";

        // EVDO
        public static readonly string KPI_IREGISTERNFO_AvgBestRxPower_NAME = "AvgBestRxPower";
        /// <summary>
        /// LoadKeyKPIInfo reads these EVDO averages only when the technology number is 2. AvgFwdPER
        /// fills m_AVG_DO_Average_PER, and AvgDRCRate fills m_AVG_DO_Avg_DRC_Rate.
        /// </summary>
        public static readonly string KPI_IREGISTERNFO_AvgTxPilotPower_NAME = "AvgTxPilotPower";
        public static readonly string KPI_IREGISTERNFO_AvgTxTotalPower_NAME = "AvgTxTotalPower";
        public static readonly string KPI_IREGISTERNFO_AvgFwdPER_NAME = "AvgFwdPER";
        public static readonly string KPI_IREGISTERNFO_AvgRevPER_NAME = "AvgRevPER";
        public static readonly string KPI_IREGISTERNFO_AvgBestSINR_NAME = "AvgBestSINR";
        public static readonly string KPI_IREGISTERNFO_AvgBestCI_NAME = "AvgBestCI";
        public static readonly string KPI_IREGISTERNFO_AvgBestEcIo_NAME = "AvgBestEcIo";
        public static readonly string KPI_IREGISTERNFO_AvgDRC_NAME = "AvgDRCRate";
        public static readonly string KPI_IREGISTERNFO_AvgFwdRLPThroughput_NAME = "AvgFwdRLPThroughput";
        public static readonly string KPI_IREGISTERNFO_AvgRevRLPThroughput_NAME = "AvgRevRLPThroughput";
        public static readonly string KPI_IREGISTERNFO_AvgFwdFTPThroughput_NAME = "AvgFwdFTPThroughput";
        public static readonly string KPI_IREGISTERNFO_AvgRevFTPThroughput_NAME = "AvgRevFTPThroughput";
        #endregion
    }
}
