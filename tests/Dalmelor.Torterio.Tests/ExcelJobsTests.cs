/*
 * Exercises the program's Excel features against real .xls files. It covers export dialogs fed a
 * grid or a table, a scanner that fills a combo box and a grid from a workbook, the error-message
 * table, and the helpers that open and close workbooks through Excel interop. WriteWorkbook builds
 * input workbooks with NPOI, and ReadSheet flattens the first sheet of an output file into one
 * string, so each export is checked with a single assertion. NewGrid and NewTable carry the same
 * two data rows, so every export expects the same Site and Rssi rows. ExportWhenShown must be
 * started before the call that opens a modal dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Framework.Common.ExcelScan;
using Dalmelor.Torterio.Framework.UI;
using Janus.Windows.GridEX;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

using static Dalmelor.Torterio.Tests.TestSupport;

namespace Dalmelor.Torterio.Tests
{
    /// <summary>
    /// F13 to F16: Excel export dialogs, scanning a workbook into a grid, opening and closing workbooks.
    /// </summary>
    public class ExcelJobsTests
    {
        /// <summary>
        /// Writes an .xls workbook: each sheet is its name followed by rows of cell texts.
        /// </summary>
        private static string WriteWorkbook(string strFile, params object[][] arySheets)
        {
            // Each sheet array holds its name at index 0 and then one string array per row, so
            // arySheet[1] becomes sheet row 0. For example, { "Sheet1", { "Site", "Rssi" } } gives
            // one sheet with a single two-cell row.
            HSSFWorkbook udtBook = new HSSFWorkbook();
            foreach (object[] arySheet in arySheets)
            {
                ISheet udtSheet = udtBook.CreateSheet((string)arySheet[0]);
                for (int intRow = 1; intRow < arySheet.Length; intRow++)
                {
                    string[] aryCells = (string[])arySheet[intRow];
                    IRow udtRow = udtSheet.CreateRow(intRow - 1);
                    for (int intColumn = 0; intColumn < aryCells.Length; intColumn++)
                    {
                        // Every cell is written as a string, so numbers in an input workbook are
                        // text, not numeric cells.
                        udtRow.CreateCell(intColumn).SetCellValue(aryCells[intColumn]);
                    }
                }
            }
            // File.Create replaces an existing file of that name. Returning the path lets a caller
            // build and use the workbook in one expression.
            using (FileStream stmFile = File.Create(strFile))
            {
                udtBook.Write(stmFile);
            }
            return strFile;
        }

        /// <summary>
        /// The cells of the first sheet of an .xls file as text, row by row.
        /// </summary>
        private static string ReadSheet(string strFile)
        {
            using (FileStream stmFile = File.OpenRead(strFile))
            {
                // Only the first sheet is read, and its name leads the result.
                ISheet udtSheet = new HSSFWorkbook(stmFile).GetSheetAt(0);
                string strText = udtSheet.SheetName;
                // LastRowNum is the 0-based index of the last row, hence <=. Each row adds a "|"
                // and then its comma-joined cells, giving for example
                // "Sheet1|Site,Rssi|A,-75.5|B,-80".
                for (int intRow = 0; intRow <= udtSheet.LastRowNum; intRow++)
                {
                    strText += "|";
                    // GetRow gives null for a row never created. The null check in the loop
                    // condition turns such a row into an empty segment between bars instead of an
                    // exception.
                    IRow udtRow = udtSheet.GetRow(intRow);
                    for (int intColumn = 0; null != udtRow && intColumn < udtRow.LastCellNum; intColumn++)
                    {
                        // LastCellNum is one past the last cell index. Convert.ToString turns a
                        // missing cell into an empty string.
                        strText += (0 < intColumn ? "," : "") + Convert.ToString(udtRow.GetCell(intColumn));
                    }
                }
                return strText;
            }
        }

        /// <summary>
        /// The middle column "Note" is hidden. Because the expected exports hold only Site and
        /// Rssi, the grid cases check that hidden columns are left out.
        /// </summary>
        private static GridEX NewGrid()
        {
            GridEX gridData = new GridEX();
            gridData.RootTable = new GridEXTable();
            gridData.RootTable.Columns.Add("Site");
            gridData.RootTable.Columns.Add("Note").Visible = false;
            gridData.RootTable.Columns.Add("Rssi");
            // Rssi values are doubles. -80.0 is expected back as "-80" and -75.5 as "-75.5".
            gridData.AddItem(new object[] { "A", "hidden", -75.5 });
            gridData.AddItem(new object[] { "B", "hidden", -80.0 });
            return gridData;
        }

        /// <summary>
        /// Same rows as the grid, without the hidden column, typed string and double.
        /// </summary>
        private static DataTable NewTable()
        {
            DataTable dtbData = new DataTable();
            dtbData.Columns.Add("Site", typeof(string));
            dtbData.Columns.Add("Rssi", typeof(double));
            dtbData.Rows.Add("A", -75.5);
            dtbData.Rows.Add("B", -80.0);
            return dtbData;
        }

        /// <summary>
        /// Types the file name into the export dialog once it is shown and presses Export. After 30 s
        /// (a failed export leaves a message box open) it closes the open forms, so the dialog's
        /// ShowDialog returns and the test fails instead of hanging.
        /// </summary>
        private static System.Windows.Forms.Timer ExportWhenShown<TForm>(string strFile) where TForm : Form
        {
            // A WinForms timer raises Tick through the message loop of the thread that created it.
            // The modal loop of the dialog keeps pumping that loop, so the handler runs while the
            // dialog's ShowDialog call is still blocked.
            System.Windows.Forms.Timer tmrUser = new System.Windows.Forms.Timer();
            DateTime dtmDeadline = DateTime.Now.AddSeconds(30);
            // Captured by the handler, so Export is pressed only once even when the dialog stays
            // visible across later ticks, for example behind a message box.
            bool blnClicked = false;
            tmrUser.Interval = 100;
            tmrUser.Tick += delegate
            {
                // The open forms are copied first, because closing a form while enumerating
                // Application.OpenForms would change the collection.
                foreach (Form frmOpen in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    // Once the deadline passes, every open form is closed on each tick, the
                    // message box and the dialog alike.
                    if (DateTime.Now > dtmDeadline)
                    {
                        frmOpen.Close();
                    }
                    else if (!blnClicked && frmOpen is TForm && frmOpen.Visible)
                    {
                        blnClicked = true;
                        // Controls are looked up by name among the form's direct children, so the
                        // dialog must keep these names at its top level.
                        frmOpen.Controls["m_txtFileFullName"].Text = strFile;
                        ((Button)frmOpen.Controls["btnExport"]).PerformClick();
                    }
                }
            };
            // The caller's using block disposes the timer after the modal call returns, which
            // stops further ticks.
            tmrUser.Start();
            return tmrUser;
        }

        /// <summary>
        /// Three cases: a table, a grid, and a table with a template. All three expect the same
        /// sheet, named "Export Message", with one header row.
        /// </summary>
        [Fact]
        public void ExcelExporterToolExportsTableAndGridWithAndWithoutTemplate()
        {
            string strFolder = NewFolder();
            // The template is an .xls workbook despite its .tpl extension, and already holds the
            // header row Site,Rssi.
            string strTemplate = WriteWorkbook(Path.Combine(strFolder, "Export.tpl"), new object[] { "Sheet1", new[] { "Site", "Rssi" } });
            foreach (string strCase in new[] { "table", "grid", "table+template" })
            {
                string strFile = Path.Combine(strFolder, strCase + ".xls");
                ContextMenuStrip cntmsMenu = new ContextMenuStrip();
                ExcelExporterTool udtTool = new ExcelExporterTool();
                // "table" and "table+template" pass the table and no grid, and "grid" passes the
                // grid and no table. Only "table+template" passes the template; the others pass
                // "".
                udtTool.InitExportInformation(cntmsMenu, ".xls", strCase.EndsWith("template") ? strTemplate : "",
                    strCase.StartsWith("grid") ? NewGrid() : null, strCase.StartsWith("table") ? NewTable() : null);
                using (ExportWhenShown<FormDataExcelExporter>(strFile))
                {
                    // The first menu item, added by InitExportInformation, opens the dialog. The
                    // timer fills in the file name and presses Export, and the click returns once
                    // the dialog closes.
                    cntmsMenu.Items[0].PerformClick();
                }
                // The template's own header row is not repeated in the output, since the expected
                // text has one Site,Rssi row.
                Assert.Equal("Export Message|Site,Rssi|A,-75.5|B,-80", ReadSheet(strFile));
            }
        }

        [Fact]
        public void FormExcelExportExportsGridAndTableThroughTemplate()
        {
            string strFolder = NewFolder();
            string strFile = Path.Combine(strFolder, "grid.xls");
            // FormExcelExport is shown modeless, so the test sets the name and clicks Export
            // directly, without a timer.
            using (FormExcelExport frmExport = new FormExcelExport())
            {
                frmExport.Initialize(NewGrid());
                frmExport.Show();
                frmExport.Controls["m_txtFileFullName"].Text = strFile;
                ((Button)frmExport.Controls["btnExport"]).PerformClick();
                // Either a disposed or a hidden form counts as finished, so the wait holds
                // whichever the form does after exporting.
                WaitFor(30, () => frmExport.IsDisposed || !frmExport.Visible);
            }
            Assert.Equal("Sheet1|Site,Rssi|A,-75.5|B,-80", ReadSheet(strFile));

            // This template has a sheet "Data" with a single "title" cell, yet the output checked
            // below is "Sheet1" with just the data rows.
            string strTemplate = WriteWorkbook(Path.Combine(strFolder, "Export.tpl"), new object[] { "Data", new[] { "title" } });
            strFile = Path.Combine(strFolder, "table.xls");
            using (FormExcelExport frmExport = new FormExcelExport())
            {
                // This overload is given the file name itself, so the text box is not typed into
                // here.
                frmExport.Initialize(NewTable(), NewGrid(), strTemplate, strFile);
                frmExport.Show();
                ((Button)frmExport.Controls["btnExport"]).PerformClick();
                WaitFor(30, () => frmExport.IsDisposed || !frmExport.Visible);
            }
            Assert.Equal("Sheet1|Site,Rssi|A,-75.5|B,-80", ReadSheet(strFile));

            // A caller that clears the cancel flag before exporting gets every row.
            ExcelExporter udtExporter = new ExcelExporter();
            // No grid is passed, only the table.
            udtExporter.SetDataTable(NewTable(), null);
            udtExporter.TaskCancel = false;
            strFile = Path.Combine(strFolder, "reset.xls");
            // An empty template path writes the plain "Sheet1" layout seen in the other exports.
            udtExporter.Export("", strFile);
            Assert.Equal("Sheet1|Site,Rssi|A,-75.5|B,-80", ReadSheet(strFile));
        }

        [Fact]
        public void ExcelScanerShowsSheetsInGridAndErrorMessagesListRows()
        {
            // Two sheets. In "Sites", row B's Lat cell is a single space.
            string strFile = WriteWorkbook(Path.Combine(NewFolder(), "Scan.xls"),
                new object[] { "Sites", new[] { "Site", "Lat" }, new[] { "A", "31.2" }, new[] { "B", " " } },
                new object[] { "Drive", new[] { "Time", "Rssi" }, new[] { "10:00", "-75" } });
            // The combo box and the grid sit on a shown form, as they do in the program.
            using (Form frmHost = new Form())
            using (ExcelScaner udtScaner = new ExcelScaner())
            {
                ComboBox cbxSheet = new ComboBox();
                GridEX gridSheet = new GridEX();
                frmHost.Controls.Add(cbxSheet);
                frmHost.Controls.Add(gridSheet);
                frmHost.Show();
                // Initialize binds the controls and must come before Open.
                udtScaner.Initialize(cbxSheet, gridSheet);
                udtScaner.Open(strFile);

                // Sheet names are listed in workbook order, and the first sheet becomes current.
                Assert.Equal(new object[] { "Sites", "Drive" }, new object[] { cbxSheet.Items[0], cbxSheet.Items[1] });
                Assert.Equal("Sites", udtScaner.CurrentSheet.Name);
                // Two rows, not three: the first sheet row becomes the column captions instead of
                // a data row.
                Assert.Equal(2, gridSheet.RowCount);
                Assert.Equal("Lat", gridSheet.RootTable.Columns[1].Caption);
                Assert.Equal("31.2", gridSheet.GetRow(0).Cells[1].Value);
                // The cell holding a single space comes back as "".
                Assert.Equal("", gridSheet.GetRow(1).Cells[1].Value);

                // Selecting another sheet in the combo box reloads the grid without any further
                // call on the scanner.
                cbxSheet.SelectedIndex = 1;
                Assert.Equal("Rssi", gridSheet.RootTable.Columns[1].Caption);
                Assert.Equal("-75", gridSheet.GetRows()[0].Cells[1].Value);
            }

            // A caller records what it finds wrong by 0-based row and shows the table (1-based rows).
            ExcelErrorMessages udtErrors = new ExcelErrorMessages();
            udtErrors.RecordErrorMessage(0, "Column Pci is missing.");
            DataTable dtbErrors = udtErrors.ErrorData;
            Assert.Single(dtbErrors.Rows);
            // Row 0 is stored as the text "1", not as a number.
            Assert.Equal("1", dtbErrors.Rows[0]["Row"]);
            Assert.Equal("Column Pci is missing.", dtbErrors.Rows[0]["ErrorMessage"]);
        }

        [Fact]
        public void OpenExcelFileOpensWorkbookAndCloseExcelAppClosesIt()
        {
            string strFile = WriteWorkbook(Path.Combine(NewFolder(), "Open.xls"), new object[] { "Sheet1", new[] { "Site" } });
            // Both helpers open the workbook with a second argument of 1. The file still reads
            // back unchanged afterwards.
            MyMethods.OpenExcelFile(strFile, 1);
            TorterioUtils.OpenExcelFile(strFile, 1);
            Assert.Equal("Sheet1|Site", ReadSheet(strFile));

            Microsoft.Office.Interop.Excel.Application appExcel;
            Microsoft.Office.Interop.Excel.Workbook wkbExcel;
            // A missing file gives false, and no exception reaches the test.
            Assert.False(MyMethods.OpenExcelFile(strFile + ".missing", out appExcel, out wkbExcel));
            // On success both the application and the workbook are handed back through the out
            // arguments.
            Assert.True(MyMethods.OpenExcelFile(strFile, false, out appExcel, out wkbExcel));
            // Interop collections are 1-based, so index 1 is the first sheet.
            Microsoft.Office.Interop.Excel.Worksheet wktExcel = (Microsoft.Office.Interop.Excel.Worksheet)wkbExcel.Worksheets[1];
            // The change exists only in the open workbook until Excel saves it.
            wktExcel.Cells[1, 1] = "Changed";
            MyMethods.CloseExcelApp(appExcel, wkbExcel, wktExcel);
            // Showing the application writes each workbook still open: the closed one keeps its file.
            appExcel.Visible = true;
            // The file still holds "Site", so closing did not save the change made in cell A1.
            Assert.Equal("Sheet1|Site", ReadSheet(strFile));
        }
    }
}
