/*
 * Callback that receives an ExcelExporterTool to supply the data for a spreadsheet export.
 */
namespace Dalmelor.Torterio.Framework.UI
{
    public delegate void GetExportData(ExcelExporterTool udtExcelExporterTool);
}
