namespace GALVEFEN.PCForms_R4500
{
  partial class frmXltRawData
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmXltRawData));
      this.frmDateFormat = new System.Windows.Forms.GroupBox();
      this.radioBtnStandard = new System.Windows.Forms.RadioButton();
      this.radioBtnJulian = new System.Windows.Forms.RadioButton();
      this.cmbTranslate = new System.Windows.Forms.Button();
      this.cmbClose = new System.Windows.Forms.Button();
      this.frmFreqDisplayFormat = new System.Windows.Forms.GroupBox();
      this.numLowFreq = new System.Windows.Forms.NumericUpDown();
      this.lblLowestFreq = new System.Windows.Forms.Label();
      this.radioBtnDigits = new System.Windows.Forms.RadioButton();
      this.radioBtn4Digits = new System.Windows.Forms.RadioButton();
      this.frmParameters = new System.Windows.Forms.GroupBox();
      this.radioBtntParameterNo = new System.Windows.Forms.RadioButton();
      this.radioBtnParameterYes = new System.Windows.Forms.RadioButton();
      this.frmGPSFormat = new System.Windows.Forms.GroupBox();
      this.radioBtnUTM = new System.Windows.Forms.RadioButton();
      this.radioBtnLatLong = new System.Windows.Forms.RadioButton();
      this.lblStatusLbl = new System.Windows.Forms.Label();
      this.lblStatus = new System.Windows.Forms.Label();
      this.frmDateFormat.SuspendLayout();
      this.frmFreqDisplayFormat.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numLowFreq)).BeginInit();
      this.frmParameters.SuspendLayout();
      this.frmGPSFormat.SuspendLayout();
      this.SuspendLayout();
      // 
      // frmDateFormat
      // 
      this.frmDateFormat.BackColor = System.Drawing.Color.Black;
      this.frmDateFormat.Controls.Add(this.radioBtnStandard);
      this.frmDateFormat.Controls.Add(this.radioBtnJulian);
      this.frmDateFormat.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.frmDateFormat.ForeColor = System.Drawing.Color.Yellow;
      this.frmDateFormat.Location = new System.Drawing.Point(12, 145);
      this.frmDateFormat.Name = "frmDateFormat";
      this.frmDateFormat.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.frmDateFormat.Size = new System.Drawing.Size(160, 97);
      this.frmDateFormat.TabIndex = 44;
      this.frmDateFormat.TabStop = false;
      this.frmDateFormat.Text = " Date Format ";
      // 
      // radioBtnStandard
      // 
      this.radioBtnStandard.BackColor = System.Drawing.Color.Black;
      this.radioBtnStandard.Cursor = System.Windows.Forms.Cursors.Default;
      this.radioBtnStandard.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radioBtnStandard.ForeColor = System.Drawing.Color.Cyan;
      this.radioBtnStandard.Location = new System.Drawing.Point(38, 57);
      this.radioBtnStandard.Name = "radioBtnStandard";
      this.radioBtnStandard.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioBtnStandard.Size = new System.Drawing.Size(98, 34);
      this.radioBtnStandard.TabIndex = 35;
      this.radioBtnStandard.Text = "Standard";
      this.radioBtnStandard.UseVisualStyleBackColor = false;
      // 
      // radioBtnJulian
      // 
      this.radioBtnJulian.BackColor = System.Drawing.Color.Black;
      this.radioBtnJulian.Checked = true;
      this.radioBtnJulian.Cursor = System.Windows.Forms.Cursors.Default;
      this.radioBtnJulian.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radioBtnJulian.ForeColor = System.Drawing.Color.Cyan;
      this.radioBtnJulian.Location = new System.Drawing.Point(38, 21);
      this.radioBtnJulian.Name = "radioBtnJulian";
      this.radioBtnJulian.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioBtnJulian.Size = new System.Drawing.Size(81, 34);
      this.radioBtnJulian.TabIndex = 34;
      this.radioBtnJulian.TabStop = true;
      this.radioBtnJulian.Text = "Julian";
      this.radioBtnJulian.UseVisualStyleBackColor = false;
      // 
      // cmbTranslate
      // 
      this.cmbTranslate.BackColor = System.Drawing.Color.LimeGreen;
      this.cmbTranslate.Cursor = System.Windows.Forms.Cursors.Default;
      this.cmbTranslate.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmbTranslate.ForeColor = System.Drawing.SystemColors.ControlText;
      this.cmbTranslate.Location = new System.Drawing.Point(138, 318);
      this.cmbTranslate.Name = "cmbTranslate";
      this.cmbTranslate.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.cmbTranslate.Size = new System.Drawing.Size(105, 41);
      this.cmbTranslate.TabIndex = 43;
      this.cmbTranslate.Text = "Translate";
      this.cmbTranslate.UseVisualStyleBackColor = false;
      this.cmbTranslate.Click += new System.EventHandler(this.cmbTranslate_Click);
      // 
      // cmbClose
      // 
      this.cmbClose.BackColor = System.Drawing.Color.Red;
      this.cmbClose.Cursor = System.Windows.Forms.Cursors.Default;
      this.cmbClose.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmbClose.ForeColor = System.Drawing.SystemColors.ControlText;
      this.cmbClose.Location = new System.Drawing.Point(310, 318);
      this.cmbClose.Name = "cmbClose";
      this.cmbClose.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.cmbClose.Size = new System.Drawing.Size(105, 41);
      this.cmbClose.TabIndex = 42;
      this.cmbClose.Text = "Close";
      this.cmbClose.UseVisualStyleBackColor = false;
      this.cmbClose.Click += new System.EventHandler(this.cmbClose_Click);
      // 
      // frmFreqDisplayFormat
      // 
      this.frmFreqDisplayFormat.BackColor = System.Drawing.Color.Black;
      this.frmFreqDisplayFormat.Controls.Add(this.numLowFreq);
      this.frmFreqDisplayFormat.Controls.Add(this.lblLowestFreq);
      this.frmFreqDisplayFormat.Controls.Add(this.radioBtnDigits);
      this.frmFreqDisplayFormat.Controls.Add(this.radioBtn4Digits);
      this.frmFreqDisplayFormat.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.frmFreqDisplayFormat.ForeColor = System.Drawing.Color.Yellow;
      this.frmFreqDisplayFormat.Location = new System.Drawing.Point(16, 248);
      this.frmFreqDisplayFormat.Name = "frmFreqDisplayFormat";
      this.frmFreqDisplayFormat.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.frmFreqDisplayFormat.Size = new System.Drawing.Size(513, 64);
      this.frmFreqDisplayFormat.TabIndex = 41;
      this.frmFreqDisplayFormat.TabStop = false;
      this.frmFreqDisplayFormat.Text = "Frequency Display Format";
      this.frmFreqDisplayFormat.Visible = false;
      // 
      // numLowFreq
      // 
      this.numLowFreq.BackColor = System.Drawing.Color.Black;
      this.numLowFreq.ForeColor = System.Drawing.Color.Lime;
      this.numLowFreq.Location = new System.Drawing.Point(418, 20);
      this.numLowFreq.Maximum = new decimal(new int[] {
      150,
      0,
      0,
      0});
      this.numLowFreq.Minimum = new decimal(new int[] {
      40,
      0,
      0,
      0});
      this.numLowFreq.Name = "numLowFreq";
      this.numLowFreq.Size = new System.Drawing.Size(63, 26);
      this.numLowFreq.TabIndex = 74;
      this.numLowFreq.Value = new decimal(new int[] {
      150,
      0,
      0,
      0});
      // 
      // lblLowestFreq
      // 
      this.lblLowestFreq.AutoSize = true;
      this.lblLowestFreq.BackColor = System.Drawing.Color.Black;
      this.lblLowestFreq.Cursor = System.Windows.Forms.Cursors.Default;
      this.lblLowestFreq.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblLowestFreq.ForeColor = System.Drawing.Color.Yellow;
      this.lblLowestFreq.Location = new System.Drawing.Point(179, 22);
      this.lblLowestFreq.Name = "lblLowestFreq";
      this.lblLowestFreq.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.lblLowestFreq.Size = new System.Drawing.Size(206, 19);
      this.lblLowestFreq.TabIndex = 54;
      this.lblLowestFreq.Text = "Lowest Frequency (mHz):";
      // 
      // radioBtnDigits
      // 
      this.radioBtnDigits.BackColor = System.Drawing.Color.Black;
      this.radioBtnDigits.Cursor = System.Windows.Forms.Cursors.Default;
      this.radioBtnDigits.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radioBtnDigits.ForeColor = System.Drawing.Color.Cyan;
      this.radioBtnDigits.Location = new System.Drawing.Point(6, 35);
      this.radioBtnDigits.Name = "radioBtnDigits";
      this.radioBtnDigits.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioBtnDigits.Size = new System.Drawing.Size(139, 34);
      this.radioBtnDigits.TabIndex = 8;
      this.radioBtnDigits.Text = "Full frequency";
      this.radioBtnDigits.UseVisualStyleBackColor = false;
      this.radioBtnDigits.CheckedChanged += new System.EventHandler(this.radioBtnDigits_CheckedChanged);
      // 
      // radioBtn4Digits
      // 
      this.radioBtn4Digits.BackColor = System.Drawing.Color.Black;
      this.radioBtn4Digits.Checked = true;
      this.radioBtn4Digits.Cursor = System.Windows.Forms.Cursors.Default;
      this.radioBtn4Digits.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radioBtn4Digits.ForeColor = System.Drawing.Color.Cyan;
      this.radioBtn4Digits.Location = new System.Drawing.Point(6, 16);
      this.radioBtn4Digits.Name = "radioBtn4Digits";
      this.radioBtn4Digits.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioBtn4Digits.Size = new System.Drawing.Size(175, 34);
      this.radioBtn4Digits.TabIndex = 7;
      this.radioBtn4Digits.TabStop = true;
      this.radioBtn4Digits.Text = "4 digit frequency";
      this.radioBtn4Digits.UseVisualStyleBackColor = false;
      // 
      // frmParameters
      // 
      this.frmParameters.BackColor = System.Drawing.Color.Black;
      this.frmParameters.Controls.Add(this.radioBtntParameterNo);
      this.frmParameters.Controls.Add(this.radioBtnParameterYes);
      this.frmParameters.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.frmParameters.ForeColor = System.Drawing.Color.Yellow;
      this.frmParameters.Location = new System.Drawing.Point(199, 145);
      this.frmParameters.Name = "frmParameters";
      this.frmParameters.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.frmParameters.Size = new System.Drawing.Size(330, 97);
      this.frmParameters.TabIndex = 40;
      this.frmParameters.TabStop = false;
      this.frmParameters.Text = "Show Parameters in Translated Data";
      // 
      // radioBtntParameterNo
      // 
      this.radioBtntParameterNo.BackColor = System.Drawing.Color.Black;
      this.radioBtntParameterNo.Checked = true;
      this.radioBtntParameterNo.Cursor = System.Windows.Forms.Cursors.Default;
      this.radioBtntParameterNo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radioBtntParameterNo.ForeColor = System.Drawing.Color.Cyan;
      this.radioBtntParameterNo.Location = new System.Drawing.Point(24, 24);
      this.radioBtntParameterNo.Name = "radioBtntParameterNo";
      this.radioBtntParameterNo.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioBtntParameterNo.Size = new System.Drawing.Size(73, 34);
      this.radioBtntParameterNo.TabIndex = 35;
      this.radioBtntParameterNo.TabStop = true;
      this.radioBtntParameterNo.Text = "No";
      this.radioBtntParameterNo.UseVisualStyleBackColor = false;
      // 
      // radioBtnParameterYes
      // 
      this.radioBtnParameterYes.BackColor = System.Drawing.Color.Black;
      this.radioBtnParameterYes.Cursor = System.Windows.Forms.Cursors.Default;
      this.radioBtnParameterYes.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radioBtnParameterYes.ForeColor = System.Drawing.Color.Cyan;
      this.radioBtnParameterYes.Location = new System.Drawing.Point(24, 57);
      this.radioBtnParameterYes.Name = "radioBtnParameterYes";
      this.radioBtnParameterYes.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioBtnParameterYes.Size = new System.Drawing.Size(81, 34);
      this.radioBtnParameterYes.TabIndex = 34;
      this.radioBtnParameterYes.Text = "Yes";
      this.radioBtnParameterYes.UseVisualStyleBackColor = false;
      // 
      // frmGPSFormat
      // 
      this.frmGPSFormat.BackColor = System.Drawing.Color.Black;
      this.frmGPSFormat.Controls.Add(this.radioBtnUTM);
      this.frmGPSFormat.Controls.Add(this.radioBtnLatLong);
      this.frmGPSFormat.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.frmGPSFormat.ForeColor = System.Drawing.Color.Yellow;
      this.frmGPSFormat.Location = new System.Drawing.Point(12, 21);
      this.frmGPSFormat.Name = "frmGPSFormat";
      this.frmGPSFormat.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.frmGPSFormat.Size = new System.Drawing.Size(517, 103);
      this.frmGPSFormat.TabIndex = 39;
      this.frmGPSFormat.TabStop = false;
      this.frmGPSFormat.Text = "Aerial/Manual Target GPS Format";
      // 
      // radioBtnUTM
      // 
      this.radioBtnUTM.BackColor = System.Drawing.Color.Black;
      this.radioBtnUTM.Checked = true;
      this.radioBtnUTM.Cursor = System.Windows.Forms.Cursors.Default;
      this.radioBtnUTM.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radioBtnUTM.ForeColor = System.Drawing.Color.Cyan;
      this.radioBtnUTM.Location = new System.Drawing.Point(24, 25);
      this.radioBtnUTM.Name = "radioBtnUTM";
      this.radioBtnUTM.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioBtnUTM.Size = new System.Drawing.Size(402, 34);
      this.radioBtnUTM.TabIndex = 5;
      this.radioBtnUTM.TabStop = true;
      this.radioBtnUTM.Text = "Universal Transverse Mercator (UTM) WGS84";
      this.radioBtnUTM.UseVisualStyleBackColor = false;
      // 
      // radioBtnLatLong
      // 
      this.radioBtnLatLong.BackColor = System.Drawing.Color.Black;
      this.radioBtnLatLong.Cursor = System.Windows.Forms.Cursors.Default;
      this.radioBtnLatLong.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.radioBtnLatLong.ForeColor = System.Drawing.Color.Cyan;
      this.radioBtnLatLong.Location = new System.Drawing.Point(24, 59);
      this.radioBtnLatLong.Name = "radioBtnLatLong";
      this.radioBtnLatLong.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.radioBtnLatLong.Size = new System.Drawing.Size(402, 34);
      this.radioBtnLatLong.TabIndex = 6;
      this.radioBtnLatLong.Text = "Latitude and Longitude";
      this.radioBtnLatLong.UseVisualStyleBackColor = false;
      // 
      // lblStatusLbl
      // 
      this.lblStatusLbl.AutoSize = true;
      this.lblStatusLbl.Location = new System.Drawing.Point(8, 374);
      this.lblStatusLbl.Name = "lblStatusLbl";
      this.lblStatusLbl.Size = new System.Drawing.Size(64, 19);
      this.lblStatusLbl.TabIndex = 45;
      this.lblStatusLbl.Text = "Status:";
      this.lblStatusLbl.Visible = false;
      // 
      // lblStatus
      // 
      this.lblStatus.AutoSize = true;
      this.lblStatus.ForeColor = System.Drawing.Color.Cyan;
      this.lblStatus.Location = new System.Drawing.Point(82, 374);
      this.lblStatus.Name = "lblStatus";
      this.lblStatus.Size = new System.Drawing.Size(0, 19);
      this.lblStatus.TabIndex = 46;
      // 
      // frmXltRawData
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Black;
      this.ClientSize = new System.Drawing.Size(553, 400);
      this.Controls.Add(this.lblStatus);
      this.Controls.Add(this.lblStatusLbl);
      this.Controls.Add(this.frmDateFormat);
      this.Controls.Add(this.cmbTranslate);
      this.Controls.Add(this.cmbClose);
      this.Controls.Add(this.frmFreqDisplayFormat);
      this.Controls.Add(this.frmParameters);
      this.Controls.Add(this.frmGPSFormat);
      this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ForeColor = System.Drawing.Color.Yellow;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmXltRawData";
      this.Text = "Convert Raw Data File";
      this.frmDateFormat.ResumeLayout(false);
      this.frmFreqDisplayFormat.ResumeLayout(false);
      this.frmFreqDisplayFormat.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numLowFreq)).EndInit();
      this.frmParameters.ResumeLayout(false);
      this.frmGPSFormat.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    public System.Windows.Forms.GroupBox frmDateFormat;
    public System.Windows.Forms.RadioButton radioBtnStandard;
    public System.Windows.Forms.RadioButton radioBtnJulian;
    public System.Windows.Forms.Button cmbTranslate;
    public System.Windows.Forms.Button cmbClose;
    public System.Windows.Forms.GroupBox frmFreqDisplayFormat;
    public System.Windows.Forms.RadioButton radioBtnDigits;
    public System.Windows.Forms.RadioButton radioBtn4Digits;
    public System.Windows.Forms.GroupBox frmParameters;
    public System.Windows.Forms.RadioButton radioBtntParameterNo;
    public System.Windows.Forms.RadioButton radioBtnParameterYes;
    public System.Windows.Forms.GroupBox frmGPSFormat;
    public System.Windows.Forms.RadioButton radioBtnUTM;
    public System.Windows.Forms.RadioButton radioBtnLatLong;
    private System.Windows.Forms.Label lblStatusLbl;
    private System.Windows.Forms.Label lblStatus;
    public System.Windows.Forms.Label lblLowestFreq;
    private System.Windows.Forms.NumericUpDown numLowFreq;
  }
}
