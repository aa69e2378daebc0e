/*
 * Builds a KPI comparison report from several named data sources. Callers register each source
 * with AddCompareSource, then call Report, which computes one ReportKpiInfo per source and hands
 * the whole name-to-result map to an export object. A source is either a DataTable used as is, or
 * a list of CSV file paths loaded through Function.GetCsvDriveTestData for the technology ID given
 * at construction. m_intProgress moves from 10 through 70 to 100 as the sources are processed and
 * the export runs. Any failure, including an unsupported source type or an exception, makes Report
 * return false instead of throwing.
 */
#region using System...

using System;
using System.Data;
using System.Collections.Generic;

#endregion

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 自动报表——关键绩效指标
    /// </summary>
    public class CompareKpiReport: AbstractReport
    {
        /// <summary>
        /// Maps a source name to either a DataTable or a List&lt;String&gt; of CSV paths; any other
        /// value type makes Report fail.
        /// </summary>
        private Dictionary<String, Object> m_dicQueryNameToDtFile = new Dictionary<String, Object>();
        /// <summary>
        /// Filled by Report with one computed result per source name and passed whole to the
        /// exporter.
        /// </summary>
        private Dictionary<String, ReportKpiInfo> m_dicQueryNameToKpiInfo = new Dictionary<String, ReportKpiInfo>();

        /// <summary>
        /// Selects the report factory and the CSV loading rules used for every source.
        /// </summary>
        private int m_intTechnologyID = 0;

        public CompareKpiReport(int intTechnologyID)
        {
            m_intTechnologyID = intTechnologyID;
        }

        /// <summary>
        /// 增加比较数据
        /// </summary>
        /// <param name="strDataSourceName">数据源名称</param>
        /// <param name="objSourceData"></param>
        public void AddCompareSource(String strDataSourceName, Object objSourceData)
        {
            // Uses indexer assignment, so adding the same name twice replaces the earlier source
            // instead of throwing.
            m_dicQueryNameToDtFile[strDataSourceName] = objSourceData;
        }
        
        /// <summary>
        /// 根据提供的数据，进行报表开发
        /// </summary>
        /// <param name="objArguments"></param>
        /// <returns></returns>
        public override bool Report(Object[] objArguments)
        {
            // Expects exactly five arguments, in the order of the typed overload; the as casts
            // turn a wrong-typed entry into null instead of throwing here.
            if (objArguments.Length != 5)
            {
                return false;
            }

            return Report(objArguments[0] as List<String>, objArguments[1] as List<StatisticsType>, objArguments[2] as IExportReport, objArguments[3], objArguments[4]);
        }

        /// <summary>
        /// 根据提供的数据，进行报表开发
        /// </summary>
        /// <param name="lstStatisticsAttribute"></param>
        /// <param name="lstStatisticsTypes"></param>
        /// <param name="udtExportReport"></param>
        /// <param name="objFirstArgument"></param>
        /// <param name="objSecondArgument"></param>
        /// <returns></returns>
        public bool Report(List<String> lstStatisticsAttribute, List<StatisticsType> lstStatisticsTypes, IExportReport udtExportReport,
            Object objFirstArgument, Object objSecondArgument)
        {
            try
            {
                // Returning early here also keeps the step division below from dividing by zero.
                if (m_dicQueryNameToDtFile.Count == 0)
                {
                    return false;
                }

                AbstractReportFactory udtAbstractReportFactory = ReportFactories.CreateReportFactory(m_intTechnologyID);
                m_intProgress = 10;
                int intCount = 0;
                // Splits a 60-point span across the sources with integer division, e.g. 7 sources
                // give 8 points each and reach 66 before progress is set to 70.
                int intStepProgress = 60 / m_dicQueryNameToDtFile.Count;

                foreach (String strDataSourceName in m_dicQueryNameToDtFile.Keys)
                {
                    intCount++;
                    ReportKpiInfo udtReportKpiInfo = new ReportKpiInfo();
                    if (m_dicQueryNameToDtFile[strDataSourceName] is DataTable)
                    {
                        udtReportKpiInfo.Statistics(m_dicQueryNameToDtFile[strDataSourceName] as DataTable, lstStatisticsAttribute, lstStatisticsTypes, udtAbstractReportFactory);
                        m_intProgress += intStepProgress;
                    }
                    else if (m_dicQueryNameToDtFile[strDataSourceName] is List<String>)
                    {
                        // The table loaded from the CSV files is disposed once its statistics have
                        // been taken.
                        using (DataTable dttAllTestData = Function.GetCsvDriveTestData(m_intTechnologyID, (List<String>)m_dicQueryNameToDtFile[strDataSourceName], lstStatisticsAttribute))
                        {
                            udtReportKpiInfo.Statistics(dttAllTestData, lstStatisticsAttribute, lstStatisticsTypes, udtAbstractReportFactory);
                            m_intProgress += intStepProgress;
                        }
                    }
                    else
                    {
                        // An unsupported source type throws away every result collected so far in
                        // this run.
                        m_dicQueryNameToKpiInfo.Clear();
                        return false;
                    }
                    
                    m_dicQueryNameToKpiInfo[strDataSourceName] = udtReportKpiInfo;
                }

                udtExportReport.SetReportInfo(m_dicQueryNameToKpiInfo);

                m_intProgress = 70;
                // The two untyped arguments are passed to the exporter unchanged.
                bool blnReturnValue = udtExportReport.Export(objFirstArgument, objSecondArgument);
                m_intProgress = 100;

                return blnReturnValue;
            }
            catch
            {
                // Any exception from loading, statistics or export ends here as false, leaving
                // m_intProgress at whatever value it had reached.
                return false;
            }
        }

        public override void CreateReportData(Object[] objArguments)
        {

        }
    }
}
