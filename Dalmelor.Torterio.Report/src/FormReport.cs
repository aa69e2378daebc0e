/*
 * Progress dialog that runs an IReport on a BackgroundWorker. Callers first call SetReportHandler
 * with the report, the output path and the arguments, and then DoWork, which starts a timer and
 * the worker. The worker thread calls Report while the timer polls GetProgress on the UI thread to
 * move the bar. On completion the form either shows an error or opens an existing .XLS output in
 * Excel, and then it closes itself.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Dalmelor.Torterio.Report
{
	/// <summary>
	/// FormReport 的摘要说明。
	/// </summary>
	public class FormReport : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblExportStatus;

		private BackgroundWorker m_bgwReport = new BackgroundWorker();
		private System.Windows.Forms.Timer timer1;
		private object[] m_objArguments = null;
		private IReport m_udtReportHandler = null;
		private string m_strFileFullName =""; 


		public FormReport()
		{
			InitializeComponent();

			m_bgwReport.DoWork += new DoWorkEventHandler(BgwReport_DoWork);
			m_bgwReport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgwReport_RunWorkerCompleted);
		}

		
		public void SetFormName(string strFormName)
		{
			this.Text = strFormName;
		}
		
		public void SetReportHandler(IReport udtReport,string strFileFullName,object[] objArguments)
		{
			m_udtReportHandler = udtReport;
			m_objArguments = objArguments;
			m_strFileFullName = strFileFullName;
		}

		public void DoWork()
		{
			// A second DoWork while the worker is running is ignored, since RunWorkerAsync throws
			// on a busy worker.
			if (!m_bgwReport.IsBusy)
			{
				timer1.Start();
				m_bgwReport.RunWorkerAsync();
			}
		}

		#region 导出
		private void BgwReport_DoWork(object sender,DoWorkEventArgs e)
		{
			if (m_udtReportHandler != null)
			{
				// Runs on the worker thread. The bool result reaches RunWorkerCompleted through
				// e.Result, which stays null when no handler is set.
				e.Result = m_udtReportHandler.Report(m_objArguments);
			}
		}

		/// <summary>
		/// Runs on the UI thread after Report returns, whether it succeeded or threw; a failed report
		/// is shown as an error, and the file is opened only if the report succeeded and it exists.
		/// </summary>
		private void BgwReport_RunWorkerCompleted(object sender,RunWorkerCompletedEventArgs e)
		{
			timer1.Stop();

			// false.Equals(e.Result) holds only for a boxed false, so a null result counts as
			// success.
			if (null != e.Error || false.Equals(e.Result))
			{
				Dalmelor.Torterio.Utility.MyMessageBox.ShowError("Export report error. " + (null != e.Error ? e.Error.Message : ""));
			}
			// 打开导出的文件
			else if (System.IO.File.Exists(m_strFileFullName) &&
				System.IO.Path.GetExtension(m_strFileFullName).ToUpper() == ".XLS")
			{
				Framework.Common.TorterioUtils.OpenExcelFile(m_strFileFullName, 1);
			}

			this.Close();
		}
		#endregion

		private void timer1_Tick(object sender,EventArgs e)
		{
			if (m_udtReportHandler != null)
			{
				int intVal = m_udtReportHandler.GetProgress();

				// Values above Maximum are capped, because setting Value outside the bar's range
				// throws.
				progressBar1.Value = (intVal <= progressBar1.Maximum) ? intVal : progressBar1.Maximum;  
			}
		}

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblExportStatus = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 24);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(375, 22);
            this.progressBar1.TabIndex = 0;
            // 
            // lblExportStatus
            // 
            this.lblExportStatus.AutoSize = true;
            this.lblExportStatus.Location = new System.Drawing.Point(12, 6);
            this.lblExportStatus.Name = "lblExportStatus";
            this.lblExportStatus.Size = new System.Drawing.Size(89, 12);
            this.lblExportStatus.TabIndex = 16;
            this.lblExportStatus.Text = "Please wait...";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ClientSize = new System.Drawing.Size(394, 62);
            this.Controls.Add(this.lblExportStatus);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		
	}
}
