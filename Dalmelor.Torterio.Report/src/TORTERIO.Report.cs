/*
 * Gathers drive-test report figures and sends the notification email. MultiReportCoverageInfo
 * holds one report unit's CDMA and EVDO coverage, quality and Ec/Io figures. It fills them either
 * from a statistics result node or by counting rows of a route-test DataTable with filter
 * expressions from StatisticConfigure. ProduceProblemData then compares the numeric figures with
 * thresholds and keeps the conditions that are breached. CallEventStruct counts incoming and
 * outgoing call events and derives drop ratios that it can write as a one-row XML table, while
 * EvdoReportFactory returns a fixed list of statistics items. DriveTestSmtpEmailAssembly needs
 * LoadEmailMessage before Send, because Send filters subscribers by the loaded message's
 * conditions and by rights, adds the uploader, resolves addresses and sends through SMTP.
 */
namespace Dalmelor.Torterio.Report
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using System.Collections;
    using Dalmelor.Torterio.Dtms.Common;
    using Dalmelor.Torterio.Dtms.Common.Statistics;
    using Dalmelor.Torterio.Framework;
    using Dalmelor.Torterio.Framework.Common;
    using Dalmelor.Torterio.Framework.Email;
    using Dalmelor.Torterio.Utility;
    using Dalmelor.Torterio.Utility.Theme;

    /// <summary>
    /// 单个报表的指标，包括指标阀值，现网测试值等
    /// </summary>
    /// <remarks></remarks>
    public class MultiReportCoverageInfo
    {
        #region 成员变量
        /// <summary>
        /// 语音测试基本覆盖率
        /// </summary>
        /// <remarks></remarks>
        public string m_strVoiceBasicCoverageRate = "0.0";
        /// <summary>
        /// Numeric twin of the basic coverage rate string, in percent. Both load paths set it
        /// first, and the string is then built from it with a "%" appended, so 87.5 becomes
        /// "87.5%".
        /// </summary>
        public double m_dblVoiceBasicCoverageRate = 0d;

        /// <summary>
        /// 语音测试深度覆盖率
        /// </summary>
        /// <remarks></remarks>
        public string m_strVoiceDeepCoverageRate = "0.0";

        /// <summary>
        /// 语音采样点总数
        /// </summary>
        /// <remarks></remarks>
        public string m_strVoiceSampleCount = "0";

        /// <summary>
        /// 语音测试基本覆盖点数
        /// </summary>
        /// <remarks></remarks>
        public string m_strVoiceBasicCoverageCount = "0";

        /// <summary>
        /// 语音测试深度覆盖点数
        /// </summary>
        /// <remarks></remarks>
        public string m_strVoiceDeepCoverageCount = "0";

        /// <summary>
        /// 语音质量
        /// </summary>
        /// <remarks></remarks>
        public string m_strVoiceQuality = "_";
        /// <summary>
        /// Numeric voice quality in percent, set only when rates are computed from route data. It
        /// stays 0 when the quality sample count is zero, and the string field then shows "_".
        /// </summary>
        public double m_dblVoiceQuality = 0d;

        /// <summary>
        /// 语音测试基本覆盖率条件
        /// </summary>
        /// <remarks></remarks>
        public string m_strVoiceBasicCoverageCondition = "";

        /// <summary>
        /// 语音测试深度覆盖率条件
        /// </summary>
        /// <remarks></remarks>
        public string m_strVoiceDeepCoverageCondition = "";

        /// <summary>
        /// 是否语音测试
        /// </summary>
        /// <remarks></remarks>
        public string m_strISVoiceTest = "1";

        /// <summary>
        /// 数据业务基本覆盖率
        /// </summary>
        /// <remarks></remarks>
        public string m_strDataBasicCoverageRate = "0.0";

        /// <summary>
        /// 数据业务深覆盖率
        /// </summary>
        /// <remarks></remarks>
        public string m_strDataDeepCoverageRate = "0.0";

        /// <summary>
        /// 数据业务采样点总数
        /// </summary>
        /// <remarks></remarks>
        public string m_strDataSampleCount = "0";

        /// <summary>
        /// 数据业务测试基本覆盖点数
        /// </summary>
        /// <remarks></remarks>
        public string m_strDataBasicCoverageCount = "0";

        /// <summary>
        /// 数据业务深覆盖点数
        /// </summary>
        /// <remarks></remarks>
        public string m_strDataDeepCoverageCount = "0";

        /// <summary>
        /// 数据业务平均下载速率
        /// </summary>
        /// <remarks></remarks>
        public string m_strDataForwardDownLoadAverageRate = "_";

        /// <summary>
        /// 数据业务平均上传速率
        /// </summary>
        /// <remarks></remarks>
        public string m_strDataReverseUpLoadAverageRate = "_";

        /// <summary>
        /// 数据业务基本覆盖率条件
        /// </summary>
        /// <remarks>设置小区数据业务基本覆盖率条件</remarks>
        public string m_strDataBasicCoverageCondition = "";

        /// <summary>
        /// 数据业务深覆盖率条件
        /// </summary>
        /// <remarks>设置小区数据业务深覆盖率条件</remarks>
        public string m_strDataDeepCoverageCondition = "";

        /// <summary>
        /// 是否数据测试
        /// </summary>
        /// <remarks></remarks>
        public string m_strISDataTest = "0";

        /// <summary>
        /// 覆盖率1计算条件
        /// </summary>
        /// <remarks></remarks>
        public string m_strCoverage1ComputeCondition = "";

        /// <summary>
        /// 覆盖率2计算条件
        /// </summary>
        /// <remarks></remarks>
        public string m_strCoverage2ComputeCondition = "";

        /// <summary>
        /// 语音质量计算条件
        /// </summary>
        /// <remarks></remarks>
        public string m_strVoiceQualityComputeCondition = "";

        /// <summary>
        /// 计算语音质量样本数的计算条件
        /// </summary>
        /// <remarks></remarks>
        public string m_strVoiceQualitySampleCountComputeCondition = "";

        /// <summary>
        /// 计算覆盖率样本数的计算条件
        /// </summary>
        /// <remarks></remarks>
        public string m_strCoverageSampleCountComputeCondition = "";

        /// <summary>
        /// 覆盖率1
        /// </summary>
        /// <remarks></remarks>
        public string m_strCoverage1Rate = "0";

        /// <summary>
        /// 覆盖率2
        /// </summary>
        /// <remarks></remarks>
        public string m_strCoverage2Rate = "0";

        /// <summary>
        /// 样本总数
        /// </summary>
        /// <remarks></remarks>
        public string m_strTotalCount = "0";

        /// <summary>
        /// 覆盖率样本数
        /// </summary>
        /// <remarks></remarks>
        public string m_strCoverageSampleCount = "0";

        /// <summary>
        /// 符合覆盖1条件的采样点的个数
        /// </summary>
        /// <remarks></remarks>
        public string m_strCoverage1Count = "0";

        /// <summary>
        /// 符合覆盖2条件的采样点个数
        /// </summary>
        /// <remarks></remarks>
        public string m_strCoverage2Count = "0";

        /// <summary>
        /// EcIo接通率
        /// </summary>
        /// <remarks></remarks>
        public string m_strEcIoRate = "0";

        /// <summary>
        /// 覆盖率1条件
        /// </summary>
        /// <remarks></remarks>
        public string m_strCoverage1Condition = "";

        /// <summary>
        /// 覆盖率2条件
        /// </summary>
        /// <remarks></remarks>
        public string m_strCoverage2Condition = "";

        /// <summary>
        /// EcIo接通率条件
        /// </summary>
        /// <remarks></remarks>
        public string m_strEcIoCondition = "";

        /// <summary>
        /// 语音质量条件
        /// </summary>
        /// <remarks></remarks>
        public string m_strVoiceQualityCondition = "";

        /// <summary>
        /// 覆盖率样本数条件
        /// </summary>
        /// <remarks></remarks>
        public string m_strCoverageSampleCountCondition = "";

        /// <summary>
        /// 主服务SID
        /// </summary>
        /// <remarks></remarks>
        public string m_strMainOcurrenceSID = "";

        /// <summary>
        /// 主服务BID
        /// </summary>
        /// <remarks></remarks>
        public string m_strMainOcurrenceBID = "";

        /// <summary>
        /// 主服务NID
        /// </summary>
        /// <remarks></remarks>
        public string m_strMainOcurrenceNID = "";

        /// <summary>
        /// 主服务PN号
        /// </summary>
        /// <remarks></remarks>
        public string m_strMainOcurrencePN = "";

        /// <summary>
        /// ecio接通率
        /// </summary>
        /// <remarks></remarks>
        public double m_dblECIOConnectRate = 0d;

        /// <summary>
        /// 覆盖率1
        /// </summary>
        /// <remarks></remarks>
        public double m_dblCoverage1Rate = 0d;

        /// <summary>
        /// 语音质量
        /// </summary>
        /// <remarks></remarks>
        public double m_dblNewVoiceQuality = 0d;

        /// <summary>
        /// EVDO覆盖率
        /// </summary>
        /// <remarks></remarks>
        public string m_strDoCoverageRate = "0";

        /// <summary>
        /// EVDO覆盖点数
        /// </summary>
        /// <remarks></remarks>
        public string m_strDoCoverageCount = "0";

        /// <summary>
        /// EVDO覆盖率样本数条件
        /// </summary>
        /// <remarks></remarks>
        public string m_strDoCoverageSampleCountCondition = "";

        /// <summary>
        /// EVDO覆盖率样本数
        /// </summary>
        /// <remarks></remarks>
        public string m_strDoCoverageSampleCount = "0";

        /// <summary>
        /// EVDO总数
        /// </summary>
        /// <remarks></remarks>
        public string m_strDoTotalCount = "0";

        /// <summary>
        /// EVDO主服务PN号
        /// </summary>
        /// <remarks></remarks>
        public string m_strDoMainOcurrencePN = "";

        /// <summary>
        /// EVDO覆盖率条件
        /// </summary>
        /// <remarks></remarks>
        public string m_strDoCoverageCondition = "";

        /// <summary>
        /// EVDO覆盖率
        /// </summary>
        /// <remarks></remarks>
        public double m_dblEVDOCoverageRage = 100;

        /// <summary>
        /// 条件结构列表
        /// </summary>
        /// <remarks></remarks>
        public List<ConditionStruct> m_lstConditionStruct = null;

        /// <summary>
        /// 路测数据DataSet
        /// </summary>
        /// <remarks></remarks>
        private DataTable m_dttDTDataTable = null;

        /// <summary>
        /// 主题类
        /// </summary>
        /// <remarks></remarks>
        private IThemeDataLoader m_udtIThemeDataLoader = null;
        #endregion

        #region 成员函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <remarks></remarks>
        public MultiReportCoverageInfo()
        {
            // Starts with an empty table, so a count run before any route data is supplied finds
            // no rows and returns 0.
            this.m_dttDTDataTable = new System.Data.DataTable();
            // The list is created here so that ProduceProblemData can clear it before its first
            // judgement.
            this.m_lstConditionStruct = new List<ConditionStruct>();
        }

        /// <summary>
        /// 获取语音测试基本覆盖率
        /// </summary>
        /// <returns>语音测试基本覆盖率</returns>
        /// <remarks></remarks>
        public string GetVoiceBasicCoverageRate()
        {
            // Returns the display string. After a load with samples it carries a "%" suffix, such
            // as "75%"; otherwise it keeps the default "0.0".
            return this.m_strVoiceBasicCoverageRate;
        }

        /// <summary>
        ///生成问题数据。根据当前问题点的分析条件定义，遍历每个条件的条件值，实际值不高于门限的条件加入条件结构列表
        /// </summary>
        /// <param name="udtProblemAnalysisCondition">问题分析条件定义来自外部传入</param>
        /// <param name="intTechnologyID">技术类型：1为cdma，2为evdo</param>
        /// <remarks></remarks>
        public void ProduceProblemData(ProblemAnalysisCondition udtProblemAnalysisCondition, int intTechnologyID)
        {
            // With no definition passed in, a fresh ProblemAnalysisCondition reads its own
            // definition, so callers may pass null.
            if (null == udtProblemAnalysisCondition)
            {
                udtProblemAnalysisCondition = new ProblemAnalysisCondition();
                udtProblemAnalysisCondition.Read();
            }

            // Only keys whose condition name matches one of the known constants for the given
            // technology are judged; any other entry is passed over without being recorded.
            Dictionary<string, Condition> dicProblemCondition = udtProblemAnalysisCondition.ProblemConditionDictionary;
            // A new judgement replaces the flags of an earlier one.
            this.m_lstConditionStruct.Clear();

            foreach (string strConditionName in dicProblemCondition.Keys)
            {
                Condition objCondition = dicProblemCondition[strConditionName];
                // Each condition gets a new struct with the flag at 0, but only flagged structs
                // are added, so after this method the list holds just breached conditions, all
                // with m_ISTrue set to 1.
                ConditionStruct objConditionStruct = new ConditionStruct();
                objConditionStruct.m_strConditionName = objCondition.m_strName;
                objConditionStruct.m_ISTrue = 0;
                if (intTechnologyID == 1) //cdma技术
                {
                    if (objCondition.m_strName == ConditionConst.BASIC_COVERAGE_RATE)
                    {
                        // A breach is a value at or below the threshold. With coverage 85 and
                        // threshold 90 the condition is flagged, and 90 against 90 is flagged as
                        // well. If no data was loaded the rate is still 0, so any non-negative
                        // threshold flags it.
                        if (m_dblCoverage1Rate <= objCondition.m_dblValue)
                        {
                            objConditionStruct.m_ISTrue = 1;
                            this.m_lstConditionStruct.Add(objConditionStruct);
                        }
                    }
                    else if (objCondition.m_strName == ConditionConst.VOICE_QUALITY)
                    {
                        // The value judged is m_dblNewVoiceQuality. Either load path sets it, and
                        // when the route path has no quality samples it keeps its earlier value.
                        if (m_dblNewVoiceQuality <= objCondition.m_dblValue)
                        {
                            objConditionStruct.m_ISTrue = 1;
                            this.m_lstConditionStruct.Add(objConditionStruct);
                        }
                    }
                    else if (objCondition.m_strName == ConditionConst.CONNECT_ECIO_Rate)
                    {
                        // Ec/Io is judged the same way. It comes from the XML attribute, or from
                        // the route path when the connect Ec/Io condition is configured and
                        // samples exist.
                        if (m_dblECIOConnectRate <= objCondition.m_dblValue)
                        {
                            objConditionStruct.m_ISTrue = 1;
                            this.m_lstConditionStruct.Add(objConditionStruct);
                        }
                    }
                }
                else if (intTechnologyID == 2)//evdo技术
                {
                    // The EVDO rate starts at 100, so before any EVDO load it is flagged only when
                    // the threshold is 100 or more.
                    if (objCondition.m_strName == ConditionConst.EVDO_CoverageRate)
                    {
                        if (m_dblEVDOCoverageRage <= objCondition.m_dblValue)
                        {
                            objConditionStruct.m_ISTrue = 1;
                            this.m_lstConditionStruct.Add(objConditionStruct);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 从统计结果节点加载覆盖数据
        /// </summary>
        /// <param name="udtXmlNodeAdopter">统计结果节点</param>
        /// <param name="intTechnologyID">技术类型：1为cdma，2为evdo</param>
        /// <remarks></remarks>
        public void LoadCoverageData(XmlNodeAdopter udtXmlNodeAdopter, int intTechnologyID)
        {
            // With a null node nothing is read, and every field keeps its current value.
            if (udtXmlNodeAdopter == null)
            {
                return;
            }

            // A technology ID other than 1 or 2 loads nothing and leaves every field as it was.
            if (intTechnologyID == 1)//cdma技术
            {
                this.LoadCDMACoverageData(udtXmlNodeAdopter);
            }
            else if (intTechnologyID == 2)//evdo技术
            {
                this.LoadEVDOCoverageData(udtXmlNodeAdopter);
            }
        }

        /// <summary>
        /// 从统计结果节点加载CDMA覆盖数据
        /// </summary>
        /// <param name="udtXmlNodeAdopter">统计结果节点</param>
        /// <remarks></remarks>
        private void LoadCDMACoverageData(XmlNodeAdopter udtXmlNodeAdopter)
        {
            if (udtXmlNodeAdopter == null)
            {
                return;
            }

            // Each attribute is read as a string with a fallback: "0" for rates and counts, "" for
            // the serving SID, BID, NID and PN values.
            this.m_strCoverage1Rate = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_COPVERAGE1RATE_NAME, "0");
            this.m_strCoverage2Rate = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_COPVERAGE2Rate_NAME, "0");
            this.m_strTotalCount = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_TOTALCOUNT_NAME, "0");
            this.m_strCoverageSampleCount = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_CDMASuiteCoverageCount_NAME, "0");
            this.m_strCoverage1Count = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_COPVERAGE1COUNT_NAME, "0");
            this.m_strCoverage2Count = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_COPVERAGE2COUNT_NAME, "0");
            this.m_strEcIoRate = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_CONNECTECIORATE_NAME, "0");
            this.m_strVoiceQuality = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_VOICEQULITY_NAME, "0");
            this.m_strMainOcurrenceSID = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_MAINOCURRENCSID_NAME, "");
            this.m_strMainOcurrenceBID = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_MAINOCURRENCBID_NAME, "");
            this.m_strMainOcurrenceNID = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_MAINOCURRENCENID_NAME, "");
            this.m_strMainOcurrencePN = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_MAINOCURRENCPN_NAME, "");

            this.m_dblECIOConnectRate = System.Convert.ToDouble(this.m_strEcIoRate);
            this.m_dblCoverage1Rate = System.Convert.ToDouble(this.m_strCoverage1Rate);
            // The numeric quality is read from a separately named attribute constant, not parsed
            // from m_strVoiceQuality.
            this.m_dblNewVoiceQuality = System.Convert.ToDouble(udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_VoiceQulity_NAME, "0"));

            // The voice coverage fields take the loaded values in the form the route data path
            // gives them: rates with "%", left at their defaults when there is no coverage sample.
            this.m_strVoiceSampleCount = this.m_strCoverageSampleCount;
            // The integer form is compared as text, so an empty or "0" sample count leaves the
            // voice counts and rates at their defaults. With "120", the coverage counts are copied
            // across. The basic rate is rebuilt from the parsed double, so "85.50" shows as
            // "85.5%", while the deep rate keeps the raw attribute text and shows "85.50%".
            if (this.m_strVoiceSampleCount != "" && this.m_strVoiceSampleCount != "0")
            {
                this.m_strVoiceBasicCoverageCount = this.m_strCoverage1Count;
                this.m_dblVoiceBasicCoverageRate = this.m_dblCoverage1Rate;
                this.m_strVoiceBasicCoverageRate = this.m_dblVoiceBasicCoverageRate + "%";
                this.m_strVoiceDeepCoverageCount = this.m_strCoverage2Count;
                this.m_strVoiceDeepCoverageRate = this.m_strCoverage2Rate + "%";
            }

            // Display expressions are loaded after the values and overwrite only the conditions
            // that are found in the configuration.
            this.LoadCDMACondition();
        }

        /// <summary>
        /// 加载CDMA指标的显示条件
        /// </summary>
        /// <remarks></remarks>
        private void LoadCDMACondition()
        {
            // TryGetCondition writes a field only when the named condition exists. A missing
            // condition leaves the field at its prior content, which is "" by default.
            Dalmelor.Torterio.Dtms.Common.Statistics.Condition objCondition = null;

            if (StatisticConfigure.TryGetCondition(StatisticsReadonly.VOICE_QUALITY, out objCondition))
            {
                this.m_strVoiceQualityCondition = objCondition.DisplayExpr;
            }

            if (StatisticConfigure.TryGetCondition(StatisticsReadonly.Coverage1, out objCondition))
            {
                this.m_strCoverage1Condition = objCondition.DisplayExpr;
            }

            if (StatisticConfigure.TryGetCondition(StatisticsReadonly.Coverage2, out objCondition))
            {
                this.m_strCoverage2Condition = objCondition.DisplayExpr;
            }

            if (StatisticConfigure.TryGetCondition(StatisticsReadonly.ConnectECIORate, out objCondition))
            {
                this.m_strEcIoCondition = objCondition.DisplayExpr;
            }

            if (StatisticConfigure.TryGetCondition(StatisticsReadonly.CoverageSampleCount, out objCondition))
            {
                this.m_strCoverageSampleCountCondition = objCondition.DisplayExpr;
            }
        }

        /// <summary>
        /// 从统计结果节点加载EVDO覆盖数据
        /// </summary>
        /// <param name="udtXmlNodeAdopter">统计结果节点</param>
        /// <remarks></remarks>
        private void LoadEVDOCoverageData(XmlNodeAdopter udtXmlNodeAdopter)
        {
            if (udtXmlNodeAdopter == null)
            {
                return;
            }

            // A missing coverage rate attribute defaults to "100", which matches the field's
            // initial 100. An absent rate therefore never looks like a coverage problem unless the
            // threshold is at least 100.
            this.m_strDoCoverageRate = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_CoverRate_NAME, "100");
            this.m_strDoCoverageCount = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_CoverCount_NAME, "0");
            this.m_strDoTotalCount = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_TotalNumofSample_NAME, "0");
            this.m_strDoCoverageSampleCount = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_PERFORMANCE_SuiteCoverCount_NAME, "0");
            // The EVDO serving PN is reset to "" on every EVDO load and is not read from the node.
            this.m_strDoMainOcurrencePN = "";

            this.m_dblEVDOCoverageRage = System.Convert.ToDouble(this.m_strDoCoverageRate);

            this.LoadEVDOCondition();
        }

        /// <summary>
        /// 加载EVDO指标的显示条件
        /// </summary>
        /// <remarks></remarks>
        private void LoadEVDOCondition()
        {
            // Each EVDO display condition is overwritten only when the configuration has it.
            Dalmelor.Torterio.Dtms.Common.Statistics.Condition objCondition = null;

            if (StatisticConfigure.TryGetCondition(StatisticsReadonly.EVDOCoverMileage, out objCondition))
            {
                this.m_strDoCoverageCondition = objCondition.DisplayExpr;
            }

            if (StatisticConfigure.TryGetCondition(StatisticsReadonly.EVDOCoverSampleCount, out objCondition))
            {
                this.m_strDoCoverageSampleCountCondition = objCondition.DisplayExpr;
            }
        }

        /// <summary>
        /// 从对路测数据集,每个报表单元进行覆盖计算，并保存到数据集合里
        /// </summary>
        /// <remarks></remarks>
        public void LoadCoverageData(List<string> lstDTCSVFileName, int intTechnologyID, DataTable dtbRouteData)
        {
            // The compute expressions must be loaded first, because the coverage and quality
            // calculations below read them from fields.
            this.LoadCDMAComputeCondition();
            this.m_udtIThemeDataLoader = new RouteTestThemeDataLoader(PathReadonly.m_strDriveTestThemeFile);
            // The caller's table is stored by reference and queried with Select by every count
            // below. A null table makes each count fall back to 0.
            this.m_dttDTDataTable = dtbRouteData;
            // Only CDMA figures are computed from route data. For any other technology ID the
            // table and the compute conditions are set, but no rate changes.
            if (intTechnologyID == 1)//cdma技术
            {
                this.m_strISVoiceTest = "1";
                // Coverage runs before the display conditions are loaded. Until then the condition
                // fields hold compute expressions.
                this.LoadVoiceCoverageRate(m_strCoverage1ComputeCondition, m_strCoverage2ComputeCondition);
                this.LoadVoiceQuality(m_strVoiceQualityComputeCondition);
                // The display conditions replace the compute expressions once the rates are computed.
                this.LoadCDMACondition();
            }
        }
        
        /// <summary>
        /// 加载CDMA检测指标
        /// </summary>
        /// <remarks></remarks>
        private void LoadCDMAComputeCondition()
        {
            // CalculateExpr strings are used as DataTable.Select filter expressions on the route
            // table. DisplayExpr strings are only stored for showing.
            Dalmelor.Torterio.Dtms.Common.Statistics.Condition objCondition = null;

            if (StatisticConfigure.TryGetCondition(StatisticsReadonly.VOICE_QUALITY, out objCondition))
            {
                this.m_strVoiceQualityComputeCondition = objCondition.CalculateExpr;
            }

            if (StatisticConfigure.TryGetCondition(StatisticsReadonly.Coverage1, out objCondition))
            {
                this.m_strCoverage1ComputeCondition = objCondition.CalculateExpr;
            }

            if (StatisticConfigure.TryGetCondition(StatisticsReadonly.Coverage2, out objCondition))
            {
                this.m_strCoverage2ComputeCondition = objCondition.CalculateExpr;
            }

            if (StatisticConfigure.TryGetCondition(StatisticsReadonly.VoiceQualitySampleCount, out objCondition))
            {
                this.m_strVoiceQualitySampleCountComputeCondition = objCondition.CalculateExpr;
            }

            if (StatisticConfigure.TryGetCondition(StatisticsReadonly.CoverageSampleCount, out objCondition))
            {
                this.m_strCoverageSampleCountComputeCondition = objCondition.CalculateExpr;
            }
        }

        /// <summary>
        /// 计算语音质量:所有满足主服务条件的采样点需要满足的条件个数/所有满足主服务条件的采样点个数
        /// </summary>
        /// <param name="strVoiceQualityCondition">语音质量条件</param>
        /// <remarks></remarks>
        private void LoadVoiceQuality(string strVoiceQualityCondition)
        {
            // The stored quality condition holds the compute expression until the display
            // conditions are loaded after the rates.
            this.m_strVoiceQualityCondition = strVoiceQualityCondition;
            // Quality is the share of rows matching the quality condition among rows matching the
            // quality sample condition. With 200 base rows and 180 matches it is 90.00, so 90 and
            // "90%".
            int intCountBase = this.GetCountByThemeCondition(this.m_strVoiceQualitySampleCountComputeCondition);
            if (intCountBase != 0)
            {
                // Formatting with F2 and parsing back rounds to two decimals. For 2 of 3 samples,
                // 66.666… becomes "66.67" and then 66.67. Both steps use the current culture, so
                // the round trip is consistent.
                this.m_dblVoiceQuality = System.Convert.ToDouble(((System.Convert.ToDouble(this.GetCountByThemeCondition(strVoiceQualityCondition)) * 100) / intCountBase).ToString("F2"));
                this.m_strVoiceQuality = this.m_dblVoiceQuality + "%";
                this.m_dblNewVoiceQuality = this.m_dblVoiceQuality;
            }
            else
            {
                // With no base samples the quality shows "_". m_dblNewVoiceQuality is left
                // untouched here, so ProduceProblemData judges whatever value it last held.
                this.m_dblVoiceQuality = 0d;
                this.m_strVoiceQuality = "_";
            }
        }

        /// <summary>
        /// 计算语音覆盖率,和条件
        /// </summary>
        /// <param name="strVoiceBasicCoverageCondition">语音基本覆盖率条件</param>
        /// <param name="strVoiceDeepCoverageCondition">语音深度覆盖率条件</param>
        /// <remarks></remarks>
        private void LoadVoiceCoverageRate(string strVoiceBasicCoverageCondition, string strVoiceDeepCoverageCondition)
        {
            // The sample count is an int turned into text, so it is never empty. Only "0" skips
            // the rates below. It is mirrored into m_strCoverageSampleCount so both load paths
            // fill the same fields.
            this.m_strVoiceSampleCount = System.Convert.ToString(this.GetCountByThemeCondition(this.m_strCoverageSampleCountComputeCondition));
            this.m_strCoverageSampleCount = this.m_strVoiceSampleCount;
            // These keep the compute expressions passed in. The later display load sets the
            // Coverage1/Coverage2 condition fields, not these.
            this.m_strVoiceBasicCoverageCondition = strVoiceBasicCoverageCondition;
            this.m_strVoiceDeepCoverageCondition = strVoiceDeepCoverageCondition;
            // A zero sample count leaves every count and rate unchanged, which also avoids
            // dividing by zero.
            if (this.m_strVoiceSampleCount != "" && this.m_strVoiceSampleCount != "0")
            {
                this.m_strVoiceBasicCoverageCount = System.Convert.ToString(this.GetCountByThemeCondition(strVoiceBasicCoverageCondition));//语音测试覆盖1计算结果
                // For 150 matching rows out of 200 samples: 150 × 100 / 200 = 75.00, parsed to 75.
                // That gives "75%" for the voice rate and "75.00" for m_strCoverage1Rate, whose F2
                // format always keeps two decimals.
                this.m_dblVoiceBasicCoverageRate = System.Convert.ToDouble((System.Convert.ToDouble(this.m_strVoiceBasicCoverageCount) * 100.0 / System.Convert.ToDouble(this.m_strVoiceSampleCount)).ToString("F2"));
                this.m_strVoiceBasicCoverageRate = this.m_dblVoiceBasicCoverageRate + "%";
                this.m_dblCoverage1Rate = this.m_dblVoiceBasicCoverageRate;
                this.m_strCoverage1Count = this.m_strVoiceBasicCoverageCount;
                this.m_strCoverage1Rate = this.m_dblVoiceBasicCoverageRate.ToString("F2");

                this.m_strVoiceDeepCoverageCount = System.Convert.ToString(this.GetCountByThemeCondition(strVoiceDeepCoverageCondition));//语音测试覆盖2计算结果
                // The deep rate keeps the F2 text with "%", for example 75 of 200 gives "37.50%".
                // Trimming the "%" leaves "37.50" for m_strCoverage2Rate.
                this.m_strVoiceDeepCoverageRate = (System.Convert.ToDouble(this.m_strVoiceDeepCoverageCount) * 100.0 / System.Convert.ToDouble(this.m_strVoiceSampleCount)).ToString("F2") + "%";
                this.m_strCoverage2Count = this.m_strVoiceDeepCoverageCount;
                this.m_strCoverage2Rate = this.m_strVoiceDeepCoverageRate.TrimEnd('%');

                // The access Ec/Io rate is taken over the same coverage samples, as the XML path gets it.
                Dalmelor.Torterio.Dtms.Common.Statistics.Condition objCondition = null;
                // Each expression is wrapped in parentheses so that an OR inside either one keeps
                // its grouping. Samples "A OR B" and Ec/Io "C" give "(A OR B) AND (C)", and the
                // matching count is divided by the same sample count as the coverage rates.
                if (StatisticConfigure.TryGetCondition(StatisticsReadonly.ConnectECIORate, out objCondition))
                {
                    this.m_dblECIOConnectRate = System.Convert.ToDouble((this.GetCountByThemeCondition("(" + this.m_strCoverageSampleCountComputeCondition + ") AND (" + objCondition.CalculateExpr + ")") * 100.0 / System.Convert.ToDouble(this.m_strVoiceSampleCount)).ToString("F2"));
                    this.m_strEcIoRate = this.m_dblECIOConnectRate.ToString("F2");
                }
            }
        }

        /// <summary>
        /// 根据传入的条件获取datatable对应的符合该条件的行数
        /// </summary>
        /// <param name="strCondition">过滤条件</param>
        /// <returns>符合过滤条件的行数</returns>
        /// <remarks></remarks>
        private int GetCountByThemeCondition(string strCondition)
        {
            // Any failure in Select, such as a malformed filter expression or a null table, is
            // written to the console and counted as 0, so it looks the same as no matching rows.
            // An empty expression matches every row, which turns an unconfigured condition into a
            // 100% rate.
            int count = 0;
            try
            {
                count = this.m_dttDTDataTable.Select(strCondition).Length;

            }
            catch (Exception exp)
            {
                System.Console.Write("Error;{0}", exp);
                return 0;
            }

            return count;
        }

        #endregion


    }

    /// <summary>
    /// 结构体类：呼叫事件
    /// </summary>
    /// <remarks></remarks>
    public class CallEventStruct
    {
        #region 呼叫事件
        /// <summary>
        /// 尝试呼叫次数
        /// </summary>
        public Int32 m_intCallStartCount = 0;
        /// <summary>
        /// 成功呼叫次数
        /// </summary>
        public Int32 m_intCall_SetupCount = 0;
        /// <summary>
        /// 尝试呼入次数
        /// </summary>
        public Int32 m_intInCallCount = 0;
        /// <summary>
        /// 成功呼入次数
        /// </summary>
        public Int32 m_intInCall_SetupCount = 0;
        /// <summary>
        /// 呼入失败次数
        /// </summary>
        public Int32 m_intInCall_FailedCount = 0;
        /// <summary>
        /// 掉话次数
        /// </summary>
        public Int32 m_intInCall_DroppedCount = 0;
        /// <summary>
        /// 正常拆话数
        /// </summary>
        public Int32 m_intInCall_EndCount = 0;
        /// <summary>
        /// 尝试呼出次数
        /// </summary>
        public Int32 m_intOutCallCount = 0;
        /// <summary>
        /// 成功呼出次数
        /// </summary>
        public Int32 m_intOutCall_SetupCount = 0;
        /// <summary>
        /// 呼出失败次数
        /// </summary>
        public Int32 m_intOutCall_FailedCount = 0;
        /// <summary>
        /// 呼出掉话次数
        /// </summary>
        public Int32 m_intOutCall_DroppedCount = 0;
        /// <summary>
        /// 正常拆话数
        /// </summary>
        public Int32 m_intOutCall_EndCount = 0;
        /// <summary>
        /// 呼出掉话率
        /// </summary>
        public double m_dblOutCall_DroppedPercent = 0.0;
        /// <summary>
        /// 呼入掉话率
        /// </summary>
        public double m_dblInCall_DroppedPercent = 0.0;
        /// <summary>
        /// 总体掉话率
        /// </summary>
        public double m_dblCall_DroppedPercent = 0.0;
        /// <summary>
        /// 是否长呼
        /// </summary>
        public int m_intIsLongCall = 0;
        #endregion

        #region 计算呼叫事件
        /// <summary>
        /// 加载呼叫事件
        /// </summary>
        /// <param name="lstXmlEventFile"></param>
        public void LoadData(List<string> lstXmlEventFile)
        {
            // A new table gets its columns from the event schema file, and every event file's rows
            // are appended into it, so the counts cover all files together.
            DataTable dtbSourceData = new DataTable();
            dtbSourceData.ReadXmlSchema(PathReadonly.m_strEvent_SchemaFileName);
            for (Int32 i = 0; i < lstXmlEventFile.Count; i++)
            {
                // A file that fails to read is reported on the console and the loop goes on with
                // the next file.
                try
                {
                    dtbSourceData.ReadXml(lstXmlEventFile[i]);
                }
                catch (Exception exp)
                {
                    Console.WriteLine("Error:{0}", exp);
                }
            }
            // Counting runs once, after all files have been read.
            ProcessData(dtbSourceData);
        }

        /// <summary>
        /// 加载呼叫事件
        /// </summary>
        /// <param name="dtblEventData">呼叫事件数据表</param>
        public void LoadData(DataTable dtblEventData)
        {
            // A null table skips processing, and the counters keep their previous values, which
            // are 0 for a new instance.
            if (dtblEventData != null)
            {
                ProcessData(dtblEventData);
            }
        }

        /// <summary>
        /// 写入路测呼叫事件数据
        /// </summary>
        /// <param name="strXmlSchemaFileName">XML Schema文件名.</param>
        /// <param name="strXmlDataFileName">XML 数据文件名.</param>
        public void WriteCallEventData(String strXmlSchemaFileName, String strXmlDataFileName)
        {
            // The one-row table is written as a schema file and a data file, so it can be read
            // back with ReadXmlSchema and then ReadXml.
            DataTable dtbCallEvent = this.GetCallEventTable();
            if (dtbCallEvent != null)
            {
                dtbCallEvent.WriteXmlSchema(strXmlSchemaFileName);
                dtbCallEvent.WriteXml(strXmlDataFileName);
            }
        }

        /// <summary>
        /// 计算呼叫事件
        /// </summary>
        /// <param name="dtbDataTable">数据表</param>
        private void ProcessData(DataTable dtbDataTable)
        {
            // Calls are split on the CallType text 'Incoming' or 'Outgoing', and events are
            // matched on the EventType column as the integer value of the enum member.
            this.m_intInCallCount = dtbDataTable.Select("CallType = 'Incoming' ").Length;
            this.m_intInCall_FailedCount = dtbDataTable.Select("CallType = 'Incoming' AND EventType = " + (Int32)EventType.FailedCall).Length;
            this.m_intInCall_DroppedCount = dtbDataTable.Select("CallType = 'Incoming' AND EventType = " + (Int32)EventType.DroppedCall).Length;
            this.m_intInCall_EndCount = dtbDataTable.Select("CallType = 'Incoming' AND EventType = " + (Int32)EventType.EndOfCall).Length;
            // Set-up calls are those that later dropped or ended normally. With 3 dropped and 17
            // ended, 20 incoming calls count as set up, and any other outcome is not counted.
            this.m_intInCall_SetupCount = this.m_intInCall_DroppedCount + this.m_intInCall_EndCount;

            this.m_intOutCallCount = dtbDataTable.Select("CallType = 'Outgoing' ").Length;
            this.m_intOutCall_FailedCount = dtbDataTable.Select("CallType = 'Outgoing' AND EventType = " + (Int32)EventType.FailedCall).Length;
            this.m_intOutCall_DroppedCount = dtbDataTable.Select("CallType = 'Outgoing' AND EventType = " + (Int32)EventType.DroppedCall).Length;
            this.m_intOutCall_EndCount = dtbDataTable.Select("CallType = 'Outgoing' AND EventType = " + (Int32)EventType.EndOfCall).Length;
            this.m_intOutCall_SetupCount = this.m_intOutCall_DroppedCount + this.m_intOutCall_EndCount;

            this.m_intCall_SetupCount = this.m_intInCall_SetupCount + this.m_intOutCall_SetupCount;
            // Attempts add the failed calls, all set-up calls, and every BeginCall row whatever
            // its CallType. For example, 2 incoming failed, 50 set up, 1 outgoing failed and 4
            // BeginCall rows give 57.
            this.m_intCallStartCount = this.m_intInCall_FailedCount + this.m_intCall_SetupCount + this.m_intOutCall_FailedCount + dtbDataTable.Select("EventType = " + (Int32)EventType.BeginCall).Length;
            // Each ratio is guarded against a zero set-up count and is then 0.0 rather than a
            // division by zero.
            if (this.m_intInCall_SetupCount == 0)
            {
                this.m_dblInCall_DroppedPercent = 0.0;
            }
            else
            {
                // The drop ratio is a fraction, not a percent, rounded to three decimals through
                // F3. 3 of 20 gives "0.150", then 0.15; 1 of 3 gives 0.333.
                this.m_dblInCall_DroppedPercent = System.Convert.ToDouble(((this.m_intInCall_DroppedCount * 1.0) / this.m_intInCall_SetupCount).ToString("F3"));
            }
            if (this.m_intOutCall_SetupCount == 0)
            {
                this.m_dblOutCall_DroppedPercent = 0.0;
            }
            else
            {
                this.m_dblOutCall_DroppedPercent = System.Convert.ToDouble(((this.m_intOutCall_DroppedCount * 1.0) / this.m_intOutCall_SetupCount).ToString("F3"));
            }

            // The overall ratio pools both directions: 3 of 20 incoming and 1 of 30 outgoing give
            // 4 of 50, which is 0.08.
            Int32 intTotalCallDropped = this.m_intInCall_DroppedCount + this.m_intOutCall_DroppedCount;
            if (this.m_intCall_SetupCount == 0)
            {
                this.m_dblCall_DroppedPercent = 0.0;
            }
            else
            {
                this.m_dblCall_DroppedPercent = System.Convert.ToDouble(((intTotalCallDropped * 1.0) / this.m_intCall_SetupCount).ToString("F3"));
            }
        }

        /// <summary>
        /// Construct the call event table.
        /// </summary>
        /// <returns>Call event table.</returns>
        private DataTable GetCallEventTable()
        {
            // Values are added by position, so their order must match the column order in
            // CreateDataTable. For example, m_intCall_SetupCount fills "CallSucceededCount". The
            // end counts and the long-call flag are not written.
            DataTable tmpCallEventTable = this.CreateDataTable();
            tmpCallEventTable.Rows.Add(new Object[] { 
                this.m_intCallStartCount,
                this.m_intCall_SetupCount,
                this.m_intInCallCount,
                this.m_intInCall_SetupCount ,
                this.m_intInCall_FailedCount,
                this.m_intInCall_DroppedCount,
                this.m_intOutCallCount,
                this.m_intOutCall_SetupCount,
                this.m_intOutCall_FailedCount,
                this.m_intOutCall_DroppedCount,
                this.m_dblOutCall_DroppedPercent,
                this.m_dblInCall_DroppedPercent,
                this.m_dblCall_DroppedPercent
           });
            return tmpCallEventTable;
        }

        /// <summary>
        /// Create new data table named "CallEventTable".
        /// </summary>
        /// <returns>Data table.</returns>
        private DataTable CreateDataTable()
        {
            // Creates 13 typed columns by collection initialiser, each entry calling
            // Columns.Add(name, type). Adding or moving a column here means changing the row array
            // in the same order.
            return new DataTable
            {
                TableName = "CallEventTable",
                Columns =
                {
                    {"CallStartCount", typeof(Int32)},
                    {"CallSucceededCount", typeof(Int32)},
                    {"InCallCount", typeof(Int32)},
                    {"InCallSucceededCount", typeof(Int32)},
                    {"InCall_FailedCount", typeof(Int32)},
                    {"InCall_DroppedCount", typeof(Int32)},
                    {"OutCallCount", typeof(Int32)},
                    {"OutCallSucceededCount", typeof(Int32)},
                    {"OutCall_FailedCount", typeof(Int32)},
                    {"OutCall_DroppedCount", typeof(Int32)},
                    {"OutCall_DroppedPercent", typeof(double)},
                    {"InCall_DroppedPercent", typeof(double)},
                    {"Call_DroppedPercent", typeof(double)}
                }
            };
        }

        /// <summary>
        /// This function exists for test purposes.
        /// </summary>
        /// <param name="table">Data table</param>
        /// <param name="label"></param>
        private void PrintValues(DataTable table, string label)
        {
            // Prints the label, then each row on its own line with every value preceded by a tab.
            System.Console.WriteLine(label);
            foreach (DataRow row in table.Rows)
            {
                foreach (DataColumn col in table.Columns)
                {
                    System.Console.Write("\t{0}", row[col]);
                }
                System.Console.WriteLine();
            }
        }

        #endregion
    }

    /// <summary>
    /// This class is suit for both route test and regional test.
    /// </summary>
    /// <remarks></remarks>
    internal class EvdoReportFactory : AbstractReportFactory
    {
        /// <summary>
        /// 添加DO的品质测试结果
        /// </summary>
        /// <remarks>统一报表统计口径，添加“数据测试语音质量”等统计项</remarks>
        /// <returns></returns>
        public override List<StatisticsItem> CreateBasicStatisticsItems()
        {
            // The two percentage items pair a coverage condition with the available-sample
            // condition as their second filter, and voice quality uses the FER available-sample
            // condition instead. The count items pass one condition and an empty second one, and
            // the total sample count passes empty strings for both.
            return new List<StatisticsItem>(){
                new StatisticsItem("基本覆盖率", StatisticsType.Percentage, StatisticsArgsType.FilterFilter ,
                    ReadOnlyData.m_strDataBasiceCoverageCondition, ReadOnlyData.m_strAvailableSampleCountCondition,null),
                new StatisticsItem("深度覆盖率",StatisticsType.Percentage ,StatisticsArgsType.FilterFilter,
                    ReadOnlyData.m_strDataDeepCoverageCondition ,ReadOnlyData.m_strAvailableSampleCountCondition,null),
                new StatisticsItem("采样点总数",StatisticsType.Count,StatisticsArgsType.Filter,
                    "","",null),
                new StatisticsItem("符合基本覆盖要求点数", StatisticsType.Count, StatisticsArgsType.Filter,
                    ReadOnlyData.m_strDataBasiceCoverageCondition, "",null),
                new StatisticsItem("符合深覆盖要求点数",StatisticsType.Count,StatisticsArgsType.Filter,
                    ReadOnlyData.m_strDataDeepCoverageCondition ,"",null), 
                new StatisticsItem("语音质量", StatisticsType.Percentage, StatisticsArgsType.FilterFilter,
                    ReadOnlyData.m_strVoiceQualityCondition, ReadOnlyData.m_strFerAvailableSampleCountCondition,null)
            };
        }
    }

    /// <summary>
    /// Email assembly for automatic drive test management.
    /// </summary>
    /// <remarks></remarks>
    public class DriveTestSmtpEmailAssembly
    {
        /// <summary>
        /// The assigned file name is what each subscriber's rights are checked against. The
        /// uploader name is added to the recipients without that check.
        /// </summary>
        private string m_strDriveTestFileAssignedName = string.Empty;
        private string m_strUploaderName = string.Empty;
        /// <summary>
        /// Stays null until LoadEmailMessage runs. Send reads its condition list when matching
        /// subscriptions.
        /// </summary>
        private DriveTestEmailMessageLoader m_udtEmailMessageLoader = null;
        private IEmailSender m_udtEmailSender = null;
        private IEmailInfo m_udtEmailInfo = null;
        /// <summary>
        /// Recipients are cleared and rebuilt from the subscription file on every Send.
        /// </summary>
        private List<EmailUserInfo> m_lstEmailUserInfo = new List<EmailUserInfo>();

        public DriveTestSmtpEmailAssembly()
        {
            // The SMTP server settings are read once, from a file resolved into the
            // temporary-files folder, and the one sender is reused by every Send.
            m_udtEmailInfo = new EmailInfo();
            SmtpEmailServerConfigure udtSmtpEmailServerConfigure = new SmtpEmailServerConfigure();
            udtSmtpEmailServerConfigure.Initialize(MyPath.AdjustFileFullName(EmailReadOnly.SmtpMail_Configure_File_Name, SpecialFolderType.TemporaryFiles));

            m_udtEmailSender = new SmtpEmailSender(udtSmtpEmailServerConfigure);
        }

        /// <summary>
        /// Send the email
        /// </summary>
        /// <returns>Whether the email was sent.</returns>
        /// <remarks></remarks>
        public bool Send()
        {

            // Subscribers are loaded again on each send and replace the recipient list.
            LoadSubscription(MyPath.AdjustFileFullName(@"EMailSubscribeInfo.XML", SpecialFolderType.TemporaryFiles));
            // The result is whatever the sender reports for this message and the recipient list
            // just built.
            return m_udtEmailSender.Send(m_udtEmailInfo, m_lstEmailUserInfo);
        }

        /// <summary>
        /// Set the file name assigned for the driver.
        /// </summary>
        /// <param name="strDriveTestFileAssignedName">the file name assigned.</param>
        public void SetDriveTestFileAssignedName(string strDriveTestFileAssignedName)
        {
            // Must be set before Send, because RightVerify checks every subscriber against this
            // name.
            m_strDriveTestFileAssignedName = strDriveTestFileAssignedName;
        }

        /// <summary>
        /// Set uploader name.
        /// </summary>
        /// <param name="strUploaderUserName">Name of  uploader.</param>
        public void SetUploaderUserName(string strUploaderUserName)
        {
            // Must be set before Send. The uploader is appended to the recipients after the rights
            // check, so this user gets the email even without a matching subscription.
            this.m_strUploaderName = strUploaderUserName;
        }

        #region Load and Initialization.
        #region Email message

        /// <summary>
        /// Load the email message.
        /// </summary>
        /// <param name="strEmailMessageFileFullName">Email message configure xml file full name.</param>
        public void LoadEmailMessage(string strEmailMessageFileFullName)
        {
            // A new loader replaces the old one on each call. Subject and body are overwritten,
            // but attachments are appended to the same list, so a second call adds its attachments
            // to the first call's.
            m_udtEmailMessageLoader = new DriveTestEmailMessageLoader();
            m_udtEmailMessageLoader.Load(strEmailMessageFileFullName);
            m_udtEmailInfo.Subject = m_udtEmailMessageLoader.m_strMailSubject;
            m_udtEmailInfo.BodyMessage = m_udtEmailMessageLoader.EmailBodyMessage;
            m_udtEmailInfo.Attatchments.AddRange(m_udtEmailMessageLoader.MailAttatchments);
        }

        #endregion

        #region Subscription

        /// <summary>
        /// Load subscription information.
        /// </summary>
        /// <param name="strSubscriptionFileFullName">Subscription xml file full name.</param>
        /// <remarks></remarks>
        private void LoadSubscription(string strSubscriptionFileFullName)
        {
            SubscribeInfoManager udtSubscribeInfoManager = new SubscribeInfoManager();

            // The subscription file path is fixed by Send, so each send reflects the file's
            // contents at that moment.
            udtSubscribeInfoManager.Load(strSubscriptionFileFullName);

            // Members of matching subscriptions are gathered first, then reduced to those with
            // rights for the assigned file.
            List<string> lstValidLoginNames = RightVerify(GetLoginNames(udtSubscribeInfoManager));

            // The Contains check keeps the uploader from being listed twice. A member named in two
            // matching subscriptions, however, stays in the list twice.
            if (!lstValidLoginNames.Contains(m_strUploaderName))
            {
                lstValidLoginNames.Add(m_strUploaderName);
            }
            // Clearing first makes each Send's recipients come only from the current subscription
            // file.
            m_lstEmailUserInfo.Clear();
            m_lstEmailUserInfo.AddRange(GetEmailUserInfos(lstValidLoginNames));
        }

        /// <summary>
        /// Verifies whether the user can be subscribed or not.
        /// </summary>
        /// <param name="lstLoginName">Login name list.</param>
        /// <returns>valid login name list.</returns>
        //判断订阅的用户是否有相应的submarket权限
        private List<string> RightVerify(List<string> lstLoginName)
        {
            List<string> lstValidLoginNames = new List<string>();
            foreach (string strLoginName in lstLoginName)
            {
                // Each login name is checked on its own against the assigned file name, and only
                // those that pass are kept, in their original order.
                if (EmailRightVerify.Verify(strLoginName, m_strDriveTestFileAssignedName))
                {
                    lstValidLoginNames.Add(strLoginName);
                }
            }

            return lstValidLoginNames;

        }

        /// <summary>
        /// Gets the login name.
        /// </summary>
        /// <param name="udtSubscribeInfoManager">The subscribe info manager.</param>
        /// <returns></returns>
        private List<string> GetLoginNames(SubscribeInfoManager udtSubscribeInfoManager)
        {
            List<string> lstLoginNames = new List<string>();
            // A null manager yields an empty list, so only the uploader would receive the email.
            if (udtSubscribeInfoManager == null)
            {
                return lstLoginNames;
            }
            // The checker is built from the loaded message's conditions, so
            // m_udtEmailMessageLoader must already exist from LoadEmailMessage.
            UserSubscriptionChecker udtUserSubscriptionChecker = new UserSubscriptionChecker(m_udtEmailMessageLoader.m_lstConditionStruct);

            foreach (SubscribeItem udtSubscribeItem in udtSubscribeInfoManager.m_lstSubscribeItem)
            {
                // Every member of each subscription item that passes the check is added. Items
                // that fail add nobody.
                if (udtUserSubscriptionChecker.Check(udtSubscribeItem))
                {
                    lstLoginNames.AddRange(udtSubscribeItem.m_lstMembers);
                }
            }

            return lstLoginNames;
        }

        /// <summary>
        /// Gets the email user infos.
        /// </summary>
        /// <param name="lstLoginName">Name of the lst login.</param>
        /// <returns></returns>
        private List<EmailUserInfo> GetEmailUserInfos(IList<string> lstLoginName)
        {
            // Turning login names into addresses is left to EmailAddressGetter, and its result
            // becomes the recipient list.
            EmailAddressGetter udtEmailAddressGetter = new EmailAddressGetter();
            return udtEmailAddressGetter.GetEmailUserInfos(lstLoginName);
        }
        #endregion


        #endregion
    }
}
