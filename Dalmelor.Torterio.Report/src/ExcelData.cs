/*
 * Collects report blocks in memory, writes them into named sheets of a copied Excel template, and
 * runs a workbook macro to finish the report. Callers use the Add overloads first, then
 * InitializeExceInterface to copy the template and open it in a new Excel instance. Next a Fill
 * method writes blocks from row 1 (or row 2 for multi-count) of each target sheet, ExportReport
 * runs the macro and then either shows Excel or saves, and ReleaseObject quits Excel. Most steps
 * log their exceptions instead of throwing. A failed open therefore leaves the workbook null, and
 * later sheet lookups return null, so nothing gets written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 报表数据，写入Excel模板并运行宏。
    /// </summary>
    public class ExcelData
    {
        #region Constructors

        /// <summary>
        /// 构造方法。
        /// </summary>
        public ExcelData()
        {
            // All five lists begin empty, so filling before any Add writes nothing but does not
            // fail.
            m_lstXLSHeader = new List<XLSHeader>();
            m_lstXLSSeries = new List<XLSSeries>();
            m_lstXLSMultiSeries = new List<XLSMultiSeries>();
            m_lstXLSTable = new List<XLSTable>();
            m_lstXLSMultiCount = new List<XLSMultiSeries>();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Items are written in the order they were added, one row each.
        /// </summary>
        public void Add(XLSHeader udtXLSHeader)
        {
            m_lstXLSHeader.Add(udtXLSHeader);
        }

        public void Add(XLSMultiSeries udtXLSMultiSeries)
        {
            m_lstXLSMultiSeries.Add(udtXLSMultiSeries);
        }

        public void Add(XLSSeries udtXLSSeries)
        {
            m_lstXLSSeries.Add(udtXLSSeries);
        }

        public void Add(XLSTable udtXLSTable)
        {
            m_lstXLSTable.Add(udtXLSTable);
        }

        /// <summary>
        /// Goes into a separate list, but ExportMultiCount pairs entry i of this list with entry i
        /// of the multi-series list, so the two lists must be built in step.
        /// </summary>
        public void AddMultiCount(XLSMultiSeries udtXLSMultiCount)
        {
            m_lstXLSMultiCount.Add(udtXLSMultiCount);
        }

        /// <summary>
        /// 复制模板文件并打开Excel。
        /// </summary>
        /// <param name="strTemplateFileName">Template file.</param>
        /// <param name="strReportFileName">Report file.</param>
        /// <param name="isExcelVisible">Whether Excel is shown.</param>
        public void InitializeExceInterface(string strTemplateFileName, string strReportFileName, bool isExcelVisible)
        {
            Dalmelor.Torterio.Utility.LogConsole.WriteInfo("开始初始化Excel实例...模板文件：" + strTemplateFileName);

            // Stored for ExportReport's log line; the visibility flag also decides whether
            // ExportReport saves and whether ReleaseObject quits Excel.
            m_strFileFullName = strReportFileName;
            m_isExcelVisible = isExcelVisible;

            try
            {
                // Passing true overwrites any existing report file. All later writes go to the
                // copy, and the template itself is never opened.
                new FileInfo(strTemplateFileName).CopyTo(strReportFileName, true);

                Dalmelor.Torterio.Utility.LogConsole.WriteInfo("实例化一个Excel应用程序对象并打开");

                m_excelApplicationExcel = new Excel.Application();
                // Alerts follow visibility: a hidden instance suppresses Excel prompts that would
                // otherwise wait for a user nobody can see.
                m_excelApplicationExcel.DisplayAlerts = m_isExcelVisible;
                m_excelApplicationExcel.AlertBeforeOverwriting = m_isExcelVisible;

                // Workbooks.Open takes fourteen optional COM arguments after the file name, and
                // Missing.Value leaves each at Excel's default.
                object missing = Missing.Value;
                m_excelWorkBookExcel = m_excelApplicationExcel.Workbooks.Open(strReportFileName, missing, missing, missing,
                    missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);

                Dalmelor.Torterio.Utility.LogConsole.WriteInfo("Creat ExcelApplication Succeeded");
            }
            catch (Exception ex)
            {
                // The error is only logged, so the application or workbook field may still be null
                // when later methods run.
                Dalmelor.Torterio.Utility.LogConsole.WriteError("Creat ExcelApplication Error:" + ex);
            }
        }

        public void FillSummaryReportData()
        {
            try
            {
                // Headers go to the summary sheet and tables to the file-info sheet. If either
                // sheet is missing, its lookup returns null and that block is skipped silently.
                this.ExportHeader(this.GetWorksheetByName(ReportNameConst.SUMMARY_DATA));
                this.ExportTable(this.GetWorksheetByName(ReportNameConst.FILE_INFO));
            }
            catch (Exception ex)
            {
                Dalmelor.Torterio.Utility.LogConsole.WriteError("Fill survey report error. " + ex);
            }
        }

        public void FillEventReportData()
        {
            // Looks up the call-event sheet by its constant name and passes it to the overload,
            // which writes only the header block.
            this.FillEventReportData(this.GetWorksheetByName(ReportNameConst.CALL_EVENT_DATA));
        }

        public void FillEventReportData(Excel.Worksheet worksheetEvent)
        {
            try
            {
                this.ExportHeader(worksheetEvent);
            }
            catch (Exception ex)
            {
                Dalmelor.Torterio.Utility.LogConsole.WriteError("Fill survey report error. " + ex);
            }
        }

        public void FillMultiKPIData()
        {
            try
            {
                // Each block type has its own sheet, found by the sheet names "1" to "5".
                this.ExportHeader(this.GetWorksheetByName("1"));
                this.ExportSeries(this.GetWorksheetByName("2"));
                this.ExportMultiSeries(this.GetWorksheetByName("3"));
                this.ExportTable(this.GetWorksheetByName("4"));
                this.ExportMultiCount(this.GetWorksheetByName("5"));
            }
            catch (Exception ex)
            {
                Dalmelor.Torterio.Utility.LogConsole.WriteError("Fill survey report error. " + ex);
            }
        }

        /// <summary>
        /// 运行宏，显示或保存报表。
        /// </summary>
        /// <param name="strMacroName">Macro name.</param>
        public void ExportReport(string strMacroName)
        {
            try
            {
                object objReturn = new object();

                Dalmelor.Torterio.Utility.LogConsole.WriteInfo("Begin Run Macro...");
                // An empty parameter array means Excel's Run gets only the macro name.
                this.RunExcelMacro(strMacroName, new object[0], out objReturn, true);

                // A visible workbook is left open for the user to inspect and save; a hidden one
                // is saved to the copied report path.
                if (m_isExcelVisible)
                {
                    m_excelApplicationExcel.Visible = true;
                }
                else
                {
                    m_excelWorkBookExcel.Save();
                }

                Dalmelor.Torterio.Utility.LogConsole.WriteInfo(m_strFileFullName + "Export report success.");
            }
            catch (Exception ex)
            {
                Dalmelor.Torterio.Utility.LogConsole.WriteError("Export report error. " + ex);
                // ReleaseObject leaves a visible instance to the user, so it is shown even when a
                // step failed.
                if (m_isExcelVisible && null != m_excelApplicationExcel)
                {
                    m_excelApplicationExcel.Visible = true;
                }
            }
        }

        public object GetMultiKPIWorksheet()
        {
            return this.GetWorksheetByName(ReportNameConst.MULTI_KPI_DATA);
        }

        public object GetCallEventWorksheet()
        {
            return this.GetWorksheetByName(ReportNameConst.CALL_EVENT_DATA);
        }

        /// <summary>
        /// Worksheets[name] throws when no sheet has that name, and the access fails when the
        /// workbook never opened; both cases return null, which every Export method checks for.
        /// </summary>
        private Excel.Worksheet GetWorksheetByName(string strSheetName)
        {
            try
            {
                return (Excel.Worksheet)m_excelWorkBookExcel.Worksheets[strSheetName];
            }
            catch
            {
                return null;
            }
        }

        private void ExportHeader(Excel.Worksheet tempWorksheet)
        {
            if (tempWorksheet == null) return;

            // Writes name in column A and value in column B, one header per row. For example,
            // three headers fill rows 1 to 3.
            for (int intRow = 1, i = 0; i < m_lstXLSHeader.Count; i++, intRow++)
            {
                tempWorksheet.Cells[intRow, 1] = m_lstXLSHeader[i].m_strName;
                tempWorksheet.Cells[intRow, 2] = m_lstXLSHeader[i].m_strValue;
            }
        }

        /// <summary>
        /// Each series takes four rows. Row one holds name, "1" and length; row two the categories
        /// from column B; row three the values; row four is left blank. The increment at the end of
        /// the body and the loop's own increment together make that blank row, so a series starting
        /// at row 1 ends at row 3 and the next one starts at row 5.
        /// </summary>
        private void ExportSeries(Excel.Worksheet tempWorksheet)
        {
            if (tempWorksheet == null) return;

            for (int intRow = 1, i = 0; i < m_lstXLSSeries.Count; i++, intRow++)
            {
                tempWorksheet.Cells[intRow, 1] = m_lstXLSSeries[i].m_strName;
                tempWorksheet.Cells[intRow, 2] = "1";
                tempWorksheet.Cells[intRow, 3] = m_lstXLSSeries[i].m_intLength;
                intRow++;

                tempWorksheet.Cells[intRow, 1] = m_lstXLSSeries[i].m_strCategoryDescription;
                int intCol = 2;
                // Reads exactly m_intLength categories, so the category list must have at least
                // that many entries.
                for (int j = 0; j < m_lstXLSSeries[i].m_intLength; j++, intCol++)
                {
                    tempWorksheet.Cells[intRow, intCol] = m_lstXLSSeries[i].m_lstCategory[j];
                }
                intRow++;

                tempWorksheet.Cells[intRow, 1] = m_lstXLSSeries[i].m_strValueDescription;
                intCol = 2;
                for (int j = 0; j < m_lstXLSSeries[i].m_intLength; j++, intCol++)
                {
                    // Values may be fewer than m_intLength; the remaining columns get an empty
                    // string so old template contents are overwritten.
                    if (j < m_lstXLSSeries[i].m_lstValue.Count)
                    {
                        tempWorksheet.Cells[intRow, intCol] = m_lstXLSSeries[i].m_lstValue[j];
                    }
                    else
                    {
                        tempWorksheet.Cells[intRow, intCol] = "";
                    }
                }
                intRow++;
            }
        }

        /// <summary>
        /// Block layout: a row with name, series count and length; then a category row with a font
        /// colour per cell; then one row per series; then a blank row. For example, two series
        /// starting at row 1 use rows 1 to 4, leave row 5 blank, and the next block starts at row
        /// 6.
        /// </summary>
        private void ExportMultiSeries(Excel.Worksheet tempWorksheet)
        {
            if (tempWorksheet == null) return;

            for (int intRow = 1, i = 0; i < m_lstXLSMultiSeries.Count; i++, intRow++)
            {
                tempWorksheet.Cells[intRow, 1] = m_lstXLSMultiSeries[i].m_strName;
                tempWorksheet.Cells[intRow, 2] = m_lstXLSMultiSeries[i].m_intSeriesCount;
                tempWorksheet.Cells[intRow, 3] = m_lstXLSMultiSeries[i].m_intLength;
                intRow++;

                tempWorksheet.Cells[intRow, 1] = m_lstXLSMultiSeries[i].m_strCategoryDescription;
                int intCol = 2;
                for (int j = 0; j < m_lstXLSMultiSeries[i].m_intLength; j++, intCol++)
                {
                    tempWorksheet.Cells[intRow, intCol] = m_lstXLSMultiSeries[i].m_lstCategory[j];
                    // The cell is read back as a Range because font colour can only be set on a
                    // Range. m_lstColor needs an entry for each category column.
                    Excel.Range rngCell = (Excel.Range)tempWorksheet.Cells[intRow, intCol];
                    rngCell.Font.Color = m_lstXLSMultiSeries[i].m_lstColor[j];
                }
                intRow++;

                // The loop's increment moves down one row per series, so no extra increment is
                // needed after it.
                for (int k = 0; k < m_lstXLSMultiSeries[i].m_intSeriesCount; k++, intRow++)
                {
                    tempWorksheet.Cells[intRow, 1] = m_lstXLSMultiSeries[i].m_lstValueDescription[k];
                    intCol = 2;
                    for (int j = 0; j < m_lstXLSMultiSeries[i].m_intLength; j++, intCol++)
                    {
                        if (j < m_lstXLSMultiSeries[i].m_lstValue[k].Count)
                        {
                            tempWorksheet.Cells[intRow, intCol] = m_lstXLSMultiSeries[i].m_lstValue[k][j];
                        }
                        else
                        {
                            tempWorksheet.Cells[intRow, intCol] = "";
                        }
                    }
                }
            }
        }

        private void ExportMultiCount(Excel.Worksheet tempWorksheet)
        {
            if (tempWorksheet == null) return;

            for (int i = 0; i < m_lstXLSMultiCount.Count; i++)
            {
                // Fixed stride of ten rows starting at row 2: entry 0 uses rows 2 to 6, entry 1
                // rows 12 to 16, and so on. Rows written here are not related to the row counts of
                // the other blocks.
                int intRow = i * 10 + 2;
                int intCol = 2;
                // Rows alternate between the count lists and the multi-series lists: row+1 holds
                // count series 0, row+2 multi-series series 0, row+3 count series 1, row+4
                // multi-series series 1. Both entries need at least two value lists, and the
                // multi-series list needs at least as many entries as this one.
                for (int j = 0; j < m_lstXLSMultiCount[i].m_intLength; j++, intCol++)
                {
                    tempWorksheet.Cells[intRow, intCol] = m_lstXLSMultiCount[i].m_lstCategory[j];

                    // Columns past a value list's length are left as they are in the template, not
                    // cleared.
                    if (j < m_lstXLSMultiCount[i].m_lstValue[0].Count)
                    {
                        tempWorksheet.Cells[intRow + 1, intCol] = m_lstXLSMultiCount[i].m_lstValue[0][j];
                    }

                    if (j < m_lstXLSMultiSeries[i].m_lstValue[0].Count)
                    {
                        tempWorksheet.Cells[intRow + 2, intCol] = m_lstXLSMultiSeries[i].m_lstValue[0][j];
                    }

                    if (j < m_lstXLSMultiCount[i].m_lstValue[1].Count)
                    {
                        tempWorksheet.Cells[intRow + 3, intCol] = m_lstXLSMultiCount[i].m_lstValue[1][j];
                    }

                    if (j < m_lstXLSMultiSeries[i].m_lstValue[1].Count)
                    {
                        tempWorksheet.Cells[intRow + 4, intCol] = m_lstXLSMultiSeries[i].m_lstValue[1][j];
                    }
                }
            }
        }

        /// <summary>
        /// Block layout: a row with name, row count, column count and the two descriptions in
        /// columns A to E; a column-header row from column B; one data row per table row with its
        /// header in column A; then a blank row. For example, a 2-by-3 table at row 1 fills rows 1
        /// to 4, and the next starts at row 6.
        /// </summary>
        private void ExportTable(Excel.Worksheet tempWorksheet)
        {
            if (tempWorksheet == null) return;

            for (int intRow = 1, i = 0; i < m_lstXLSTable.Count; i++, intRow++)
            {
                tempWorksheet.Cells[intRow, 1] = m_lstXLSTable[i].m_strName;
                tempWorksheet.Cells[intRow, 2] = m_lstXLSTable[i].m_intRowNumber;
                tempWorksheet.Cells[intRow, 3] = m_lstXLSTable[i].m_intColNumber;
                tempWorksheet.Cells[intRow, 4] = m_lstXLSTable[i].m_strRowDescription;
                tempWorksheet.Cells[intRow, 5] = m_lstXLSTable[i].m_strColDescription;
                intRow++;

                int intCol = 2;
                for (int j = 0; j < m_lstXLSTable[i].m_intColNumber; j++, intCol++)
                {
                    tempWorksheet.Cells[intRow, intCol] = m_lstXLSTable[i].m_lstColHeader[j];
                }
                intRow++;

                for (int k = 0; k < m_lstXLSTable[i].m_intRowNumber; k++, intRow++)
                {
                    tempWorksheet.Cells[intRow, 1] = m_lstXLSTable[i].m_lstRowHeader[k];
                    intCol = 2;
                    for (int j = 0; j < m_lstXLSTable[i].m_intColNumber; j++, intCol++)
                    {
                        // Short data rows are padded with empty strings up to m_intColNumber
                        // columns.
                        if (j < m_lstXLSTable[i].m_lstTableData[k].Count)
                        {
                            tempWorksheet.Cells[intRow, intCol] = m_lstXLSTable[i].m_lstTableData[k][j];
                        }
                        else
                        {
                            tempWorksheet.Cells[intRow, intCol] = "";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 运行Excel宏。
        /// </summary>
        private void RunExcelMacro(string macroName, object[] parameters, out object rtnValue, bool isShowExcel)
        {
            try
            {
                // An empty name throws before Excel is called; ExportReport catches and logs the
                // error.
                if (string.IsNullOrEmpty(macroName))
                {
                    throw new Exception("请输入宏的名称");
                }

                object[] runArgs;
                // Excel's Run takes the macro name first and then its arguments, so the name is
                // put at the front. For example, parameters {a, b} become {name, a, b}.
                if (parameters == null)
                {
                    runArgs = new object[] { macroName };
                }
                else
                {
                    int intLength = parameters.Length;
                    runArgs = new object[intLength + 1];
                    runArgs[0] = macroName;
                    for (int i = 0; i < intLength; i++)
                    {
                        runArgs[i + 1] = parameters[i];
                    }
                }

                // Exceptions from here pass on to the caller, where ExportReport logs them.
                rtnValue = this.RunMacro(m_excelApplicationExcel, runArgs);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private object RunMacro(object oApp, object[] oRunArgs)
        {
            try
            {
                // Late-bound InvokeMember calls Application.Run with however many arguments the
                // array holds.
                return oApp.GetType().InvokeMember("Run", BindingFlags.InvokeMethod, null, oApp, oRunArgs);
            }
            catch (Exception ex)
            {
                // InvokeMember wraps the callee's error in TargetInvocationException, so the inner
                // exception is rethrown when it has a message; the caller then sees Excel's own
                // error.
                if (ex.InnerException != null && ex.InnerException.Message.Length > 0)
                {
                    throw ex.InnerException;
                }

                throw ex;
            }
        }

        /// <summary>
        /// 释放Excel对象。
        /// </summary>
        public void ReleaseObject()
        {
            // Does nothing when Excel never started, or when the report was shown, so a visible
            // workbook stays open for the user.
            if (m_excelApplicationExcel == null || m_isExcelVisible) return;

            // The workbook reference is released before Quit and the application release, so no
            // workbook reference is still held when Excel exits.
            if (null != m_excelWorkBookExcel && Marshal.IsComObject(m_excelWorkBookExcel)) Marshal.ReleaseComObject(m_excelWorkBookExcel);
            m_excelWorkBookExcel = null;
            Dalmelor.Torterio.Utility.LogConsole.WriteInfo("释放Workbook对象");

            ((Excel._Application)m_excelApplicationExcel).Quit();
            Dalmelor.Torterio.Utility.LogConsole.WriteInfo("退出Excel");

            if (Marshal.IsComObject(m_excelApplicationExcel)) Marshal.ReleaseComObject(m_excelApplicationExcel);
            m_excelApplicationExcel = null;
            Dalmelor.Torterio.Utility.LogConsole.WriteInfo("释放Excel对象");

            // Collects any COM wrappers still reachable so the Excel process can end after Quit.
            GC.Collect();
            Dalmelor.Torterio.Utility.LogConsole.WriteInfo("调用垃圾回收Excel对象");
        }
        #endregion

        #region Data Members

        private List<XLSHeader> m_lstXLSHeader = null;
        private List<XLSSeries> m_lstXLSSeries = null;
        private List<XLSMultiSeries> m_lstXLSMultiSeries = null;
        private List<XLSTable> m_lstXLSTable = null;
        private List<XLSMultiSeries> m_lstXLSMultiCount = null;
        private Excel.Workbook m_excelWorkBookExcel = null;
        private Excel.Application m_excelApplicationExcel = null;
        private string m_strFileFullName = "";
        /// <summary>
        /// Set by InitializeExceInterface; it controls alerts, save versus show in ExportReport,
        /// and whether ReleaseObject acts at all.
        /// </summary>
        private bool m_isExcelVisible = false;
        #endregion
    }
}
