/*
 * Computes drive test report values for one technology and writes them as text into a
 * DriveTestStatisticsResult. The Init overloads load the sample tables (one per CSV file, or one
 * copied table) with every attribute that the averages, cell and position lookups and configured
 * conditions need, along with the event table and the relative paths. Caculate rebuilds the result
 * from scratch: database-backed basic info first, then CDMA or EVDO events and performance, then
 * mileage and averages, each section written into a node dictionary obtained through GetNode. The
 * counting helpers run DataTable.Select filters over every sample table and sum the results; a
 * rate or average with nothing to divide by becomes -9999.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;

using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Framework.Db;
using Dalmelor.Torterio.Framework.Services.Reference.DbCommandServiceReference;
using Dalmelor.Torterio.Report;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Dtms.Common.Statistics
{
    /// <summary>
    /// 路测统计：CDMA(1)和EVDO(2)。
    /// 采样点来自路测CSV(RouteDataLoader)，每个文件一个表，或来自路测数据表；条件来自StatisticConfigure.XML。
    /// 路测数据表不带各行所属的文件，整表作一个文件计里程，前一文件末点到后一文件首点的一段也计入。
    /// 事件表每行一次呼叫(连接)及其结果：FailedCall失败，DroppedCall掉话，EndOfCall正常结束，
    /// BeginCall尚无结果；EVDO的接入和会话各以成功/失败代码一行。
    /// 文件的区域、测试机、IMSI、测试时间、上传人、测试模式和业务按相对路径从数据库读取(与报表的CSV路径同一查询)。
    /// 没有值(分母为0、无采样)写为-9999。
    /// </summary>
    public class DriveTestStatistics : IDriveTestStatistics
    {
        #region 常量
        /// <summary>
        /// 无值标记，报表显示为空
        /// </summary>
        private static readonly string NO_VALUE = "-9999";

        /// <summary>
        /// Column names for the cell identifiers and position; GetAttributeNames always requests
        /// these six so the filters and the distance code can find them.
        /// </summary>
        private static readonly string ATTRIBUTE_PN = "PN";
        private static readonly string ATTRIBUTE_SID = "SID";
        private static readonly string ATTRIBUTE_NID = "NID";
        private static readonly string ATTRIBUTE_BID = "BID";
        private static readonly string ATTRIBUTE_LONGITUDE = "Longitude";
        private static readonly string ATTRIBUTE_LATITUDE = "Latitude";

        /// <summary>
        /// 地球半径(km)
        /// </summary>
        private static readonly double EARTH_RADIUS = 6371.0;

        /// <summary>
        /// CDMA平均值：结果属性名，路测属性名
        /// </summary>
        private static readonly string[,] m_aryCdmaAverage = {
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgStrongestEcIo_NAME, "Strongest Ec/Io" },
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgRxPower_NAME, "RX Power" },
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgTxPower_NAME, "TX Power" },
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgTxAdj_NAME, "TX Adj" },
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgFER_NAME, "F-FCH FER" } };

        /// <summary>
        /// EVDO平均值：结果属性名，路测属性名
        /// </summary>
        private static readonly string[,] m_aryEvdoAverage = {
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgBestRxPower_NAME, "RX Power" },
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgTxPilotPower_NAME, "TX Pilot Power" },
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgTxTotalPower_NAME, "TX Power" },
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgFwdPER_NAME, "Fwd PER" },
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgRevPER_NAME, "Rev PER" },
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgBestSINR_NAME, "Best SINR" },
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgBestCI_NAME, "Best C/I" },
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgBestEcIo_NAME, "Best Ec/Io" },
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgDRC_NAME, "DRC Rate" },
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgFwdRLPThroughput_NAME, "Fwd RLP Throughput" },
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgRevRLPThroughput_NAME, "Rev RLP Throughput" },
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgFwdFTPThroughput_NAME, "Fwd FTP Throughput" },
            { StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgRevFTPThroughput_NAME, "Rev FTP Throughput" } };
        #endregion

        #region 数据成员
        /// <summary>
        /// 1 selects the CDMA branches everywhere; any other value, not only 2, takes the EVDO
        /// branches.
        /// </summary>
        private int m_intTechnologyID = 0;
        /// <summary>
        /// Holds one table per CSV file from the first Init, or a single table from the second.
        /// Mileage is summed per table, so no segment joins the end of one table to the start of
        /// the next.
        /// </summary>
        private List<DataTable> m_lstSampleTable = new List<DataTable>();
        /// <summary>
        /// Replaced by Init; the second Init substitutes an empty table for null, which CountEvent
        /// counts as zero events of every kind.
        /// </summary>
        private DataTable m_dtbEvent = new DataTable();
        private List<string> m_lstRelativePath = new List<string>();
        private DriveTestStatisticsResult m_udtResult = new DriveTestStatisticsResult();
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="intTechnologyID">技术号：1为CDMA，2为EVDO</param>
        public DriveTestStatistics(int intTechnologyID)
        {
            m_intTechnologyID = intTechnologyID;
        }
        #endregion

        #region IDriveTestStatistics
        /// <summary>
        /// 用路测CSV文件、相对路径和事件文件初始化
        /// </summary>
        public void Init(List<string> lstDTFullFileName, List<string> lstRelativePath, List<string> lstEventFileName)
        {
            // Names are worked out before loading so that each loader returns a column for every
            // name, whether or not the file has it.
            List<string> lstAttributeName = GetAttributeNames();
            m_lstSampleTable.Clear();
            foreach (string strFileName in lstDTFullFileName)
            {
                // A new loader per file, and each call reads its whole file.
                m_lstSampleTable.Add(new RouteDataLoader(strFileName, m_intTechnologyID).GetStaticsDataByAttributeName(lstAttributeName));
            }
            m_dtbEvent = TorterioUtils.GetEventData(lstEventFileName);
            // The list is kept by reference, not copied, so later changes by the caller show up in
            // the next Caculate.
            m_lstRelativePath = lstRelativePath;
        }

        /// <summary>
        /// 用路测数据表(所有文件的采样点)、事件数据表和相对路径初始化
        /// </summary>
        public void Init(DataTable dtblStatistics, DataTable dtblEvent, List<string> lstRelativePath)
        {
            // A copy gets the attributes the table lacks as empty columns, so every filter can run.
            DataTable dtbSample = dtblStatistics.Copy();
            foreach (string strAttributeName in GetAttributeNames())
            {
                if (!dtbSample.Columns.Contains(strAttributeName))
                {
                    // Added columns are all DBNull, so conditions comparing them match no rows.
                    dtbSample.Columns.Add(strAttributeName, typeof(double));
                }
            }
            m_lstSampleTable.Clear();
            m_lstSampleTable.Add(dtbSample);
            m_dtbEvent = (null == dtblEvent) ? new DataTable() : dtblEvent;
            m_lstRelativePath = lstRelativePath;
        }

        /// <summary>
        /// 计算统计结果
        /// </summary>
        public void Caculate()
        {
            // Starting from a new result keeps nodes from an earlier run out of this one; a caller
            // holding the previous result object keeps the old values.
            m_udtResult = new DriveTestStatisticsResult();
            CalculateBasicInfo();
            if (m_intTechnologyID == 1)
            {
                CalculateCdmaEvent();
                CalculateCdmaPerformance();
            }
            else
            {
                CalculateEvdoEvent();
                CalculateEvdoPerformance();
            }
            // Runs last, reading the same sample tables; it does not use the output of the earlier
            // sections.
            CalculateKeyKpi();
        }

        /// <summary>
        /// 统计结果
        /// </summary>
        public DriveTestStatisticsResult DriveTestStatisticsResult
        {
            get { return m_udtResult; }
        }
        #endregion

        #region 基本信息
        /// <summary>
        /// 基本信息和文件列表：文件名取相对路径，其余取数据库中该文件的记录
        /// </summary>
        private void CalculateBasicInfo()
        {
            List<string> lstRegion = new List<string>();
            List<string> lstDevice = new List<string>();
            List<string> lstIMSI = new List<string>();
            List<string> lstUploader = new List<string>();
            List<string> lstTestMode = new List<string>();
            // Begin starts at MaxValue and end at MinValue so the first record replaces both; if
            // no record is found they stay crossed, which the check below relies on.
            DateTime dtmBegin = DateTime.MaxValue;
            DateTime dtmEnd = DateTime.MinValue;

            foreach (string strRelativePath in m_lstRelativePath)
            {
                Dictionary<string, string> dicFile = new Dictionary<string, string>();
                // Backslashes become slashes so Path.GetFileName finds the name on any platform,
                // e.g. "a\b\run1.csv.gz" gives "run1.csv.gz".
                dicFile[StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_FILENAME_Name] = Path.GetFileName(strRelativePath.Replace('\\', '/'));
                // If the lookup returns null for this technology number, the call to
                // GetTechnologyName throws.
                dicFile[StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_TECHNOLOGY_Name] = GlobalNetElementDefiner.GetNetElementTechnologyDictionary().GetNetElementTechnologyDefineByTechnologyID(m_intTechnologyID).GetTechnologyName();

                // Null on any failure, so a file without a record still gets an entry holding only
                // its name and technology.
                DataTable dtbFile = GetDriveTestFileInfo(strRelativePath);
                if (null != dtbFile && dtbFile.Rows.Count > 0)
                {
                    // Only the first row supplies the times, size and single-valued fields; the
                    // remaining rows are read only for test mode and service below.
                    DataRow dtrFile = dtbFile.Rows[0];
                    DateTime dtmFileBegin = Convert.ToDateTime(dtrFile["BeginTestTime"]);
                    DateTime dtmFileEnd = Convert.ToDateTime(dtrFile["EndTestTime"]);
                    // Widens the overall range to the earliest begin and the latest end across all
                    // files.
                    dtmBegin = (dtmFileBegin < dtmBegin) ? dtmFileBegin : dtmBegin;
                    dtmEnd = (dtmFileEnd > dtmEnd) ? dtmFileEnd : dtmEnd;

                    // Divides by 1024000 and keeps three decimals, e.g. 2048000 gives "2.000".
                    dicFile[StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_FILESIZE_Name] = (Convert.ToDouble(dtrFile["FileSize"]) / 1024000).ToString("F3");
                    // AddDistinct both records the value in the overall list and returns it for
                    // this file's entry.
                    dicFile[StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_REGION_Name] = AddDistinct(lstRegion, dtrFile["LocationName"]);
                    dicFile[StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_IMSI_NAME] = AddDistinct(lstIMSI, dtrFile["IMSINumber"]);
                    dicFile[StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_TESTTIME_Name] = Convert.ToString(dtmFileBegin) + "-" + Convert.ToString(dtmFileEnd);
                    dicFile[StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_DEVICE_Name] = AddDistinct(lstDevice, dtrFile["DeviceName"]);
                    dicFile[StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_UPLOADER_Name] = AddDistinct(lstUploader, dtrFile["UserName"]);
                    dicFile[StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_TESTMODE_Name] = JoinDistinct(dtbFile, "TestModeName", lstTestMode);
                    // Service values go into a throwaway list, so unlike test modes they are not
                    // gathered into the basic info.
                    dicFile[StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_SERVICE_Name] = JoinDistinct(dtbFile, "ServiceOptionName", new List<string>());
                }
                m_udtResult.m_lstFileAttributes.Add(dicFile);
            }

            Dictionary<string, string> dicBasic = GetNode(StatisticsResultNodeInfo.REPORT_INFO_BASICEINFO_NODE);
            // Network scale is the number of distinct PN values over all samples, and it is
            // written even when no file record exists.
            dicBasic[StatisticsResultNodeInfo.REPORT_INFO_NETWORK_SCALE_Name] = GetDistinctValues(ATTRIBUTE_PN).Count.ToString();
            // Without any file record in the database the other basic values are unknown and left out.
            if (dtmBegin <= dtmEnd)
            {
                dicBasic[StatisticsResultNodeInfo.REPORT_INFO_REGION_NAME] = string.Join(",", lstRegion.ToArray());
                dicBasic[StatisticsResultNodeInfo.REPORT_INFO_TESTTIMERANGE_NAME] = Convert.ToString(dtmBegin) + " - " + Convert.ToString(dtmEnd);
                dicBasic[StatisticsResultNodeInfo.REPORT_INFO_TEST_DEVICE_NAME] = string.Join(",", lstDevice.ToArray());
                dicBasic[StatisticsResultNodeInfo.REPORT_INFO_TEST_IMSI_NAME] = string.Join(",", lstIMSI.ToArray());
                // Test modes are joined with spaces; the other lists are joined with commas.
                dicBasic[StatisticsResultNodeInfo.REPORT_INFO_TEST__MODE_NAME] = string.Join(" ", lstTestMode.ToArray());
                dicBasic[StatisticsResultNodeInfo.REPORT_INFO_UPLOADER_NAME] = string.Join(",", lstUploader.ToArray());
            }
        }

        /// <summary>
        /// 数据库中一个路测文件的记录(每个测试模式和业务一行)；相对路径的目录加文件名(去两层扩展名)加".csv"为解码文件名。
        /// 没有记录或数据库不可用时为null。
        /// </summary>
        private DataTable GetDriveTestFileInfo(string strRelativePath)
        {
            try
            {
                // Two extensions are stripped, e.g. "dir\run1.csv.gz" gives "run1".
                string strFileName = Path.GetFileNameWithoutExtension(Path.GetFileNameWithoutExtension(strRelativePath.Replace('\\', '/')));
                // The directory is kept up to and including the last backslash; with no backslash
                // LastIndexOf gives -1 and the prefix is empty. For example, "dir\run1.csv.gz"
                // gives "dir\run1.csv".
                string strCSVName = strRelativePath.Substring(0, strRelativePath.LastIndexOf('\\') + 1) + strFileName + ".csv";
                // The service is disposed when the block ends, after both queries.
                using (IDbCommandService udtDbCommandService = DbCommandServiceFactory.Create())
                {
                    // Single quotes in the name are doubled before it is formatted into the query
                    // text.
                    DataTable dtbDevice = (DataTable)udtDbCommandService.ExecuteQuerySQL(string.Format(MySql.SELECT_DeviceID_FROM_T_DriveTest_DeviceInfo, strCSVName.Replace("'", "''")));
                    if (dtbDevice.Rows.Count < 1)
                    {
                        return null;
                    }
                    // Only the DeviceID of the first matching row is used for the second query.
                    return (DataTable)udtDbCommandService.ExecuteQuerySQL(string.Format(MySql.SELECT_All_From_T_DriveTest, Convert.ToInt32(dtbDevice.Rows[0]["DeviceID"])));
                }
            }
            catch (Exception exp)
            {
                // Any error, including a database or cast failure, is logged and turned into null,
                // and the basic info is built without this file's record.
                LogConsole.WriteError("Read drive test file info error:" + exp.Message);
                return null;
            }
        }

        /// <summary>
        /// 值加入不重复列表，返回值的文本
        /// </summary>
        private string AddDistinct(List<string> lstValue, object objValue)
        {
            // Convert.ToString turns DBNull into an empty string, so a missing value is listed
            // once as empty. Contains compares strings exactly and case-sensitively.
            string strValue = Convert.ToString(objValue);
            if (!lstValue.Contains(strValue))
            {
                lstValue.Add(strValue);
            }
            return strValue;
        }

        /// <summary>
        /// 一列的不重复值，以空格连接，并加入汇总列表
        /// </summary>
        private string JoinDistinct(DataTable dtbFile, string strColumnName, List<string> lstTotal)
        {
            List<string> lstValue = new List<string>();
            foreach (DataRow dtrFile in dtbFile.Rows)
            {
                // Each value goes into the per-file list and into the running total, so the total
                // gathers values across all files without repeats.
                AddDistinct(lstValue, dtrFile[strColumnName]);
                AddDistinct(lstTotal, dtrFile[strColumnName]);
            }
            return string.Join(" ", lstValue.ToArray());
        }
        #endregion

        #region 呼叫事件
        /// <summary>
        /// CDMA呼叫：建立 = 掉话 + 正常结束；尝试 = 失败 + 建立 + 尚无结果
        /// </summary>
        private void CalculateCdmaEvent()
        {
            int intDropped = CountEvent(EventType.DroppedCall);
            // Every dropped call was set up first, so calls set up are dropped calls plus normally
            // ended calls.
            int intSetup = intDropped + CountEvent(EventType.EndOfCall);
            int intAttempt = CountEvent(EventType.FailedCall) + intSetup + CountEvent(EventType.BeginCall);

            Dictionary<string, string> dicEvent = GetNode(StatisticsResultNodeInfo.REPORT_INFO_EVENT_NODE);
            dicEvent[StatisticsResultNodeInfo.REPORT_INFO_EVENT_AllCALL_COUNT] = intAttempt.ToString();
            dicEvent[StatisticsResultNodeInfo.REPORT_INFO_EVENT_ALLSUCCEED_COUNT] = intSetup.ToString();
            dicEvent[StatisticsResultNodeInfo.REPORT_INFO_EVENT_ALL_DROPOUT_COUNT] = intDropped.ToString();
            // Example: 2 failed, 3 dropped, 15 ended and 1 begun give 18 set up out of 21
            // attempts, which is 85.71; the drop rate is 3 of 18, which is 16.67.
            dicEvent[StatisticsResultNodeInfo.REPORT_INFO_EVENT_ALLSUCCED_RATE] = GetRate(intSetup, intAttempt);
            dicEvent[StatisticsResultNodeInfo.REPORT_INFO_EVENT_ALL_DROPOUT_RATE] = GetRate(intDropped, intSetup);
        }

        /// <summary>
        /// EVDO连接：尝试和建立同CDMA呼叫，释放失败为掉话；接入和会话按各自成功/失败代码
        /// </summary>
        private void CalculateEvdoEvent()
        {
            int intFailed = CountEvent(EventType.FailedCall);
            int intDropped = CountEvent(EventType.DroppedCall);
            int intEnded = CountEvent(EventType.EndOfCall);
            // Attempts count every connection row, including those still without a result.
            int intAttempt = intFailed + intDropped + intEnded + CountEvent(EventType.BeginCall);
            int intAccessSuccess = CountEvent(EventType.AccessSuccess);
            int intSessionSuccess = CountEvent(EventType.SessionSuccess);

            Dictionary<string, string> dicEvent = GetNode(StatisticsResultNodeInfo.REPORT_INFO_EVENT_NODE);
            // Connection success uses the same set-up count as a CDMA call, e.g. 1 failed, 2
            // dropped, 17 ended and 0 begun give 19 of 20, which is 95.00.
            dicEvent[StatisticsResultNodeInfo.REPORT_INFO_EVENT_ConnectionAttemptSuccessNumSuccessRate] = GetRate(intDropped + intEnded, intAttempt);
            // Release success is ended over set up, so with no set-up connections the result is
            // -9999.
            dicEvent[StatisticsResultNodeInfo.REPORT_INFO_EVENT_ConnectionReleaseSuccessRate] = GetRate(intEnded, intDropped + intEnded);
            // Access and session rates count only their own success and failure rows; with neither
            // kind present the rate is -9999.
            dicEvent[StatisticsResultNodeInfo.REPORT_INFO_EVENT_AccessAttemptSuccessRate] = GetRate(intAccessSuccess, intAccessSuccess + CountEvent(EventType.AccessFailure));
            dicEvent[StatisticsResultNodeInfo.REPORT_INFO_EVENT_SessionAttemptSuccessRate] = GetRate(intSessionSuccess, intSessionSuccess + CountEvent(EventType.SessionFailure));
            dicEvent[StatisticsResultNodeInfo.REPORT_INFO_EVENT_ConnectionAttemptFailureNum] = intFailed.ToString();
            dicEvent[StatisticsResultNodeInfo.REPORT_INFO_EVENT_ConnectionReleaseFailureNum] = intDropped.ToString();
        }

        /// <summary>
        /// 某类事件的行数；没有事件文件时事件表无列，为0
        /// </summary>
        private int CountEvent(EventType udtEventType)
        {
            // A table without an EventType column, such as the empty table substituted for null,
            // counts zero for every kind.
            if (!m_dtbEvent.Columns.Contains("EventType"))
            {
                return 0;
            }
            // The enum is written as its integer, so the EventType column must hold the numeric
            // codes.
            return m_dtbEvent.Select("EventType = " + (int)udtEventType).Length;
        }
        #endregion

        #region 覆盖性能
        private void CalculateCdmaPerformance()
        {
            string strCoverageSample = GetCalculateExpr(StatisticsReadonly.CoverageSampleCount);
            string strVoiceQualitySample = GetCalculateExpr(StatisticsReadonly.VoiceQualitySampleCount);
            // Coverage counts are limited to samples passing the valid-sample condition, so that
            // count is the base of the coverage rates.
            int intCoverageSample = CountSample(strCoverageSample);
            int intCoverage1 = CountSample(strCoverageSample, GetCalculateExpr(StatisticsReadonly.Coverage1));
            int intCoverage2 = CountSample(strCoverageSample, GetCalculateExpr(StatisticsReadonly.Coverage2));
            // Voice quality has its own base, the samples passing the voice-quality sample
            // condition; the result is written under two keys below.
            string strVoiceQuality = GetRate(CountSample(strVoiceQualitySample, GetCalculateExpr(StatisticsReadonly.VOICE_QUALITY)), CountSample(strVoiceQualitySample));

            Dictionary<string, string> dicPerformance = GetNode(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_NODE);
            // An empty filter selects all rows, giving the total sample count, including rows
            // without values.
            dicPerformance[StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_TOTALCOUNT_NAME] = CountSample("").ToString();
            dicPerformance[StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_CDMASuiteCoverageCount_NAME] = intCoverageSample.ToString();
            dicPerformance[StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_COPVERAGE1COUNT_NAME] = intCoverage1.ToString();
            dicPerformance[StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_COPVERAGE2COUNT_NAME] = intCoverage2.ToString();
            dicPerformance[StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_COPVERAGE1RATE_NAME] = GetRate(intCoverage1, intCoverageSample);
            dicPerformance[StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_COPVERAGE2Rate_NAME] = GetRate(intCoverage2, intCoverageSample);
            dicPerformance[StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_CONNECTECIORATE_NAME] = GetRate(CountSample(strCoverageSample, GetCalculateExpr(StatisticsReadonly.ConnectECIORate)), intCoverageSample);
            dicPerformance[StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_VOICEQULITY_NAME] = strVoiceQuality;
            dicPerformance[StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_VoiceQulity_NAME] = strVoiceQuality;
            // The most frequent SID, BID, NID and PN over all samples, or -9999 when the column
            // has no values.
            dicPerformance[StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_MAINOCURRENCSID_NAME] = GetMostFrequentValue(ATTRIBUTE_SID);
            dicPerformance[StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_MAINOCURRENCBID_NAME] = GetMostFrequentValue(ATTRIBUTE_BID);
            dicPerformance[StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_MAINOCURRENCENID_NAME] = GetMostFrequentValue(ATTRIBUTE_NID);
            dicPerformance[StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_MAINOCURRENCPN_NAME] = GetMostFrequentValue(ATTRIBUTE_PN);
        }

        private void CalculateEvdoPerformance()
        {
            string strCoverageSample = GetCalculateExpr(StatisticsReadonly.EVDOCoverSampleCount);
            int intCoverageSample = CountSample(strCoverageSample);
            // The EVDO coverage rate uses the EVDO valid-sample count as its base.
            int intCoverage = CountSample(strCoverageSample, GetCalculateExpr(StatisticsReadonly.EVDOCoverMileage));

            Dictionary<string, string> dicPerformance = GetNode(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_NODE);
            dicPerformance[StatisticsResultNodeInfo.KPI_IREGISTERNFO_TotalNumofSample_NAME] = CountSample("").ToString();
            dicPerformance[StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_SuiteCoverCount_NAME] = intCoverageSample.ToString();
            dicPerformance[StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_CoverCount_NAME] = intCoverage.ToString();
            dicPerformance[StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_CoverRate_NAME] = GetRate(intCoverage, intCoverageSample);
        }
        #endregion

        #region 关键KPI
        /// <summary>
        /// 里程、PN列表和各指标平均值。测试里程为每个文件相邻定位点间距离之和，
        /// 覆盖里程只计终点满足覆盖条件(CDMA覆盖率1，EVDO覆盖)的段。
        /// </summary>
        private void CalculateKeyKpi()
        {
            Dictionary<string, string> dicKeyKpi = GetNode(StatisticsResultNodeInfo.KPI_REGISTERINFO_NODE);
            // Coverage mileage uses Coverage1 for CDMA and the EVDO coverage-mileage condition
            // otherwise.
            string strCoverage = GetCalculateExpr(m_intTechnologyID == 1 ? StatisticsReadonly.Coverage1 : StatisticsReadonly.EVDOCoverMileage);
            double dblTestMileage = 0;
            double dblCoverageMileage = 0;
            foreach (DataTable dtbSample in m_lstSampleTable)
            {
                // Rows meeting the condition are kept in a set, so each segment can test its end
                // point by row reference.
                HashSet<DataRow> setCovered = new HashSet<DataRow>(dtbSample.Select(strCoverage));
                DataRow dtrLast = null;
                // Rows missing either coordinate are skipped, so a segment runs from the previous
                // located point to the next one across any gap.
                foreach (DataRow dtrSample in dtbSample.Select(ATTRIBUTE_LONGITUDE + " IS NOT NULL AND " + ATTRIBUTE_LATITUDE + " IS NOT NULL"))
                {
                    // The first located point of each table has no predecessor, so no segment
                    // crosses from one table to another.
                    if (null != dtrLast)
                    {
                        double dblDistance = GetDistance(dtrLast, dtrSample);
                        dblTestMileage += dblDistance;
                        // A segment counts as covered when its end point meets the condition; the
                        // start point is not checked.
                        dblCoverageMileage += setCovered.Contains(dtrSample) ? dblDistance : 0;
                    }
                    dtrLast = dtrSample;
                }
            }
            dicKeyKpi[StatisticsResultNodeInfo.KPI_IREGISTERNFO_TestMileage_NAME] = dblTestMileage.ToString("F2");
            dicKeyKpi[StatisticsResultNodeInfo.KPI_IREGISTERNFO_CoverMileage_NAME] = dblCoverageMileage.ToString("F2");
            // PN values come out distinct and ascending, e.g. samples 12, 5 and 12 give "5,12".
            dicKeyKpi[StatisticsResultNodeInfo.KPI_IREGISTERNFO_PNList_NAME] = string.Join(",", GetDistinctValues(ATTRIBUTE_PN).ConvertAll(dbl => dbl.ToString()).ToArray());

            string[,] aryAverage = (m_intTechnologyID == 1) ? m_aryCdmaAverage : m_aryEvdoAverage;
            // Each row pairs a result key with a sample column; a column with no values gets
            // -9999.
            for (int i = 0; i < aryAverage.GetLength(0); i++)
            {
                dicKeyKpi[aryAverage[i, 0]] = GetAverage(aryAverage[i, 1]);
            }
        }

        /// <summary>
        /// 两定位点间的大圆距离(km)
        /// </summary>
        private double GetDistance(DataRow dtrFrom, DataRow dtrTo)
        {
            // Degrees are converted to radians.
            double dblLatitude1 = Convert.ToDouble(dtrFrom[ATTRIBUTE_LATITUDE]) * Math.PI / 180;
            double dblLatitude2 = Convert.ToDouble(dtrTo[ATTRIBUTE_LATITUDE]) * Math.PI / 180;
            double dblLongitude = (Convert.ToDouble(dtrTo[ATTRIBUTE_LONGITUDE]) - Convert.ToDouble(dtrFrom[ATTRIBUTE_LONGITUDE])) * Math.PI / 180;
            // Haversine term: for two points on the equator one degree apart it is sin²(0.5°), and
            // the distance comes out at about 111.19 km.
            double dblHaversine = Math.Pow(Math.Sin((dblLatitude2 - dblLatitude1) / 2), 2) + Math.Cos(dblLatitude1) * Math.Cos(dblLatitude2) * Math.Pow(Math.Sin(dblLongitude / 2), 2);
            // Min clamps rounding that could push the root above 1 and make Asin return NaN.
            return 2 * EARTH_RADIUS * Math.Asin(Math.Min(1, Math.Sqrt(dblHaversine)));
        }
        #endregion

        #region 采样点计算
        /// <summary>
        /// 要从路测数据读取的属性：平均值、小区和定位属性，及统计条件中[...]引用的属性
        /// </summary>
        private List<string> GetAttributeNames()
        {
            // The six fixed names come first; later names are appended only if they are not
            // already present.
            List<string> lstAttributeName = new List<string>() { ATTRIBUTE_PN, ATTRIBUTE_SID, ATTRIBUTE_NID, ATTRIBUTE_BID, ATTRIBUTE_LONGITUDE, ATTRIBUTE_LATITUDE };
            string[,] aryAverage = (m_intTechnologyID == 1) ? m_aryCdmaAverage : m_aryEvdoAverage;
            string strConditions = "";
            for (int i = 0; i < aryAverage.GetLength(0); i++)
            {
                // Average column names are wrapped in brackets so the same pattern picks them up
                // along with the references in the conditions.
                strConditions += "[" + aryAverage[i, 1] + "]";
            }
            foreach (string strConditionName in (m_intTechnologyID == 1)
                ? new string[] { StatisticsReadonly.Coverage1, StatisticsReadonly.Coverage2, StatisticsReadonly.CoverageSampleCount, StatisticsReadonly.VOICE_QUALITY, StatisticsReadonly.VoiceQualitySampleCount, StatisticsReadonly.ConnectECIORate }
                : new string[] { StatisticsReadonly.EVDOCoverMileage, StatisticsReadonly.EVDOCoverSampleCount })
            {
                // Throws if any of these conditions is not configured, so Init fails before
                // loading any data.
                strConditions += GetCalculateExpr(strConditionName);
            }
            // Each [...] reference yields one name, e.g. "[RX Power] >= -80 AND [TX Power] <= 5"
            // adds RX Power and TX Power; a column named without brackets is not picked up.
            foreach (Match udtMatch in Regex.Matches(strConditions, @"\[([^\]]+)\]"))
            {
                AddDistinct(lstAttributeName, udtMatch.Groups[1].Value);
            }
            return lstAttributeName;
        }

        /// <summary>
        /// StatisticConfigure.XML中条件的计算表达式；没有此条件时不能统计
        /// </summary>
        private string GetCalculateExpr(string strConditionName)
        {
            Condition udtCondition = null;
            // A missing condition stops the whole calculation with InvalidOperationException
            // instead of yielding -9999.
            if (!StatisticConfigure.TryGetCondition(strConditionName, out udtCondition))
            {
                throw new InvalidOperationException("Statistic condition " + strConditionName + " is not configured.");
            }
            return udtCondition.CalculateExpr;
        }

        /// <summary>
        /// 所有文件中同时满足各条件的采样点数；无条件时为全部采样点数
        /// </summary>
        private int CountSample(params string[] aryCondition)
        {
            // A single condition is used as it is; several are each parenthesised and joined with
            // AND, e.g. ("A", "B") gives "(A) AND (B)".
            string strFilter = (aryCondition.Length == 1) ? aryCondition[0] : "(" + string.Join(") AND (", aryCondition) + ")";
            int intCount = 0;
            foreach (DataTable dtbSample in m_lstSampleTable)
            {
                // Counts are summed over all tables, so each file contributes its own rows.
                intCount += dtbSample.Select(strFilter).Length;
            }
            return intCount;
        }

        /// <summary>
        /// 一个属性所有非空值的平均值(两位小数)
        /// </summary>
        private string GetAverage(string strAttributeName)
        {
            double dblSum = 0;
            int intCount = 0;
            foreach (DataTable dtbSample in m_lstSampleTable)
            {
                // Brackets allow names containing spaces or slashes, such as "Strongest Ec/Io".
                foreach (DataRow dtrSample in dtbSample.Select("[" + strAttributeName + "] IS NOT NULL"))
                {
                    dblSum += Convert.ToDouble(dtrSample[strAttributeName]);
                    intCount++;
                }
            }
            // The average is taken over every non-null sample of all files together, not over
            // per-file averages; e.g. -70 and -80 in one file and -90 in another give -80.00.
            return (intCount == 0) ? NO_VALUE : (dblSum / intCount).ToString("F2");
        }

        /// <summary>
        /// 一个属性的不重复值，升序
        /// </summary>
        private List<double> GetDistinctValues(string strAttributeName)
        {
            List<double> lstValue = new List<double>();
            foreach (DataTable dtbSample in m_lstSampleTable)
            {
                // The name is used without brackets, which works for the plain names passed here,
                // such as PN.
                foreach (DataRow dtrSample in dtbSample.Select(strAttributeName + " IS NOT NULL"))
                {
                    double dblValue = Convert.ToDouble(dtrSample[strAttributeName]);
                    if (!lstValue.Contains(dblValue))
                    {
                        lstValue.Add(dblValue);
                    }
                }
            }
            // Sorted ascending, which GetMostFrequentValue relies on for its tie rule.
            lstValue.Sort();
            return lstValue;
        }

        /// <summary>
        /// 一个属性出现最多的值(次数相同取较小值)
        /// </summary>
        private string GetMostFrequentValue(string strAttributeName)
        {
            // Stays -9999 when the attribute has no values.
            string strValue = NO_VALUE;
            int intMaxCount = 0;
            foreach (double dblValue in GetDistinctValues(strAttributeName))
            {
                // Invariant culture keeps the decimal point in the filter as "." whatever the
                // machine's locale.
                int intCount = CountSample(strAttributeName + " = " + dblValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // Strict greater-than over ascending values keeps the smallest value on a tie,
                // e.g. PN 5 and 12 each seen 4 times give 5.
                if (intCount > intMaxCount)
                {
                    intMaxCount = intCount;
                    strValue = dblValue.ToString();
                }
            }
            return strValue;
        }

        /// <summary>
        /// 百分比(两位小数)；分母为0时无值
        /// </summary>
        private string GetRate(int intCount, int intBase)
        {
            // e.g. 7 of 8 gives "87.50"; a base of 0 gives -9999 whatever the count.
            return (intBase == 0) ? NO_VALUE : (intCount * 100.0 / intBase).ToString("F2");
        }

        /// <summary>
        /// 结果中某节点的属性表
        /// </summary>
        private Dictionary<string, string> GetNode(string strNodePath)
        {
            // The node is created on first use, so each section can add keys to a shared node
            // without any setup.
            if (!m_udtResult.m_dicNodeToAttributes.ContainsKey(strNodePath))
            {
                m_udtResult.m_dicNodeToAttributes[strNodePath] = new Dictionary<string, string>();
            }
            return m_udtResult.m_dicNodeToAttributes[strNodePath];
        }
        #endregion
    }
}
