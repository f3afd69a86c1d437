namespace GALVEFEN.PCForms_R4500
{
    partial class frmConfigSrc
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigSrc));
            this.dgvConfig = new System.Windows.Forms.DataGridView();
            this.colSetting = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnFromRec = new System.Windows.Forms.Button();
            this.btnFromFile = new System.Windows.Forms.Button();
            this.btnSaveFile = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfig)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvConfig
            // 
            this.dgvConfig.AllowUserToAddRows = false;
            this.dgvConfig.AllowUserToDeleteRows = false;
            this.dgvConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colSetting, this.colValue });
            this.dgvConfig.Location = new System.Drawing.Point(12, 12);
            this.dgvConfig.Name = "dgvConfig";
            this.dgvConfig.RowHeadersVisible = false;
            this.dgvConfig.Size = new System.Drawing.Size(460, 480);
            this.dgvConfig.TabIndex = 0;
            // 
            // colSetting
            // 
            this.colSetting.HeaderText = "Setting";
            this.colSetting.Name = "colSetting";
            this.colSetting.ReadOnly = true;
            this.colSetting.Width = 250;
            // 
            // colValue
            // 
            this.colValue.HeaderText = "Value";
            this.colValue.Name = "colValue";
            this.colValue.Width = 190;
            // 
            // btnFromRec
            // 
            this.btnFromRec.BackColor = System.Drawing.Color.LimeGreen;
            this.btnFromRec.ForeColor = System.Drawing.Color.Black;
            this.btnFromRec.Location = new System.Drawing.Point(490, 12);
            this.btnFromRec.Name = "btnFromRec";
            this.btnFromRec.Size = new System.Drawing.Size(190, 45);
            this.btnFromRec.TabIndex = 1;
            this.btnFromRec.Text = "From &Receiver";
            this.btnFromRec.UseVisualStyleBackColor = false;
            this.btnFromRec.Click += new System.EventHandler(this.btnFromRec_Click);
            // 
            // btnFromFile
            // 
            this.btnFromFile.BackColor = System.Drawing.Color.LimeGreen;
            this.btnFromFile.ForeColor = System.Drawing.Color.Black;
            this.btnFromFile.Location = new System.Drawing.Point(490, 67);
            this.btnFromFile.Name = "btnFromFile";
            this.btnFromFile.Size = new System.Drawing.Size(190, 45);
            this.btnFromFile.TabIndex = 2;
            this.btnFromFile.Text = "From &File";
            this.btnFromFile.UseVisualStyleBackColor = false;
            this.btnFromFile.Click += new System.EventHandler(this.btnFromFile_Click);
            // 
            // btnSaveFile
            // 
            this.btnSaveFile.BackColor = System.Drawing.Color.LimeGreen;
            this.btnSaveFile.ForeColor = System.Drawing.Color.Black;
            this.btnSaveFile.Location = new System.Drawing.Point(490, 122);
            this.btnSaveFile.Name = "btnSaveFile";
            this.btnSaveFile.Size = new System.Drawing.Size(190, 45);
            this.btnSaveFile.TabIndex = 3;
            this.btnSaveFile.Text = "&Save to File";
            this.btnSaveFile.UseVisualStyleBackColor = false;
            this.btnSaveFile.Click += new System.EventHandler(this.btnSaveFile_Click);
            // 
            // btnSend
            // 
            this.btnSend.BackColor = System.Drawing.Color.LimeGreen;
            this.btnSend.ForeColor = System.Drawing.Color.Black;
            this.btnSend.Location = new System.Drawing.Point(490, 177);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(190, 45);
            this.btnSend.TabIndex = 4;
            this.btnSend.Text = "Send &to Receiver";
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Red;
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.Location = new System.Drawing.Point(490, 447);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(190, 45);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = System.Drawing.Color.Yellow;
            this.lblStatus.Location = new System.Drawing.Point(12, 500);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(668, 25);
            // 
            // frmConfigSrc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(695, 535);
            this.Controls.Add(this.dgvConfig);
            this.Controls.Add(this.btnFromRec);
            this.Controls.Add(this.btnFromFile);
            this.Controls.Add(this.btnSaveFile);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblStatus);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmConfigSrc";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmConfigSrc_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConfig)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgvConfig;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSetting;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        internal System.Windows.Forms.Button btnFromRec;
        internal System.Windows.Forms.Button btnFromFile;
        internal System.Windows.Forms.Button btnSaveFile;
        internal System.Windows.Forms.Button btnSend;
        internal System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblStatus;
    }
}
