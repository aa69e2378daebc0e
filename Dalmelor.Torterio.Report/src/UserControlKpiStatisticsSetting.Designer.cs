namespace Dalmelor.Torterio.Report
{
    partial class UserControlKPIStatisticsSetting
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
            this.lblDest = new System.Windows.Forms.Label();
            this.lblSource = new System.Windows.Forms.Label();
            this.btnDelAll = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnAddAll = new System.Windows.Forms.Button();
            this.lstbDestKPI = new System.Windows.Forms.ListBox();
            this.lstbSourceKPI = new System.Windows.Forms.ListBox();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDest
            // 
            this.lblDest.AutoSize = true;
            this.lblDest.Location = new System.Drawing.Point(318, 9);
            this.lblDest.Name = "lblDest";
            this.lblDest.Size = new System.Drawing.Size(83, 12);
            this.lblDest.TabIndex = 15;
            this.lblDest.Text = "KPI Selected:";
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(9, 9);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(95, 12);
            this.lblSource.TabIndex = 14;
            this.lblSource.Text = "KPI Unselected:";
            // 
            // btnDelAll
            // 
            this.btnDelAll.Location = new System.Drawing.Point(261, 230);
            this.btnDelAll.Name = "btnDelAll";
            this.btnDelAll.Size = new System.Drawing.Size(53, 23);
            this.btnDelAll.TabIndex = 13;
            this.btnDelAll.Text = "<<";
            this.btnDelAll.UseVisualStyleBackColor = true;
            this.btnDelAll.Click += new System.EventHandler(this.btnDelAll_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(261, 164);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(53, 23);
            this.btnDel.TabIndex = 12;
            this.btnDel.Text = "<";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(261, 135);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(53, 23);
            this.btnAdd.TabIndex = 11;
            this.btnAdd.Text = ">";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Location = new System.Drawing.Point(261, 201);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(53, 23);
            this.btnAddAll.TabIndex = 10;
            this.btnAddAll.Text = ">>";
            this.btnAddAll.UseVisualStyleBackColor = true;
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // lstbDestKPI
            // 
            this.lstbDestKPI.FormattingEnabled = true;
            this.lstbDestKPI.ItemHeight = 12;
            this.lstbDestKPI.Location = new System.Drawing.Point(320, 26);
            this.lstbDestKPI.Name = "lstbDestKPI";
            this.lstbDestKPI.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstbDestKPI.Size = new System.Drawing.Size(244, 340);
            this.lstbDestKPI.TabIndex = 9;
            this.lstbDestKPI.SelectedIndexChanged += new System.EventHandler(this.lstbDestKPI_SelectedIndexChanged);
            // 
            // lstbSourceKPI
            // 
            this.lstbSourceKPI.FormattingEnabled = true;
            this.lstbSourceKPI.ItemHeight = 12;
            this.lstbSourceKPI.Location = new System.Drawing.Point(11, 26);
            this.lstbSourceKPI.Name = "lstbSourceKPI";
            this.lstbSourceKPI.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstbSourceKPI.Size = new System.Drawing.Size(244, 340);
            this.lstbSourceKPI.Sorted = true;
            this.lstbSourceKPI.TabIndex = 8;
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(574, 26);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(56, 23);
            this.btnUp.TabIndex = 16;
            this.btnUp.Text = "Up";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(574, 55);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(56, 23);
            this.btnDown.TabIndex = 17;
            this.btnDown.Text = "Down";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // UserControlKPIStatisticsSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.lblDest);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.btnDelAll);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnAddAll);
            this.Controls.Add(this.lstbDestKPI);
            this.Controls.Add(this.lstbSourceKPI);
            this.Name = "UserControlKPIStatisticsSetting";
            this.Size = new System.Drawing.Size(641, 384);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblDest;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.Button btnDelAll;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnAddAll;
        private System.Windows.Forms.ListBox lstbDestKPI;
        private System.Windows.Forms.ListBox lstbSourceKPI;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
    }
}
