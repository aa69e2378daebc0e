using System;
using System.Collections.Generic;
using System.IO;
using Dalmelor.Torterio.Report;
using Xunit;

namespace Dalmelor.Torterio.Tests
{
    /// <summary>
    /// The drive-test statistics engine behind the survey report: CSV files and an event file in,
    /// the statistics XML written and read back into the report's data.
    /// </summary>
    public class StatisticsEngineTests
    {
        private const string Csv_Header = "RX Power,TX Power,Strongest Ec/Io,F-FCH FER,PN,Longitude,Latitude";

        [Fact]
        public void CdmaFilesAndEventsGiveHandWorkedCountsRatesAndAverages()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "torterio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            string strRun1 = Path.Combine(strFolder, "run1.csv");
            string strRun2 = Path.Combine(strFolder, "run2.csv");
            string strEvent = Path.Combine(strFolder, "run1_Event.xml");
            // Coverage samples (RX, TX and Ec/Io present): rows 1-4; of them Coverage1
            // (RX >= -90, TX <= 15, Ec/Io >= -12) holds for rows 1 and 3: 2 / 4 = 50.00.
            // Fixes on one meridian, 0.01 degree of latitude = 6371 km * pi / 18000 = 1.112 km: run1 goes
            // 0.01 + 0.02, run2 0.01 (the gap between the files is no segment): 0.04 degree = 4.45 km;
            // covered are the segments ending on a Coverage1 row: run1's second, 0.02 degree = 2.22 km.
            File.WriteAllLines(strRun1, new string[] { Csv_Header, "-70,0,-6,1,12,120,30.00", "-92,18,-13,5,36,120,30.01", "-85,10,-10,,12,120,30.03" });
            File.WriteAllLines(strRun2, new string[] { Csv_Header, "-100,25,-16,2,36,120,30.10", "-80,,-8,4,12,120,30.11" });
            // One row per call with its outcome: ended, dropped, ended, failed, begun only.
            // Set up = 1 dropped + 2 ended = 3; attempts = 1 failed + 3 + 1 begun = 5.
            File.WriteAllText(strEvent, "<NewDataSet>"
                + Event("Outgoing", 1006) + Event("Outgoing", 1005) + Event("Incoming", 1006)
                + Event("Outgoing", 1003) + Event("Incoming", 1001) + "</NewDataSet>");

            MultiReportDataProducer udtProducer = new MultiReportDataProducer();
            Assert.True(udtProducer.ProduceReportData(new List<string> { strRun1, strRun2 },
                new List<string> { @"Stat\run1.csv", @"Stat\run2.csv" }, new List<string> { strEvent }, 1));
            MultiReportDataStruct udtData = udtProducer.GetMultiReportDataStruct();

            Assert.Equal(2, udtData.m_udtMultiReportBasicInfo.m_intFileCout);
            Assert.Equal("run2.csv", udtData.m_udtMultiReportBasicInfo.m_lstTableData[1][1]);
            Assert.Equal("5", udtData.m_udtVoiceQualityInfo.m_strVoiceStartCallCount);
            Assert.Equal("3", udtData.m_udtVoiceQualityInfo.m_strVoiceCallSuccessCount);
            Assert.Equal(1, udtData.m_udtVoiceQualityInfo.m_intDRopCount);
            // 5 attempts, 1 failed and 1 without outcome: 3 / 5 set up.
            Assert.Equal(60.0, udtData.m_udtVoiceQualityInfo.m_dblAccessRate);
            Assert.Equal(50.0, udtData.m_udtMultiReportCoverageInfo.m_dblCoverage1Rate);
            Assert.Equal("4", udtData.m_udtMultiReportCoverageInfo.m_strCoverageSampleCount);
            // RX Power: (-70 - 92 - 85 - 100 - 80) / 5 = -85.40.
            Assert.Equal(-85.4, Convert.ToDouble(udtData.m_udtMultiReportKeyKPIInfo.m_AVG_RxPower));
            Assert.Equal("12,36", udtData.m_udtMultiReportKeyKPIInfo.m_strPNList);
            Assert.Equal(4.45, Convert.ToDouble(udtData.m_udtMultiReportKeyKPIInfo.m_strTestMileage));
            Assert.Equal(2.22, Convert.ToDouble(udtData.m_udtMultiReportKeyKPIInfo.m_strCoverageMileage));
            Directory.Delete(strFolder, true);
        }

        private static string Event(string strCallType, int intEventType)
        {
            return "<Event><EventType>" + intEventType
                + "</EventType><CallType>" + strCallType + "</CallType></Event>";
        }
    }
}
