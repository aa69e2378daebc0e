/*
 * Writes one ReportKpiInfo's statistics to a CSV text file. SetReportInfo stores the info. Export
 * creates the target directory and file, then writes each KPI as two header lines, a Category line
 * listing the statistics type texts, and one line per category with its results. Text fields pass
 * through Function.ReplaceInvalidChar before writing, and a null result is written as "-".
 */
using System.IO;
using System.Text;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 将KPI报表统计导出为csv格式
    /// </summary>
    public class ExportKpiReportToCsv : AbstractExportReport
    {
        /// <summary>
        /// KPI报表统计
        /// </summary>
        private ReportKpiInfo m_udtReportKpiInfo = null;

        public override void SetReportInfo(object objReportKpiInfo)
        {
            // Any type other than ReportKpiInfo clears the stored info, so a later Export returns
            // false.
            if (objReportKpiInfo == null || !(objReportKpiInfo is ReportKpiInfo))
            {
                m_udtReportKpiInfo = null;
            }
            else
            {
                m_udtReportKpiInfo = objReportKpiInfo as ReportKpiInfo;
            }
        }

        public override bool Export(object objFirstArgument, object objSecondArgument)
        {
            try
            {
                // An empty result list counts as failure, so no file is created for it. An
                // exception while writing also becomes false.
                if (m_udtReportKpiInfo == null || m_udtReportKpiInfo.StatisticsResults == null || m_udtReportKpiInfo.StatisticsResults.Count == 0 || objFirstArgument == null)
                {
                    return false;
                }
                ExportReportKpiInfo(objFirstArgument.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override void CreateReportData(object tmpWorksheet)
        {

        }

        private void ExportReportKpiInfo(string strCsvFileFullName)
        {
            Function.CreateDirectory(Path.GetDirectoryName(strCsvFileFullName));
            // File.CreateText overwrites a file that already exists at this path.
            using (StreamWriter stwReportWriter = File.CreateText(strCsvFileFullName))
            {
                stwReportWriter.AutoFlush = true;
                foreach (KpiStatisticsItem udtKpiStatisticsItem in m_udtReportKpiInfo.StatisticsResults)
                {
                    ExportKpiStatisticsItem(udtKpiStatisticsItem, stwReportWriter);
                }
                stwReportWriter.Flush();
                stwReportWriter.Close();
            }
        }

        private void ExportKpiStatisticsItem(KpiStatisticsItem udtKpiStatisticsItem, StreamWriter stwReportWriter)
        {
            stwReportWriter.WriteLine(string.Format("StatisticsKpi,{0}", Function.ReplaceInvalidChar(udtKpiStatisticsItem.AttributeName)));
            stwReportWriter.WriteLine(string.Format("StatisticsText,{0}", Function.ReplaceInvalidChar(udtKpiStatisticsItem.AttributeName)));
            // A KPI with no categories gets only its two header lines.
            if (udtKpiStatisticsItem.CategoryStatisticsItems.Count == 0)
            {
                return;
            }
            // The header columns come from the first category's items. Each category line matches
            // them only when every category lists the same types in the same order.
            ExportCategoryStatisticsTypes(udtKpiStatisticsItem.CategoryStatisticsItems[0], stwReportWriter);
            foreach (CategoryStatisticsItem udtCategoryStatisticsItem in udtKpiStatisticsItem.CategoryStatisticsItems)
            {
                ExportCategoryStatisticsItem(udtCategoryStatisticsItem, stwReportWriter);
            }
        }

        private void ExportCategoryStatisticsTypes(CategoryStatisticsItem udtCategoryStatisticsItem, StreamWriter stwReportWriter)
        {
            StringBuilder strbLine = new StringBuilder("Category");
            foreach (StatisticsItem udtStatisticsItem in udtCategoryStatisticsItem.StatisticsItems)
            {
                strbLine.Append(",").Append(Function.ReplaceInvalidChar(dicStatisticsTypeToText[udtStatisticsItem.StatisticsType]));
            }
            stwReportWriter.WriteLine(strbLine.ToString());
        }

        private void ExportCategoryStatisticsItem(CategoryStatisticsItem udtCategoryStatisticsItem, StreamWriter stwReportWriter)
        {
            // Each category line starts with the category's interval text, followed by one field
            // per statistics item.
            StringBuilder strbLine = new StringBuilder(Function.ReplaceInvalidChar(udtCategoryStatisticsItem.CategoryItem.IntervalText));
            foreach (StatisticsItem udtStatisticsItem in udtCategoryStatisticsItem.StatisticsItems)
            {
                if (udtStatisticsItem.Result != null)
                {
                    strbLine.Append(",").Append(Function.ReplaceInvalidChar(udtStatisticsItem.Result.ToString()));
                }
                else
                {
                    strbLine.Append(",").Append("-");
                }
            }
            stwReportWriter.WriteLine(strbLine.ToString());
        }

    }
}
