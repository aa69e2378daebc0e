namespace Dalmelor.Torterio.Report
{
    partial class FormKpiReport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.prbReport = new System.Windows.Forms.ProgressBar();
            this.lblExportStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // prbReport
            // 
            this.prbReport.Location = new System.Drawing.Point(3, 28);
            this.prbReport.Name = "prbReport";
            this.prbReport.Size = new System.Drawing.Size(326, 24);
            this.prbReport.TabIndex = 17;
            // 
            // lblExportStatus
            // 
            this.lblExportStatus.AutoSize = true;
            this.lblExportStatus.Location = new System.Drawing.Point(1, 9);
            this.lblExportStatus.Name = "lblExportStatus";
            this.lblExportStatus.Size = new System.Drawing.Size(89, 12);
            this.lblExportStatus.TabIndex = 15;
            this.lblExportStatus.Text = "Please wait...";
            // 
            // FormKpiReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 79);
            this.Controls.Add(this.prbReport);
            this.Controls.Add(this.lblExportStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormKpiReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "KPI Report";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ProgressBar prbReport;
        private System.Windows.Forms.Label lblExportStatus;
    }
}
