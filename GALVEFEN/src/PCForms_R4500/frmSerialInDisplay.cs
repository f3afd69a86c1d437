/*
 * Shows lines of text received on a serial port in four large labels, plus a catch-all label. The
 * constructor replaces the port built by InitializeComponent with one at 9600 baud, 8 data bits,
 * no parity and one stop bit, then opens it. The DataReceived handler, which SerialPort raises on
 * a worker thread, only writes the string fields. The timer, enabled on activation, copies those
 * fields to the labels every 300 ms on the UI thread.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace GALVEFEN.PCForms_R4500
{
	public class frmSerialInDisplay : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblSerIn1;
		private System.Windows.Forms.Label lblSerIn2;
		private System.Windows.Forms.Label lblSerIn3;
		private System.Windows.Forms.Label lblSerIn4;
		private System.Windows.Forms.Button btnExit;
		public System.IO.Ports.SerialPort serPortRecDisp;
		private System.Windows.Forms.Timer timerSerDisp;
		private System.Windows.Forms.Label lblSerInX;

		private int iBaudRate = 9600;
		private string strLine1 = " ";
		private string strLine2 = " ";
		private string strLine3 = " ";
		private string strLine4 = " ";
		private string strLineX = " ";

		public frmSerialInDisplay(string _portname)
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			serPortRecDisp = new System.IO.Ports.SerialPort(_portname, iBaudRate, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);
			serPortRecDisp.ReadTimeout = 5500;
			serPortRecDisp.WriteTimeout = 5500;
			// A threshold of 1 raises DataReceived as soon as any byte arrives. ReadTo then blocks
			// until the carriage return arrives or the 5500 ms read timeout runs out.
			serPortRecDisp.ReceivedBytesThreshold = 1;
			// In components, so that Dispose closes it however the form is closed.
			components.Add(serPortRecDisp);
			serPortRecDisp.Close();
			serPortRecDisp.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.SerialPortDataReceivedEventHandler);
			serPortRecDisp.Open();
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
            timerSerDisp.Enabled = false;
			serPortRecDisp.Close();
			this.Close();
		}

		private void timerSerDisp_Tick(object sender, EventArgs e)
		{
			lblSerIn1.Text = strLine1;
			lblSerIn2.Text = strLine2;
			lblSerIn3.Text = strLine3;
			lblSerIn4.Text = strLine4;
			lblSerInX.Text = strLineX;
			this.Refresh();
		}

		private void SerialPortDataReceivedEventHandler(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
		{
			string strInMsg = "";

			try
			{
				strInMsg = serPortRecDisp.ReadTo("\r");

				// Manage the msg sent from the DVA
				if (strInMsg.Contains("1:"))
				{
					strLineX = "";
					strLine1 = strInMsg;
					strLine1 = strLine1.Replace("1: ", "");
				}

				else if (strInMsg.Contains("2:"))
				{
					strLineX = "";
					strLine2 = strInMsg;
					strLine2 = strLine2.Replace("2: ", "");
					// Example: "2: 12 34" loses its prefix to give "12 34", then each space
					// becomes four spaces, giving "12    34".
					strLine2 = strLine2.Replace(" ", "    ");
				}

				else if (strInMsg.Contains("3:"))
				{
					strLineX = "";
					strLine3 = strInMsg;
					strLine3 = strLine3.Replace("3: ", "");
					strLine3 = strLine3.Replace(" ", "    ");
				}

				else if (strInMsg.Contains("4:"))
				{
					strLineX = "";
					strLine4 = strInMsg;
					strLine4 = strLine4.Replace("4: ", "");
				}

				else
				{
					// Text with no known prefix keeps accumulating here until the next prefixed
					// message clears it.
					strLineX += strInMsg;
				} // end of if-else block...
			} // end of try block...

			catch (Exception)
			{
				// Any read failure, such as the read timeout, flips the rate between 9600 and
				// 57600 and blanks every line, so the following bytes are read at the other rate.
				if (iBaudRate == 9600)
					iBaudRate = 57600;
                else
					iBaudRate = 9600;
				strLine1 = " ";
				strLine2 = " ";
				strLine3 = " ";
				strLine4 = " ";
				strLineX = " ";
				serPortRecDisp.BaudRate = iBaudRate;
			} // end of catch block...

		} // end of SerialPortDataReceivedEventHandler Method...

		/// <summary>
		/// Each activation re-enables the timer, so the labels resume updating whenever the form
		/// regains focus.
		/// </summary>
		private void frmSerialInDisplay_Activated(object sender, System.EventArgs e)
		{
			timerSerDisp.Enabled = true;
            timerSerDisp.Interval = 300;
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSerialInDisplay));
			this.lblSerIn1 = new System.Windows.Forms.Label();
			this.lblSerIn2 = new System.Windows.Forms.Label();
			this.lblSerIn3 = new System.Windows.Forms.Label();
			this.lblSerIn4 = new System.Windows.Forms.Label();
			this.btnExit = new System.Windows.Forms.Button();
			this.serPortRecDisp = new System.IO.Ports.SerialPort(this.components);
			this.timerSerDisp = new System.Windows.Forms.Timer(this.components);
			this.lblSerInX = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			// lblSerIn1
			//
			this.lblSerIn1.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSerIn1.ForeColor = System.Drawing.Color.Yellow;
			this.lblSerIn1.Location = new System.Drawing.Point(12, 57);
			this.lblSerIn1.Name = "lblSerIn1";
			this.lblSerIn1.Size = new System.Drawing.Size(599, 40);
			this.lblSerIn1.TabIndex = 1;
			this.lblSerIn1.Text = "FR 1(00)";
			//
			// lblSerIn2
			//
			this.lblSerIn2.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSerIn2.ForeColor = System.Drawing.Color.Yellow;
			this.lblSerIn2.Location = new System.Drawing.Point(16, 139);
			this.lblSerIn2.Name = "lblSerIn2";
			this.lblSerIn2.Size = new System.Drawing.Size(599, 40);
			this.lblSerIn2.TabIndex = 3;
			this.lblSerIn2.Text = "Period";
			//
			// lblSerIn3
			//
			this.lblSerIn3.AutoSize = true;
			this.lblSerIn3.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSerIn3.ForeColor = System.Drawing.Color.Yellow;
			this.lblSerIn3.Location = new System.Drawing.Point(16, 221);
			this.lblSerIn3.Name = "lblSerIn3";
			this.lblSerIn3.Size = new System.Drawing.Size(180, 37);
			this.lblSerIn3.TabIndex = 5;
			this.lblSerIn3.Text = "Pulse Rate";
			//
			// lblSerIn4
			//
			this.lblSerIn4.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSerIn4.ForeColor = System.Drawing.Color.Yellow;
			this.lblSerIn4.Location = new System.Drawing.Point(16, 303);
			this.lblSerIn4.Name = "lblSerIn4";
			this.lblSerIn4.Size = new System.Drawing.Size(599, 40);
			this.lblSerIn4.TabIndex = 7;
			this.lblSerIn4.Text = "SIG 000";
			//
			// btnExit
			//
			this.btnExit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnExit.BackColor = System.Drawing.Color.Red;
			this.btnExit.ForeColor = System.Drawing.Color.Black;
			this.btnExit.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnExit.Location = new System.Drawing.Point(247, 499);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(129, 39);
			this.btnExit.TabIndex = 10;
			this.btnExit.Text = "Close";
			this.btnExit.UseVisualStyleBackColor = false;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			//
			// serPortRecDisp
			//
			this.serPortRecDisp.BaudRate = 57600;
			this.serPortRecDisp.ReadTimeout = 5500;
			this.serPortRecDisp.WriteTimeout = 5500;
			//
			// timerSerDisp
			//
			this.timerSerDisp.Tick += new System.EventHandler(this.timerSerDisp_Tick);
			//
			// lblSerInX
			//
			this.lblSerInX.AutoSize = true;
			this.lblSerInX.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSerInX.ForeColor = System.Drawing.Color.Yellow;
			this.lblSerInX.Location = new System.Drawing.Point(19, 358);
			this.lblSerInX.Name = "lblSerInX";
			this.lblSerInX.Size = new System.Drawing.Size(54, 22);
			this.lblSerInX.TabIndex = 11;
			this.lblSerInX.Text = "Misc";
			//
			// frmSerialInDisplay
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(623, 575);
			this.Controls.Add(this.lblSerInX);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.lblSerIn4);
			this.Controls.Add(this.lblSerIn3);
			this.Controls.Add(this.lblSerIn2);
			this.Controls.Add(this.lblSerIn1);
			this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.Yellow;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(5);
			this.Name = "frmSerialInDisplay";
			this.Text = "Receiver Display";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Activated += new System.EventHandler(this.frmSerialInDisplay_Activated);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
