/*
 * Loads a report configuration XML where each Technology element has an integer ID attribute and
 * lists statistics types and KPI names. It builds two dictionaries from technology ID to
 * de-duplicated lists. The XmlHelper is kept after Load so SetStatisticsKpis can rewrite one
 * technology's KPI elements and save the same file. Load must therefore precede SetStatisticsKpis.
 * The getters hand out the stored lists themselves, so caller changes reach the manager.
 * Dictionaries are never cleared, so a second Load merges into the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 报表配置管理类
    /// </summary>
    public class ReportConfigureManager
    {
        #region 成员变量

        /// <summary>
        /// Filled only by LoadStatisticsKpis. SetStatisticsKpis changes the XML but not this
        /// dictionary.
        /// </summary>
        private Dictionary<int, List<string>> m_dicTechnologyToStatisticsKpis = new Dictionary<int, List<string>>();
        private Dictionary<int, List<StatisticsType>> m_dicTechnologyToStatisticsTypes = new Dictionary<int, List<StatisticsType>>();
        /// <summary>
        /// Stays null until Load runs. SetStatisticsKpis then throws inside its try and returns
        /// false.
        /// </summary>
        private XmlHelper m_xmlHelper = null;

        #endregion

        #region public

        public bool Load(string strReportConfigureFileFullName)
        {
            // Any exception, such as an unknown statistics type name or a non-integer ID, makes
            // Load return false. Entries added before the failure stay in the dictionaries.
            try
            {
                m_xmlHelper = new XmlHelper();
                if (m_xmlHelper.Load(strReportConfigureFileFullName))
                {
                    // For each Technology element, types are read before KPIs, and both use the
                    // same ID attribute.
                    List<XmlNodeAdopter> arrXmlNodeAdopter = m_xmlHelper.GetNodeList("/Statistics/Technology");

                    for (int i = 0; i < arrXmlNodeAdopter.Count; i++)
                    {
                        LoadStatisticsTypes(arrXmlNodeAdopter[i]);
                        LoadStatisticsKpis(arrXmlNodeAdopter[i]);
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {

                return false;
            }
        }

        /// <summary>
        /// 根据技术号获取能被计算的KPI列表
        /// </summary>
        /// <param name="intTechnologyID"></param>
        /// <returns></returns>
        public List<string> GetStatisticsKpis(int intTechnologyID)
        {
            // An unknown ID gets a fresh empty list that is not stored, so adding to it does not
            // affect the manager.
            if (!m_dicTechnologyToStatisticsKpis.ContainsKey(intTechnologyID))
            {
                return new List<string>();
            }

            // The stored list itself is returned, not a copy.
            return m_dicTechnologyToStatisticsKpis[intTechnologyID];
        }
        /// <summary>
        /// 根据技术号获取统计方式
        /// </summary>
        /// <param name="intTechnologyID"></param>
        /// <returns></returns> 
        public List<StatisticsType> GetStatisticsTypes(int intTechnologyID)
        {
            if (!m_dicTechnologyToStatisticsTypes.ContainsKey(intTechnologyID))
            {
                return new List<StatisticsType>();
            }
            return m_dicTechnologyToStatisticsTypes[intTechnologyID];
        }

        public bool SetStatisticsKpis(int intTechnologyID, List<string> lstStatisticsKpis)
        {
            try
            {
                // The search runs over the kept XML document, not the dictionaries. After a
                // successful call, GetStatisticsKpis still returns the old list until Load runs
                // again.
                List<XmlNodeAdopter> arrXmlNodeAdopter = m_xmlHelper.GetNodeList("/Statistics/Technology");
                if (arrXmlNodeAdopter == null || arrXmlNodeAdopter.Count <= 0)
                {
                    return false;
                }
                for (int i = 0; i < arrXmlNodeAdopter.Count; i++)
                {
                    // A missing ID defaults to "-1". A non-integer ID throws FormatException,
                    // which the catch turns into false.
                    if (Convert.ToInt32(arrXmlNodeAdopter[i].GetAttribute("ID", "-1")) == intTechnologyID)
                    {
                        List<XmlNodeAdopter> tempArrXmlNodeAdopter = arrXmlNodeAdopter[i].GetNodeList("/KpiStatistics/StatisticsKPIs");
                        // Exactly one StatisticsKPIs match is required. Zero or several matches
                        // return false without saving.
                        if (tempArrXmlNodeAdopter != null && tempArrXmlNodeAdopter.Count == 1)
                        {
                            //删除原有的所有统计项
                            tempArrXmlNodeAdopter[0].DeleteNode();
                            // Each string becomes one StatisticsKPI element in list order.
                            // Duplicates are not filtered here, unlike in LoadStatisticsKpis.
                            foreach (string strStatisticsKPi in lstStatisticsKpis)
                            {
                                tempArrXmlNodeAdopter[0].CreateNewSingleNode("StatisticsKPI", strStatisticsKPi);
                            }

                            m_xmlHelper.Save();
                            return true;
                        }

                        // The first Technology with a matching ID decides the result. Later
                        // elements with the same ID are not examined.
                        return false;

                    }
                }

                return false;
            }
            catch
            {

                return false;
            }
        }


        #endregion


        #region 属性
        /// <summary>
        /// Exposes the live KPI dictionary, so callers can change it directly.
        /// </summary>
        public Dictionary<int, List<string>> DictTechnology2StatisticsKPI
        {
            get { return m_dicTechnologyToStatisticsKpis; }
        }

        #endregion


        #region private

        private void LoadStatisticsTypes(XmlNodeAdopter udtXmlNodeAdopter)
        {
            // A missing ID attribute falls back to -1, so such Technology elements, like ones
            // whose ID really is -1, are skipped.
            int intTechnologyID = Convert.ToInt32(udtXmlNodeAdopter.GetAttribute("ID", "-1"));

            if (intTechnologyID == -1)
            {
                return;
            }

            // The entry is created even when no types follow. GetStatisticsTypes then returns this
            // stored empty list.
            if (!m_dicTechnologyToStatisticsTypes.ContainsKey(intTechnologyID))
            {
                m_dicTechnologyToStatisticsTypes[intTechnologyID] = new List<StatisticsType>();
            }
            List<XmlNodeAdopter> arrXmlNodeAdopter = udtXmlNodeAdopter.GetNodeList("/KpiStatistics/StatisticsTypes/StatisticsType");

            StatisticsType sttStatisticsType;
            foreach (XmlNodeAdopter mXmlNodeAdopter in arrXmlNodeAdopter)
            {
                // Parsing trims whitespace and ignores case. Text that names no StatisticsType
                // member throws ArgumentException, which aborts Load.
                sttStatisticsType = (StatisticsType)Enum.Parse(typeof(StatisticsType), mXmlNodeAdopter.GetInnerText().Trim(), true);
                if (!this.m_dicTechnologyToStatisticsTypes[intTechnologyID].Contains(sttStatisticsType))
                {
                    m_dicTechnologyToStatisticsTypes[intTechnologyID].Add(sttStatisticsType);
                }
            }
        }

        private void LoadStatisticsKpis(XmlNodeAdopter udtXmlNodeAdopter)
        {
            int intTechnologyID = Convert.ToInt32(udtXmlNodeAdopter.GetAttribute("ID", "-1"));

            if (intTechnologyID == -1)
            {
                return;
            }

            if (!m_dicTechnologyToStatisticsKpis.ContainsKey(intTechnologyID))
            {
                m_dicTechnologyToStatisticsKpis[intTechnologyID] = new List<string>();
            }

            List<XmlNodeAdopter> arrXmlNodeAdopter = udtXmlNodeAdopter.GetNodeList("/KpiStatistics/StatisticsKPIs/StatisticsKPI");

            foreach (XmlNodeAdopter mXmlNodeAdopter in arrXmlNodeAdopter)
            {
                // The trimmed text is compared case-sensitively. A name repeated within one
                // element, or across Technology elements with the same ID, is stored once.
                if (!this.m_dicTechnologyToStatisticsKpis[intTechnologyID].Contains(mXmlNodeAdopter.GetInnerText().Trim()))
                {
                    m_dicTechnologyToStatisticsKpis[intTechnologyID].Add(mXmlNodeAdopter.GetInnerText().Trim());
                }
            }
        }





        #endregion
    }
}
