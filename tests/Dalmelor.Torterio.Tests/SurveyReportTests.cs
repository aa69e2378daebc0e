/*
 * Checks the survey report module from its inputs to its outputs: the Excel workbooks of the
 * event, survey and comparison reports, the problem XML, and the HTML mail body with its mail
 * info. Survey results are built in two ways. Survey, SurveyA and SurveyB assemble them by hand
 * from tables and XML, while FileSurvey lets the producer read CSV lines such as m_aryRoute. Every
 * asserted figure is worked from a handful of rows. Workbooks are read back through NPOI into a
 * cell map keyed by Excel cell name. The mail test edits two shipped configuration files and adds
 * database rows, and restores both in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Dalmelor.Torterio.Dtms.Common;
using Dalmelor.Torterio.Dtms.Common.Statistics;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Framework.Db;
using Dalmelor.Torterio.Framework.Services.Reference.DbCommandServiceReference;
using Dalmelor.Torterio.Report;
using Dalmelor.Torterio.Utility;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;
using Worksheet = Microsoft.Office.Interop.Excel.Worksheet;

using static Dalmelor.Torterio.Tests.TestSupport;

namespace Dalmelor.Torterio.Tests
{
    /// <summary>
    /// R7 survey report, R8 call-event report, R9 survey mail body and mail info, R10 problem-content file,
    /// R11 comparison of two survey reports.
    /// </summary>
    public class SurveyReportTests
    {
        /// <summary>
        /// An event table read with Event_Schema.xml; each row is (EventType, CallType).
        /// </summary>
        private static DataTable EventTable(params object[] aryRows)
        {
            DataTable dtbEvent = new DataTable();
            dtbEvent.ReadXmlSchema(PathReadonly.m_strEvent_SchemaFileName);
            // Arguments come in pairs, so aryRows must have an even length. The enum is cast to
            // its integer value for the EventType column.
            for (int i = 0; i < aryRows.Length; i += 2)
            {
                dtbEvent.Rows.Add((int)(EventType)aryRows[i], aryRows[i + 1]);
            }
            return dtbEvent;
        }

        /// <summary>
        /// Sheet cells as text keyed "A1", "B3"...
        /// </summary>
        private static Dictionary<string, string> ReadSheet(string strFile, string strSheet)
        {
            Dictionary<string, string> dicCell = new Dictionary<string, string>();
            using (FileStream stmFile = File.OpenRead(strFile))
            {
                // GetSheet gives null for an unknown sheet name, and the empty map is returned in
                // that case.
                ISheet udtSheet = new HSSFWorkbook(stmFile).GetSheet(strSheet);
                if (null == udtSheet)
                {
                    return dicCell;
                }
                foreach (IRow udtRow in udtSheet)
                {
                    foreach (ICell udtCell in udtRow.Cells)
                    {
                        // The letter is 'A' plus the column index, so only columns A to Z map
                        // correctly. NPOI rows count from 0, hence the + 1: column 1 of row 2
                        // becomes "B3".
                        dicCell[(char)('A' + udtCell.ColumnIndex) + (udtRow.RowNum + 1).ToString()] = udtCell.ToString();
                    }
                }
            }
            return dicCell;
        }

        /// <summary>
        /// Column B of the row whose column A holds the name (the header block of a report sheet).
        /// </summary>
        private static string Header(Dictionary<string, string> dicCell, string strName)
        {
            // First throws if no cell in column A holds the name. A match at "A7" reads "B7", and
            // a blank B cell throws KeyNotFoundException because only present cells are in the
            // map.
            string strKey = dicCell.First(kv => kv.Key[0] == 'A' && kv.Value == strName).Key;
            return dicCell["B" + strKey.Substring(1)];
        }

        /// <summary>
        /// One survey result built as the table path of MultiReportDataProducer builds it: drive-test
        /// rows (RX Power, TX Power, Strongest Ec/Io, F-FCH FER), call events and the file list.
        /// </summary>
        private static MultiReportDataStruct Survey(string strRegion, double[][] aryRoute, DataTable dtbEvent, params string[] aryFile)
        {
            DataTable dtbRoute = new DataTable();
            foreach (string strColumn in new[] { "RX Power", "TX Power", "Strongest Ec/Io", "F-FCH FER" })
            {
                dtbRoute.Columns.Add(strColumn, typeof(double));
            }
            foreach (double[] aryValue in aryRoute)
            {
                // Each array is one row of values in the four-column order above.
                dtbRoute.Rows.Add(aryValue.Cast<object>().ToArray());
            }

            XmlDocument xmlStatistics = new XmlDocument();
            // The attribute names come from StatisticsResultNodeInfo, so the XML has the shape
            // MultiReportBasicInfo reads. Each listed file gets a size of 1.5.
            xmlStatistics.LoadXml("<StatisticsResult><BasicInfo " + StatisticsResultNodeInfo.REPORT_INFO_REGION_NAME + "='" + strRegion + "' "
                + StatisticsResultNodeInfo.REPORT_INFO_TEST_DEVICE_NAME + "='UE-1' " + StatisticsResultNodeInfo.REPORT_INFO_TEST__MODE_NAME + "='Voice'/><FileList>"
                + string.Concat(aryFile.Select(f => "<File " + StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_FILENAME_Name + "='" + f + "' "
                + StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_FILESIZE_Name + "='1.5'/>")) + "</FileList></StatisticsResult>");
            MultiReportBasicInfo udtBasic = new MultiReportBasicInfo();
            // BasicInfo is the root's first child; the file nodes follow inside FileList.
            udtBasic.LoadBasicData(new XmlNodeAdopter(xmlStatistics.DocumentElement.FirstChild));
            udtBasic.LoadFileInfo(xmlStatistics.SelectNodes("//File").Cast<XmlNode>().Select(n => new XmlNodeAdopter(n)).ToList());

            ProblemAnalysisCondition udtCondition = new ProblemAnalysisCondition();
            // SurveyA meets both thresholds. Its 1 drop reaches CALL_DROP 1, and 4 calls set up of
            // 5 attempts give 80, which is below 85.
            udtCondition.CondttionList = new List<Report.Condition>
            {
                new Report.Condition { m_strName = ConditionConst.CALL_DROP, m_dblValue = 1 },
                new Report.Condition { m_strName = ConditionConst.ACCESS_SUCCESS_RATE, m_dblValue = 85 }
            };
            VoiceQualityInfo udtVoice = new VoiceQualityInfo();
            udtVoice.LoadEventData(dtbEvent);
            udtVoice.ProduceProblemData(udtCondition, 1);

            MultiReportCoverageInfo udtCoverage = new MultiReportCoverageInfo();
            // Coverage and the KPI distributions come from the same route table, so their sample
            // counts agree.
            udtCoverage.LoadCoverageData(aryFile.ToList(), 1, dtbRoute);
            MultiReportDataInfo udtData = new MultiReportDataInfo();
            udtData.LoadDriveTestData(dtbRoute, aryFile.ToList(), 1, 1);

            MultiReportDataStruct udtSurvey = new MultiReportDataStruct();
            udtSurvey.Add(udtBasic);
            udtSurvey.Add(udtVoice);
            udtSurvey.Add(udtCoverage);
            udtSurvey.Add(udtData);
            return udtSurvey;
        }

        private static MultiReportDataStruct SurveyA()
        {
            // Coverage1 (RX >= -90, TX <= 15, Ec/Io >= -12) holds for rows 1 and 4 only, 2 of 4 =
            // 50%. The calls are 3 ended, 1 dropped and 1 failed.
            return Survey("North", new[]
            {
                new[] { -80d, 0, -8, 1 }, new[] { -92d, 10, -10, 2 }, new[] { -100d, 25, -16, 6 }, new[] { -87d, 5, -11, 4 }
            }, EventTable(EventType.EndOfCall, "Incoming", EventType.EndOfCall, "Incoming", EventType.EndOfCall, "Incoming",
                EventType.DroppedCall, "Incoming", EventType.FailedCall, "Incoming"), "north1.csv");
        }

        private static MultiReportDataStruct SurveyB()
        {
            // Coverage1 holds for rows 1 to 3, 3 of 5 = 60%, ten points above SurveyA. Six calls
            // with no drop make the drop comparison 1 against 0.
            return Survey("South", new[]
            {
                new[] { -70d, 0, -5, 0.5 }, new[] { -72d, 0, -6, 1 }, new[] { -88d, 12, -11, 2 }, new[] { -93d, 18, -13, 4 }, new[] { -99d, 22, -15, 8 }
            }, EventTable(EventType.EndOfCall, "Outgoing", EventType.EndOfCall, "Outgoing", EventType.EndOfCall, "Outgoing",
                EventType.EndOfCall, "Outgoing", EventType.EndOfCall, "Outgoing", EventType.FailedCall, "Outgoing"), "south1.csv", "south2.csv");
        }

        /// <summary>
        /// One survey result produced as a host produces it from a drive-test CSV file of the given lines.
        /// </summary>
        private static MultiReportDataStruct FileSurvey(string strFolder, string strName, string[] aryLine)
        {
            List<string> lstFile = new List<string> { Path.Combine(strFolder, strName + ".csv") };
            File.WriteAllLines(lstFile[0], aryLine);
            MultiReportDataProducer udtProducer = new MultiReportDataProducer();
            // The event list is empty. LoadKPIInformation with an empty table then fills the KPI
            // distributions from the listed CSV file, as a host does after producing the data.
            Assert.True(udtProducer.ProduceReportData(lstFile, new List<string> { strName + ".csv" }, new List<string>(), 1));
            udtProducer.LoadKPIInformation(lstFile, new DataTable(), 1);
            return udtProducer.GetMultiReportDataStruct();
        }

        [Fact]
        public void EventReportWritesCallsDropsAndFailuresToTheTemplate()
        {
            string strFolder = NewFolder();
            string strFirst = Path.Combine(strFolder, "a_event.xml");
            string strSecond = Path.Combine(strFolder, "b_event.xml");
            EventTable(EventType.EndOfCall, "Incoming", EventType.EndOfCall, "Incoming", EventType.DroppedCall, "Incoming",
                EventType.EndOfCall, "Outgoing", EventType.DroppedCall, "Outgoing").WriteXml(strFirst);
            EventTable(EventType.EndOfCall, "Incoming", EventType.FailedCall, "Incoming",
                EventType.EndOfCall, "Outgoing", EventType.DroppedCall, "Outgoing").WriteXml(strSecond);
            // Any .xls written in the temp folder from one second before the form runs is a
            // candidate. Single then needs exactly one of them to have a CallEventData sheet
            // holding iCall.
            DateTime dttStart = DateTime.Now.AddSeconds(-1);

            using (FormEventReport frmReport = new FormEventReport())
            {
                frmReport.Initialize(new List<string> { strFirst, strSecond });
            }

            string strReport = Directory.GetFiles(Path.GetTempPath(), "*.xls")
                .Where(f => File.GetLastWriteTime(f) >= dttStart)
                .Single(f => ReadSheet(f, "CallEventData").Values.Contains("iCall"));
            Dictionary<string, string> dicCell = ReadSheet(strReport, "CallEventData");
            // Incoming events are 3 ended, 1 dropped and 1 failed: 5 calls, 4 succeeded (ended
            // plus dropped) and 1 dropped, a rate of 1/4 = 0.25. Outgoing events are 2 ended and 2
            // dropped: 2/4 = 0.5. In total 3 drops of 8 succeeded calls give 0.375.
            Assert.Equal("5", Header(dicCell, "iCall"));
            Assert.Equal("4", Header(dicCell, "iSucceeded"));
            Assert.Equal("1", Header(dicCell, "iFailed"));
            Assert.Equal("1", Header(dicCell, "iDropped"));
            Assert.Equal("4", Header(dicCell, "oCall"));
            Assert.Equal("4", Header(dicCell, "oSucceeded"));
            Assert.Equal("0", Header(dicCell, "oFailed"));
            Assert.Equal("2", Header(dicCell, "oDropped"));
            Assert.Equal(0.25, double.Parse(Header(dicCell, "iDroppedRate")));
            Assert.Equal(0.5, double.Parse(Header(dicCell, "oDroppedRate")));
            Assert.Equal(0.375, double.Parse(Header(dicCell, "tDroppedRate")));
            File.Delete(strReport);
            Directory.Delete(strFolder, true);
        }

        [Fact]
        public void ProblemFileHoldsEachFieldAndTheProblems()
        {
            MultiReportDataStruct udtSurvey = SurveyA();
            // These two data-coverage values are set by hand, and the problem file must copy them
            // unchanged.
            udtSurvey.m_udtMultiReportCoverageInfo.m_strDataBasicCoverageCount = "7";
            udtSurvey.m_udtMultiReportCoverageInfo.m_strDataDeepCoverageRate = "35.00%";
            string strFolder = NewFolder();
            string strFile = Path.Combine(strFolder, "north1_problem.xml");
            // The file is created with a Root element first, and WriteProblemConten writes into
            // it.
            new XmlHelper().Create(strFile, "Root", "utf-8");

            ProblemContenProducer.WriteProblemConten(udtSurvey, strFile, "north1.csv");

            XmlDocument xmlProblem = new XmlDocument();
            xmlProblem.Load(strFile);
            Func<string, string> funData = n => xmlProblem.SelectSingleNode("/Root/Data/" + n).InnerText;
            Assert.Equal("north1.csv", funData("FileName"));
            Assert.Equal("4", funData("VoiceSampleCount"));
            // From SurveyA: basic coverage holds for 2 samples and deep coverage for 3 of 4
            // (75.00%). The basic rate is expected as "50%", with no decimals.
            Assert.Equal("2", funData("VoiceBasicCoverageCount"));
            Assert.Equal("3", funData("VoiceDeepCoverageCount"));
            Assert.Equal("7", funData("BasicCoverageCount"));
            Assert.Equal("50%", funData("VoiceBasicCoverageRate"));
            Assert.Equal("75.00%", funData("VoiceDeepCoverageRate"));
            Assert.Equal("35.00%", funData("DataDeepCoverageRate"));
            Assert.Equal("25%", funData("VoiceDropRate"));
            // Both conditions are flagged with Status 1, in the order of the condition list:
            // CallDrop first, then AccessSuccessRate.
            Assert.Equal(new[] { "CallDrop:1", "AccessSuccessRate:1" }, xmlProblem.SelectNodes("/Root/ProblemItem/Item").Cast<XmlElement>()
                .Select(e => e.GetAttribute("Name") + ":" + e.GetAttribute("Status")).ToArray());

            // From a drive-test file: the coverage fields come from the statistics the file gives.
            ProblemContenProducer.WriteProblemConten(FileSurvey(strFolder, "west", m_aryRoute), strFile, "west.csv");
            // The same problem file is rewritten for west.csv. m_aryRoute gives 4 samples, 2 with
            // basic coverage and 3 with deep coverage.
            xmlProblem.Load(strFile);
            Assert.Equal("4|4|2|3|50%|75.00%", string.Join("|", new[] { "TotalCount", "VoiceSampleCount", "VoiceBasicCoverageCount",
                "VoiceDeepCoverageCount", "VoiceBasicCoverageRate", "VoiceDeepCoverageRate" }.Select(funData)));

            // A listed drive-test file that is not there is left out of the KPI distributions.
            MultiReportDataProducer udtProducer = new MultiReportDataProducer();
            // gone.csv is never written. 25.00 is one sample out of west.csv's four, so the
            // missing file added no rows.
            udtProducer.LoadKPIInformation(new List<string> { Path.Combine(strFolder, "west.csv"), Path.Combine(strFolder, "gone.csv") }, new DataTable(), 1);
            Assert.Equal("25.00", udtProducer.GetMultiReportDataStruct().m_udtMultiReportDataInfo.TitleToDataDistributedInformationDic["RX Power"].SecondPercentList[0]);

            // An EVDO event node without failure counts flags no failure-count problem.
            XmlDocument xmlEvent = new XmlDocument();
            xmlEvent.LoadXml("<Event/>");
            VoiceQualityInfo udtEvdo = new VoiceQualityInfo();
            // Technology 2 reads the EVDO event node. With no counts in it, neither failure
            // threshold of 1 is reached, so no condition struct is added.
            udtEvdo.LoadEventData(new XmlNodeAdopter(xmlEvent.DocumentElement), 2);
            ProblemAnalysisCondition udtCondition = new ProblemAnalysisCondition();
            udtCondition.CondttionList = new List<Report.Condition>
            {
                new Report.Condition { m_strName = ConditionConst.ConnectionAttemptFailureNum, m_dblValue = 1 },
                new Report.Condition { m_strName = ConditionConst.ConnectionReleaseFailureNum, m_dblValue = 1 }
            };
            udtEvdo.ProduceProblemData(udtCondition, 2);
            Assert.Empty(udtEvdo.m_lstConditionStruct);
            Directory.Delete(strFolder, true);
        }

        [Fact]
        public void CompareReportTableAndWorkbookHoldBothSidesAndTheirDifferences()
        {
            MultiReportDataStruct udtA = SurveyA();
            MultiReportDataStruct udtB = SurveyB();
            udtA.m_udtMultiReportCoverageInfo.m_strDataForwardDownLoadAverageRate = "150.0";
            udtB.m_udtMultiReportCoverageInfo.m_strDataForwardDownLoadAverageRate = "162.5";
            // Every KPI title gets 4 samples on side A and 5 on side B, all visible, matching the
            // row counts of the two surveys.
            Dictionary<string, AttributeAndVisibleCount> dicCount = udtA.m_udtMultiReportDataInfo.TitleToDataDistributedInformationDic.Keys
                .ToDictionary(k => k, k => new AttributeAndVisibleCount { FirstTotalCount = 4, SecondTotalCount = 5, FirstVisibleCount = 4, SecondVisibleCount = 5 });

            DTReportCompare udtCompare = new DTReportCompare();
            DataTable dtbCompare = udtCompare.CreateCompareReportTable(1, udtA, udtB, dicCount);

            // Skip and Take keep ItemArray positions 2 to 6, and the even filter keeps 2, 4 and 6:
            // A's value, B's value and B minus A. Coverage gives 60 - 50 = 10.00%, drops 0 - 1 =
            // -1, download 162.5 - 150 = 12.50.
            Func<string, string> funRow = n => string.Join("|", dtbCompare.Select("AttrB = '" + n + "'")[0].ItemArray.Skip(2).Take(5).Where((v, i) => i % 2 == 0));
            Assert.Equal("50%|60%|10.00%", funRow("覆盖率(城区标准)"));
            Assert.Equal("1|0|-1", funRow("掉话次数"));
            Assert.Equal("150.0|162.5|12.50", funRow("前向下载平均速率"));
            // aryRx[3] is the fourth RX Power row: one sample of 4 on A (25.00) and one of 5 on B
            // (20.00), a difference of -5.00.
            DataRow[] aryRx = dtbCompare.Select("AttrH = 'RX Power'");
            Assert.Equal("25.00(1)|20.00(1)|-5.00", string.Join("|", aryRx[3]["AttrC"], aryRx[3]["AttrE"], aryRx[3]["AttrG"]));
            // In the file list's second row, A has only one file, so its cell is empty, while B
            // shows its second file.
            Assert.Equal("|south2.csv", string.Join("|", dtbCompare.Select("AttrB = '2'")[0]["AttrC"], dtbCompare.Select("AttrB = '2'")[0]["AttrE"]));

            string strFolder = NewFolder();
            string strReport = Path.Combine(strFolder, "compare.xls");
            udtCompare = new DTReportCompare();
            // The workbook must be on disk at strReport once SetData returns, because its sheets
            // 1, 3 and 4 are read by name right after.
            udtCompare.InitializeExceInterface(strReport, false);
            udtCompare.SetData(udtA, udtB);

            Dictionary<string, string> dicHeader = ReadSheet(strReport, "1");
            Assert.Equal("South", Header(dicHeader, "RegionNameB"));
            Assert.Equal("10.00%", Header(dicHeader, "BasicCoverageCompareValue"));
            // The download difference of 12.50 appears with the unit kbps in the header sheet.
            Assert.Equal("12.50kbps", Header(dicHeader, "DownLoadRateCompareValue"));
            Dictionary<string, string> dicSeries = ReadSheet(strReport, "3");
            // Sheet 3 holds the RX Power chart series: the title in A1, then each side's series
            // name and first value.
            Assert.Equal("RxPower-Voice|RxPowerA|25.00|RxPowerB|20.00", string.Join("|", dicSeries["A1"], dicSeries["A3"], dicSeries["B3"], dicSeries["A4"], dicSeries["B4"]));
            Dictionary<string, string> dicTable = ReadSheet(strReport, "4");
            Assert.Equal("FileInfoA|north1.csv", dicTable["A1"] + "|" + dicTable["C3"]);

            // Two surveys produced from drive-test files compare their coverage and samples.
            MultiReportDataStruct udtFileB = FileSurvey(strFolder, "east", new[] { m_aryRoute[0], "-70,0,-6,1,12", "-80,5,-8,1,12", "-94,19,-13,2,12", "-99,25,-16,4,36", "-88,3,-9,1,12" });
            // east reuses m_aryRoute's header with 5 rows. Coverage1 holds for rows 1, 2 and 5 (3
            // of 5 = 60%), against west's 2 of 4. The sample totals 4 and 5 get no difference
            // value.
            dtbCompare = new DTReportCompare().CreateCompareReportTable(1, FileSurvey(strFolder, "west", m_aryRoute), udtFileB, dicCount);
            Assert.Equal("50%|60%|10.00%", funRow("覆盖率(城区标准)"));
            Assert.Equal("75.00%|80.00%|5.00%", funRow("覆盖率(农村标准)"));
            Assert.Equal("4|5|", funRow("采样点总数"));
            Directory.Delete(strFolder, true);
        }

        /// <summary>
        /// Four CDMA samples: all are coverage samples; Coverage1 holds for rows 1 and 3 (50.00), Coverage2
        /// for rows 1-3 (75.00), Ec/Io &gt;= -12 and FER &lt;= 3 for rows 1 and 3 (50.00); RX Power averages -86.75.
        /// </summary>
        private static readonly string[] m_aryRoute = { "RX Power,TX Power,Strongest Ec/Io,F-FCH FER,PN", "-70,0,-6,1,12", "-92,18,-13,5,36", "-85,10,-10,2,12", "-100,25,-16,4,36" };

        private static DataTable RouteTable(string[] aryLine)
        {
            // Every column, PN included, is typed double. Values are parsed with the invariant
            // culture, so the dot is always the decimal mark.
            DataTable dtbRoute = new DataTable();
            foreach (string strColumn in aryLine[0].Split(','))
            {
                dtbRoute.Columns.Add(strColumn, typeof(double));
            }
            foreach (string strLine in aryLine.Skip(1))
            {
                dtbRoute.Rows.Add(strLine.Split(',').Select(v => (object)double.Parse(v, CultureInfo.InvariantCulture)).ToArray());
            }
            return dtbRoute;
        }

        /// <summary>
        /// The database rows of one uploaded drive-test file (ParseFileName strFile) in a region and location
        /// of its own; every key is intID, the uploader is "u" + intID. A null strFile removes them.
        /// </summary>
        private static void DriveTestFileRows(int intID, string strFile, string strRegion, int intTechnology, string strTechnology)
        {
            // A null strFile selects the delete batch, which uses only @ID. INSERT IGNORE leaves
            // an existing DEF_NeTechnology row in place, and no delete touches that table.
            // FileSize 2048000 is what the mail bodies show as 2.000MB and 2.00MB.
            string strSql = (null == strFile)
                ? "DELETE FROM T_Location WHERE LocationID = @ID; DELETE FROM T_Region WHERE RegionID = @ID; DELETE FROM T_User WHERE UserID = @ID;"
                + " DELETE FROM T_DriveTest_FileInfo WHERE FileID = @ID; DELETE FROM T_DriveTest_DeviceInfo WHERE DeviceID = @ID; DELETE FROM DEF_TestMode WHERE TestModeID = @ID;"
                + " DELETE FROM T_DriveTest_TestMode WHERE TestModeID = @ID; DELETE FROM DEF_ServiceOption WHERE ServiceOptionID = @ID; DELETE FROM T_DriveTest_ServiceOption WHERE TestModeID = @ID"
                : "INSERT INTO T_Location VALUES (@ID, @Region); INSERT INTO T_Region VALUES (@ID, @ID); INSERT INTO T_User(UserID, LoginName, UserName) VALUES (@ID, @User, @User);"
                + " INSERT INTO T_DriveTest_FileInfo(FileID, OriginalFileName, ImportUserName, FileSize, RegionID) VALUES (@ID, @File, @User, 2048000, @ID);"
                + " INSERT INTO T_DriveTest_DeviceInfo VALUES (@ID, @ID, @File, 'UE-7', '460030000000007', '2024-05-06 08:00:00', '2024-05-06 09:30:00', @Technology);"
                + " INSERT IGNORE INTO DEF_NeTechnology VALUES (@Technology, @TechnologyName); INSERT INTO DEF_TestMode VALUES (@ID, 'Voice');"
                + " INSERT INTO T_DriveTest_TestMode VALUES (@ID, @ID, @ID); INSERT INTO DEF_ServiceOption VALUES (@ID, 'Speech'); INSERT INTO T_DriveTest_ServiceOption VALUES (@ID, @ID)";
            using (IDbCommandService udtDbCommandService = DbCommandServiceFactory.Create())
            {
                Assert.True(udtDbCommandService.ExecuteNoQuerySQLWithParams(strSql, new[] { new DbParam("@ID", DbType.Int32, intID),
                    new DbParam("@Region", DbType.String, strRegion), new DbParam("@User", DbType.String, "u" + intID), new DbParam("@File", DbType.String, strFile),
                    new DbParam("@Technology", DbType.Int32, intTechnology), new DbParam("@TechnologyName", DbType.String, strTechnology) }));
            }
        }

        [Fact]
        public void SurveyReportFromFilesOrTablesFillsTheTemplateAndHandsTheHostItsSheets()
        {
            string strFolder = NewFolder();
            List<string> lstFile = new List<string> { Path.Combine(strFolder, "west.csv") };
            List<string> lstEventFile = new List<string> { Path.Combine(strFolder, "west_Event.xml") };
            File.WriteAllLines(lstFile[0], m_aryRoute);
            // 4 attempts: 1 failed, 1 dropped and 2 ended, so 3 set up (75.00) and 1 of 3 dropped (33.33).
            DataTable dtbEvent = EventTable(EventType.EndOfCall, "Incoming", EventType.DroppedCall, "Outgoing", EventType.FailedCall, "Outgoing", EventType.EndOfCall, "Outgoing");
            dtbEvent.WriteXml(lstEventFile[0]);
            DataTable dtbRoute = RouteTable(m_aryRoute);

            // The file path runs first, then the table path. Each run uses a new report name, so
            // its workbook is found by that name.
            foreach (bool blnTables in new[] { false, true })
            {
                string strName = "w" + Guid.NewGuid().ToString("N").Substring(0, 8);
                List<object> lstGot = new List<object>();
                using (FormMultiReport frmReport = new FormMultiReport())
                {
                    // The form raises these two events for the host to fill the KPI and event
                    // sheets. The handlers record their arguments and write A1, which is read back
                    // from the saved workbook.
                    frmReport.FillMultiKPIDataEvent += (lstDtFile, objSheet, intTechnology, dtbData) =>
                    {
                        lstGot.AddRange(new object[] { lstDtFile, intTechnology, dtbData });
                        ((Worksheet)objSheet).Cells[1, 1] = "KPIs in " + ((Worksheet)objSheet).Name;
                    };
                    frmReport.FillCallEventDataEvent += (lstDtEvent, dtbData, objSheet) =>
                    {
                        lstGot.AddRange(new object[] { lstDtEvent, dtbData });
                        ((Worksheet)objSheet).Cells[1, 1] = "Events in " + ((Worksheet)objSheet).Name;
                    };
                    if (blnTables)
                    {
                        frmReport.Initialize(dtbRoute, lstFile, new List<string> { strName + ".csv" }, dtbEvent, 1);
                    }
                    else
                    {
                        frmReport.Initialize(lstFile, new List<string> { strName + ".csv" }, lstEventFile, 1);
                    }
                }

                // The five arguments are the file list, technology, route table, event file list
                // and event table. The file path passes null tables and the event file list; the
                // table path passes both tables and an empty event list.
                Assert.Equal(5, lstGot.Count);
                Assert.Same(lstFile, lstGot[0]);
                Assert.Equal(1, lstGot[1]);
                Assert.Same(blnTables ? dtbRoute : null, lstGot[2]);
                Assert.Equal(blnTables ? new List<string>() : lstEventFile, lstGot[3]);
                Assert.Same(blnTables ? dtbEvent : null, lstGot[4]);
                // Each run's workbook lands in the temp folder as NAME_*.xls.
                string strReport = Directory.GetFiles(Path.GetTempPath(), strName + "_*.xls").Single();
                Dictionary<string, string> dicSummary = ReadSheet(strReport, "SummaryData");
                Func<string, string> funValues = n => string.Join("|", n.Split(' ').Select(h => Header(dicSummary, h)));
                // From m_aryRoute: Coverage1 holds for 2 of 4 samples (50.00%) and Coverage2 for 3
                // of 4 (75.00%). Ec/Io >= -12 holds for rows 1 and 3, and so does FER <= 3, 2 of 4
                // each.
                Assert.Equal("50.00%|75.00%|4|2|50.00%|50.00%", funValues("Coverage1Rate Coverage2Rate CoverageSampleCount Coverage1Count ConnectEcIoRate VoiceQualityRate"));
                // There are 4 attempts: 1 failed, so 3 were set up (75.00%), and 1 dropped call of
                // 3 gives 33.33%.
                Assert.Equal("75.00%|33.33%|4|3|1", funValues("CallSetupSuccessRate CallDropRate CallAttemptCount CallSetupCount CallDropCount"));
                // Average RX Power is (-70 - 92 - 85 - 100) / 4 = -86.75. There are no coordinate
                // columns, so the mileage is 0.00km.
                Assert.Equal("-86.75|12,36|12|0.00km", funValues("AvgRxPower PNList MainPN TestMileage"));
                Assert.Equal("RX Power >= -90 AND TX Power <= 15 AND Strongest Ec/Io >= -12", Header(dicSummary, "Coverage1"));
                Assert.Equal(strName + ".csv", ReadSheet(strReport, "FileInfo")["C3"]);
                Assert.Equal("KPIs in MultiKPIData", ReadSheet(strReport, "MultiKPIData")["A1"]);
                Assert.Equal("Events in CallEventData", ReadSheet(strReport, "CallEventData")["A1"]);
                File.Delete(strReport);
            }
            Directory.Delete(strFolder, true);
        }

        [Fact]
        public void MailBodyAndMailInfoCarryTheComputedValuesProblemsAndRegion()
        {
            // The shipped problem conditions are written back with CallDrop raised to 2, and restored at the end;
            // so is the subscription file, whose language is set to Chinese for the EVDO half.
            string strConditionFile = PathReadonly.m_strConfigurePath + @"\ProblemAnalysisCondition.xml";
            // The shipped files are kept as text so finally can write them back unchanged, even
            // after a failed assertion.
            string strShipped = File.ReadAllText(strConditionFile);
            string strShippedSubscribe = File.ReadAllText(PathReadonly.m_strEMailSubscribeInfo);
            ProblemAnalysisCondition udtCondition = new ProblemAnalysisCondition();
            udtCondition.Read();
            // With CALL_DROP raised to 2, the CDMA survey's 2 drops reach the threshold exactly,
            // and the body prints "( >= 2)".
            udtCondition.GetProbleCondition(ConditionConst.CALL_DROP).m_dblValue = 2;
            udtCondition.Write();
            int intID = new Random().Next(100000, 900000);
            string strFolder = NewFolder();
            string strCdma = "east" + intID;
            string strEvdo = "dnorth" + intID;
            try
            {
                DriveTestFileRows(intID, strCdma + ".csv", "East", 1, "CDMA");
                DriveTestFileRows(intID + 1, strEvdo + ".csv", "North", 2, "EVDO");
                udtCondition = new ProblemAnalysisCondition();
                udtCondition.Read();
                // Eight conditions are read back, so Write kept every condition, not only the
                // edited one.
                Assert.Equal(8, udtCondition.CondttionList.Count);
                Assert.Equal(2, udtCondition.GetProbleCondition(ConditionConst.CALL_DROP).m_dblValue);

                // CDMA from the host's tables: 5 calls, 4 set up (80), 2 of them dropped (50%).
                MultiReportDataProducer udtProducer = new MultiReportDataProducer();
                // This overload takes no technology argument. The next two steps get 1 and write
                // NAME_MailBody.html and NAME_MailInfo.xml into the folder of the listed file.
                udtProducer.ProduceReportData(RouteTable(m_aryRoute), new List<string> { Path.Combine(strFolder, strCdma + ".csv") }, new List<string> { strCdma + ".csv" },
                    EventTable(EventType.EndOfCall, "Incoming", EventType.DroppedCall, "Incoming", EventType.DroppedCall, "Outgoing", EventType.FailedCall, "Outgoing", EventType.EndOfCall, "Outgoing"));
                udtProducer.AnalyseTrouble(1);
                udtProducer.ProduceEmailBodyByTemplate(1);
                string strBody = File.ReadAllText(Path.Combine(strFolder, strCdma + "_MailBody.html"));
                // Each fragment pairs a computed value with the threshold the body prints beside
                // it. The file row's 2.000MB and the device code come from the database rows
                // inserted above.
                foreach (string strText in new[] { "Drive Survey of City East. By", "<p>[*]Call drop,Count = 2( >= 2)<br><br>[*]Low call setup rate,Call setup success rate = 80( <= 90)<br><br>",
                    "Basic Cover Rate = 50( <= 90)", "Voice quality = 50( <= 90)", "<td>Region</td><td>East</td>", "<td>1</td><td>" + strCdma + ".csv</td><td>East</td><td>2.000MB</td><td>460030000000007</td>",
                    "<td>Coverage rate 1</td><td>50.00</td>", "<td>Coverage rate 2</td><td>75.00</td>", "<td>Coverage samples</td><td>4</td>", "<td>Coverage 1 samples</td><td>2</td>",
                    "[*]Low Access EcIo Rate,Rate= 50( <= 90)", "<td>Access Ec/Io rate</td><td>50.00</td><td>Strongest Ec/Io >= -12</td>",
                    "<td>Voice quality</td><td>50%</td><td>F-FCH FER <= 3</td>", "<td>Call setup success rate</td><td>80%</td>", "<td>Call drop rate</td><td>50%</td>",
                    "<td>Call attempts</td><td>5</td>", "<td>Calls set up</td><td>4</td>", "<td>Call drops</td><td>2</td>" })
                {
                    Assert.Contains(strText, strBody);
                }
                MailInfo udtMail = new MailInfo();
                udtMail.LoadXml(Path.Combine(strFolder, strCdma + "_MailInfo.xml"));
                // The region ID is the RegionID of the file's T_DriveTest_FileInfo row, which
                // DriveTestFileRows sets to intID.
                Assert.Equal(intID, udtMail.m_intRegionID);
                // Both times are formatted with Convert.ToString in the current culture, and the
                // subject must produce the same text.
                string strTestTime = Convert.ToString(new DateTime(2024, 5, 6, 8, 0, 0)) + " - " + Convert.ToString(new DateTime(2024, 5, 6, 9, 30, 0));
                // The subject lists the problems found, then the uploader, who is "u" plus intID.
                Assert.Equal("Drive Survey of City East [Call drop,Low call setup rate,Poor coverage,Low voice quality,Low Access EcIo Rate ] by u" + intID + ",Test Time:" + strTestTime, udtMail.m_strMailSubject);
                Assert.Equal("CallDrop|AccessSuccessRate", string.Join("|", udtMail.m_lstConditionStruct.Take(2).Select(c => c.m_strConditionName)));

                // EVDO from drive-test and event files, mailed in Chinese: 3 of 4 samples covered; 4 connection
                // attempts, 1 failed, 1 of 3 released by a drop; 1 of 2 accesses and 1 of 1 sessions succeeded.
                File.WriteAllText(PathReadonly.m_strEMailSubscribeInfo, strShippedSubscribe.Replace("<Language>English</Language>", "<Language>Chinese</Language>"));
                string strEvdoCsv = Path.Combine(strFolder, strEvdo + ".csv");
                // Ec/Io >= -12 holds for -8, -11 and -6: 3 of 4 = 75.00. The three PNs are listed
                // once each.
                File.WriteAllLines(strEvdoCsv, new[] { "Best Ec/Io,PN", "-8,100", "-13,200", "-11,100", "-6,300" });
                string strEvdoEvent = Path.Combine(strFolder, strEvdo + "_Event.xml");
                // The EVDO events carry an empty CallType.
                EventTable(EventType.FailedCall, "", EventType.DroppedCall, "", EventType.EndOfCall, "", EventType.EndOfCall, "",
                    EventType.AccessSuccess, "", EventType.AccessFailure, "", EventType.SessionSuccess, "").WriteXml(strEvdoEvent);
                udtProducer = new MultiReportDataProducer();
                // Technology 2 takes the EVDO path for the statistics, the problem analysis and
                // the Chinese template.
                Assert.True(udtProducer.ProduceReportData(new List<string> { strEvdoCsv }, new List<string> { strEvdo + ".csv" }, new List<string> { strEvdoEvent }, 2));
                udtProducer.AnalyseTrouble(2);
                udtProducer.ProduceEmailBodyByTemplate(2);
                strBody = File.ReadAllText(Path.Combine(strFolder, strEvdo + "_MailBody.html"));
                foreach (string strText in new[] { "North路测评估报告. By", "[*]尝试连接失败次数多,次数 = 1( >= 1)", "[*]连接释放失败次数多,次数 = 1( >= 1)",
                    "[*]覆盖率低,覆盖率 = 75( <= 90)", "<td>Region</td><td>North</td>", "<td>1</td><td>" + strEvdo + ".csv</td><td>North</td><td>2.00MB</td>",
                    "<td>Coverage rate</td><td>75.00</td><td>Best Ec/Io >= -12</td>", "<td>Covered samples</td><td>3</td>", "<td>Coverage samples</td><td>4</td><td>Best Ec/Io present</td>",
                    "<td>PN list</td><td>100, 200, 300</td>", "<td>Connection attempt success rate</td><td>75.00</td>", "<td>Connection release success rate</td><td>66.67</td>",
                    "<td>Access attempt success rate</td><td>50.00</td>", "<td>Session attempt success rate</td><td>100.00</td>" })
                {
                    Assert.Contains(strText, strBody);
                }
                udtMail = new MailInfo();
                udtMail.LoadXml(Path.Combine(strFolder, strEvdo + "_MailInfo.xml"));
                Assert.Equal(intID + 1, udtMail.m_intRegionID);
                Assert.Equal("North路测评估报告[尝试连接失败次数多,连接释放失败次数多,覆盖率低] by u" + (intID + 1) + ",测试时间:" + strTestTime, udtMail.m_strMailSubject);
            }
            finally
            {
                // The configuration files are restored before the database cleanup, so a failing
                // delete batch, which throws through its assertion, cannot leave the edited files
                // behind.
                File.WriteAllText(strConditionFile, strShipped);
                File.WriteAllText(PathReadonly.m_strEMailSubscribeInfo, strShippedSubscribe);
                DriveTestFileRows(intID, null, null, 0, null);
                DriveTestFileRows(intID + 1, null, null, 0, null);
                Directory.Delete(strFolder, true);
            }
        }
    }
}
