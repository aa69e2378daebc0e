/*
 * Loads one drive-test record from the server by ID through the database command service and
 * exposes its columns as read-only properties. LoadFromServer fills every field from the first row
 * returned and reports success as a bool. Until it succeeds, the properties return empty strings,
 * zeros, or ConditionConst.Min_DataTime.
 */
using System;
using System.Data;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Framework.Db;
using Dalmelor.Torterio.Framework.Services.Reference.DbCommandServiceReference;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// Log文件。
    /// </summary>
    class DriveTestFile
    {
        #region Method

        /// <summary>
        /// 从服务器中根据文件ID，取得某个Log文件的信息。
        /// </summary>
        /// <param name="intDeviceID">Log文件ID。</param>
        public bool LoadFromServer(int intDeviceID)
        {
            // Any failure returns false: creating the service, running the query, a missing
            // column, or a DBNull passed to an int, double or DateTime conversion. Fields set
            // before the failing one keep their new values.
            try
            {
                // The using block disposes the service even when the query or a conversion throws.
                using (IDbCommandService dbCommandService = DbCommandServiceFactory.Create())
                {
                    // The integer intDeviceID is put into the SQL template from MySql, and the
                    // result is cast to DataTable and disposed with the block.
                    using (DataTable dtDriveTest = ((DataTable)dbCommandService.ExecuteQuerySQL((WrappedString)String.Format(MySql.SELECT_All_From_T_DriveTest, intDeviceID))))
                    {
                        // No row returns false and leaves every field at its default.
                        if (dtDriveTest == null || dtDriveTest.Rows.Count == 0)
                        {
                            return false;
                        }

                        // Only the first row is read, even if the query returns more than one.
                        m_strOriginalFileName = Convert.ToString(dtDriveTest.Rows[0]["OriginalFileName"]);
                        m_strAssignedFileName = Convert.ToString(dtDriveTest.Rows[0]["ParseFileName"]);
                        m_intTechnologyID = Convert.ToInt32(dtDriveTest.Rows[0]["TestTechnologyID"]);
                        m_strTechnologyName = Convert.ToString(dtDriveTest.Rows[0]["TechnologyName"]);
                        m_strRegionName = Convert.ToString(dtDriveTest.Rows[0]["LocationName"]);
                        // The stored size is multiplied by ConditionConst.File_Length_Multiplier,
                        // so FileLength is in whatever unit that factor gives, not the raw column
                        // value.
                        m_dblFileLength = Convert.ToDouble(dtDriveTest.Rows[0]["FileSize"]) * ConditionConst.File_Length_Multiplier;
                        m_strIMSINumber = Convert.ToString(dtDriveTest.Rows[0]["IMSINumber"]);
                        // Convert.ToDateTime throws on DBNull, which sends a missing test time to
                        // the catch block and the method returns false.
                        m_dtmBeginTest = Convert.ToDateTime(dtDriveTest.Rows[0]["BeginTestTime"]);
                        m_dtmEndTest = Convert.ToDateTime(dtDriveTest.Rows[0]["EndTestTime"]);
                        m_strDeviceName = Convert.ToString(dtDriveTest.Rows[0]["DeviceName"]);
                        m_strUploaderName = Convert.ToString(dtDriveTest.Rows[0]["UserName"]);
                        m_strTestMode = Convert.ToString(dtDriveTest.Rows[0]["TestModeName"]);
                        m_strServiceOption = Convert.ToString(dtDriveTest.Rows[0]["ServiceOptionName"]);

                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// 原始文件名。
        /// </summary>
        public string OriginalFileName
        {
            // These properties have no setters, so LoadFromServer is the only way to change the
            // values.
            get { return m_strOriginalFileName; }
        }

        /// <summary>
        /// 分单后的文件名。
        /// </summary>
        public string AssignedFileName
        {
            get { return m_strAssignedFileName; }
        }

        /// <summary>
        /// 制式名。
        /// </summary>
        public string TechnologyName
        {
            get { return m_strTechnologyName; }
        }

        /// <summary>
        /// 制式ID。
        /// </summary>
        public int TechnologyID
        {
            get { return m_intTechnologyID; }
        }

        /// <summary>
        /// 地点名。
        /// </summary>
        public string RegionName
        {
            get { return m_strRegionName; }
        }

        /// <summary>
        /// 文件长度。
        /// </summary>
        public double FileLength
        {
            get { return m_dblFileLength; }
        }

        /// <summary>
        /// IMSI号。
        /// </summary>
        public string IMSINumber
        {
            get { return m_strIMSINumber; }
        }

        /// <summary>
        /// 开始测试时间。
        /// </summary>
        public DateTime BeginTestTime
        {
            get { return m_dtmBeginTest; }
        }

        /// <summary>
        /// 结束测试时间。
        /// </summary>
        public DateTime EndTestTime
        {
            get { return m_dtmEndTest; }
        }

        /// <summary>
        /// 测试设备名。
        /// </summary>
        public string DeviceName
        {
            get { return m_strDeviceName; }
        }

        /// <summary>
        /// 上传者名。
        /// </summary>
        public string UploaderName
        {
            get { return m_strUploaderName; }
        }

        /// <summary>
        /// 模式。
        /// </summary>
        public string TestMode
        {
            get { return m_strTestMode; }
        }

        /// <summary>
        /// 服务类型。
        /// </summary>
        public string ServiceOption
        {
            get { return m_strServiceOption; }
        }
        #endregion

        #region Data Members

        private string m_strOriginalFileName = "";
        private string m_strAssignedFileName = "";
        private string m_strTechnologyName = "";
        private int m_intTechnologyID = 0;
        private string m_strRegionName = "";
        private double m_dblFileLength = 0;
        private string m_strIMSINumber = "";
        /// <summary>
        /// Both times stay at this minimum until a successful load replaces them.
        /// </summary>
        private DateTime m_dtmBeginTest = ConditionConst.Min_DataTime;
        private DateTime m_dtmEndTest = ConditionConst.Min_DataTime;
        private string m_strDeviceName = "";
        private string m_strUploaderName = "";
        private string m_strTestMode = "";
        private string m_strServiceOption = "";
        #endregion
    }
}
