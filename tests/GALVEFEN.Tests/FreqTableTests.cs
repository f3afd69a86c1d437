/*
 * Tests frequency tables in several ways. Fixed and variable blank tables are saved to an XML file
 * and loaded back, and a fixed CSV must fill all twelve tables. The edit form's grid is checked
 * for sorting and for pasting. A table is sent to a connected receiver and read back, including an
 * out-of-range frequency that is refused and a variable table long enough to need several packets.
 * BlankTables gives each file test the same starting tables.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GALVEFEN.Class_Utilities_Library;
using GALVEFEN.PCForms_R4500;
using Xunit;

namespace GALVEFEN.Tests
{
    public class FreqTableTests
    {
        // As frmNumFreqTables makes new blank tables and frmFreqTables.cmdSave hands them to Rec.
        static tFreqData BlankTables(tFreqData.eTxType txType)
        {
            // The TxType set before LoadBlankTables decides the row count: ciNumFreq rows for
            // Fixed and four times that for Variable, as the tests assert.
            tFreqData freqData = new tFreqData(new tRecComm("R4500S"), tFreqData.eSource.PcFile);
            freqData.strLowestFreq = "148000";
            freqData.strFreqRange = "4000";
            freqData.TxType = txType;
            freqData.LoadBlankTables();
            // Shares the table object with Rec; after a load the variable test checks that the
            // same sharing holds again.
            freqData.Rec.TblFreq = freqData.TblFreq;
            return freqData;
        }

        [Fact]
        public void FixedTablesSaveToFileAndLoadBack()
        {
            tFreqData freqData = BlankTables(tFreqData.eTxType.Fixed);
            Assert.Equal(freqData.ciNumFreq, freqData.TblFreq.Rows.Count);
            // Columns are tables and rows are entries: column 2 is table 3, just as the send test
            // reads table 3 back into column 2.
            freqData.TblFreq.Rows[0][0] = "148100";
            freqData.TblFreq.Rows[1][0] = "148250";
            freqData.TblFreq.Rows[0][2] = "151000";
            string file = Path.Combine(ReceiverStandIn.NewFolder(), "fixed.xml");
            freqData.FileSaveFreqs(file, 0);

            tFreqData loaded = new tFreqData(freqData.Rec, tFreqData.eSource.PcFile);
            loaded.LoadTablesFromFile(file, 0);
            // The file holds the transmitter type as the text "Fixed Period", which strTxType
            // returns after the load.
            Assert.Equal("Fixed Period", loaded.strTxType);
            Assert.Equal("148000", loaded.strLowestFreq);
            Assert.Equal("4000", loaded.strFreqRange);
            Assert.Equal("148100", loaded.TblFreq.Rows[0][0]);
            Assert.Equal("148250", loaded.TblFreq.Rows[1][0]);
            Assert.Equal("151000", loaded.TblFreq.Rows[0][2]);
        }

        [Fact]
        public void VariableTablesSaveToFileAndLoadBack()
        {
            tFreqData freqData = BlankTables(tFreqData.eTxType.Variable);
            Assert.Equal(4 * freqData.ciNumFreq, freqData.TblFreq.Rows.Count);
            // A variable entry spans four consecutive rows of one column, a frequency followed by
            // three numbers, written here into rows 0 to 3 of column 1, which is table 2.
            string[] entry = { "148300", "12", "-7", "300" };
            for (int r = 0; r < 4; r++)
                freqData.TblFreq.Rows[r][1] = entry[r];
            string file = Path.Combine(ReceiverStandIn.NewFolder(), "variable.xml");
            freqData.FileSaveFreqs(file, 0);
            // Nine heading rows and one row for each of the 50 entries written.
            Assert.Contains("ss:ExpandedRowCount=\"59\"", File.ReadAllText(file));

            tFreqData loaded = new tFreqData(freqData.Rec, tFreqData.eSource.PcFile);
            loaded.LoadTablesFromFile(file, 0);
            Assert.Equal(tFreqData.eTxType.Variable, loaded.TxType);
            // Loading builds a new TblFreq and must hand that same object to Rec, so Rec sees what
            // was loaded.
            Assert.Same(loaded.TblFreq, loaded.Rec.TblFreq);
            for (int r = 0; r < 4; r++)
                Assert.Equal(entry[r], loaded.TblFreq.Rows[r][1]);
        }

        [Fact]
        public void FixedCsvFillsAllTwelveTables()
        {
            string file = Path.Combine(ReceiverStandIn.NewFolder(), "fixed.csv");
            // Three name,value heading lines, a header row naming Table1 to Table12, then one
            // entry row in which table t gets 148000 + 100·t.
            File.WriteAllLines(file, new[] { "Lowest Frequency,148000", "Frequency Range,4000", "Transmitter Type,Fixed Period",
                string.Join(",", Enumerable.Range(1, 12).Select(t => "Table" + t)),
                string.Join(",", Enumerable.Range(1, 12).Select(t => 148000 + 100 * t)) });
            tFreqData loaded = new tFreqData(new tRecComm("R4500S"), tFreqData.eSource.PcFile);
            loaded.LoadTablesFromFile(file, 0);
            // Table 1 gets 148000 + 100 = 148100 and table 12 gets 148000 + 1200 = 149200, so each
            // CSV column lands in its own table.
            Assert.Equal("148100", loaded.TblFreq.Rows[0][0]);
            Assert.Equal("149200", loaded.TblFreq.Rows[0][11]);
        }

        [Fact]
        public void FixedGridSortsBlanksLastAndPastesOnlyIntoItsRows()
        {
            // Applies the Mono patches before the form builds its grid; Apply returns at once if
            // an earlier test already applied them.
            MonoStart.MonoPatches.Apply();
            tFreqData freqData = BlankTables(tFreqData.eTxType.Fixed);
            using (frmFreqTables form = new frmFreqTables(freqData, "Edit Frequency Tables", true))
            {
                form.Show();
                DataGridView grid = (DataGridView)typeof(frmFreqTables).GetField("dgvFreqs_A", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                grid.Rows[1].Cells[0].Value = "148200";
                grid.Rows[3].Cells[0].Value = "148100";
                // The current cell is put in column 0 before sorting, the column the next assert
                // reads.
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Invoke(form, "sortCurrentTable", grid);
                // Rows 1 and 3 held 148200 and 148100 and the rest were blank; after sorting, the
                // two values come first in ascending order and the blank "" cells follow.
                Assert.Equal(new object[] { "148100", "148200", "", "" }, Enumerable.Range(0, 4).Select(r => grid.Rows[r].Cells[0].Value).ToArray());

                // Three copied values pasted two rows above the end: the two that fit are pasted.
                form.TblCopiedFreqs = new System.Data.DataTable();
                form.TblCopiedFreqs.Columns.Add("Table", typeof(string));
                foreach (string value in new[] { "149000", "149100", "149200" })
                    form.TblCopiedFreqs.Rows.Add(value);
                // The private copy count is set to match the three rows just put in
                // TblCopiedFreqs.
                typeof(frmFreqTables).GetField("iCopyCnt", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, 3);
                grid.CurrentCell = grid.Rows[grid.Rows.Count - 2].Cells[0];
                Invoke(form, "Paste", grid);
                // Pasting starts at the second-to-last row: 149000 goes there, 149100 goes into
                // the last row, and 149200 has no row left and is dropped.
                Assert.Equal("149100", grid.Rows[grid.Rows.Count - 1].Cells[0].Value);
            }
        }

        /// <summary>
        /// Calls a private frmFreqTables method by name, passing the grid as its sender argument.
        /// </summary>
        static void Invoke(frmFreqTables form, string method, object sender) =>
            typeof(frmFreqTables).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { sender });

        [Fact]
        public void TableSentToTheReceiverReadsBack()
        {
            using (ReceiverStandIn receiver = new ReceiverStandIn())
            {
                receiver.Connect();
                tRecComm Rec = receiver.Rec;
                Rec.iFreqTableNum = 3;
                // iTxType 0 is sent as fixed and 1 as variable, as the receiver's output lines
                // show; iFreqCnt counts the values in use in iFreqTable.
                Rec.iTxType = 0;
                Rec.iFreqTable = new int[300];
                Rec.iFreqTable[0] = 150100;
                Rec.iFreqTable[1] = 153950;
                Rec.iFreqCnt = 2;
                Rec.SendFreqTable();
                Assert.Equal(tRecComm.eErrorType.NA, Rec.Error);
                Assert.Contains("set frequency table 3: fixed, 150100 153950", receiver.Output);

                // Reads table 3 back into Rec.TblFreq, where its entries appear in column 2.
                Assert.True(Rec.GetFreqTable(3, false));
                Assert.Equal(tRecComm.eErrorType.NA, Rec.Error);
                Assert.Equal("150100", Rec.TblFreq.Rows[0][2]);
                Assert.Equal("153950", Rec.TblFreq.Rows[1][2]);

                // A frequency beyond lowest + range is refused before anything is sent.
                Rec.iFreqTable[1] = 154001;
                // 153950 passed the same check a moment earlier, so the limit lies between 153950
                // and 154001.
                Rec.SendFreqTable();
                Assert.Equal(tRecComm.eErrorType.illegalFrequency, Rec.Error);

                // A variable table of 40 entries, 160 values, takes more than one packet.
                Rec.iFreqTableNum = 2;
                Rec.iTxType = 1;
                Rec.iFreqTable = new int[300];
                for (int k = 0; k < 40; k++)
                {
                    Rec.iFreqTable[4 * k] = 150000 + 10 * k;
                    Rec.iFreqTable[4 * k + 1] = k;
                    Rec.iFreqTable[4 * k + 2] = -k;
                    Rec.iFreqTable[4 * k + 3] = 300;
                }
                // iFreqCnt counts values, not entries: 40 entries × 4 values = 160.
                Rec.iFreqCnt = 160;
                Rec.SendFreqTable();
                Assert.Equal(tRecComm.eErrorType.NA, Rec.Error);
                string entries = string.Join(" ", Enumerable.Range(0, 40).Select(k => (150000 + 10 * k) + "(" + k + " " + (-k) + " 300)"));
                // The line must end right after the fortieth entry, 150390(39 -39 300), so no
                // value was lost or repeated across packets.
                Assert.Contains("set frequency table 2: variable, " + entries + "\n", receiver.Output);
            }
        }
    }
}
