namespace GALVEFEN.PCForms_R4500
{
    partial class frmComPort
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComPort));
            this.lblPorts = new System.Windows.Forms.Label();
            this.lstPorts = new System.Windows.Forms.ListBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.numPort = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPorts
            // 
            this.lblPorts.AutoSize = true;
            this.lblPorts.ForeColor = System.Drawing.Color.Yellow;
            this.lblPorts.Location = new System.Drawing.Point(30, 20);
            this.lblPorts.Name = "lblPorts";
            this.lblPorts.Text = "Serial ports on this computer:";
            // 
            // lstPorts
            // 
            this.lstPorts.BackColor = System.Drawing.Color.Black;
            this.lstPorts.ForeColor = System.Drawing.Color.Lime;
            this.lstPorts.Location = new System.Drawing.Point(30, 50);
            this.lstPorts.Name = "lstPorts";
            this.lstPorts.Size = new System.Drawing.Size(320, 110);
            this.lstPorts.TabIndex = 0;
            this.lstPorts.SelectedIndexChanged += new System.EventHandler(this.lstPorts_SelectedIndexChanged);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.ForeColor = System.Drawing.Color.Yellow;
            this.lblPort.Location = new System.Drawing.Point(30, 182);
            this.lblPort.Name = "lblPort";
            this.lblPort.Text = "Com Port Number:";
            // 
            // numPort
            // 
            this.numPort.BackColor = System.Drawing.Color.Black;
            this.numPort.ForeColor = System.Drawing.Color.Lime;
            this.numPort.Location = new System.Drawing.Point(250, 180);
            this.numPort.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.numPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPort.Name = "numPort";
            this.numPort.Size = new System.Drawing.Size(100, 26);
            this.numPort.TabIndex = 1;
            this.numPort.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.LimeGreen;
            this.btnOk.ForeColor = System.Drawing.Color.Black;
            this.btnOk.Location = new System.Drawing.Point(60, 230);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 40);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Red;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(210, 230);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 40);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmComPort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(390, 295);
            this.Controls.Add(this.lblPorts);
            this.Controls.Add(this.lstPorts);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.numPort);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmComPort";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select the Com Port";
            this.Load += new System.EventHandler(this.frmComPort_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblPorts;
        private System.Windows.Forms.ListBox lstPorts;
        private System.Windows.Forms.Label lblPort;
        internal System.Windows.Forms.NumericUpDown numPort;
        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Button btnCancel;
    }
}
