/*
 * Exports call-event counts and dropped-call rates to an Excel report. SetData turns a
 * CallEventStruct into named header values in one shared ExcelData. The other methods forward to
 * that same instance: interface setup, filling, export through the event-report macro, and
 * release. Clear releases the ExcelData but does not create a new one.
 */
using System;
using Microsoft.Office.Interop.Excel;
using Dalmelor.Torterio.Dtms.Common;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Report
{
	public class CallEventAnalysisExport
	{
		private ExcelData m_udtExcelData = null;
		public CallEventAnalysisExport()
		{
			m_udtExcelData = new ExcelData();
		}
		/// <summary>
		/// Each XLSHeader pairs a key name with a text value. The in-call fields go under "i…"
		/// keys, the out-call fields under "o…" keys, the overall dropped rate under
		/// "tDroppedRate", and a fixed "Title" comes last.
		/// </summary>
		public void SetData(CallEventStruct udtCallEventStruct)
		{
			m_udtExcelData.Add(new XLSHeader("iCall", Convert.ToString(udtCallEventStruct.m_intInCallCount)));
			m_udtExcelData.Add(new XLSHeader("iSucceeded", Convert.ToString(udtCallEventStruct.m_intInCall_SetupCount)));
			m_udtExcelData.Add(new XLSHeader("iFailed", Convert.ToString(udtCallEventStruct.m_intInCall_FailedCount)));
			m_udtExcelData.Add(new XLSHeader("iDropped", Convert.ToString(udtCallEventStruct.m_intInCall_DroppedCount)));
			m_udtExcelData.Add(new XLSHeader("oCall", Convert.ToString(udtCallEventStruct.m_intOutCallCount)));
			m_udtExcelData.Add(new XLSHeader("oSucceeded", Convert.ToString(udtCallEventStruct.m_intOutCall_SetupCount)));
			m_udtExcelData.Add(new XLSHeader("oFailed", Convert.ToString(udtCallEventStruct.m_intOutCall_FailedCount)));
			m_udtExcelData.Add(new XLSHeader("oDropped", Convert.ToString(udtCallEventStruct.m_intOutCall_DroppedCount)));
			// Convert.ToString on a double formats with the current culture, so the decimal
			// separator can be a comma on some systems.
			m_udtExcelData.Add(new XLSHeader("oDroppedRate", Convert.ToString(udtCallEventStruct.m_dblOutCall_DroppedPercent)));
			m_udtExcelData.Add(new XLSHeader("iDroppedRate", Convert.ToString(udtCallEventStruct.m_dblInCall_DroppedPercent)));
			m_udtExcelData.Add(new XLSHeader("tDroppedRate", Convert.ToString(udtCallEventStruct.m_dblCall_DroppedPercent)));
			m_udtExcelData.Add(new XLSHeader("Title", "Call Event Analysis "));
		}
		public void InitializeExceInterface(string strTemplateFileName, string strReportFileName, bool isExcelVisible)
		{
			m_udtExcelData.InitializeExceInterface(strTemplateFileName, strReportFileName, isExcelVisible);
		}
		public void FillEventReportData()
		{
			m_udtExcelData.FillEventReportData();
		}
		/// <summary>
		/// Any argument that is not an Excel Worksheet, null included, is ignored without an error.
		/// </summary>
		public void FillEventReportData(object objCallEventReportData)
		{
			if (objCallEventReportData is Microsoft.Office.Interop.Excel.Worksheet)
			{
				m_udtExcelData.FillEventReportData(objCallEventReportData as Microsoft.Office.Interop.Excel.Worksheet);
			}
		}
		public void ExportEventReport()
		{
			m_udtExcelData.ExportReport(ReportNameConst.EVENT_REPORT_MACRO);
		}
		public void Clear()
		{
			m_udtExcelData.ReleaseObject();
		}
	}
}
