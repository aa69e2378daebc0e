/*
 * Gathers the statistics for one survey report from a set of drive-test files. The constructor
 * takes a technology ID and two lists of files, one of full paths and one of assigned relative
 * names. CreateReportInfo then picks a report factory for the technology and fills four members in
 * order. File info comes from the relative names, basic and KPI statistics come from one CSV table
 * read from the full paths, and event statistics come from the event files derived from those
 * paths.
 */
using System.Collections.Generic;
using System.Data;
using Dalmelor.Torterio.Dtms.Common.Statistics;

namespace Dalmelor.Torterio.Report
{
    internal class SurveyReportInfo
    {
        private int m_intTechnologyID = 0;
        private List<string> m_lstDtFileFullName = null;
        private List<string> m_lstDtAssignedRelativeFileName = null;  // relative path

        
        private ReportFileInfo m_udtReportFileInfo = new ReportFileInfo();
        private BasicStatisticsInfo m_udtBasicStatisticsInfo = new BasicStatisticsInfo();
        private ReportEventInfo m_udtReportEventInfo = new ReportEventInfo();
        private ReportKpiInfo m_udtReportKpiInfo = new ReportKpiInfo();
        /// <summary>
        /// The problem files and the region-to-cellsite map start empty and are read or replaced
        /// only through their properties.
        /// </summary>
        private List<ProblemFile> m_lstProblemFile = new List<ProblemFile>();
        private Dictionary<string, ReportCellsiteInfo> m_dicRegionToCellsiteInfo = new Dictionary<string, ReportCellsiteInfo>();
        public SurveyReportInfo(int intTechnologyID, List<string> lstDtFileFullName, List<string> lstDtAssignedRelativeFileName )
        {
            m_intTechnologyID = intTechnologyID;
            m_lstDtFileFullName = lstDtFileFullName;
            m_lstDtAssignedRelativeFileName = lstDtAssignedRelativeFileName;

        }
        public BasicStatisticsInfo BasicStatisticsInfo
        {
            get { return m_udtBasicStatisticsInfo; }
            set { m_udtBasicStatisticsInfo = value; }
        }

        public ReportEventInfo ReportEventInfo
        {
            get{ return m_udtReportEventInfo; }
            set { m_udtReportEventInfo = value; }
        }

        public List<ProblemFile> ProblemFiles
        {
            get { return m_lstProblemFile; }
            set { m_lstProblemFile = value; }
        }

        public Dictionary<string, ReportCellsiteInfo> dicRegionToCellsiteInfo
        {
            get { return m_dicRegionToCellsiteInfo; }
            set { m_dicRegionToCellsiteInfo = value; }
        }

        public bool CreateReportInfo(List<string> lstStatisticsAttribute, List<StatisticsType> lstStatisticsTypes)
        {
            // The factory is chosen from the technology ID and passed into each Statistics call,
            // so one technology governs every section.
            AbstractReportFactory udtReportFactory = ReportFactories.CreateReportFactory(m_intTechnologyID);

            // Statistics FileInfo
            m_udtReportFileInfo.Statistics(m_lstDtAssignedRelativeFileName);

            // Statistics BasicReportInfo and ReportKpiInfo
            using (DataTable dtTabular = Function.GetCsvDriveTestData(m_intTechnologyID, m_lstDtFileFullName, lstStatisticsAttribute))
            {
                // One table serves both the basic and the KPI statistics, so the CSV data is read
                // once and disposed after both are done.
                m_udtBasicStatisticsInfo.Statistics(dtTabular, udtReportFactory);
                m_udtReportKpiInfo.Statistics(dtTabular, lstStatisticsAttribute, lstStatisticsTypes, udtReportFactory);
            }

            // Statistics ReportEventInfo
            using (DataTable dtTabular = 
                Function.GetEventData(Function.GetEventFileFullNames(m_lstDtFileFullName)))
            {
                // The event table is disposed as soon as the event statistics have been computed
                // from it.
                m_udtReportEventInfo.Statistics(dtTabular, udtReportFactory);
            }

            // Always returns true, so failures reach the caller only as exceptions from the calls
            // above.
            return true;
        }
    }
}
