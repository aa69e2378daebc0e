/*
 * Runs the "Basic Statistics" pass over a source table and keeps the result list. Statistics
 * passes the factory's basic items to OrdinaryStatistics, and StatisticsResults returns what that
 * pass produced.
 */
using System.Data;
using System.Collections.Generic;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// A Handle The Basic Statistics 
    /// </summary>
    internal class BasicStatisticsInfo
    {
        private List<StatisticsItem> m_lstStatisticsItem = null;

        #region Default Constructor
        public BasicStatisticsInfo()
            : base()
        {
        }
        #endregion

        #region Region Call
        /// <summary>
        /// Stays null until Statistics yields a non-null result. A later call whose result is null
        /// keeps the earlier list.
        /// </summary>
        public List<StatisticsItem> StatisticsResults
        {
            get { return m_lstStatisticsItem; }
        }

        public void Statistics(DataTable dtbSourceData, AbstractReportFactory udtReportFactory)
        {
            OrdinaryStatistics udtOrdinaryStatistics = new OrdinaryStatistics("Basic Statistics", dtbSourceData);
            object objResult = udtOrdinaryStatistics.StatisticsResult(udtReportFactory.CreateBasicStatisticsItems());
            if (null != objResult)
            {
                // The "as" cast gives null when the result is not a List<StatisticsItem>.
                m_lstStatisticsItem = objResult as List<StatisticsItem>;
            }
        }
        #endregion
    }
}
