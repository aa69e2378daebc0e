// Stand-in for the Excel interop, backed by NPOI (not the vendor's code): the enum values the callers name.
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Kind of workbook Workbooks.Add creates.
    /// </summary>
    public enum XlWBATemplate
    {
        xlWBATWorksheet = -4167
    }

    /// <summary>
    /// Access mode of Workbook.SaveAs.
    /// </summary>
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    /// <summary>
    /// Kind of value Range.get_Value gives.
    /// </summary>
    public enum XlRangeValueDataType
    {
        xlRangeValueDefault = 10
    }
}
