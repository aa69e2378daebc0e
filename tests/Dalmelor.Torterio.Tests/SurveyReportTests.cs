using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Dalmelor.Torterio.Dtms.Common;
using Dalmelor.Torterio.Dtms.Common.Statistics;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Report;
using Dalmelor.Torterio.Utility;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Dalmelor.Torterio.Tests
{
    /// <summary>
    /// R8 call-event report, R10 problem-content file, R11 comparison of two survey reports.
    /// </summary>
    public class SurveyReportTests
    {
        private static string NewFolder()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "torterio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            return strFolder;
        }

        /// <summary>
        /// An event table read with Event_Schema.xml; each row is (EventType, CallType).
        /// </summary>
        private static DataTable EventTable(params object[] aryRows)
        {
            DataTable dtbEvent = new DataTable();
            dtbEvent.ReadXmlSchema(PathReadonly.m_strEvent_SchemaFileName);
            for (int i = 0; i < aryRows.Length; i += 2)
            {
                dtbEvent.Rows.Add("route.csv", "12:00:0" + i, (int)(EventType)aryRows[i], aryRows[i + 1]);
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
                ISheet udtSheet = new HSSFWorkbook(stmFile).GetSheet(strSheet);
                if (null == udtSheet)
                {
                    return dicCell;
                }
                foreach (IRow udtRow in udtSheet)
                {
                    foreach (ICell udtCell in udtRow.Cells)
                    {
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
                dtbRoute.Rows.Add(aryValue.Cast<object>().ToArray());
            }

            XmlDocument xmlStatistics = new XmlDocument();
            xmlStatistics.LoadXml("<StatisticsResult><BasicInfo " + StatisticsResultNodeInfo.REPORT_INFO_REGION_NAME + "='" + strRegion + "' "
                + StatisticsResultNodeInfo.REPORT_INFO_TEST_DEVICE_NAME + "='UE-1' " + StatisticsResultNodeInfo.REPORT_INFO_TEST__MODE_NAME + "='Voice'/><FileList>"
                + string.Concat(aryFile.Select(f => "<File " + StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_FILENAME_Name + "='" + f + "' "
                + StatisticsResultNodeInfo.REPORT_SINGLEFILE_INFO_FILESIZE_Name + "='1.5'/>")) + "</FileList></StatisticsResult>");
            MultiReportBasicInfo udtBasic = new MultiReportBasicInfo();
            udtBasic.LoadBasicData(new XmlNodeAdopter(xmlStatistics.DocumentElement.FirstChild));
            udtBasic.LoadFileInfo(xmlStatistics.SelectNodes("//File").Cast<XmlNode>().Select(n => new XmlNodeAdopter(n)).ToList());

            ProblemAnalysisCondition udtCondition = new ProblemAnalysisCondition();
            udtCondition.CondttionList = new List<Report.Condition>
            {
                new Report.Condition { m_strName = ConditionConst.CALL_DROP, m_dblValue = 1 },
                new Report.Condition { m_strName = ConditionConst.ACCESS_SUCCESS_RATE, m_dblValue = 85 }
            };
            VoiceQualityInfo udtVoice = new VoiceQualityInfo();
            udtVoice.LoadEventData(dtbEvent);
            udtVoice.ProduceProblemData(udtCondition, 1);

            MultiReportCoverageInfo udtCoverage = new MultiReportCoverageInfo();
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
            return Survey("North", new[]
            {
                new[] { -80d, 0, -8, 1 }, new[] { -92d, 10, -10, 2 }, new[] { -100d, 25, -16, 6 }, new[] { -87d, 5, -11, 4 }
            }, EventTable(EventType.EndOfCall, "Incoming", EventType.EndOfCall, "Incoming", EventType.EndOfCall, "Incoming",
                EventType.DroppedCall, "Incoming", EventType.FailedCall, "Incoming"), "north1.csv");
        }

        private static MultiReportDataStruct SurveyB()
        {
            return Survey("South", new[]
            {
                new[] { -70d, 0, -5, 0.5 }, new[] { -72d, 0, -6, 1 }, new[] { -88d, 12, -11, 2 }, new[] { -93d, 18, -13, 4 }, new[] { -99d, 22, -15, 8 }
            }, EventTable(EventType.EndOfCall, "Outgoing", EventType.EndOfCall, "Outgoing", EventType.EndOfCall, "Outgoing",
                EventType.EndOfCall, "Outgoing", EventType.EndOfCall, "Outgoing", EventType.FailedCall, "Outgoing"), "south1.csv", "south2.csv");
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
            DateTime dttStart = DateTime.Now.AddSeconds(-1);

            using (FormEventReport frmReport = new FormEventReport())
            {
                frmReport.Initialize(new List<string> { strFirst, strSecond });
            }

            string strReport = Directory.GetFiles(Path.GetTempPath(), "*.xls")
                .Where(f => File.GetLastWriteTime(f) >= dttStart)
                .Single(f => ReadSheet(f, "CallEventData").Values.Contains("iCall"));
            Dictionary<string, string> dicCell = ReadSheet(strReport, "CallEventData");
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
        }

        [Fact]
        public void ProblemFileHoldsEachFieldAndTheProblems()
        {
            MultiReportDataStruct udtSurvey = SurveyA();
            udtSurvey.m_udtMultiReportCoverageInfo.m_strDataBasicCoverageCount = "7";
            udtSurvey.m_udtMultiReportCoverageInfo.m_strDataDeepCoverageRate = "35.00%";
            string strFile = Path.Combine(NewFolder(), "north1_problem.xml");
            new XmlHelper().Create(strFile, "Root", "utf-8");

            ProblemContenProducer.WriteProblemConten(udtSurvey, strFile, "north1.csv");

            XmlDocument xmlProblem = new XmlDocument();
            xmlProblem.Load(strFile);
            Func<string, string> funData = n => xmlProblem.SelectSingleNode("/Root/Data/" + n).InnerText;
            Assert.Equal("north1.csv", funData("FileName"));
            Assert.Equal("4", funData("VoiceSampleCount"));
            Assert.Equal("2", funData("VoiceBasicCoverageCount"));
            Assert.Equal("3", funData("VoiceDeepCoverageCount"));
            Assert.Equal("7", funData("BasicCoverageCount"));
            Assert.Equal("50%", funData("VoiceBasicCoverageRate"));
            Assert.Equal("75.00%", funData("VoiceDeepCoverageRate"));
            Assert.Equal("35.00%", funData("DataDeepCoverageRate"));
            Assert.Equal("25%", funData("VoiceDropRate"));
            Assert.Equal(new[] { "CallDrop:1", "AccessSuccessRate:1" }, xmlProblem.SelectNodes("/Root/ProblemItem/Item").Cast<XmlElement>()
                .Select(e => e.GetAttribute("Name") + ":" + e.GetAttribute("Status")).ToArray());
        }

        [Fact]
        public void CompareReportTableAndWorkbookHoldBothSidesAndTheirDifferences()
        {
            MultiReportDataStruct udtA = SurveyA();
            MultiReportDataStruct udtB = SurveyB();
            udtA.m_udtMultiReportCoverageInfo.m_strDataForwardDownLoadAverageRate = "150.0";
            udtB.m_udtMultiReportCoverageInfo.m_strDataForwardDownLoadAverageRate = "162.5";
            Dictionary<string, AttributeAndVisibleCount> dicCount = udtA.m_udtMultiReportDataInfo.TitleToDataDistributedInformationDic.Keys
                .ToDictionary(k => k, k => new AttributeAndVisibleCount { FirstTotalCount = 4, SecondTotalCount = 5, FirstVisibleCount = 4, SecondVisibleCount = 5 });

            DTReportCompare udtCompare = new DTReportCompare();
            DataTable dtbCompare = udtCompare.CreateCompareReportTable(1, udtA, udtB, dicCount);

            Func<string, string> funRow = n => string.Join("|", dtbCompare.Select("AttrB = '" + n + "'")[0].ItemArray.Skip(2).Take(5).Where((v, i) => i % 2 == 0));
            Assert.Equal("North|South|", funRow("业务区"));
            Assert.Equal("50%|60%|10.00%", funRow("覆盖率(城区标准)"));
            Assert.Equal("75.00%|80.00%|5.00%", funRow("覆盖率(农村标准)"));
            Assert.Equal("50%|60%|10.00%", funRow("语音质量"));
            Assert.Equal("80%|83.33%|3.33%", funRow("接通率"));
            Assert.Equal("25%|0%|-25.00%", funRow("掉话率"));
            Assert.Equal("5|6|1", funRow("起呼次数"));
            Assert.Equal("1|0|-1", funRow("掉话次数"));
            Assert.Equal("150.0|162.5|12.50", funRow("前向下载平均速率"));
            DataRow[] aryRx = dtbCompare.Select("AttrH = 'RX Power'");
            Assert.Equal("25.00(1)|20.00(1)|-5.00", string.Join("|", aryRx[3]["AttrC"], aryRx[3]["AttrE"], aryRx[3]["AttrG"]));
            Assert.Equal("north1.csv|south1.csv", string.Join("|", dtbCompare.Select("AttrB = '1' AND AttrH = '文件列表'")[0]["AttrC"], dtbCompare.Select("AttrB = '1' AND AttrH = '文件列表'")[0]["AttrE"]));
            Assert.Equal("|south2.csv", string.Join("|", dtbCompare.Select("AttrB = '2'")[0]["AttrC"], dtbCompare.Select("AttrB = '2'")[0]["AttrE"]));

            string strReport = Path.Combine(NewFolder(), "compare.xls");
            udtCompare = new DTReportCompare();
            udtCompare.InitializeExceInterface(strReport, true);
            udtCompare.SetData(udtA, udtB);

            Dictionary<string, string> dicHeader = ReadSheet(strReport, "1");
            Assert.Equal("North", Header(dicHeader, "RegionNameA"));
            Assert.Equal("South", Header(dicHeader, "RegionNameB"));
            Assert.Equal("50%", Header(dicHeader, "VoiceBasicCoverageRateA"));
            Assert.Equal("60%", Header(dicHeader, "VoiceBasicCoverageRateB"));
            Assert.Equal("10.00%", Header(dicHeader, "BasicCoverageCompareValue"));
            Assert.Equal("3.33%", Header(dicHeader, "AccessSuccessRateCompareValue"));
            Assert.Equal("-1", Header(dicHeader, "DropCountCompareValue"));
            Assert.Equal("12.50kbps", Header(dicHeader, "DownLoadRateCompareValue"));
            Assert.Equal("1", Header(dicHeader, "ProblemCallDropCountA"));
            Assert.Equal("_", Header(dicHeader, "ProblemCallDropCountB"));
            Assert.Equal("83.33%", Header(dicHeader, "ProblemAccessSuccessRateB"));
            Dictionary<string, string> dicSeries = ReadSheet(strReport, "3");
            Assert.Equal("RxPower-Voice|RxPowerA|25.00|RxPowerB|20.00", string.Join("|", dicSeries["A1"], dicSeries["A3"], dicSeries["B3"], dicSeries["A4"], dicSeries["B4"]));
            string strCompareRow = dicSeries.First(kv => kv.Value == "RxPower B-A").Key.Substring(1);
            Assert.Equal("-5%", dicSeries["B" + strCompareRow]);
            Dictionary<string, string> dicTable = ReadSheet(strReport, "4");
            Assert.Equal("FileInfoA|north1.csv", dicTable["A1"] + "|" + dicTable["C3"]);
            Assert.Equal("south2.csv", dicTable["C" + (int.Parse(dicTable.First(kv => kv.Value == "FileInfoB").Key.Substring(1)) + 3)]);
        }
    }
}
