namespace GALVEFEN.PCForms_R4500
{
	sealed partial class frmSpreadsheetEditor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTargetApp;
		private System.Windows.Forms.Label lblArguments;
		private System.Windows.Forms.TextBox txtbxArguments;
		private System.Windows.Forms.Label lbl;
		private System.Windows.Forms.Button btnOK;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox txtbxAppName;

		protected override void Dispose(bool disposing) 
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSpreadsheetEditor));
            this.lblTargetApp = new System.Windows.Forms.Label();
            this.txtbxAppName = new System.Windows.Forms.TextBox();
            this.lblArguments = new System.Windows.Forms.Label();
            this.txtbxArguments = new System.Windows.Forms.TextBox();
            this.lbl = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTargetApp
            // 
            this.lblTargetApp.Location = new System.Drawing.Point(16, 24);
            this.lblTargetApp.Name = "lblTargetApp";
            this.lblTargetApp.Size = new System.Drawing.Size(169, 23);
            this.lblTargetApp.TabIndex = 0;
            this.lblTargetApp.Text = "Target Application:";
            // 
            // txtbxAppName
            // 
            this.txtbxAppName.BackColor = System.Drawing.Color.Black;
            this.txtbxAppName.ForeColor = System.Drawing.Color.LimeGreen;
            this.txtbxAppName.Location = new System.Drawing.Point(191, 24);
            this.txtbxAppName.Name = "txtbxAppName";
            this.txtbxAppName.Size = new System.Drawing.Size(222, 26);
            this.txtbxAppName.TabIndex = 1;
            this.txtbxAppName.Text = "iexplore";
            // 
            // lblArguments
            // 
            this.lblArguments.Location = new System.Drawing.Point(16, 64);
            this.lblArguments.Name = "lblArguments";
            this.lblArguments.Size = new System.Drawing.Size(100, 23);
            this.lblArguments.TabIndex = 2;
            this.lblArguments.Text = "Arguments:";
            // 
            // txtbxArguments
            // 
            this.txtbxArguments.BackColor = System.Drawing.Color.Black;
            this.txtbxArguments.ForeColor = System.Drawing.Color.LimeGreen;
            this.txtbxArguments.Location = new System.Drawing.Point(136, 64);
            this.txtbxArguments.Name = "txtbxArguments";
            this.txtbxArguments.Size = new System.Drawing.Size(277, 26);
            this.txtbxArguments.TabIndex = 3;
            this.txtbxArguments.Text = "%f";
            // 
            // lbl
            // 
            this.lbl.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl.ForeColor = System.Drawing.Color.Cyan;
            this.lbl.Location = new System.Drawing.Point(16, 104);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(397, 80);
            this.lbl.TabIndex = 4;
            this.lbl.Text = "Note: For the argument sequence use a %f where the file name is supposed to appea" +
    "r. GALVEFEN WinRec will insert it when the file is to be viewed.";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.LimeGreen;
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Location = new System.Drawing.Point(20, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(160, 32);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Red;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(253, 200);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(160, 32);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSpreadsheetEditor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(549, 301);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.txtbxArguments);
            this.Controls.Add(this.lblArguments);
            this.Controls.Add(this.txtbxAppName);
            this.Controls.Add(this.lblTargetApp);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Yellow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSpreadsheetEditor";
            this.Text = "Select Spreadsheet Editor";
            this.Load += new System.EventHandler(this.SpreadsheetEditorForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
    }
}
