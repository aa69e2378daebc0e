/*
 * Computes event statistics for a report from a data table, using the statistics items the report
 * factory supplies, and keeps the resulting list for StatisticsResults.
 */
using System.Data;
using Dalmelor.Torterio.Dtms.Common;
using System.Collections.Generic;


namespace Dalmelor.Torterio.Report
{
    internal class ReportEventInfo
    {
        public List<StatisticsItem> StatisticsResults
        {
            get
            {
                return m_lstStatisticsItem;
            }
        }

        public void Statistics(DataTable dtbSourceData, AbstractReportFactory udtReportFactory)
        {
            OrdinaryStatistics udtOrdinaryStatistics = new OrdinaryStatistics("Report Event", dtbSourceData);
            object objResult = udtOrdinaryStatistics.StatisticsResult(udtReportFactory.CreateEventStatisticsItems());
            // A null result leaves any earlier results in place; a result that is not a
            // List<StatisticsItem> makes StatisticsResults null.
            if (null == objResult)
            {
                return;
            }
            m_lstStatisticsItem = objResult as List<StatisticsItem>;
        }

        private List<StatisticsItem> m_lstStatisticsItem = null;
    }
}
