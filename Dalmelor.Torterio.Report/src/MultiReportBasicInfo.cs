/*
 * Gathers the basic facts for a batch report over several drive-test files and builds a
 * file-information table from them. Values come either from XML nodes or from the database.
 * LoadBasicData reads summary attributes and LoadFileInfo builds one row per file node. LoadData
 * runs one query per device id and reads row 0 for single values. Both table loaders fill the
 * parallel lists m_lstRowHeader and m_lstTableData and call GenerateColHeader, whose eleven column
 * names line up with the eleven cells each row gets. Totals and lists are never reset, so a second
 * load adds onto the first.
 */
using System;
using System.Collections.Generic;

using Dalmelor.Torterio.Framework;
using Dalmelor.Torterio.Framework.Db;
using Dalmelor.Torterio.Framework.Services;
using Dalmelor.Torterio.Framework.Services.Reference.DbCommandServiceReference;
using Dalmelor.Torterio.Utility;
using Dalmelor.Torterio.Dtms.Common;
using Dalmelor.Torterio.Dtms.Common.Statistics;

using System.Data;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 批量报表基本信息
    /// </summary>
    public class MultiReportBasicInfo
    {
        #region 数据成员

        public string m_strRegionName = "";                                                 // 区域名称

        /// <summary>
        /// Starts as "-" while the other texts start empty, so a scale that was never loaded still
        /// shows a placeholder.
        /// </summary>
        public string m_strNetScale = "-";                                                  // 网络规模

        public string m_strTestDateTime = "";                                               // 测试时间

        public string m_strTestDevice = "";                                                 // 测试机

        public string m_strIMSI = "";                                                       // IMSI

        public string m_strTestMode = "";                                                   // 测试模式

        //汇总表
        public string m_strFileSize = "";                                                   // 文件大小

        /// <summary>
        /// Running total that both loaders add to and never reset. LoadFileInfo adds each size
        /// attribute as given, while LoadData adds FileSize divided by 1024000.
        /// </summary>
        public double m_dblTotalFileSize = 0;                                               // 文件总大小

        public int    m_intFileCout = 0;                                                   // 总文件数

        /// <summary>
        /// Total hours, summed in LoadData from each device's end time minus its begin time.
        /// </summary>
        public double m_dblTestTime = 0;                                                    // 测试时长

        /// <summary>
        /// Only the last processed file's name survives, since each loop pass overwrites it.
        /// </summary>
        public string m_strOrginalFileName = "";                                            // 测试文件名

        public string m_strParseFileName = "";

        /// <summary>
        /// Defaults to 1 and is overwritten from TestTechnologyID for each device that LoadData
        /// finds.
        /// </summary>
        public int    m_intTechID = 1;

        public string m_strTechName = "";

        public string m_strUpLoadUserName = "";

        public string m_strServiceOption = "";

        /// <summary>
        /// One header per data row, added in step with m_lstTableData. The value is the zero-based
        /// loop index as text.
        /// </summary>
        public List<string> m_lstRowHeader = new List<string>();                            // 行标题

        public List<string> m_lstColHeader = new List<string>();                            // 列标题

        /// <summary>
        /// Each inner list is one row of eleven cells in GenerateColHeader order.
        /// </summary>
        public List<List<string>> m_lstTableData = new List<List<string>>();               // 具体值
        #endregion


        /// <summary>
        /// 加载基本数据
        /// </summary>
        /// <param name="udtXmlNodeAdopter"></param>
        public void LoadBasicData(XmlNodeAdopter udtXmlNodeAdopter)
        {
            // A null adapter leaves every field as it was. A missing attribute becomes "-", except
            // the uploader, which becomes empty.
            if (null == udtXmlNodeAdopter)
            {
                return;
            }
            m_strRegionName       = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_REGION_NAME, "-");                                                      //区域名称

            m_strNetScale         = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_NETWORK_SCALE_Name, "-");                                                //网络规模

            m_strTestDateTime     = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_TESTTIMERANGE_NAME, "-");                                                // 测试时间

            m_strTestDevice       = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_TEST_DEVICE_NAME, "-");                                                  //测试机

            m_strIMSI             = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_TEST_IMSI_NAME, "-");                                                    //IMSI

            m_strTestMode         = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_TEST__MODE_NAME, "-");                                                   //测试模式
            m_strUpLoadUserName   = udtXmlNodeAdopter.GetAttribute(StatisticsResultNodeInfo.REPORT_INFO_UPLOADER_NAME, "");
        }

        /// <summary>
        /// 读取文件相关属性
        /// </summary>
        /// <param name="lstFileInfoNodeAdopter"></param>
        public void LoadFileInfo(List<XmlNodeAdopter> lstFileInfoNodeAdopter)
        {
            if (null == lstFileInfoNodeAdopter)
            {
                return;
            }
            for (int i = 0; i < lstFileInfoNodeAdopter.Count; i++)
            {
                m_dblTotalFileSize += Convert.ToDouble(lstFileInfoNodeAdopter[i].GetAttribute(StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_FILESIZE_Name, "0"));

                m_strOrginalFileName  = lstFileInfoNodeAdopter[i].GetAttribute(StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_FILENAME_Name,"");

                // Set on every pass to the list size. An empty list skips the loop and leaves the
                // previous count in place.
                m_intFileCout = lstFileInfoNodeAdopter.Count;


                // Cells follow GenerateColHeader order: one-based serial, file name, region, size,
                // IMSI, test time, device, uploader, test mode, service, technology.
                List<string> lstTemp = new List<string>();
                lstTemp.Add((i + 1).ToString());
                lstTemp.Add(lstFileInfoNodeAdopter[i].GetAttribute(StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_FILENAME_Name,
                    ""));
                lstTemp.Add(lstFileInfoNodeAdopter[i].GetAttribute(
                    StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_REGION_Name, ""));

                // Size is shown with two decimals plus "MB"; for example, "3.5" becomes "3.50MB",
                // and a missing attribute falls back to "0" and shows "0.00MB".
                lstTemp.Add(
                    Convert.ToDouble(
                        lstFileInfoNodeAdopter[i].GetAttribute(StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_FILESIZE_Name
                        , "0")).ToString("f2") + "MB");
                lstTemp.Add(lstFileInfoNodeAdopter[i].GetAttribute(StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_IMSI_NAME, ""));
                lstTemp.Add(lstFileInfoNodeAdopter[i].GetAttribute(StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_TESTTIME_Name, ""));
                lstTemp.Add(lstFileInfoNodeAdopter[i].GetAttribute(StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_DEVICE_Name, ""));
                lstTemp.Add(lstFileInfoNodeAdopter[i].GetAttribute(StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_UPLOADER_Name, ""));
                lstTemp.Add(lstFileInfoNodeAdopter[i].GetAttribute(StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_TESTMODE_Name, ""));
                lstTemp.Add(lstFileInfoNodeAdopter[i].GetAttribute(StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_SERVICE_Name, ""));
                lstTemp.Add(lstFileInfoNodeAdopter[i].GetAttribute(StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_TECHNOLOGY_Name, ""));
                
                

                m_lstTableData.Add(lstTemp);
                // The row header is zero-based while the Sn cell is one-based, so the first file
                // gets header "0" and Sn "1".
                m_lstRowHeader.Add(Convert.ToString(i));
            }
            // Headers are appended after the rows here, whereas LoadData appends them before its
            // loop. Each call adds eleven more names, so the header list matches the row width
            // only after a single load.
            GenerateColHeader();
        }

        /// <summary>
        /// 载入基本数据
        /// </summary>
        public void LoadData(List<Int32> lstDeviceID)
        {

            // Any exception from the queries or conversions is caught below, logged and written to
            // the console. Fields and rows already set stay as they are, and the method returns
            // normally.
            try
            {
                //遍历所有输入
                List<string> lstDevice = new List<string>();
                // Distinct device names and IMSIs, kept in first-seen order and later joined into
                // comma-separated lists.
                List<string> lstIMSI = new List<string>();
                // The 1900-1-1 midnight value marks a time not yet set. If no device returns rows,
                // both times keep this value and the final range text shows them.
                DateTime dtmBeginTestTime = DateTime.Parse("1900-1-1 00:00:00");
                DateTime dtmEndTestTime = DateTime.Parse("1900-1-1 00:00:00");
                GenerateColHeader();

                for (int i = 0; i < lstDeviceID.Count; i++)
                {
                    // Each device id gets its own command service and result table, and both are
                    // disposed at the end of that pass.
                    using (IDbCommandService udtDbCommandService = DbCommandServiceFactory.Create())
                    {
                        // The id fills both {0} placeholders of the query. The query joins device,
                        // file, user, test mode, technology and service option data with the
                        // location name, so one device can yield several rows.
                        using(DataTable dttQueryResult  = (DataTable)udtDbCommandService.ExecuteQuerySQL((WrappedString)String.Format(MySql.SELECT_All_From_T_DriveTest, lstDeviceID[i])))
                        {
                            if (dttQueryResult == null)
                            {
                                // A null table returns from the whole method. That skips the
                                // remaining device ids and the file count, date range, device and
                                // IMSI summaries after the loop.
                                return;
                            }
                            if (dttQueryResult.Rows.Count < 1)
                            {
                                // A device with no rows adds no table row, yet its index still
                                // advances Sn and it still counts toward m_intFileCout. For
                                // example, ids 7, 8, 9 with 8 empty give Sn 1 and 3 and a count of
                                // 3.
                                continue;
                            }

                            List<string> lstTemp = new List<string>();
                            lstTemp.Add(Convert.ToString(i + 1)); //Sn
                            
                            // Single-valued fields are read from row 0 only. Like the fields
                            // below, the region name is overwritten for each device, so the last
                            // device found wins.
                            m_strRegionName = Convert.ToString(dttQueryResult.Rows[0]["LocationName"]);
                            //区间时间取最早开始时间和最晚结束时间

                            if (dtmBeginTestTime == DateTime.Parse("1900-1-1 00:00:00"))
                            {
                                // The first device found replaces the marker; the comparison after
                                // it then sees equal values and changes nothing.
                                dtmBeginTestTime = Convert.ToDateTime(dttQueryResult.Rows[0]["BeginTestTime"]);
                            }
                            // Keeps the earliest begin time and, below, the latest end time. For
                            // example, begins of 08:00 then 07:30 and ends of 09:00 then 10:15
                            // give the range 07:30 - 10:15.
                            if (dtmBeginTestTime > Convert.ToDateTime(dttQueryResult.Rows[0]["BeginTestTime"]))
                            {
                                dtmBeginTestTime = Convert.ToDateTime(dttQueryResult.Rows[0]["BeginTestTime"]);
                            }
                            if (dtmEndTestTime == DateTime.Parse("1900-1-1 00:00:00"))
                            {
                                dtmEndTestTime = Convert.ToDateTime(dttQueryResult.Rows[0]["EndTestTime"]);
                            }
                            if (dtmEndTestTime < Convert.ToDateTime(dttQueryResult.Rows[0]["EndTestTime"]))
                            {
                                dtmEndTestTime = Convert.ToDateTime(dttQueryResult.Rows[0]["EndTestTime"]);
                            }
                            //生成IMSI列表
                            if (!lstIMSI.Contains(Convert.ToString(dttQueryResult.Rows[0]["IMSINumber"])))
                            {
                                lstIMSI.Add(Convert.ToString(dttQueryResult.Rows[0]["IMSINumber"]));
                            }
                            //生成测试机列表
                            if (!lstDevice.Contains(Convert.ToString(dttQueryResult.Rows[0]["DeviceName"])))
                            {
                                lstDevice.Add(Convert.ToString(dttQueryResult.Rows[0]["DeviceName"]));
                            }
                            //文件大小
                            m_strFileSize = (Convert.ToDouble(dttQueryResult.Rows[0]["FileSize"]) / 1024000).ToString("F3");
                            // Bytes are divided by 1024000 for both the cell text and the running
                            // total, so 2048000 shows "2.000" and adds 2.0. The hour total just
                            // below likewise adds each device's own span: 08:00 to 09:30 adds 1.5,
                            // and overlapping devices are each counted in full.
                            m_dblTotalFileSize += Convert.ToDouble(dttQueryResult.Rows[0]["FileSize"]) / 1024000;

                            //测试文件名称
                            m_strOrginalFileName = Convert.ToString(dttQueryResult.Rows[0]["OriginalFileName"]);
                            //测试时长
                            m_dblTestTime += (Convert.ToDateTime(dttQueryResult.Rows[0]["EndTestTime"]) - Convert.ToDateTime(dttQueryResult.Rows[0]["BeginTestTime"])).TotalHours;
                            //解码文件名称
                            m_strParseFileName = Convert.ToString(dttQueryResult.Rows[0]["ParseFileName"]);
                            m_intTechID = Convert.ToInt32(dttQueryResult.Rows[0]["TestTechnologyID"]);
                            m_strTechName = Convert.ToString(dttQueryResult.Rows[0]["TechnologyName"]);
                            //上传人名称
                            m_strUpLoadUserName = Convert.ToString(dttQueryResult.Rows[0]["UserName"]);
                            //测试模式
                            m_strTestMode = GetTestModes(dttQueryResult);
                            //测试业务
                            m_strServiceOption = GetServiceOptions(dttQueryResult);
                            //添加基本信息
                            lstTemp.Add(m_strOrginalFileName);
                            // These cells reuse the fields set above, which keep the last device's
                            // values after the loop. Mode and service come from all rows as
                            // distinct values, each followed by a space.
                            lstTemp.Add(m_strRegionName);
                            lstTemp.Add(m_strFileSize + "MB");
                            //IMSI
                            lstTemp.Add(Convert.ToString(dttQueryResult.Rows[0]["IMSINumber"]));
                            //测试时间
                            lstTemp.Add(Convert.ToString(dttQueryResult.Rows[0]["BeginTestTime"]) + "-" + Convert.ToString(dttQueryResult.Rows[0]["EndTestTime"]));
                            //测试设备
                            lstTemp.Add(Convert.ToString(dttQueryResult.Rows[0]["DeviceName"]));
                            //上传人
                            lstTemp.Add(m_strUpLoadUserName);
                            //测试模式
                            lstTemp.Add(m_strTestMode);
                            //业务类型
                            lstTemp.Add(m_strServiceOption);
                            //技术类型
                            lstTemp.Add(m_strTechName);

                            m_lstTableData.Add(lstTemp);
                            // Same zero-based header as LoadFileInfo. A skipped device leaves a
                            // gap, so headers can read "0", "2".
                            m_lstRowHeader.Add(Convert.ToString(i));
                            LogConsole.WriteInfo("Load BasicData Succeed");
                        }
                    }
                }
                //文件个数
                m_intFileCout = lstDeviceID.Count;
                //区间时间
                m_strTestDateTime = Convert.ToString(dtmBeginTestTime) + " - " + Convert.ToString(dtmEndTestTime);
                //测试机

                for (int i = 0; i < lstDevice.Count; i++)
                {
                    // Appends to whatever m_strTestDevice already holds, so a value set earlier,
                    // for example by LoadBasicData, ends up in front of the list. The trailing
                    // comma is then cut off, so "A,B," becomes "A,B".
                    m_strTestDevice = m_strTestDevice + lstDevice[i] + ",";
                }
                // The length check skips the cut when the text is empty, where LastIndexOf would
                // return -1 and Substring(0, -1) would throw.
                if (m_strTestDevice.Length > 0)
                {
                    m_strTestDevice = m_strTestDevice.Substring(0, m_strTestDevice.LastIndexOf(','));
                }

                //IMSI
                for (int i = 0; i < lstIMSI.Count; i++)
                {
                    // Same join and trailing-comma cut as the device list, also appending to any
                    // earlier value.
                    m_strIMSI = m_strIMSI + lstIMSI[i] + ",";
                }
                if (m_strIMSI.Length > 0)
                {
                    m_strIMSI = m_strIMSI.Substring(0, m_strIMSI.LastIndexOf(','));
                }
            }
            catch (Exception e)
            {
                // The full exception text goes to the log; besides the log and the console,
                // callers get no sign of failure.
                LogConsole.WriteError("Load BasicData Error:" + e.ToString());
                Console.Write("Error:{0}", e);
            }
        }
        #region 私有方法

        /// <summary>
        /// Adds the eleven column names on each call without clearing the list. Both loaders fill
        /// their cells in this order, so changing one side means changing the other.
        /// </summary>
        private void GenerateColHeader()
        {
            m_lstColHeader.Add("Sn");
            m_lstColHeader.Add("FileName");
            m_lstColHeader.Add("RegionName");
            m_lstColHeader.Add("FileSize");
            m_lstColHeader.Add("IMSI");
            m_lstColHeader.Add("TestTime");
            m_lstColHeader.Add("TestDevice");
            m_lstColHeader.Add("Uploader");
            m_lstColHeader.Add("TestMode");
            m_lstColHeader.Add("Service");
            m_lstColHeader.Add("Technology");
        }

        /// <summary>
        /// 按筛选条件筛选解码文件信息，读取文件信息
        /// </summary>
        /// <param name="strSql">筛选条件</param>
        /// <returns></returns>
        private DataTable GetDriveTestFileInfoByFilter(string strSql)
        {
            // Runs the given SQL text as-is and returns the result table. Only the service is
            // disposed here; the table goes to the caller.
            using ( IDbCommandService udtDbCommandService = DbCommandServiceFactory.Create())
            {
                return (DataTable )udtDbCommandService.ExecuteQuerySQL((WrappedString)strSql);
            }
        }

        /// <summary>
        /// 获取测试模式
        /// </summary>
        /// <param name="dttDataTable"></param>
        /// <returns></returns>
        private string GetTestModes(DataTable dttDataTable)
        {
            // Collects distinct TestModeName values from every row in first-seen order and joins
            // them, each followed by a space. For example, rows A, B, A give "A B ", and an empty
            // table gives an empty string.
            List<string> lstVal = new List<string>();
            string strVal = "";
            for (int i = 0; i < dttDataTable.Rows.Count; i++)
            {
                string strTemp = Convert.ToString(dttDataTable.Rows[i]["TestModeName"]);
                if(!lstVal.Contains(strTemp))
                {
                    lstVal.Add(strTemp);
                }
            }
            for (int i = 0; i < lstVal.Count; i++)
            {
                strVal = strVal+lstVal[i]+" ";
            }
            return strVal;
        }

        /// <summary>
        /// 获取测试业务
        /// </summary>
        /// <param name="dttDataTable"></param>
        /// <returns></returns>
        private string GetServiceOptions(DataTable dttDataTable)
        {
            // Same distinct join as GetTestModes, over ServiceOptionName.
            List<string> lstVal = new List<string>();
            string strVal = "";
            for (int i = 0; i < dttDataTable.Rows.Count; i++)
            {
                string strTemp = Convert.ToString(dttDataTable.Rows[i]["ServiceOptionName"]);
                if (!lstVal.Contains(strTemp))
                {
                    lstVal.Add(strTemp);
                }
            }
            for (int i = 0; i < lstVal.Count; i++)
            {
                strVal = strVal + lstVal[i] + " ";
            }
            return strVal;
        }
        #endregion

    }
}
