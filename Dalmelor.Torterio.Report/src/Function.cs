/*
 * Static helpers for report building. They create directories and strip commas. They load event
 * XML and drive-test CSV files into DataTables, turning any failure into null. They derive event
 * file names from drive-test file names and run an Excel macro by late binding.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Data;
using Dalmelor.Torterio.Dtms.Common;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Framework.Services.Reference.DbCommandServiceReference;

namespace Dalmelor.Torterio.Report
{
    internal static class Function
    {
        public static void CreateDirectory(string strDirectoryName)
        {
            // The existence check makes repeat calls harmless. Directory.CreateDirectory also
            // builds any missing parent folders.
            if (!Directory.Exists(strDirectoryName))
            {
                Directory.CreateDirectory(strDirectoryName);
            }
        }
        /// <summary>
        /// Each comma becomes a space, so the value cannot split a comma-separated field. A null
        /// input throws.
        /// </summary>
        public static string ReplaceInvalidChar(string strValue)
        {
            return strValue.Replace(",", " ");
        }
        public static DataTable GetEventData(List<string> lstXmlEventFileFullName)
        {
            try
            {
                DataTable dtbEvents = new DataTable();
                // The schema is loaded first so that each ReadXml call appends its rows to the
                // same typed table.
                dtbEvents.ReadXmlSchema(PathReadonly.m_strEvent_SchemaFileName);
                foreach (string xmlFileName in lstXmlEventFileFullName)
                {
                    dtbEvents.ReadXml(xmlFileName);
                }
                return dtbEvents;
            }
            catch
            {
                return null;
            }
        }
        public static DataTable GetCsvDriveTestData(int intTechnology, List<string> lstCsvFileFullName, List<string> lstStatisticsAttributes)
        {
            try
            {
                DataTable dtbDriveTestsData = new DataTable("Drive Test");
                RouteDataLoader udtRouteDataLoader;
                foreach (string csvFileName in lstCsvFileFullName)
                {
                    // Files that are missing are skipped without notice. Merge joins each file's
                    // table into one, adding columns that earlier files lacked.
                    if (File.Exists(csvFileName))
                    {
                        udtRouteDataLoader = new RouteDataLoader(csvFileName, intTechnology);
                        dtbDriveTestsData.Merge(udtRouteDataLoader.GetStaticsDataByAttributeName(lstStatisticsAttributes));
                    }
                }
                return dtbDriveTestsData;
            }
            catch
            {
                return null;
            }
        }
        public static List<string> GetEventFileFullNames(List<string> lstDtFileFullName)
        {
            List<string> lstEventFileFullName = new List<string>();
            if (lstDtFileFullName == null || lstDtFileFullName.Count == 0)
            {
                return lstEventFileFullName;
            }
            foreach (string dtFileName in lstDtFileFullName)
            {
                // Each name keeps its folder and stem, and the extension is swapped for the
                // call-event suffix. For example, "C:\d\run1.csv" becomes "C:\d\run1" followed by
                // ReadOnlyData.m_strCallEventFielName.
                lstEventFileFullName.Add(Path.GetDirectoryName(dtFileName) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(dtFileName) + ReadOnlyData.m_strCallEventFielName);
            }
            return lstEventFileFullName;
        }
        /// <summary>
        /// Calls the Excel Application's Run method through reflection. It returns false with a
        /// null result on a null app, an empty macro name or any exception.
        /// </summary>
        public static bool RunExcelMacro(object objExcelApp, string strMacroName, object[] objArrayArguments, out object objReturnValue)
        {
            try
            {
                if (objExcelApp == null || string.IsNullOrEmpty(strMacroName))
                {
                    objReturnValue = null;
                    return false;
                }
                object[] args;
                if (objArrayArguments == null)
                {
                    args = new object[] { strMacroName };
                }
                else
                {
                    // Run takes the macro name first, then its arguments. For example, "M" with
                    // [a, b] becomes ["M", a, b].
                    args = new object[objArrayArguments.Length + 1];
                    args[0] = strMacroName;
                    for (int i = 0; i < objArrayArguments.Length; i++)
                    {
                        args[i + 1] = objArrayArguments[i];
                    }
                }
                objReturnValue = objExcelApp.GetType().InvokeMember("Run", BindingFlags.InvokeMethod, null, objExcelApp, args);
                return true;
            }
            catch
            {
                objReturnValue = null;
                return false;
            }
        }
    }
}
