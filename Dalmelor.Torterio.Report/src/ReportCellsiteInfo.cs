namespace Dalmelor.Torterio.Report
{
    /// <summary>
    /// Cell-site information of one region of a survey report. SurveyReportInfo only keeps a map
    /// of these by region name; nothing fills it yet.
    /// </summary>
    internal class ReportCellsiteInfo
    {
    }
}
