/*
 * A dialog that lets the user pick a technology and a KPI indicator, then computes statistics for
 * that indicator and exports them on a BackgroundWorker into a temporary .xls built from a
 * template. The constructors that take technology IDs fill the technology list. Each technology
 * change refills the indicator list from the drive-test attribute definitions, filtered by
 * visibility and analysis type. A caller passes the data through one of the Initialize overloads,
 * either as CSV file names or as in-memory rows. The Export button only raises
 * OnFormParamersChanged, while Static starts the worker, and the form closes when the export ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Dalmelor.Torterio.Utility;
using Dalmelor.Torterio.Framework.UI;
using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Framework;
using Dalmelor.Torterio.Dtms.Common;

namespace Dalmelor.Torterio.Report
{
    public partial class FormDataStatisticsReport : Form
    {
        /// <summary>
        /// Holds the computed statistics. It starts null and is replaced by each Initialize call,
        /// so Initialize must run before Static.
        /// </summary>
        DataStatisticsStruct m_udtDataStatisticsStruct = null;
        List<string> m_lstDriveTestCSVFileName = new List<string>();
        private BackgroundWorker m_bgwExport = null;
        public event FormParamersChanged OnFormParamersChanged;
        int m_intTechID = 1;
        /// <summary>
        /// Technology IDs in the same order as the table box items, so a selected index maps
        /// straight back to an ID.
        /// </summary>
        List<int> m_lstTechnologyID = null;
        private List<List<object>> m_lstData = null;
        /// <summary>
        /// True when the data arrives as CSV file names and false when it arrives as rows; it
        /// chooses which Statistics overload the worker calls.
        /// </summary>
        private bool m_isProcessedFileName = false;
        string m_strAttributeName = "";
        AnalysisType m_enumAnalysisType = AnalysisType.Post;
        /// <summary>
        /// This constructor shows a fixed CDMA table and a fixed indicator list. The table
        /// selection handler does nothing here because m_lstTechnologyID stays null.
        /// </summary>
        public FormDataStatisticsReport()
        {
            InitializeComponent();
            InitializeComboBox();
            // Cross-thread checks are switched off for the whole process.
            Control.CheckForIllegalCrossThreadCalls = false;
            m_bgwExport = new BackgroundWorker();
            m_bgwExport.WorkerSupportsCancellation = true;
            m_bgwExport.DoWork += new DoWorkEventHandler(BgwExport_DoWork);
            m_bgwExport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgwExport_RunWorkerCompleted);
        }

        public FormDataStatisticsReport(List<int> lstTechnologyID, AnalysisType enumAnalysisType)
        {
            InitializeComponent();
            m_lstTechnologyID = lstTechnologyID;
            m_enumAnalysisType = enumAnalysisType;
            // The ID list is stored before the table box is filled, so the selection handler can
            // map the selected index back to an ID.
            InitTechnologyTable(m_lstTechnologyID);
            
            Control.CheckForIllegalCrossThreadCalls = false;
            m_bgwExport = new BackgroundWorker();
            m_bgwExport.WorkerSupportsCancellation = true;
            m_bgwExport.DoWork += new DoWorkEventHandler(BgwExport_DoWork);
            m_bgwExport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgwExport_RunWorkerCompleted);
        }

        public FormDataStatisticsReport(int intTechnologyID, AnalysisType enumAnalysisType)
        {
            InitializeComponent();

            m_lstTechnologyID = new List<int>();
            m_lstTechnologyID.Add(intTechnologyID);
            m_enumAnalysisType = enumAnalysisType;
            InitTechnologyTable(m_lstTechnologyID);

            Control.CheckForIllegalCrossThreadCalls = false;
            m_bgwExport = new BackgroundWorker();
            m_bgwExport.WorkerSupportsCancellation = true;
            m_bgwExport.DoWork += new DoWorkEventHandler(BgwExport_DoWork);
            m_bgwExport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgwExport_RunWorkerCompleted);
        }

        /// <summary>
        /// The technology is selected first because changing it refills the indicator box. A name
        /// missing from either box leaves that selection unchanged.
        /// </summary>
        public void SetDefaultSelection(string strDefaultTech, string strDefaultKPI)
        {
                if (cmbTable.Items.Contains(strDefaultTech))
                {
                    cmbTable.SelectedIndex = cmbTable.Items.IndexOf(strDefaultTech);
                }
                if (cmbColumn.Items.Contains(strDefaultKPI))
                {
                    cmbColumn.SelectedIndex = cmbColumn.Items.IndexOf(strDefaultKPI);
                }
        }

        public void Initialize(List<string> lstDriveTestCSVFileName, int intTechID)
        {
            m_udtDataStatisticsStruct = new DataStatisticsStruct();

            m_lstDriveTestCSVFileName = lstDriveTestCSVFileName;
            m_intTechID = intTechID;
            m_isProcessedFileName = true;
        }

        public void Initialize(List<List<object>> lstData, int intTechID)
        {
            m_udtDataStatisticsStruct = new DataStatisticsStruct();

            m_intTechID = intTechID;
            m_lstData = lstData;
            m_isProcessedFileName = false;
        }

        public int GetTechnologyID()
        {
            return m_intTechID;
        }

        public string GetAttribute()
        {
            return cmbColumn.Text;
        }
        public void BgwExport_DoWork(object sender, DoWorkEventArgs e)
        {
            // The controls belong to the dialog's thread, so this worker changes them through
            // Invoke. Grows the window from 64 to 105 pixels high so the status label and progress
            // bar, placed at 65 and 80, become visible.
            Invoke((MethodInvoker)delegate
            {
                ClientSize = new System.Drawing.Size(380, 105);

                prbReport.Maximum = 100;

                Cursor.Current = Cursors.WaitCursor;
                lblExportStatus.Visible = true;
            });

            // With no indicator chosen the worker returns early, and RunWorkerCompleted still
            // closes the form without exporting.
            if (cmbColumn.Text.Length == 0)
            {
                MessageBox.Show("Please select a column !");
                return;
            }

            // GetTempFileName creates an empty .tmp file and returns its path. Only its base name
            // is kept and given an .xls extension in the temp folder, so tmp1A.tmp becomes
            // tmp1A.xls.
            string strFileName = Path.GetTempPath() + Path.GetFileNameWithoutExtension(Path.GetTempFileName()) + ".xls";

            if (m_isProcessedFileName)
            {
                m_udtDataStatisticsStruct.Statistics(m_lstDriveTestCSVFileName, m_strAttributeName, m_intTechID);
            }
            else
            {
                m_udtDataStatisticsStruct.Statistics(m_lstData, m_strAttributeName, m_intTechID);
            }

            DataStatisticsExport udtDataStatisticsExport = new DataStatisticsExport();
            udtDataStatisticsExport.SetData(m_udtDataStatisticsStruct);
            // The statistics are handed to the exporter before the template is opened. Progress
            // then moves to 40 after opening, 60 after filling the KPI data and 100 after the
            // export.
            udtDataStatisticsExport.InitializeExceInterface(PathReadonly.m_strDataStatisticsTpl, strFileName, true);
            Invoke((MethodInvoker)delegate { prbReport.Value = 40; });
            udtDataStatisticsExport.FillKPIData();
            Invoke((MethodInvoker)delegate { prbReport.Value = 60; });

            udtDataStatisticsExport.Export();
            udtDataStatisticsExport.Clear();

            Invoke((MethodInvoker)delegate
            {
                lblExportStatus.Visible = true;
                Cursor.Current = Cursors.Default;
                prbReport.Value = 100;

                Close();
            });
        }
        public void Static()
        {
            // A call made while an export is running is ignored.
            if (!m_bgwExport.IsBusy)
            {
                m_bgwExport.RunWorkerAsync();
            }
        }

        public void BgwExport_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in BgwExport_DoWork arrives here as e.Error; the form closes
            // whether or not the export failed.
            if (null != e.Error)
            {
                MyMessageBox.ShowError("Export report error. " + e.Error.Message);
            }
            this.Close();
        }

        /// <summary>
        /// Called from the parameterless constructor. The indicator is selected before the
        /// technology, and the indicator change handler sets m_strAttributeName to the first
        /// indicator.
        /// </summary>
        private void InitializeComboBox()
        {
            //technology
            cmbTable.Items.Add("CDMA");

            //column
            cmbColumn.Items.Add("RX Power");
            cmbColumn.Items.Add("TX Power");
            cmbColumn.Items.Add("TX Adj");
            cmbColumn.Items.Add("F-FCH FER");
            cmbColumn.Items.Add("Strongest Ec/Io");
            cmbColumn.Items.Add("Best Ec/Io");

            cmbColumn.SelectedIndex = 0;
            cmbTable.SelectedIndex = 0;
        }

        private void InitTechnologyTable(List<int> lstTechnologyID)
        {
            if (null == lstTechnologyID) return;

            List<string> lstTableNames = new List<string>();

            foreach (int intID in lstTechnologyID)
            {
                // ID 1 maps to CDMA and any other ID maps to EVDO, so [1, 2] gives CDMA then EVDO.
                if (intID == 1)
                {
                    lstTableNames.Add("CDMA");
                }
                else
                {
                    lstTableNames.Add("EVDO");
                }
            }

            cmbTable.DataSource = lstTableNames;
            if (cmbTable.Items.Count > 0)
            {
                cmbTable.SelectedIndex = 0;
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Export only notifies subscribers; nothing happens if none are attached.
            if (null != OnFormParamersChanged)
                OnFormParamersChanged(this);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void cmbTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The bounds check also covers an empty list and the -1 index that a box with no
            // selection reports.
            if(null != m_lstTechnologyID && cmbTable.SelectedIndex >= 0 && cmbTable.SelectedIndex < m_lstTechnologyID.Count)
            {
                m_intTechID = m_lstTechnologyID[cmbTable.SelectedIndex];
                List<RouteDataAttribute> lstAttributes = DriveTestDataTypeManager.GetRouteDataAttributeListByTechnologyID(m_intTechID);

                // The indicator box is cleared before the null check, so a technology with no
                // attribute list leaves it empty.
                cmbColumn.Items.Clear();
                if (null == lstAttributes) return;

                for (int i = 0; i < lstAttributes.Count; ++i )
                {
                    // Only visible attributes whose analysis type equals the form's AnalysisType
                    // value are offered.
                    if (lstAttributes[i].m_IsVisible && lstAttributes[i].m_intAnalysisType == (int)m_enumAnalysisType)
                    {
                        cmbColumn.Items.Add(lstAttributes[i].m_strAttibuteName);
                    }
                }

                if(cmbColumn.Items.Count > 0)
                {
                    cmbColumn.SelectedIndex = 0;
                }
            }

        }

        /// <summary>
        /// Technology 1 gives "PN's Ec/Io", 2 gives "Do_PN's Ec/Io", and any other value gives an
        /// empty string.
        /// </summary>
        private string GetPnAnalysisAttribute(int intTechnology)
        {
            string strAtt = "";
            switch (intTechnology)
            {
                case 1:
                    strAtt = "PN's Ec/Io";
                    break;
               
                case 2:
                    strAtt = "Do_PN's Ec/Io";
                    break;
                
            }
            return strAtt;
        }

        private void cmbColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the indicator name in the field that BgwExport_DoWork reads when computing
            // statistics.
            m_strAttributeName = cmbColumn.Text;
        }

    }
}
