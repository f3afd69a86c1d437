/*
 * Lets the user pick which frequency tables to act on through a generated grid of check boxes,
 * then opens frmFreqTables on either the current tables or new blank ones. ShowTables loops: each
 * pass shows frmFreqTables, keeps the data it returns and acts on its exit condition, so loading a
 * file reopens the viewer on the loaded data, saving writes a file and stops, and anything else
 * stops. The check boxes feed both the viewer's fSendTbls and SelectedFileTable, which chooses the
 * table argument for file load and save. freqData is replaced by whatever the viewer returns, so a
 * later Load starts from it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GALVEFEN.Class_Utilities_Library;

namespace GALVEFEN.PCForms_R4500
{
    public partial class frmNumFreqTables : Form
    {
        /// <summary>
        /// Chooses edit or view mode; it is passed to frmFreqTables, sets the title and hides New
        /// in view mode.
        /// </summary>
        private bool fEdit;
        private tFreqData freqData;
        private tR4500Info R4500Info;
        private CheckBox[] chkTables;

        public frmNumFreqTables(bool _fEdit, tFreqData _FreqData)
        {
            InitializeComponent();
            fEdit = _fEdit;
            freqData = _FreqData;
            R4500Info = new tR4500Info(freqData.sModel);
            // One check box per table in iNumTbls, all checked at first.
            chkTables = new CheckBox[freqData.iNumTbls];
            for (int i = 0; i < chkTables.Length; i++)
            {
                chkTables[i] = new CheckBox();
                chkTables[i].AutoSize = true;
                chkTables[i].Checked = true;
                chkTables[i].ForeColor = System.Drawing.Color.Cyan;
                // Six boxes per column, columns 130 px apart; for example i = 7 falls in column 1,
                // row 1, at (150, 62).
                chkTables[i].Location = new System.Drawing.Point(20 + 130 * (i / 6), 30 + 32 * (i % 6));
                chkTables[i].Text = "Table " + Convert.ToString(i + 1);
                grpTables.Controls.Add(chkTables[i]);
            }
            // New blank tables are offered only for editing.
            cmdNew.Visible = fEdit;
            Text = (fEdit ? "Edit" : "View") + " Frequency Tables";
        }

        private void cmdLoad_Click(object sender, EventArgs e)
        {
            ShowTables(freqData);
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            frmEnterLowestFreq frmLowFreq = new frmEnterLowestFreq();
            frmLowFreq.ShowDialog();
            // 0 means the dialog was closed without OK.
            if (frmLowFreq.iLowestFreq == 0)
                return;
            frmTxType frmType = new frmTxType();
            // Pre-fills the type dialog with the lowest frequency just entered.
            frmType.txtLowFreq.Text = Convert.ToString(frmLowFreq.iLowestFreq);
            frmType.ShowDialog();
            // Blank tables start from an empty table; the entered frequency is in MHz, the
            // tables in kHz.
            tFreqData blankData = new tFreqData(freqData.Rec, tFreqData.eSource.PcFile);
            // For example 150 becomes "150000".
            blankData.strLowestFreq = Convert.ToString(frmLowFreq.iLowestFreq * 1000);
            blankData.strFreqRange = frmType.sFreqRange;
            blankData.TxType = frmType.optVariablePrd.Checked ? tFreqData.eTxType.Variable : tFreqData.eTxType.Fixed;
            // Runs after the lowest frequency, range and transmitter type have been set on
            // blankData.
            blankData.LoadBlankTables();
            ShowTables(blankData);
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 0 when every table is checked, else the first checked table (1 to 12), as
        /// LoadTablesFromFile and FileSaveFreqs take it.
        /// </summary>
        private int SelectedFileTable()
        {
            // Walking from the last box to the first leaves iFirst at the lowest checked table;
            // with 6 tables and only 3 and 5 checked it returns 3. With none checked, iFirst stays
            // 0 and 0 is returned, the same as when all are checked.
            int iFirst = 0;
            bool fAll = true;
            for (int i = chkTables.Length - 1; i >= 0; i--)
            {
                if (chkTables[i].Checked)
                    iFirst = i + 1;
                else
                    fAll = false;
            }
            return fAll ? 0 : iFirst;
        }

        /// <summary>
        /// Opens frmFreqTables and then acts on its ExitCondition, as frmFreqTables leaves loading
        /// and saving to its caller.
        /// </summary>
        private void ShowTables(tFreqData frData)
        {
            while (frData != null)
            {
                frmFreqTables frmTables = new frmFreqTables(frData, Text, fEdit);
                for (int i = 0; i < chkTables.Length; i++)
                    frmTables.fSendTbls[i] = chkTables[i].Checked;
                // Preset to Exit, so closing the viewer without choosing load or save ends the
                // loop.
                frmTables.ExitCondition = frmFreqTables.eExitCondition.Exit;
                // frmFreqTables closes itself when it cannot show the tables.
                if (frmTables.IsDisposed)
                {
                    MessageBox.Show("Error NumFreqTables 110: The frequency tables could not be shown.", tR4500Info.sStatusBox);
                    return;
                }
                frmTables.ShowDialog();
                // The next Load shows the tables as they were left.
                freqData = frData = frmTables.frData;
                try
                {
                    switch (frmTables.ExitCondition)
                    {
                        case frmFreqTables.eExitCondition.LoadFile:
                            // A cancelled dialog returns null and ends the loop; otherwise the
                            // next pass shows the loaded tables.
                            frData = LoadFile(frData);
                            break;
                        case frmFreqTables.eExitCondition.SaveFile:
                            SaveFile(frData);
                            // Saving ends the loop after the file is written or the dialog is
                            // cancelled.
                            frData = null;
                            break;
                        default:
                            frData = null;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error NumFreqTables 100: " + ex.Message, tR4500Info.sStatusBox);
                    // Any error from loading or saving ends the loop after the message.
                    frData = null;
                }
                // A form shown with ShowDialog is hidden, not disposed, on close, so each pass
                // disposes its own viewer.
                frmTables.Dispose();
            }
        }

        /// <summary>
        /// Loads a file into a new, empty tFreqData. Returns null when the dialog is cancelled.
        /// </summary>
        private tFreqData LoadFile(tFreqData frData)
        {
            OpenFileDialog OpenFileDlg = new OpenFileDialog();
            OpenFileDlg.Filter = "Frequency Table Files (*.xml;*.csv)|*.xml;*.csv|All Files (*.*)|*.*";
            OpenFileDlg.InitialDirectory = R4500Info.sFreqFolder;
            OpenFileDlg.Title = "Load Frequency Tables";
            if (OpenFileDlg.ShowDialog() != DialogResult.OK)
                return null;
            // Loads into a fresh object sharing the same Rec, so the tables just shown are left
            // untouched if the load throws.
            tFreqData fileData = new tFreqData(frData.Rec, tFreqData.eSource.PcFile);
            fileData.LoadTablesFromFile(OpenFileDlg.FileName, SelectedFileTable());
            return fileData;
        }

        private void SaveFile(tFreqData frData)
        {
            // Creates the folder if it is missing (no effect if it exists), so the dialog can open
            // there.
            Directory.CreateDirectory(R4500Info.sFreqFolder);
            SaveFileDialog SaveFileDlg = new SaveFileDialog();
            SaveFileDlg.Filter = "Frequency Table Files (*.xml)|*.xml";
            SaveFileDlg.InitialDirectory = R4500Info.sFreqFolder;
            SaveFileDlg.Title = "Save Frequency Tables";
            SaveFileDlg.AddExtension = true;
            if (SaveFileDlg.ShowDialog() == DialogResult.OK)
                frData.FileSaveFreqs(SaveFileDlg.FileName, SelectedFileTable());
        }
    }
}
