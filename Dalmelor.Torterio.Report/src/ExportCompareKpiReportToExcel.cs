/*
 * Writes a side-by-side comparison of several KPI statistics results, keyed by query name, into a
 * copy of an Excel template through Excel automation. SetReportInfo stores the dictionary. Export
 * then copies the template and runs the workbook's AddSheet macro to add a ReportData sheet. It
 * fills that sheet row by row through ExportKpiStatisticsItems and ExportKpiStatisticsItem, saves,
 * runs the CreateChartAndTablesWithDefault macro, and writes the workbook back to the template
 * path. The row layout follows the attributes of the first query, and each query adds a block only
 * for attributes it shares by name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Interop.Excel;
using System.Reflection;

namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// 将KPI报表统计导出为excel格式
    /// </summary>
    public class ExportCompareKpiReportToExcel : AbstractExportReport
    {
        /// <summary>
        /// Null unless SetReportInfo received a Dictionary&lt;string, ReportKpiInfo&gt;. Export
        /// returns false while it is null or empty.
        /// </summary>
        private Dictionary<string, ReportKpiInfo> m_dicQueryNameToKpiInfo = null;

        public override void SetReportInfo(object objReportKpiInfo)
        {
            // Any other type, including a single ReportKpiInfo, clears the stored info instead of
            // throwing.
            if (objReportKpiInfo == null || !(objReportKpiInfo is Dictionary<string, ReportKpiInfo>))
            {
                m_dicQueryNameToKpiInfo = null;
            }
            else
            {
                m_dicQueryNameToKpiInfo = objReportKpiInfo as Dictionary<string, ReportKpiInfo>;
            }
        }

        /// <summary>
        /// The first argument is both the template path and the output path. The template is copied
        /// to a temp file and filled, then the original is deleted and replaced. Returns false on
        /// empty info or any exception; Excel is always quit and the temp files deleted.
        /// </summary>
        public override bool Export(object objFirstArgument, object objSecondArgument)
        {
            if (m_dicQueryNameToKpiInfo == null || m_dicQueryNameToKpiInfo.Count == 0 || objFirstArgument == null)
            {
                return false;
            }
            Application excelApplication = null;
            string strEmptyTempFile = null;
            string strFileName = null;
            try
            {
                excelApplication = new ApplicationClass();
                // Quit closes the workbook without asking, also after a failed step.
                excelApplication.DisplayAlerts = false;
                //open template file and rename to a temp file,so the template file is needless no longer
                strEmptyTempFile = Path.GetTempFileName();
                // GetTempFileName creates an empty file. The template copy goes to a sibling name
                // with an .XLS extension, and the finally block removes both files.
                strFileName = Path.ChangeExtension(strEmptyTempFile, ".XLS");
                File.Copy(objFirstArgument.ToString(), strFileName, true);
                Workbook workbook = excelApplication.Workbooks.Open(strFileName,
                Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                Missing.Value, Missing.Value);

                //add a new Sheet,rename:ReportData
                object result = null;
                // The macro must run before the fill, because the next line looks the sheet up by
                // the name "ReportData".
                Function.RunExcelMacro(excelApplication, "AddSheet", new object[] { "ReportData" }, out result);

                ExportKpiStatisticsItems((Worksheet)workbook.Worksheets["ReportData"]);

                //save CreateChartAndTablesWithDefault for temp file
                workbook.Save();
                // The filled workbook is saved first. The chart macro then runs in the still-open
                // workbook.
                Function.RunExcelMacro(excelApplication, "CreateChartAndTablesWithDefault", new object[] { }, out result);
                //delete old file, save as new file
                File.Delete(objFirstArgument.ToString());
                // SaveAs writes the open workbook, including the macro's output, to the template
                // path that the previous line freed.
                workbook.SaveAs(objFirstArgument.ToString(),
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    XlSaveAsAccessMode.xlNoChange
                    , Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                // Null only when creating the Excel application itself failed.
                if (excelApplication != null)
                {
                    excelApplication.Quit();
                }
                // The empty temp file and the filled copy are not needed once Excel has quit.
                if (strEmptyTempFile != null)
                {
                    File.Delete(strEmptyTempFile);
                    File.Delete(strFileName);
                }
            }
        }

        public override void CreateReportData(object tmpWorksheet)
        {

        }

        /// <summary>
        /// Rows start at 1. For each KPI of the first query, in dictionary enumeration order, it
        /// writes a KPI label row. It then adds one ExportKpiStatisticsItem block from every query,
        /// the first included, for the item with the same AttributeName. A query lacking that
        /// attribute adds nothing. An attribute that appears only in later queries is never
        /// written.
        /// </summary>
        private void ExportKpiStatisticsItems(Worksheet wktExport)
        {
            if (wktExport == null)
            {
                return;
            }
            int intRowIndex = 1;
            // Copies the keys into a list so the first query name can be reached by index.
            List<string> lstQueryNames = GetQueryNamesFromKpiInfo();
            //根据第一个kpiInfo的统计结果输出

            foreach (KpiStatisticsItem udtKpiStatisticsItem in m_dicQueryNameToKpiInfo[lstQueryNames[0]].StatisticsResults)
            {
                wktExport.Cells[intRowIndex, 1] = StaticReadOnly.Statistics_Kpi_En;
                wktExport.Cells[intRowIndex, 2] = udtKpiStatisticsItem.AttributeName;
                intRowIndex++;
                //line break
                foreach (string strQueryName in lstQueryNames)
                {
                    foreach (KpiStatisticsItem udtNextKpiStatisticsItem in m_dicQueryNameToKpiInfo[strQueryName].StatisticsResults)
                    {//OutPut Single KpiInfo
                        if (udtKpiStatisticsItem.AttributeName == udtNextKpiStatisticsItem.AttributeName)
                        {
                            // The returned row is where the next block starts. The break keeps
                            // only the first matching item per query.
                            intRowIndex = ExportKpiStatisticsItem(udtNextKpiStatisticsItem, strQueryName, wktExport, intRowIndex);
                            break;
                        }
                    }
                }
            }
        }

        private List<string> GetQueryNamesFromKpiInfo()
        {
            List<string> lstQueryNames = new List<string>();
            foreach (string strQueryName in m_dicQueryNameToKpiInfo.Keys)
            {
                lstQueryNames.Add(strQueryName);
            }
            return lstQueryNames;
        }

        /// <summary>
        /// Writes one block from intRowIndex. First a text row holds the label and
        /// strStatisticsText. Next a category row holds each category's interval text in columns 2,
        /// 3 and so on. Then one row per statistics type holds the type text in column 1 and each
        /// category's result, or "-" for null, in that category's column. Returns the first row
        /// after the block, using the item count of the last category. Example: start row 5 with
        /// two categories of three items gives text on 5, categories on 6, results on 7–9, and
        /// returns 10. With no categories it returns 7.
        /// </summary>
        private int ExportKpiStatisticsItem(KpiStatisticsItem udtKpiStatisticsItem, string strStatisticsText, Worksheet wktExport, int intRowIndex)
        {
            int intExcelColumn = 1;
            int intStatisticsItemCount = 0;
            wktExport.Cells[intRowIndex, 1] = StaticReadOnly.Statistics_Text_En;
            wktExport.Cells[intRowIndex, 2] = strStatisticsText;
            intExcelColumn = 1;
            intRowIndex++;
            foreach (CategoryStatisticsItem udtCategoryStatisticsItem in udtKpiStatisticsItem.CategoryStatisticsItems)
            {
                intExcelColumn++;
                wktExport.Cells[intRowIndex, 1] = StaticReadOnly.Statistics_Category_En;
                wktExport.Cells[intRowIndex, intExcelColumn] = udtCategoryStatisticsItem.CategoryItem.IntervalText;
                foreach (StatisticsItem udtStatisticsItem in udtCategoryStatisticsItem.StatisticsItems)
                {
                    intRowIndex++;
                    wktExport.Cells[intRowIndex, 1] = dicStatisticsTypeToText[udtStatisticsItem.StatisticsType];
                    if (udtStatisticsItem.Result == null)
                    {
                        wktExport.Cells[intRowIndex, intExcelColumn] = "-";
                    }
                    else
                    {
                        wktExport.Cells[intRowIndex, intExcelColumn] = udtStatisticsItem.Result.ToString();
                    }
                }
                intStatisticsItemCount = udtCategoryStatisticsItem.StatisticsItems.Count;
                // Steps back to the category row so the next category fills the same rows in its
                // own column.
                intRowIndex -= intStatisticsItemCount;
            }
            return intRowIndex + intStatisticsItemCount + 1;
        }
    }
}
