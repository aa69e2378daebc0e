/*
 * Runs the call-event Excel export on a BackgroundWorker while a small modal window shows a
 * progress bar. Initialize stores the event file list, starts the worker, then blocks in
 * ShowDialog. The worker's DoWork calls btnExport_Click, which loads the call events, drives
 * CallEventAnalysisExport through set data, open template, fill, export, and clear, and moves the
 * bar to 20, 40, 60 and 100 between steps. When the worker finishes, RunWorkerCompleted closes the
 * window, and ShowDialog then returns to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dalmelor.Torterio.Utility.Theme;
using System.Windows.Forms;
using Dalmelor.Torterio.Utility;
using Dalmelor.Torterio.Framework;
using Dalmelor.Torterio.Framework.Common;

namespace Dalmelor.Torterio.Report
{
    public class FormEventReport : Form
    {
        #region Methods

        public FormEventReport()
        {
            // Must run first, because prbReport and lblExportStatus are created here and
            // btnExport_Click uses them.
            InitializeComponent();

            // 事件统计数据。
            m_lstXmlEventFile = new List<string>();

            // Created once per form, so every Initialize call on this instance shares the same
            // worker.
            m_bgwExport = new System.ComponentModel.BackgroundWorker();
            // Avoid the error: “Control ...... on a thread different from the one it was created on”
            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

            // Without this flag, BackgroundWorker.CancelAsync throws InvalidOperationException, so
            // both cancel handlers need it.
            m_bgwExport.WorkerSupportsCancellation = true;
            m_bgwExport.DoWork += BgwExport_DoWork;
            m_bgwExport.RunWorkerCompleted += BgwExport_RunWorkerCompleted;
            // Progress reaches the bar on the dialog's thread.
            m_bgwExport.WorkerReportsProgress = true;
            m_bgwExport.ProgressChanged += BgwExport_ProgressChanged;
        }

        /// <summary>
        /// Shows the progress the worker reports.
        /// </summary>
        private void BgwExport_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            prbReport.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// 初始化参数。
        /// </summary>
        public void Initialize(List<string> lstXmlEventFileD)
        {
            // Set the initialization data.
            m_lstXmlEventFile = lstXmlEventFileD;

            // RunWorkerAsync throws InvalidOperationException while the worker is still running,
            // so a second call during an export only shows the dialog again.
            if (m_bgwExport.IsBusy == false)
            {
                // Started before ShowDialog because ShowDialog blocks until the form closes; the
                // worker has to be running already for the dialog to close on its own.
                m_bgwExport.RunWorkerAsync();
            }

            this.ShowDialog();
        }

        /// <summary>
        /// Runs once DoWork ends, whether it returned normally or threw; BackgroundWorker passes
        /// any exception in e.Error, which is shown. This closes the modal dialog so Initialize can
        /// return.
        /// </summary>
        public void BgwExport_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (null != e.Error)
            {
                MyMessageBox.ShowError("Export report error. " + e.Error.Message);
            }
            this.Close();
        }

        /// <summary>
        /// Export the statistics data.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The parameter</param>
        public void BgwExport_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Both arguments are null because btnExport_Click reads neither of them.
            this.btnExport_Click(null, null);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only sets the worker's CancellationPending flag through CancelAsync.
            m_bgwExport.CancelAsync();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // 1. Set the cursor.
            Cursor.Current = Cursors.WaitCursor;

            // Setting the maximum to 100 makes each Value assignment below read as a percentage.
            prbReport.Maximum = 100;

            // 2. Get the temporary file name.
            string strTempFileName = Path.GetTempPath() + Path.GetFileNameWithoutExtension(Path.GetTempFileName()) + ".xls";

            // 3. Load call event data.
            CallEventStruct udtCallEventStruct = new CallEventStruct();

            // Reads the event files given to Initialize before the Excel steps start.
            udtCallEventStruct.LoadData(m_lstXmlEventFile);

            // 4. Export the statistics data.
            CallEventAnalysisExport udtCallEventAnalysisExport = new CallEventAnalysisExport();
            // Steps must run in this order: data is set before the template is copied and opened,
            // and the sheet is filled before the export step runs.
            try
            {
                udtCallEventAnalysisExport.SetData(udtCallEventStruct);

                m_bgwExport.ReportProgress(20);

                udtCallEventAnalysisExport.InitializeExceInterface(PathReadonly.m_strTORTERIOReportCh_CDMA, strTempFileName, true);

                m_bgwExport.ReportProgress(40);

                udtCallEventAnalysisExport.FillEventReportData();

                m_bgwExport.ReportProgress(60);

                udtCallEventAnalysisExport.ExportEventReport();

                m_bgwExport.ReportProgress(100);
            }
            finally
            {
                // Runs even when a step throws; the exception then leaves DoWork and reaches
                // RunWorkerCompleted through e.Error.
                udtCallEventAnalysisExport.Clear();
            }

            // 5. Set the cursor.
            Cursor.Current = Cursors.Default;
        }



        private void button1_Click(object sender, EventArgs e)
        {
            // Same as btnCancel_Click: it only raises the worker's cancellation flag.
            m_bgwExport.CancelAsync();
        }
        #endregion

        #region Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblExportStatus = new System.Windows.Forms.Label();
            this.prbReport = new System.Windows.Forms.ProgressBar(); 
            this.SuspendLayout();
            // 
            // lblExportStatus
            // 
            this.lblExportStatus.AutoSize = true;
            this.lblExportStatus.Location = new System.Drawing.Point(1, 9);
            this.lblExportStatus.Name = "lblExportStatus";
            this.lblExportStatus.Size = new System.Drawing.Size(89, 12);
            this.lblExportStatus.TabIndex = 11;
            this.lblExportStatus.Text = "Please wait...";
            // 
            // prbReport
            // 
            this.prbReport.Location = new System.Drawing.Point(3, 25);
            this.prbReport.Name = "prbReport";
            this.prbReport.Size = new System.Drawing.Size(328, 24);
            this.prbReport.TabIndex = 13;
         
            // 
            // FormEventReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 71);
            this.Controls.Add(this.prbReport);
            this.Controls.Add(this.lblExportStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEventReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Event Statistics";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Remains null unless designer components are added, and Dispose skips it in that case.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Data Members
        /// <summary>
        /// XML Event files.
        /// </summary>
        List<String> m_lstXmlEventFile = null;

        /// <summary>
        /// Created in the constructor; its DoWork and RunWorkerCompleted handlers are hooked up
        /// there.
        /// </summary>
        private System.ComponentModel.BackgroundWorker m_bgwExport = null;

        private Label lblExportStatus;
        private ProgressBar prbReport;
        #endregion
    }
}
