/*
 * Runs KPI statistics over a DataTable and keeps the resulting list, readable through
 * StatisticsResults.
 */
using System.Collections.Generic;
using System.Data;

namespace Dalmelor.Torterio.Report
{
    class ReportKpiInfo
    {
        // 统计结果Item List
        private List<KpiStatisticsItem> m_lstKpiStatisticsItem = null;

        /// <summary>
        /// Returns null until a Statistics call has stored a list.
        /// </summary>
        public List<KpiStatisticsItem> StatisticsResults
        {
            get { return m_lstKpiStatisticsItem; }
        }

        /// <summary>
        /// 对数据源进行统计，返回统计结果对象的List.
        /// </summary>
        /// <param name="dtbSourceData">原始数据,DataTable的格式.</param>
        /// <param name="lstStatisticsAttributes">统计属性名.</param>
        /// <param name="lstStatisticsTypes">统计类型.</param>
        /// <param name="udtReportFactory">创建特定报表的工厂类.</param>
        public void Statistics(DataTable dtbSourceData, List<string> lstStatisticsAttributes, List<StatisticsType> lstStatisticsTypes, AbstractReportFactory udtReportFactory)
        {
            // The factory turns the attribute and statistic-type lists into the items that
            // KpiStatistics computes over the table.
            AbstractStatistics udtStatistics = new KpiStatistics("Kpi Statistics", dtbSourceData);
            object objReturnResult = udtStatistics.StatisticsResult(udtReportFactory.CreateKpiStatisticsItems(lstStatisticsAttributes, lstStatisticsTypes));

            // A null result leaves the previous list in place. A result of another type makes the
            // field null through the as cast.
            if (null != objReturnResult)
            {
                m_lstKpiStatisticsItem = objReturnResult as List<KpiStatisticsItem>;
            }
        }


    }
}
