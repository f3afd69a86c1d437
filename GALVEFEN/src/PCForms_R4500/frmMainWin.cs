/*
 * Main window of a desktop tool for a radio receiver on a serial link. The constructor loads
 * settings from the current user's registry, builds the shared tRecComm object Rec for the stored
 * model and opens a 57600-baud port. Bytes are assembled into frames in Rec.MsgIn and handed to
 * Rec.ProcessInput. A 300 ms timer, started on activation, retries the connection with
 * Rec.StartupQuery while unlinked and copies Rec's status, error and count texts to the status
 * strip. The receive handler runs off the UI thread while the timer runs on it, and both read and
 * write Rec. The OK button and the menus open modal dialogs that get Rec and mostly hand it back,
 * so every feature works on one link object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Security.Permissions;
using Microsoft.Win32;
using GALVEFEN.Class_Utilities_Library;
using GALVEFEN.Winrec_R4500A.Properties;


namespace GALVEFEN.PCForms_R4500
{
    public class frmMainWin : Form
    {
        /// <summary>
        /// Holds the port numbers as strings; strPortUsed ("COM" plus the number) is the name every
        /// reopen in this form uses.
        /// </summary>
        public tComPortList PortList;
        /// <summary>
        /// Shared link state: every reopen reassigns serialPort1 to Rec.serPort, and most dialogs
        /// replace Rec with the instance they hand back.
        /// </summary>
        public tRecComm Rec;
        /// <summary>
        /// Built from the same model as Rec in the constructor.
        /// </summary>
        public tRecComm RecOld;

        /// <summary>
        /// Set from the registry access value in ReadRegistryInstallDriver, which first clears it,
        /// or by the logo dialog reporting "Factory"; passed to frmOffload.
        /// </summary>
        public bool fFactoryAccessLevel;
        /// <summary>
        /// Starts true in the constructor; cleared by menu strip events, the About box and the
        /// editor selection.
        /// </summary>
        public bool bShowCommandBox;
        /// <summary>
        /// Tick threshold between connection attempts and backoff counter: 0 at start, 15 while
        /// connected, 5 when automatic connect is switched on, plus 4 per failed StartupQuery;
        /// above 180 the link goes offline.
        /// </summary>
        private int iAutoConnectTime;
        /// <summary>
        /// Cycles 1 to 5 in timer1_Tick to clear stale "Looking"/"Checking" status text about every
        /// 1.5 s.
        /// </summary>
        private int iMsgCnt;
        /// <summary>
        /// Ticks since the last connection attempt; compared with iAutoConnectTime and reset to 0
        /// after each attempt.
        /// </summary>
        private int iTickCnt;
        private String strAccessLevel;

        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuFileExit;
        private ToolStripMenuItem mnuSettings;
        private ToolStripMenuItem mnuSettingsComPort;
        private ToolStripMenuItem mnuSettingsSelectEditor;
        private ToolStripMenuItem mnuWindow;
        private ToolStripMenuItem mnuWindowCommand;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuHelpContents;
        private ToolStripMenuItem mnuHelpAbout;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLblStatus;
        private ToolStripStatusLabel toolStripStatusLblErr;
        private ToolStripStatusLabel toolStripStatusLblCnt;
        public SerialPort serialPort1;
        private Button btnOk;
        private Button btnExit;
        private RadioButton radioBtnDeleteData;
        private RadioButton radioBtnEditFreqTbl;
        private RadioButton radioBtnViewFreqTbl;
        private RadioButton radioBtnEditDefConfig;
        private RadioButton radioBtnViewDefConfig;
        private RadioButton radioBtnOffloadData;
        private Panel panel1;
        private Label lblCommands;
        private System.Windows.Forms.Timer timer1;
        private ToolStripMenuItem mnuAutomaticConnect;
        private PictureBox pictureBoxLogo;
        private ToolStripMenuItem mnuConvertExtData;
        private ToolStripMenuItem mnuUpdDspFirmware;
        private ToolStripMenuItem mnuSelectModel;
        private ToolStripMenuItem mnuViewReceiverSerialOutput;
        private ToolStripMenuItem mnuConvertRawDataFile;
        private ToolStripMenuItem mnuInstallUSBDriver;

        /// <summary>
        /// The field initializer runs before the constructor body, so ReadRegistryInstallDriver
        /// overwrites this with the registry "Model" value, which is null if absent.
        /// </summary>
        public String sModel = "R4500";                 // default
        /// <summary>
        /// Overwritten with fixed text on every timer tick.
        /// </summary>
        public string sLine = "scratch";                    // String used for error logging
        public string sLine0 = "garbage";                   // String used for error logging

        /// <summary>
        /// Order matters: PortList must exist before ReadRegistryInstallDriver fills
        /// strLastPortUsed and sModel, and the controls must exist before their properties are set
        /// below.
        /// </summary>
        public frmMainWin()
        {
            String sTemp;
            int iTemp;

            PortList = new tComPortList();
            // false shows the driver dialog only if the registry has no Driver value yet.
            ReadRegistryInstallDriver(false);

            InitializeComponent();

            mnuConvertExtData.Visible = true;
            mnuAutomaticConnect.Checked = true;
            toolStripStatusLblCnt.Text = "";
            toolStripStatusLblErr.Text = "";
            toolStripStatusLblStatus.Text = "";

            // Replaces the port that InitializeComponent created; that object keeps the designer's
            // DataReceived subscription, so the handler is attached again to this one further
            // down.
            serialPort1 = new SerialPort("COM1", 57600, Parity.None, 8, StopBits.One);
            serialPort1.ReadTimeout = 500;                       // 3/25/19 changed to 5500 due to WriteTimeout crash when disconnected
            serialPort1.WriteTimeout = 5500;
            serialPort1.ReceivedBytesThreshold = 1;

            iAutoConnectTime = 0;
            bShowCommandBox = true;
 
            try
            {
                // sModel is null here only when the registry had no Model value; SetModel stores
                // the choice and calls Application.Exit.
                if (sModel == null)
                {
                    try   // get rid of this when the installers include registry settings
                    {
                        frmSelModel FrmSelModel = new frmSelModel(sModel);
                        FrmSelModel.ShowDialog();
                        sModel = FrmSelModel.sModel;
                        SetModel();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Err Main10:" + ex.Message, "GALVEFENWinRec 4500_12 Status Box");
                    }
                }

                // for now, turn off the item on the menu for DSP firmware 

                if(sModel != "R4520C" && sModel != "R8520C")
                {
                    mnuUpdDspFirmware.Visible = false;
                }

                mnuInstallUSBDriver.Visible = true;

                Rec = new tRecComm(sModel);
                RecOld = new tRecComm(sModel);
                Text = sModel + " GALVEFENWinRec";
                lblCommands.Text = sModel + " Commands";

                // Validates the stored port number: "12" is kept, "150" or "0" becomes "1", and a
                // non-numeric string throws in Convert.ToInt32 and is caught below, also giving
                // "1".
                sTemp = PortList.strLastPortUsed;

                iTemp = Convert.ToInt32(sTemp);
                if (iTemp < 1 || iTemp > 99)
                {
                    PortList.strLastPortUsed = "1";
                }
            }
            catch(Exception)
            {
                PortList.strLastPortUsed = "1";
            }

            try                                                 // changed to look for bad comport name
            {
                if (PortList.strLastPortUsed == "0" || PortList.strLastPortUsed == "")
                {
                    PortList.strLastPortUsed = "1";
                }

                // For example "3" gives iSelectedComPort 3 and the port name "COM3".
                PortList.iSelectedComPort = Convert.ToInt32(PortList.strLastPortUsed);
                PortList.strPortUsed = "COM" + PortList.strLastPortUsed;
                serialPort1.PortName = PortList.strPortUsed; 
                serialPort1.ReceivedBytesThreshold = 1;
                serialPort1.DataReceived += new SerialDataReceivedEventHandler(SerialPortDataReceivedEventHandler);
                Rec.serPort = serialPort1;
                // If Open fails the port stays closed; the message is shown and the timer keeps
                // retrying with the same name.
                serialPort1.Open();
            }
            catch(Exception ex)
            {
                MessageBox.Show("Error: GALVEFENWinRec_R4500 is trying to open " + PortList.strPortUsed 
                                + ". This port is currently unavailable on your computer. Select another comport before trying to connect to your reciever. "  
                                + ex.Message, "GALVEFENWinRec 4500_12 Status Box");
            }
        }   // End of public frmMainWin()

        /// <summary>
        /// Activated fires again each time the window regains focus, such as after every modal
        /// dialog closes, so the timer is set and started on each of those occasions.
        /// </summary>
        private void frmMainWin_Activated(object sender, EventArgs e)
        {
            timer1.Enabled = true;
            timer1.Interval = 300;
            timer1.Start();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // The closed port is handed to Rec again before the application exits.
            serialPort1.Close();
            Rec.serPort = serialPort1;
            Application.Exit();
        }

        /// <summary>
        /// Runs the dialog for the checked radio button and does nothing if none is checked. The
        /// model passed on comes from the receiver configuration in Rec, not from sModel.
        /// ShowDialog blocks until the dialog closes, and only then is its Rec read back, so
        /// changes made in the dialog replace this form's link object.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            bool fEdit;
            string sReceiver = Rec.ConfigRec.Info.sModel;

            if (radioBtnOffloadData.Checked)
            {
                frmOffload frmOffload = new frmOffload(fFactoryAccessLevel, sReceiver);
                frmOffload.Rec = Rec;
                frmOffload.ShowDialog();
                frmOffload.BringToFront();
                Rec = frmOffload.Rec;
                frmOffload.Dispose();
                return;
            }

            if (radioBtnViewDefConfig.Checked || radioBtnEditDefConfig.Checked)
            {
                frmConfigSrc frmConfigSrc = new frmConfigSrc(sReceiver);

                if (radioBtnViewDefConfig.Checked)
                {
                    fEdit = false;
                }
                else
                {
                    fEdit = true;
                }

                frmConfigSrc.fEdit = fEdit;
                frmConfigSrc.Rec = Rec;
                frmConfigSrc.ShowDialog();
                frmConfigSrc.BringToFront();
                Rec = frmConfigSrc.Rec;
                frmConfigSrc.Dispose();
                return;
            }

            // Viewing wraps Rec in a tFreqData and does not read it back; the edit branch below
            // takes freqData.Rec back.
            if (radioBtnViewFreqTbl.Checked)
            {
                tFreqData freqData = new tFreqData(Rec, tFreqData.eSource.Receiver);

                frmNumFreqTables frmNumFreqTables = new frmNumFreqTables(false, freqData);
                frmNumFreqTables.cmdLoad.Text = "Load";
                frmNumFreqTables.ShowDialog();
                frmNumFreqTables.BringToFront();
                frmNumFreqTables.Dispose();
                return;
            }

            if (radioBtnEditFreqTbl.Checked)
            {
                tFreqData freqData = new tFreqData(Rec, tFreqData.eSource.Receiver);

                frmNumFreqTables frmNumFreqTables = new frmNumFreqTables(true, freqData);
                frmNumFreqTables.cmdLoad.Text = "Load";
                frmNumFreqTables.ShowDialog();
                frmNumFreqTables.BringToFront();
                Rec = freqData.Rec;
                frmNumFreqTables.Dispose();
                return;
            }

            if (radioBtnDeleteData.Checked)
            {
                frmDelete frmDelete = new frmDelete(sReceiver);
                frmDelete.Rec = Rec;
                frmDelete.ShowDialog();
                frmDelete.BringToFront();
                Rec = frmDelete.Rec;
                frmDelete.Dispose();
            }
        }

        /// <summary>
        /// With CheckOnClick set, Checked already holds the new state here. Turning the option on
        /// sets the threshold to 5, so the next attempt comes after about 1.5 s instead of the
        /// accumulated backoff. This also lifts the offline state the timer sets above 180.
        /// </summary>
        private void mnuAutomaticConnect_Click(object sender, EventArgs e)
        {
            if (mnuAutomaticConnect.Checked)
            {
                iAutoConnectTime = 5;               // trigger quick reconnect after Offload of freq tables
            }
        }

        private void mnuConvertRawDataFile_Click(object sender, EventArgs e)
        {
            try
            {
                frmXltRawData frmXltRawData = new frmXltRawData(Rec, sModel);
                frmXltRawData.ShowDialog();
                frmXltRawData.BringToFront();
                frmXltRawData.Dispose();
            }
            catch(Exception ex)
            {
                MessageBox.Show("Error ConvertRawData 100:" + ex.Message, "GALVEFENWinRec 4500_12 Status Box");
            }
        }

        /// <summary>
        /// Closes only an open port; the exit button closes it without that check.
        /// </summary>
        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            if(serialPort1.IsOpen)
            {
                serialPort1.Close();
            }

            Application.Exit();
        }

        private void mnuHelpAbout_Click(object sender, EventArgs e)
        {
            bShowCommandBox = false;
            frmAbout frmAbout = new frmAbout(sModel);
            frmAbout.ShowDialog();
            frmAbout.BringToFront();
            frmAbout.Dispose();
        }

        private void mnuInstallUSBDriver_Click(object sender, EventArgs e)
        {
            // true shows the driver dialog even when the Driver value already exists.
            ReadRegistryInstallDriver(true);
        }

        /// <summary>
        /// SetModel saves and exits even when the same model is chosen again.
        /// </summary>
        private void mnuSelectModel_Click(object sender, EventArgs e)
        {
            try
            {
                frmSelModel frmSelModel = new frmSelModel(sModel);
                frmSelModel.ShowDialog();
                frmSelModel.BringToFront();
                sModel = frmSelModel.sModel;
                SetModel();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err Main20:" + ex.Message, "GALVEFENWinRec 4500_12 Status Box");
            }
        }

        /// <summary>
        /// The dialog edits PortList, the chosen number goes to the registry "ComPort" value that
        /// the next start reads, and the port is reopened under strPortUsed. Because the same
        /// SerialPort object is reused, its DataReceived subscription stays in place. Any failure
        /// shows "Err S10" and may leave the port closed until the timer reopens it.
        /// </summary>
        private void mnuSettingsComPort_Click(object sender, EventArgs e)
        {
            try
            {
                frmComPort frmComPort = new frmComPort();
                frmComPort.serPorts = PortList;
                frmComPort.ShowDialog();
                frmComPort.BringToFront();
                PortList = frmComPort.serPorts;

                RegistryPermission writePermission = new RegistryPermission(RegistryPermissionAccess.Write | RegistryPermissionAccess.Read,
                               "HKEY_CURRENT_USER\\Software\\0");

                RegistryKey regWrite = Registry.CurrentUser.OpenSubKey("Software", true);
                // CreateSubKey opens the key if it already exists, so this chain also works on
                // later runs.
                RegistryKey regWrite2 = regWrite.CreateSubKey("Advanced Telemetry Systems, Inc");
                RegistryKey regWrite3 = regWrite2.CreateSubKey("GALVEFENWinRec_4500_12");
                RegistryKey regWrite4 = regWrite3.CreateSubKey("Settings");
                regWrite4.SetValue("ComPort", PortList.strSelectedComPort);
                regWrite4.Close();

                serialPort1.Close();                            // Close in case it is open
                serialPort1.PortName = PortList.strPortUsed;
                serialPort1.ReceivedBytesThreshold = 1;
                Rec.serPort = serialPort1;
                serialPort1.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err S10:" + ex.Message, "GALVEFENWinRec 4500_12 Status Box");
            }
        }

        private void mnuSettingsSelectEditor_Click(object sender, EventArgs e)
        {
            bShowCommandBox = false;
            frmSpreadsheetEditor frmSpreadsheetEditor = new frmSpreadsheetEditor();
            frmSpreadsheetEditor.ShowDialog();
            frmSpreadsheetEditor.BringToFront();
            frmSpreadsheetEditor.Dispose();
        }

        /// <summary>
        /// Unchecking automatic connect keeps the timer from calling StartupQuery while the
        /// firmware dialog uses Rec; the saved setting is restored afterwards.
        /// </summary>
        private void mnuUpdDspFirmware_Click(object sender, EventArgs e)
        {
            bool boolOrigConnectedState = mnuAutomaticConnect.Checked;

            mnuAutomaticConnect.Checked = false;            // set to manual connect for client path

            frmUploadDSPFirmware frmUploadDSPFirmware = new frmUploadDSPFirmware(sModel);
            frmUploadDSPFirmware.Rec = Rec;
            frmUploadDSPFirmware.ShowDialog();
            frmUploadDSPFirmware.BringToFront();
            Rec = frmUploadDSPFirmware.Rec;

            mnuAutomaticConnect.Checked = boolOrigConnectedState;       // restore the previous setting
        }

        /// <summary>
        /// The port is closed so the display dialog can use the same port name itself. Refresh
        /// paints the status text before the modal dialog blocks the UI thread. Afterwards a new
        /// SerialPort object with a fresh handler subscription replaces the old one. On failure the
        /// status text reports the port as unavailable and the timer keeps retrying on the new
        /// object.
        /// </summary>
        private void mnuViewReceiverSerialOutput_Click(object sender, EventArgs e)
        {
            serialPort1.Close();

            toolStripStatusLblStatus.Text = "Serial port for receiver configuration and downloading is closed.";
            this.Refresh();
            
            frmSerialInDisplay frmSerialInDisplay = new frmSerialInDisplay(PortList.strPortUsed);

            try
            { 
                frmSerialInDisplay.ShowDialog();
                frmSerialInDisplay.Dispose();

                serialPort1 = new SerialPort(PortList.strPortUsed, 57600, Parity.None, 8, StopBits.One);
                serialPort1.ReadTimeout = 5500;        // changed from 500 to 5500
                serialPort1.WriteTimeout = 5500;
                serialPort1.ReceivedBytesThreshold = 1;             // number of bytes we receive before we respond - was 6

                serialPort1.PortName = PortList.strPortUsed;
                serialPort1.DataReceived += new SerialDataReceivedEventHandler(SerialPortDataReceivedEventHandler);
                Rec.serPort = serialPort1;
                serialPort1.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: GALVEFENWinRec_R4500 is trying to open " + PortList.strPortUsed 
                                + ". This port is currently unavailable on your computer. Select another comport before trying to connect to your reciever. "  
                                + ex.Message, "GALVEFENWinRec 4500_12 Status Box");
                toolStripStatusLblStatus.Text = "Serial port for receiver is unavailable.";
                this.Refresh();
                return;
            }   
            
            toolStripStatusLblStatus.Text = "Serial port for receiver configuration and downloading is open.";
            this.Refresh();
        }

        private void menuStrip1_Click(object sender, EventArgs e)
        {
            bShowCommandBox = false;
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            bShowCommandBox = false;
        }

        private void menuStrip1_Paint(object sender, PaintEventArgs e)
        {
            bShowCommandBox = false;
        }

        private void pictureBoxLogo_Click(object sender, EventArgs e)
        {
            // The factory flag is only ever set here, never cleared; ReadRegistryInstallDriver is
            // what resets it.
            frmManager frmManager = new frmManager();
            frmManager.ShowDialog();
            frmManager.BringToFront();

            if (frmManager.lblAccessLevel.Text == "Factory")
                fFactoryAccessLevel = true;

            frmManager.Dispose();
        }

        /// <summary>
        /// DataReceived is raised on a secondary thread, not the UI thread, so this handler and
        /// timer1_Tick both touch Rec at the same time. Rec.iSerMiles records the last stage
        /// reached: 1 on entry, 10 after a start byte, 20 while reading, 30 before ProcessInput and
        /// 40 after it returns. Any read timeout or error ends the call silently; the partial
        /// frame stays in MsgIn and fReady is set again.
        /// </summary>
        private void SerialPortDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e)
        {
            // Indexes 0 to 2 hold the start, type and length bytes, so payload bytes are stored
            // from index 3.
            int n=3;
            int byteCount;
            int nState;

            Rec.iSerMiles = 1;

            try
            {
                // The first character is read and compared with the start value 91 but not stored;
                // index 0 is filled in after the frame is read.
                nState = serialPort1.ReadChar();
               
                if (nState == 91)
                {
                    Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;

                    if(!Rec.fConnected)
                    {
                        // Pauses before reading the rest of the frame while no link is up.
                        Thread.Sleep(500);      // short wait to empty the serial buffer if needed
                    }

                    Rec.iSerMiles = 10;

                    // If the previous frame is still being processed, only the start byte is
                    // taken; its remaining bytes raise later events and go to the discard branch
                    // below.
                    if (Rec.fReady)
                    {
                        Rec.iSerMiles = 20;

                        // stop listening until this message has been processed
                        Rec.fReady = false;

                        // grab message type and length
                        Rec.MsgIn.bBuf[1] = (byte)serialPort1.ReadByte();
                        Rec.MsgIn.bBuf[2] = (byte)serialPort1.ReadByte();

                        // read the rest of the message
                        byteCount = Rec.MsgIn.bBuf[2] + 3;
                        if (byteCount > Rec.MsgIn.bBuf.Length)
                        {
                            // message does not fit the buffer, drop it and wait for the next start byte
                            Rec.fReady = true;
                            Thread.CurrentThread.Priority = ThreadPriority.Normal;
                            return;
                        }
                        while (n < byteCount)
                        {
                            Rec.MsgIn.bBuf[n++] = (byte)serialPort1.ReadByte();
                        }

                        // add start for indexing purposes
                        Rec.MsgIn.bBuf[0] = 91;

                        // The total includes the three header bytes.
                        Rec.iByteCount = n;

                        // send to the RecComm class
                        Rec.iSerMiles = 30;
                        Rec.ProcessInput();
                        Rec.iSerMiles = 40;
                    }

                    Thread.CurrentThread.Priority = ThreadPriority.Normal;
                }
                else
                {
                    // normally, this is taking care of above, but in the event 
                    // that we got bogus data, toss it until the next start byte
                    Rec.MsgIn = new tRecComm.tMessage();
                    Rec.MsgIn.bBuf[n++] = (byte)nState;
                    while(nState != 93 && nState != 91) 
                    {
                        nState = serialPort1.ReadByte();
                        if (n < Rec.MsgIn.bBuf.Length)
                        {
                            Rec.MsgIn.bBuf[n++] = (byte)nState;
                        }
                    }
                    Thread.CurrentThread.Priority = ThreadPriority.Normal;
                }
            }
            catch (Exception)
            {
                // The partial frame is dropped, so the next start byte may begin a new one.
                Rec.fReady = true;
                Thread.CurrentThread.Priority = ThreadPriority.Normal;
            }
        }

        /// <summary>
        /// Drives the status strip and the reconnect cycle. Any exception, including a failed Open,
        /// ends the tick in the empty catch, so the labels keep their previous text for that tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            string sSerialPort;

            try
            {
                sLine = "nnnnnnn";
                sLine0 = "000";
                iTickCnt++;

                if (serialPort1.IsOpen)
                {
                    // The port name is shown only while the port is open.
                    sSerialPort = serialPort1.PortName;
                }
                else
                {
                    sSerialPort = "";
                }

                if (Rec.fConnected)
                {
                    sSerialPort = sSerialPort + "   Connected   ";
                    // Resets the backoff so a later disconnect starts from a 15-tick (4.5 s) gap.
                    iAutoConnectTime = 15;
                }
                else
                {
                    // A disconnected link always returns MsgStatus to Idle, which the connect
                    // attempt below requires.
                    Rec.MsgStatus = tRecComm.eMsgStatus.Idle;         // enable auto connect
                    
                    // Starting from 15, iAutoConnectTime goes above 180 after 42 failed queries
                    // (15 + 4 × 42 = 183). Unchecking automatic connect then stops all attempts
                    // until the user checks it again.
                    if (iAutoConnectTime > 180)                         // go offline if we can't connect for a long time
                    {
                        mnuAutomaticConnect.Checked = false;
                        sSerialPort += "   Offline   ";
                    }
                    else
                    {
                        sSerialPort = sSerialPort + "   Disconnected   ";

                        // This runs on every tick while the condition holds. From the initial 0
                        // the value stays a multiple of 4 (0, 4, 8 …). Values reached from 15 or 5
                        // (19, 23 … or 9, 13 …) never are, so those paths skip the reopen.
                        if (iAutoConnectTime % 4 == 0)
                        {
                            // one more attempt to open port
                            serialPort1.Close();
                            serialPort1.PortName = PortList.strPortUsed;
                            serialPort1.ReceivedBytesThreshold = 1;
                            Rec.serPort = serialPort1;
                            serialPort1.Open();
                        }
                    }
                }

                // iTickCnt is reset after every attempt, so the gap between attempts is
                // iAutoConnectTime ticks of 300 ms. For example, 19 ticks is about 5.7 s. An
                // attempt needs MsgStatus Idle, automatic connect on, and no current connection.
                if (Rec.MsgStatus == tRecComm.eMsgStatus.Idle && mnuAutomaticConnect.Checked && !Rec.fConnected && iTickCnt >= iAutoConnectTime)
                {
                    Rec.strErrTxt = "";
                    Rec.strCntTxt = "";

                    if (!Rec.fConnected)
                    {
                        sSerialPort = sSerialPort + "Looking for Receiver Connection . . .";
                        // Refresh paints the label now, because StartupQuery below blocks the UI
                        // thread.
                        toolStripStatusLblStatus.Text = sSerialPort;

                        statusStrip1.Refresh();
                    }

                    // confirm connection and correct version
                    if (!Rec.StartupQuery())
                    {
                        // Each failure lengthens the gap by 4 ticks, or 1.2 s; from 0 the gaps run
                        // 0, 4, 8 ticks and so on.
                        iAutoConnectTime = iAutoConnectTime + 4;
                    }
                    else
                    {
                        Rec.fConnected = true;
                        // A receiver reporting a different model triggers SetModel, which saves it
                        // and closes the application.
                        if (sModel != Rec.sModel)
                        {
                            sModel = Rec.sModel;
                            SetModel();
                        }
                    }
                    // MsgStatus is put back to Idle whatever the query left it as.
                    Rec.MsgStatus = tRecComm.eMsgStatus.Idle;
                    iTickCnt = 0;
                }

                // The count text "1" is never shown; either branch of the inner check shows the
                // same text.
                if (Rec.strCntTxt != "1")                               // command cnt
                {
                    if (iMsgCnt < 4)
                    {
                        toolStripStatusLblCnt.Text = Rec.strCntTxt;
                    }
                    else
                    {
                        toolStripStatusLblCnt.Text = Rec.strCntTxt;
                    }
                }

                // iMsgCnt reaches 5 on the sixth tick and then on every fifth tick after that,
                // which clears connection-search text about every 1.5 s.
                if (iMsgCnt > 4)
                {
                    if (Rec.strStatusTxt.Contains("Looking") || Rec.strStatusTxt.Contains("Checking"))
                    {
                        Rec.strStatusTxt = "";
                    }

                    iMsgCnt = 0;
                }
                
                iMsgCnt++;

                sSerialPort = sSerialPort + Rec.strStatusTxt;
                toolStripStatusLblStatus.Text = sSerialPort;

                toolStripStatusLblErr.Text = Rec.strErrTxt;

                // The count is cleared every tick, so it shows only when Rec sets it again. Error
                // text is cleared after display only while Rec.Error is not NA.
                Rec.strCntTxt = "";
                if (Rec.Error != tRecComm.eErrorType.NA)
                {
                    Rec.strErrTxt = "";
                }
            }
            catch(Exception)
            {
            }
        }

        private void mnuHelpContents_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to the "Convert External Data Output File" menu item and works from the current
        /// Rec.
        /// </summary>
        private void convertEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                frmExtTranslate frmExtTranslate = new frmExtTranslate(Rec);
                frmExtTranslate.ShowDialog();
                frmExtTranslate.BringToFront();
                frmExtTranslate.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error ConvertExtData 100:" + ex.Message, "GALVEFENWinRec 4500_12 Status Box");
            }
        }

        /// <summary>
        /// Called with false from the constructor and with true from the menu. Each call resets the
        /// access flag and reloads access level, port, model and driver flag from the Settings key,
        /// so a menu call also replaces sModel and drops a factory grant made through the logo
        /// dialog. Missing values come back null from GetValue. A read error shows a message and
        /// continues.
        /// </summary>
        private void ReadRegistryInstallDriver(bool _InstallRequested)
        {
             String sDriver = "";

            fFactoryAccessLevel = false;
            strAccessLevel = "0";

            RegistryPermission writePermission = new RegistryPermission(RegistryPermissionAccess.Write | RegistryPermissionAccess.Read,
                           "HKEY_CURRENT_USER\\Software\\0");

            RegistryKey regWrite = Registry.CurrentUser.OpenSubKey("Software", true);
            RegistryKey regWrite2 = regWrite.CreateSubKey("Advanced Telemetry Systems, Inc");
            RegistryKey regWrite3 = regWrite2.CreateSubKey("GALVEFENWinRec_4500_12");
            RegistryKey regWrite4 = regWrite3.CreateSubKey("Settings");

            try
            {
                strAccessLevel = (string)regWrite4.GetValue("Access");
                PortList.strLastPortUsed = (string)regWrite4.GetValue("ComPort");
                sModel = (string)regWrite4.GetValue("Model");
                sDriver = (string)regWrite4.GetValue("Driver");

                // 3/15/19 changed to 470 from 369
                if (strAccessLevel == "470")
                    fFactoryAccessLevel = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error Main 101 - Loading Access from registry:" + ex.Message, "GALVEFENWinRec 4500_12 Status Box");
            }
         
            // do it one time and then never again unless reinstall requested
            if (sDriver == null | _InstallRequested)
            {
                regWrite4.SetValue("Driver", "T");
                frmInstallDriver myform = new frmInstallDriver(sModel);
                myform.ShowDialog();
                if (myform.fSuccess)
                {
                    regWrite4.SetValue("Driver", "T");
                }
            }

            regWrite4.Close();
        }
        /// <summary>
        /// Called from the constructor, the model menu and the timer: it saves sModel to the
        /// registry value that the next start reads, shows a notice and always ends the
        /// application.
        /// </summary>
        private void SetModel()
        {
            RegistryPermission writePermission = new RegistryPermission(RegistryPermissionAccess.Write | RegistryPermissionAccess.Read,
                               "HKEY_CURRENT_USER\\Software\\0");

            RegistryKey regWrite = Registry.CurrentUser.OpenSubKey("Software", true);
            RegistryKey regWrite2 = regWrite.CreateSubKey("Advanced Telemetry Systems, Inc");
            RegistryKey regWrite3 = regWrite2.CreateSubKey("GALVEFENWinRec_4500_12");
            RegistryKey regWrite4 = regWrite3.CreateSubKey("Settings");
            regWrite4.SetValue("Model", sModel);
            regWrite4.Close();

            MessageBox.Show("****Note: Your receiver model has changed. This application will exit. Restarting will implement the new changes.", "GALVEFENWinRec 4500_12 Status Box");

            Application.Exit();
        }

        /// <summary>
        /// components holds the designer-created timer1 and serialPort1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Its SerialPort (1 ms read timeout, large read buffer, handler attached)
        /// is replaced in the constructor straight after this call. The timer interval is not set
        /// here; frmMainWin_Activated sets it. Automatic connect starts checked with CheckOnClick,
        /// so clicks toggle it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMainWin));
            this.menuStrip1 = new MenuStrip();
            this.mnuFile = new ToolStripMenuItem();
            this.mnuConvertRawDataFile = new ToolStripMenuItem();
            this.mnuConvertExtData = new ToolStripMenuItem();
            this.mnuFileExit = new ToolStripMenuItem();
            this.mnuSettings = new ToolStripMenuItem();
            this.mnuSettingsComPort = new ToolStripMenuItem();
            this.mnuSettingsSelectEditor = new ToolStripMenuItem();
            this.mnuAutomaticConnect = new ToolStripMenuItem();
            this.mnuUpdDspFirmware = new ToolStripMenuItem();
            this.mnuSelectModel = new ToolStripMenuItem();
            this.mnuViewReceiverSerialOutput = new ToolStripMenuItem();
            this.mnuWindow = new ToolStripMenuItem();
            this.mnuWindowCommand = new ToolStripMenuItem();
            this.mnuHelp = new ToolStripMenuItem();
            this.mnuHelpContents = new ToolStripMenuItem();
            this.mnuHelpAbout = new ToolStripMenuItem();
            this.serialPort1 = new SerialPort(this.components);
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLblStatus = new ToolStripStatusLabel();
            this.toolStripStatusLblErr = new ToolStripStatusLabel();
            this.toolStripStatusLblCnt = new ToolStripStatusLabel();
            this.radioBtnDeleteData = new RadioButton();
            this.radioBtnEditFreqTbl = new RadioButton();
            this.radioBtnViewFreqTbl = new RadioButton();
            this.radioBtnEditDefConfig = new RadioButton();
            this.radioBtnViewDefConfig = new RadioButton();
            this.radioBtnOffloadData = new RadioButton();
            this.btnExit = new Button();
            this.btnOk = new Button();
            this.panel1 = new Panel();
            this.pictureBoxLogo = new PictureBox();
            this.lblCommands = new Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.mnuInstallUSBDriver = new ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.mnuFile,
            this.mnuSettings,
            this.mnuWindow,
            this.mnuHelp});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new Padding(7, 2, 0, 2);
            this.menuStrip1.Size = new Size(950, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            this.menuStrip1.Click += new EventHandler(this.menuStrip1_Click);
            this.menuStrip1.Paint += new PaintEventHandler(this.menuStrip1_Paint);
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuConvertRawDataFile,
            this.mnuConvertExtData,
            this.mnuFileExit});
            this.mnuFile.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new Size(38, 20);
            this.mnuFile.Text = "File";
            // 
            // mnuConvertRawDataFile
            // 
            this.mnuConvertRawDataFile.Name = "mnuConvertRawDataFile";
            this.mnuConvertRawDataFile.Size = new Size(260, 22);
            this.mnuConvertRawDataFile.Text = "Convert &Raw Data File";
            this.mnuConvertRawDataFile.Click += new EventHandler(this.mnuConvertRawDataFile_Click);
            // 
            // mnuConvertExtData
            // 
            this.mnuConvertExtData.Name = "mnuConvertExtData";
            this.mnuConvertExtData.Size = new Size(260, 22);
            this.mnuConvertExtData.Text = "Convert &External Data Output File";
            this.mnuConvertExtData.Click += new EventHandler(this.convertEToolStripMenuItem_Click);
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.Size = new Size(260, 22);
            this.mnuFileExit.Text = "E&xit";
            this.mnuFileExit.Click += new EventHandler(this.mnuFileExit_Click);
            // 
            // mnuSettings
            // 
            this.mnuSettings.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuSettingsComPort,
            this.mnuSettingsSelectEditor,
            this.mnuAutomaticConnect,
            this.mnuUpdDspFirmware,
            this.mnuSelectModel,
            this.mnuViewReceiverSerialOutput,
            this.mnuInstallUSBDriver});
            this.mnuSettings.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.mnuSettings.Name = "mnuSettings";
            this.mnuSettings.Size = new Size(66, 20);
            this.mnuSettings.Text = "&Settings";
            // 
            // mnuSettingsComPort
            // 
            this.mnuSettingsComPort.Name = "mnuSettingsComPort";
            this.mnuSettingsComPort.Size = new Size(232, 22);
            this.mnuSettingsComPort.Text = "Com &Port";
            this.mnuSettingsComPort.Click += new EventHandler(this.mnuSettingsComPort_Click);
            // 
            // mnuSettingsSelectEditor
            // 
            this.mnuSettingsSelectEditor.Name = "mnuSettingsSelectEditor";
            this.mnuSettingsSelectEditor.Size = new Size(232, 22);
            this.mnuSettingsSelectEditor.Text = "Select Spreadsheet &Editor";
            this.mnuSettingsSelectEditor.Click += new EventHandler(this.mnuSettingsSelectEditor_Click);
            // 
            // mnuAutomaticConnect
            // 
            this.mnuAutomaticConnect.Checked = true;
            this.mnuAutomaticConnect.CheckOnClick = true;
            this.mnuAutomaticConnect.CheckState = CheckState.Checked;
            this.mnuAutomaticConnect.Name = "mnuAutomaticConnect";
            this.mnuAutomaticConnect.Size = new Size(232, 22);
            this.mnuAutomaticConnect.Text = "Automatic Connect";
            this.mnuAutomaticConnect.Click += new EventHandler(this.mnuAutomaticConnect_Click);
            // 
            // mnuUpdDspFirmware
            // 
            this.mnuUpdDspFirmware.Name = "mnuUpdDspFirmware";
            this.mnuUpdDspFirmware.Size = new Size(232, 22);
            this.mnuUpdDspFirmware.Text = "&Update DSP Firmware";
            this.mnuUpdDspFirmware.Click += new EventHandler(this.mnuUpdDspFirmware_Click);
            // 
            // mnuSelectModel
            // 
            this.mnuSelectModel.Name = "mnuSelectModel";
            this.mnuSelectModel.Size = new Size(232, 22);
            this.mnuSelectModel.Text = "Select Model";
            this.mnuSelectModel.Click += new EventHandler(this.mnuSelectModel_Click);
            // 
            // mnuViewReceiverSerialOutput
            // 
            this.mnuViewReceiverSerialOutput.Name = "mnuViewReceiverSerialOutput";
            this.mnuViewReceiverSerialOutput.Size = new Size(232, 22);
            this.mnuViewReceiverSerialOutput.Text = "View Receiver Serial Output";
            this.mnuViewReceiverSerialOutput.Click += new EventHandler(this.mnuViewReceiverSerialOutput_Click);
            // 
            // mnuWindow
            // 
            this.mnuWindow.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuWindowCommand});
            this.mnuWindow.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.mnuWindow.Name = "mnuWindow";
            this.mnuWindow.Size = new Size(65, 20);
            this.mnuWindow.Text = "&Window";
            // 
            // mnuWindowCommand
            // 
            this.mnuWindowCommand.Name = "mnuWindowCommand";
            this.mnuWindowCommand.Size = new Size(181, 22);
            this.mnuWindowCommand.Text = "&Command Window";
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuHelpContents,
            this.mnuHelpAbout});
            this.mnuHelp.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new Size(44, 20);
            this.mnuHelp.Text = "&Help";
            // 
            // mnuHelpContents
            // 
            this.mnuHelpContents.Name = "mnuHelpContents";
            this.mnuHelpContents.Size = new Size(125, 22);
            this.mnuHelpContents.Text = "&Contents";
            this.mnuHelpContents.Click += new EventHandler(this.mnuHelpContents_Click);
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            this.mnuHelpAbout.Size = new Size(125, 22);
            this.mnuHelpAbout.Text = "&About";
            this.mnuHelpAbout.Click += new EventHandler(this.mnuHelpAbout_Click);
            // 
            // serialPort1
            // 
            this.serialPort1.BaudRate = 57600;
            this.serialPort1.ReadBufferSize = 4096000;
            this.serialPort1.ReadTimeout = 1;
            this.serialPort1.WriteTimeout = 500;
            this.serialPort1.DataReceived += new SerialDataReceivedEventHandler(this.SerialPortDataReceivedEventHandler);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = Color.Black;
            this.statusStrip1.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLblStatus,
            this.toolStripStatusLblErr,
            this.toolStripStatusLblCnt});
            this.statusStrip1.Location = new Point(0, 527);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(950, 24);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLblStatus
            // 
            this.toolStripStatusLblStatus.ForeColor = Color.Yellow;
            this.toolStripStatusLblStatus.Name = "toolStripStatusLblStatus";
            this.toolStripStatusLblStatus.Size = new Size(58, 19);
            this.toolStripStatusLblStatus.Text = "Status";
            // 
            // toolStripStatusLblErr
            // 
            this.toolStripStatusLblErr.ForeColor = Color.Yellow;
            this.toolStripStatusLblErr.Name = "toolStripStatusLblErr";
            this.toolStripStatusLblErr.Size = new Size(48, 19);
            this.toolStripStatusLblErr.Text = "Error";
            // 
            // toolStripStatusLblCnt
            // 
            this.toolStripStatusLblCnt.ForeColor = Color.Yellow;
            this.toolStripStatusLblCnt.Name = "toolStripStatusLblCnt";
            this.toolStripStatusLblCnt.Size = new Size(56, 19);
            this.toolStripStatusLblCnt.Text = "Count";
            // 
            // radioBtnDeleteData
            // 
            this.radioBtnDeleteData.AutoSize = true;
            this.radioBtnDeleteData.ForeColor = Color.Cyan;
            this.radioBtnDeleteData.Location = new Point(37, 280);
            this.radioBtnDeleteData.Name = "radioBtnDeleteData";
            this.radioBtnDeleteData.Size = new Size(114, 23);
            this.radioBtnDeleteData.TabIndex = 14;
            this.radioBtnDeleteData.TabStop = true;
            this.radioBtnDeleteData.Text = "Delete Data";
            this.radioBtnDeleteData.UseVisualStyleBackColor = true;
            // 
            // radioBtnEditFreqTbl
            // 
            this.radioBtnEditFreqTbl.AutoSize = true;
            this.radioBtnEditFreqTbl.ForeColor = Color.Cyan;
            this.radioBtnEditFreqTbl.Location = new Point(37, 243);
            this.radioBtnEditFreqTbl.Name = "radioBtnEditFreqTbl";
            this.radioBtnEditFreqTbl.Size = new Size(197, 23);
            this.radioBtnEditFreqTbl.TabIndex = 13;
            this.radioBtnEditFreqTbl.TabStop = true;
            this.radioBtnEditFreqTbl.Text = "Edit Frequency Tables";
            this.radioBtnEditFreqTbl.UseVisualStyleBackColor = true;
            // 
            // radioBtnViewFreqTbl
            // 
            this.radioBtnViewFreqTbl.AutoSize = true;
            this.radioBtnViewFreqTbl.ForeColor = Color.Cyan;
            this.radioBtnViewFreqTbl.Location = new Point(37, 206);
            this.radioBtnViewFreqTbl.Name = "radioBtnViewFreqTbl";
            this.radioBtnViewFreqTbl.Size = new Size(204, 23);
            this.radioBtnViewFreqTbl.TabIndex = 12;
            this.radioBtnViewFreqTbl.TabStop = true;
            this.radioBtnViewFreqTbl.Text = "View Frequency Tables";
            this.radioBtnViewFreqTbl.UseVisualStyleBackColor = true;
            // 
            // radioBtnEditDefConfig
            // 
            this.radioBtnEditDefConfig.AutoSize = true;
            this.radioBtnEditDefConfig.ForeColor = Color.Cyan;
            this.radioBtnEditDefConfig.Location = new Point(37, 169);
            this.radioBtnEditDefConfig.Name = "radioBtnEditDefConfig";
            this.radioBtnEditDefConfig.Size = new Size(224, 23);
            this.radioBtnEditDefConfig.TabIndex = 11;
            this.radioBtnEditDefConfig.TabStop = true;
            this.radioBtnEditDefConfig.Text = "Edit Default Configuration";
            this.radioBtnEditDefConfig.UseVisualStyleBackColor = true;
            // 
            // radioBtnViewDefConfig
            // 
            this.radioBtnViewDefConfig.AutoSize = true;
            this.radioBtnViewDefConfig.ForeColor = Color.Cyan;
            this.radioBtnViewDefConfig.Location = new Point(37, 132);
            this.radioBtnViewDefConfig.Name = "radioBtnViewDefConfig";
            this.radioBtnViewDefConfig.Size = new Size(231, 23);
            this.radioBtnViewDefConfig.TabIndex = 10;
            this.radioBtnViewDefConfig.TabStop = true;
            this.radioBtnViewDefConfig.Text = "View Default Configuration";
            this.radioBtnViewDefConfig.UseVisualStyleBackColor = true;
            // 
            // radioBtnOffloadData
            // 
            this.radioBtnOffloadData.AutoSize = true;
            this.radioBtnOffloadData.ForeColor = Color.Cyan;
            this.radioBtnOffloadData.Location = new Point(37, 95);
            this.radioBtnOffloadData.Name = "radioBtnOffloadData";
            this.radioBtnOffloadData.Size = new Size(121, 23);
            this.radioBtnOffloadData.TabIndex = 9;
            this.radioBtnOffloadData.TabStop = true;
            this.radioBtnOffloadData.Text = "Offload Data";
            this.radioBtnOffloadData.UseVisualStyleBackColor = true;
            // 
            // btnExit
            // 
            this.btnExit.BackColor = Color.Red;
            this.btnExit.ForeColor = Color.Black;
            this.btnExit.Location = new Point(166, 331);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(100, 35);
            this.btnExit.TabIndex = 8;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = Color.LimeGreen;
            this.btnOk.ForeColor = Color.Black;
            this.btnOk.Location = new Point(38, 331);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(100, 35);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.None;
            this.panel1.BackColor = Color.Black;
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.pictureBoxLogo);
            this.panel1.Controls.Add(this.btnExit);
            this.panel1.Controls.Add(this.radioBtnDeleteData);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.lblCommands);
            this.panel1.Controls.Add(this.radioBtnEditFreqTbl);
            this.panel1.Controls.Add(this.radioBtnOffloadData);
            this.panel1.Controls.Add(this.radioBtnViewFreqTbl);
            this.panel1.Controls.Add(this.radioBtnViewDefConfig);
            this.panel1.Controls.Add(this.radioBtnEditDefConfig);
            this.panel1.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.panel1.ForeColor = Color.Transparent;
            this.panel1.Location = new Point(310, 70);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(308, 388);
            this.panel1.TabIndex = 3;
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.BackColor = Color.Transparent;
            this.pictureBoxLogo.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBoxLogo.Image = Resources.GALVEFEN_Logo_very_small;
            this.pictureBoxLogo.Location = new Point(95, 3);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Size(114, 53);
            this.pictureBoxLogo.TabIndex = 15;
            this.pictureBoxLogo.TabStop = false;
            this.pictureBoxLogo.Click += new EventHandler(this.pictureBoxLogo_Click);
            // 
            // lblCommands
            // 
            this.lblCommands.AutoSize = true;
            this.lblCommands.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCommands.ForeColor = Color.Yellow;
            this.lblCommands.Location = new Point(72, 59);
            this.lblCommands.Name = "lblCommands";
            this.lblCommands.Size = new Size(159, 19);
            this.lblCommands.TabIndex = 0;
            this.lblCommands.Text = "R4500A Commands";
            // 
            // timer1
            // 
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // mnuInstallUSBDriver
            // 
            this.mnuInstallUSBDriver.Name = "mnuInstallUSBDriver";
            this.mnuInstallUSBDriver.Size = new Size(232, 22);
            this.mnuInstallUSBDriver.Text = "&Install USB Driver";
            this.mnuInstallUSBDriver.Click += new EventHandler(this.mnuInstallUSBDriver_Click);
            // 
            // frmMainWin
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.RoyalBlue;
            this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = ImageLayout.Center;
            this.ClientSize = new Size(950, 551);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMainWin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "R4500A GALVEFENWinRec";
            this.WindowState = FormWindowState.Maximized;
            this.Activated += new EventHandler(this.frmMainWin_Activated);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
