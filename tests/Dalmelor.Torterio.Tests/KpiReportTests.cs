/*
 * Tests the report side of the program: StatisticsAlgorithm over a filtered DataTable, KPI reports
 * from a table or from CSV files written to an Excel template or to CSV, a compare report over two
 * sources, distribution dialogs that write temp workbooks, and the settings dialog that saves
 * Report.xml. The Csv constant and NewTable hold the same five samples, so the RX Power figures
 * expected in several tests are shared: -100, -90, -88, -70 and one empty value. Outputs are read
 * back with ReadSheet or File.ReadAllLines and compared row by row. The settings test rewrites the
 * shared Report.xml and restores it in finally, because other tests load the same file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Report;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

using static Dalmelor.Torterio.Tests.TestSupport;

namespace Dalmelor.Torterio.Tests
{
    /// <summary>
    /// R1 to R6: statistics engine, KPI and compare-KPI reports, KPI distribution dialogs, KPI settings.
    /// </summary>
    public class KpiReportTests
    {
        /// <summary>
        /// Five samples. Row 3 has no TX Power and row 5 has no RX Power, so each KPI has four
        /// values.
        /// </summary>
        private const string Csv = "Time,RX Power,TX Power\n10:00:01,-100,-20\n10:00:02,-90,-10\n10:00:03,-88,\n10:00:04,-70,0\n10:00:05,,10\n";
        /// <summary>
        /// The RX Power category header of the Excel reports: five ranges and then the total range
        /// (-INF,+INF).
        /// </summary>
        private const string RxCategories = "Category,(-INF,-95),[-95,-85),[-85,-75),[-75,-65),[-65,+INF),(-INF,+INF)";

        /// <summary>
        /// The drive-test values of the CSV above as a table, as a host holds them.
        /// </summary>
        private static DataTable NewTable()
        {
            // DBNull stands where the CSV has an empty field, so table and files give the same
            // statistics.
            DataTable dtbData = new DataTable();
            dtbData.Columns.Add("RX Power", typeof(double));
            dtbData.Columns.Add("TX Power", typeof(double));
            dtbData.Rows.Add(-100, -20);
            dtbData.Rows.Add(-90, -10);
            dtbData.Rows.Add(-88, DBNull.Value);
            dtbData.Rows.Add(-70, 0);
            dtbData.Rows.Add(DBNull.Value, 10);
            return dtbData;
        }

        /// <summary>
        /// The rows of a sheet of an .xls file, each as its trimmed cell texts joined by ",".
        /// </summary>
        private static List<string> ReadSheet(string strFile, string strSheet)
        {
            // FileShare.ReadWrite lets the read succeed while another handle, such as the report's
            // own, still has the file open.
            using (FileStream stmFile = new FileStream(strFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // GetSheet returns null for an unknown sheet name. The loop condition then makes
                // the result an empty list.
                ISheet udtSheet = new HSSFWorkbook(stmFile).GetSheet(strSheet);
                List<string> lstRows = new List<string>();
                for (int intRow = 0; null != udtSheet && intRow <= udtSheet.LastRowNum; intRow++)
                {
                    IRow udtRow = udtSheet.GetRow(intRow);
                    // A missing row becomes "", and each cell is trimmed, so for example
                    // "Percentage,25,50,0,25,0,100" compares without padding.
                    lstRows.Add(null == udtRow ? "" : string.Join(",", Enumerable.Range(0, udtRow.LastCellNum).Select(i => Convert.ToString(udtRow.GetCell(i)).Trim())));
                }
                return lstRows;
            }
        }

        /// <summary>
        /// Runs a dialog that writes its workbook under a temp name of its own and gives back that
        /// workbook: the new .xls in the temp folder whose sheet "1" holds the title.
        /// </summary>
        private static string RunAndFindReport(Action udtRun, string strTitle)
        {
            // The .xls files already present are noted, so only files the run creates are
            // considered afterwards.
            HashSet<string> setBefore = new HashSet<string>(Directory.GetFiles(Path.GetTempPath(), "*.xls"));
            udtRun();
            // Single requires exactly one new workbook whose sheet "1" starts with the row
            // "Title,<title>". A run that writes none, or two with that title, makes the call
            // throw.
            return Directory.GetFiles(Path.GetTempPath(), "*.xls").Where(f => !setBefore.Contains(f))
                .Single(f => ReadSheet(f, "1").FirstOrDefault() == "Title," + strTitle);
        }

        [Fact]
        public void StatisticsAlgorithmComputesEachType()
        {
            // Values 1, 2, 3, 6 and one null.
            DataTable dtbData = new DataTable();
            dtbData.Columns.Add("V", typeof(double));
            foreach (object objValue in new object[] { 1.0, 2.0, 3.0, 6.0, DBNull.Value })
            {
                dtbData.Rows.Add(objValue);
            }
            // The filter "V > 1" leaves 2, 3 and 6, so the minimum is 2.
            Assert.Equal(2.0, StatisticsAlgorithm.Minimum(dtbData, "V > 1", "V"));
            Assert.Equal(6.0, StatisticsAlgorithm.Maximum(dtbData, "", "V"));
            // The null is skipped: (1 + 2 + 3 + 6) / 4 = 3.
            Assert.Equal(3.0, StatisticsAlgorithm.Average(dtbData, "", "V"));
            Assert.Equal(12.0, StatisticsAlgorithm.Sum(dtbData, "", "V"));
            // Counting column V skips the null and gives 4. The empty column name on the next line
            // counts every row and gives 5.
            Assert.Equal(4, StatisticsAlgorithm.Count(dtbData, "", "V"));
            Assert.Equal(5, StatisticsAlgorithm.Count(dtbData, "", ""));
            // Rows matching "V > 2" (3 and 6) as a share of rows matching "V IS NOT NULL" (4): 2 /
            // 4 = 50.
            Assert.Equal(50.0, StatisticsAlgorithm.Percentage(dtbData, "V > 2", "V IS NOT NULL"));
            // Squared deviations from 3 are 4, 1, 0 and 9, summing to 14; 14 / 4 = 3.5. The square
            // root, 1.8708, is expected rounded to 1.87.
            Assert.Equal(3.5, StatisticsAlgorithm.Variance(dtbData, "", "V"));
            Assert.Equal(1.87, StatisticsAlgorithm.StandardDeviation(dtbData, "", "V"));
            // A column the table does not hold gives no value.
            Assert.Null(StatisticsAlgorithm.Average(dtbData, "", "W"));
        }

        [Fact]
        public void KpiReportFromTableInFormReportAndFromCsvFiles()
        {
            ReportConfigureManager udtConfigure = new ReportConfigureManager();
            // The configuration lists, for technology 1, the KPIs and statistics types used by the
            // reports below.
            Assert.True(udtConfigure.Load(PathReadonly.m_strConfigurePath + "\\Report.xml"));
            List<string> lstKpis = udtConfigure.GetStatisticsKpis(1);
            List<StatisticsType> lstTypes = udtConfigure.GetStatisticsTypes(1);
            Assert.Equal(new[] { "RX Power", "TX Power", "Strongest Ec/Io", "F-FCH FER" }, lstKpis);
            Assert.Equal(new List<StatisticsType> { StatisticsType.Percentage, StatisticsType.Count, StatisticsType.Minimum, StatisticsType.Maximum, StatisticsType.Average }, lstTypes);

            string strFolder = NewFolder();
            string strFile = Path.Combine(strFolder, "Kpi.xls");
            // The report writes into a copy, so the shared template stays unchanged.
            File.Copy(PathReadonly.m_strMultiReportTplEn, strFile);
            using (FormReport frmReport = new FormReport())
            {
                frmReport.SetFormName("KPI Report");
                // The argument array holds, in order: KPI list, type list, exporter, target file
                // and a final null. The same order is used by KpiReport.Report below.
                frmReport.SetReportHandler(new KpiReport(1, NewTable()), strFile, new object[] { lstKpis, lstTypes, new ExportKpiReportToExcel(), strFile, null });
                frmReport.Show();
                frmReport.DoWork();
                WaitFor(60, () => frmReport.IsDisposed || !frmReport.Visible);
            }
            // -100 falls in (-INF,-95), -90 and -88 in [-95,-85), and -70 in [-75,-65). Of four
            // values this gives 25, 50, 0, 25, 0 and 100 percent. [-95,-85) averages -89, the
            // total averages -87, and empty categories show "-".
            List<string> lstRows = ReadSheet(strFile, "MultiKPIData");
            Assert.Equal(new[] { "KPI,RX Power", "Statistics,RX Power", RxCategories,
                "Percentage,25,50,0,25,0,100", "Count,1,2,0,1,0,4", "Minimum,-100,-90,-,-70,-,-100",
                "Maximum,-100,-88,-,-70,-,-70", "Average,-100,-89,-,-70,-,-87", "KPI,TX Power" }, lstRows.Take(9));

            string strCsv = Path.Combine(strFolder, "Drive1.csv");
            File.WriteAllText(strCsv, Csv);
            // Missing.csv is in the list, yet the report below still succeeds from Drive1.csv
            // alone.
            List<string> lstFiles = new List<string> { strCsv, Path.Combine(strFolder, "Missing.csv") };
            // The folder Out does not exist yet, and the successful report creates it.
            string strReport = Path.Combine(strFolder, "Out", "Kpi.csv");
            // No statistics type chosen: nothing is written.
            Assert.False(new KpiReport(1, lstFiles).Report(lstKpis, new List<StatisticsType>(), new ExportKpiReportToCsv(), strReport, null));
            Assert.False(File.Exists(strReport));
            // The same five arguments as in FormReport, passed to the object[] overload.
            Assert.True(new KpiReport(1, lstFiles).Report(new object[] { lstKpis, lstTypes, new ExportKpiReportToCsv(), strReport, null }));
            // In CSV the category bounds are separated by a space instead of a comma, which is the
            // field separator. The total range is padded with a space on each side.
            Assert.Equal(new[] { "StatisticsKpi,RX Power", "StatisticsText,RX Power", "Category,Percentage,Count,Minimum,Maximum,Average",
                "(-INF -95),25,1,-100,-100,-100", "[-95 -85),50,2,-90,-88,-89", "[-85 -75),0,0,-,-,-", "[-75 -65),25,1,-70,-70,-70",
                "[-65 +INF),0,0,-,-,-", " (-INF +INF) ,100,4,-100,-70,-87", "StatisticsKpi,TX Power" }, File.ReadAllLines(strReport).Take(10));
            // The median of -100, -90, -88 and -70 is -89, where their average is -87.
            string strMedian = Path.Combine(strFolder, "Out", "Median.csv");
            // With four values the median averages the middle two, -90 and -88.
            Assert.True(new KpiReport(1, lstFiles).Report(new object[] { lstKpis, new List<StatisticsType> { StatisticsType.Median }, new ExportKpiReportToCsv(), strMedian, null }));
            Assert.Contains(" (-INF +INF) ,-89", File.ReadAllLines(strMedian));
            Directory.Delete(strFolder, true);
        }

        [Fact]
        public void CompareKpiReportOverTableAndCsvFiles()
        {
            string strFolder = NewFolder();
            string strCsv = Path.Combine(strFolder, "Drive2.csv");
            // Day 2 has two values: -80 falls in [-85,-75) and -60 in [-65,+INF), averaging -70.
            File.WriteAllText(strCsv, "Time,RX Power\n11:00:01,-80\n11:00:02,-60\n");
            CompareKpiReport udtReport = new CompareKpiReport(1);
            udtReport.AddCompareSource("Day 1", NewTable());
            // A file that is not there is left out of its source.
            udtReport.AddCompareSource("Day 2", new List<string> { strCsv, Path.Combine(strFolder, "Missing.csv") });
            string strFile = Path.Combine(strFolder, "Compare.xls");
            File.Copy(PathReadonly.m_strMultiReportTplEn, strFile);
            // Each source gets its own Statistics block under the KPI, headed by the source name
            // instead of the KPI.
            Assert.True(udtReport.Report(new object[] { new List<string> { "RX Power" }, new List<StatisticsType> { StatisticsType.Count, StatisticsType.Average },
                new ExportCompareKpiReportToExcel(), strFile, null }));
            Assert.Equal(new[] { "KPI,RX Power", "Statistics,Day 1", RxCategories, "Count,1,2,0,1,0,4", "Average,-100,-89,-,-70,-,-87",
                "Statistics,Day 2", RxCategories, "Count,0,0,1,0,1,2", "Average,-,-,-80,-,-60,-70" }, ReadSheet(strFile, "ReportData"));
            Directory.Delete(strFolder, true);
        }

        [Fact]
        public void FormKpiReportExportsDistributionOfTable()
        {
            // Six values and a null: -100, -90, -80, -70, -60 and -88.
            DataTable dtbData = new DataTable();
            dtbData.Columns.Add("RX Power", typeof(double));
            foreach (object objValue in new object[] { -100.0, -90.0, -80.0, -70.0, -60.0, -88.0, DBNull.Value })
            {
                dtbData.Rows.Add(objValue);
            }
            // Initialize alone writes the report; the form is disposed right after it returns.
            string strFile = RunAndFindReport(() =>
            {
                using (FormKpiReport frmReport = new FormKpiReport())
                {
                    frmReport.Initialize(dtbData, "RX Power", 1);
                }
            }, "RX Power Statistics");
            // Six values: one in (-INF,-95), two (-90, -88) in [-95,-85), and one in each
            // remaining range. That gives 16.67 and 33.33 percent and cumulative counts 1, 3, 4,
            // 5, 6. The total range column is absent here.
            Assert.Equal(new[] { "RX Power Statistics,4,5", "Category,(-INF,-95),[-95,-85),[-85,-75),[-75,-65),[-65,+INF)",
                "Percentage,16.67,33.33,16.67,16.67,16.67", "Count,1,2,1,1,1", "Cumulative Percentage,16.67,50.00,66.67,83.33,100.00",
                "Cumulative Count,1,3,4,5,6" }, ReadSheet(strFile, "3"));
            // The average is -488 / 6 = -81.33, with minimum -100 and maximum -60.
            Assert.Equal(new[] { "RX Power Statistics,1,3,,", ",Ave Value,Min Value,Max Value", "RX Power,-81.33,-100.00,-60.00" }, ReadSheet(strFile, "4"));
            File.Delete(strFile);
        }

        [Fact]
        public void FormDataStatisticsReportFromCsvFilesAndFromData()
        {
            string strFolder = NewFolder();
            string strCsv = Path.Combine(strFolder, "Drive1.csv");
            File.WriteAllText(strCsv, Csv);
            // The dialog calls the handler when Export is pressed. This handler feeds it the Csv
            // samples for the technology the dialog has chosen.
            FormParamersChanged udtFromFiles = delegate(FormDataStatisticsReport frmSender)
            {
                frmSender.Initialize(new List<string> { strCsv }, frmSender.GetTechnologyID());
                frmSender.Static();
            };
            FormParamersChanged udtFromData = delegate(FormDataStatisticsReport frmSender)
            {
                // Two lists holding -100, -90, -80 and -60. Their average, -330 / 4 = -82.5, is
                // the one checked below.
                frmSender.Initialize(new List<List<object>> { new List<object> { -100.0, -90.0 }, new List<object> { -80.0, -60.0 } }, frmSender.GetTechnologyID());
                frmSender.Static();
            };
            List<string> lstKpis = new List<string>();
            // TX Power from the CSV is -20, -10, 0 and 10, one in each of the first four
            // categories; the average is -20 / 4 = -5.
            string strFile = RunAndFindReport(() => RunDataStatistics("CDMA", "TX Power", udtFromFiles, lstKpis), "TX Power Statistics");
            // First the technologies offered, then the KPIs of CDMA once it is chosen.
            Assert.Equal(new[] { "CDMA", "EVDO", "RX Power", "TX Power", "TX Adj", "F-FCH FER", "Strongest Ec/Io", "Best Ec/Io" }, lstKpis);
            Assert.Equal(new[] { "Percentage,25.00,25.00,25.00,25.00,0.00", "Count,1,1,1,1,0" }, ReadSheet(strFile, "3").Skip(2).Take(2));
            Assert.Equal("TX Power,-5.00,-20.00,10.00", ReadSheet(strFile, "4")[2]);
            File.Delete(strFile);

            // A KPI the chosen technology does not offer is not taken: its first KPI stays chosen.
            lstKpis.Clear();
            strFile = RunAndFindReport(() => RunDataStatistics("EVDO", "TX Adj", udtFromData, lstKpis), "RX Power Statistics");
            Assert.Equal(new[] { "CDMA", "EVDO", "RX Power", "TX Power", "Best Ec/Io" }, lstKpis);
            // -100, -90, -80 and -60 fill categories 1, 2, 3 and 5, so the cumulative percentage
            // stays at 75 across the empty fourth one.
            Assert.Equal(new[] { "Count,1,1,1,0,1", "Cumulative Percentage,25.00,50.00,75.00,75.00,100.00" }, ReadSheet(strFile, "3").Skip(3).Take(2));
            Assert.Equal("RX Power,-82.50,-100.00,-60.00", ReadSheet(strFile, "4")[2]);
            File.Delete(strFile);
            Directory.Delete(strFolder, true);
        }

        /// <summary>
        /// Shows the dialog for CDMA and EVDO, chooses a technology and a KPI, notes the lists it offers
        /// and presses Export; the handler (the host's) starts the statistics.
        /// </summary>
        private static void RunDataStatistics(string strTechnology, string strKpi, FormParamersChanged udtHandler, List<string> lstSeen)
        {
            // Technology IDs 1 and 2 are offered, and appear as CDMA and EVDO in the table combo
            // box.
            FormDataStatisticsReport frmReport = new FormDataStatisticsReport(new List<int> { 1, 2 }, AnalysisType.KPIAnalysis);
            frmReport.OnFormParamersChanged += udtHandler;
            frmReport.Show();
            ComboBox cmbTable = (ComboBox)frmReport.Controls["cmbTable"];
            ComboBox cmbColumn = (ComboBox)frmReport.Controls["cmbColumn"];
            // The technology list is read before SetDefaultSelection and the KPI list after it, so
            // the KPI list is the one of the chosen technology.
            lstSeen.AddRange(cmbTable.Items.Cast<object>().Select(Convert.ToString));
            frmReport.SetDefaultSelection(strTechnology, strKpi);
            lstSeen.AddRange(cmbColumn.Items.Cast<object>().Select(Convert.ToString));
            ((Button)frmReport.Controls["btnExport"]).PerformClick();
            // Export runs the handler, which starts the statistics; the wait lasts until the form
            // closes or hides.
            WaitFor(60, () => frmReport.IsDisposed || !frmReport.Visible);
        }

        [Fact]
        public void KpiStatisticsSettingSavesChosenKpis()
        {
            string strConfigure = PathReadonly.m_strConfigurePath + "\\Report.xml";
            // The file's text is kept so finally can put it back even when an assertion fails.
            string strSaved = File.ReadAllText(strConfigure);
            try
            {
                using (FormKPIStatisticsSetting frmSetting = new FormKPIStatisticsSetting())
                {
                    frmSetting.Show();
                    // The user adds TX Adj to the CDMA KPIs and presses OK.
                    Control ctlSetting = ((TabControl)frmSetting.Controls["tabControlKPI"]).TabPages[0].Controls[0];
                    ListBox lstbSource = (ListBox)ctlSetting.Controls["lstbSourceKPI"];
                    lstbSource.SetSelected(lstbSource.Items.IndexOf("TX Adj"), true);
                    ((Button)ctlSetting.Controls["btnAdd"]).PerformClick();
                    ((Button)frmSetting.Controls["btnOK"]).PerformClick();
                }
                ReportConfigureManager udtConfigure = new ReportConfigureManager();
                Assert.True(udtConfigure.Load(strConfigure));
                // TX Adj is appended after the CDMA KPIs already configured, and the EVDO list
                // stays as it was.
                Assert.Equal(new[] { "RX Power", "TX Power", "Strongest Ec/Io", "F-FCH FER", "TX Adj" }, udtConfigure.GetStatisticsKpis(1));
                Assert.Equal(new[] { "RX Power", "Best Ec/Io" }, udtConfigure.GetStatisticsKpis(2));
            }
            finally
            {
                File.WriteAllText(strConfigure, strSaved);
            }
        }
    }
}
