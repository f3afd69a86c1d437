/*
 * Lets the user pick which receiver memory to offload, runs the transfer on a worker thread while
 * showing progress, then saves the translated data and opens it in an editor. Load reads the
 * stored-target count from the tRecComm object, and the Validated handlers keep start plus count
 * within that total. The Offload click copies the choices into Rec, starts Rec.GetBlockData on a
 * new thread, and pumps messages until Rec.MsgStatus becomes Fail or Idle. Meanwhile the timer
 * tick polls Rec for the received count and status, and on OffloadComplete it calls
 * SaveOffloadData and sets the status back to Idle. The worker thread and the UI share Rec's
 * fields, with no lock in this form.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using GALVEFEN.Class_Utilities_Library;

namespace GALVEFEN.PCForms_R4500
{
    public class frmOffload : Form
    {
        /// <summary>
        /// Holds the constructor's factory flag; Load shows the Get All Memory option only when it
        /// is true.
        /// </summary>
        bool fAccessLevel = false;
        /// <summary>
        /// Re-entry guard for cmbOffload_Click. That handler pumps messages with DoEvents, so a
        /// second click could start a second handler while the first is still waiting. Each exit
        /// path clears the flag.
        /// </summary>
        bool fEventClicked = false;
        /// <summary>
        /// Stored-target count read at Load. It is the upper bound for start plus count in both
        /// Validated handlers, and the value restored when the count text is not a number.
        /// </summary>
        int iMaxNumOffloadBlk = 0;
        string strMsg = "";
        private IContainer components;
        public GroupBox frmDataType;
        internal ProgressBar ProgressBarOffloadData;
        public TextBox txtStartBlkNum;
        internal Label lblNumBlksRec;
        public RadioButton radioBtnGetAllMemory;
        /// <summary>
        /// Created in the constructor and written by this form before the worker starts. The timer
        /// tick then reads it. After the delete dialog it is replaced by that dialog's Rec.
        /// </summary>
        public tRecComm Rec;
        public TextBox txtNumBlksToOffload;
        public RadioButton radioBtnDeletedData;
        public RadioButton radioBtnStoredData;
        public Label lblStartDataBlk;
        public Label lbl11byteblocks;
        public Label lblStatTrg11bytes;
        public Label lblOffloadInfo;
        public GroupBox frmGPSFormat;
        public RadioButton radioBtnUTM;
        public RadioButton radioBtnLatLong;
        public GroupBox frmParameters;
        public RadioButton radioBtntParameterNo;
        public RadioButton radioBtnParameterYes;
        public GroupBox frmFreqDisplayFormat;
        public RadioButton radioBtnDigits;
        public RadioButton radioBtn4Digits;
        public Button cmbClose;
        public Button cmbOffload;
        /// <summary>
        /// The designer sets 500 ms, but cmbOffload_Click changes this to 400 ms before starting
        /// the timer.
        /// </summary>
        private System.Windows.Forms.Timer tmrOffloadScreenUpdate;
        public GroupBox frmDateFormat;
        public RadioButton radioBtnStandard;
        public RadioButton radioBtnJulian;
        /// <summary>
        /// Default data folder. It is also the fallback when the registry has no usable DataFolder
        /// value.
        /// </summary>
        private string cstrSaveDir = "c:\\Advanced Telemetry Systems, Inc\\GALVEFENWinRec_4500_12\\Data\\";
        private string cstrBackUpDir = "c:\\Advanced Telemetry Systems, Inc\\GALVEFENWinRec_4500_12\\Backup\\BackupData\\";
        private string cstrViewDir = "c:\\Advanced Telemetry Systems, Inc\\GALVEFENWinRec_4500_12\\ViewData\\";
        /// <summary>
        /// Starts equal to the default folder. SaveOffloadData replaces it with the registry value,
        /// then with the folder picked in the save dialog, and writes it back to the registry.
        /// </summary>
        private string sSaveDir = "c:\\Advanced Telemetry Systems, Inc\\GALVEFENWinRec_4500_12\\Data\\";

        /// <summary>
        /// InitializeComponent must run first because the next lines set controls it creates. This
        /// overrides the designer's UTM default so Latitude/Longitude starts selected, and builds
        /// Rec from the model string before Load uses it.
        /// </summary>
        public frmOffload(bool _factoryAccessLevel, string _Model)
        {
            InitializeComponent();
            this.radioBtnUTM.Checked = false;
            this.radioBtnLatLong.Checked = true;
            this.Rec = new tRecComm(_Model);
            this.fAccessLevel = _factoryAccessLevel;
            this.fEventClicked = false;
        }

        /// <summary>
        /// All-memory offloads use the receiver's full target capacity, so the count and start
        /// fields are hidden while this option is checked and shown again when it is cleared.
        /// </summary>
        private void radioBtnGetAllMemory_CheckedChanged(object sender, EventArgs e)
        {
			if (this.radioBtnGetAllMemory.Checked)
			{
				this.lbl11byteblocks.Visible = false;
				this.lblStatTrg11bytes.Visible = false;
				this.lblStartDataBlk.Visible = false;
				this.txtNumBlksToOffload.Visible = false;
				this.txtStartBlkNum.Visible = false;
			}
			else
			{
				this.lbl11byteblocks.Visible = true;
				this.lblStatTrg11bytes.Visible = true;
				this.lblStartDataBlk.Visible = true;
				this.txtNumBlksToOffload.Visible = true;
				this.txtStartBlkNum.Visible = true;
			}
        }

        /// <summary>
        /// Hides the same fields, with no else branch. Checking Stored Data afterwards runs its own
        /// handler, which shows them again.
        /// </summary>
        private void radioBtnDeletedData_CheckedChanged(object sender, EventArgs e)
        {
			if (this.radioBtnDeletedData.Checked)
			{
				this.lbl11byteblocks.Visible = false;
				this.lblStartDataBlk.Visible = false;
				this.lblStatTrg11bytes.Visible = false;
				this.txtNumBlksToOffload.Visible = false;
				this.txtStartBlkNum.Visible = false;
			}
        }

        private void radioBtnStoredData_CheckedChanged(object sender, EventArgs e)
        {
			if (this.radioBtnStoredData.Checked)
			{
				this.lbl11byteblocks.Visible = true;
				this.lblStartDataBlk.Visible = true;
				this.lblStatTrg11bytes.Visible = true;
				this.txtNumBlksToOffload.Visible = true;
				this.txtStartBlkNum.Visible = true;
			}
        }

        private void cmbClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reads the count and start from the text boxes, sets the offload type and the progress
        /// bar maximum for the chosen mode, and hides the settings. It then starts the worker and
        /// blocks in a DoEvents loop until the timer tick or the worker ends the offload.
        /// </summary>
        private void cmbOffload_Click(object sender, EventArgs e)
        {
			// A click arriving through DoEvents during a running offload waits 100 ms and is
			// ignored.
			if (this.fEventClicked)
			{
				Thread.Sleep(100);
				return;
			}
			else
			{
				this.fEventClicked = true;
			}
            this.Rec.iNumBlocksToOffload = Convert.ToInt32(this.txtNumBlksToOffload.Text);
            this.Rec.iStartBlkNum = Convert.ToInt32(this.txtStartBlkNum.Text);
            // No data to be offloaded
            if (this.Rec.iNumBlocksToOffload == 0 & this.radioBtnStoredData.Checked)
            {
                this.strMsg = "No data to offload";
                MessageBox.Show(this.strMsg, "GALVEFENWinRec Status Box");
                this.fEventClicked = false;
                this.Close();
                return;
            }
            if (this.radioBtnGetAllMemory.Checked)
            {
                // Uses ciMaxNumTargetsInMem for both the bar maximum and the count, so the hidden
                // count field has no effect. The start block read above is still passed to Rec.
                this.Rec.OffloadType = tRecComm.eDataType.All;
                this.ProgressBarOffloadData.Maximum = this.Rec.ciMaxNumTargetsInMem;
                this.Rec.iNumBlocksToOffload = this.Rec.ciMaxNumTargetsInMem;
                this.lblOffloadInfo.Text = "Offloading All Memory...";
            }
            else
            {
                if (this.radioBtnDeletedData.Checked)
                {
                    this.Rec.OffloadType = tRecComm.eDataType.Deleted;
                    this.ProgressBarOffloadData.Maximum = this.Rec.iNumDeletedDataBlocks;
                    // The count field is hidden for deleted data, which is recovered whole.
                    this.Rec.iNumBlocksToOffload = this.Rec.iNumDeletedDataBlocks;
                    this.lblOffloadInfo.Text = "Recovering Deleted Data...";
                    if (this.Rec.iNumBlocksToOffload > this.Rec.iNumDeletedDataBlocks)
                    {
                        this.strMsg = "Error 86: Number of targets to download cannot be ";
                        this.strMsg += "larger than the number of deleted targets in the ";
                        this.strMsg += "receiver.";
                        MessageBox.Show(this.strMsg, "GALVEFENWinRec Status Box");
                        this.fEventClicked = false;
                        return;
                    }
                }
                else
                {
					// Stored-data counts from 42728 to 42983 are offloaded as Bypass1, with the
					// bar fixed at 42984. For example, 42800 blocks gives a bar maximum of 42984,
					// while 42727 or 42984 blocks use Stored with the bar maximum equal to
					// the count.
					if (this.Rec.iNumBlocksToOffload > 42727 & this.Rec.iNumBlocksToOffload < 42984)
					{
						this.ProgressBarOffloadData.Maximum = 42984;
						this.Rec.OffloadType = tRecComm.eDataType.Bypass1;
					}
					else
					{
						this.ProgressBarOffloadData.Maximum = this.Rec.iNumBlocksToOffload;
						this.Rec.OffloadType = tRecComm.eDataType.Stored;
					}
                    this.lblOffloadInfo.Text = "Offloading Stored Data...";
                    // This check runs after the type and bar maximum are set. On failure the
                    // dialog stays open and the guard is cleared, so the user can correct the
                    // count and click again.
                    if (this.Rec.iNumBlocksToOffload > this.Rec.ciMaxNumTargetsInMem)
                    {
                        this.strMsg = "Error 85: Number of targets to download cannot be ";
                        this.strMsg += "larger than the number of targets in the receiver.";
                        MessageBox.Show(this.strMsg, "GALVEFENWinRec Status Box");
                        this.fEventClicked = false;
                        return;
                    }
                }
            }
            this.Rec.strStatusTxt = "Initializing... ";
            // Zeroed so the first tick shows 0 rather than a count left from an earlier run.
            this.Rec.iNumBlksReceived = 0;
            // Hides every option and both buttons so no setting can change during the transfer.
            // The Close button stays hidden until the tick reports completion.
            this.frmGPSFormat.Visible = false;
            this.frmFreqDisplayFormat.Visible = false;
            this.frmParameters.Visible = false;
            this.frmDateFormat.Visible = false;
            this.cmbOffload.Visible = false;
            this.cmbClose.Visible = false;
            this.radioBtnGetAllMemory.Visible = false;
            this.radioBtnDeletedData.Visible = false;
            this.radioBtnStoredData.Visible = false;
            this.lblNumBlksRec.Visible = true;
            this.ProgressBarOffloadData.Minimum = 0;
            this.ProgressBarOffloadData.Step = 1;
            this.ProgressBarOffloadData.Value = 0;
            this.ProgressBarOffloadData.Visible = true;
            // The timer starts before the worker so progress polling runs from the first block.
            this.tmrOffloadScreenUpdate.Enabled = true;
            this.tmrOffloadScreenUpdate.Interval = 400;
            this.tmrOffloadScreenUpdate.Start();
            // Repaints now so the hidden controls and the visible bar appear before the blocking
            // loop starts.
            this.Refresh();
            // The worker reports back only through Rec's fields, which the timer tick and the loop
            // below poll.
            new Thread(new ThreadStart(this.Rec.GetBlockData)).Start();
            // This loop blocks the handler but keeps the UI pumping. It ends when the worker
            // reports Fail, or when the timer tick resets the status to Idle after saving, so a
            // complete offload is saved before the dialog closes.
            while ((this.Rec.MsgStatus != tRecComm.eMsgStatus.Fail) & (this.Rec.MsgStatus != tRecComm.eMsgStatus.Idle))
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            this.fEventClicked = false;
            this.Close();
        }

        /// <summary>
        /// GetNumStoredTargets returns text, which is shown in the count box and converted to set
        /// the offload maximum. Its Fail and NotConnected results are checked afterwards. When both
        /// occur, the NotConnected text overwrites the Fail text because it is assigned second, and
        /// a single message is shown before the dialog closes.
        /// </summary>
        private void frmOffload_Load(object sender, EventArgs e)
        {
            this.lblNumBlksRec.Visible = false;
            this.ProgressBarOffloadData.Visible = false;
            this.radioBtnGetAllMemory.Visible = false;
            if (this.fAccessLevel)
                this.radioBtnGetAllMemory.Visible = true;
            this.txtNumBlksToOffload.Text = this.Rec.GetNumStoredTargets();
            this.iMaxNumOffloadBlk = Convert.ToInt32(this.txtNumBlksToOffload.Text);
            this.txtStartBlkNum.Text = "0";
            if (this.Rec.MsgStatus == tRecComm.eMsgStatus.Fail)
            {
                this.strMsg = "Error 80: Unable to get information from ";
                this.strMsg += "the receiver needed to offload.";
            }
            if (this.Rec.Error == tRecComm.eErrorType.NotConnected)
            {
                this.strMsg = "Error 81: Receiver is not shown as connected. ";
                this.strMsg += "Check reciever/connection. \n\n - Verify com port";
                this.strMsg += "\n - The receiver's 'PC' mode needs ";
                this.strMsg += "to be entered after GALVEFENWinRec has been started.";
            }
            if (this.Rec.MsgStatus == tRecComm.eMsgStatus.Fail | this.Rec.Error == tRecComm.eErrorType.NotConnected)
            {
                MessageBox.Show(this.strMsg, "GALVEFENWinRec Status Box");
                this.Close();
            }
        }

        /// <summary>
        /// Runs on the UI thread at each interval during an offload. It copies the worker's
        /// received count into the label and bar. PerformStep then moves the bar one step past that
        /// count; the bar caps this at its Maximum.
        /// </summary>
        private void tmrOffloadScreenUpdate_Tick(object sender, EventArgs e)
        {
            this.lblNumBlksRec.Text = "Total Blocks Received: " + Convert.ToString(this.Rec.iNumBlksReceived);
            this.ProgressBarOffloadData.Value = this.Rec.iNumBlksReceived;
            this.ProgressBarOffloadData.PerformStep();
            // The low-frequency error is checked before completion, so if both are set the dialog
            // closes without saving.
            if (this.Rec.Error == tRecComm.eErrorType.BadLowFreqRetrieval)
            {
                this.tmrOffloadScreenUpdate.Stop();
                this.strMsg = "Error 70: Failure in retrieving the lowest frequency";
                this.strMsg += " from the receiver.";
                MessageBox.Show(this.strMsg, "GALVEFENWinRec Status Box");
                this.tmrOffloadScreenUpdate.Enabled = false;
                this.Close();
            }
            else if (this.Rec.MsgStatus == tRecComm.eMsgStatus.OffloadComplete)
            {
                // The timer stops before saving because SaveOffloadData shows modal dialogs. Those
                // dialogs pump messages, so a later tick that still saw OffloadComplete would save
                // the same data a second time.
                this.tmrOffloadScreenUpdate.Stop();
                this.tmrOffloadScreenUpdate.Enabled = false;
                this.cmbClose.Visible = true;
                try
                {
                    this.SaveOffloadData();
                }
                catch (System.Security.SecurityException e1)
                {
                    MessageBox.Show("Error frmOffload Security Exception 70: " + e1.Message, "GALVEFENWinRec Status Box");
                }
                // Resetting to Idle stops later ticks from saving the same data again, and it
                // ends the wait loop in cmbOffload_Click, which then closes the dialog.
                this.Rec.MsgStatus = tRecComm.eMsgStatus.Idle;
                this.Rec.iNumBlksReceived = 0;
            }
            this.ProgressBarOffloadData.Refresh();
            this.lblNumBlksRec.Refresh();
        }

        /// <summary>
        /// Parses both boxes and clamps the count so start plus count does not exceed the stored
        /// total. For example, with a total of 500, a start of 100 and a count of 450 give 550, so
        /// the count becomes 400. A start of 600 gives max(0, -100), which is 0. A count that is
        /// not a number resets to the total.
        /// </summary>
        private void txtNumBlksToOffload_Validated(object sender, EventArgs e)
        {
            int iNumBlks = 0; int iStartBlk = 0;
            try
            {
                iNumBlks = Convert.ToInt32(this.txtNumBlksToOffload.Text);
                iStartBlk = Convert.ToInt32(this.txtStartBlkNum.Text);
            }
            catch
            {
                MessageBox.Show("Error Offload 200: Entered an invalid number.", "GALVEFENWinRec Status Box");
                this.txtNumBlksToOffload.Text = Convert.ToString(this.iMaxNumOffloadBlk);
                return;
            }
            iNumBlks = Convert.ToInt32(this.txtNumBlksToOffload.Text);
            iStartBlk = Convert.ToInt32(this.txtStartBlkNum.Text);
            if (iStartBlk + iNumBlks > this.iMaxNumOffloadBlk)
            {
                MessageBox.Show("Error Offload 100: The entered value for the number of " + " blocks to offload is too large!", "GALVEFENWinRec Status Box");
                // A start past the stored total leaves nothing to offload.
                iNumBlks = Math.Max(0, this.iMaxNumOffloadBlk - iStartBlk);
                this.txtNumBlksToOffload.Text = Convert.ToString(iNumBlks);
            }
            this.Rec.iNumBlocksToOffload = iNumBlks;
            this.Rec.iStartBlkNum = iStartBlk;
        }

        /// <summary>
        /// Uses the same clamp as the count handler but shows no message when it changes the count.
        /// A start that is not a number resets to 0.
        /// </summary>
        private void txtStartBlkNum_Validated(object sender, EventArgs e)
        {
            int iNumBlks = 0; int iStartBlk = 0;
            try
            {
                iNumBlks = Convert.ToInt32(this.txtNumBlksToOffload.Text);
                iStartBlk = Convert.ToInt32(this.txtStartBlkNum.Text);
            }
            catch
            {
                this.strMsg = "Error Offload 200: Entered an invalid number.";
                MessageBox.Show(this.strMsg, "GALVEFENWinRec Status Box");
                this.txtStartBlkNum.Text = "0";
                return;
            }
            if (iStartBlk + iNumBlks > this.iMaxNumOffloadBlk)
            {
                iNumBlks = Math.Max(0, this.iMaxNumOffloadBlk - iStartBlk);
                this.txtNumBlksToOffload.Text = Convert.ToString(iNumBlks);
            }
            this.Rec.iNumBlocksToOffload = iNumBlks;
            this.Rec.iStartBlkNum = iStartBlk;
            this.Refresh();
        }

        /// <summary>
        /// The tXlsxFile object is not kept, so any output for the path comes from its constructor.
        /// </summary>
        public void ExcelDataFile(string strOutputfile, System.Data.DataSet dsOut)
        {
            new tXlsxFile(strOutputfile, dsOut);
        }

        // Save data
        private void SaveOffloadData()
        {
            // "%f" is the placeholder that is later replaced by the quoted path of the file to
            // open.
            string strEditorArguments = "%f";
            string strEditorName;
            string sDiag = "0000";
            string sFilename;
            string sDir;
            string sVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            tFileSave t4500FileSave = new tFileSave(this.Rec.bRawDataIn, tFileSave.eSource.PC, this.Rec.ConfigRec.Info.sModel, sVersion);
            int iModel = this.Rec.ConfigRec.iModel;
            t4500FileSave.iLowFreq = this.Rec.iLowestFreq;
            DirectoryInfo oSaveBackUpDir = new DirectoryInfo(this.cstrBackUpDir);
            DirectoryInfo oSaveViewDir = new DirectoryInfo(this.cstrViewDir);
            DirectoryInfo oSaveDataDir = new DirectoryInfo(this.cstrSaveDir);
            try
            {
                sDiag = "0010";
                // It seems that save file dialog will crash the program
                // if the directory the user is trying to save to does not
                // exist. This check resolves this issue.
                if ((!oSaveBackUpDir.Exists))
                    oSaveBackUpDir.Create();
                if ((!oSaveDataDir.Exists))
                    oSaveDataDir.Create();
                if ((!oSaveViewDir.Exists))
                    oSaveViewDir.Create();
                tR4500Info oModelInfo = new tR4500Info(this.Rec.sModel);
                new System.Security.Permissions.RegistryPermission(System.Security.Permissions.RegistryPermissionAccess.Read | System.Security.Permissions.RegistryPermissionAccess.Write, "HKEY_CURRENT_USER\\Software\\0");
                // CreateSubKey opens a key that already exists, so this creates the company and
                // program keys under Software only on first use.
                RegistryKey rkComp = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true).CreateSubKey("Advanced Telemetry Systems, Inc").CreateSubKey("GALVEFENWinRec_4500_12");
                RegistryKey rkSettings = rkComp.CreateSubKey("Settings");
                try
                {
                    // GetValue returns null when DataFolder is missing, which falls back to the
                    // default folder.
                    sSaveDir = (string)rkSettings.GetValue("DataFolder");
                    if (sSaveDir == null)
                        sSaveDir = cstrSaveDir;
                }
                catch (Exception)
                {
                    sSaveDir = cstrSaveDir;
                }
                try
                {
                    // A missing EditorName gives null here rather than an exception. The null case
                    // is handled where the editor is chosen, which replaces it with Excel.
                    strEditorName = (string)rkSettings.GetValue("EditorName");
                    strEditorArguments = (string)rkSettings.GetValue("EditorArguments", "%f");
                }
                catch (Exception)
                {
                    strEditorName = "iexplore";
                    strEditorArguments = "%f";
                }
                rkSettings.Close();
                var SaveFileDlg = new SaveFileDialog();
                // The stamp has an unpadded month, a two-digit day, the year, and the unpadded
                // hour from TimeOfDay.Hours, then minutes and seconds. For example, hour 9 appears
                // as "9", not "09". The same stamp names the backup file.
                sFilename = System.DateTime.Now.ToString("M_dd_yyyy_");
                sFilename = sFilename + Convert.ToString(System.DateTime.Now.TimeOfDay.Hours) + "_";
                sFilename += System.DateTime.Now.ToString("mm_ss");
                SaveFileDlg.Filter = "Comma Delimited Data Files (*.csv)|*.csv|Office Open XML Data Files (*.xlsx)|*.xlsx|XML Data Files (*.xml)|*.xml";
                SaveFileDlg.FilterIndex = 1;
                SaveFileDlg.RestoreDirectory = true;
                SaveFileDlg.InitialDirectory = sSaveDir;
                SaveFileDlg.Title = "Save Offloaded Data file";
                // The suggested name joins the folder, the model, "_" and the stamp; AddExtension
                // appends the extension of the selected filter.
                SaveFileDlg.FileName = sSaveDir + this.Rec.ConfigRec.Info.sModel + "_" + sFilename;
                SaveFileDlg.AddExtension = true;
                if (SaveFileDlg.ShowDialog() == DialogResult.OK)
                {
                    sDiag = "0100";
                    // Keeps the chosen folder with a trailing backslash so the registry write
                    // below remembers it for the next save.
                    sSaveDir = Path.GetDirectoryName(SaveFileDlg.FileName) + "\\";
                    // The raw backup goes to the backup folder as "RawData" plus the stamp plus
                    // ".xml", and the same path is passed to XlateBufData.
                    sDir = cstrBackUpDir + "RawData" + sFilename + ".xml";
                    t4500FileSave.RawData(sDir, this.Rec.bRawDataIn, tFileSave.eSource.PC, this.Rec.ConfigRec.Info.sModel);
                    // The Full frequency option maps to SixDigits.
                    if (this.radioBtn4Digits.Checked)
                        t4500FileSave.FreqDisplayFormat = tFileSave.eFreqDisplayFormat.FourDigits;
                    else
                        t4500FileSave.FreqDisplayFormat = tFileSave.eFreqDisplayFormat.SixDigits;
                    // The three flags are parameters Yes, UTM (Latitude/Longitude when false), and
                    // Standard date (Julian when false). On failure it returns before the registry
                    // write, so the chosen folder is not remembered.
                    if (!t4500FileSave.XlateBufData(SaveFileDlg.FileName, this.radioBtnParameterYes.Checked, this.radioBtnUTM.Checked, this.radioBtnStandard.Checked, out sDiag, sDir))
                    {
                        sDiag = "0400";
                        MessageBox.Show("Error SaveOffloadedData:" + " Problems processing downloaded file. diag: " + sDiag + " " + t4500FileSave.sMsg);
                        SaveFileDlg.Dispose();
                        return;
                    }
                    // Translation runs for every format; xlsx also writes the translator's data
                    // set.
                    if ((SaveFileDlg.FileName.Contains(".xlsx")))
                    {
                        sDiag = "0500";
                        ExcelDataFile(SaveFileDlg.FileName, t4500FileSave.dsOut);
                    }
                    // The delete dialog works on this form's Rec, and its Rec is copied back
                    // afterwards.
                    var frmRemoveData = new frmDelete(this.Rec.ConfigRec.Info.sModel);
                    frmRemoveData.Rec = Rec;
                    frmRemoveData.ShowDialog();
                    frmRemoveData.BringToFront();
                    Rec = frmRemoveData.Rec;
                    frmRemoveData.Dispose();
                    string sFileExtOut;
                    // The name before its first dot is the base that XlateBufData gave the view
                    // files.
                    string[] sNameStrs = SaveFileDlg.FileName.Split('.');
                    // The saved file itself is opened when the editor is not "iexplore", or when
                    // the translated file has more than 10000 lines. An "iexplore" setting, or an
                    // empty or missing name, is then switched to Excel; a missing name is never
                    // equal to "iexplore", so it takes this branch. Smaller files under "iexplore"
                    // open the model's view XML instead.
                    if (((t4500FileSave.iFileLineTot > 10000) & (strEditorName == "iexplore")) | (strEditorName != "iexplore"))
                    {
                        sDiag = "0700";
                        if (strEditorName == "" | strEditorName == null | strEditorName == "iexplore")
                        {
                            strEditorName = "Excel";
                            strEditorArguments = "%f";
                            sDiag = "0800";
                        }
                        // The path is wrapped in quotes so a path containing spaces passes as one
                        // argument.
                        sFileExtOut = SaveFileDlg.FileName + "\"";
                        sFileExtOut = "\"" + sFileExtOut;
                    }
                    else
                    {
                        sDiag = "0900";
                        // The R4500N name is the default when the model number matches none of the
                        // cases below.
                        sFileExtOut = sNameStrs[0] + "Rec4500NData_h.xml\"";
                        switch (iModel)
                        {
							case (int)tInfo.eRecType.R4500N:
							{
								sFileExtOut = sNameStrs[0] + "Rec4500NData_h.xml\"";
								break;
							}

							case (int)tInfo.eRecType.R4500S:
							{
								sFileExtOut = sNameStrs[0] + "Rec4500SData_h.xml\"";
								break;
							}

							case (int)tInfo.eRecType.R4520C:
							{
								sFileExtOut = sNameStrs[0] + "Rec4520CData_h.xml\"";
								break;
							}

							case (int)tInfo.eRecType.R4500C:
							{
								sFileExtOut = sNameStrs[0] + "Rec4500CData_h.xml\"";
								break;
							}

							case (int)tInfo.eRecType.R8500C:
							{
								sFileExtOut = sNameStrs[0] + "Rec8500CData_h.xml\"";
								break;
							}

							case (int)tInfo.eRecType.R8500S:
							{
								sFileExtOut = sNameStrs[0] + "Rec8500SData_h.xml\"";
								break;
							}

							case (int)tInfo.eRecType.R8520C:
							{
								sFileExtOut = sNameStrs[0] + "Rec8520CData_h.xml\"";
								break;
							}
                        }
                        // Every "Data" in the string becomes "ViewData", so a base path under the
                        // default Data folder also maps to the ViewData folder.
                        sFileExtOut = "\"" + sFileExtOut.Replace("Data", "ViewData");
                    }
                    sDiag = "0910";
                    strEditorArguments = strEditorArguments.Replace("%f", sFileExtOut);
                    // If the editor cannot start, a T3 message is shown and the method still goes
                    // on to save the data folder setting.
                    var procEditor = new Process();
                    sDiag = "0920";
                    try
                    {
                        procEditor.EnableRaisingEvents = false;
                        procEditor.StartInfo.FileName = strEditorName;
                        procEditor.StartInfo.Arguments = strEditorArguments;
                        procEditor.Start();
                        sDiag = "0930";
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(" Err T3: Problems opening the selected spreadsheet editor (" + strEditorName + ") after the translation. Check if the program's name and location were entered correctly. ");
                    }
                }
                new System.Security.Permissions.RegistryPermission(System.Security.Permissions.RegistryPermissionAccess.Read | System.Security.Permissions.RegistryPermissionAccess.Write, "HKEY_CURRENT_USER\\Software\\0");
                // Writes the current folder back even when the save dialog was cancelled. In that
                // case it stores the folder read from the registry, or the default folder.
                rkSettings = rkComp.CreateSubKey("Settings");
                rkSettings.SetValue("DataFolder", sSaveDir);
                rkSettings.Close();
                rkComp.Close();
                SaveFileDlg.Dispose();
            }
            catch (Exception e)
            {
                MessageBox.Show("Error 87: " + e.ToString() + " Diag:" + sDiag, "GALVEFENWinRec Status Box");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The defaults are Stored Data, UTM (overridden by the constructor),
        /// 4-digit frequency, parameters No and Julian date. Both text boxes are limited to 6
        /// characters, and every event handler of this form is attached here.
        /// </summary>
        private void InitializeComponent()
        {
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmOffload));
			frmDataType = new System.Windows.Forms.GroupBox();
			lblNumBlksRec = new System.Windows.Forms.Label();
			ProgressBarOffloadData = new System.Windows.Forms.ProgressBar();
			txtStartBlkNum = new System.Windows.Forms.TextBox();
			radioBtnGetAllMemory = new System.Windows.Forms.RadioButton();
			txtNumBlksToOffload = new System.Windows.Forms.TextBox();
			radioBtnDeletedData = new System.Windows.Forms.RadioButton();
			radioBtnStoredData = new System.Windows.Forms.RadioButton();
			lblStartDataBlk = new System.Windows.Forms.Label();
			lbl11byteblocks = new System.Windows.Forms.Label();
			lblStatTrg11bytes = new System.Windows.Forms.Label();
			lblOffloadInfo = new System.Windows.Forms.Label();
			frmGPSFormat = new System.Windows.Forms.GroupBox();
			radioBtnUTM = new System.Windows.Forms.RadioButton();
			radioBtnLatLong = new System.Windows.Forms.RadioButton();
			frmParameters = new System.Windows.Forms.GroupBox();
			radioBtntParameterNo = new System.Windows.Forms.RadioButton();
			radioBtnParameterYes = new System.Windows.Forms.RadioButton();
			frmFreqDisplayFormat = new System.Windows.Forms.GroupBox();
			radioBtnDigits = new System.Windows.Forms.RadioButton();
			radioBtn4Digits = new System.Windows.Forms.RadioButton();
			cmbClose = new System.Windows.Forms.Button();
			cmbOffload = new System.Windows.Forms.Button();
			tmrOffloadScreenUpdate = new System.Windows.Forms.Timer(components);
			frmDateFormat = new System.Windows.Forms.GroupBox();
			radioBtnStandard = new System.Windows.Forms.RadioButton();
			radioBtnJulian = new System.Windows.Forms.RadioButton();
			frmDataType.SuspendLayout();
			frmGPSFormat.SuspendLayout();
			frmParameters.SuspendLayout();
			frmFreqDisplayFormat.SuspendLayout();
			frmDateFormat.SuspendLayout();
			this.SuspendLayout();
			frmDataType.BackColor = System.Drawing.Color.Transparent;
			frmDataType.Controls.Add(lblNumBlksRec);
			frmDataType.Controls.Add(ProgressBarOffloadData);
			frmDataType.Controls.Add(txtStartBlkNum);
			frmDataType.Controls.Add(radioBtnGetAllMemory);
			frmDataType.Controls.Add(txtNumBlksToOffload);
			frmDataType.Controls.Add(radioBtnDeletedData);
			frmDataType.Controls.Add(radioBtnStoredData);
			frmDataType.Controls.Add(lblStartDataBlk);
			frmDataType.Controls.Add(lbl11byteblocks);
			frmDataType.Controls.Add(lblStatTrg11bytes);
			frmDataType.Controls.Add(lblOffloadInfo);
			frmDataType.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			frmDataType.ForeColor = System.Drawing.Color.Yellow;
			frmDataType.Location = new System.Drawing.Point(20, 8);
			frmDataType.Name = "frmDataType";
			frmDataType.RightToLeft = System.Windows.Forms.RightToLeft.No;
			frmDataType.Size = new System.Drawing.Size(732, 220);
			frmDataType.TabIndex = 31;
			frmDataType.TabStop = false;
			frmDataType.Text = "Data Blocks";
			lblNumBlksRec.AutoSize = true;
			lblNumBlksRec.Location = new System.Drawing.Point(20, 72);
			lblNumBlksRec.Name = "lblNumBlksRec";
			lblNumBlksRec.Size = new System.Drawing.Size(189, 19);
			lblNumBlksRec.TabIndex = 33;
			lblNumBlksRec.Text = "Total  Blocks Received:";
			lblNumBlksRec.Visible = false;
			ProgressBarOffloadData.Location = new System.Drawing.Point(24, 94);
			ProgressBarOffloadData.Name = "ProgressBarOffloadData";
			ProgressBarOffloadData.Size = new System.Drawing.Size(677, 26);
			ProgressBarOffloadData.TabIndex = 34;
			ProgressBarOffloadData.Visible = false;
			txtStartBlkNum.AcceptsReturn = true;
			txtStartBlkNum.BackColor = System.Drawing.Color.Black;
			txtStartBlkNum.Cursor = System.Windows.Forms.Cursors.IBeam;
			txtStartBlkNum.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			txtStartBlkNum.ForeColor = System.Drawing.Color.Chartreuse;
			txtStartBlkNum.Location = new System.Drawing.Point(610, 183);
			txtStartBlkNum.MaxLength = 6;
			txtStartBlkNum.Name = "txtStartBlkNum";
			txtStartBlkNum.RightToLeft = System.Windows.Forms.RightToLeft.No;
			txtStartBlkNum.Size = new System.Drawing.Size(91, 26);
			txtStartBlkNum.TabIndex = 4;
			txtStartBlkNum.Validated += new System.EventHandler(txtStartBlkNum_Validated);
			radioBtnGetAllMemory.BackColor = System.Drawing.Color.Black;
			radioBtnGetAllMemory.Cursor = System.Windows.Forms.Cursors.Default;
			radioBtnGetAllMemory.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			radioBtnGetAllMemory.ForeColor = System.Drawing.Color.Cyan;
			radioBtnGetAllMemory.Location = new System.Drawing.Point(512, 48);
			radioBtnGetAllMemory.Name = "radioBtnGetAllMemory";
			radioBtnGetAllMemory.RightToLeft = System.Windows.Forms.RightToLeft.No;
			radioBtnGetAllMemory.Size = new System.Drawing.Size(214, 34);
			radioBtnGetAllMemory.TabIndex = 2;
			radioBtnGetAllMemory.Text = "Get All of Memory";
			radioBtnGetAllMemory.UseVisualStyleBackColor = false;
			radioBtnGetAllMemory.CheckedChanged += new System.EventHandler(radioBtnGetAllMemory_CheckedChanged);
			txtNumBlksToOffload.AcceptsReturn = true;
			txtNumBlksToOffload.BackColor = System.Drawing.Color.Black;
			txtNumBlksToOffload.Cursor = System.Windows.Forms.Cursors.IBeam;
			txtNumBlksToOffload.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			txtNumBlksToOffload.ForeColor = System.Drawing.Color.Chartreuse;
			txtNumBlksToOffload.Location = new System.Drawing.Point(610, 135);
			txtNumBlksToOffload.MaxLength = 6;
			txtNumBlksToOffload.Name = "txtNumBlksToOffload";
			txtNumBlksToOffload.RightToLeft = System.Windows.Forms.RightToLeft.No;
			txtNumBlksToOffload.Size = new System.Drawing.Size(91, 26);
			txtNumBlksToOffload.TabIndex = 3;
			txtNumBlksToOffload.Validated += new System.EventHandler(txtNumBlksToOffload_Validated);
			radioBtnDeletedData.BackColor = System.Drawing.Color.Black;
			radioBtnDeletedData.Cursor = System.Windows.Forms.Cursors.Default;
			radioBtnDeletedData.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			radioBtnDeletedData.ForeColor = System.Drawing.Color.Cyan;
			radioBtnDeletedData.Location = new System.Drawing.Point(263, 48);
			radioBtnDeletedData.Name = "radioBtnDeletedData";
			radioBtnDeletedData.RightToLeft = System.Windows.Forms.RightToLeft.No;
			radioBtnDeletedData.Size = new System.Drawing.Size(243, 34);
			radioBtnDeletedData.TabIndex = 1;
			radioBtnDeletedData.Text = "Recover Deleted Data";
			radioBtnDeletedData.UseVisualStyleBackColor = false;
			radioBtnDeletedData.CheckedChanged += new System.EventHandler(radioBtnDeletedData_CheckedChanged);
			radioBtnStoredData.BackColor = System.Drawing.Color.Black;
			radioBtnStoredData.Checked = true;
			radioBtnStoredData.Cursor = System.Windows.Forms.Cursors.Default;
			radioBtnStoredData.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			radioBtnStoredData.ForeColor = System.Drawing.Color.Cyan;
			radioBtnStoredData.Location = new System.Drawing.Point(24, 48);
			radioBtnStoredData.Name = "radioBtnStoredData";
			radioBtnStoredData.RightToLeft = System.Windows.Forms.RightToLeft.No;
			radioBtnStoredData.Size = new System.Drawing.Size(233, 34);
			radioBtnStoredData.TabIndex = 0;
			radioBtnStoredData.TabStop = true;
			radioBtnStoredData.Text = "Offload Stored Data";
			radioBtnStoredData.UseVisualStyleBackColor = false;
			radioBtnStoredData.CheckedChanged += new System.EventHandler(radioBtnStoredData_CheckedChanged);
			lblStartDataBlk.BackColor = System.Drawing.Color.Black;
			lblStartDataBlk.Cursor = System.Windows.Forms.Cursors.Default;
			lblStartDataBlk.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblStartDataBlk.ForeColor = System.Drawing.Color.Yellow;
			lblStartDataBlk.Location = new System.Drawing.Point(24, 188);
			lblStartDataBlk.Name = "lblStartDataBlk";
			lblStartDataBlk.RightToLeft = System.Windows.Forms.RightToLeft.No;
			lblStartDataBlk.Size = new System.Drawing.Size(367, 25);
			lblStartDataBlk.TabIndex = 32;
			lblStartDataBlk.Text = "Starting data block of offload:";
			lbl11byteblocks.BackColor = System.Drawing.Color.Black;
			lbl11byteblocks.Cursor = System.Windows.Forms.Cursors.Default;
			lbl11byteblocks.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lbl11byteblocks.ForeColor = System.Drawing.Color.Yellow;
			lbl11byteblocks.Location = new System.Drawing.Point(24, 140);
			lbl11byteblocks.Name = "lbl11byteblocks";
			lbl11byteblocks.RightToLeft = System.Windows.Forms.RightToLeft.No;
			lbl11byteblocks.Size = new System.Drawing.Size(457, 25);
			lbl11byteblocks.TabIndex = 31;
			lbl11byteblocks.Text = "Number of 11 byte data blocks to offload:";
			lblStatTrg11bytes.AutoSize = true;
			lblStatTrg11bytes.BackColor = System.Drawing.Color.Black;
			lblStatTrg11bytes.Cursor = System.Windows.Forms.Cursors.Default;
			lblStatTrg11bytes.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			lblStatTrg11bytes.ForeColor = System.Drawing.Color.Cyan;
			lblStatTrg11bytes.Location = new System.Drawing.Point(24, 164);
			lblStatTrg11bytes.Name = "lblStatTrg11bytes";
			lblStatTrg11bytes.RightToLeft = System.Windows.Forms.RightToLeft.No;
			lblStatTrg11bytes.Size = new System.Drawing.Size(381, 17);
			lblStatTrg11bytes.TabIndex = 27;
			lblStatTrg11bytes.Text = "( Stationary target:11 bytes, Aerial/Manual target:22 bytes)";
			lblOffloadInfo.BackColor = System.Drawing.Color.Black;
			lblOffloadInfo.Cursor = System.Windows.Forms.Cursors.Default;
			lblOffloadInfo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			lblOffloadInfo.ForeColor = System.Drawing.Color.Yellow;
			lblOffloadInfo.Location = new System.Drawing.Point(24, 24);
			lblOffloadInfo.Name = "lblOffloadInfo";
			lblOffloadInfo.RightToLeft = System.Windows.Forms.RightToLeft.No;
			lblOffloadInfo.Size = new System.Drawing.Size(686, 28);
			lblOffloadInfo.TabIndex = 26;
			lblOffloadInfo.Text = "Offloads can contain both Aerial/Manual and Stationary targets.";
			frmGPSFormat.BackColor = System.Drawing.Color.Black;
			frmGPSFormat.Controls.Add(radioBtnUTM);
			frmGPSFormat.Controls.Add(radioBtnLatLong);
			frmGPSFormat.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			frmGPSFormat.ForeColor = System.Drawing.Color.Yellow;
			frmGPSFormat.Location = new System.Drawing.Point(20, 232);
			frmGPSFormat.Name = "frmGPSFormat";
			frmGPSFormat.RightToLeft = System.Windows.Forms.RightToLeft.No;
			frmGPSFormat.Size = new System.Drawing.Size(517, 103);
			frmGPSFormat.TabIndex = 32;
			frmGPSFormat.TabStop = false;
			frmGPSFormat.Text = "Aerial/Manual Target GPS Format";
			radioBtnUTM.BackColor = System.Drawing.Color.Black;
			radioBtnUTM.Checked = true;
			radioBtnUTM.Cursor = System.Windows.Forms.Cursors.Default;
			radioBtnUTM.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			radioBtnUTM.ForeColor = System.Drawing.Color.Cyan;
			radioBtnUTM.Location = new System.Drawing.Point(24, 25);
			radioBtnUTM.Name = "radioBtnUTM";
			radioBtnUTM.RightToLeft = System.Windows.Forms.RightToLeft.No;
			radioBtnUTM.Size = new System.Drawing.Size(402, 34);
			radioBtnUTM.TabIndex = 5;
			radioBtnUTM.TabStop = true;
			radioBtnUTM.Text = "Universal Transverse Mercator (UTM) WGS84";
			radioBtnUTM.UseVisualStyleBackColor = false;
			radioBtnLatLong.BackColor = System.Drawing.Color.Black;
			radioBtnLatLong.Cursor = System.Windows.Forms.Cursors.Default;
			radioBtnLatLong.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			radioBtnLatLong.ForeColor = System.Drawing.Color.Cyan;
			radioBtnLatLong.Location = new System.Drawing.Point(24, 59);
			radioBtnLatLong.Name = "radioBtnLatLong";
			radioBtnLatLong.RightToLeft = System.Windows.Forms.RightToLeft.No;
			radioBtnLatLong.Size = new System.Drawing.Size(402, 34);
			radioBtnLatLong.TabIndex = 6;
			radioBtnLatLong.Text = "Latitude and Longitude";
			radioBtnLatLong.UseVisualStyleBackColor = false;
			frmParameters.BackColor = System.Drawing.Color.Black;
			frmParameters.Controls.Add(radioBtntParameterNo);
			frmParameters.Controls.Add(radioBtnParameterYes);
			frmParameters.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			frmParameters.ForeColor = System.Drawing.Color.Yellow;
			frmParameters.Location = new System.Drawing.Point(20, 459);
			frmParameters.Name = "frmParameters";
			frmParameters.RightToLeft = System.Windows.Forms.RightToLeft.No;
			frmParameters.Size = new System.Drawing.Size(358, 62);
			frmParameters.TabIndex = 34;
			frmParameters.TabStop = false;
			frmParameters.Text = "Show Parameters in Offloaded Data";
			radioBtntParameterNo.BackColor = System.Drawing.Color.Black;
			radioBtntParameterNo.Checked = true;
			radioBtntParameterNo.Cursor = System.Windows.Forms.Cursors.Default;
			radioBtntParameterNo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			radioBtntParameterNo.ForeColor = System.Drawing.Color.Cyan;
			radioBtntParameterNo.Location = new System.Drawing.Point(24, 24);
			radioBtntParameterNo.Name = "radioBtntParameterNo";
			radioBtntParameterNo.RightToLeft = System.Windows.Forms.RightToLeft.No;
			radioBtntParameterNo.Size = new System.Drawing.Size(73, 34);
			radioBtntParameterNo.TabIndex = 35;
			radioBtntParameterNo.TabStop = true;
			radioBtntParameterNo.Text = "No";
			radioBtntParameterNo.UseVisualStyleBackColor = false;
			radioBtnParameterYes.BackColor = System.Drawing.Color.Black;
			radioBtnParameterYes.Cursor = System.Windows.Forms.Cursors.Default;
			radioBtnParameterYes.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			radioBtnParameterYes.ForeColor = System.Drawing.Color.Cyan;
			radioBtnParameterYes.Location = new System.Drawing.Point(185, 22);
			radioBtnParameterYes.Name = "radioBtnParameterYes";
			radioBtnParameterYes.RightToLeft = System.Windows.Forms.RightToLeft.No;
			radioBtnParameterYes.Size = new System.Drawing.Size(81, 34);
			radioBtnParameterYes.TabIndex = 34;
			radioBtnParameterYes.Text = "Yes";
			radioBtnParameterYes.UseVisualStyleBackColor = false;
			frmFreqDisplayFormat.BackColor = System.Drawing.Color.Black;
			frmFreqDisplayFormat.Controls.Add(radioBtnDigits);
			frmFreqDisplayFormat.Controls.Add(radioBtn4Digits);
			frmFreqDisplayFormat.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			frmFreqDisplayFormat.ForeColor = System.Drawing.Color.Yellow;
			frmFreqDisplayFormat.Location = new System.Drawing.Point(20, 347);
			frmFreqDisplayFormat.Name = "frmFreqDisplayFormat";
			frmFreqDisplayFormat.RightToLeft = System.Windows.Forms.RightToLeft.No;
			frmFreqDisplayFormat.Size = new System.Drawing.Size(517, 101);
			frmFreqDisplayFormat.TabIndex = 35;
			frmFreqDisplayFormat.TabStop = false;
			frmFreqDisplayFormat.Text = "Frequency Display Format";
			radioBtnDigits.BackColor = System.Drawing.Color.Black;
			radioBtnDigits.Cursor = System.Windows.Forms.Cursors.Default;
			radioBtnDigits.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			radioBtnDigits.ForeColor = System.Drawing.Color.Cyan;
			radioBtnDigits.Location = new System.Drawing.Point(24, 56);
			radioBtnDigits.Name = "radioBtnDigits";
			radioBtnDigits.RightToLeft = System.Windows.Forms.RightToLeft.No;
			radioBtnDigits.Size = new System.Drawing.Size(289, 34);
			radioBtnDigits.TabIndex = 8;
			radioBtnDigits.Text = "Full frequency";
			radioBtnDigits.UseVisualStyleBackColor = false;
			radioBtn4Digits.BackColor = System.Drawing.Color.Black;
			radioBtn4Digits.Checked = true;
			radioBtn4Digits.Cursor = System.Windows.Forms.Cursors.Default;
			radioBtn4Digits.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			radioBtn4Digits.ForeColor = System.Drawing.Color.Cyan;
			radioBtn4Digits.Location = new System.Drawing.Point(24, 24);
			radioBtn4Digits.Name = "radioBtn4Digits";
			radioBtn4Digits.RightToLeft = System.Windows.Forms.RightToLeft.No;
			radioBtn4Digits.Size = new System.Drawing.Size(277, 34);
			radioBtn4Digits.TabIndex = 7;
			radioBtn4Digits.TabStop = true;
			radioBtn4Digits.Text = "4 digit frequency";
			radioBtn4Digits.UseVisualStyleBackColor = false;
			cmbClose.BackColor = System.Drawing.Color.Red;
			cmbClose.Cursor = System.Windows.Forms.Cursors.Default;
			cmbClose.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			cmbClose.ForeColor = System.Drawing.SystemColors.ControlText;
			cmbClose.Location = new System.Drawing.Point(630, 377);
			cmbClose.Name = "cmbClose";
			cmbClose.RightToLeft = System.Windows.Forms.RightToLeft.No;
			cmbClose.Size = new System.Drawing.Size(105, 41);
			cmbClose.TabIndex = 36;
			cmbClose.Text = "Close";
			cmbClose.UseVisualStyleBackColor = false;
			cmbClose.Click += new System.EventHandler(cmbClose_Click);
			cmbOffload.BackColor = System.Drawing.Color.LimeGreen;
			cmbOffload.Cursor = System.Windows.Forms.Cursors.Default;
			cmbOffload.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			cmbOffload.ForeColor = System.Drawing.SystemColors.ControlText;
			cmbOffload.Location = new System.Drawing.Point(630, 300);
			cmbOffload.Name = "cmbOffload";
			cmbOffload.RightToLeft = System.Windows.Forms.RightToLeft.No;
			cmbOffload.Size = new System.Drawing.Size(105, 41);
			cmbOffload.TabIndex = 37;
			cmbOffload.Text = "Offload";
			cmbOffload.UseVisualStyleBackColor = false;
			cmbOffload.Click += new System.EventHandler(cmbOffload_Click);
			tmrOffloadScreenUpdate.Interval = 500;
			tmrOffloadScreenUpdate.Tick += new System.EventHandler(tmrOffloadScreenUpdate_Tick);
			frmDateFormat.BackColor = System.Drawing.Color.Black;
			frmDateFormat.Controls.Add(radioBtnStandard);
			frmDateFormat.Controls.Add(radioBtnJulian);
			frmDateFormat.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			frmDateFormat.ForeColor = System.Drawing.Color.Yellow;
			frmDateFormat.Location = new System.Drawing.Point(407, 462);
			frmDateFormat.Name = "frmDateFormat";
			frmDateFormat.RightToLeft = System.Windows.Forms.RightToLeft.No;
			frmDateFormat.Size = new System.Drawing.Size(345, 62);
			frmDateFormat.TabIndex = 38;
			frmDateFormat.TabStop = false;
			frmDateFormat.Text = " Date Format ";
			radioBtnStandard.BackColor = System.Drawing.Color.Black;
			radioBtnStandard.Cursor = System.Windows.Forms.Cursors.Default;
			radioBtnStandard.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			radioBtnStandard.ForeColor = System.Drawing.Color.Cyan;
			radioBtnStandard.Location = new System.Drawing.Point(192, 19);
			radioBtnStandard.Name = "radioBtnStandard";
			radioBtnStandard.RightToLeft = System.Windows.Forms.RightToLeft.No;
			radioBtnStandard.Size = new System.Drawing.Size(98, 34);
			radioBtnStandard.TabIndex = 35;
			radioBtnStandard.Text = "Standard";
			radioBtnStandard.UseVisualStyleBackColor = false;
			radioBtnJulian.BackColor = System.Drawing.Color.Black;
			radioBtnJulian.Checked = true;
			radioBtnJulian.Cursor = System.Windows.Forms.Cursors.Default;
			radioBtnJulian.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			radioBtnJulian.ForeColor = System.Drawing.Color.Cyan;
			radioBtnJulian.Location = new System.Drawing.Point(38, 21);
			radioBtnJulian.Name = "radioBtnJulian";
			radioBtnJulian.RightToLeft = System.Windows.Forms.RightToLeft.No;
			radioBtnJulian.Size = new System.Drawing.Size(81, 34);
			radioBtnJulian.TabIndex = 34;
			radioBtnJulian.TabStop = true;
			radioBtnJulian.Text = "Julian";
			radioBtnJulian.UseVisualStyleBackColor = false;
			AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.Black;
			base.ClientSize = new System.Drawing.Size(771, 536);
			base.Controls.Add(frmDateFormat);
			base.Controls.Add(cmbOffload);
			base.Controls.Add(cmbClose);
			base.Controls.Add(frmFreqDisplayFormat);
			base.Controls.Add(frmParameters);
			base.Controls.Add(frmGPSFormat);
			base.Controls.Add(frmDataType);
			base.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			base.ForeColor = System.Drawing.Color.Yellow;
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmOffload";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Offload Data";
			base.Load += new System.EventHandler(frmOffload_Load);
			frmDataType.ResumeLayout(false);
			frmDataType.PerformLayout();
			frmGPSFormat.ResumeLayout(false);
			frmParameters.ResumeLayout(false);
			frmFreqDisplayFormat.ResumeLayout(false);
			frmDateFormat.ResumeLayout(false);
			ResumeLayout(false);
        }
    }
}
