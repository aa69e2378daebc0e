/*
 * Collects report-related names as static readonly strings: data block names, template and sheet
 * names, and three names ending in "Macro". Nothing here reads them, and the empty constructor
 * only allows an instance of a class whose fields are all static.
 */
using System;

namespace Dalmelor.Torterio.Report
{
    public class ReportNameConst
    {
        public ReportNameConst()
        {
        }


        public static readonly String SUMMARY_DATA = "SummaryData";
        public static readonly String FILE_INFO = "FileInfo";
        public static readonly String MULTI_KPI_TEMPLATE = "MultiKPITemplate";
        public static readonly String MULTI_KPI_DATA = "MultiKPIData";
        public static readonly String CALL_EVENT_DATA = "CallEventData";
        public static readonly String SUMMARY = "Summary";
        public static readonly String EVENT = "Event";
        public static readonly String SURVEY_REPORT_MACRO = "SurveyReportMacro";
        public static readonly String EVENT_REPORT_MACRO = "EventReportMacro";
        public static readonly String MULTI_KPI_REPORT_MACRO = "MultiKPIReportMacro";

    }
}
