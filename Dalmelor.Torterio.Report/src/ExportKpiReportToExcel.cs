/*
 * Writes KPI statistics into an Excel workbook through Office Interop. SetReportInfo must be
 * called first to store a ReportKpiInfo. Export then copies the template named by its first
 * argument to a temporary .XLS file, fills the MULTI_KPI_DATA sheet and runs the
 * MULTI_KPI_REPORT_MACRO macro. It saves the result back over the template path, and it quits
 * Excel and deletes its temporary files whether or not these steps succeed. CreateReportData fills
 * a worksheet supplied by the caller with the same layout. ExportKpiStatisticsItem lays out one
 * KPI block and returns the next free row, so blocks stack downward.
 */
using System;
using Microsoft.Office.Interop.Excel;
using System.IO;
using System.Reflection;


namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// Multi Kpi InfoData to Excel
    /// </summary>
    public class ExportKpiReportToExcel : AbstractExportReport
    {
        #region Public Methods
        
        /// <summary>
        /// Anything that is not a ReportKpiInfo, including null, clears the stored info, and Export
        /// then returns false.
        /// </summary>
        public override void SetReportInfo(object objReportKpiInfo)
        {
            if (objReportKpiInfo == null || !(objReportKpiInfo is ReportKpiInfo))
            {
                m_udtReportKpiInfo = null;
            }
            else
            {
                m_udtReportKpiInfo = objReportKpiInfo as ReportKpiInfo;
            }
        }

        public override bool Export(object objFirstArgument, object objSecondArgument)
        {
            // Export needs stored info with results and a file path, and otherwise returns false
            // before starting Excel.
            if (m_udtReportKpiInfo == null || m_udtReportKpiInfo.StatisticsResults == null
                    || objFirstArgument == null)
            {
                return false;
            }

            // Create excel application
            Application excelApplication = null;
            string strEmptyTempFile = null;
            string strTempFile = null;

            try
            {
                // excelApplication is declared before the try body so the finally block can always
                // quit it.
                excelApplication = new Application();
                // Quit closes the workbook without asking, also after a failed step.
                excelApplication.DisplayAlerts = false;
 
                // Copy the template to temporary file
                strEmptyTempFile = Path.GetTempFileName();
                // GetTempFileName creates an empty file, and the copy goes to the same name with
                // an .XLS extension, so two files exist and the finally block removes both.
                strTempFile = Path.ChangeExtension(strEmptyTempFile, ".XLS");
                File.Copy(objFirstArgument.ToString(), strTempFile, true);
                // Open the template
                Workbook wkbOpen = excelApplication.Workbooks.Open(strTempFile,
                                                            System.Reflection.Missing.Value,
                                                            System.Reflection.Missing.Value,
                                                            System.Reflection.Missing.Value,
                                                            System.Reflection.Missing.Value,
                                                            System.Reflection.Missing.Value,
                                                            System.Reflection.Missing.Value,
                                                            System.Reflection.Missing.Value,
                                                            System.Reflection.Missing.Value,
                                                            System.Reflection.Missing.Value,
                                                            System.Reflection.Missing.Value,
                                                            System.Reflection.Missing.Value,
                                                            System.Reflection.Missing.Value,
                                                            System.Reflection.Missing.Value,
                                                            System.Reflection.Missing.Value);
                                                            
                // Fill the data sheet and run excel macro
                object objReturn = null;
                // The template must contain a sheet named by MULTI_KPI_DATA, or the lookup throws
                // and Export returns false.
                Worksheet wktData = (Worksheet)wkbOpen.Worksheets[ReportNameConst.MULTI_KPI_DATA];
                // Excel rows are 1-based, and each KPI block starts at the row the previous call
                // returned.
                int intRowIndex = 1;
                foreach (KpiStatisticsItem udtKpiStatisticsItem in m_udtReportKpiInfo.StatisticsResults)
                {
                    intRowIndex = ExportKpiStatisticsItem(udtKpiStatisticsItem, wktData, intRowIndex);
                }

                // The macro runs only after every KPI block has been written, so it sees the
                // filled sheet.
                Function.RunExcelMacro(excelApplication, ReportNameConst.MULTI_KPI_REPORT_MACRO, new object[] { }, out objReturn);

                // The source path is deleted before SaveAs writes the finished workbook to that
                // same path, so an exception between these two steps leaves no file there.
                File.Delete(objFirstArgument.ToString());
                wkbOpen.SaveAs(objFirstArgument.ToString(),
                                System.Reflection.Missing.Value,
                                System.Reflection.Missing.Value,
                                System.Reflection.Missing.Value,
                                System.Reflection.Missing.Value,
                                System.Reflection.Missing.Value,
                                XlSaveAsAccessMode.xlNoChange,
                                System.Reflection.Missing.Value,
                                System.Reflection.Missing.Value,
                                System.Reflection.Missing.Value,
                                System.Reflection.Missing.Value,
                                System.Reflection.Missing.Value);

                return true;
            }
            catch
            {
                // Any exception, whether from COM calls or from file operations, is reported only
                // as false.
                return false;
            }
            finally
            {
                if (excelApplication != null)
                {
                    excelApplication.Quit();
                }
                // The empty temp file and the filled copy are not needed once Excel has quit.
                if (strEmptyTempFile != null)
                {
                    File.Delete(strEmptyTempFile);
                    File.Delete(strTempFile);
                }
            }
        }

        /// <summary>
        /// Expects SetReportInfo to have stored info with results. An argument that is not a
        /// Worksheet is ignored.
        /// </summary>
        public override void CreateReportData(object objWorksheet)
        {
            if (objWorksheet is Worksheet)
            {
                Worksheet wktExport = objWorksheet as Worksheet;
                int intRowIndex = 1;
                foreach (KpiStatisticsItem udtKpiStatisticsItem in m_udtReportKpiInfo.StatisticsResults)
                {
                    intRowIndex = ExportKpiStatisticsItem(udtKpiStatisticsItem, wktExport, intRowIndex);
                }
            }
        }

        #endregion 

        #region Private Methods

        /// <summary>
        /// Exports the kpi statistics item.
        /// </summary>
        /// <param name="udtKpiStatisticsItem">The UDT kpi statistics item.</param>
        /// <param name="wktExport">The WKT export.</param>
        /// <param name="intRowIndex">Index of the int row.</param>
        /// <returns></returns>
        private int ExportKpiStatisticsItem(KpiStatisticsItem udtKpiStatisticsItem, Worksheet wktExport, int intRowIndex)
        {
            // Row r holds the Kpi label and the attribute name, row r+1 the Text label and the
            // name again, and row r+2 the Category label with one category interval per column
            // from column 2. Each category's statistic rows go below it in that category's column.
            // Example with r=1 and two categories of three statistics each: labels fill rows 1 and
            // 2, the categories go in B3 and C3, the values in B4:B6 and C4:C6, and the method
            // returns 7.
            int intCategoryCount = 1;
            int intStatisticCount = 0;

            wktExport.Cells[intRowIndex, 1] = StaticReadOnly.Statistics_Kpi_En;
            wktExport.Cells[intRowIndex, 2] = udtKpiStatisticsItem.AttributeName;
            ++intRowIndex;

            wktExport.Cells[intRowIndex, 1] = StaticReadOnly.Statistics_Text_En;
            wktExport.Cells[intRowIndex, 2] = udtKpiStatisticsItem.AttributeName;
            intCategoryCount = 1;
            ++intRowIndex;

            foreach (CategoryStatisticsItem udtCategoryStatisticsItem in udtKpiStatisticsItem.CategoryStatisticsItems)
            {
                ++intCategoryCount;
                wktExport.Cells[intRowIndex, 1] = StaticReadOnly.Statistics_Category_En;
                // intCategoryCount starts at 1 and is incremented before use, so the first
                // category lands in column 2 and column 1 stays free for labels.
                wktExport.Cells[intRowIndex, intCategoryCount] = udtCategoryStatisticsItem.CategoryItem.IntervalText;

                foreach (StatisticsItem udtStatisticsItem in udtCategoryStatisticsItem.StatisticsItems)
                {
                    ++intRowIndex;
                    // The statistic label in column 1 is rewritten for each category.
                    // dicStatisticsTypeToText must contain every type used, or the lookup throws.
                    wktExport.Cells[intRowIndex, 1]=AbstractExportReport.dicStatisticsTypeToText[udtStatisticsItem.StatisticsType];
                    if (udtStatisticsItem.Result== null)
                    {
                        wktExport.Cells[intRowIndex, intCategoryCount] = "-";
                    }
                    else
                    {
                        wktExport.Cells[intRowIndex, intCategoryCount] = udtStatisticsItem.Result.ToString(); 
                    }
                    
                }

                // Restore offset row
                intStatisticCount = udtCategoryStatisticsItem.StatisticsItems.Count;
                // Stepping back by the count returns intRowIndex to the Category row, so the next
                // category's statistics fill the same rows one column to the right.
                intRowIndex -= intStatisticCount;
            }

            // The result is the row after the last category's statistic rows. With no categories
            // it is r+3, and row r+2 is left blank.
            return intRowIndex + intStatisticCount + 1;
        }
        #endregion Private Methods

        /// <summary>
        /// Set only by SetReportInfo and read by Export and CreateReportData.
        /// </summary>
        private ReportKpiInfo m_udtReportKpiInfo = null;
    }
}
