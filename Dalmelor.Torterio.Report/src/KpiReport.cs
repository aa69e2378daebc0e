/*
 * Computes KPI statistics for one technology and hands them to an exporter. The constructor's
 * source is either a DataTable used as is or a list of CSV file paths loaded through
 * Function.GetCsvDriveTestData. Report and CreateReportData both run ReportKpiInfo.Statistics with
 * a report factory chosen by technology ID. Both then pass the same ReportKpiInfo to the exporter,
 * which either writes output through Export or fills a given sheet through CreateReportData.
 * KpiStatisticsItem holds the per-attribute result tree that the exporters walk.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// KPI报表
    /// </summary>
    public class KpiReport : AbstractReport
    {
        /// <summary>
        /// 技术ID
        /// </summary>
        private int m_intTechnologyID = 0;
        /// <summary>
        /// Only DataTable and List&lt;string&gt; are handled. Any other value makes Report return
        /// false and CreateReportData do nothing.
        /// </summary>
        private object m_objSourceData = null;
        /// <summary>
        /// One instance per report, passed to the exporter on every call.
        /// </summary>
        private ReportKpiInfo m_udtReportKpiInfo = new ReportKpiInfo();

        public KpiReport(int intTechnologyID, object objSourceData)
        {
            m_intTechnologyID = intTechnologyID;
            m_objSourceData = objSourceData;
        }

        /// <summary>
        /// Takes exactly five arguments in this order: attributes, types, exporter, first export
        /// argument, second export argument. A wrong type becomes null through as. A null list then
        /// throws inside the typed overload, which returns false.
        /// </summary>
        public override bool Report(object[] objArguments)
        {
            if (objArguments.Length != 5)
            {
                return false;
            }
            return Report(objArguments[0] as List<string>, objArguments[1] as List<StatisticsType>, objArguments[2] as IExportReport, objArguments[3], objArguments[4]);
        }

        public bool Report(List<string> lstStatisticsAttribute, List<StatisticsType> lstStatisticsTypes, IExportReport udtExportReport, object objFirstArgument, object objSecondArgument)
        {
            try
            {//lstStatisticsTypes StatisticsType为统计方式
                // Empty attribute or type lists, a missing exporter or a missing first argument
                // fail before any statistics run.
                if (lstStatisticsAttribute.Count == 0 || lstStatisticsTypes.Count == 0 || udtExportReport == null || objFirstArgument == null)
                {
                    return false;
                }
                AbstractReportFactory udtReportFactory = ReportFactories.CreateReportFactory(m_intTechnologyID);
                // m_intProgress steps through 10, 60, 70 and 100. An early return or exception
                // leaves it at the last value reached.
                m_intProgress = 10;
                if (m_objSourceData is DataTable)
                {
                    //lstStatisticsAttribute KPI报表加载的统计属性,例如：Coverage,Quality,Speech quality,CDMA overlapped coverage
                    m_udtReportKpiInfo.Statistics(m_objSourceData as DataTable, lstStatisticsAttribute, lstStatisticsTypes, udtReportFactory);
                    m_intProgress = 60;
                }
                else if (m_objSourceData is List<string>)
                {
                    // The loaded table holds only the requested attributes. It is disposed before
                    // export, so the exporter works from ReportKpiInfo alone.
                    using (DataTable dtbCalcData = Function.GetCsvDriveTestData(m_intTechnologyID, m_objSourceData as List<string>, lstStatisticsAttribute))
                    {
                        m_udtReportKpiInfo.Statistics(dtbCalcData, lstStatisticsAttribute, lstStatisticsTypes, udtReportFactory);
                        m_intProgress = 60;
                    }
                }
                else
                {
                    return false;
                }
                udtExportReport.SetReportInfo(m_udtReportKpiInfo);
                m_intProgress = 70;
                // Export's result is returned as is. An exception anywhere in this method gives
                // false instead.
                bool bRes = udtExportReport.Export(objFirstArgument, objSecondArgument);
                m_intProgress = 100;
                return bRes;
            }
            catch
            {
                return false;
            }
        }

        public override void CreateReportData(object[] objArguments)
        {
            if (objArguments.Length != 5)
            {
                return;
            }
            CreateReportData(objArguments[0] as List<string>, objArguments[1] as List<StatisticsType>, objArguments[2] as IExportReport, objArguments[3], objArguments[4]);
        }

        /// <summary>
        /// Same steps as Report, but with no progress updates and no result, and objArgument is not
        /// used. Failures and exceptions end the call silently.
        /// </summary>
        public void CreateReportData(List<string> lstStatisticsAttribute, List<StatisticsType> lstStatisticsTypes, IExportReport udtExportReport, object objSheetReport, object objArgument)
        {
            try
            {
                if (lstStatisticsAttribute.Count == 0 || lstStatisticsTypes.Count == 0 || udtExportReport == null || objSheetReport == null)
                {
                    return;
                }
                AbstractReportFactory udtReportFactory = ReportFactories.CreateReportFactory(m_intTechnologyID);
                if (m_objSourceData is DataTable)
                {
                    m_udtReportKpiInfo.Statistics(m_objSourceData as DataTable, lstStatisticsAttribute, lstStatisticsTypes, udtReportFactory);
                }
                else if (m_objSourceData is List<string>)
                {
                    using (DataTable dtbCalcData = Function.GetCsvDriveTestData(m_intTechnologyID, m_objSourceData as List<string>, lstStatisticsAttribute))
                    {
                        m_udtReportKpiInfo.Statistics(dtbCalcData, lstStatisticsAttribute, lstStatisticsTypes, udtReportFactory);
                    }
                }
                else
                {
                    return;
                }
                udtExportReport.SetReportInfo(m_udtReportKpiInfo);
                udtExportReport.CreateReportData(objSheetReport);
            }
            catch
            {
                return;
            }
        }
    }
    /// <summary>
    /// One KPI attribute with its results split by category. The Excel comparison exporter pairs
    /// items from different queries by AttributeName.
    /// </summary>
    internal class KpiStatisticsItem
    {
        /// <summary>
        /// 属性名称
        /// </summary>
        private string m_strAttributeName = "";
        /// <summary>
        /// 分类统计结果
        /// </summary>
        private List<CategoryStatisticsItem> m_lstCategoryStatisticsItem = new List<CategoryStatisticsItem>();

        public KpiStatisticsItem(string strAttributeName)
        {
            m_strAttributeName = strAttributeName;
        }
        /// <summary>
        /// 属性名称
        /// </summary>
        public string AttributeName
        {
            get
            {
                return m_strAttributeName;
            }
            set
            {
                m_strAttributeName = value;
            }
        }
        /// <summary>
        /// 分类统计结果
        /// </summary>
        public List<CategoryStatisticsItem> CategoryStatisticsItems
        {
            get
            {
                return m_lstCategoryStatisticsItem;
            }
            set
            {
                m_lstCategoryStatisticsItem = value;
            }
        }
    }
}
