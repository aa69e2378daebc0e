/*
 * Shows a small dialog that exports a grid or DataTable to an Excel file asynchronously. One of
 * the Export overloads picks the source, but it only records the source, template and proposed
 * path. The work starts when the user clicks Export, which hands everything to BeginExport with
 * OnExportCompleted as the callback. Meanwhile a timer polls Progress into the bar, and both
 * completion and closing end in Cancel and Close.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;

using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Framework.UI
{
    public class FormDataExcelExporter : Form                                        
    {
        private ProgressBar prgExport;
        private Label label1;
        private TextBox m_txtFileFullName;
        private Button btnExport;
        private Button btnSelect;

        private IExportSource m_udtExportSource = null;
        /// <summary>
        /// One method object per form, created with it, so cancel, progress and end calls all
        /// target the same export.
        /// </summary>
        private IExportSourceMethod m_udtExportSourceMethod = new ExportSourceMethod();
        private string m_strExportFileName = string.Empty;
        private string m_strTemplateFileFullName = string.Empty;
        private Timer timerExport;
        private System.ComponentModel.IContainer components = null;

        public FormDataExcelExporter()
        {
            InitializeComponent();
            // InitializeComponent has already added FormDataExcelExporter_FormClosed, so both
            // handlers run on close and Cancel is called twice; Cancel must tolerate repeated
            // calls.
            this.FormClosed += new FormClosedEventHandler(CancelExport);
            // This is a static setting: it turns off the cross-thread check for every control in
            // the process, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;
        }

        public void Export(Janus.Windows.GridEX.GridEX gridExExport, string strTemplateFileFullName, string strDestFileName)
        {
            this.m_udtExportSource = new GridExExportSource(gridExExport);
            this.m_strTemplateFileFullName = strTemplateFileFullName;
            this.m_strExportFileName = strDestFileName;
            // The text box shows the adjusted path, while m_strExportFileName keeps the raw name
            // used by the save dialog.
            this.m_txtFileFullName.Text = MyPath.AdjustFileFullName(strDestFileName, SpecialFolderType.TemporaryFiles);
        }

        public void Export(DataTable dtbExport, string strTemplateFileFullName, string strDestFileName)
        {
            this.m_udtExportSource = new DataTableExportSource(dtbExport);
            this.m_strTemplateFileFullName = strTemplateFileFullName;
            this.m_strExportFileName = strDestFileName;
            this.m_txtFileFullName.Text = MyPath.AdjustFileFullName(strDestFileName, SpecialFolderType.TemporaryFiles);
        }

        #region Button
        private void btnSelect_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlgSaveFile = new SaveFileDialog())
            {
                dlgSaveFile.FileName = this.m_strExportFileName;
                dlgSaveFile.Filter = "Excel文件(*.xls)|*.xls";
                if (DialogResult.OK == dlgSaveFile.ShowDialog())
                {
                    this.m_txtFileFullName.Text = dlgSaveFile.FileName;
                }
            }
        }

        private void OnExportCompleted(IAsyncResult aynResult)
        {
            // 导出在后台线程结束：窗体仍打开时回到窗体线程再处理
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                // Re-posts itself to the form's thread and returns, so the steps below run once
                // there; without a handle they run on the calling thread.
                this.BeginInvoke(new AsyncCallback(OnExportCompleted), aynResult);
                return;
            }

            // 是否导出成功
            if (this.m_udtExportSourceMethod.EndExport(aynResult))
            {
                if (!this.m_udtExportSourceMethod.TaskCancel)
                {
                    MyMethods.SelectFile(m_txtFileFullName.Text);
                }
            }
            else
            {
                MyMessageBox.ShowInfo("Memoey is not enough.");
            }
            timerExport.Stop();
            Cursor.Current = Cursors.Default;
            ClearSource();
        }

        private void ClearSource()
        {
            this.Close();
        }

        private void CancelExport(object sender, FormClosedEventArgs e)
        {// 取消导出Excel文件
            this.m_udtExportSourceMethod.Cancel();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (!MyMethods.IsFileFullNameValid(this.m_txtFileFullName.Text))
            {
                MyMessageBox.ShowWarn("Please input a valid file name.");
                return;
            }

            // An existing file is deleted only after the user agrees; declining returns before any
            // export state changes.
            if (System.IO.File.Exists(this.m_txtFileFullName.Text))
            {
                if (DialogResult.Yes != MyMessageBox.ShowYesNo("File exists, do you want to replace?"))
                {
                    return;
                }
                System.IO.File.Delete(m_txtFileFullName.Text);
            }

            // 开始后台异步导出任务
            Cursor.Current = Cursors.WaitCursor;
            this.prgExport.Visible = true;
            // The timer keeps its default 100 ms interval, so the bar refreshes about ten times a
            // second.
            this.timerExport.Start();
            // Passes the text box path, not m_strExportFileName, so a path picked in the dialog or
            // typed by hand wins.
            this.m_udtExportSourceMethod.BeginExport(this.m_udtExportSource, this.m_strTemplateFileFullName, this.m_txtFileFullName.Text, new AsyncCallback(OnExportCompleted), null);
        }
        #endregion      // End of Button

        #region Timer
        private void timerExport_Tick(object sender, EventArgs e)
        {// 定时器事件 - 刷新进度指示器
            // Clamps to Maximum, which the designer leaves at 100: a Progress of 130 shows 100,
            // and 40 shows 40. A Progress below 0 would make the Value setter throw.
            this.prgExport.Value = (this.prgExport.Maximum > this.m_udtExportSourceMethod.Progress) ? this.m_udtExportSourceMethod.Progress : this.prgExport.Maximum;            
        }
        #endregion      // End of Timer

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.m_udtExportSourceMethod.Cancel();
            this.timerExport.Stop();
            this.Close();
        }

        private void FormDataExcelExporter_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.m_udtExportSourceMethod.Cancel();
            this.timerExport.Stop();
            this.Close();
        }

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.prgExport = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.m_txtFileFullName = new System.Windows.Forms.TextBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.timerExport = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // prgExport
            // 
            this.prgExport.Location = new System.Drawing.Point(52, 41);
            this.prgExport.Name = "prgExport";
            this.prgExport.Size = new System.Drawing.Size(361, 21);
            this.prgExport.TabIndex = 0;
            this.prgExport.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "File:";
            // 
            // m_txtFileFullName
            // 
            this.m_txtFileFullName.Location = new System.Drawing.Point(52, 6);
            this.m_txtFileFullName.Name = "m_txtFileFullName";
            this.m_txtFileFullName.Size = new System.Drawing.Size(361, 21);
            this.m_txtFileFullName.TabIndex = 3;
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(427, 41);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(63, 23);
            this.btnExport.TabIndex = 5;
            this.btnExport.Text = "&Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(427, 6);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(63, 23);
            this.btnSelect.TabIndex = 6;
            this.btnSelect.Text = "...";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // timerExport
            // 
            this.timerExport.Tick += new System.EventHandler(this.timerExport_Tick);
            // 
            // FormDataExcelExporter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 75);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_txtFileFullName);
            this.Controls.Add(this.prgExport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDataExcelExporter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export File";
            this.FormClosed += new FormClosedEventHandler(FormDataExcelExporter_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion      // End of Windows Form Designer generated code   
    }         // End of Class
}
