using System;
using System.Collections.Generic;
using System.IO;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Report;

namespace Dalmelor.Torterio.Example
{
    /// <summary>
    /// Writes the KPI report workbook of drive-test CSV files:
    /// Dalmelor.Torterio.Example.exe TECHNOLOGY-ID REPORT.xls FILE.csv [FILE.csv ...]
    /// (technology 1 is CDMA, 2 is EVDO). The KPIs and statistics types are those of Report.xml.
    /// </summary>
    public static class Program
    {
        #region Methods
        public static int Main(string[] aryArguments)
        {
            int intTechnologyID;
            if (aryArguments.Length < 3 || !int.TryParse(aryArguments[0], out intTechnologyID))
            {
                Console.WriteLine("Usage: Dalmelor.Torterio.Example.exe TECHNOLOGY-ID REPORT.xls FILE.csv [FILE.csv ...]");
                return 2;
            }

            ReportConfigureManager udtConfigure = new ReportConfigureManager();
            if (!udtConfigure.Load(PathReadonly.m_strConfigurePath + "\\Report.xml"))
            {
                Console.WriteLine("Cannot read Report.xml");
                return 1;
            }

            List<string> lstCsvFiles = new List<string>();
            for (int i = 2; i < aryArguments.Length; i++)
            {
                lstCsvFiles.Add(Path.GetFullPath(aryArguments[i]));
            }

            // The exporter fills the workbook it is given: it starts as a copy of the KPI report template.
            string strReportFile = Path.GetFullPath(aryArguments[1]);
            File.Copy(PathReadonly.m_strMultiReportTplEn, strReportFile, true);
            KpiReport udtReport = new KpiReport(intTechnologyID, lstCsvFiles);
            bool blnDone = udtReport.Report(udtConfigure.GetStatisticsKpis(intTechnologyID), udtConfigure.GetStatisticsTypes(intTechnologyID),
                new ExportKpiReportToExcel(), strReportFile, null);
            Console.WriteLine(blnDone ? "KPI report written to " + strReportFile : "No KPI report written");
            return blnDone ? 0 : 1;
        }
        #endregion
    }
}
