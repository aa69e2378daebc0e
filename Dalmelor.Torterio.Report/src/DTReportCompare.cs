/*
 * Builds a side-by-side comparison of two drive-test result sets, route A and route B, in two
 * forms: an Excel report made through the shared ExcelData object, and an in-memory DataTable with
 * eight string columns. For Excel, InitializeExceInterface picks the template and output file on
 * the ExcelData. SetData then queues named header values, chart series and file tables on it
 * before filling, exporting and releasing it. CreateCompareReportTable instead appends section
 * title rows and labelled rows holding the A value, the B value and, where one is computed, the B
 * minus A difference. Both paths use the same difference helpers, which return "_" when either
 * side is "_".
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Utility;
using _Excel = Microsoft.Office.Interop.Excel;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 有关CDT比较报表管理的所有方法
    /// </summary>
    public class DTReportCompare
    {

        /// <summary>
        /// Every Add* method in the Excel path writes into this one object. It collects named
        /// XLSHeader strings, XLSMultiSeries chart data and XLSTable blocks, and SetData ends by
        /// filling, exporting and releasing it. CreateCompareReportTable and its helpers never
        /// touch it, so the DataTable path works without any Excel setup.
        /// </summary>
        private ExcelData m_udtExcelData = null;

        // 上次的执行时间
        private DateTime m_dttLastTime = Convert.ToDateTime("1900-01-01 00:00:00.000");

        /// <summary>
        /// 比较报表的构造函数
        /// </summary>
        public DTReportCompare()
        {
            // Created once per DTReportCompare, so InitializeExceInterface and SetData called
            // later on the same instance act on the same ExcelData.
            m_udtExcelData = new ExcelData();
        }

        /// <summary>
        /// 向Excel中填入比较报表信息
        /// </summary>
        /// <param name="udtMultiReportDataStructA">A路测报表信息</param>
        /// <param name="udtMultiReportDataStructB">B路测报表信息</param>
        public void SetData(MultiReportDataStruct udtMultiReportDataStructA, MultiReportDataStruct udtMultiReportDataStructB)
        {
            // The six Add steps hand values to m_udtExcelData. FillMultiKPIData, ExportReport and
            // ReleaseObject run only after all six, so any new value for the sheet has to be added
            // before FillMultiKPIData.
            LogConsole.WriteInfo("开始向Excel中填入报表数据");
            AddBasicInfoData(udtMultiReportDataStructA, udtMultiReportDataStructB);
            AddProblemListData(udtMultiReportDataStructA, udtMultiReportDataStructB);
            AddPerformanceData(udtMultiReportDataStructA, udtMultiReportDataStructB);
            // Computes the B minus A values from the same coverage and voice-quality fields that
            // AddPerformanceData has just queued, so the sheet shows each raw pair next to its
            // difference.
            AddCompareValue(udtMultiReportDataStructA, udtMultiReportDataStructB);
            // Also calls AddKPICompareData at its end, so this one step queues both the four
            // two-route distribution charts and the four single-series B minus A charts.
            AddKPIData(udtMultiReportDataStructA, udtMultiReportDataStructB);
            AddFileList(udtMultiReportDataStructA, udtMultiReportDataStructB);
            m_udtExcelData.FillMultiKPIData();
            // The export is given the report constant for the multi-KPI macro. It runs after
            // FillMultiKPIData, so everything queued above is in place by then.
            m_udtExcelData.ExportReport(ReportNameConst.MULTI_KPI_REPORT_MACRO);
            // Reached only when every earlier step returns normally; an exception thrown by any
            // Add step or by the export leaves this call unmade.
            m_udtExcelData.ReleaseObject();
        }

        /// <summary>
        /// 创建比较统计报表DataTable
        /// </summary>
        /// <param name="intTechnologyID">单双模类型</param>
        /// <param name="udtMultiReportDataStructA">A路测数据</param>
        /// <param name="udtMultiReportDataStructB">B路测数据</param>
        /// <param name="dicAttributeAndVisibleCount">展示列与属性的映射</param>
        /// <returns>比较统计报表DataTable</returns>
        public DataTable CreateCompareReportTable(int intTechnologyID, MultiReportDataStruct udtMultiReportDataStructA,
            MultiReportDataStruct udtMultiReportDataStructB, Dictionary<string, AttributeAndVisibleCount> dicAttributeAndVisibleCount)
        {
            // Rows are appended in display order: basic information, problem list, performance
            // (only for technology 1), one block per KPI key, then the file list. Row position is
            // the only ordering the table has, so moving one of these calls moves its whole
            // section in the report.
            DataTable dttReportTable = new DataTable();

            // 创建统计报表Table
            InitializeCompareReportTable(dttReportTable);

            // 向统计报表中添加基本信息
            AddBasicDataToTable(dttReportTable, udtMultiReportDataStructA, udtMultiReportDataStructB);

            // 向统计报表中添加问题列表信息
            AddProblemListDataToTable(dttReportTable, udtMultiReportDataStructA, udtMultiReportDataStructB);

            // 向统计报表中添加覆盖度数据信息
            if (1 == intTechnologyID)
            {
                // Only intTechnologyID equal to 1 gets the 性能指标 section; for 0, 2 or any other
                // value the table goes straight from the problem list to the KPI blocks. That
                // section shows coverage rates, voice quality, access and drop rates with
                // GetSubValueN differences, call and drop counts with GetSubIntValue, and the two
                // data rates with GetSubFloatValue; sample and coverage counts get no difference,
                // and one blank row sits between the coverage and voice-quality rows.
                AddCoverageDataToTable(dttReportTable, udtMultiReportDataStructA, udtMultiReportDataStructB);
            }

            // 向统计报表中添加KPI数据信息
            AddKpiDataToTable(dttReportTable, udtMultiReportDataStructA, udtMultiReportDataStructB, dicAttributeAndVisibleCount);

            // 向统计报表中添加文件列表信息
            AddFileListToTable(dttReportTable, udtMultiReportDataStructA, udtMultiReportDataStructB);

            // Each call returns a new table built only from its arguments; nothing is cached on
            // the instance, so two calls with the same input give two equal but separate tables.
            return dttReportTable;
        }

        /// <summary>
        /// 初始化Excel接口
        /// </summary>
        public void InitializeExceInterface(string strReportFileName, bool isExcelVisible)
        {
            // GetTplName returns an empty string when loading the subscription settings fails, and
            // File.Exists is false for an empty path, so that failure is also reported by the
            // check below.
            string strTemplateFileName = GetTplName();

            if (!File.Exists(strTemplateFileName))
            {
                // Only logs; the method goes on, and the same template name is still passed to
                // ExcelData on the next step.
                LogConsole.WriteError("文件" + strTemplateFileName + "不存在");
            }

            // Passes the template path, the target report file name and whether the Excel window
            // is shown to the same ExcelData that SetData later fills.
            m_udtExcelData.InitializeExceInterface(strTemplateFileName, strReportFileName, isExcelVisible);
        }

        /*--------------------------------CreateTable------------------------*/

        /// <summary>
        /// 创建统计报表Table
        /// </summary>
        /// <param name="dttDataTable">统计报表Table</param>
        private void InitializeCompareReportTable(DataTable dttDataTable)
        {
            // The column names carry no meaning; rows are read by position. AttrA holds a section
            // title on title rows, AttrB the row label, AttrC the route A value, AttrE the route B
            // value, AttrG the B minus A difference and AttrH the section name that groups the
            // row. AttrD and AttrF are empty in every row this class adds, and title rows leave
            // all but AttrA empty.
            dttDataTable.Columns.Add("AttrA", typeof(string));
            dttDataTable.Columns.Add("AttrB", typeof(string));
            dttDataTable.Columns.Add("AttrC", typeof(string));
            dttDataTable.Columns.Add("AttrD", typeof(string));
            dttDataTable.Columns.Add("AttrE", typeof(string));
            dttDataTable.Columns.Add("AttrF", typeof(string));
            dttDataTable.Columns.Add("AttrG", typeof(string));
            dttDataTable.Columns.Add("AttrH", typeof(string));
        }

        /// <summary>
        /// 向统计报表中添加基本信息
        /// </summary>
        /// <param name="dttDataTable">统计报表Table</param>
        /// <param name="udtMultiReportDataStructA">A路测数据</param>
        /// <param name="udtMultiReportDataStructB">B路测数据</param>
        private void AddBasicDataToTable(DataTable dttDataTable,
            MultiReportDataStruct udtMultiReportDataStructA, MultiReportDataStruct udtMultiReportDataStructB)
        {
            // 添加标题行
            dttDataTable.Rows.Add(new object[] { "基本信息", "", "", "", "", "", "", "" });

            // 添加区域
            dttDataTable.Rows.Add(new object[]
                {"", "业务区", 
                    udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_strRegionName,
                    "", 
                    udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_strRegionName,
                    "", "", "基本信息"}
                );

            // 添加时间
            dttDataTable.Rows.Add(new object[]
                {"", "时间范围", 
                    udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_strTestDateTime,
                    "", 
                    udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_strTestDateTime,
                    "", "", "基本信息"}
                );

            // 添加文件个数
            dttDataTable.Rows.Add(new object[]
                {"", "文件个数", 
                    udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_intFileCout,
                    "", 
                    udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_intFileCout,
                    "", "", "基本信息"}
                );

            // 添加文件大小
            dttDataTable.Rows.Add(new object[]
                {"", "文件大小", 
                    udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_dblTotalFileSize.ToString("F3") + "MB",
                    "", 
                    udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_dblTotalFileSize.ToString("F3") + "MB",
                    "", "", "基本信息"}
                );

            // 添加测试时长
            dttDataTable.Rows.Add(new object[]
                {"", "测试时长", 
                    udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_dblTestTime.ToString("F3") + "小时",
                    "", 
                    udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_dblTestTime.ToString("F3") + "小时",
                    "", "", "基本信息"}
                );

            // 添加测试设备
            dttDataTable.Rows.Add(new object[]
                {"", "测试设备",
                    udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_strTestDevice, 
                    "",
                    udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_strTestDevice,
                    "", "","基本信息"}
                );

            // 添加测试模式
            dttDataTable.Rows.Add(new object[]
                {"", "测试模式", 
                    udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_strTestMode,
                    "", 
                    udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_strTestMode,
                    "", "", "基本信息"}
                );
        }

        /// <summary>
        /// 向统计报表中添加问题列表信息
        /// </summary>
        /// <param name="dttDataTable">统计报表Table</param>
        /// <param name="udtMultiReportDataStructA">路测数据</param>
        /// <param name="udtMultiReportDataStructB">路测数据</param>
        private void AddProblemListDataToTable(DataTable dttDataTable,
            MultiReportDataStruct udtMultiReportDataStructA, MultiReportDataStruct udtMultiReportDataStructB)
        {
            // Each problem cell starts as "_" and is replaced only when that route's
            // GetProblemList contains the matching condition, so a route that did not flag a
            // problem shows "_" instead of its metric. Pilot pollution and reversed antenna have
            // no condition check here, so those two rows hold "_" for both routes.
            string strProblemCallDropCountA = "_";
            string strProblemCoverageRateA = "_";
            string strProblemVoiceQualityA = "_";
            string strProblemAccessSuccessRateA = "_";
            string strProblemDownloadRateA = "_";
            string strProblemUploadRateA = "_";
            string strProblemPilotPollutionA = "_";
            string strProblemReverseAntennaA = "_";
            string strProblemCallDropCountB = "_";
            string strProblemCoverageRateB = "_";
            string strProblemVoiceQualityB = "_";
            string strProblemAccessSuccessRateB = "_";
            string strProblemDownloadRateB = "_";
            string strProblemUploadRateB = "_";
            string strProblemPilotPollutionB = "_";
            string strProblemReverseAntennaB = "_";

            // 根据问题列表填入相应的值
            if (udtMultiReportDataStructA.GetProblemList().Contains(ConditionConst.CALL_DROP))
            {
                // The values come from two sub-structures: drop count and access success rate from
                // m_udtVoiceQualityInfo, while coverage rate, voice quality and both data rates
                // come from m_udtMultiReportCoverageInfo.
                strProblemCallDropCountA = udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceDropCount;
            }
            if (udtMultiReportDataStructA.GetProblemList().Contains(ConditionConst.BASIC_COVERAGE_RATE))
            {
                strProblemCoverageRateA = udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageRate;
            }
            if (udtMultiReportDataStructA.GetProblemList().Contains(ConditionConst.VOICE_QUALITY))
            {
                strProblemVoiceQualityA = udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceQuality;
            }
            if (udtMultiReportDataStructA.GetProblemList().Contains(ConditionConst.ACCESS_SUCCESS_RATE))
            {
                strProblemAccessSuccessRateA = udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceAccessSuccessRate;
            }
            if (udtMultiReportDataStructA.GetProblemList().Contains(ConditionConst.FORWARD_DOWNLOAD_AVERAGE_RATE))
            {
                strProblemDownloadRateA = udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strDataForwardDownLoadAverageRate;
            }
            if (udtMultiReportDataStructA.GetProblemList().Contains(ConditionConst.REVERSE_UPLOAD_AVERAGE_RATE))
            {
                strProblemUploadRateA = udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strDataReverseUpLoadAverageRate;
            }
            // Route B goes through the same six conditions and the same source fields as route A;
            // GetProblemList is called again for each check on each route, twelve calls in all.
            if (udtMultiReportDataStructB.GetProblemList().Contains(ConditionConst.CALL_DROP))
            {
                strProblemCallDropCountB = udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceDropCount;
            }
            if (udtMultiReportDataStructB.GetProblemList().Contains(ConditionConst.BASIC_COVERAGE_RATE))
            {
                strProblemCoverageRateB = udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageRate;
            }
            if (udtMultiReportDataStructB.GetProblemList().Contains(ConditionConst.VOICE_QUALITY))
            {
                strProblemVoiceQualityB = udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceQuality;
            }
            if (udtMultiReportDataStructB.GetProblemList().Contains(ConditionConst.ACCESS_SUCCESS_RATE))
            {
                strProblemAccessSuccessRateB = udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceAccessSuccessRate;
            }
            if (udtMultiReportDataStructB.GetProblemList().Contains(ConditionConst.FORWARD_DOWNLOAD_AVERAGE_RATE))
            {
                strProblemDownloadRateB = udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strDataForwardDownLoadAverageRate;
            }
            if (udtMultiReportDataStructB.GetProblemList().Contains(ConditionConst.REVERSE_UPLOAD_AVERAGE_RATE))
            {
                strProblemUploadRateB = udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strDataReverseUpLoadAverageRate;
            }

            // 添加标题行
            dttDataTable.Rows.Add(new object[] { "问题列表", "", "", "", "", "", "", "" });

            // 添加掉话
            dttDataTable.Rows.Add(new object[]
                {"", "掉话",
                    strProblemCallDropCountA, 
                    "",
                    strProblemCallDropCountB,
                    "", "", 
                    "问题列表"}
                );

            // 添加基本覆盖度
            dttDataTable.Rows.Add(new object[]
                {"", "低覆盖",
                    strProblemCoverageRateA, 
                    "",
                    strProblemCoverageRateB,
                    "", "", 
                    "问题列表"}
                );

            // 添加语音质量
            dttDataTable.Rows.Add(new object[]
                {"", "低语音质量",
                    strProblemVoiceQualityA, 
                    "",
                    strProblemVoiceQualityB,
                    "", "", 
                    "问题列表"}
                );

            // 添加接通率
            dttDataTable.Rows.Add(new object[]
                {"", "低接通率",
                    strProblemAccessSuccessRateA, 
                    "",
                    strProblemAccessSuccessRateB,
                    "", "", 
                    "问题列表"}
                );

            // 添加前向下载速率
            dttDataTable.Rows.Add(new object[]
                {"", "前向下载速率低",
                    strProblemDownloadRateA, 
                    "",
                    strProblemDownloadRateB,
                    "", "", 
                    "问题列表"}
                );

            // 添加反向上传速率
            dttDataTable.Rows.Add(new object[]
                {"", "反向上传速率低",
                    strProblemUploadRateA, 
                    "",
                    strProblemUploadRateB,
                    "", "", 
                    "问题列表"}
                );

            // 添加导频污染
            dttDataTable.Rows.Add(new object[]
                {"", "导频污染",
                    strProblemPilotPollutionA, 
                    "",
                    strProblemPilotPollutionB,
                    "", "", 
                    "问题列表"}
                );

            // 添加天线接反
            dttDataTable.Rows.Add(new object[]
                {"", "天线接反",
                    strProblemReverseAntennaA, 
                    "",
                    strProblemReverseAntennaB,
                    "", "", 
                    "问题列表"}
                );
        }

        /// <summary>
        /// 向统计报表中添加覆盖度信息
        /// </summary>
        /// <param name="dttDataTable">统计报表Table</param>
        /// <param name="udtMultiReportDataStructA">路测数据</param>
        /// <param name="udtMultiReportDataStructB">路测数据</param>
        private void AddCoverageDataToTable(DataTable dttDataTable,
            MultiReportDataStruct udtMultiReportDataStructA, MultiReportDataStruct udtMultiReportDataStructB)
        {
            // 添加性能指标标题行
            dttDataTable.Rows.Add(new object[] { "性能指标", "", "", "", "", "", "", "" });

            // 添加覆盖率城市
            dttDataTable.Rows.Add(new object[]
                {"", "覆盖率(城区标准)",
                    udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageRate,
                    "", 
                    udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageRate,
                    "", 
                    GetSubValueN(
                        udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageRate,
                        udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageRate),
                    "性能指标" }
                );

            // 添加覆盖率农村
            dttDataTable.Rows.Add(new object[]
                {"", "覆盖率(农村标准)", 
                    udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceDeepCoverageRate,
                    "", 
                    udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceDeepCoverageRate,
                    "", 
                    GetSubValueN(
                        udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceDeepCoverageRate, 
                        udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceDeepCoverageRate) ,
                    "性能指标"}
                );

            // 添加采样点总数
            dttDataTable.Rows.Add(new object[]
                {"", "采样点总数", 
                    udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceSampleCount,
                    "", 
                    udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceSampleCount,
                    "", "", 
                    "性能指标"}
                );

            // 添加覆盖及采样点数城市
            dttDataTable.Rows.Add(new object[]
                {"", "覆盖(城区标准)采样点数",
                    udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageCount, 
                    "",
                    udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageCount, 
                    "", "", 
                    "性能指标"}
                );

            // 添加覆盖及采样点数农村
            dttDataTable.Rows.Add(new object[]
                {"", "覆盖(农村标准)采样点数",
                    udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceDeepCoverageCount, 
                    "",
                    udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceDeepCoverageCount, 
                    "", "", 
                    "性能指标"}
                );

            // 添加空行
            dttDataTable.Rows.Add(new object[]
                {"", "", "", "", "", "", "", "性能指标"}
                );

            // 添加语音质量
            dttDataTable.Rows.Add(new object[]
                {"", "语音质量", 
                    udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceQuality, 
                    "",
                    udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceQuality, 
                    "", 
                    GetSubValueN(
                        udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceQuality, 
                        udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceQuality),
                    "性能指标"}
                );

            // 添加接通率
            dttDataTable.Rows.Add(new object[]
                {"", "接通率", 
                    udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceAccessSuccessRate, 
                    "",
                    udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceAccessSuccessRate, 
                    "", GetSubValueN(
                        udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceAccessSuccessRate, 
                        udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceAccessSuccessRate),
                    "性能指标"}
                );

            // 添加掉话率
            dttDataTable.Rows.Add(new object[]
                {"", "掉话率", 
                    udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceDropRate, 
                    "",
                    udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceDropRate, 
                    "", 
                    GetSubValueN(
                        udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceDropRate, 
                        udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceDropRate),
                    "性能指标"}
                );

            // 添加起呼次数
            dttDataTable.Rows.Add(new object[]
                {"", "起呼次数", 
                    udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceStartCallCount, 
                    "",
                    udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceStartCallCount, 
                    "", 
                    GetSubIntValue(
                        udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceStartCallCount, 
                        udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceStartCallCount),
                    "性能指标"}
                );

            // 添加呼叫成功次数
            dttDataTable.Rows.Add(new object[]
                {"", "呼叫成功次数", 
                    udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceCallSuccessCount, 
                    "",
                    udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceCallSuccessCount, 
                    "", 
                    GetSubIntValue(
                        udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceCallSuccessCount, 
                        udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceCallSuccessCount),
                    "性能指标"}
                );

            // 添加掉话次数
            dttDataTable.Rows.Add(new object[]
                {"", "掉话次数", 
                    udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceDropCount, 
                    "",
                    udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceDropCount, 
                    "", 
                    GetSubIntValue(
                        udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceDropCount,
                        udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceDropCount),
                    "性能指标"}
                );

            // 添加前向下载平均速率
            dttDataTable.Rows.Add(new object[]
                {"", "前向下载平均速率", 
                    udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strDataForwardDownLoadAverageRate, 
                    "",
                    udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strDataForwardDownLoadAverageRate, 
                    "", 
                    GetSubFloatValue(
                        udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strDataForwardDownLoadAverageRate, 
                        udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strDataForwardDownLoadAverageRate),
                    "性能指标"}
                );

            // 添加反向上传平均速率
            dttDataTable.Rows.Add(new object[]
                {"", "反向上传平均速率",
                    udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strDataReverseUpLoadAverageRate, 
                    "", 
                    udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strDataReverseUpLoadAverageRate, 
                    "", 
                    GetSubFloatValue(
                        udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strDataReverseUpLoadAverageRate, 
                        udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strDataReverseUpLoadAverageRate),
                    "性能指标"}
                );
        }

        /// <summary>
        /// 向统计报表中添加KPI信息
        /// </summary>
        /// <param name="dttDataTable">统计报表Table</param>
        /// <param name="udtMultiReportDataStructA">A路测报表信息</param>
        /// <param name="udtMultiReportDataStructB">B路测报表信息</param>
        private void AddKpiDataToTable(DataTable dttDataTable,
            MultiReportDataStruct udtMultiReportDataStructA, MultiReportDataStruct udtMultiReportDataStructB, Dictionary<string, AttributeAndVisibleCount> dicAttributeAndVisibleCount)
        {
            // 按数据项添加行
            foreach (string strKey in udtMultiReportDataStructA.m_udtMultiReportDataInfo.TitleToDataDistributedInformationDic.Keys)
            {
                // Each key of route A's TitleToDataDistributedInformationDic opens one block: a
                // title row with the key in AttrA, three summary rows from
                // dicAttributeAndVisibleCount, then one row per category. Keys are taken from
                // route A only, so route B's dictionary and dicAttributeAndVisibleCount must both
                // hold every such key, or the Dictionary indexer throws KeyNotFoundException.
                dttDataTable.Rows.Add(new object[]
                    {
                        strKey, "",                                          // 标题行
                        "", "",                                              // 标题行
                        "", "", "",                                          // 标题行
                        ""
                    }
                );
                // First counts go in the A column and Second counts in the B column, and the
                // difference is Second minus First; for example totals of 1200 and 1150 give -50.
                // AttrH carries the KPI key so the rows group under it.
                dttDataTable.Rows.Add(new object[]
                    {
                        "", "总Bin数",                                       // 总bin数行
                        dicAttributeAndVisibleCount[strKey].FirstTotalCount, "",
                        dicAttributeAndVisibleCount[strKey].SecondTotalCount, "",
                        (dicAttributeAndVisibleCount[strKey].SecondTotalCount
                            - dicAttributeAndVisibleCount[strKey].FirstTotalCount), 
                        strKey
                    }
                );
                // Same layout as the total row but for the bins that take part in the comparison,
                // again Second minus First.
                dttDataTable.Rows.Add(new object[]
                    {
                        "", "参与比较Bin数",                                 // 参与比较bin数行
                        dicAttributeAndVisibleCount[strKey].FirstVisibleCount, "",
                        dicAttributeAndVisibleCount[strKey].SecondVisibleCount, "",
                        (dicAttributeAndVisibleCount[strKey].SecondVisibleCount
                            - dicAttributeAndVisibleCount[strKey].FirstVisibleCount), 
                        strKey
                    }
                );
                // Each average is formatted to two decimals on its own, and the difference is
                // taken from the unformatted values before formatting: averages 3.456 and 4.1 show
                // as "3.46" and "4.10" with a difference of "0.64".
                dttDataTable.Rows.Add(new object[]
                    {
                        "", "参与比较Bin平均值",   
                        dicAttributeAndVisibleCount[strKey].GetFirstVisibleAverage().ToString("F2"), 
                        "",
                        dicAttributeAndVisibleCount[strKey].GetSecondVisibleAverage().ToString("F2"), 
                        "",
                        (dicAttributeAndVisibleCount[strKey].GetSecondVisibleAverage()
                            - dicAttributeAndVisibleCount[strKey].GetFirstVisibleAverage()).ToString("F2"),
                        strKey
                    }
                );
                // The category count comes from route A, and route B's SecondPercentList and
                // SecondCountList are read at the same index, so they need at least as many
                // entries. Each value cell is the percent followed by the count in parentheses,
                // such as "35.2(120)". The difference cell uses only the percents, through
                // GetKpiCompareValue.
                for (int i = 0; i < udtMultiReportDataStructA.m_udtMultiReportDataInfo.TitleToDataDistributedInformationDic[strKey].CategoryList.Count; i++)
                {
                    // 该数据项中数据分级
                    dttDataTable.Rows.Add(new object[]
                        {
                            "",
                            udtMultiReportDataStructA.m_udtMultiReportDataInfo.TitleToDataDistributedInformationDic[strKey].CategoryList[i],
                            new StringBuilder(udtMultiReportDataStructA.m_udtMultiReportDataInfo.TitleToDataDistributedInformationDic[strKey].SecondPercentList[i].ToString()).
                                Append("(").Append(udtMultiReportDataStructA.m_udtMultiReportDataInfo.TitleToDataDistributedInformationDic[strKey].SecondCountList[i])
                                .Append(")").ToString(), 
                            "",
                            new StringBuilder(udtMultiReportDataStructB.m_udtMultiReportDataInfo.TitleToDataDistributedInformationDic[strKey].SecondPercentList[i].ToString()).
                                Append("(").Append(udtMultiReportDataStructB.m_udtMultiReportDataInfo.TitleToDataDistributedInformationDic[strKey].SecondCountList[i])
                                .Append(")").ToString(), 
                            "",
                            GetKpiCompareValue(
                                udtMultiReportDataStructA.m_udtMultiReportDataInfo.TitleToDataDistributedInformationDic[strKey].SecondPercentList[i],
                                udtMultiReportDataStructB.m_udtMultiReportDataInfo.TitleToDataDistributedInformationDic[strKey].SecondPercentList[i]),
                            strKey
                        }
                    );
                }
            }
        }

        /// <summary>
        /// 向统计报表添加文件列表信息
        /// </summary>
        /// <param name="dttDataTable">统计报表Table</param>
        /// <param name="udtMultiReportDataStructA">A路测数据</param>
        /// <param name="udtMultiReportDataStructB">B路测数据</param>
        private void AddFileListToTable(DataTable dttDataTable, MultiReportDataStruct udtMultiReportDataStructA, MultiReportDataStruct udtMultiReportDataStructB)
        {
            // 添加标题行"文件列表"
            dttDataTable.Rows.Add(new object[] { "文件列表", "", "", "", "", "", "", "" });

            // 添加文件个数
            dttDataTable.Rows.Add(new object[]
                {"", "文件数", 
                    udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_intFileCout,
                    "", 
                    udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_intFileCout,
                    "", "", 
                    "文件列表"}
                );

            // 添加文件名列表
            int intRecordCount = Math.Min(udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_intFileCout, udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_intFileCout);
            // The first loop pairs file names up to the shorter of the two file counts. Each name
            // is element 1 of that file's row in m_lstTableData, so every route needs at least
            // m_intFileCout rows, each with at least two entries.
            for (int i = 0; i < intRecordCount; i++)
            {
                // The label cell is the 1-based file number, so index 0 shows as 1 and the numbers
                // follow the order of m_lstTableData.
                dttDataTable.Rows.Add(new object[]
                    {
                        "", i + 1, 
                        udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_lstTableData[i][1],
                        "", 
                        udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_lstTableData[i][1],
                        "", "", 
                        "文件列表"}
                    );
            }
            // At most one tail runs. If route A has more files, its extra names fill AttrC with
            // AttrE empty; otherwise, if route B has more, its extras fill AttrE. With 5 files in
            // A and 3 in B, rows 1 to 3 are paired and rows 4 and 5 show A only; equal counts,
            // including both zero, add no tail.
            if (intRecordCount < udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_intFileCout)
            {
                // Starts at intRecordCount, so numbering carries on from the paired rows without a
                // gap or repeat.
                for (int i = intRecordCount; i < udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_intFileCout; i++)
                {
                    dttDataTable.Rows.Add(new object[]
                        {
                            "", i + 1, 
                            udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_lstTableData[i][1],
                            "", "", "", "", 
                            "文件列表"}
                        );
                }
            }
            else if (intRecordCount < udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_intFileCout)
            {
                // Mirror of the A tail: AttrC stays empty and B's names go in AttrE, numbered from
                // intRecordCount + 1.
                for (int i = intRecordCount; i < udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_intFileCout; i++)
                {
                    dttDataTable.Rows.Add(new object[]
                        {
                            "", i + 1, 
                            "",
                            "", 
                            udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_lstTableData[i][1],
                            "", "", 
                            "文件列表"}
                        );
                }
            }
        }

        /// <summary>
        /// 获取Kpi比较值
        /// </summary>
        /// <param name="strValueA">比较数据A</param>
        /// <param name="strValueB">比较数据B</param>
        /// <returns>Kpi比较值</returns>
        private string GetKpiCompareValue(string strValueA, string strValueB)
        {
            // Both an empty string and "_" count as no value here, unlike GetSubValueN,
            // GetSubIntValue and GetSubFloatValue, which test only "_". If either side has no
            // value the cell shows "_".
            if (strValueA == "" || strValueA == "_" || strValueB == "" || strValueB == "_")
            {
                return "_";
            }
            else
            {
                return (Convert.ToDouble(strValueB) - Convert.ToDouble(strValueA)).ToString("F2");
            }
        }

        /*--------------------------------------------End--------------------------------*/

        /*--------------------------------FillPropertyAndValue-----------------------------*/
        /// <summary>
        /// 获得模板的名称
        /// </summary>
        /// <returns>string模板的名称</returns>
        private string GetTplName()
        {
            // Loads the subscription settings on every call and asks them for the comparison
            // template that matches the configured language. The file name is then joined to the
            // template folder with a backslash.
            try
            {
                SubscribeInfoManager udtSubscribeInfoManager = new SubscribeInfoManager();
                // The settings file path comes from PathReadonly, and the same PathReadonly class
                // also supplies the template folder used on the next line.
                udtSubscribeInfoManager.Load(PathReadonly.m_strEMailSubscribeInfo);
                return PathReadonly.m_strTemplatePath + "\\" + udtSubscribeInfoManager.GetCompareReportTemplate(udtSubscribeInfoManager.m_udtSubscribeRoot.m_strLanguage);
            }
            catch (Exception ex)
            {
                // Any exception from loading or lookup is written to the console, not to
                // LogConsole, and turned into an empty string, so InitializeExceInterface never
                // sees the exception itself.
                Console.WriteLine("Load File Error：{0}", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// 添加基本信息
        /// </summary>
        private void AddBasicInfoData(MultiReportDataStruct udtMultiReportDataStructA, MultiReportDataStruct udtMultiReportDataStructB)
        {
            // Each XLSHeader pairs a fixed name with a string value; route A's names end in A and
            // route B's in B. File size and test time use three decimals plus a unit, so 12.3456
            // becomes "12.346MB", the same text the basic-information rows of the DataTable show.
            m_udtExcelData.Add(new XLSHeader("RegionNameA", udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_strRegionName));
            m_udtExcelData.Add(new XLSHeader("TestDateA", udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_strTestDateTime));
            m_udtExcelData.Add(new XLSHeader("FileCountA", udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_intFileCout.ToString()));
            m_udtExcelData.Add(new XLSHeader("FileSizeA", udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_dblTotalFileSize.ToString("F3") + "MB"));
            m_udtExcelData.Add(new XLSHeader("TestTimeA", udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_dblTestTime.ToString("F3") + "小时"));
            m_udtExcelData.Add(new XLSHeader("TestDeviceA", udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_strTestDevice));
            m_udtExcelData.Add(new XLSHeader("TestModeA", udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_strTestMode));

            // Route B gets the same seven names with the B suffix, built from the same fields, so
            // the A and B groups always match in count and order.
            m_udtExcelData.Add(new XLSHeader("RegionNameB", udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_strRegionName));
            m_udtExcelData.Add(new XLSHeader("TestDateB", udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_strTestDateTime));
            m_udtExcelData.Add(new XLSHeader("FileCountB", udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_intFileCout.ToString()));
            m_udtExcelData.Add(new XLSHeader("FileSizeB", udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_dblTotalFileSize.ToString("F3") + "MB"));
            m_udtExcelData.Add(new XLSHeader("TestTimeB", udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_dblTestTime.ToString("F3") + "小时"));
            m_udtExcelData.Add(new XLSHeader("TestDeviceB", udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_strTestDevice));
            m_udtExcelData.Add(new XLSHeader("TestModeB", udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_strTestMode));
        }

        /// <summary>
        /// 添加问题列表
        /// </summary>
        private void AddProblemListData(MultiReportDataStruct udtMultiReportDataStructA, MultiReportDataStruct udtMultiReportDataStructB)
        {
            // A路测
            if (udtMultiReportDataStructA.GetProblemList().Contains(ConditionConst.CALL_DROP))
            {
                // Follows the same rule as the problem rows of the DataTable: the metric is
                // written when the route's problem list contains the condition, otherwise "_".
                // Every name is added once in one branch or the other, so each route always
                // supplies all eight Problem names.
                m_udtExcelData.Add(new XLSHeader("ProblemCallDropCountA", udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceDropCount));
            }
            else
            {
                m_udtExcelData.Add(new XLSHeader("ProblemCallDropCountA", "_"));
            }
            if (udtMultiReportDataStructA.GetProblemList().Contains(ConditionConst.BASIC_COVERAGE_RATE))
            {
                m_udtExcelData.Add(new XLSHeader("ProblemCoverageA", udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageRate));
            }
            else
            {
                m_udtExcelData.Add(new XLSHeader("ProblemCoverageA", "_"));
            }
            if (udtMultiReportDataStructA.GetProblemList().Contains(ConditionConst.VOICE_QUALITY))
            {
                m_udtExcelData.Add(new XLSHeader("ProblemVoiceQualityA", udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceQuality));
            }
            else
            {
                m_udtExcelData.Add(new XLSHeader("ProblemVoiceQualityA", "_"));
            }
            if (udtMultiReportDataStructA.GetProblemList().Contains(ConditionConst.ACCESS_SUCCESS_RATE))
            {
                m_udtExcelData.Add(new XLSHeader("ProblemAccessSuccessRateA", udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceAccessSuccessRate));
            }
            else
            {
                m_udtExcelData.Add(new XLSHeader("ProblemAccessSuccessRateA", "_"));
            }
            if (udtMultiReportDataStructA.GetProblemList().Contains(ConditionConst.FORWARD_DOWNLOAD_AVERAGE_RATE))
            {
                m_udtExcelData.Add(new XLSHeader("ProblemDownloadRateA", udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strDataForwardDownLoadAverageRate));
            }
            else
            {
                m_udtExcelData.Add(new XLSHeader("ProblemDownloadRateA", "_"));
            }
            if (udtMultiReportDataStructA.GetProblemList().Contains(ConditionConst.REVERSE_UPLOAD_AVERAGE_RATE))
            {
                m_udtExcelData.Add(new XLSHeader("ProblemUploadRateA", udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strDataReverseUpLoadAverageRate));
            }
            else
            {
                m_udtExcelData.Add(new XLSHeader("ProblemUploadRateA", "_"));
            }
            // Pilot pollution and reversed antenna get no condition check and are always "_",
            // matching the two fixed rows in AddProblemListDataToTable.
            m_udtExcelData.Add(new XLSHeader("ProblemPilotPollutionA", "_"));
            m_udtExcelData.Add(new XLSHeader("ProblemReverseAntennaA", "_"));

            // B路测
            if (udtMultiReportDataStructB.GetProblemList().Contains(ConditionConst.CALL_DROP))
            {
                // Route B runs the same checks with the same source fields; only the name suffix
                // changes from A to B.
                m_udtExcelData.Add(new XLSHeader("ProblemCallDropCountB", udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceDropCount));
            }
            else
            {
                m_udtExcelData.Add(new XLSHeader("ProblemCallDropCountB", "_"));
            }
            if (udtMultiReportDataStructB.GetProblemList().Contains(ConditionConst.BASIC_COVERAGE_RATE))
            {
                m_udtExcelData.Add(new XLSHeader("ProblemCoverageB", udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageRate));
            }
            else
            {
                m_udtExcelData.Add(new XLSHeader("ProblemCoverageB", "_"));
            }
            if (udtMultiReportDataStructB.GetProblemList().Contains(ConditionConst.VOICE_QUALITY))
            {
                m_udtExcelData.Add(new XLSHeader("ProblemVoiceQualityB", udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceQuality));
            }
            else
            {
                m_udtExcelData.Add(new XLSHeader("ProblemVoiceQualityB", "_"));
            }
            if (udtMultiReportDataStructB.GetProblemList().Contains(ConditionConst.ACCESS_SUCCESS_RATE))
            {
                m_udtExcelData.Add(new XLSHeader("ProblemAccessSuccessRateB", udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceAccessSuccessRate));
            }
            else
            {
                m_udtExcelData.Add(new XLSHeader("ProblemAccessSuccessRateB", "_"));
            }
            if (udtMultiReportDataStructB.GetProblemList().Contains(ConditionConst.FORWARD_DOWNLOAD_AVERAGE_RATE))
            {
                m_udtExcelData.Add(new XLSHeader("ProblemDownloadRateB", udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strDataForwardDownLoadAverageRate));
            }
            else
            {
                m_udtExcelData.Add(new XLSHeader("ProblemDownloadRateB", "_"));
            }
            if (udtMultiReportDataStructB.GetProblemList().Contains(ConditionConst.REVERSE_UPLOAD_AVERAGE_RATE))
            {
                m_udtExcelData.Add(new XLSHeader("ProblemUploadRateB", udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strDataReverseUpLoadAverageRate));
            }
            else
            {
                m_udtExcelData.Add(new XLSHeader("ProblemUploadRateB", "_"));
            }
            m_udtExcelData.Add(new XLSHeader("ProblemPilotPollutionB", "_"));
            m_udtExcelData.Add(new XLSHeader("ProblemReverseAntennaB", "_"));
        }

        /// <summary>
        /// 添加性能指标
        /// </summary>
        private void AddPerformanceData(MultiReportDataStruct udtMultiReportDataStructA, MultiReportDataStruct udtMultiReportDataStructB)
        {
            // A路测
            m_udtExcelData.Add(new XLSHeader(
                "VoiceBasicCoverageRateA",
                udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageRate));
            // Values are passed through as stored, with no parsing or formatting; only
            // AddCompareValue derives new numbers from these fields. Route A supplies thirteen
            // names in this method.
            m_udtExcelData.Add(new XLSHeader(
                "VoiceDeepCoverageRateA",
                udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceDeepCoverageRate));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceSampleCountA",
                udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceSampleCount));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceBasicCoverageCountA",
                udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageCount));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceDeepCoverageCountA",
                udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceDeepCoverageCount));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceQualityA",
                udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceQuality));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceAccessSuccessRateA",
                udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceAccessSuccessRate));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceDropRateA",
                udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceDropRate));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceStartCallCountA",
                udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceStartCallCount));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceCallSuccessCountA",
                udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceCallSuccessCount));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceDropCountA",
                udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceDropCount));
            m_udtExcelData.Add(new XLSHeader(
                "DataForwardDownLoadAverageRateA",
                udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strDataForwardDownLoadAverageRate));
            m_udtExcelData.Add(new XLSHeader(
                "DataReverseUpLoadAverageRateA",
                udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strDataReverseUpLoadAverageRate));

            // B路测
            m_udtExcelData.Add(new XLSHeader(
                "VoiceBasicCoverageRateB",
                udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageRate));
            // Route B repeats the same thirteen fields in the same order with the B suffix.
            m_udtExcelData.Add(new XLSHeader(
                "VoiceDeepCoverageRateB",
                udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceDeepCoverageRate));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceSampleCountB",
                udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceSampleCount));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceBasicCoverageCountB",
                udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageCount));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceDeepCoverageCountB",
                udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceDeepCoverageCount));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceQualityB",
                udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceQuality));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceAccessSuccessRateB",
                udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceAccessSuccessRate));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceDropRateB",
                udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceDropRate));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceStartCallCountB",
                udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceStartCallCount));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceCallSuccessCountB",
                udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceCallSuccessCount));
            m_udtExcelData.Add(new XLSHeader(
                "VoiceDropCountB",
                udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceDropCount));
            m_udtExcelData.Add(new XLSHeader(
                "DataForwardDownLoadAverageRateB",
                udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strDataForwardDownLoadAverageRate));
            m_udtExcelData.Add(new XLSHeader(
                "DataReverseUpLoadAverageRateB",
                udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strDataReverseUpLoadAverageRate));
        }

        /// <summary>
        /// 添加KPI信息
        /// </summary>
        private void AddKPIData(MultiReportDataStruct udtMultiReportDataStructA, MultiReportDataStruct udtMultiReportDataStructB)
        {
            // A、B路测RxPow
            XLSMultiSeries xlsSeriesRxPower = new XLSMultiSeries();
            // Each distribution chart takes its name, length, category labels and colors from
            // route A only, and holds two value lists, A then B. m_lstValueDescription and
            // m_lstValue are filled in step, one description for each list, and m_intSeriesCount
            // states that there are two such pairs.
            xlsSeriesRxPower.m_strName = "RxPower-Voice";
            // The length is route A's category count; route B's percent list is added as it is, so
            // both routes are expected to share one category scheme.
            xlsSeriesRxPower.m_intLength = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceRxPowerCategory.Count;
            xlsSeriesRxPower.m_strCategoryDescription = "Category";
            xlsSeriesRxPower.m_lstCategory = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceRxPowerCategory;
            xlsSeriesRxPower.m_lstColor = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceRxPowerColor;
            xlsSeriesRxPower.m_intSeriesCount = 2;
            xlsSeriesRxPower.m_lstValueDescription.Add("RxPowerA");
            xlsSeriesRxPower.m_lstValue.Add(udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceRxPowerNowPercent);
            xlsSeriesRxPower.m_lstValueDescription.Add("RxPowerB");
            xlsSeriesRxPower.m_lstValue.Add(udtMultiReportDataStructB.m_udtMultiReportDataInfo.m_lstVoiceRxPowerNowPercent);
            m_udtExcelData.Add(xlsSeriesRxPower);

            // A、B路测TxPow
            XLSMultiSeries xlsSeriesTxPower = new XLSMultiSeries();
            // Same layout as the RxPower chart; only the source lists, the chart name and the A/B
            // descriptions differ.
            xlsSeriesTxPower.m_strName = "TxPower-Voice";
            xlsSeriesTxPower.m_intLength = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceTxPowerCategory.Count;
            xlsSeriesTxPower.m_strCategoryDescription = "Category";
            xlsSeriesTxPower.m_lstCategory = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceTxPowerCategory;
            xlsSeriesTxPower.m_lstColor = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceTxPowerColor;
            xlsSeriesTxPower.m_intSeriesCount = 2;
            xlsSeriesTxPower.m_lstValueDescription.Add("TxPowerA");
            xlsSeriesTxPower.m_lstValue.Add(udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceTxPowerNowPercent);
            xlsSeriesTxPower.m_lstValueDescription.Add("TxPowerB");
            xlsSeriesTxPower.m_lstValue.Add(udtMultiReportDataStructB.m_udtMultiReportDataInfo.m_lstVoiceTxPowerNowPercent);
            m_udtExcelData.Add(xlsSeriesTxPower);

            // A、B路测StrongestEcIo
            XLSMultiSeries xlsSeriesStrongestEcIo = new XLSMultiSeries();
            // Same layout again for the strongest Ec/Io distribution, with the slash kept in the
            // chart name and in both descriptions.
            xlsSeriesStrongestEcIo.m_strName = "Strongest Ec/Io-Voice";
            xlsSeriesStrongestEcIo.m_intLength = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceStrongestEcIoCategory.Count;
            xlsSeriesStrongestEcIo.m_strCategoryDescription = "Category";
            xlsSeriesStrongestEcIo.m_lstCategory = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceStrongestEcIoCategory;
            xlsSeriesStrongestEcIo.m_lstColor = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceStrongestEcIoColor;
            xlsSeriesStrongestEcIo.m_intSeriesCount = 2;
            xlsSeriesStrongestEcIo.m_lstValueDescription.Add("Strongest Ec/IoA");
            xlsSeriesStrongestEcIo.m_lstValue.Add(udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceStrongestEcIoNowPercent);
            xlsSeriesStrongestEcIo.m_lstValueDescription.Add("Strongest Ec/IoB");
            xlsSeriesStrongestEcIo.m_lstValue.Add(udtMultiReportDataStructB.m_udtMultiReportDataInfo.m_lstVoiceStrongestEcIoNowPercent);
            m_udtExcelData.Add(xlsSeriesStrongestEcIo);

            // A、B路测FEER
            XLSMultiSeries xlsSeriesFEER = new XLSMultiSeries();
            // Same layout for FEER, the last of the four two-route charts added before the compare
            // charts.
            xlsSeriesFEER.m_strName = "FEER-Voice";
            xlsSeriesFEER.m_intLength = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceFEERCategory.Count;
            xlsSeriesFEER.m_strCategoryDescription = "Category";
            xlsSeriesFEER.m_lstCategory = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceFEERCategory;
            xlsSeriesFEER.m_lstColor = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceFEERColor;
            xlsSeriesFEER.m_intSeriesCount = 2;
            xlsSeriesFEER.m_lstValueDescription.Add("FEERA");
            xlsSeriesFEER.m_lstValue.Add(udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceFEERNowPercent);
            xlsSeriesFEER.m_lstValueDescription.Add("FEERB");
            xlsSeriesFEER.m_lstValue.Add(udtMultiReportDataStructB.m_udtMultiReportDataInfo.m_lstVoiceFEERNowPercent);
            m_udtExcelData.Add(xlsSeriesFEER);

            // 添加KPI比对数据
            AddKPICompareData(udtMultiReportDataStructA, udtMultiReportDataStructB);
        }

        /// <summary>
        /// 添加文件列表
        /// </summary>
        private void AddFileList(MultiReportDataStruct udtMultiReportDataStructA, MultiReportDataStruct udtMultiReportDataStructB)
        {
            // A路测
            XLSTable xlsTableA = new XLSTable();
            // The column count is fixed at 11 whatever the length of m_lstColHeader, while the row
            // count follows the number of rows in m_lstTableData.
            xlsTableA.m_intColNumber = 11;
            xlsTableA.m_lstColHeader = udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_lstColHeader;
            xlsTableA.m_lstRowHeader = udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_lstRowHeader;
            xlsTableA.m_intRowNumber = udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_lstTableData.Count;
            xlsTableA.m_strName = "FileInfoA";
            xlsTableA.m_lstTableData = udtMultiReportDataStructA.m_udtMultiReportBasicInfo.m_lstTableData;
            m_udtExcelData.Add(xlsTableA);


            // B路测
            XLSTable xlsTableB = new XLSTable();
            // Route B's table is built the same way, named FileInfoB, with its own headers and row
            // count, so the two tables can differ in length.
            xlsTableB.m_intColNumber = 11;
            xlsTableB.m_lstColHeader = udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_lstColHeader;
            xlsTableB.m_lstRowHeader = udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_lstRowHeader;
            xlsTableB.m_intRowNumber = udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_lstTableData.Count;
            xlsTableB.m_strName = "FileInfoB";
            xlsTableB.m_lstTableData = udtMultiReportDataStructB.m_udtMultiReportBasicInfo.m_lstTableData;
            m_udtExcelData.Add(xlsTableB);
        }

        /// <summary>
        /// 添加比较值
        /// </summary>
        private void AddCompareValue(MultiReportDataStruct udtMultiReportDataStructA, MultiReportDataStruct udtMultiReportDataStructB)
        {
            // The coverage rates, voice quality, access success rate and drop rate use
            // GetSubValueN, which keeps a trailing "%" when both inputs have one. The three counts
            // use GetSubIntValue, and the two data rates use GetSubFloatValue with "kbps"
            // appended.
            m_udtExcelData.Add(new XLSHeader("BasicCoverageCompareValue", 
                GetSubValueN(
                    udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageRate,
                    udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceBasicCoverageRate
                    )
                )
            );
            m_udtExcelData.Add(new XLSHeader("DeepCoverageCompareValue", 
                GetSubValueN(
                    udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceDeepCoverageRate,
                    udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceDeepCoverageRate
                    )
                )
            );
            m_udtExcelData.Add(new XLSHeader("VoiceQualityCompareValue",
                GetSubValueN(
                    udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strVoiceQuality,
                    udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strVoiceQuality
                    )
                )
            );
            m_udtExcelData.Add(new XLSHeader("AccessSuccessRateCompareValue",
                GetSubValueN(
                    udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceAccessSuccessRate,
                    udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceAccessSuccessRate
                    )
                )
            );
            m_udtExcelData.Add(new XLSHeader("DropRateCompareValue",
                GetSubValueN(
                    udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceDropRate,
                    udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceDropRate
                    )
                )
            );
            // Integer differences: 120 calls in A and 134 in B give "14". An input that is not a
            // whole number makes Convert.ToInt32 throw FormatException.
            m_udtExcelData.Add(new XLSHeader("CallStartCountCompareValue",
                GetSubIntValue(
                    udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceStartCallCount,
                    udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceStartCallCount
                    )
                )
            );
            m_udtExcelData.Add(new XLSHeader("CallSuccessCountCompareValue",
                GetSubIntValue(
                    udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceCallSuccessCount,
                    udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceCallSuccessCount
                    )
                )
            );
            m_udtExcelData.Add(new XLSHeader("DropCountCompareValue",
                GetSubIntValue(
                    udtMultiReportDataStructA.m_udtVoiceQualityInfo.m_strVoiceDropCount,
                    udtMultiReportDataStructB.m_udtVoiceQualityInfo.m_strVoiceDropCount
                    )
                )
            );
            // The unit is appended after the helper returns, so a difference of "12.50" becomes
            // "12.50kbps" and a missing side becomes "_kbps".
            m_udtExcelData.Add(new XLSHeader("DownLoadRateCompareValue", 
                GetSubFloatValue(
                    udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strDataForwardDownLoadAverageRate,
                    udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strDataForwardDownLoadAverageRate
                    ) + "kbps"
                )
            );
            m_udtExcelData.Add(new XLSHeader("UpLoadRateCompareValue", 
                GetSubFloatValue(
                    udtMultiReportDataStructA.m_udtMultiReportCoverageInfo.m_strDataReverseUpLoadAverageRate,
                    udtMultiReportDataStructB.m_udtMultiReportCoverageInfo.m_strDataReverseUpLoadAverageRate
                    ) + "kbps"
                )
            );
        }

        /// <summary>
        /// 获取两值的差百分比
        /// </summary>
        private string GetSubValueN(string strValueA, string strValueB)
        {
            // Four cases, checked in order: either side "_" gives "_"; exactly one side with "%"
            // gives "_"; neither with "%" gives the plain difference; both with "%" cut each value
            // at its first "%" and append "%" to the difference. The result is always B minus A.
            string strResult = "_";
            if (strValueA == "_" || strValueB == "_")
            {
                return strResult;
            }
            // Mixed forms cannot be compared, so "95%" against "0.95" gives "_" and does not try
            // to convert one form into the other.
            if ((strValueA.Contains("%") && !strValueB.Contains("%"))
                || (!strValueA.Contains("%") && strValueB.Contains("%")))
            {
                return strResult;
            }
            if (!strValueA.Contains("%") && !strValueB.Contains("%"))
            {
                // Plain numbers: A "12" and B "15.5" give "3.50", with no unit added.
                strResult = (Convert.ToDouble(strValueB) - Convert.ToDouble(strValueA)).ToString("F2");
                return strResult;
            }

            // Everything from the first "%" on is dropped, so "95.20%" becomes "95.20" before it
            // is parsed.
            strValueA = strValueA.Substring(0, strValueA.IndexOf('%'));
            strValueB = strValueB.Substring(0, strValueB.IndexOf('%'));
            // A "95.20%" and B "97.50%" give "2.30%"; a lower B gives a negative value such as
            // "-1.10%".
            strResult = (Convert.ToDouble(strValueB) - Convert.ToDouble(strValueA)).ToString("F2") + "%";
            return strResult;
        }

        /// <summary>
        /// 获取int值的差
        /// </summary>
        private string GetSubIntValue(string strValueA, string strValueB)
        {
            // Only "_" is treated as missing; any other text goes straight to Convert.ToInt32.
            string strResult = "_";
            if (strValueA == "_" || strValueB == "_")
            {
                return strResult;
            }
            // The result has no padding or sign for positive values: A "5" and B "3" give "-2",
            // equal counts give "0".
            strResult = (Convert.ToInt32(strValueB) - Convert.ToInt32(strValueA)).ToString();
            return strResult;
        }

        /// <summary>
        /// 获取float值的差
        /// </summary>
        private string GetSubFloatValue(string strValueA, string strValueB)
        {
            string strResult = "_";
            if (strValueA == "_" || strValueB == "_")
            {
                return strResult;
            }
            // The difference is B minus A with two decimals, no unit. For example, A
            // "150.0" and B "162.5" give "12.50".
            strResult = (Convert.ToDouble(strValueB) - Convert.ToDouble(strValueA)).ToString("F2");
            return strResult;
        }

        /// <summary>
        /// 添加KPI比对数据到Excel
        /// </summary>
        private void AddKPICompareData(MultiReportDataStruct udtMultiReportDataStructA, MultiReportDataStruct udtMultiReportDataStructB)
        {
            // KPI比对数据RxPower
            XLSMultiSeries xlsSeriesRxPowerCompare = new XLSMultiSeries();
            // Each compare chart holds one series from GetListSubValue, the B minus A difference
            // for each category of the two percent lists. The category labels, colors and length
            // still come from route A, as in AddKPIData.
            xlsSeriesRxPowerCompare.m_strName = "RxPower-Compare";
            xlsSeriesRxPowerCompare.m_intLength = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceRxPowerCategory.Count;
            xlsSeriesRxPowerCompare.m_strCategoryDescription = "Category";
            xlsSeriesRxPowerCompare.m_lstCategory = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceRxPowerCategory;
            xlsSeriesRxPowerCompare.m_lstColor = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceRxPowerColor;
            // The series count is 1 because only the difference list is added, with one
            // description to match it.
            xlsSeriesRxPowerCompare.m_intSeriesCount = 1;
            xlsSeriesRxPowerCompare.m_lstValueDescription.Add("RxPower B-A");
            xlsSeriesRxPowerCompare.m_lstValue.Add(GetListSubValue(
                udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceRxPowerNowPercent,
                udtMultiReportDataStructB.m_udtMultiReportDataInfo.m_lstVoiceRxPowerNowPercent)
            );
            m_udtExcelData.Add(xlsSeriesRxPowerCompare);

            // KPI比对数据TxPower
            XLSMultiSeries xlsSeriesTxPowerCompare = new XLSMultiSeries();
            // Same pattern for TxPower, using the transmit-power percent lists of both routes.
            xlsSeriesTxPowerCompare.m_strName = "TxPower-Compare";
            xlsSeriesTxPowerCompare.m_intLength = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceTxPowerCategory.Count;
            xlsSeriesTxPowerCompare.m_strCategoryDescription = "Category";
            xlsSeriesTxPowerCompare.m_lstCategory = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceTxPowerCategory;
            xlsSeriesTxPowerCompare.m_lstColor = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceTxPowerColor;
            xlsSeriesTxPowerCompare.m_intSeriesCount = 1;
            xlsSeriesTxPowerCompare.m_lstValueDescription.Add("TxPower B-A");
            xlsSeriesTxPowerCompare.m_lstValue.Add(GetListSubValue(
                udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceTxPowerNowPercent,
                udtMultiReportDataStructB.m_udtMultiReportDataInfo.m_lstVoiceTxPowerNowPercent)
            );
            m_udtExcelData.Add(xlsSeriesTxPowerCompare);

            // KPI比对数据StrongestEcIo
            XLSMultiSeries xlsSeriesStrongestEcIoCompare = new XLSMultiSeries();
            // Same pattern for strongest Ec/Io; the description reads "B-A" like the others,
            // matching the order of the subtraction.
            xlsSeriesStrongestEcIoCompare.m_strName = "Strongest Ec/Io-Compare";
            xlsSeriesStrongestEcIoCompare.m_intLength = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceStrongestEcIoCategory.Count;
            xlsSeriesStrongestEcIoCompare.m_strCategoryDescription = "Category";
            xlsSeriesStrongestEcIoCompare.m_lstCategory = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceStrongestEcIoCategory;
            xlsSeriesStrongestEcIoCompare.m_lstColor = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceStrongestEcIoColor;
            xlsSeriesStrongestEcIoCompare.m_intSeriesCount = 1;
            xlsSeriesStrongestEcIoCompare.m_lstValueDescription.Add("Strongest Ec/Io B-A");
            xlsSeriesStrongestEcIoCompare.m_lstValue.Add(GetListSubValue(
                udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceStrongestEcIoNowPercent,
                udtMultiReportDataStructB.m_udtMultiReportDataInfo.m_lstVoiceStrongestEcIoNowPercent)
            );
            m_udtExcelData.Add(xlsSeriesStrongestEcIoCompare);

            // KPI比对数据FEER
            XLSMultiSeries xlsSeriesFEERCompare = new XLSMultiSeries();
            // Same pattern for FEER, the last of the four compare charts.
            xlsSeriesFEERCompare.m_strName = "FEER-Compare";
            xlsSeriesFEERCompare.m_intLength = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceFEERCategory.Count;
            xlsSeriesFEERCompare.m_strCategoryDescription = "Category";
            xlsSeriesFEERCompare.m_lstCategory = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceFEERCategory;
            xlsSeriesFEERCompare.m_lstColor = udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceFEERColor;
            xlsSeriesFEERCompare.m_intSeriesCount = 1;
            xlsSeriesFEERCompare.m_lstValueDescription.Add("FEER B-A");
            xlsSeriesFEERCompare.m_lstValue.Add(GetListSubValue(
                udtMultiReportDataStructA.m_udtMultiReportDataInfo.m_lstVoiceFEERNowPercent,
                udtMultiReportDataStructB.m_udtMultiReportDataInfo.m_lstVoiceFEERNowPercent)
            );
            m_udtExcelData.Add(xlsSeriesFEERCompare);
        }

        /// <summary>
        /// 获取两个list的差
        /// </summary>
        private List<string> GetListSubValue(List<string> lstValueA, List<string> lstValueB)
        {
            List<string> lstResult = new List<string>();
            // Lists of unequal length give an empty result rather than a partial one, so the
            // compare chart then gets no values while its length still comes from A's category
            // count.
            if (lstValueA.Count == lstValueB.Count)
            {
                for (int i = 0; i < lstValueA.Count; i++)
                {
                    // Each entry is B minus A as a double, printed with the default format and a
                    // "%" suffix: A "30.5" and B "28" give "-2.5%", and equal values give "0%".
                    // Unlike the other helpers, the result is not rounded to two decimals.
                    lstResult.Add(Convert.ToString(Convert.ToDouble(lstValueB[i]) - Convert.ToDouble(lstValueA[i])) + "%");
                }
            }
            // Never null; the caller adds this list as the single value list of its series.
            return lstResult;
        }
        /*----------------------------------------End-------------------------*/
    }
}
