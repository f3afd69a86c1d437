/*
 * Uploads a chosen .icp firmware file to the receiver through a tRecComm object while showing
 * progress. The upload click opens the file into Rec.binUploader, starts Rec.SendDspFirmware on a
 * separate thread, then keeps the UI thread in a DoEvents loop. A 100 ms timer polls
 * Rec.iNumBlksSent and Rec.MsgStatus. DspUpdateComplete sets fDspUpdateComplete, while Fail closes
 * the form; either one ends the loop, and the form then closes. Cancel also ends the loop, by
 * setting Fail.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using GALVEFEN.Class_Utilities_Library;

namespace GALVEFEN.PCForms_R4500
{
	public class frmUploadDSPFirmware : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set only by the timer tick on completion, and read by the wait loop in
		/// btnUploadFile_Click.
		/// </summary>
		private bool fDspUpdateComplete = false;
		/// <summary>
		/// Guards btnUploadFile_Click against re-entry, which the DoEvents call in its wait loop
		/// makes possible.
		/// </summary>
		private bool fEventClicked = false;

		public tRecComm Rec;

		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.Label LblPacketStatus;
        internal System.Windows.Forms.ProgressBar UploadProgressBar;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.Button btnUploadFile;
		internal System.Windows.Forms.Label lblDSPFirmwareName;
        internal System.Windows.Forms.Label lblDspFilename;
        internal System.Windows.Forms.Label LblProgress;
		internal System.Windows.Forms.Label lblNumPktsSent;
		private System.Windows.Forms.Timer tmrSendFirmwareScreenUpdate;
	
		public frmUploadDSPFirmware(string _Model)
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			Rec = new tRecComm(_Model);
			fEventClicked = false;
		}

		/// <summary>
		/// Setting Fail also ends the wait loop in btnUploadFile_Click.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Rec.strStatusTxt = "";
			Rec.strErrTxt = "";
			Rec.MsgStatus = tRecComm.eMsgStatus.Fail;
			this.Refresh();
			this.Close();
		} // end of btnCancel_Click Method...

		private void btnUploadFile_Click(object sender, System.EventArgs e)
		{
			// A second click that arrives while the first is still running returns at once instead
			// of starting another upload.
			if (fEventClicked)
			{
				System.Threading.Thread.Sleep(100);
				return;
			}
				
			fEventClicked = true;
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = "DSP firmware file to upload";
			fileDialog.FileName = Rec.sModel + "\\*.icp";
            fileDialog.Filter = "Firmware (*.icp)|*.icp";
            fileDialog.FilterIndex = 2;
			fileDialog.InitialDirectory = Rec.sModel;
			fileDialog.RestoreDirectory = true;
			string filename;
			try
			{
				if (fileDialog.ShowDialog() == DialogResult.OK)
				{
					filename = fileDialog.FileName;
					this.lblDspFilename.Text = filename;
					this.lblNumPktsSent.Visible = true;
					this.lblDspFilename.Visible = true;
					this.LblPacketStatus.Visible = true;
					this.LblProgress.Visible = true;
					Rec.binUploader = new BinaryReader(File.OpenRead(lblDspFilename.Text));
					// The byte count starts at the full file length, and the block counter is
					// reset further down before the send thread starts.
					Rec.iBytesLeft = (int)(Rec.binUploader.BaseStream.Length);
					this.LblProgress.Text = "";
					// One step per 227 bytes, plus two. For example, a 10000-byte file gives 10000
					// / 227 = 44, so Maximum is 46. Setting Value above Maximum throws, so the
					// tick's block count must stay within this range.
					this.UploadProgressBar.Maximum = (int)(Rec.binUploader.BaseStream.Length / 227) + 2;
					this.UploadProgressBar.Minimum = 0;
					this.UploadProgressBar.Step = 1;
					this.UploadProgressBar.Visible = true;
					this.LblProgress.Visible = true;
					this.LblPacketStatus.Visible = true;

					this.btnUploadFile.Visible = false;
					this.UploadProgressBar.Value = 0;
					Rec.iNumBlksSent = 0;
					this.tmrSendFirmwareScreenUpdate.Enabled = true;
					this.tmrSendFirmwareScreenUpdate.Interval = 100;
					this.tmrSendFirmwareScreenUpdate.Start();
					this.LblProgress.Text = "Sending the DSP firmware... ";
					this.Refresh();
					ThreadStart threadStart	= new ThreadStart(this.Rec.SendDspFirmware);
					Thread sendDspFirmwareThread = new Thread(threadStart);
					sendDspFirmwareThread.Start();
					// No tick can run before this reset, because ticks run on this thread and only
					// get a turn inside DoEvents.
					fDspUpdateComplete = false;
					// Keeps the UI thread pumping messages so timer ticks and the Cancel button
					// still run. Ends when a tick reports completion or the status becomes
					// Fail.
					while (!fDspUpdateComplete && Rec.MsgStatus != tRecComm.eMsgStatus.Fail)
					{
						System.Windows.Forms.Application.DoEvents();
						System.Threading.Thread.Sleep(5);
					} // end of while...
				} // end of if block...
				else
				{
					MessageBox.Show("Error frmUploadDSPFirmware 100: The firmware file does not exist. Please choose a firmware file to upload.",
						"GALVEFENWinRec 4500_12 Status Box");
					Rec.strCntTxt = "";
					Rec.strStatusTxt = "";
				} // end of if-else block...
				
				// Reached when the wait loop ends or when no file was chosen.
				this.Close();
			} // end of try block...

			catch(Exception pEx)
			{
				MessageBox.Show("Error frmUploadDSPFirmware 200: " + pEx.Message,
					"GALVEFENWinRec 4500_12 Status Box");
			} // end of catch block...

            // Also reached after an exception, so the next click is accepted again.
            fEventClicked = false;
		} // end of btnUploadFile_Click Method...

		private void tmrSendFirmwareScreenUpdate_Tick(object sender, System.EventArgs e)
		{
			this.lblNumPktsSent.Text = Convert.ToString(Rec.iNumBlksSent);
            // PerformStep then adds one, so the bar runs one step ahead of the block count and
            // stops at Maximum.
            this.UploadProgressBar.Value = Rec.iNumBlksSent;			
			this.UploadProgressBar.PerformStep();
            this.Refresh();
			switch (Rec.MsgStatus)
			{
				case tRecComm.eMsgStatus.DspUpdateComplete:
					// Stopping the timer before the modal MessageBox keeps further ticks, which
					// that box's message loop would run, from repeating this branch.
					this.tmrSendFirmwareScreenUpdate.Stop();
					this.tmrSendFirmwareScreenUpdate.Enabled = false;
					this.btnCancel.Visible = true;
					Rec.MsgStatus = tRecComm.eMsgStatus.Idle;
					Rec.bNumPktsSent = 0;
					this.LblProgress.Text = "DSP firmware upload complete.";
					MessageBox.Show("DSP Firmware was sent to the receiver. *** Restart receiver, check if transfer was successful! ***");
					btnCancel.Text = "Exit";
					Rec.strStatusTxt = "";
					Rec.strErrTxt = "";
					Rec.strCntTxt = "";
					// Ends the wait loop in btnUploadFile_Click, which then closes the form.
					this.fDspUpdateComplete = true;
					this.Refresh();
					break;

				case tRecComm.eMsgStatus.Fail:
					this.UploadProgressBar.Visible = false;
					// Stopped before the MessageBox for the same reason as in the completion
					// branch.
					this.tmrSendFirmwareScreenUpdate.Stop();
					this.LblProgress.Text = "Unable to send the DSP firmware to the receiver.";
					MessageBox.Show("Error frmUploadDSPFirmware 205: Unable to send the DSP firmware to the receiver.",
						"GALVEFENWinRec 4500_12 Status Box");
					this.tmrSendFirmwareScreenUpdate.Enabled = false;
					this.Close();
					break;
				default:
					break;
			}
			this.UploadProgressBar.Refresh();
			this.lblNumPktsSent.Refresh();
		} // end of tmrSendFirmwareScreenUpdate_Tick Event Handler...

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUploadDSPFirmware));
			this.LblPacketStatus = new System.Windows.Forms.Label();
			this.UploadProgressBar = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnUploadFile = new System.Windows.Forms.Button();
			this.lblDSPFirmwareName = new System.Windows.Forms.Label();
			this.lblDspFilename = new System.Windows.Forms.Label();
			this.LblProgress = new System.Windows.Forms.Label();
			this.lblNumPktsSent = new System.Windows.Forms.Label();
			this.tmrSendFirmwareScreenUpdate = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			//
			// LblPacketStatus
			//
			this.LblPacketStatus.AutoSize = true;
			this.LblPacketStatus.ForeColor = System.Drawing.Color.Yellow;
			this.LblPacketStatus.Location = new System.Drawing.Point(418, 86);
			this.LblPacketStatus.Name = "LblPacketStatus";
			this.LblPacketStatus.Size = new System.Drawing.Size(157, 19);
			this.LblPacketStatus.TabIndex = 14;
			this.LblPacketStatus.Text = "Total Packets Sent:";
			this.LblPacketStatus.Visible = false;
			//
			// UploadProgressBar
			//
			this.UploadProgressBar.Location = new System.Drawing.Point(40, 111);
			this.UploadProgressBar.Name = "UploadProgressBar";
			this.UploadProgressBar.Size = new System.Drawing.Size(612, 27);
			this.UploadProgressBar.TabIndex = 13;
			this.UploadProgressBar.Visible = false;
			//
			// btnCancel
			//
			this.btnCancel.BackColor = System.Drawing.Color.Red;
			this.btnCancel.ForeColor = System.Drawing.Color.Black;
			this.btnCancel.Location = new System.Drawing.Point(398, 154);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(100, 35);
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			// btnUploadFile
			//
			this.btnUploadFile.BackColor = System.Drawing.Color.LimeGreen;
			this.btnUploadFile.ForeColor = System.Drawing.Color.Black;
			this.btnUploadFile.Location = new System.Drawing.Point(179, 154);
			this.btnUploadFile.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.btnUploadFile.Name = "btnUploadFile";
			this.btnUploadFile.Size = new System.Drawing.Size(148, 35);
			this.btnUploadFile.TabIndex = 11;
			this.btnUploadFile.Text = "Upload File";
			this.btnUploadFile.UseVisualStyleBackColor = false;
			this.btnUploadFile.Click += new System.EventHandler(this.btnUploadFile_Click);
			//
			// lblDSPFirmwareName
			//
			this.lblDSPFirmwareName.AutoSize = true;
			this.lblDSPFirmwareName.ForeColor = System.Drawing.Color.Yellow;
			this.lblDSPFirmwareName.Location = new System.Drawing.Point(36, 38);
			this.lblDSPFirmwareName.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.lblDSPFirmwareName.Name = "lblDSPFirmwareName";
			this.lblDSPFirmwareName.Size = new System.Drawing.Size(172, 19);
			this.lblDSPFirmwareName.TabIndex = 8;
			this.lblDSPFirmwareName.Text = "DSP Firmware Name:";
			//
			// lblDspFilename
			//
			this.lblDspFilename.ForeColor = System.Drawing.Color.Lime;
			this.lblDspFilename.Location = new System.Drawing.Point(216, 38);
			this.lblDspFilename.Name = "lblDspFilename";
			this.lblDspFilename.Size = new System.Drawing.Size(436, 36);
			this.lblDspFilename.TabIndex = 15;
			this.lblDspFilename.Text = "name    ";
			this.lblDspFilename.Visible = false;
			//
			// LblProgress
			//
			this.LblProgress.AutoSize = true;
			this.LblProgress.ForeColor = System.Drawing.Color.Lime;
			this.LblProgress.Location = new System.Drawing.Point(36, 89);
			this.LblProgress.Name = "LblProgress";
			this.LblProgress.Size = new System.Drawing.Size(129, 19);
			this.LblProgress.TabIndex = 16;
			this.LblProgress.Text = "                              ";
			//
			// lblNumPktsSent
			//
			this.lblNumPktsSent.AutoSize = true;
			this.lblNumPktsSent.ForeColor = System.Drawing.Color.Lime;
			this.lblNumPktsSent.Location = new System.Drawing.Point(585, 86);
			this.lblNumPktsSent.Name = "lblNumPktsSent";
			this.lblNumPktsSent.Size = new System.Drawing.Size(67, 19);
			this.lblNumPktsSent.TabIndex = 17;
			this.lblNumPktsSent.Text = "name    ";
			this.lblNumPktsSent.Visible = false;
			//
			// tmrSendFirmwareScreenUpdate
			//
			this.tmrSendFirmwareScreenUpdate.Interval = 400;
			this.tmrSendFirmwareScreenUpdate.Tick += new System.EventHandler(this.tmrSendFirmwareScreenUpdate_Tick);
			//
			// frmUploadDSPFirmware
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(687, 215);
			this.Controls.Add(this.lblNumPktsSent);
			this.Controls.Add(this.LblProgress);
			this.Controls.Add(this.lblDspFilename);
			this.Controls.Add(this.LblPacketStatus);
			this.Controls.Add(this.UploadProgressBar);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnUploadFile);
			this.Controls.Add(this.lblDSPFirmwareName);
			this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.Lime;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmUploadDSPFirmware";
			this.Text = "Update DSP Firmware";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
