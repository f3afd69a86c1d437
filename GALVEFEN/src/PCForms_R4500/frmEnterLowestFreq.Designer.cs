namespace GALVEFEN.PCForms_R4500
{
    partial class frmEnterLowestFreq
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEnterLowestFreq));
            this.btnOk = new System.Windows.Forms.Button();
            this.numLowFreq = new System.Windows.Forms.NumericUpDown();
            this.lblLowestFreq = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numLowFreq)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.LimeGreen;
            this.btnOk.ForeColor = System.Drawing.Color.Black;
            this.btnOk.Location = new System.Drawing.Point(197, 106);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(166, 50);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // numLowFreq
            // 
            this.numLowFreq.BackColor = System.Drawing.Color.Black;
            this.numLowFreq.ForeColor = System.Drawing.Color.Lime;
            this.numLowFreq.Location = new System.Drawing.Point(352, 37);
            this.numLowFreq.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.numLowFreq.Maximum = new decimal(new int[] { 220, 0, 0, 0 });
            this.numLowFreq.Minimum = new decimal(new int[] { 40, 0, 0, 0 });
            this.numLowFreq.Name = "numLowFreq";
            this.numLowFreq.Size = new System.Drawing.Size(79, 26);
            this.numLowFreq.TabIndex = 76;
            this.numLowFreq.Value = new decimal(new int[] { 150, 0, 0, 0 });
            // 
            // lblLowestFreq
            // 
            this.lblLowestFreq.AutoSize = true;
            this.lblLowestFreq.BackColor = System.Drawing.Color.Black;
            this.lblLowestFreq.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblLowestFreq.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLowestFreq.ForeColor = System.Drawing.Color.Yellow;
            this.lblLowestFreq.Location = new System.Drawing.Point(94, 39);
            this.lblLowestFreq.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLowestFreq.Name = "lblLowestFreq";
            this.lblLowestFreq.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblLowestFreq.Size = new System.Drawing.Size(206, 19);
            this.lblLowestFreq.TabIndex = 75;
            this.lblLowestFreq.Text = "Lowest Frequency (mHz):";
            // 
            // frmEnterLowestFreq
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(545, 189);
            this.Controls.Add(this.numLowFreq);
            this.Controls.Add(this.lblLowestFreq);
            this.Controls.Add(this.btnOk);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Yellow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEnterLowestFreq";
            this.Text = "Enter the Lowest Frequency of the data dumping receiver.";
            ((System.ComponentModel.ISupportInitialize)(this.numLowFreq)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.NumericUpDown numLowFreq;
        public System.Windows.Forms.Label lblLowestFreq;
    }
}
