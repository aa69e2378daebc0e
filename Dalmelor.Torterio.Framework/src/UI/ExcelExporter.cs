/*
 * Writes rows from a DataTable or a GridEX into an Excel workbook through COM interop and saves it
 * to a target path. It either fills a copy of a template or fills a new single-sheet workbook.
 * SetDataTable must be called before Export. When a grid is given, it decides which columns appear
 * and supplies their captions; when a table is given, it supplies the values. ExportProgress grows
 * by 5 after the workbook opens, by 1 per row and by 5 in finally. TaskCancel stops the loops
 * after the current column or row. Export resets neither the counter nor the flag. Errors are
 * shown in a message box instead of being thrown.
 */
using System;
using System.Data;
using System.IO;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.Collections.Generic;
using Janus.Windows.GridEX;

using Dalmelor.Torterio.Framework.Common;

namespace Dalmelor.Torterio.Framework.UI
{
    public class ExcelExporter
    {
        /// <summary>
        /// Either argument may be null. With no grid, every table column is exported; with no
        /// table, values come from the grid rows.
        /// </summary>
        public void SetDataTable(DataTable dtbDataTable, GridEX gridExExport)
        {
            m_dtbExport = dtbDataTable;
            m_gridExExport = gridExExport;
        }

        public int ExportProgress
        {
            get { return m_intExportProgress; }
        }

        public bool TaskCancel
        {
            get { return m_boolIsCancel; }
            set { m_boolIsCancel = value; }
        }

        public void Export(string strTemplateFullName, string strExportedFileFullName)
        {
            Microsoft.Office.Interop.Excel.Application exlApp = null;
            
            try
            {
                exlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                // Turning alerts off keeps Excel from showing prompts, such as when overwriting a
                // file during save.
                exlApp.DisplayAlerts = false;

                Workbook exlWorkBook;
                // With a template, the template is copied over the target path and that copy is
                // opened and later saved in place. Without one, a new workbook with one worksheet
                // is created and written with SaveAs.
                if (strTemplateFullName != "")
                {
                    System.IO.File.Copy(strTemplateFullName, strExportedFileFullName, true);
                    exlWorkBook = exlApp.Workbooks.Open(strExportedFileFullName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
                else
                {
                    exlWorkBook = exlApp.Workbooks.Add(XlWBATemplate.xlWBATWorksheet);
                }

                m_intExportProgress += 5;

                // Excel collections are 1-based, so index 1 is the first sheet.
                Worksheet exlWorkSheet = (Worksheet)exlWorkBook.Worksheets[1];
                exlWorkSheet.Name = "Sheet1";

                // Maps each output column position to a source column index. The index points into
                // the table's columns when a table is used, or into the grid's root columns when
                // only the grid is used.
                List<int> lstColumnIndex = new List<int>();

                if (null == m_gridExExport)
                {
                    for (int intColumnIndex = 0; intColumnIndex < m_dtbExport.Columns.Count; intColumnIndex++)
                    {
                        lstColumnIndex.Add(intColumnIndex);
                        exlWorkSheet.Cells[1, intColumnIndex + 1] = m_dtbExport.Columns[intColumnIndex].ColumnName;

                        if (TaskCancel)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Keeps only visible grid columns whose DataMember names a table column. For
                    // example, visible columns A (DataMember Id) and C (DataMember Name), with
                    // hidden B, over a table ordered Name, Id give indices [1, 0] and headers A,
                    // C. Visible columns with no matching table column are skipped, which keeps
                    // headers aligned with data.
                    if (m_dtbExport != null)
                    {
                        int intShowedColumnIndex = 1;
                        for (int intColumnIndex = 0; intColumnIndex < this.m_gridExExport.RootTable.Columns.Count; intColumnIndex++)
                        {
                            if (this.m_gridExExport.RootTable.Columns[intColumnIndex].Visible)
                            {
                                if (-1 != m_dtbExport.Columns.IndexOf(m_gridExExport.RootTable.Columns[intColumnIndex].DataMember))
                                {
                                    lstColumnIndex.Add(m_dtbExport.Columns.IndexOf(m_gridExExport.RootTable.Columns[intColumnIndex].DataMember));
                                    exlWorkSheet.Cells[1, intShowedColumnIndex++] = this.m_gridExExport.RootTable.Columns[intColumnIndex].Caption;
                                }
                            }
                        }
                    }
                    else
                    {
                        int intShowedColumnIndex = 1;
                        for (int intColumnIndex = 0; intColumnIndex < this.m_gridExExport.RootTable.Columns.Count; intColumnIndex++)
                        {
                            if (this.m_gridExExport.RootTable.Columns[intColumnIndex].Visible)
                            {
                                // This index comes from RootTable.Columns, but later it is used as
                                // a cell index into each grid row.
                                lstColumnIndex.Add(intColumnIndex);
                                exlWorkSheet.Cells[1, intShowedColumnIndex++] = this.m_gridExExport.RootTable.Columns[intColumnIndex].Caption;
                            }
                        }
                    }
                }

                if (m_dtbExport != null)
                {
                    // Row 1 holds the headers, so table row i is written to Excel row i + 2.
                    for (int intRowIndex = 0; intRowIndex < m_dtbExport.Rows.Count; intRowIndex++)
                    {
                        for (int intColumnIndex = 0; intColumnIndex < lstColumnIndex.Count; intColumnIndex++)
                        {
                            exlWorkSheet.Cells[intRowIndex + 2, intColumnIndex + 1] = m_dtbExport.Rows[intRowIndex][lstColumnIndex[intColumnIndex]];
                        }
                        m_intExportProgress++;

                        if (TaskCancel)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // Grid rows are taken from GetRows, which is called again on every row and
                    // every cell.
                    for (int intRowIndex = 0; intRowIndex < m_gridExExport.GetRows().Length; intRowIndex++)
                    {
                        for (int intColumnIndex = 0; intColumnIndex < lstColumnIndex.Count; intColumnIndex++)
                        {
                            exlWorkSheet.Cells[intRowIndex + 2, intColumnIndex + 1] = this.m_gridExExport.GetRows()[intRowIndex].Cells[lstColumnIndex[intColumnIndex]].Value;
                        }
                        m_intExportProgress++;

                        if (TaskCancel)
                        {
                            break;
                        }
                    }
                }

                // A template copy already exists at the target path and only needs Save; a new
                // workbook must be written there with SaveAs.
                if (strTemplateFullName != "")
                {
                    exlWorkBook.Save();
                }
                else
                {
                    ((Microsoft.Office.Interop.Excel._Worksheet)exlWorkSheet).SaveAs(strExportedFileFullName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
            }
            catch (Exception error)
            {
                // The failure is only shown to the user, and Export returns normally, so callers
                // cannot distinguish a failed export from a successful one.
                MessageBox.Show("访问Excel文件: " + strExportedFileFullName + " 出错.详细信息: " + error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                MyMethods.CloseExcelApp(exlApp, null, null);
                // Runs on success, cancel and error alike. A full export of 100 table rows on a
                // fresh instance ends at 5 + 100 + 5 = 110.
                m_intExportProgress += 5;
            }

        }

        private GridEX m_gridExExport = null;
        private DataTable m_dtbExport = null;
        /// <summary>
        /// Accumulates across calls and has no upper bound, so it is a count rather than a
        /// percentage.
        /// </summary>
        private int m_intExportProgress = 0;
        private bool m_boolIsCancel = false;
    }
}
