/*
 * Shows a receiver's default configuration as setting/value rows. When fEdit is set, the rows can
 * also be edited, saved to a .cfg file, or sent to the receiver together with its clock. The grid
 * is filled and read back through temporary files. ShowConfig renders Rec.ConfigRec with
 * SaveConfig, and UpdateConfig parses the rows with ReadFile. Receiver transfers go through
 * RunRecCommand, which runs each one on a worker thread while the UI thread polls its status.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GALVEFEN.Class_Utilities_Library;

namespace GALVEFEN.PCForms_R4500
{
    public partial class frmConfigSrc : Form
    {
        /// <summary>
        /// Set by the caller before ShowDialog: true lets the values be changed, saved and sent.
        /// </summary>
        public bool fEdit;
        public tRecComm Rec;
        private tR4500Info R4500Info;
        /// <summary>
        /// Written by the worker thread in RunRecCommand and read only after that thread has ended;
        /// it is cleared before each command.
        /// </summary>
        private string strThreadErr;

        public frmConfigSrc(string _Model)
        {
            InitializeComponent();
            Rec = new tRecComm(_Model);
            R4500Info = new tR4500Info(_Model);
        }

        private void frmConfigSrc_Load(object sender, EventArgs e)
        {
            // Load reads fEdit only once, so the caller must set it before the form is shown.
            colValue.ReadOnly = !fEdit;
            btnSaveFile.Visible = fEdit;
            btnSend.Visible = fEdit;
            Text = (fEdit ? "Edit" : "View") + " Default Configuration - " + Rec.ConfigRec.Info.sModel;
            ShowConfig();
        }

        private void btnFromRec_Click(object sender, EventArgs e)
        {
            if (RunRecCommand(Rec.GetRecConfig, "Configuration Retrieve"))
                ShowConfig();
        }

        private void btnFromFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenFileDlg = new OpenFileDialog();
            OpenFileDlg.Filter = "Configuration Files (*.cfg)|*.cfg|All Files (*.*)|*.*";
            OpenFileDlg.InitialDirectory = R4500Info.sConfigFolder;
            OpenFileDlg.Title = "Open a Configuration File";
            if (OpenFileDlg.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                // If ReadFile throws, ShowConfig is skipped and the grid keeps its previous rows.
                Rec.ConfigRec.ReadFile(OpenFileDlg.FileName);
                ShowConfig();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error ConfigSrc 100: " + ex.Message, tR4500Info.sStatusBox);
            }
        }

        private void btnSaveFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog SaveFileDlg = new SaveFileDialog();
            SaveFileDlg.Filter = "Configuration Files (*.cfg)|*.cfg|All Files (*.*)|*.*";
            SaveFileDlg.InitialDirectory = R4500Info.sConfigFolder;
            SaveFileDlg.Title = "Save the Configuration File";
            SaveFileDlg.AddExtension = true;
            try
            {
                Directory.CreateDirectory(R4500Info.sConfigFolder);
                // UpdateConfig runs before the dialog opens, so a grid value that ReadFile rejects
                // is reported and nothing is saved.
                UpdateConfig();
                if (SaveFileDlg.ShowDialog() == DialogResult.OK)
                    Rec.ConfigRec.SaveConfig(SaveFileDlg.FileName, Rec.ConfigRec, tConfig.eSource.PC);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error ConfigSrc 200: " + ex.Message, tR4500Info.sStatusBox);
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                // Grid values go into Rec.ConfigRec first; if they fail to parse, nothing is sent.
                UpdateConfig();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error ConfigSrc 300: " + ex.Message, tR4500Info.sStatusBox);
                return;
            }
            // The && sends the clock only after the configuration succeeded, and the message
            // appears only when both succeed.
            if (RunRecCommand(Rec.SendRecConfig, "Configuration Send")
                && RunRecCommand(Rec.SendRecClock, "Clock Send"))
            {
                MessageBox.Show("The configuration and the clock have been sent to the receiver.", tR4500Info.sStatusBox);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs one receiver command on its own thread while the UI keeps pumping messages, then
        /// reports its error. Returns true when the command succeeded.
        /// </summary>
        private bool RunRecCommand(ThreadStart RecCommand, string strCommand)
        {
            string strErrTxt;
            strThreadErr = "";
            // Exceptions are caught inside the thread because an unhandled exception on a worker
            // thread ends the process; the message is passed back through strThreadErr.
            Thread thrdRec = new Thread(() =>
            {
                try { RecCommand(); }
                catch (Exception ex) { strThreadErr = ex.Message; }
            });
            thrdRec.Start();
            // Polls every 50 ms, copying Rec.strStatusTxt to the label, while DoEvents keeps the
            // form painting.
            while (thrdRec.IsAlive)
            {
                lblStatus.Text = Rec.strStatusTxt;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            lblStatus.Text = "";
            // The error is the thread's exception text followed by Rec.ErrorMessage(); only an
            // empty result counts as success.
            if ((strErrTxt = strThreadErr + Rec.ErrorMessage()) != "")
            {
                MessageBox.Show(strErrTxt + "      *** " + strCommand + " Aborted! ***", tR4500Info.sStatusBox);
                return false;
            }
            return true;
        }

        /// <summary>
        /// One row for each "key,value," line that tConfig.SaveConfig writes for the model.
        /// </summary>
        private void ShowConfig()
        {
            // The record is written to a temporary file and read back, so the grid shows exactly
            // the keys SaveConfig writes.
            string sTmpFile = Path.GetTempFileName();
            Rec.ConfigRec.SaveConfig(sTmpFile, Rec.ConfigRec, tConfig.eSource.PC);
            dgvConfig.Rows.Clear();
            foreach (string sLine in File.ReadAllLines(sTmpFile))
            {
                string[] strParts = sLine.Split(',');
                // Only lines shaped key,value, are kept: "Key,5," splits into "Key", "5" and "",
                // and becomes a row. Lines with any other number of commas are skipped.
                if (strParts.Length == 3 && strParts[2] == "")
                    dgvConfig.Rows.Add(strParts[0], strParts[1]);
            }
            File.Delete(sTmpFile);
        }

        /// <summary>
        /// Reads the grid back into Rec.ConfigRec through tConfig.ReadFile.
        /// </summary>
        private void UpdateConfig()
        {
            string sTmpFile = Path.GetTempFileName();
            using (StreamWriter writer = new StreamWriter(sTmpFile))
            {
                foreach (DataGridViewRow row in dgvConfig.Rows)
                    writer.WriteLine(row.Cells[0].Value + "," + row.Cells[1].Value + ",");
            }
            // Exceptions from ReadFile propagate to the button handler that called this method,
            // which shows them.
            Rec.ConfigRec.ReadFile(sTmpFile);
            File.Delete(sTmpFile);
        }
    }
}
