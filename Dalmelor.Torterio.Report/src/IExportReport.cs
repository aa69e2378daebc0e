/*
 * Contract for exporters: set report info, export with two arguments, build worksheet data.
 */
namespace Dalmelor.Torterio.Report
{
    public interface IExportReport
    {
        void SetReportInfo(object objReportInfo);
        bool Export(object objFirstArgument, object objSecondArgument);
        void CreateReportData(object workSheetReport);

    }
}
