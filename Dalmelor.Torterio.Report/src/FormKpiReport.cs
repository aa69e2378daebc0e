/*
 * Runs a KPI statistics export on a background worker while this small dialog shows progress.
 * Initialize stores the data table, attribute name and technology ID, starts the worker, then
 * blocks in ShowDialog. The worker turns the table into one value list per column, computes
 * statistics, and writes them into a temporary spreadsheet built from the statistics template. The
 * dialog closes when the work ends.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;

using Dalmelor.Torterio.Framework.Common;

namespace Dalmelor.Torterio.Report
{
    public partial class FormKpiReport : Form
    {
        private string m_strAttributeName = "";
        private int m_intTechnologyID = 0;
        private DataTable m_dtbData = new DataTable();
        /// <summary>
        /// One list per table column, filled by ConvertData and read by Export; DBNull cells are
        /// left out, so the lists can differ in length.
        /// </summary>
        private List<List<object>> m_lstStatisticsData = new List<List<object>>(); 
        private BackgroundWorker m_bgwExport = new BackgroundWorker();

        public FormKpiReport()
        {
            InitializeComponent();
            Control.CheckForIllegalCrossThreadCalls = false;
            m_bgwExport.WorkerSupportsCancellation = true;
            m_bgwExport.DoWork += new DoWorkEventHandler(BgwExport_DoWork);
            m_bgwExport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgwExport_RunWorkerCompleted);
        }

        public void BgwExport_DoWork(object sender, DoWorkEventArgs e)
        {
            ConvertData();
            Export();
        }

        public void BgwExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (null != e.Error)
            {
                Dalmelor.Torterio.Utility.MyMessageBox.ShowError("Export report error. " + e.Error.Message);
            }
            Close();
        }

        /// <summary>
        /// The worker is started before ShowDialog because ShowDialog does not return until the
        /// form closes. If a previous export is still running, no new one starts, but the dialog
        /// still opens.
        /// </summary>
        public void Initialize(DataTable dtbData, string strAttributeName, int intTechnologyID)
        {
            m_dtbData = dtbData;
            m_strAttributeName = strAttributeName;
            m_intTechnologyID = intTechnologyID;            
            if (!m_bgwExport.IsBusy)
            {
                m_bgwExport.RunWorkerAsync();
            }
            ShowDialog();            
        }

        private void ConvertData()
        {
            if(null == m_dtbData)
            {
                return ;
            }

            m_lstStatisticsData.Clear();
            // Transposes rows into columns, creating each column's list when the first row reaches
            // it. Example: rows (1, 2) and (3, null) give [[1, 3], [2]]. A table with no rows
            // leaves the list empty.
            foreach (DataRow dr in m_dtbData.Rows)
            {
                for(int index = 0 ; index < m_dtbData.Columns.Count ; ++index)
                {
                    if (index >= m_lstStatisticsData.Count)
                    {
                        List<object> lstItemData = new List<object>();
                        m_lstStatisticsData.Add(lstItemData);
                    }

                    if(dr[index] is DBNull)
                    {
                        continue;
                    }
                    m_lstStatisticsData[index].Add(dr[index]);
                }
            }
        }

        private void Export()
        {
            Cursor.Current = Cursors.WaitCursor;

            prbReport.Maximum = 100;            
            lblExportStatus.Visible = true;

            DataStatisticsStruct udtDataStatistics = new DataStatisticsStruct();
            udtDataStatistics.Statistics(m_lstStatisticsData, m_strAttributeName, m_intTechnologyID);

            // The file name is the base of a fresh temp file name plus .xls, placed in the temp
            // folder.
            string strTempFile = Path.GetTempPath() + System.IO.Path.GetFileNameWithoutExtension(Path.GetTempFileName()) + ".xls";
            DataStatisticsExport udtDataStatisticsExport = new DataStatisticsExport();
            udtDataStatisticsExport.SetData(udtDataStatistics);
            udtDataStatisticsExport.InitializeExceInterface(PathReadonly.m_strDataStatisticsTpl, strTempFile, true);                        
            // Progress moves in fixed steps: 40 after the workbook is set up, 60 after filling and
            // 100 after export, not in proportion to the work done.
            try
            {
                prbReport.Value = 40;
                udtDataStatisticsExport.FillKPIData();
                prbReport.Value = 60;
                udtDataStatisticsExport.Export();
            }
            finally
            {
                // Runs even when a step throws, so Excel is always released.
                udtDataStatisticsExport.Clear();
            }
            prbReport.Value = 100;
            Cursor.Current = Cursors.Default;
        }
    }
}
