/*
 * Holds the key KPI values of one report as strings and fills them from the KeyKpi node of the
 * statistics result. The technology number decides which group of averages gets read. The other
 * group is not touched, so it keeps whatever it held before the load.
 */
using Dalmelor.Torterio.Dtms.Common.Statistics;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 关键KPI：测试里程、覆盖里程、PN列表和各指标平均值，从统计结果的关键KPI节点读取。
    /// A missing attribute reads as "", which the exporters show as a blank cell.
    /// </summary>
    public class MultiReportKeyKPIInfo
    {
        #region 数据成员
        /// <summary>
        /// LoadKeyKPIInfo stores each attribute's text as it is, with no number parsing or unit
        /// conversion.
        /// </summary>
        public string m_strTestMileage = "";                        // 测试里程(km)

        public string m_strCoverageMileage = "";                    // 覆盖里程(km)

        public string m_strPNList = "";                             // PN列表，逗号分隔

        // CDMA
        public string m_AVG_Strongest_EcIo = "";

        public string m_AVG_RxPower = "";

        public string m_AVG_TxPower = "";

        public string m_AVG_TxAdj = "";

        public string m_AVG_FER = "";

        // EVDO
        public string m_AVG_Do_Best_RxPower = "";

        /// <summary>
        /// Filled from the AvgTxPilotPower attribute; field names do not match attribute names one
        /// to one.
        /// </summary>
        public string m_AVG_DO_TxPilotTxPower = "";

        public string m_AVG_DO_TxTotalTxPower = "";

        /// <summary>
        /// Filled from the AvgFwdPER attribute.
        /// </summary>
        public string m_AVG_DO_Average_PER = "";

        public string m_AVG_DO_Rev_PER = "";

        /// <summary>
        /// Filled from the AvgBestSINR attribute.
        /// </summary>
        public string m_AVG_DO_Best_ASP_SINR = "";

        public string m_AVG_DO_Best_CI = "";

        public string m_AVG_DO_Best_EcIo = "";

        /// <summary>
        /// Filled from the AvgDRCRate attribute.
        /// </summary>
        public string m_AVG_DO_Avg_DRC_Rate = "";

        public string m_AVG_DO_FwdRLPThroughput = "";

        public string m_AVG_DO_RevRLPThroughput = "";

        public string m_AVG_DO_FwdFTPThroughput = "";

        public string m_AVG_DO_RevFTPThroughput = "";
        #endregion

        #region 公共方法
        /// <summary>
        /// 从关键KPI节点加载数据。Mileage and PN list are read for every technology; the averages
        /// only for technology 1 (CDMA) or 2 (EVDO).
        /// </summary>
        /// <param name="udtXmlNodeAdopter">关键KPI节点</param>
        /// <param name="intTechnologyID">技术号：1为CDMA，2为EVDO</param>
        public void LoadKeyKPIInfo(XmlNodeAdopter udtXmlNodeAdopter, int intTechnologyID)
        {
            // A null node leaves every field unchanged, so the defaults or the values from an
            // earlier load remain.
            if (null == udtXmlNodeAdopter)
            {
                return;
            }
            // These three are read for every technology number, including values other than 1 and
            // 2, which read no averages.
            m_strTestMileage = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_TestMileage_NAME, "");
            m_strCoverageMileage = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_CoverMileage_NAME, "");
            m_strPNList = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_PNList_NAME, "");

            // Only one of the two blocks runs. For example, technology 2 fills the EVDO averages
            // and leaves the CDMA ones at "" on a new instance, or at their earlier values if the
            // object is reused.
            if (intTechnologyID == 1)//CDMA
            {
                m_AVG_Strongest_EcIo = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgStrongestEcIo_NAME, "");
                m_AVG_RxPower = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgRxPower_NAME, "");
                m_AVG_TxPower = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgTxPower_NAME, "");
                m_AVG_TxAdj = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgTxAdj_NAME, "");
                m_AVG_FER = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgFER_NAME, "");
            }
            else if (intTechnologyID == 2)//EVDO
            {
                // Each assignment here reads a differently named attribute; see the field comments
                // for where the names differ.
                m_AVG_Do_Best_RxPower = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgBestRxPower_NAME, "");
                m_AVG_DO_TxPilotTxPower = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgTxPilotPower_NAME, "");
                m_AVG_DO_TxTotalTxPower = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgTxTotalPower_NAME, "");
                m_AVG_DO_Average_PER = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgFwdPER_NAME, "");
                m_AVG_DO_Rev_PER = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgRevPER_NAME, "");
                m_AVG_DO_Best_ASP_SINR = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgBestSINR_NAME, "");
                m_AVG_DO_Best_CI = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgBestCI_NAME, "");
                m_AVG_DO_Best_EcIo = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgBestEcIo_NAME, "");
                m_AVG_DO_Avg_DRC_Rate = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgDRC_NAME, "");
                m_AVG_DO_FwdRLPThroughput = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgFwdRLPThroughput_NAME, "");
                m_AVG_DO_RevRLPThroughput = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgRevRLPThroughput_NAME, "");
                m_AVG_DO_FwdFTPThroughput = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgFwdFTPThroughput_NAME, "");
                m_AVG_DO_RevFTPThroughput = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.KPI_IREGISTERNFO_AvgRevFTPThroughput_NAME, "");
            }
        }
        #endregion
    }
}
