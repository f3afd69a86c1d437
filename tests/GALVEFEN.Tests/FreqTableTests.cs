using System.IO;
using GALVEFEN.Class_Utilities_Library;
using Xunit;

namespace GALVEFEN.Tests
{
    public class FreqTableTests
    {
        // As frmNumFreqTables makes new blank tables and frmFreqTables.cmdSave hands them to Rec.
        static tFreqData BlankTables(tFreqData.eTxType txType)
        {
            tFreqData freqData = new tFreqData(new tRecComm("R4500S"), tFreqData.eSource.PcFile);
            freqData.strLowestFreq = "148000";
            freqData.strFreqRange = "4000";
            freqData.TxType = txType;
            freqData.LoadBlankTables();
            freqData.Rec.TblFreq = freqData.TblFreq;
            return freqData;
        }

        [Fact]
        public void FixedTablesSaveToFileAndLoadBack()
        {
            tFreqData freqData = BlankTables(tFreqData.eTxType.Fixed);
            Assert.Equal(freqData.ciNumFreq, freqData.TblFreq.Rows.Count);
            freqData.TblFreq.Rows[0][0] = "148100";
            freqData.TblFreq.Rows[1][0] = "148250";
            freqData.TblFreq.Rows[0][2] = "151000";
            string file = Path.Combine(ReceiverStandIn.NewFolder(), "fixed.xml");
            freqData.FileSaveFreqs(file, 0);

            tFreqData loaded = new tFreqData(freqData.Rec, tFreqData.eSource.PcFile);
            loaded.LoadTablesFromFile(file, 0);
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
            string[] entry = { "148300", "12", "-7", "300" };
            for (int r = 0; r < 4; r++)
                freqData.TblFreq.Rows[r][1] = entry[r];
            string file = Path.Combine(ReceiverStandIn.NewFolder(), "variable.xml");
            freqData.FileSaveFreqs(file, 0);

            tFreqData loaded = new tFreqData(freqData.Rec, tFreqData.eSource.PcFile);
            loaded.LoadTablesFromFile(file, 0);
            Assert.Equal(tFreqData.eTxType.Variable, loaded.TxType);
            for (int r = 0; r < 4; r++)
                Assert.Equal(entry[r], loaded.TblFreq.Rows[r][1]);
        }

        [Fact]
        public void TableSentToTheReceiverReadsBack()
        {
            using (ReceiverStandIn receiver = new ReceiverStandIn())
            {
                receiver.Connect();
                tRecComm Rec = receiver.Rec;
                Rec.iFreqTableNum = 3;
                Rec.iTxType = 0;
                Rec.iFreqTable = new int[300];
                Rec.iFreqTable[0] = 150100;
                Rec.iFreqTable[1] = 153950;
                Rec.iFreqCnt = 2;
                Rec.SendFreqTable();
                Assert.Equal(tRecComm.eErrorType.NA, Rec.Error);
                Assert.Contains("set frequency table 3: fixed, 150100 153950", receiver.Output);

                Assert.True(Rec.GetFreqTable(3, false));
                Assert.Equal(tRecComm.eErrorType.NA, Rec.Error);
                Assert.Equal("150100", Rec.TblFreq.Rows[0][2]);
                Assert.Equal("153950", Rec.TblFreq.Rows[1][2]);

                // A frequency beyond lowest + range is refused before anything is sent.
                Rec.iFreqTable[1] = 154001;
                Rec.SendFreqTable();
                Assert.Equal(tRecComm.eErrorType.illegalFrequency, Rec.Error);
            }
        }
    }
}
