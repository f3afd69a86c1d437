/*
 * Shows and edits up to twelve frequency tables in two six-column grids: tables 1 to 6 are in grid
 * A and tables 7 to 12 are in grid B. Each column is one table, with one row per frequency slot,
 * or in the variable layout groups of four rows (a frequency row followed by rows A, B and C) that
 * insert, delete, copy and sort move as one unit. The constructor fills the grids from a
 * tFreqData, Load from Receiver reads fresh tables on a background thread and Send writes the
 * chosen tables on another, both polling Rec.MsgStatus while pumping UI messages. Save copies the
 * grids back into a new DataTable shared with Rec, and the Save, Load from File and Cancel buttons
 * record an ExitCondition before closing. Editing is allowed only when fEdit is set, and most edit
 * operations point the shared working grid dGVFreqs at their sender and loop with the shared row
 * counter iRow.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GALVEFEN.Class_Utilities_Library;

namespace GALVEFEN.PCForms_R4500
{
    // ReSharper disable once ClassNeverInstantiated.Global
    /// <inheritdoc />
    public class frmFreqTables : Form
    {
        //**************************************************
        //*
        //*  frmFreqTables.cs
        //*
        //*  This program provides access to the frequency tables of the
        //*  GALVEFEN-3/6 recorder via a PC user interface. The screen format
        //*  is a compromise to provide an inverting, split screen environment
        //*  due to the nature of required tx frequencies.
        //*
        //**************************************************

        #region Private Data Members

        public enum eExitCondition
        {
            /// <summary>
            /// Set by cmdLoadFromFile_Click just before it closes the form; no file is read in this
            /// class.
            /// </summary>
            LoadFile,
            /// <summary>
            /// Set by cmdSave_Click after it has copied the grids into frData.TblFreq and
            /// Rec.TblFreq.
            /// </summary>
            SaveFile,
            /// <summary>
            /// Set by btnCancel_Click; closing the form any other way leaves ExitCondition at its
            /// last value, which for a new form is LoadFile, the enum's zero value.
            /// </summary>
            Exit,
        }

        /// <summary>
        /// The menu and Edit button handlers treat any value other than TableA, None included, as
        /// grid B, while ContextMenu_Load treats any value other than TableB as grid A.
        /// </summary>
        public enum eTable
        {
            TableA,
            TableB,
            None
        }

        /// <summary>
        /// Re-entry guard for the receiver load and send buttons, whose wait loops call
        /// Application.DoEvents, so a second click could otherwise start a second transfer while
        /// the first is still polling.
        /// </summary>
        private bool fEventClicked;

        /// <summary>
        /// Number of rows held in TblCopiedFreqs, which Paste uses as the count of values to write;
        /// in the variable layout it is four per copied group.
        /// </summary>
        private int iCopyCnt;
        /// <summary>
        /// Width of the accepted band above iLowFreq; ProcessEntry accepts values from iLowFreq to
        /// iLowFreq + iFreqRange inclusive.
        /// </summary>
        private int iFreqRange;
        /// <summary>
        /// Column counter used by both load methods when they scan a DataTable row for non-empty
        /// cells.
        /// </summary>
        private int iIdx;
        /// <summary>
        /// Lower bound for the range check in ProcessEntry, parsed from frData in the constructor
        /// and replaced by the receiver's value after a load from the receiver.
        /// </summary>
        private int iLowFreq;
        /// <summary>
        /// Row counter shared by cmdSave_Click, cmdSend_Click, Delete, Insert, DeselectExtraColumns
        /// and sortCurrentTable; each resets it before its loop, so none of them may call another
        /// of them from inside that loop.
        /// </summary>
        private int iRow;
        /// <summary>
        /// Direction for the next sort; it flips after every sort, so repeated Sort commands
        /// alternate between ascending and descending.
        /// </summary>
        private SortOrder TblSortOrder;
        /// <summary>
        /// Edit mode flag from the constructor; when false every editing path returns early,
        /// discards the entry or makes the touched cell read-only, and the Edit button is hidden.
        /// </summary>
        public bool fEdit;

        /// <summary>
        /// One flag per table, indexed 0 to 11; cmdSend_Click sends a table only when its flag is
        /// true and its TableSizes entry is above zero. This class only reads these flags.
        /// </summary>
        public bool[] fSendTbls = new bool[12];

        /// <summary>
        /// Receiver model number copied from Rec.ConfigRec; here it only decides whether the
        /// transmitter type label is shown.
        /// </summary>
        public int iModel;

        /// <summary>
        /// Tells the caller why the form closed; each closing button sets it just before calling
        /// Close.
        /// </summary>
        public eExitCondition ExitCondition;
        /// <summary>
        /// Set to TableA by both load methods and by a mouse-up on grid A, and to TableB by a
        /// mouse-up on grid B.
        /// </summary>
        private eTable SelectedTable;

        /// <summary>
        /// Reused buffer of row values for grid A in LoadFixedFreqTbl; each row overwrites the
        /// first six entries, one per table column, before the row is added.
        /// </summary>
        private readonly string[] strRowArrayA = new[]
        { "0", "", "", "", "", "", "" };

        /// <summary>
        /// Same buffer for grid B, whose six entries come from DataTable columns 6 to 11, that is
        /// tables 7 to 12.
        /// </summary>
        private readonly string[] strRowArrayB = new[]
        { "0", "", "", "", "", "", "" };

        /// <summary>
        /// Working grid shared by the edit operations: Copy, Delete, Insert, Paste,
        /// sortCurrentTable, DeselectExtraColumns and, in edit mode, ProcessEntry point it at their
        /// sender, and the swap helpers and ContextMenu_Load read it. It is null until the first of
        /// these runs.
        /// </summary>
        private DataGridView dGVFreqs;

        /// <summary>
        /// Single-column clipboard filled by Copy and read by Paste; it is null until the first
        /// Copy, and each Copy replaces it with a new table.
        /// </summary>
        public DataTable TblCopiedFreqs;
        /// <summary>
        /// Source data for the grids, one DataTable row per grid row and one column per table; the
        /// constructor and the receiver load replace it with frData.TblFreq.
        /// </summary>
        public DataTable TblFreq = new DataTable("FreqData");
        /// <summary>
        /// Frequency data the form edits; replaced by a new instance built from Rec after a load
        /// from the receiver.
        /// </summary>
        public tFreqData frData;
        /// <summary>
        /// Receiver link that carries the status fields and runs the background read and send
        /// methods.
        /// </summary>
        public tRecComm Rec;

        /// <summary>
        /// Last mouse-up on either grid; the Edit button opens the context menu at this point, in
        /// the coordinates of whichever grid SelectedTable names.
        /// </summary>
        private MouseEventArgs meaLastMouseUp = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);

        private IContainer components;
        private Label lblLowFreq;
        private Label lblFreqRange;
        private Label lblTxType;
        private Panel panel1;
        public Button cmdSend;
        public Button cmdSave;
        public Button btnCancel;
        public Button cmdLoadFromRec;
        private ContextMenuStrip mnuContext;
        private ToolStripMenuItem toolStripMenuItemIns;
        private ToolStripMenuItem toolStripMenuItemDel;
        private ToolStripMenuItem toolStripMenuItemCopy;
        private ToolStripMenuItem pasteFrequenciesToolStripMenuItem;
        private DataGridView dgvFreqs_B;
        public Button cmdLoadFromFile;
        private DataGridView dgvFreqs_A;
        private Button btnEdit;
        private DataGridViewTextBoxColumn Tbl7;
        private DataGridViewTextBoxColumn Tbl8;
        private DataGridViewTextBoxColumn Tbl9;
        private DataGridViewTextBoxColumn Tbl10;
        private DataGridViewTextBoxColumn Tbl11;
        private DataGridViewTextBoxColumn Tbl12;
        private ToolStripMenuItem sortCurrentTableToolStripMenuItem;
        private DataGridViewTextBoxColumn Tbl1;
        private DataGridViewTextBoxColumn Tbl2;
        private DataGridViewTextBoxColumn Tbl3;
        private DataGridViewTextBoxColumn Tbl4;
        private DataGridViewTextBoxColumn Tbl5;
        private DataGridViewTextBoxColumn Tbl6;

        #endregion Private Data Members

        #region Public Routines

        /// <summary>
        /// Fills both grids before the labels are set, and a load failure closes the form. The
        /// lowest frequency and range strings are parsed with Convert.ToInt32 outside the try, so
        /// non-numeric text there throws out of the constructor.
        /// </summary>
        public frmFreqTables(tFreqData _FreqData, string strTitle, bool fUpdateMode)
        {
            InitializeComponent();

            fEdit = fUpdateMode;

            // Both load methods set this to TableA, so None remains only if the load throws before
            // that point.
            SelectedTable = eTable.None;

            fEventClicked = false;
            frData = _FreqData;
            Rec = frData.Rec;

            iModel = Rec.ConfigRec.iModel;
            // The R4500N, R4520C and R8520C do not show the transmitter type.
            if (iModel == (int)tInfo.eRecType.R4500N || iModel == (int)tInfo.eRecType.R4520C || iModel == (int)tInfo.eRecType.R8520C)
            {
                lblTxType.Visible = false;
            }

            TblFreq = frData.TblFreq;
            try
            {
                // A transmitter type string containing Fixed selects the one-row-per-frequency
                // layout; any other value selects the four-row variable layout.
                if (frData.strTxType.Contains("Fixed"))
                {
                    LoadFixedFreqTbl();
                }
                else
                {
                    LoadVariableFreqTbl();
                }
            }
            catch (Exception)
            {
                // LoadFixedFreqTbl catches its own exceptions, so this is reached from
                // LoadVariableFreqTbl or from reading strTxType.
                Close();
            }


            lblLowFreq.Text = @"Lowest Frequency - " + frData.strLowestFreq + @" kHz";
            lblFreqRange.Text = @"Frequency Range - " + frData.strFreqRange + @" kHz";
            lblTxType.Text = @"Transmitter Type - " + frData.strTxType;
            // For strLowestFreq 150 and strFreqRange 50, ProcessEntry later accepts entries from
            // 150 to 200.
            iLowFreq = Convert.ToInt32(frData.strLowestFreq);
            iFreqRange = Convert.ToInt32(frData.strFreqRange);

            Text = strTitle;

            if (fEdit)
            {
                btnEdit.Visible = true;
            }
            else
            {
                btnEdit.Visible = false;
            }

            // The first Sort after the form opens orders ascending.
            TblSortOrder = SortOrder.Ascending;
        } // End Public frmFreqTables

        /// <summary>
        /// Clears the receiver status text, then closes with Exit so the caller does nothing
        /// further.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Rec.strStatusTxt = "";
            ExitCondition = eExitCondition.Exit;
            Close();
        }//end btnCancel_Click


        private void btnEdit_Click(object sender, EventArgs e)
        {
            // ContextMenu_Load enables or disables items from the working grid's current cell
            // before the menu is shown.
            ContextMenu_Load();
            if (SelectedTable == eTable.TableA)
            {
                // Before any click the last mouse-up position is (0, 0), so the menu opens at the
                // grid's top-left corner.
                mnuContext.Show(dgvFreqs_A, new Point(meaLastMouseUp.X, meaLastMouseUp.Y));
            }
            else
            {
                mnuContext.Show(dgvFreqs_B, new Point(meaLastMouseUp.X, meaLastMouseUp.Y));
            }
        } //end btnEdit_Click


        /// <summary>
        /// In view mode the grid's current cell is made read-only; the same guard runs on
        /// double-click and mouse-down for both grids.
        /// </summary>
        private void dgvFreqs_A_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!fEdit)
            {
                dgvFreqs_A.CurrentCell.ReadOnly = true;
            }
        }//end dgvFreqs_A_CellContentClick


        private void dgvFreqs_B_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!fEdit)
            {
                dgvFreqs_B.CurrentCell.ReadOnly = true;
            }
        }//end dgvFreqs_B_CellContentClick


        private void dgvFreqs_A_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!fEdit)
            {
                dgvFreqs_A.CurrentCell.ReadOnly = true;
            }
        }//end dgvFreqs_A_CellContentDoubleClick


        private void dgvFreqs_B_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!fEdit)
            {
                dgvFreqs_B.CurrentCell.ReadOnly = true;
            }
        }//end dgvFreqs_B_CellContentDoubleClick


        /// <summary>
        /// ProcessEntry validates the committed value; the grid field is then reassigned from the
        /// working grid, which ProcessEntry set to sender in edit mode, and repainted so a cleared
        /// or replaced value shows.
        /// </summary>
        private void dgvFreqs_A_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ProcessEntry(sender);
            dgvFreqs_A = dGVFreqs;
            dgvFreqs_A.Refresh();
        }//end dgvFreqs_A_CellEndEdit


        /// <summary>
        /// Same as grid A's handler, for grid B.
        /// </summary>
        private void dgvFreqs_B_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            ProcessEntry(sender);
            dgvFreqs_B = dGVFreqs;
            dgvFreqs_B.Refresh();
        }//end dgvFreqs_B_CellEndEdit


        /// <summary>
        /// Only records the exit reason and closes; no file is read here.
        /// </summary>
        private void cmdLoadFromFile_Click(object sender, EventArgs e)
        {
            ExitCondition = eExitCondition.LoadFile; //end   cmdLoadFromFile_Click
            Close();
        }

        /// <summary>
        /// Reads all tables from the receiver on a background thread, then rebuilds frData, the
        /// range limits, the labels and the grids from what Rec now holds.
        /// </summary>
        private void cmdLoadFromRec_Click(object sender, EventArgs e)
        {
            string strErrTxt;

            // A click arriving while a read is in progress, possible because the wait loop pumps
            // messages, pauses 100 ms and is ignored.
            if (fEventClicked)
            {
                Thread.Sleep(100);
                return;
            }

            fEventClicked = true;

            // Reset before the thread starts so a FreqTableComplete or Fail left from an earlier
            // transfer cannot end the wait at once.
            Rec.MsgStatus = tRecComm.eMsgStatus.Idle;
            // The tables are read into an empty table, so no rows from an earlier read remain.
            Rec.TblFreq.Clear();
            // The read runs on its own thread while this handler polls Rec.MsgStatus every 50 ms,
            // calling DoEvents so the form keeps painting and handling input.
            Thread thrdDownload = new Thread(Rec.GetFreqTables);
            thrdDownload.Start();

            // The wait ends only when the status becomes FreqTableComplete or Fail; whether the
            // reading thread is still alive is not checked here.
            while (Rec.MsgStatus is not tRecComm.eMsgStatus.FreqTableComplete and not tRecComm.eMsgStatus.Fail)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }

            Rec.MsgStatus = tRecComm.eMsgStatus.Idle;

            // A non-empty ErrorMessage means the read failed; the grids keep what they had, and
            // the guard is released so the button works again.
            if ((strErrTxt = Rec.ErrorMessage()) != "")
            {
                strErrTxt += @"      *** Frequency Retrieve Aborted! ***";
                MessageBox.Show(strErrTxt, @"GALVEFENWinRec Status Box");
                fEventClicked = false;
                return;
            }
            // Update application data fields and labels
            lblLowFreq.Text = @"Lowest Frequency - " + Convert.ToString(Rec.iLowestFreq) + @" kHz";
            lblFreqRange.Text = @"Frequency Range - " + Convert.ToString(Rec.iFreqRange) + @" kHz";

            // A fresh tFreqData built from the receiver replaces the one passed to the
            // constructor, so later saves and sends use the receiver's tables.
            frData = new tFreqData(Rec, tFreqData.eSource.Receiver);

            // Load data into screen and freq structures
            frData.strFreqRange = Convert.ToString(Rec.iFreqRange);
            frData.strLowestFreq = Convert.ToString(Rec.iLowestFreq);
            // The range check in ProcessEntry uses the receiver's values from now on.
            iLowFreq = Rec.iLowestFreq;
            iFreqRange = Rec.iFreqRange;
            TblFreq = frData.TblFreq;

            try
            {
                // iTxType 1 means variable and any other value loads the fixed layout;
                // cmdSend_Click maps back the same way, 0 for fixed and 1 for variable.
                if (Rec.iTxType == 1)
                {
                    frData.strTxType = "Variable";
                    frData.TxType = tFreqData.eTxType.Variable;
                    LoadVariableFreqTbl();
                }
                else
                {
                    frData.strTxType = "Fixed";
                    frData.TxType = tFreqData.eTxType.Fixed;
                    LoadFixedFreqTbl();
                }
            }
            catch (Exception)
            {
                Close();
            }

            // Released also when a load threw and Close was called.
            fEventClicked = false;
        } //end cmdLoadFromRec_Click


        /// <summary>
        /// Copies every grid cell into a new DataTable so the caller can write it out after the
        /// form closes.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            int iCnt = 0;
            //**************************************************
            //*  cmdSave_Click
            //*
            //*  This procedure sets everything up and then exits so it can be
            //*  determined in frmMain whether or not to save file.
            //**************************************************

            if (frData.TxType == tFreqData.eTxType.Variable)
            {
                // Variable tables copy ciVarFreqTblSz grid rows and fixed tables ciNumFreq rows;
                // grid rows past that count are not saved.
                iCnt = frData.ciVarFreqTblSz;
                frData.TxType = tFreqData.eTxType.Variable;
            }
            else
            {
                iCnt = frData.ciNumFreq;
            }
            // A new DataTable replaces frData.TblFreq, so rows from earlier data never survive a
            // save; columns Table1 to Table12 match table indexes 0 to 11.
            frData.TblFreq = new DataTable("FreqData");
            frData.TblFreq.Columns.Add(new DataColumn("Table1", typeof(string)));
            frData.TblFreq.Columns.Add(new DataColumn("Table2", typeof(string)));
            frData.TblFreq.Columns.Add(new DataColumn("Table3", typeof(string)));
            frData.TblFreq.Columns.Add(new DataColumn("Table4", typeof(string)));
            frData.TblFreq.Columns.Add(new DataColumn("Table5", typeof(string)));
            frData.TblFreq.Columns.Add(new DataColumn("Table6", typeof(string)));
            frData.TblFreq.Columns.Add(new DataColumn("Table7", typeof(string)));
            frData.TblFreq.Columns.Add(new DataColumn("Table8", typeof(string)));
            frData.TblFreq.Columns.Add(new DataColumn("Table9", typeof(string)));
            frData.TblFreq.Columns.Add(new DataColumn("Table10", typeof(string)));
            frData.TblFreq.Columns.Add(new DataColumn("Table11", typeof(string)));
            frData.TblFreq.Columns.Add(new DataColumn("Table12", typeof(string)));

            // Tables 0 to 5 come from grid A columns 0 to 5 and tables 6 to 11 from grid B columns
            // 0 to 5; for iTbl 7 the value is read from grid B column 1 and stored in column
            // Table8.
            for (int iTbl = 0; iTbl < frData.iNumTbls; iTbl++)
            {
                iRow = 0;
                while (iRow < iCnt)
                {
                    if (iTbl < 6)
                    {
                        // Only non-empty cells are written. One DataTable row is appended when
                        // Rows.Count is not above iRow, and cells never written stay DBNull, which
                        // the load methods show as empty.
                        if ((string)dgvFreqs_A.Rows[iRow].Cells[iTbl].Value != "")
                        {
                            if (frData.TblFreq.Rows.Count <= iRow)
                            {
                                frData.TblFreq.Rows.Add(frData.TblFreq.NewRow());
                            }
                            frData.TblFreq.Rows[iRow][iTbl] = (string)dgvFreqs_A.Rows[iRow].Cells[iTbl].Value;
                        }
                    }
                    else
                    {
                        if ((string)dgvFreqs_B.Rows[iRow].Cells[iTbl - 6].Value != "")
                        {
                            if (frData.TblFreq.Rows.Count <= iRow)
                            {
                                frData.TblFreq.Rows.Add(frData.TblFreq.NewRow());
                            }
                            frData.TblFreq.Rows[iRow][iTbl] = (string)dgvFreqs_B.Rows[iRow].Cells[iTbl - 6].Value;
                        }
                    }
                    iRow += 1;
                }
            }

            // Rec gets the same DataTable instance as frData, so a later change made through
            // either reference is seen by both.
            Rec.TblFreq = frData.TblFreq;

            ExitCondition = eExitCondition.SaveFile;
            Close();
        } //end cmdSave_Click


        /// <summary>
        /// Sends each chosen table to the receiver in index order, one background thread per table,
        /// and waits for each before starting the next.
        /// </summary>
        private void cmdSend_Click(object sender, EventArgs e)
        {
            int iTbl;
            int iFreqCnt = 0;
            int[] iFreqTable = new int[300];
            string strErrTxt;

            // Ignores a click that arrives while a send is still polling.
            if (fEventClicked)
            {
                return;
            }

            fEventClicked = true;

            for (iTbl = 0; iTbl < frData.iNumTbls; iTbl++)
            {
                // A table is sent only if a load found at least one value in it, so TableSizes is
                // above zero, and its fSendTbls flag is set.
                if (frData.TableSizes[iTbl] > 0 && fSendTbls[iTbl])
                {
                    // Each table starts from a fresh 300-entry array; grid row n goes to entry n,
                    // so empty rows leave 0 in their slot.
                    iFreqTable = new int[300];
                    iFreqCnt = 0;

                    iRow = 0;
                    while (iRow < frData.iNumFreq)
                    {
                        if (iTbl < 6)
                        {
                            if ((string)dgvFreqs_A.Rows[iRow].Cells[iTbl].Value != "")
                            {
                                // iFreqCnt cannot exceed iRow here because it rises at most once
                                // per row, so this test always passes and iFreqCnt counts
                                // non-empty cells: rows 0 and 2 filled with row 1 empty give
                                // iFreqCnt 2 and entries v0, 0, v2.
                                if (iFreqCnt <= iRow)
                                {
                                    iFreqCnt++;
                                }

                                iFreqTable[iRow] = Convert.ToInt32(dgvFreqs_A.Rows[iRow].Cells[iTbl].Value);
                            }
                        }
                        else
                        {
                            if ((string)dgvFreqs_B.Rows[iRow].Cells[iTbl - 6].Value != "")
                            {
                                if (iFreqCnt <= iRow)
                                {
                                    iFreqCnt++;
                                }

                                iFreqTable[iRow] = Convert.ToInt32(dgvFreqs_B.Rows[iRow].Cells[iTbl - 6].Value);
                            }
                        }

                        iRow += 1;
                        //end iRow = 0 to iNumFreq - 1
                    }

                    // Table numbers go to the receiver 1-based, so index 0 is sent as table 1.
                    Rec.iFreqTableNum = iTbl + 1;
                    Rec.iFreqCnt = iFreqCnt;
                    // A strTxType containing neither word leaves Rec.iTxType at its previous
                    // value.
                    if (frData.strTxType.Contains("Fixed"))
                    {
                        Rec.iTxType = 0;
                        frData.TxType = tFreqData.eTxType.Fixed;
                    }
                    else if (frData.strTxType.Contains("Variable"))
                    {
                        Rec.iTxType = 1;
                        frData.TxType = tFreqData.eTxType.Variable;
                    }
                    Rec.iFreqTable = iFreqTable;

                    //Send Frequency table info to recorder.
                    Thread thrdFreqSend = new Thread(Rec.SendFreqTable);
                    thrdFreqSend.Start();

                    // Waits for the send thread to report Done, or to end on an error, while keeping
                    // the form responsive.
                    while (Rec.MsgStatus != tRecComm.eMsgStatus.FreqTableComplete && thrdFreqSend.IsAlive)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }

                    // NA replaces the completion status before the error check, so a
                    // FreqTableComplete from this table cannot end the next table's wait at once.
                    Rec.MsgStatus = tRecComm.eMsgStatus.NA;

                    // An error stops the whole send: later tables are not sent, and the status
                    // texts and the guard are reset before returning.
                    if ((strErrTxt = Rec.ErrorMessage()) != "")
                    {
                        strErrTxt += @"      *** Frequency Send Aborted! ***";
                        MessageBox.Show(strErrTxt, @"GALVEFENWinRec Status Box");
                        Rec.MsgStatus = tRecComm.eMsgStatus.Idle;
                        Rec.strStatusTxt = "";
                        Rec.strErrTxt = "";
                        Rec.strCntTxt = "";
                        Rec.strStatusTxt = "";
                        Rec.strErrTxt = "";
                        fEventClicked = false;
                        return;
                    }
                    // Spins without sleeping while the send thread's state is Running before
                    // moving on to the next table.
                    while (thrdFreqSend.ThreadState == System.Threading.ThreadState.Running)
                    {
                        // wait for the send thread to finish.
                    }
                }
            }

            // This confirmation follows the loop, so it also shows when no table met the send
            // test.
            MessageBox.Show(@"Frequencies have been sent.", @"GALVEFENWinRec Status Box");
            Rec.strStatusTxt = @"   Frequencies have been sent.   ";
            Rec.strCntTxt = "";
            Rec.MsgStatus = tRecComm.eMsgStatus.Idle;
            Rec.strStatusTxt = "";
            Rec.strErrTxt = "";

            fEventClicked = false;
        } //end cmdSend_Click


        /// <summary>
        /// Only grid A subscribes to CurrentCellChanged; in view mode moving to another cell
        /// cancels any edit in progress.
        /// </summary>
        private void dgvFreqs_A_CurrentCellChanged(object sender, EventArgs e)
        {
            // We want this for our validation queries.
            if (!fEdit)
            {
                dgvFreqs_A.CancelEdit();
            }
        }


        /// <summary>
        /// In edit mode Delete removes the entry at the first selected row of the current column
        /// and shifts later entries up, and Insert opens a blank entry at the current row and
        /// shifts entries down; the grid field is then reassigned from the working grid these calls
        /// set.
        /// </summary>
        private void dgvFreqs_A_KeyUp(object sender, KeyEventArgs e)
        {
            if (!fEdit)
            {
                return;
            }

            if (e.KeyCode == Keys.Delete)
            {
                Delete(sender);
                dgvFreqs_A = dGVFreqs;
            }

            if (e.KeyCode == Keys.Insert)
            {
                Insert(sender);
                dgvFreqs_A = dGVFreqs;
            }

            dgvFreqs_A.Refresh();
        }

        /// <summary>
        /// Same as grid A's handler; grid B is also repainted between the two key checks.
        /// </summary>
        private void dgvFreqs_B_KeyUp(object sender, KeyEventArgs e)
        {
            if (!fEdit)
            {
                return;
            }

            if (e.KeyCode == Keys.Delete)
            {
                Delete(sender);
                dgvFreqs_B = dGVFreqs;
            }

            dgvFreqs_B.Refresh();

            if (e.KeyCode == Keys.Insert)
            {
                Insert(sender);
                dgvFreqs_B = dGVFreqs;
            }

            dgvFreqs_B.Refresh();
        }

        /// <summary>
        /// In view mode the current cell at the time of the press is made read-only.
        /// </summary>
        private void dgvFreqs_A_MouseDown(object sender, MouseEventArgs e)
        {
            //stop the typing into the cell. may need for download prompt.
            if (!fEdit)
            {
                dgvFreqs_A.CurrentCell.ReadOnly = true;
            }
        }

        private void dgvFreqs_B_MouseDown(object sender, MouseEventArgs e)
        {
            //stop the typing into the cell. may need for download prompt.
            if (!fEdit)
            {
                dgvFreqs_B.CurrentCell.ReadOnly = true;
            }
        }


        /// <summary>
        /// Each mouse-up records the position for the Edit button, limits the selection to the
        /// current column and marks grid A as the target for menu commands; a right-click in edit
        /// mode then opens the menu at the pointer.
        /// </summary>
        private void dgvFreqs_A_MouseUp(object sender, MouseEventArgs e)
        {
            meaLastMouseUp = e;
            // Also points the working grid at this grid, which ContextMenu_Load reads next.
            DeselectExtraColumns(sender);
            SelectedTable = eTable.TableA;
            if (e.Button == MouseButtons.Right && fEdit)
            {
                ContextMenu_Load();
                mnuContext.Show(dgvFreqs_A, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Same as grid A's handler, marking grid B as the target.
        /// </summary>
        private void dgvFreqs_B_MouseUp(object sender, MouseEventArgs e)
        {
            meaLastMouseUp = e;
            DeselectExtraColumns(sender);
            SelectedTable = eTable.TableB;
            if (e.Button == MouseButtons.Right && fEdit)
            {
                ContextMenu_Load();
                mnuContext.Show(dgvFreqs_B, new Point(e.X, e.Y));
            }
        }


        /// <summary>
        /// Thread priority is raised only while the row header is painted and set back to Normal
        /// afterwards.
        /// </summary>
        private void dgvFreqs_A_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
            // The variable painter may widen both grids' row headers; the fixed painter widens
            // only this grid's.
            if (frData.TxType == tFreqData.eTxType.Variable)
            {
                PaintRows4Variable(e);
            }
            else
            {
                PaintRows4FixedA(e);
            }
            Thread.CurrentThread.Priority = ThreadPriority.Normal;
        }

        private void dgvFreqs_B_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
            if (frData.TxType == tFreqData.eTxType.Variable)
            {
                PaintRows4Variable(e);
            }
            else
            {
                PaintRows4FixedB(e);
            }
            Thread.CurrentThread.Priority = ThreadPriority.Normal;
        }

        /// <summary>
        /// Draws the row index into the row header, padded to at least two digits: row 7 shows as
        /// 07 and row 123 as 123. The header width grows to the text width plus 20 pixels but never
        /// shrinks, and the text starts 15 pixels from the row's left edge, centred vertically.
        /// </summary>
        private void PaintRows4FixedA(DataGridViewRowPostPaintEventArgs e)
        {
            Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
            string strIndex = e.RowIndex.ToString();
            while (strIndex.Length < 2)
            {
                strIndex = "0" + strIndex;
            }

            SizeF MeasureString = e.Graphics.MeasureString(strIndex, Font);
            if (dgvFreqs_A.RowHeadersWidth < (int)(MeasureString.Width + 20))
            {
                dgvFreqs_A.RowHeadersWidth = (int)(MeasureString.Width + 20);
            }
            Brush brush = Brushes.Black;
            e.Graphics.DrawString(strIndex, Font, brush, e.RowBounds.Location.X + 15,
                e.RowBounds.Location.Y + (e.RowBounds.Height - MeasureString.Height) / 2);
            Thread.CurrentThread.Priority = ThreadPriority.Normal;
        } //end PaintRows4FixedA


        /// <summary>
        /// Same drawing as PaintRows4FixedA, for grid B.
        /// </summary>
        private void PaintRows4FixedB(DataGridViewRowPostPaintEventArgs e)
        {
            string strIndex = e.RowIndex.ToString();
            Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
            while (strIndex.Length < 2)
            {
                strIndex = "0" + strIndex;
            }

            SizeF MeasureString = e.Graphics.MeasureString(strIndex, Font);
            if (dgvFreqs_B.RowHeadersWidth < (int)(MeasureString.Width + 20))
            {
                dgvFreqs_B.RowHeadersWidth = (int)(MeasureString.Width + 20);
            }
            Brush brush = Brushes.Black;
            e.Graphics.DrawString(strIndex, Font, brush, e.RowBounds.Location.X + 15,
                e.RowBounds.Location.Y + (e.RowBounds.Height - MeasureString.Height) / 2);
            Thread.CurrentThread.Priority = ThreadPriority.Normal;
        } //end PaintRows4FixedB

        /// <summary>
        /// Labels each group of four rows: the first row shows its group number and the next three
        /// show A, B and C. The group number is zero-padded to one digit fewer than each grid's
        /// RowCount has; with 200 rows, row 20 is group 5 and shows 05.
        /// </summary>
        private void PaintRows4Variable(DataGridViewRowPostPaintEventArgs e)
        {
            int iIdx;
            string strIndex = e.RowIndex.ToString();
            Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;

            // The locals iRow and iIdx hide the fields of the same names, so painting cannot
            // disturb a loop running in another method.
            int iRow = e.RowIndex;
            if (iRow % 4 == 0)
            {
                iIdx = iRow / 4;
                strIndex = iIdx.ToString();
                while (strIndex.Length < dgvFreqs_A.RowCount.ToString().Length - 1)
                {
                    strIndex = "0" + strIndex;
                }

                while (strIndex.Length < dgvFreqs_B.RowCount.ToString().Length - 1)
                {
                    strIndex = "0" + strIndex;
                }
            }
            else if (iRow % 4 == 1)
            {
                // The leading spaces indent the letters relative to the group numbers.
                strIndex = "        A";
            }
            else if (iRow % 4 == 2)
            {
                strIndex = "        B";
            }
            else if (iRow % 4 == 3)
            {
                strIndex = "        C";
            }

            // Both grids show the same labels, so both header widths are grown to fit this text.
            SizeF MeasureString = e.Graphics.MeasureString(strIndex, Font);
            if (dgvFreqs_A.RowHeadersWidth < (int)(MeasureString.Width + 20))
            {
                dgvFreqs_A.RowHeadersWidth = (int)(MeasureString.Width + 20);
            }

            if (dgvFreqs_B.RowHeadersWidth < (int)(MeasureString.Width + 20))
            {
                dgvFreqs_B.RowHeadersWidth = (int)(MeasureString.Width + 20);
            }

            Brush brush = Brushes.Black;
            e.Graphics.DrawString(strIndex, Font, brush, e.RowBounds.Location.X + 15,
            e.RowBounds.Location.Y + (e.RowBounds.Height - MeasureString.Height) / 2);
            Thread.CurrentThread.Priority = ThreadPriority.Normal;
        }

        #endregion Public Routines

        #region Private Routines

        /// <summary>
        /// Copy fills TblCopiedFreqs from the chosen grid; nothing is put on the system clipboard.
        /// </summary>
        private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
        {
            if (SelectedTable == eTable.TableA)
            {
                Copy(dgvFreqs_A);
            }
            else
            {
                Copy(dgvFreqs_B);
            }
        }

        /// <summary>
        /// Copies the selection, then calls Delete once per selected cell. Each call works at the
        /// first selected row of the current column, so n selected fixed-layout cells starting at
        /// row r remove rows r to r + n - 1.
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int i;

            if (SelectedTable == eTable.TableA)
            {
                i = dgvFreqs_A.SelectedCells.Count;
                Copy(dgvFreqs_A);
                while (i-- > 0)
                {
                    Delete(dgvFreqs_A);
                }
            }
            else
            {
                i = dgvFreqs_B.SelectedCells.Count;
                Copy(dgvFreqs_B);
                while (i-- > 0)
                {
                    Delete(dgvFreqs_B);
                }
            }
        }

        /// <summary>
        /// Same repeated Delete as the cut handler, without copying first.
        /// </summary>
        private void toolStripMenuItemDel_Click(object sender, EventArgs e)
        {
            int i;

            if (SelectedTable == eTable.TableA)
            {
                i = dgvFreqs_A.SelectedCells.Count;
                while (i-- > 0)
                {
                    Delete(dgvFreqs_A);
                }
            }
            else
            {
                i = dgvFreqs_B.SelectedCells.Count;
                while (i-- > 0)
                {
                    Delete(dgvFreqs_B);
                }
            }
        }

        /// <summary>
        /// Calls Insert once per selected cell, each at the current cell, so three selected
        /// fixed-layout cells open three blank entries at the current row.
        /// </summary>
        private void toolStripMenuItemIns_Click(object sender, EventArgs e)
        {
            int i;

            if (SelectedTable == eTable.TableA)
            {
                i = dgvFreqs_A.SelectedCells.Count;
                while (i-- > 0)
                {
                    Insert(dgvFreqs_A);
                }
            }
            else
            {
                i = dgvFreqs_B.SelectedCells.Count;
                while (i-- > 0)
                {
                    Insert(dgvFreqs_B);
                }
            }
        }

        /// <summary>
        /// Paste overwrites cells in the chosen grid starting at its current cell.
        /// </summary>
        private void pasteFrequenciesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedTable == eTable.TableA)
            {
                Paste(dgvFreqs_A);
            }
            else
            {
                Paste(dgvFreqs_B);
            }
        }

        /// <summary>
        /// Sorts only the current column of the chosen grid.
        /// </summary>
        private void sortCurrentTableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedTable == eTable.TableA)
            {
                sortCurrentTable(dgvFreqs_A);
            }
            else
            {
                sortCurrentTable(dgvFreqs_B);
            }
        }

        /// <summary>
        /// In edit mode resets Insert and Delete to enabled, then disables both when the variable
        /// layout's current cell is not on a group's first row. Item indexes follow the order in
        /// InitializeComponent: 0 Insert, 1 Delete, 2 Copy, 3 Paste, 4 Sort.
        /// </summary>
        private void ContextMenu_Load()
        {
            if (!fEdit)
            {
                return;
            }

            mnuContext.Items[0].Enabled = true;
            mnuContext.Items[1].Enabled = true;
            mnuContext.Items[2].Text = "Copy";
            mnuContext.Items[3].Text = "Paste";

            // When nothing has set the working grid yet, it is chosen from SelectedTable, with
            // anything other than TableB meaning grid A.
            if (dGVFreqs == null)
            {
                if (SelectedTable == eTable.TableB)
                {
                    dGVFreqs = dgvFreqs_B;
                }
                else
                {
                    dGVFreqs = dgvFreqs_A;
                }
            }
            if (frData.TxType == tFreqData.eTxType.Variable && dGVFreqs.CurrentCell.RowIndex % 4 != 0)
            {
                mnuContext.Items[0].Enabled = false;
                mnuContext.Items[1].Enabled = false;
                mnuContext.Items[2].Text = ("Copy");
                mnuContext.Items[3].Text = ("Paste");
            }
        }

        /// <summary>
        /// Collects the selected cells of the current column into a new single-column
        /// TblCopiedFreqs and records their count in iCopyCnt.
        /// </summary>
        private void Copy(object sender)
        {
            if (!fEdit)
            {
                return;
            }

            dGVFreqs = new DataGridView();
            dGVFreqs = (DataGridView)sender;
            int iRow;
            int iCol = dGVFreqs.CurrentCell.ColumnIndex;
            int iRowIdx = dGVFreqs.CurrentCell.RowIndex;
            iCopyCnt = 0;
            TblCopiedFreqs = new DataTable("FreqData");
            TblCopiedFreqs.Columns.Add(new DataColumn("Table", typeof(string)));
            // In the variable layout only a current cell on a group's first row copies anything,
            // and each selected group start adds its four values, so two selected groups give
            // iCopyCnt 8. Otherwise the table stays empty, iCopyCnt is 0 and a later Paste writes
            // nothing.
            if (frData.TxType == tFreqData.eTxType.Variable)
            {
                if (iRowIdx % 4 == 0)
                {
                    iRow = 0;
                    while (iRow < frData.iNumVarRows)
                    {
                        if (dGVFreqs.Rows[iRow].Cells[iCol].Selected)
                        {
                            TblCopiedFreqs.Rows.Add(TblCopiedFreqs.NewRow());
                            TblCopiedFreqs.Rows.Add(TblCopiedFreqs.NewRow());
                            TblCopiedFreqs.Rows.Add(TblCopiedFreqs.NewRow());
                            TblCopiedFreqs.Rows.Add(TblCopiedFreqs.NewRow());
                            TblCopiedFreqs.Rows[iCopyCnt++][0] = (string)dGVFreqs.Rows[iRow].Cells[iCol].Value;
                            TblCopiedFreqs.Rows[iCopyCnt++][0] = (string)dGVFreqs.Rows[iRow + 1].Cells[iCol].Value;
                            TblCopiedFreqs.Rows[iCopyCnt++][0] = (string)dGVFreqs.Rows[iRow + 2].Cells[iCol].Value;
                            TblCopiedFreqs.Rows[iCopyCnt++][0] = (string)dGVFreqs.Rows[iRow + 3].Cells[iCol].Value;
                        }
                        iRow += 4;
                    }
                }
            }
            else
            {
                // Every selected cell in the current column is copied in row order, adjacent or
                // not; selected rows 2, 3 and 7 give three values.
                iRow = 0;
                while (iRow < frData.iNumFreq)
                {
                    if (dGVFreqs.Rows[iRow].Cells[iCol].Selected)
                    {
                        TblCopiedFreqs.Rows.Add(TblCopiedFreqs.NewRow());
                        TblCopiedFreqs.Rows[iCopyCnt][0] = (string)dGVFreqs.Rows[iRow].Cells[iCol].Value;
                        iCopyCnt += 1;
                    }
                    iRow += 1;
                }
            }
        }


        /// <summary>
        /// Removes one entry from the current column at the first selected row and shifts
        /// everything below it up by one row, or by one four-row group in the variable layout.
        /// </summary>
        private void Delete(object sender)
        {
            if (!fEdit)
            {
                return;
            }

            dGVFreqs = new DataGridView();
            dGVFreqs = (DataGridView)sender;

            int iCol = dGVFreqs.CurrentCell.ColumnIndex;

            // First find the first selected column.
            iRow = 0;
            int iFirstSelected = 0;
            // If nothing in the column is selected, iFirstSelected stays 0 and row 0 is the one
            // removed.
            while (iRow < frData.iNumFreq)
            {
                if (dGVFreqs.Rows[iRow].Cells[iCol].Selected)
                {
                    iFirstSelected = iRow;
                    iRow = frData.iNumFreq;
                }
                else
                {
                    iRow += 1;
                }
            }
            string strTemp;

            // In the variable layout nothing changes unless the first selected row starts a group.
            if (frData.TxType == tFreqData.eTxType.Variable)
            {
                if (iFirstSelected % 4 == 0)
                {
                    iRow = iFirstSelected;
                    while (iRow < frData.iNumVarRows)
                    {
                        string strB;
                        string strC;
                        string strD;
                        // Each group takes the next group's four values; the last group has no
                        // successor and is blanked.
                        if (iRow < frData.iNumVarRows - 4)
                        {
                            strTemp = (string)dGVFreqs.Rows[iRow + 4].Cells[iCol].Value;
                            strB = (string)dGVFreqs.Rows[iRow + 5].Cells[iCol].Value;
                            strC = (string)dGVFreqs.Rows[iRow + 6].Cells[iCol].Value;
                            strD = (string)dGVFreqs.Rows[iRow + 7].Cells[iCol].Value;
                        }
                        else
                        {
                            strTemp = "";
                            strB = "";
                            strC = "";
                            strD = "";
                        }

                        dGVFreqs.Rows[iRow].Cells[iCol].Value = strTemp;
                        dGVFreqs.Rows[iRow + 1].Cells[iCol].Value = strB;
                        dGVFreqs.Rows[iRow + 2].Cells[iCol].Value = strC;
                        dGVFreqs.Rows[iRow + 3].Cells[iCol].Value = strD;
                        iRow += 4;
                    }
                }
            }
            else
            {
                iRow = iFirstSelected;
                while (iRow < frData.iNumFreq)
                {
                    // Rows up to 48 take the value of the row below and rows from 49 on are set
                    // empty. With 10, 20, 30, 40 in rows 0 to 3 and row 1 selected, rows 0 to 3
                    // become 10, 30, 40 and whatever row 4 held.
                    if (iRow < 49)
                    {
                        strTemp = (string)dGVFreqs.Rows[iRow + 1].Cells[iCol].Value;
                    }
                    else
                    {
                        strTemp = "";
                    }

                    dGVFreqs.Rows[iRow].Cells[iCol].Value = strTemp;

                    iRow += 1;
                }
            }
        }


        /// <summary>
        /// Points the working grid at sender and clears the selection in every column from 0 to
        /// iNumTbls / 2 - 1 except the current cell's, which is columns 0 to 5 when iNumTbls is 12.
        /// The selection then matches the single column that Copy, Delete and the SelectedCells
        /// counts in the menu handlers work on.
        /// </summary>
        private void DeselectExtraColumns(object sender)
        {
            dGVFreqs = new DataGridView();
            dGVFreqs = (DataGridView)sender;
            int iActiveTable = dGVFreqs.CurrentCell.ColumnIndex;
            for (int i = 0; i < frData.iNumTbls / 2; i++)
            {
                if (i != iActiveTable)
                {
                    iRow = 0;
                    while (iRow < dGVFreqs.Rows.Count)
                    {
                        dGVFreqs.Rows[iRow].Cells[i].Selected = false;
                        iRow += 1;
                    }
                }
            }
        }

        /// <summary>
        /// Opens a blank entry at the current cell and moves each later entry down one row, or one
        /// four-row group in the variable layout; the last entry falls off the end.
        /// </summary>
        private void Insert(object sender)
        {
            string strTemp, strTemp1;

            if (!fEdit)
            {
                return;
            }

            dGVFreqs = new DataGridView();
            dGVFreqs = (DataGridView)sender;

            int iCol = dGVFreqs.CurrentCell.ColumnIndex;
            int iRowIdx = dGVFreqs.CurrentCell.RowIndex;

            if (frData.TxType == tFreqData.eTxType.Variable)
            {
                // Only a current cell on a group's first row inserts. Its group is saved and
                // blanked, and each later group receives the values of the group above it, carried
                // in strTemp, strA, strC and strE.
                if (iRowIdx % 4 == 0)
                {
                    strTemp = (string)dGVFreqs.Rows[iRowIdx].Cells[iCol].Value;
                    dGVFreqs.Rows[iRowIdx].Cells[iCol].Value = "";
                    string strA = (string)dGVFreqs.Rows[iRowIdx + 1].Cells[iCol].Value;
                    dGVFreqs.Rows[iRowIdx + 1].Cells[iCol].Value = "";
                    string strB;
                    string strC = (string)dGVFreqs.Rows[iRowIdx + 2].Cells[iCol].Value;
                    dGVFreqs.Rows[iRowIdx + 2].Cells[iCol].Value = "";
                    string strD;
                    string strE = (string)dGVFreqs.Rows[iRowIdx + 3].Cells[iCol].Value;
                    dGVFreqs.Rows[iRowIdx + 3].Cells[iCol].Value = "";
                    iRow = iRowIdx + 4;
                    while (iRow < frData.iNumVarRows)
                    {
                        string strF;
                        if (iRow < frData.iNumVarRows - 3)
                        {
                            strTemp1 = (string)dGVFreqs.Rows[iRow].Cells[iCol].Value;
                            strB = (string)dGVFreqs.Rows[iRow + 1].Cells[iCol].Value;
                            strD = (string)dGVFreqs.Rows[iRow + 2].Cells[iCol].Value;
                            strF = (string)dGVFreqs.Rows[iRow + 3].Cells[iCol].Value;
                        }
                        else
                        {
                            strTemp1 = "";
                            strB = "";
                            strD = "";
                            strF = "";
                        }

                        dGVFreqs.Rows[iRow].Cells[iCol].Value = strTemp;
                        dGVFreqs.Rows[iRow + 1].Cells[iCol].Value = strA;
                        dGVFreqs.Rows[iRow + 2].Cells[iCol].Value = strC;
                        dGVFreqs.Rows[iRow + 3].Cells[iCol].Value = strE;

                        strTemp = strTemp1;
                        strA = strB;
                        strC = strD;
                        strE = strF;
                        iRow += 4;
                    }
                }
            }
            else
            {
                // The current value is blanked and carried down one row at a time; from row 49 on
                // the carried value is empty. With 30 and 40 in rows 2 and 3 and row 2 current,
                // rows 2 to 4 become empty, 30, 40.
                strTemp = (string)dGVFreqs.Rows[iRowIdx].Cells[iCol].Value;
                dGVFreqs.Rows[iRowIdx].Cells[iCol].Value = "";
                iRow = iRowIdx + 1;
                while (iRow < frData.iNumFreq)
                {
                    strTemp1 = (string)dGVFreqs.Rows[iRow].Cells[iCol].Value;
                    dGVFreqs.Rows[iRow].Cells[iCol].Value = strTemp;
                    if (iRow < 49)
                    {
                        strTemp = strTemp1;
                    }
                    else
                    {
                        strTemp = "";
                    }

                    iRow += 1;
                }
            }
        }


        /// <summary>
        /// Rebuilds both grids from TblFreq in the fixed layout and records in frData.TableSizes
        /// how many rows each table uses.
        /// </summary>
        private void LoadFixedFreqTbl()
        {
            // Any exception ends the load without a message, leaving the rows added so far.
            try
            {
                SelectedTable = eTable.TableA;
                // A reload replaces the rows instead of adding to them.
                dgvFreqs_A.Rows.Clear();
                dgvFreqs_B.Rows.Clear();

                // One grid row is added per frequency slot, iNumFreq in all; slots beyond the
                // DataTable's rows are filled with empty strings.
                for (int iRow = 0; iRow < frData.iNumFreq; iRow++)
                {
                    if (iRow < TblFreq.Rows.Count)
                    {
                        // String interpolation turns DBNull into an empty string, so missing
                        // values show as empty cells.
                        strRowArrayA[0] = $"{TblFreq.Rows[iRow][0]}";
                        strRowArrayA[1] = $"{TblFreq.Rows[iRow][1]}";
                        strRowArrayA[2] = $"{TblFreq.Rows[iRow][2]}";
                        strRowArrayA[3] = $"{TblFreq.Rows[iRow][3]}";
                        strRowArrayA[4] = $"{TblFreq.Rows[iRow][4]}";
                        strRowArrayA[5] = $"{TblFreq.Rows[iRow][5]}";
                        strRowArrayB[0] = $"{TblFreq.Rows[iRow][6]}";
                        strRowArrayB[1] = $"{TblFreq.Rows[iRow][7]}";
                        strRowArrayB[2] = $"{TblFreq.Rows[iRow][8]}";
                        strRowArrayB[3] = $"{TblFreq.Rows[iRow][9]}";
                        strRowArrayB[4] = $"{TblFreq.Rows[iRow][10]}";
                        strRowArrayB[5] = $"{TblFreq.Rows[iRow][11]}";
                        // TableSizes[n] ends as one more than the last DataTable row with a
                        // non-DBNull value in column n, so values in rows 0 to 4 with row 2
                        // missing still give 5. Entries for columns with no values are not written
                        // here.
                        iIdx = 0;
                        while (iIdx < 12)
                        {
                            if (!DBNull.Value.Equals(TblFreq.Rows[iRow][iIdx]))
                            {
                                frData.TableSizes[iIdx] = iRow + 1;
                            }
                            iIdx += 1;
                        }
                    }
                    else
                    {
                        strRowArrayA[0] = $"{""}";
                        strRowArrayA[1] = $"{""}";
                        strRowArrayA[2] = $"{""}";
                        strRowArrayA[3] = $"{""}";
                        strRowArrayA[4] = $"{""}";
                        strRowArrayA[5] = $"{""}";
                        strRowArrayB[0] = $"{""}";
                        strRowArrayB[1] = $"{""}";
                        strRowArrayB[2] = $"{""}";
                        strRowArrayB[3] = $"{""}";
                        strRowArrayB[4] = $"{""}";
                        strRowArrayB[5] = $"{""}";
                    }
                    dgvFreqs_A.Rows.Add(strRowArrayA);
                    // The header cell holds the row index, while the visible header text is drawn
                    // by the RowPostPaint handlers.
                    dgvFreqs_A.Rows[iRow].HeaderCell.Value = iRow;
                    dgvFreqs_B.Rows.Add(strRowArrayB);
                    dgvFreqs_B.Rows[iRow].HeaderCell.Value = iRow;
                }
                dgvFreqs_A.Refresh();
                dgvFreqs_B.Refresh();
            }
            catch (Exception)
            {
            }
        } //end LoadFixedFreqTbl


        /// <summary>
        /// Fills both grids in the variable layout, with iNumVarRows rows each, and shades the A, B
        /// and C rows of every group.
        /// </summary>
        private void LoadVariableFreqTbl()
        {
            int iTbl;

            //  Set in variable mode
            frData.TxType = tFreqData.eTxType.Variable;

            // Set the row counts
            dgvFreqs_A.RowCount = frData.iNumVarRows;
            dgvFreqs_B.RowCount = frData.iNumVarRows;

            SelectedTable = eTable.TableA;

            for (int iRowIdx = 0; iRowIdx < frData.iNumVarRows; iRowIdx++)
            {
                if (iRowIdx < TblFreq.Rows.Count)
                {
                    // Each line assigns iTbl inside the left-hand indexer, and C# evaluates that
                    // indexer before the right-hand side, so grid A column c reads DataTable
                    // column c and grid B column c reads column c + 6.
                    dgvFreqs_A.Rows[iRowIdx].Cells[iTbl = 0].Value = $"{TblFreq.Rows[iRowIdx][iTbl]}";
                    dgvFreqs_A.Rows[iRowIdx].Cells[iTbl = 1].Value = $"{TblFreq.Rows[iRowIdx][iTbl]}";
                    dgvFreqs_A.Rows[iRowIdx].Cells[iTbl = 2].Value = $"{TblFreq.Rows[iRowIdx][iTbl]}";
                    dgvFreqs_A.Rows[iRowIdx].Cells[iTbl = 3].Value = $"{TblFreq.Rows[iRowIdx][iTbl]}";
                    dgvFreqs_A.Rows[iRowIdx].Cells[iTbl = 4].Value = $"{TblFreq.Rows[iRowIdx][iTbl]}";
                    dgvFreqs_A.Rows[iRowIdx].Cells[iTbl = 5].Value = $"{TblFreq.Rows[iRowIdx][iTbl]}";

                    dgvFreqs_B.Rows[iRowIdx].Cells[iTbl = 0].Value = $"{TblFreq.Rows[iRowIdx][iTbl + 6]}";
                    dgvFreqs_B.Rows[iRowIdx].Cells[iTbl = 1].Value = $"{TblFreq.Rows[iRowIdx][iTbl + 6]}";
                    dgvFreqs_B.Rows[iRowIdx].Cells[iTbl = 2].Value = $"{TblFreq.Rows[iRowIdx][iTbl + 6]}";
                    dgvFreqs_B.Rows[iRowIdx].Cells[iTbl = 3].Value = $"{TblFreq.Rows[iRowIdx][iTbl + 6]}";
                    dgvFreqs_B.Rows[iRowIdx].Cells[iTbl = 4].Value = $"{TblFreq.Rows[iRowIdx][iTbl + 6]}";
                    dgvFreqs_B.Rows[iRowIdx].Cells[iTbl = 5].Value = $"{TblFreq.Rows[iRowIdx][iTbl + 6]}";
                    // Records TableSizes the same way as the fixed load, counting grid rows.
                    iIdx = 0;
                    while (iIdx < 12)
                    {
                        if (!DBNull.Value.Equals(TblFreq.Rows[iRowIdx][iIdx]))
                        {
                            frData.TableSizes[iIdx] = iRowIdx + 1;
                        }

                        iIdx += 1;
                    }
                }
                else
                {
                    dgvFreqs_A.Rows[iRowIdx].Cells[iTbl = 0].Value = $"{""}";
                    dgvFreqs_A.Rows[iRowIdx].Cells[iTbl = 1].Value = $"{""}";
                    dgvFreqs_A.Rows[iRowIdx].Cells[iTbl = 2].Value = $"{""}";
                    dgvFreqs_A.Rows[iRowIdx].Cells[iTbl = 3].Value = $"{""}";
                    dgvFreqs_A.Rows[iRowIdx].Cells[iTbl = 4].Value = $"{""}";
                    dgvFreqs_A.Rows[iRowIdx].Cells[iTbl = 5].Value = $"{""}";

                    dgvFreqs_B.Rows[iRowIdx].Cells[iTbl = 0].Value = $"{""}";
                    dgvFreqs_B.Rows[iRowIdx].Cells[iTbl = 1].Value = $"{""}";
                    dgvFreqs_B.Rows[iRowIdx].Cells[iTbl = 2].Value = $"{""}";
                    dgvFreqs_B.Rows[iRowIdx].Cells[iTbl = 3].Value = $"{""}";
                    dgvFreqs_B.Rows[iRowIdx].Cells[iTbl = 4].Value = $"{""}";
                    dgvFreqs_B.Rows[iRowIdx].Cells[iTbl = 5].Value = $"{""}";
                }
                // color the rows
                if (iRowIdx % 4 == 0)
                {
                    // no shading
                }
                else
                {
                    // The A and C rows of each group, remainders 1 and 3, get LightSlateGray and
                    // the B row, remainder 2, gets LightGray; row 6 is a B row and is LightGray.
                    if ((iRowIdx + 1) % 4 == 0)
                    {
                        dgvFreqs_A.Rows[iRowIdx].DefaultCellStyle.BackColor = Color.LightSlateGray;
                        dgvFreqs_A.Rows[iRowIdx].DefaultCellStyle.ForeColor = Color.Black;
                        dgvFreqs_B.Rows[iRowIdx].DefaultCellStyle.BackColor = Color.LightSlateGray;
                        dgvFreqs_B.Rows[iRowIdx].DefaultCellStyle.ForeColor = Color.Black;
                    }
                    else if ((iRowIdx + 2) % 4 == 0)
                    {
                        dgvFreqs_A.Rows[iRowIdx].DefaultCellStyle.BackColor = Color.LightGray;
                        dgvFreqs_A.Rows[iRowIdx].DefaultCellStyle.ForeColor = Color.Black;
                        dgvFreqs_B.Rows[iRowIdx].DefaultCellStyle.BackColor = Color.LightGray;
                        dgvFreqs_B.Rows[iRowIdx].DefaultCellStyle.ForeColor = Color.Black;
                    }
                    else if ((iRowIdx + 3) % 4 == 0)
                    {
                        dgvFreqs_A.Rows[iRowIdx].DefaultCellStyle.BackColor = Color.LightSlateGray;
                        dgvFreqs_A.Rows[iRowIdx].DefaultCellStyle.ForeColor = Color.Black;
                        dgvFreqs_B.Rows[iRowIdx].DefaultCellStyle.BackColor = Color.LightSlateGray;
                        dgvFreqs_B.Rows[iRowIdx].DefaultCellStyle.ForeColor = Color.Black;
                    }
                }
            } // end RowIdx = 0 To NumVarRows - 1
            dgvFreqs_A.Refresh();
            dgvFreqs_B.Refresh();
        } //end LoadVariableFreqTbl


        /// <summary>
        /// Writes the iCopyCnt values from TblCopiedFreqs down the current column from the current
        /// row, overwriting cells without shifting any. With 3 copied values, current row 48 and 50
        /// rows, rows 48 and 49 are written; before any Copy iCopyCnt is 0 and nothing is written.
        /// </summary>
        private void Paste(object sender)
        {
            if (!fEdit)
            {
                return;
            }

            dGVFreqs = new DataGridView();
            dGVFreqs = (DataGridView)sender;
            int iCol = dGVFreqs.CurrentCell.ColumnIndex;
            int iRowIdx = dGVFreqs.CurrentCell.RowIndex;
            int i;
            int iCnt;
            int iSrc = 0;
            // Values that would land below the last row are not pasted.
            for (iCnt = iRowIdx + iCopyCnt, i = iRowIdx; i < iCnt && i < dGVFreqs.Rows.Count; i++)
            {
                dGVFreqs.Rows[i].Cells[iCol].Value = (string)TblCopiedFreqs.Rows[iSrc++][0];
            }
        }


        /// <summary>
        /// Validates the value just entered in the current cell, clearing or replacing it when it
        /// breaks a rule.
        /// </summary>
        private void ProcessEntry(object sender)
        {
            int iValue;

            // Appended to the catch-all error message.
            const string diag = "0100";
            try
            {
                // Make sure we can edit this entry before we proceed.
                if (!fEdit)
                {
                    // In view mode the entered value is discarded, through the working grid as
                    // last set rather than sender.
                    dGVFreqs.CurrentCell.Value = "";
                    Refresh();
                    return;
                }

                dGVFreqs = new DataGridView();
                dGVFreqs = (DataGridView)sender;

                string strValue = (string)dGVFreqs.CurrentCell.Value;
                int iCol = dGVFreqs.CurrentCell.ColumnIndex;
                int iRowIdx = dGVFreqs.CurrentCell.RowIndex;

                if (strValue == "")
                {
                    return;
                }

                // Any '.' is rejected before parsing, with its own message.
                if (strValue.Contains("."))
                {
                    MessageBox.Show(@"Error FrmFreqTables 100: Entered Frequency" +
                                    @" has illegal '.' character entered.", @"GALVEFEN WinRec Status Box");
                    dGVFreqs.CurrentCell.Value = "";
                    Refresh();
                    return;
                }
                // Text that is not an integer, or lies outside the Int32 range, throws here; the
                // catch reports error 300 and clears the cell.
                iValue = Convert.ToInt32(strValue);

                // The range check covers fixed and both STSO types, and in the variable layout
                // only a group's first row. With iLowFreq 150 and iFreqRange 50, 150 and 200 pass
                // and 201 is cleared.
                if (frData.TxType == tFreqData.eTxType.Fixed || frData.TxType == tFreqData.eTxType.VarSTSO_37_KHz || frData.TxType == tFreqData.eTxType.VarSTSO_46_KHz || (frData.TxType == tFreqData.eTxType.Variable && iRowIdx % 4 == 0))
                {
                    if (iValue < iLowFreq || iValue > iLowFreq + iFreqRange)
                    {
                        MessageBox.Show(@"Error FrmFreqTables 200: Entered Frequency " +
                                        @"out of Range", @"GALVEFEN WinRec Status Box");
                        dGVFreqs.CurrentCell.Value = "";
                        Refresh();
                    }
                }
                else
                {
                    if (frData.TxType == tFreqData.eTxType.Variable)
                    {
                        // less than -32.767        more than 32.767
                        if (iValue > 32767 || iValue < -32767)
                        {
                            // Replaced without any message.
                            dGVFreqs.CurrentCell.Value = "0";
                        }
                    }
                    // end of variable.
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(@"Error FrmFreqTables 300: " + err.Message + @" - diag: " + diag, @"GALVEFEN WinRec Status Box");
                dGVFreqs.CurrentCell.Value = "";
                Refresh();
            }
        } //end ProcessEntry


        /// <summary>
        /// Bubble-sorts the current column in place, moving single rows or whole four-row groups,
        /// then flips TblSortOrder. Empty cells compare as 999999 ascending and 0 descending, so
        /// for values from 0 to 999999 they end up after the numbers either way.
        /// </summary>
        private void sortCurrentTable(object sender)
        {
            if (!fEdit)
            {
                return;
            }

            dGVFreqs = new DataGridView();
            dGVFreqs = (DataGridView)sender;

            int iCircularDone;
            int iTop;
            long lCurrent;
            long lNextValue;
            int iCol = dGVFreqs.CurrentCell.ColumnIndex;

            if (frData.TxType == tFreqData.eTxType.Variable)
            {
                // iCircularDone stays 0, so iTop alone counts passes: it starts at iNumVarRows - 4
                // and drops by 4, giving one pass per group after the first. Each pass compares
                // every group's first row with the next group's.
                iCircularDone = 0;
                iTop = frData.iNumVarRows - 4;
                iRow = 0;
                while (iCircularDone < iTop)
                {
                    while (iRow < frData.iNumVarRows - 4)
                    {
                        if ((string)dGVFreqs.Rows[iRow].Cells[iCol].Value == "")
                        {
                            lCurrent = (TblSortOrder == SortOrder.Ascending) ? 999999 : 0;
                        }
                        else
                        {
                            lCurrent = Convert.ToInt64(dGVFreqs.Rows[iRow].Cells[iCol].Value);
                        }

                        if ((string)dGVFreqs.Rows[iRow + 4].Cells[iCol].Value == "")
                        {
                            lNextValue = (TblSortOrder == SortOrder.Ascending) ? 999999 : 0;
                        }
                        else
                        {
                            lNextValue = Convert.ToInt64(dGVFreqs.Rows[iRow + 4].Cells[iCol].Value);
                        }

                        if (TblSortOrder == SortOrder.Ascending)
                        {
                            if (lCurrent > lNextValue)
                            {
                                // The swap helper may return a different row index, and the scan
                                // continues from there.
                                iRow = swapVarValues(iCol, iRow);
                            }
                        }
                        else
                        {
                            if (lCurrent < lNextValue)
                            {
                                iRow = swapVarValues(iCol, iRow);
                            }
                        }

                        iRow += 4;
                    }
                    iTop -= 4;

                    iCircularDone = 0;
                    iRow = 0;
                }
            }
            else
            {
                // iNumFreq - 1 passes, each comparing every row with the row below.
                iCircularDone = 0;
                iTop = frData.iNumFreq - 1;
                iRow = 0;
                while (iCircularDone < iTop)
                {
                    while (iRow < frData.iNumFreq - 1)
                    {
                        if ((string)dGVFreqs.Rows[iRow].Cells[iCol].Value == "")
                        {
                            lCurrent = (TblSortOrder == SortOrder.Ascending) ? 999999 : 0;
                        }
                        else
                        {
                            lCurrent = Convert.ToInt64(dGVFreqs.Rows[iRow].Cells[iCol].Value);
                        }

                        if ((string)dGVFreqs.Rows[iRow + 1].Cells[iCol].Value == "")
                        {
                            lNextValue = (TblSortOrder == SortOrder.Ascending) ? 999999 : 0;
                        }
                        else
                        {
                            lNextValue = Convert.ToInt64(dGVFreqs.Rows[iRow + 1].Cells[iCol].Value);
                        }

                        if (TblSortOrder == SortOrder.Ascending)
                        {
                            if (lCurrent > lNextValue)
                            {
                                iRow = swapFixedValues(iCol, iRow);
                            }
                        }
                        else
                        {
                            if (lCurrent < lNextValue)
                            {
                                iRow = swapFixedValues(iCol, iRow);
                            }
                        }

                        iRow += 1;
                    }
                    iTop -= 1;

                    iCircularDone = 0;
                    iRow = 0;
                }
            }

            // The next Sort runs in the opposite direction.
            TblSortOrder = TblSortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
        }


        /// <summary>
        /// Moves the value at iRow one row down and returns iRow unchanged when the row below holds
        /// text. Otherwise the value at row i, where the loop stops, moves up to iRow, the saved
        /// value goes to row i, and i - 1 is returned so the caller resumes after it. The empty
        /// case arises only for values above 999999 sorted ascending or below 0 sorted descending.
        /// </summary>
        private int swapFixedValues(int iTable, int iRow)
        {
            int i = 0;
            string strTemp1 = (string)dGVFreqs.Rows[iRow].Cells[iTable].Value;
            if ((string)dGVFreqs.Rows[iRow + 1].Cells[iTable].Value != "")
            {
                dGVFreqs.Rows[iRow].Cells[iTable].Value = (string)dGVFreqs.Rows[iRow + 1].Cells[iTable].Value;
            }
            else
            {
                for (i = iRow + 1; i < frData.iNumFreq - 1 && (string)dGVFreqs.Rows[iRow + 1].Cells[iTable].Value == ""; i++)
                    ; //end for
                dGVFreqs.Rows[iRow].Cells[iTable].Value = (string)dGVFreqs.Rows[i].Cells[iTable].Value;
                iRow = i - 1;
            }

            dGVFreqs.Rows[iRow + 1].Cells[iTable].Value = strTemp1;
            return iRow;
        }


        /// <summary>
        /// Group form of swapFixedValues: the four rows at iRow trade places with the four rows at
        /// iRow + 4 and iRow is returned. When the next group's first row is empty, the group found
        /// at i is moved up, the saved group goes to rows i to i + 3, and i - 4 is returned.
        /// </summary>
        private int swapVarValues(int iTable, int iRow)
        {
            int i = 0;
            string strTempA = (string)dGVFreqs.Rows[iRow].Cells[iTable].Value;
            string strTempB = (string)dGVFreqs.Rows[iRow + 1].Cells[iTable].Value;
            string strTempC = (string)dGVFreqs.Rows[iRow + 2].Cells[iTable].Value;
            string strTempD = (string)dGVFreqs.Rows[iRow + 3].Cells[iTable].Value;
            if ((string)dGVFreqs.Rows[iRow + 4].Cells[iTable].Value != "")
            {
                dGVFreqs.Rows[iRow].Cells[iTable].Value = (string)dGVFreqs.Rows[iRow + 4].Cells[iTable].Value;
                dGVFreqs.Rows[iRow + 1].Cells[iTable].Value = (string)dGVFreqs.Rows[iRow + 5].Cells[iTable].Value;
                dGVFreqs.Rows[iRow + 2].Cells[iTable].Value = (string)dGVFreqs.Rows[iRow + 6].Cells[iTable].Value;
                dGVFreqs.Rows[iRow + 3].Cells[iTable].Value = (string)dGVFreqs.Rows[iRow + 7].Cells[iTable].Value;
            }
            else
            {
                for (i = iRow + 4; i < frData.iNumFreq - 1 && (string)dGVFreqs.Rows[iRow + 4].Cells[iTable].Value == ""; i += 4)
                {
                }
                //end for
                dGVFreqs.Rows[iRow].Cells[iTable].Value = (string)dGVFreqs.Rows[i].Cells[iTable].Value;
                dGVFreqs.Rows[iRow + 1].Cells[iTable].Value = (string)dGVFreqs.Rows[i + 1].Cells[iTable].Value;
                dGVFreqs.Rows[iRow + 2].Cells[iTable].Value = (string)dGVFreqs.Rows[i + 2].Cells[iTable].Value;
                dGVFreqs.Rows[iRow + 3].Cells[iTable].Value = (string)dGVFreqs.Rows[i + 3].Cells[iTable].Value;
                iRow = i - 4;
            }

            dGVFreqs.Rows[iRow + 4].Cells[iTable].Value = strTempA;
            dGVFreqs.Rows[iRow + 5].Cells[iTable].Value = strTempB;
            dGVFreqs.Rows[iRow + 6].Cells[iTable].Value = strTempC;
            dGVFreqs.Rows[iRow + 7].Cells[iTable].Value = strTempD;
            return iRow;
        }

        #endregion Private Routines

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer's component container, which owns the context menu, before the
        /// base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: grid A holds columns Tbl1 to Tbl6 and grid B Tbl7 to Tbl12.
        /// Users cannot add or delete grid rows, so row counts come only from the load methods, and
        /// columns sort only from code. The context menu items are added in the order Insert,
        /// Delete, Copy, Paste, Sort, which ContextMenu_Load indexes by position, and only grid A
        /// subscribes to CurrentCellChanged.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFreqTables));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            lblLowFreq = new Label();
            lblFreqRange = new Label();
            lblTxType = new Label();
            panel1 = new Panel();
            cmdSend = new Button();
            cmdSave = new Button();
            btnCancel = new Button();
            cmdLoadFromRec = new Button();
            mnuContext = new ContextMenuStrip(components);
            toolStripMenuItemIns = new ToolStripMenuItem();
            toolStripMenuItemDel = new ToolStripMenuItem();
            toolStripMenuItemCopy = new ToolStripMenuItem();
            pasteFrequenciesToolStripMenuItem = new ToolStripMenuItem();
            sortCurrentTableToolStripMenuItem = new ToolStripMenuItem();
            dgvFreqs_B = new DataGridView();
            Tbl7 = new DataGridViewTextBoxColumn();
            Tbl8 = new DataGridViewTextBoxColumn();
            Tbl9 = new DataGridViewTextBoxColumn();
            Tbl10 = new DataGridViewTextBoxColumn();
            Tbl11 = new DataGridViewTextBoxColumn();
            Tbl12 = new DataGridViewTextBoxColumn();
            cmdLoadFromFile = new Button();
            dgvFreqs_A = new DataGridView();
            Tbl1 = new DataGridViewTextBoxColumn();
            Tbl2 = new DataGridViewTextBoxColumn();
            Tbl3 = new DataGridViewTextBoxColumn();
            Tbl4 = new DataGridViewTextBoxColumn();
            Tbl5 = new DataGridViewTextBoxColumn();
            Tbl6 = new DataGridViewTextBoxColumn();
            btnEdit = new Button();
            panel1.SuspendLayout();
            mnuContext.SuspendLayout();
            ((ISupportInitialize)dgvFreqs_B).BeginInit();
            ((ISupportInitialize)dgvFreqs_A).BeginInit();
            SuspendLayout();
            //
            // lblLowFreq
            //
            resources.ApplyResources(lblLowFreq, "lblLowFreq");
            lblLowFreq.BackColor = Color.Black;
            lblLowFreq.ForeColor = Color.Cyan;
            lblLowFreq.Name = "lblLowFreq";
            //
            // lblFreqRange
            //
            resources.ApplyResources(lblFreqRange, "lblFreqRange");
            lblFreqRange.BackColor = Color.Black;
            lblFreqRange.ForeColor = Color.Cyan;
            lblFreqRange.Name = "lblFreqRange";
            //
            // lblTxType
            //
            resources.ApplyResources(lblTxType, "lblTxType");
            lblTxType.BackColor = Color.Black;
            lblTxType.ForeColor = Color.Cyan;
            lblTxType.Name = "lblTxType";
            //
            // panel1
            //
            panel1.BackColor = Color.Black;
            panel1.Controls.Add(lblLowFreq);
            panel1.Controls.Add(lblTxType);
            panel1.Controls.Add(lblFreqRange);
            panel1.ForeColor = Color.Lime;
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            //
            // cmdSend
            //
            resources.ApplyResources(cmdSend, "cmdSend");
            cmdSend.BackColor = Color.LimeGreen;
            cmdSend.Cursor = Cursors.Default;
            cmdSend.ForeColor = SystemColors.ControlText;
            cmdSend.Name = "cmdSend";
            cmdSend.UseVisualStyleBackColor = false;
            cmdSend.Click += cmdSend_Click;
            //
            // cmdSave
            //
            resources.ApplyResources(cmdSave, "cmdSave");
            cmdSave.BackColor = Color.LimeGreen;
            cmdSave.Cursor = Cursors.Default;
            cmdSave.ForeColor = SystemColors.ControlText;
            cmdSave.Name = "cmdSave";
            cmdSave.UseVisualStyleBackColor = false;
            cmdSave.Click += cmdSave_Click;
            //
            // btnCancel
            //
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.BackColor = Color.Red;
            btnCancel.Cursor = Cursors.Default;
            btnCancel.ForeColor = SystemColors.ControlText;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += btnCancel_Click;
            //
            // cmdLoadFromRec
            //
            resources.ApplyResources(cmdLoadFromRec, "cmdLoadFromRec");
            cmdLoadFromRec.BackColor = Color.LimeGreen;
            cmdLoadFromRec.Cursor = Cursors.Default;
            cmdLoadFromRec.ForeColor = SystemColors.ControlText;
            cmdLoadFromRec.Name = "cmdLoadFromRec";
            cmdLoadFromRec.UseVisualStyleBackColor = false;
            cmdLoadFromRec.Click += cmdLoadFromRec_Click;
            //
            // mnuContext
            //
            resources.ApplyResources(mnuContext, "mnuContext");
            mnuContext.Items.AddRange(new ToolStripItem[]
            {
                toolStripMenuItemIns,
                toolStripMenuItemDel,
                toolStripMenuItemCopy,
                pasteFrequenciesToolStripMenuItem,
                sortCurrentTableToolStripMenuItem
            });
            mnuContext.Name = "contextMenuStrip1";
            //
            // toolStripMenuItemIns
            //
            resources.ApplyResources(toolStripMenuItemIns, "toolStripMenuItemIns");
            toolStripMenuItemIns.Name = "toolStripMenuItemIns";
            toolStripMenuItemIns.Click += toolStripMenuItemIns_Click;
            //
            // toolStripMenuItemDel
            //
            resources.ApplyResources(toolStripMenuItemDel, "toolStripMenuItemDel");
            toolStripMenuItemDel.Name = "toolStripMenuItemDel";
            toolStripMenuItemDel.Click += toolStripMenuItemDel_Click;
            //
            // toolStripMenuItemCopy
            //
            resources.ApplyResources(toolStripMenuItemCopy, "toolStripMenuItemCopy");
            toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            toolStripMenuItemCopy.Click += toolStripMenuItemCopy_Click;
            //
            // pasteFrequenciesToolStripMenuItem
            //
            resources.ApplyResources(pasteFrequenciesToolStripMenuItem, "pasteFrequenciesToolStripMenuItem");
            pasteFrequenciesToolStripMenuItem.Name = "pasteFrequenciesToolStripMenuItem";
            pasteFrequenciesToolStripMenuItem.Click += pasteFrequenciesToolStripMenuItem_Click;
            //
            // sortCurrentTableToolStripMenuItem
            //
            resources.ApplyResources(sortCurrentTableToolStripMenuItem, "sortCurrentTableToolStripMenuItem");
            sortCurrentTableToolStripMenuItem.Name = "sortCurrentTableToolStripMenuItem";
            sortCurrentTableToolStripMenuItem.Click += sortCurrentTableToolStripMenuItem_Click;
            //
            // dgvFreqs_B
            //
            dgvFreqs_B.AllowUserToAddRows = false;
            dgvFreqs_B.AllowUserToDeleteRows = false;
            dgvFreqs_B.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvFreqs_B.BackgroundColor = Color.Black;
            dgvFreqs_B.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.PaleGreen;
            dataGridViewCellStyle1.Font = new Font("Arial", 12F, FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dgvFreqs_B.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dgvFreqs_B.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFreqs_B.Columns.AddRange(new DataGridViewColumn[] { Tbl7, Tbl8, Tbl9, Tbl10, Tbl11, Tbl12 });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Arial", 12F, FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dgvFreqs_B.DefaultCellStyle = dataGridViewCellStyle2;
            dgvFreqs_B.EnableHeadersVisualStyles = false;
            resources.ApplyResources(dgvFreqs_B, "dgvFreqs_B");
            dgvFreqs_B.Name = "dgvFreqs_B";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.PaleGreen;
            dataGridViewCellStyle3.Font = new Font("Arial", 12F, FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.NullValue = null;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            dgvFreqs_B.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dgvFreqs_B.RowTemplate.DefaultCellStyle.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dgvFreqs_B.RowTemplate.Height = 18;
            dgvFreqs_B.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvFreqs_B.CellContentClick += dgvFreqs_B_CellContentClick;
            dgvFreqs_B.CellContentDoubleClick += dgvFreqs_B_CellContentDoubleClick;
            dgvFreqs_B.CellEndEdit += dgvFreqs_B_CellEndEdit;
            dgvFreqs_B.RowPostPaint += dgvFreqs_B_RowPostPaint;
            dgvFreqs_B.KeyUp += dgvFreqs_B_KeyUp;
            dgvFreqs_B.MouseDown += dgvFreqs_B_MouseDown;
            dgvFreqs_B.MouseUp += dgvFreqs_B_MouseUp;
            //
            // Tbl7
            //
            dataGridViewCellStyle4.BackColor = Color.Black;
            dataGridViewCellStyle4.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = Color.Yellow;
            Tbl7.DefaultCellStyle = dataGridViewCellStyle4;
            Tbl7.FillWeight = 50F;
            resources.ApplyResources(Tbl7, "Tbl7");
            Tbl7.Name = "Tbl7";
            Tbl7.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // Tbl8
            //
            dataGridViewCellStyle5.BackColor = Color.Black;
            dataGridViewCellStyle5.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle5.ForeColor = Color.Yellow;
            Tbl8.DefaultCellStyle = dataGridViewCellStyle5;
            Tbl8.FillWeight = 50F;
            resources.ApplyResources(Tbl8, "Tbl8");
            Tbl8.Name = "Tbl8";
            Tbl8.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // Tbl9
            //
            dataGridViewCellStyle6.BackColor = Color.Black;
            dataGridViewCellStyle6.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle6.ForeColor = Color.Yellow;
            Tbl9.DefaultCellStyle = dataGridViewCellStyle6;
            Tbl9.FillWeight = 50F;
            resources.ApplyResources(Tbl9, "Tbl9");
            Tbl9.Name = "Tbl9";
            Tbl9.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // Tbl10
            //
            dataGridViewCellStyle7.BackColor = Color.Black;
            dataGridViewCellStyle7.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle7.ForeColor = Color.Yellow;
            Tbl10.DefaultCellStyle = dataGridViewCellStyle7;
            Tbl10.FillWeight = 50F;
            resources.ApplyResources(Tbl10, "Tbl10");
            Tbl10.Name = "Tbl10";
            Tbl10.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // Tbl11
            //
            dataGridViewCellStyle8.BackColor = Color.Black;
            dataGridViewCellStyle8.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle8.ForeColor = Color.Yellow;
            Tbl11.DefaultCellStyle = dataGridViewCellStyle8;
            Tbl11.FillWeight = 50F;
            resources.ApplyResources(Tbl11, "Tbl11");
            Tbl11.Name = "Tbl11";
            Tbl11.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // Tbl12
            //
            dataGridViewCellStyle9.BackColor = Color.Black;
            dataGridViewCellStyle9.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle9.ForeColor = Color.Yellow;
            Tbl12.DefaultCellStyle = dataGridViewCellStyle9;
            Tbl12.FillWeight = 50F;
            resources.ApplyResources(Tbl12, "Tbl12");
            Tbl12.Name = "Tbl12";
            Tbl12.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // cmdLoadFromFile
            //
            resources.ApplyResources(cmdLoadFromFile, "cmdLoadFromFile");
            cmdLoadFromFile.BackColor = Color.LimeGreen;
            cmdLoadFromFile.Cursor = Cursors.Default;
            cmdLoadFromFile.ForeColor = SystemColors.ControlText;
            cmdLoadFromFile.Name = "cmdLoadFromFile";
            cmdLoadFromFile.UseVisualStyleBackColor = false;
            cmdLoadFromFile.Click += cmdLoadFromFile_Click;
            //
            // dgvFreqs_A
            //
            dgvFreqs_A.AllowUserToAddRows = false;
            dgvFreqs_A.AllowUserToDeleteRows = false;
            dgvFreqs_A.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgvFreqs_A.BackgroundColor = Color.Black;
            dgvFreqs_A.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = Color.PaleGreen;
            dataGridViewCellStyle10.Font = new Font("Arial", 12F, FontStyle.Bold);
            dataGridViewCellStyle10.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = DataGridViewTriState.True;
            dgvFreqs_A.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            dgvFreqs_A.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFreqs_A.Columns.AddRange(new DataGridViewColumn[] { Tbl1, Tbl2, Tbl3, Tbl4, Tbl5, Tbl6 });
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = SystemColors.Window;
            dataGridViewCellStyle11.Font = new Font("Arial", 12F, FontStyle.Bold);
            dataGridViewCellStyle11.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle11.NullValue = null;
            dataGridViewCellStyle11.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = DataGridViewTriState.False;
            dgvFreqs_A.DefaultCellStyle = dataGridViewCellStyle11;
            dgvFreqs_A.EnableHeadersVisualStyles = false;
            resources.ApplyResources(dgvFreqs_A, "dgvFreqs_A");
            dgvFreqs_A.Name = "dgvFreqs_A";
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = Color.PaleGreen;
            dataGridViewCellStyle12.Font = new Font("Arial", 12F, FontStyle.Bold);
            dataGridViewCellStyle12.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle12.NullValue = null;
            dataGridViewCellStyle12.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = DataGridViewTriState.True;
            dgvFreqs_A.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            dgvFreqs_A.RowTemplate.DefaultCellStyle.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dgvFreqs_A.RowTemplate.Height = 18;
            dgvFreqs_A.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvFreqs_A.CellContentClick += dgvFreqs_A_CellContentClick;
            dgvFreqs_A.CellContentDoubleClick += dgvFreqs_A_CellContentDoubleClick;
            dgvFreqs_A.CellEndEdit += dgvFreqs_A_CellEndEdit;
            dgvFreqs_A.CurrentCellChanged += dgvFreqs_A_CurrentCellChanged;
            dgvFreqs_A.RowPostPaint += dgvFreqs_A_RowPostPaint;
            dgvFreqs_A.KeyUp += dgvFreqs_A_KeyUp;
            dgvFreqs_A.MouseDown += dgvFreqs_A_MouseDown;
            dgvFreqs_A.MouseUp += dgvFreqs_A_MouseUp;
            //
            // Tbl1
            //
            dataGridViewCellStyle13.BackColor = Color.Black;
            dataGridViewCellStyle13.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle13.ForeColor = Color.Yellow;
            Tbl1.DefaultCellStyle = dataGridViewCellStyle13;
            Tbl1.FillWeight = 50F;
            resources.ApplyResources(Tbl1, "Tbl1");
            Tbl1.Name = "Tbl1";
            Tbl1.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // Tbl2
            //
            dataGridViewCellStyle14.BackColor = Color.Black;
            dataGridViewCellStyle14.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle14.ForeColor = Color.Yellow;
            Tbl2.DefaultCellStyle = dataGridViewCellStyle14;
            Tbl2.FillWeight = 50F;
            resources.ApplyResources(Tbl2, "Tbl2");
            Tbl2.Name = "Tbl2";
            Tbl2.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // Tbl3
            //
            dataGridViewCellStyle15.BackColor = Color.Black;
            dataGridViewCellStyle15.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle15.ForeColor = Color.Yellow;
            Tbl3.DefaultCellStyle = dataGridViewCellStyle15;
            Tbl3.FillWeight = 50F;
            resources.ApplyResources(Tbl3, "Tbl3");
            Tbl3.Name = "Tbl3";
            Tbl3.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // Tbl4
            //
            dataGridViewCellStyle16.BackColor = Color.Black;
            dataGridViewCellStyle16.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle16.ForeColor = Color.Yellow;
            Tbl4.DefaultCellStyle = dataGridViewCellStyle16;
            Tbl4.FillWeight = 50F;
            resources.ApplyResources(Tbl4, "Tbl4");
            Tbl4.Name = "Tbl4";
            Tbl4.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // Tbl5
            //
            dataGridViewCellStyle17.BackColor = Color.Black;
            dataGridViewCellStyle17.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle17.ForeColor = Color.Yellow;
            Tbl5.DefaultCellStyle = dataGridViewCellStyle17;
            Tbl5.FillWeight = 50F;
            resources.ApplyResources(Tbl5, "Tbl5");
            Tbl5.Name = "Tbl5";
            Tbl5.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // Tbl6
            //
            dataGridViewCellStyle18.BackColor = Color.Black;
            dataGridViewCellStyle18.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle18.ForeColor = Color.Yellow;
            Tbl6.DefaultCellStyle = dataGridViewCellStyle18;
            Tbl6.FillWeight = 50F;
            resources.ApplyResources(Tbl6, "Tbl6");
            Tbl6.Name = "Tbl6";
            Tbl6.SortMode = DataGridViewColumnSortMode.Programmatic;
            //
            // btnEdit
            //
            btnEdit.BackColor = Color.Magenta;
            resources.ApplyResources(btnEdit, "btnEdit");
            btnEdit.Name = "btnEdit";
            btnEdit.UseVisualStyleBackColor = false;
            btnEdit.Click += btnEdit_Click;
            //
            // frmFreqTables
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Black;
            Controls.Add(cmdLoadFromFile);
            Controls.Add(panel1);
            Controls.Add(btnCancel);
            Controls.Add(cmdLoadFromRec);
            Controls.Add(cmdSave);
            Controls.Add(btnEdit);
            Controls.Add(cmdSend);
            Controls.Add(dgvFreqs_A);
            Controls.Add(dgvFreqs_B);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            MaximizeBox = false;
            Name = "frmFreqTables";
            SizeGripStyle = SizeGripStyle.Show;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            mnuContext.ResumeLayout(false);
            ((ISupportInitialize)dgvFreqs_B).EndInit();
            ((ISupportInitialize)dgvFreqs_A).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }
}
