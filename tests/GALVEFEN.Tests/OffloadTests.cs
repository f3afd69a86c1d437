using System.Data;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using GALVEFEN.Class_Utilities_Library;
using GALVEFEN.PCForms_R4500;
using Xunit;

namespace GALVEFEN.Tests
{
    public class OffloadTests
    {
        const int ciRecords = 30;

        // As frmOffload.cmbOffload_Click and GetBlockData run an offload.
        static byte[] Offload(tRecComm Rec, tRecComm.eDataType type, int count)
        {
            Rec.OffloadType = type;
            Rec.iNumBlocksToOffload = count;
            Rec.iStartBlkNum = 0;
            Rec.GetBlockData();
            Assert.Equal(tRecComm.eMsgStatus.OffloadComplete, Rec.MsgStatus);
            return Rec.bRawDataIn;
        }

        // As frmOffload.SaveOffloadData writes the raw backup and the translated CSV.
        static string[] SaveCsv(tRecComm Rec, string folder, tFileSave.eFreqDisplayFormat format)
        {
            tFileSave fileSave = new tFileSave(Rec.bRawDataIn, tFileSave.eSource.PC, Rec.ConfigRec.Info.sModel, "1.0");
            fileSave.iLowFreq = Rec.iLowestFreq;
            string raw = Path.Combine(folder, "RawData" + format + ".xml");
            fileSave.RawData(raw, Rec.bRawDataIn, tFileSave.eSource.PC, Rec.ConfigRec.Info.sModel);
            fileSave.FreqDisplayFormat = format;
            string sDiag;
            Assert.True(fileSave.XlateBufData(Path.Combine(folder, format + ".csv"), false, false, true, out sDiag, raw), fileSave.sMsg);
            return Rows(Path.Combine(folder, format + ".csv"));
        }

        // As frmXltRawData.cmbTranslate_Click converts the backup, with numLowFreq at 150 MHz.
        static string[] Recover(string folder, tFileSave.eFreqDisplayFormat format)
        {
            tFileSave restore = new tFileSave("R4500S");
            Assert.Equal(1, restore.DeCompressFile(Path.Combine(folder, "RawData" + format + ".zxd")));
            DataSet set = new DataSet("R4500S");
            set.ReadXml(Path.Combine(folder, "RawData" + format + ".xml"));
            tFileSave recover = new tFileSave(set.Tables["RawData"], tFileSave.eSource.PC, false, "R4500S", "1.0");
            recover.FreqDisplayFormat = format;
            recover.iLowFreq = format == tFileSave.eFreqDisplayFormat.FourDigits ? 0 : 150 * 1000;
            string sDiag;
            Assert.True(recover.XlateBufData(Path.Combine(folder, format + "_recover.csv"), false, false, true, out sDiag, ""));
            return Rows(Path.Combine(folder, format + "_recover.csv"));
        }

        // The stand-in holding the given records, connected as frmMainWin's timer connects.
        static ReceiverStandIn WithRecords(byte[] records)
        {
            string file = Path.Combine(ReceiverStandIn.NewFolder(), "records.raw");
            File.WriteAllBytes(file, records);
            ReceiverStandIn receiver = new ReceiverStandIn("--records \"" + file + "\"");
            receiver.Connect();
            return receiver;
        }

        static string[] Rows(string csv) => File.ReadAllLines(csv).SkipWhile(line => !line.StartsWith("Date,")).ToArray();

        [Fact]
        public void StoredRecordsOffloadToCsvAndBackup()
        {
            byte[] records = ReceiverStandIn.Records(ciRecords);
            using (ReceiverStandIn receiver = WithRecords(records))
            {
                string folder = receiver.Folder;
                tRecComm Rec = receiver.Rec;
                Assert.Equal(ciRecords.ToString(), Rec.GetNumStoredTargets());
                byte[] raw = Offload(Rec, tRecComm.eDataType.Stored, ciRecords);
                Assert.Equal(records, raw.Take(records.Length).ToArray());

                string[] csv = SaveCsv(Rec, folder, tFileSave.eFreqDisplayFormat.FourDigits);
                // Frequency (four digits of lowest + offset) and signal of each record.
                for (int i = 0; i < ciRecords - 1; i++)
                    Assert.Contains(csv, line => line.Contains("," + (100 + 37 * i) + "," + (50 + i) + ","));
                Assert.Equal(csv, Recover(folder, tFileSave.eFreqDisplayFormat.FourDigits));
                string[] full = SaveCsv(Rec, folder, tFileSave.eFreqDisplayFormat.SixDigits);
                Assert.Contains(full, line => line.Contains(",150100,50,"));
                Assert.Equal(full, Recover(folder, tFileSave.eFreqDisplayFormat.SixDigits));

                // The workbook is a zip package holding the data.
                string xlsx = Path.Combine(folder, "data.xlsx");
                // As SaveOffloadData does for an .xlsx name.
                tFileSave fileSave = new tFileSave(Rec.bRawDataIn, tFileSave.eSource.PC, "R4500S", "1.0");
                fileSave.iLowFreq = Rec.iLowestFreq;
                fileSave.FreqDisplayFormat = tFileSave.eFreqDisplayFormat.SixDigits;
                string sDiag;
                Assert.True(fileSave.XlateBufData(xlsx, false, false, true, out sDiag, ""));
                using (frmOffload offload = new frmOffload(false, "R4500S"))
                    offload.ExcelDataFile(xlsx, fileSave.dsOut);
                using (Package package = Package.Open(xlsx, FileMode.Open, FileAccess.Read))
                {
                    PackagePart sheet = package.GetParts().First(p => p.Uri.ToString().Contains("sheet1"));
                    string text = new StreamReader(sheet.GetStream()).ReadToEnd();
                    Assert.Contains("150100", text);
                }
            }
        }

        [Fact]
        public void AllOfMemoryOffloadsTheWholeMemory()
        {
            byte[] records = ReceiverStandIn.Records(5);
            using (ReceiverStandIn receiver = WithRecords(records))
            {
                tRecComm Rec = receiver.Rec;
                // As frmOffload asks for all of memory: the full capacity, start and count ignored.
                byte[] raw = Offload(Rec, tRecComm.eDataType.All, Rec.ciMaxNumTargetsInMem);
                Assert.Equal(Rec.ciMaxNumTargetsInMem, Rec.iNumBlksReceived);
                Assert.Equal(records, raw.Take(records.Length).ToArray());
                Assert.Equal(0xff, raw[(Rec.ciMaxNumTargetsInMem - 1) * tFileSave.ciTargetSize]);
            }
        }

        [Fact]
        public void DeletedDataIsRecoveredAfterDelete()
        {
            byte[] records = ReceiverStandIn.Records(5);
            using (ReceiverStandIn receiver = WithRecords(records))
            {
                tRecComm Rec = receiver.Rec;
                Rec.SendDeleteDataCmd();
                Assert.Equal(tRecComm.eErrorType.NA, Rec.Error);
                Assert.Equal("0", Rec.GetNumStoredTargets());
                Assert.Equal(5, Rec.iNumDeletedDataBlocks);
                byte[] raw = Offload(Rec, tRecComm.eDataType.Deleted, 0);
                Assert.Equal(records, raw.Take(records.Length).ToArray());
            }
        }
    }
}
