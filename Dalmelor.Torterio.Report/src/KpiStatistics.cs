/*
 * Runs the base class's per-item statistics over a whole KPI result tree. StatisticsResult walks
 * every KpiStatisticsItem, each of its categories and each StatisticsItem, computing Result in
 * place against the source table. It returns the same list it was given.
 */
using System.Collections.Generic;
using System.Data;

namespace Dalmelor.Torterio.Report
{
    internal class KpiStatistics : AbstractStatistics
    {
        /// <summary>
        /// 统计结果
        /// </summary>
        private List<KpiStatisticsItem> m_lstKpiStatisticsItem = null;

        public KpiStatistics(string strName, DataTable dtbSourceData)
            : base(strName, dtbSourceData)
        {
        }

        public override object StatisticsResult(object objStatisticsArguments)
        {
            // Anything other than a List<KpiStatisticsItem> returns null without computing.
            if (objStatisticsArguments == null || !(objStatisticsArguments is List<KpiStatisticsItem>))
            {
                return null;
            }
            // Keeps a reference to the last list processed; items are updated in place, not
            // copied.
            m_lstKpiStatisticsItem = objStatisticsArguments as List<KpiStatisticsItem>;
            foreach (KpiStatisticsItem udtKpiStatisticsItem in m_lstKpiStatisticsItem)
            {
                foreach (CategoryStatisticsItem udtCategoryStatisticsItem in udtKpiStatisticsItem.CategoryStatisticsItems)
                {
                    foreach (StatisticsItem udtStatisticsItem in udtCategoryStatisticsItem.StatisticsItems)
                    {
                        Statistics(udtStatisticsItem);
                    }
                }
            }
            return m_lstKpiStatisticsItem;
        }
    }
}
