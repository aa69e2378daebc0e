/*
 * Fills an Excel report from one MultiReportDataStruct. SetData turns the struct's basic
 * information, the CDMA or EVDO figures chosen by the technology ID, a title, a generation note
 * and a file table into XLSHeader and XLSTable entries, all held by one ExcelData. The other
 * public methods forward to that same ExcelData to open the template and report file, fill the
 * summary, fetch worksheets, run the export macro and release Excel. Title and note text follow
 * the language read from the subscription file. The elapsed time in the note is measured from the
 * time passed to SetData.
 */
using System;
using System.IO;
using Dalmelor.Torterio.Utility;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Dtms.Common.Statistics;

namespace Dalmelor.Torterio.Report
{
    public class MultiReportDataExport
    {
        /// <summary>
        /// The single ExcelData used by every method. It collects the entries built here and holds
        /// the Excel objects until Clear releases them.
        /// </summary>
        private ExcelData m_udtExcelData = null;
        /// <summary>
        /// Start of the elapsed time printed in the note. SetData replaces it before
        /// SetDisplayComment reads it.
        /// </summary>
        private DateTime m_dttLastTime = Convert.ToDateTime("1900-01-01 00:00:00.000");

        public MultiReportDataExport()
        {
            this.m_udtExcelData = new ExcelData();
        }

        /// <summary>
        /// Adds entries in a fixed order: basic information, technology figures, title, note, then
        /// file table. Technology ID 1 adds the CDMA figures and 2 adds the EVDO ones. Any other ID
        /// adds neither, but the remaining steps still run. dttLastTime should be the moment
        /// processing began, because the note subtracts it from the current time.
        /// </summary>
        public void SetData(MultiReportDataStruct udtMultiReportDataStruct, DateTime dttLastTime, int intTechnologyID)
        {
            LogConsole.WriteInfo("开始向Excel中填入报表数据");

            // This must be stored before SetDisplayComment runs, since the note's duration is
            // computed from this field.
            m_dttLastTime = dttLastTime;

            SetDisplayBasicInfo(udtMultiReportDataStruct);

            if (intTechnologyID == 1)
            {
                //CDMA指标统计
                SetDisplayCDMAStatisticsInfo(udtMultiReportDataStruct);
            }
            else if (intTechnologyID == 2)
            {
                //EVDO指标统计
                SetDisplayEVDOStatisticsInfo(udtMultiReportDataStruct);
            }

            SetDisplayTitle(udtMultiReportDataStruct);
            SetDisplayComment();
            SetDisplayFileInfo(udtMultiReportDataStruct);
        }

        /// <summary>
        /// Adds the CDMA entries: coverage, call quality, main interfering cell identifiers,
        /// condition texts and drive-test averages. Rates pass through GetValidString and then
        /// ChangeToPercentage. Counts and averages pass through GetValidString only.
        /// </summary>
        private void SetDisplayCDMAStatisticsInfo(MultiReportDataStruct udtMultiReportDataStruct)
        {
            //CDMA覆盖统计
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_COPVERAGE1RATE_NAME, ChangeToPercentage(GetValidString(udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strCoverage1Rate))));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_COPVERAGE2Rate_NAME, ChangeToPercentage(GetValidString(udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strCoverage2Rate))));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_CDMASuiteCoverageCount_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strCoverageSampleCount)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_COPVERAGE1COUNT_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strCoverage1Count)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_COPVERAGE2COUNT_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strCoverage2Count)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_CONNECTECIORATE_NAME, ChangeToPercentage(GetValidString(udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strEcIoRate))));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_VOICEQULITY_NAME, ChangeToPercentage(GetValidString(udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strVoiceQuality))));

            //CDMA质量统计
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_EVENT_ALLSUCCED_RATE, ChangeToPercentage(GetValidString(udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strVoiceAccessSuccessRate))));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_EVENT_ALL_DROPOUT_RATE, ChangeToPercentage(GetValidString(udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strVoiceDropRate))));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_EVENT_AllCALL_COUNT, GetValidString(udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strVoiceStartCallCount)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_EVENT_ALLSUCCEED_COUNT, GetValidString(udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strVoiceCallSuccessCount)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_EVENT_ALL_DROPOUT_COUNT, GetValidString(udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strVoiceDropCount)));

            //主要干扰小区
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_MAINOCURRENCSID_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strMainOcurrenceSID)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_MAINOCURRENCBID_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strMainOcurrenceBID)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_MAINOCURRENCENID_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strMainOcurrenceNID)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_MAINOCURRENCPN_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strMainOcurrencePN)));

            //CDMA判断依据
            this.m_udtExcelData.Add(new XLSHeader(StatisticsReadonly.Coverage1, udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strCoverage1Condition));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsReadonly.Coverage2, udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strCoverage2Condition));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsReadonly.VOICE_QUALITY, udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strVoiceQualityCondition));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsReadonly.ConnectECIORate, udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strEcIoCondition));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsReadonly.CoverageSampleCount, udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strCoverageSampleCountCondition));

            //DriveTestLog文件
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgStrongestEcIo_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_Strongest_EcIo)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgRxPower_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_RxPower)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgTxPower_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_TxPower)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgTxAdj_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_TxAdj)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgFER_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_FER)));
            // The unit is appended after filtering, so a -9999 mileage shows as km alone.
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_TestMileage_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_strTestMileage) + "km"));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_PNList_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_strPNList)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_CoverMileage_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_strCoverageMileage) + "km"));
        }

        /// <summary>
        /// Same pattern as the CDMA method, but using the EVDO coverage, condition, quality and
        /// drive-test fields.
        /// </summary>
        private void SetDisplayEVDOStatisticsInfo(MultiReportDataStruct udtMultiReportDataStruct)
        {
            //EVDO覆盖统计
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_CoverRate_NAME, ChangeToPercentage(GetValidString(udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strDoCoverageRate))));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_CoverCount_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strDoCoverageCount)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_SuiteCoverCount_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strDoCoverageSampleCount)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_TestMileage_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_strTestMileage) + "km"));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_CoverMileage_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_strCoverageMileage) + "km"));
            // Unlike the CDMA method, the PN list here is added without passing through
            // GetValidString.
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_PNList_NAME, udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_strPNList));

            //EVDO判断依据
            this.m_udtExcelData.Add(new XLSHeader(StatisticsReadonly.EVDOCoverMileage, udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strDoCoverageCondition));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsReadonly.EVDOCoverSampleCount, udtMultiReportDataStruct.m_udtMultiReportCoverageInfo.m_strDoCoverageSampleCountCondition));

            //EVDO质量统计
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_EVENT_ConnectionAttemptSuccessNumSuccessRate, ChangeToPercentage(GetValidString(udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strConnectionAttemptSuccessRate))));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_EVENT_ConnectionReleaseSuccessRate, ChangeToPercentage(GetValidString(udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strConnectionReleaseSuccessRate))));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_EVENT_AccessAttemptSuccessRate, ChangeToPercentage(GetValidString(udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strAccessAttemptSuccessRate))));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_EVENT_SessionAttemptSuccessRate, ChangeToPercentage(GetValidString(udtMultiReportDataStruct.m_udtVoiceQualityInfo.m_strSessionAttemptSuccessRate))));
            
            //DriveTestLog文件
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgBestRxPower_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_Do_Best_RxPower)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgTxPilotPower_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_DO_TxPilotTxPower)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgTxTotalPower_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_DO_TxTotalTxPower)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgFwdPER_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_DO_Average_PER)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgRevPER_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_DO_Rev_PER)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgBestSINR_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_DO_Best_ASP_SINR)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgBestCI_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_DO_Best_CI)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgBestEcIo_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_DO_Best_EcIo)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgDRC_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_DO_Avg_DRC_Rate)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgFwdRLPThroughput_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_DO_FwdRLPThroughput)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgRevRLPThroughput_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_DO_RevRLPThroughput)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgFwdFTPThroughput_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_DO_FwdFTPThroughput)));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgRevFTPThroughput_NAME, GetValidString(udtMultiReportDataStruct.m_udtMultiReportKeyKPIInfo.m_AVG_DO_RevFTPThroughput)));
        }

        /// <summary>
        /// Adds header entries for region, network scale, test time range, device, IMSI and test
        /// mode. These are copied as stored, with no -9999 filtering.
        /// </summary>
        private void SetDisplayBasicInfo(MultiReportDataStruct udtMultiReportDataStruct)
        {
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_REGION_NAME, udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strRegionName));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_NETWORK_SCALE_Name, udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strNetScale));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_TESTTIMERANGE_NAME, udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strTestDateTime));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_TEST_DEVICE_NAME, udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strTestDevice));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_TEST_IMSI_NAME, udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strIMSI));
            this.m_udtExcelData.Add(new XLSHeader(StatisticsResultNodeInfo.REPORT_INFO_TEST__MODE_NAME, udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strTestMode));
        }

        /// <summary>
        /// Wraps the per-file rows as one table named FileInfo, with a fixed column count of 11.
        /// </summary>
        private void SetDisplayFileInfo(MultiReportDataStruct udtMultiReportDataStruct)
        {
            XLSTable udtTable = new XLSTable();
            udtTable.m_intColNumber = 11;
            udtTable.m_lstColHeader = udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_lstColHeader;
            udtTable.m_lstRowHeader = udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_lstRowHeader;
            // The row count is taken from the data list at this moment, one row per entry.
            udtTable.m_intRowNumber = udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_lstTableData.Count;
            udtTable.m_strName = "FileInfo";
            udtTable.m_lstTableData = udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_lstTableData;

            this.m_udtExcelData.Add(udtTable);
        }

        /// <summary>
        /// Adds a Title entry whose text depends on the template language. For any language other
        /// than Chinese or English, no title is added. The English title also appends the current
        /// local date and time.
        /// </summary>
        private void SetDisplayTitle(MultiReportDataStruct udtMultiReportDataStruct)
        {
            // GetTemplateLanguage reloads the subscription file on every call, so this branch can
            // read it twice.
            if (GetTemplateLanguage() == "Chinese")
            {
                this.m_udtExcelData.Add(new XLSHeader("Title", udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strRegionName + "测试评估报告"));
            }
            else if (GetTemplateLanguage() == "English")
            {
                this.m_udtExcelData.Add(new XLSHeader("Title", "Drive Survey of City " + udtMultiReportDataStruct.m_udtMultiReportBasicInfo.m_strRegionName + ". By DALMELOR TORTERIO," + System.DateTime.Now));
            }

        }

        /// <summary>
        /// Adds a ProcessTime entry with the completion time and the time elapsed since
        /// m_dttLastTime. Like the title, it is produced only for Chinese or English.
        /// </summary>
        private void SetDisplayComment()
        {
            // The completion time uses year-month-day and 24-hour time with the invariant culture,
            // so it reads the same under any regional setting.
            string strTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            // Whole minutes and the Seconds part are shown. For example, 1 h 2 min 5 s prints as
            // "62 minute 5 second".
            TimeSpan appTimer = System.DateTime.Now.Subtract(m_dttLastTime);

            if (GetTemplateLanguage() == "Chinese")
            {
                this.m_udtExcelData.Add(new XLSHeader("ProcessTime", "本报告由ZXPOS NIC系统自动生成，完成时间为 " + strTime + " , 耗时 " + (int)appTimer.TotalMinutes + "分钟" + appTimer.Seconds + "秒"));
            }
            else if (GetTemplateLanguage() == "English")
            {
                this.m_udtExcelData.Add(new XLSHeader("ProcessTime", "The report is created by DALMELOR TORTERIO automatically, finished at " + strTime + " , cost time " + (int)appTimer.TotalMinutes + " minute " + appTimer.Seconds + " second."));
            }

        }

        /// <summary>
        /// Resolves the template for the technology ID and passes it, with the output file name and
        /// visibility flag, to ExcelData. A missing template is written to the log and the call
        /// continues; this includes the empty name returned for IDs other than 1 and 2.
        /// </summary>
        public void InitializeExceInterface(string strReportFileName, bool isExcelVisible, int intTechnologyID)
        {
            string strTplFileName = GetTplName(intTechnologyID);

            if (!File.Exists(strTplFileName))
            {
                LogConsole.WriteError("文件" + strTplFileName + "不存在");
            }

            this.m_udtExcelData.InitializeExceInterface(strTplFileName, strReportFileName, isExcelVisible);
        }

        public void FillSummaryReportData()
        {
            // Forwards to ExcelData, which works on the entries SetData added.
            this.m_udtExcelData.FillSummaryReportData();
        }

        public object GetMultiKPIWorksheet()
        {
            // Returns whatever worksheet object ExcelData exposes, typed as object.
            return m_udtExcelData.GetMultiKPIWorksheet();
        }

        public object GetCallEventWorksheet()
        {
            return m_udtExcelData.GetCallEventWorksheet();
        }

        public void ExportSurveyReport()
        {
            // Runs the export using the survey report macro name from ReportNameConst.
            m_udtExcelData.ExportReport(ReportNameConst.SURVEY_REPORT_MACRO);
        }
        /// <summary>
        /// 释放Excel对象
        /// </summary>
        public void Clear()
        {
            // Releases the Excel objects held by ExcelData. Call it once exporting is done.
            m_udtExcelData.ReleaseObject();
        }

        private string GetCoverageConditionString(string strCondition)
        {
            string strResult = "";
            if (strCondition.Length > 0)
            {
                strResult = strCondition.Substring(1, strCondition.IndexOf("OR") - 3);
            }
            return strResult;
        }

        /// <summary>
        /// ID 1 maps to the CDMA template path, 2 to the EVDO path, and anything else to an empty
        /// string.
        /// </summary>
        private string GetTplName(int intTechnologyID)
        {
            if (intTechnologyID == 1)
            {
                return PathReadonly.m_strTORTERIOReportCh_CDMA;
            }
            else if (intTechnologyID == 2)
            {
                return PathReadonly.m_strTORTERIOReportCh_EVDO;
            }

            return "";
        }

        /// <summary>
        /// Loads the e-mail subscription settings from disk on each call and returns their language
        /// string. Callers compare it exactly with Chinese and English, so any other value yields
        /// no title or note.
        /// </summary>
        private string GetTemplateLanguage()
        {
            SubscribeInfoManager udtSubscribeInfoManager = new SubscribeInfoManager();
            udtSubscribeInfoManager.Load(PathReadonly.m_strEMailSubscribeInfo);

            return udtSubscribeInfoManager.m_udtSubscribeRoot.m_strLanguage;
        }

        private string ChangeToPercentage(string strSrc)
        {
            try
            {
                return Convert.ToDouble(strSrc).ToString("f2") + "%";
            }
            catch
            {
                return strSrc;
            }
        }

        /// <summary>
        /// Turns -9999, written either as an integer or in two-decimal form, into an empty string;
        /// everything else is returned as is. The two-decimal form is produced with the current
        /// culture, so it matches that culture's decimal separator.
        /// </summary>
        private string GetValidString(string strSrc)
        {
            if (strSrc == (-9999).ToString()
                || strSrc == Convert.ToDouble(-9999).ToString("f2"))
            {
                return "";
            }

            return strSrc;
        }
    }
}
