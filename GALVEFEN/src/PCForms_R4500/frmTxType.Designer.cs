namespace GALVEFEN.PCForms_R4500
{
    partial class frmTxType
    {
        public string sFreqRange;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTxType));
            this.btnOK = new System.Windows.Forms.Button();
            this.optFixedPrd = new System.Windows.Forms.RadioButton();
            this.optVariablePrd = new System.Windows.Forms.RadioButton();
            this.grpBxFrqRange = new System.Windows.Forms.GroupBox();
            this.opt8MHz = new System.Windows.Forms.RadioButton();
            this.opt2MHz = new System.Windows.Forms.RadioButton();
            this.opt4MHz = new System.Windows.Forms.RadioButton();
            this.lblFreqRange = new System.Windows.Forms.Label();
            this.grpBxTxTyp = new System.Windows.Forms.GroupBox();
            this.lblLowestFreq = new System.Windows.Forms.Label();
            this.txtLowFreq = new System.Windows.Forms.TextBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.grpBxFrqRange.SuspendLayout();
            this.grpBxTxTyp.SuspendLayout();
            this.SuspendLayout();
            // 
            // optFixedPrd
            // 
            this.optFixedPrd.ForeColor = System.Drawing.Color.Cyan;
            this.optFixedPrd.Location = new System.Drawing.Point(27, 35);
            this.optFixedPrd.Name = "optFixedPrd";
            this.optFixedPrd.Size = new System.Drawing.Size(576, 32);
            this.optFixedPrd.TabIndex = 0;
            this.optFixedPrd.TabStop = true;
            this.optFixedPrd.Text = "Fixed Period - Transmitters used for \'Presence/Absence\' detection.";
            this.optFixedPrd.UseVisualStyleBackColor = true;
            // 
            // optVariablePrd
            // 
            this.optVariablePrd.ForeColor = System.Drawing.Color.Cyan;
            this.optVariablePrd.Location = new System.Drawing.Point(27, 82);
            this.optVariablePrd.Name = "optVariablePrd";
            this.optVariablePrd.Size = new System.Drawing.Size(641, 47);
            this.optVariablePrd.TabIndex = 1;
            this.optVariablePrd.TabStop = true;
            this.optVariablePrd.Text = "Variable Period - Transmitters used to measure Temperature, Depth, Altitude etc.";
            this.optVariablePrd.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.LimeGreen;
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Location = new System.Drawing.Point(335, 503);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(89, 33);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpBxFrqRange
            // 
            this.grpBxFrqRange.Controls.Add(this.opt8MHz);
            this.grpBxFrqRange.Controls.Add(this.opt2MHz);
            this.grpBxFrqRange.Controls.Add(this.opt4MHz);
            this.grpBxFrqRange.Controls.Add(this.lblFreqRange);
            this.grpBxFrqRange.Location = new System.Drawing.Point(31, 267);
            this.grpBxFrqRange.Name = "grpBxFrqRange";
            this.grpBxFrqRange.Size = new System.Drawing.Size(706, 137);
            this.grpBxFrqRange.TabIndex = 4;
            this.grpBxFrqRange.TabStop = false;
            this.grpBxFrqRange.Text = "Frequency Range";
            // 
            // opt8MHz
            // 
            this.opt8MHz.AutoSize = true;
            this.opt8MHz.ForeColor = System.Drawing.Color.Cyan;
            this.opt8MHz.Location = new System.Drawing.Point(529, 66);
            this.opt8MHz.Name = "opt8MHz";
            this.opt8MHz.Size = new System.Drawing.Size(72, 23);
            this.opt8MHz.TabIndex = 3;
            this.opt8MHz.Text = "8 Mhz";
            this.opt8MHz.UseVisualStyleBackColor = true;
            this.opt8MHz.CheckedChanged += new System.EventHandler(this.opt8MHz_CheckedChanged);
            // 
            // opt2MHz
            // 
            this.opt2MHz.AutoSize = true;
            this.opt2MHz.Enabled = false;
            this.opt2MHz.ForeColor = System.Drawing.Color.Cyan;
            this.opt2MHz.Location = new System.Drawing.Point(529, 95);
            this.opt2MHz.Name = "opt2MHz";
            this.opt2MHz.Size = new System.Drawing.Size(74, 23);
            this.opt2MHz.TabIndex = 2;
            this.opt2MHz.Text = "2 MHz";
            this.opt2MHz.UseVisualStyleBackColor = true;
            // 
            // opt4MHz
            // 
            this.opt4MHz.AutoSize = true;
            this.opt4MHz.Checked = true;
            this.opt4MHz.ForeColor = System.Drawing.Color.Cyan;
            this.opt4MHz.Location = new System.Drawing.Point(529, 37);
            this.opt4MHz.Name = "opt4MHz";
            this.opt4MHz.Size = new System.Drawing.Size(74, 23);
            this.opt4MHz.TabIndex = 1;
            this.opt4MHz.TabStop = true;
            this.opt4MHz.Text = "4 MHz";
            this.opt4MHz.UseVisualStyleBackColor = true;
            this.opt4MHz.CheckedChanged += new System.EventHandler(this.opt4MHz_CheckedChanged);
            // 
            // lblFreqRange
            // 
            this.lblFreqRange.AutoSize = true;
            this.lblFreqRange.Location = new System.Drawing.Point(23, 70);
            this.lblFreqRange.Name = "lblFreqRange";
            this.lblFreqRange.Size = new System.Drawing.Size(280, 19);
            this.lblFreqRange.TabIndex = 0;
            this.lblFreqRange.Text = "Select the desired frequency range:";
            this.lblFreqRange.Visible = false;
            // 
            // grpBxTxTyp
            // 
            this.grpBxTxTyp.Controls.Add(this.optFixedPrd);
            this.grpBxTxTyp.Controls.Add(this.optVariablePrd);
            this.grpBxTxTyp.Location = new System.Drawing.Point(31, 26);
            this.grpBxTxTyp.Name = "grpBxTxTyp";
            this.grpBxTxTyp.Size = new System.Drawing.Size(706, 160);
            this.grpBxTxTyp.TabIndex = 5;
            this.grpBxTxTyp.TabStop = false;
            this.grpBxTxTyp.Text = "Type of Transmitter Period";
            // 
            // lblLowestFreq
            // 
            this.lblLowestFreq.AutoSize = true;
            this.lblLowestFreq.Location = new System.Drawing.Point(27, 219);
            this.lblLowestFreq.Name = "lblLowestFreq";
            this.lblLowestFreq.Size = new System.Drawing.Size(280, 19);
            this.lblLowestFreq.TabIndex = 6;
            this.lblLowestFreq.Text = "Enter the Lowest Frequency in MHz";
            // 
            // txtLowFreq
            // 
            this.txtLowFreq.AllowDrop = true;
            this.txtLowFreq.BackColor = System.Drawing.Color.Black;
            this.txtLowFreq.ForeColor = System.Drawing.Color.Chartreuse;
            this.txtLowFreq.Location = new System.Drawing.Point(348, 219);
            this.txtLowFreq.MaxLength = 3;
            this.txtLowFreq.Name = "txtLowFreq";
            this.txtLowFreq.Size = new System.Drawing.Size(52, 26);
            this.txtLowFreq.TabIndex = 7;
            this.txtLowFreq.Text = "150";
            this.txtLowFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(27, 425);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(706, 44);
            this.lblInfo.TabIndex = 8;
            this.lblInfo.Text = "Note: The lowest frequency for a table must match the lowest frequency in a receiv" +
    "er before a table can be sent to the receiver.";
            // 
            // frmTxType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(759, 548);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.txtLowFreq);
            this.Controls.Add(this.lblLowestFreq);
            this.Controls.Add(this.grpBxTxTyp);
            this.Controls.Add(this.grpBxFrqRange);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Yellow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTxType";
            this.Text = "Select Type of Transmitter Period";
            this.Load += new System.EventHandler(this.frmTxType_Load);
            this.grpBxFrqRange.ResumeLayout(false);
            this.grpBxFrqRange.PerformLayout();
            this.grpBxTxTyp.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        public System.Windows.Forms.RadioButton optFixedPrd;
        public System.Windows.Forms.RadioButton optVariablePrd;
        private System.Windows.Forms.GroupBox grpBxFrqRange;
        private System.Windows.Forms.GroupBox grpBxTxTyp;
        private System.Windows.Forms.Label lblLowestFreq;
        private System.Windows.Forms.RadioButton opt8MHz;
        private System.Windows.Forms.RadioButton opt2MHz;
        private System.Windows.Forms.RadioButton opt4MHz;
        private System.Windows.Forms.Label lblFreqRange;
        private System.Windows.Forms.Label lblInfo;
        public System.Windows.Forms.TextBox txtLowFreq;
    }
}
