/*
 * Gathers summary facts about a set of drive-test files. Statistics first maps the given relative
 * file names to device IDs with one database query, then loads a DriveTestFile from the server for
 * each ID. It then derives the overall test time span, the summed test duration, and the distinct
 * region names, test modes and IMSI numbers. Every result adds to the existing fields without
 * resetting them, so a second Statistics call adds to the earlier totals and lists.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Dalmelor.Torterio.Framework.Services.Reference.DbCommandServiceReference;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Framework.Db;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// A Handle The Search Report File
    /// </summary>
    internal class ReportFileInfo
    {
        /// <summary>
        /// The start begins at MaxValue and the end at MinValue, so the first file always replaces
        /// both. With no files they keep these sentinel values.
        /// </summary>
        private DateTime m_dtmStartingTestTime = DateTime.MaxValue;
        private DateTime m_dtmEndingTestTime = DateTime.MinValue;
        private TimeSpan m_tmpTestTimeLength = TimeSpan.Zero;
        private List<string> m_lstRegionName = new List<string>();
        private List<string> m_lstIMSINumber = new List<string>();
        private List<string> m_lstTestMode = new List<string>();
        private List<DriveTestFile> m_lstDriveTestFile = new List<DriveTestFile>();

        #region Default Constructor
        public ReportFileInfo()
            : base()
        {
        }
        #endregion

        #region Region Call
        public List<DriveTestFile> ReportFileInfos
        {
            get { return m_lstDriveTestFile; }
        }

        public DateTime StartingTestTime
        {
            get { return m_dtmStartingTestTime; }
        }

        public DateTime EndingTestTime
        {
            get { return m_dtmEndingTestTime; }
        }

        public TimeSpan TestTimeLength
        {
            get { return m_tmpTestTimeLength; }
        }

        public List<string> RegionNames
        {
            get { return m_lstRegionName; }
        }

        public List<string> IMSINumbers
        {
            get { return m_lstIMSINumber; }
        }

        public List<string> TestModes
        {
            get { return m_lstTestMode; }
        }

        public void Statistics(List<string> lstDtAssignedRelativeFileName)
        {
            // The drive-test list has to be filled first, because every analysis step below reads
            // it.
            GetAllDriveTestFiles(lstDtAssignedRelativeFileName, ref m_lstDriveTestFile);
            AnalyseTestTime(m_lstDriveTestFile);
            AnalyseRegionInfo(m_lstDriveTestFile);
            AnalyseTestMode(m_lstDriveTestFile);
            AnalyseIMSI(m_lstDriveTestFile);
        }
        #endregion

        #region Common Function
        /// <summary>
        /// The list is passed by ref, but the method only appends to the list it receives.
        /// </summary>
        private void GetAllDriveTestFiles(List<string> lstDtAssignedRelativeFileName, ref List<DriveTestFile> lstDriveTestFile)
        {
            DriveTestFile udtDriveTestFile;
            foreach (int intDeviceID in GetDeviceIDsFromDtFiles(lstDtAssignedRelativeFileName))
            {
                udtDriveTestFile = new DriveTestFile();
                udtDriveTestFile.LoadFromServer(intDeviceID);
                lstDriveTestFile.Add(udtDriveTestFile);
            }
        }

        private void AnalyseTestTime(List<DriveTestFile> lstDriveTestFile)
        {
            foreach (DriveTestFile udtDriveTestFile in lstDriveTestFile)
            {
                if (m_dtmStartingTestTime > udtDriveTestFile.BeginTestTime)
                {
                    m_dtmStartingTestTime = udtDriveTestFile.BeginTestTime;
                }

                if (m_dtmEndingTestTime < udtDriveTestFile.EndTestTime)
                {
                    m_dtmEndingTestTime = udtDriveTestFile.EndTestTime;
                }

                // The total adds each file's own duration, so overlaps count twice. For
                // 10:00–10:30 and 10:15–11:00, the span is 10:00 to 11:00 but the length is 75
                // minutes.
                m_tmpTestTimeLength += udtDriveTestFile.EndTestTime.Subtract(udtDriveTestFile.BeginTestTime);
            }
        }

        private void AnalyseTestMode(List<DriveTestFile> lstDriveTestFile)
        {
            foreach (DriveTestFile udtDriveTestFile in lstDriveTestFile)
            {
                // Distinct values are kept in order of first appearance, using List.Contains.
                if (!m_lstTestMode.Contains(udtDriveTestFile.TestMode))
                {
                    m_lstTestMode.Add(udtDriveTestFile.TestMode);
                }
            }
        }

        private void AnalyseIMSI(List<DriveTestFile> lstDriveTestFile)
        {
            foreach (DriveTestFile udtDriveTestFile in lstDriveTestFile)
            {
                if (!m_lstIMSINumber.Contains(udtDriveTestFile.IMSINumber))
                {
                    m_lstIMSINumber.Add(udtDriveTestFile.IMSINumber);
                }
            }
        }

        private void AnalyseRegionInfo(List<DriveTestFile> lstDriveTestFile)
        {
            foreach (DriveTestFile udtDriveTestFile in lstDriveTestFile)
            {
                if (!m_lstRegionName.Contains(udtDriveTestFile.RegionName))
                {
                    m_lstRegionName.Add(udtDriveTestFile.RegionName);
                }
            }
        }

        private List<int> GetDeviceIDsFromDtFiles(List<string> lstDtAssignedRelativeCsvFileName)
        {
            List<int> lstDeviceID = new List<int>();
            // An empty or null list returns before any query, so the filter builder below never
            // sees zero names from here.
            if (lstDtAssignedRelativeCsvFileName == null || lstDtAssignedRelativeCsvFileName.Count == 0)
            {
                return lstDeviceID;
            }

            using (IDbCommandService udtDbCommandService = DbCommandServiceFactory.Create())
            {
                using (DataTable dtbInfoData = (DataTable)udtDbCommandService.ExecuteQuerySQL(
                    (WrappedString)string.Format(MySql.SELECT_DeviceID_FROM_DriveTestDeviceInfo, CreateFilterByFileName(lstDtAssignedRelativeCsvFileName))))
                {
                    // A null result gives an empty list.
                    if (dtbInfoData == null)
                    {
                        return lstDeviceID;
                    }
                    foreach (DataRow drTemp in dtbInfoData.Rows)
                    {
                        // DBNull IDs are skipped, and an ID repeated across rows is added only
                        // once.
                        if (!(drTemp["DeviceID"] is DBNull) &&
                            !(lstDeviceID.Contains(Convert.ToInt32(drTemp["DeviceID"]))))
                        {
                            lstDeviceID.Add(Convert.ToInt32(drTemp["DeviceID"]));
                        }
                    }
                }
            }

            return lstDeviceID;
        }

        /// <summary>
        /// Builds a comma-separated list of single-quoted names for the query's format placeholder.
        /// Embedded quotes are doubled and null names become ''. For example, ["a.csv", "o'b.csv"]
        /// gives 'a.csv','o''b.csv'.
        /// </summary>
        private string CreateFilterByFileName(List<string> lstDtAssignedRelativeCsvFileName)
        {
            if (lstDtAssignedRelativeCsvFileName.Count == 0)
            {
                return "";
            }
            StringBuilder stbFilter = new StringBuilder();
            for (int intIndex = 0; intIndex < lstDtAssignedRelativeCsvFileName.Count; intIndex++)
            {
                stbFilter.Append(",'").Append((lstDtAssignedRelativeCsvFileName[intIndex] ?? "").Replace("'", "''")).Append("'");
            }
            // Each name was written with a leading comma, so Substring(1) drops only the first
            // one.
            return stbFilter.ToString().Substring(1);
        }
        #endregion
    }
}
