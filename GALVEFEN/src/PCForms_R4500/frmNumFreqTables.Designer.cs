namespace GALVEFEN.PCForms_R4500
{
    partial class frmNumFreqTables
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNumFreqTables));
            this.grpTables = new System.Windows.Forms.GroupBox();
            this.cmdLoad = new System.Windows.Forms.Button();
            this.cmdNew = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // grpTables
            // 
            this.grpTables.ForeColor = System.Drawing.Color.Orange;
            this.grpTables.Location = new System.Drawing.Point(20, 15);
            this.grpTables.Name = "grpTables";
            this.grpTables.Size = new System.Drawing.Size(280, 250);
            this.grpTables.TabIndex = 0;
            this.grpTables.TabStop = false;
            this.grpTables.Text = " Tables to Send, Load or Save ";
            // 
            // cmdLoad
            // 
            this.cmdLoad.BackColor = System.Drawing.Color.LimeGreen;
            this.cmdLoad.ForeColor = System.Drawing.Color.Black;
            this.cmdLoad.Location = new System.Drawing.Point(320, 25);
            this.cmdLoad.Name = "cmdLoad";
            this.cmdLoad.Size = new System.Drawing.Size(160, 45);
            this.cmdLoad.TabIndex = 1;
            this.cmdLoad.UseVisualStyleBackColor = false;
            this.cmdLoad.Click += new System.EventHandler(this.cmdLoad_Click);
            // 
            // cmdNew
            // 
            this.cmdNew.BackColor = System.Drawing.Color.LimeGreen;
            this.cmdNew.ForeColor = System.Drawing.Color.Black;
            this.cmdNew.Location = new System.Drawing.Point(320, 85);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Size = new System.Drawing.Size(160, 45);
            this.cmdNew.TabIndex = 2;
            this.cmdNew.Text = "&New Tables";
            this.cmdNew.UseVisualStyleBackColor = false;
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.BackColor = System.Drawing.Color.Red;
            this.cmdClose.ForeColor = System.Drawing.Color.Black;
            this.cmdClose.Location = new System.Drawing.Point(320, 220);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(160, 45);
            this.cmdClose.TabIndex = 3;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = false;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // frmNumFreqTables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(500, 285);
            this.Controls.Add(this.grpTables);
            this.Controls.Add(this.cmdLoad);
            this.Controls.Add(this.cmdNew);
            this.Controls.Add(this.cmdClose);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Yellow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNumFreqTables";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grpTables;
        public System.Windows.Forms.Button cmdLoad;
        internal System.Windows.Forms.Button cmdNew;
        internal System.Windows.Forms.Button cmdClose;
    }
}
