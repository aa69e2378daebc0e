/*
 * Shows a dialog that exports a grid or DataTable through ExcelExporter on a BackgroundWorker.
 * Callers set a file name with SetFileName, then call an Initialize overload, which sizes the
 * progress bar, fills the path box and hands the data to the exporter. Clicking Export starts the
 * worker, and a timer polls ExportProgress into the bar. Completion stops the timer, opens the
 * result unless cancelled, and closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Janus.Windows.GridEX;

using Dalmelor.Torterio.Framework.Common;
using Dalmelor.Torterio.Utility;

namespace Dalmelor.Torterio.Framework.UI
{
    public partial class FormExcelExport : Form
    {
        private ExcelExporter m_udtExcelExporter = null;                        // 导出工具类

        private string m_strExportFileName = "";                                // 即将导出的文件名

        private string m_strTemplateFullName = "";                              // 模板名称，为空时，使用当前导出的格式

        public FormExcelExport()
        {
            this.m_udtExcelExporter = new ExcelExporter();
            InitializeComponent();
        }

        public void Initialize(Janus.Windows.GridEX.GridEX gridExExport)
        {
            // Adds ten steps above the row count: 250 rows give a Maximum of 260.
            this.prgExport.Maximum = gridExExport.GetRows().Length + 10;

            // Uses m_strExportFileName as it stands now, so SetFileName must come before
            // Initialize; otherwise the path ends in a bare backslash.
            this.m_txtFileFullName.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + this.m_strExportFileName;
            this.m_udtExcelExporter.SetDataTable(null, gridExExport);
        }

        public void Initialize(DataTable dtbExport, Janus.Windows.GridEX.GridEX gridExExport)
        {
            // The table wins over the grid for sizing; if both are null, Maximum stays at the
            // ProgressBar default of 100.
            if (dtbExport != null)
            {
                this.prgExport.Maximum = dtbExport.Rows.Count + 10;
            }
            else if (null != gridExExport)
            {
                this.prgExport.Maximum = gridExExport.GetRows().Length + 10;
            }

            this.m_txtFileFullName.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + this.m_strExportFileName;
            this.m_udtExcelExporter.SetDataTable(dtbExport, gridExExport);
        }

        public void Initialize(DataTable dtbExport, Janus.Windows.GridEX.GridEX gridExExport, string strTemplateFullName, string strExportFullName)
        {
            // dtbExport must not be null here, since its row count is read with no check.
            this.prgExport.Maximum = dtbExport.Rows.Count + 10;

            this.m_txtFileFullName.Text = strExportFullName;
            this.m_udtExcelExporter.SetDataTable(dtbExport, gridExExport);
            
            // A template that does not exist is ignored and the previous template name is kept;
            // SetTemplateName stores its argument without this check.
            if (File.Exists(strTemplateFullName))
            {
                this.m_strTemplateFullName = strTemplateFullName;
            }
        }

        public void SetFileName(string strExportFileName)
        {
            this.m_strExportFileName = strExportFileName;
        }

        public void SetTemplateName(string strTemplateName)
        {
            m_strTemplateFullName = strTemplateName;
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

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (!MyMethods.IsFileFullNameValid(this.m_txtFileFullName.Text))
            {
                MyMessageBox.ShowWarn("Please input a valid file name.");
                return;
            }

            if (File.Exists(this.m_txtFileFullName.Text))
            {
                if (DialogResult.Yes != MyMessageBox.ShowYesNo("File exists, do you want to replace?"))
                {
                    return;
                }
                File.Delete(m_txtFileFullName.Text);
            }

            Cursor.Current = Cursors.WaitCursor;
            this.prgExport.Visible = true;
            this.timerExport.Start();
            
            // 执行后台线程
            if (!this.backgroundWorkerExport.IsBusy)
            {
                this.backgroundWorkerExport.RunWorkerAsync();
            }
        }
        #endregion
        
        #region Background worker
        private void backgroundWorkerExport_DoWork(object sender, DoWorkEventArgs e)
        {
            // An exception thrown here is caught by BackgroundWorker and arrives as e.Error in
            // RunWorkerCompleted.
            this.m_udtExcelExporter.Export(this.m_strTemplateFullName, this.m_txtFileFullName.Text);
        }

        private void backgroundWorkerExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.timerExport.Stop();

            // Runs on the thread that started the worker. An error is shown; otherwise the file is
            // opened unless TaskCancel was set, and in every case the form closes.
            if (null != e.Error)
            {
                MyMessageBox.ShowError("Export error. " + e.Error.Message);
            }
            else if (!this.m_udtExcelExporter.TaskCancel)
            {
                MyMethods.SelectFile(m_txtFileFullName.Text);
            }
            Cursor.Current = Cursors.Default;

            this.Close();
        }

        private void timerExport_Tick(object sender, EventArgs e)
        {
            // Clamps progress to Maximum: with a Maximum of 260, a progress of 275 shows 260.
            this.prgExport.Value = (this.prgExport.Maximum > this.m_udtExcelExporter.ExportProgress) ? this.m_udtExcelExporter.ExportProgress : this.prgExport.Maximum;
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_udtExcelExporter.TaskCancel = true;
        }

        private void FormExcelExport_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing while the worker runs only raises the flag; whether the export stops early
            // depends on ExcelExporter reading TaskCancel.
            m_udtExcelExporter.TaskCancel = true;
        }
    }
}
