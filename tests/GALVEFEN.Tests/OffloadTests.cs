/*
 * Tests offloading stored, whole-memory and deleted records from a connected ReceiverStandIn, and
 * what is made from the raw bytes. These products are a translated CSV in four- and six-digit
 * frequency formats, a compressed backup that recovers to the same rows, a view stylesheet, and an
 * xlsx workbook. Further tests check UTM conversion, workbook cell references past column AZ,
 * failure over a port that was never opened, and a block count set to zero when the start lies
 * past the stored data. Offload, SaveCsv and Recover repeat the form's steps in order so each test
 * runs the same sequence.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Packaging;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Xml;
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
            // These three fields are set before GetBlockData so the offload knows its type, count
            // and start; the bytes it reads are left in bRawDataIn.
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
            // iLowFreq comes from the receiver, so six-digit output can add it to each record's
            // stored offset.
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
            // The .zxd backup from SaveCsv must decompress, with DeCompressFile returning 1,
            // before the RawData table is read from the .xml beside it.
            Assert.Equal(1, restore.DeCompressFile(Path.Combine(folder, "RawData" + format + ".zxd")));
            DataSet set = new DataSet("R4500S");
            set.ReadXml(Path.Combine(folder, "RawData" + format + ".xml"));
            tFileSave recover = new tFileSave(set.Tables["RawData"], tFileSave.eSource.PC, false, "R4500S", "1.0");
            recover.FreqDisplayFormat = format;
            // With 0, the four-digit rows still match the saved CSV; six-digit rows need 150000 to
            // rebuild 150100 from the first record's offset of 100.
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
            // The receiver is started with --records naming the file, so its stored data begins
            // with these bytes.
            ReceiverStandIn receiver = new ReceiverStandIn("--records \"" + file + "\"");
            receiver.Connect();
            return receiver;
        }

        /// <summary>
        /// Keeps the CSV from its "Date," header line onward, so comparisons cover the data rows
        /// alone.
        /// </summary>
        static string[] Rows(string csv) => File.ReadAllLines(csv).SkipWhile(line => !line.StartsWith("Date,")).ToArray();

        [Fact]
        public void StoredRecordsOffloadToCsvAndBackup()
        {
            byte[] records = ReceiverStandIn.Records(ciRecords);
            using (ReceiverStandIn receiver = WithRecords(records))
            {
                string folder = receiver.Folder;
                tRecComm Rec = receiver.Rec;
                // GetNumStoredTargets returns the count as text, "30" here.
                Assert.Equal(ciRecords.ToString(), Rec.GetNumStoredTargets());
                byte[] raw = Offload(Rec, tRecComm.eDataType.Stored, ciRecords);
                // raw may be longer than the records written, so only its leading bytes are
                // compared.
                Assert.Equal(records, raw.Take(records.Length).ToArray());

                string[] csv = SaveCsv(Rec, folder, tFileSave.eFreqDisplayFormat.FourDigits);
                // The view copy links the stylesheet written beside it.
                Assert.Contains("href='FourDigitsRec4500SViewData.xsl'", File.ReadAllText(Path.Combine(folder, "FourDigitsRec4500SViewData_h.xml")));
                Assert.True(File.Exists(Path.Combine(folder, "FourDigitsRec4500SViewData.xsl")));
                // Frequency (four digits of lowest + offset) and signal of each record.
                for (int i = 0; i < ciRecords - 1; i++)
                    Assert.Contains(csv, line => line.Contains("," + (100 + 37 * i) + "," + (50 + i) + ","));
                // The CSV rebuilt from the backup must equal the one made directly from the
                // offload.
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
                // ExcelDataFile writes the dsOut DataSet that XlateBufData filled, so the workbook
                // holds the translated six-digit rows.
                using (frmOffload offload = new frmOffload(false, "R4500S"))
                    offload.ExcelDataFile(xlsx, fileSave.dsOut);
                using (Package package = Package.Open(xlsx, FileMode.Open, FileAccess.Read))
                {
                    // The workbook is opened as a package through System.IO.Packaging, and the
                    // first part whose URI contains sheet1 is read as text.
                    PackagePart sheet = package.GetParts().First(p => p.Uri.ToString().Contains("sheet1"));
                    string text = new StreamReader(sheet.GetStream()).ReadToEnd();
                    Assert.Contains("150100", text);
                }
            }
        }

        [Fact]
        public void WorkbookColumnsPastAZGetTheirOwnReferences()
        {
            DataSet wide = new DataSet();
            DataTable table = wide.Tables.Add("Wide");
            // Sixty columns carry references past Z and AZ: 0-based column 52 is BA and 59 is BH,
            // and the single data row lands on row 2.
            for (int c = 0; c < 60; c++)
                table.Columns.Add("C" + c);
            table.Rows.Add(Enumerable.Range(0, 60).Select(c => (object)c).ToArray());
            string xlsx = Path.Combine(ReceiverStandIn.NewFolder(), "wide.xlsx");
            using (frmOffload offload = new frmOffload(false, "R4500S"))
                offload.ExcelDataFile(xlsx, wide);
            using (Package package = Package.Open(xlsx, FileMode.Open, FileAccess.Read))
            {
                string text = new StreamReader(package.GetParts().First(p => p.Uri.ToString().Contains("sheet1")).GetStream()).ReadToEnd();
                Assert.Contains("r=\"BA2\"", text);
                Assert.Contains("r=\"BH2\"", text);
            }
        }

        [Fact]
        public void ViewStylesheetWithCodedParametersIsWellFormed()
        {
            string xsl = Path.Combine(ReceiverStandIn.NewFolder(), "Rec4500CViewData.xsl");
            new tFileSave("R4500C").WriteStylesheet(xsl, true, true, false, true, true, true);
            // Loading throws if the written stylesheet is not well-formed XML, which is all this
            // test checks.
            new XmlDocument().Load(xsl);
        }

        [Fact]
        public void UtmFixesGetTheirZoneAndNorthing()
        {
            MethodInfo convert = typeof(tFileSave).GetMethod("ConvertToUTM", BindingFlags.NonPublic | BindingFlags.Instance);
            // ConvertToUTM is private and called through reflection; it returns easting, northing
            // and zone as strings, and 105.5 E gives zone ⌊(105.5 + 180) / 6⌋ + 1 = 48.
            string[] utm = (string[])convert.Invoke(new tFileSave("R4500S"), new object[] { 40.0, 105.5, tFileSave.eHemisphere.N, tFileSave.eHemisphere.E });
            Assert.Equal("48", utm[2]);
            // 2.9 degrees west of zone 13's meridian, where the fourth-order term adds 2.2 m.
            utm = (string[])convert.Invoke(new tFileSave("R4500S"), new object[] { 40.0, 107.9, tFileSave.eHemisphere.N, tFileSave.eHemisphere.W });
            Assert.Equal(new[] { "252438.3", "4431786.2", "13" }, utm);
        }

        [Fact]
        public void OffloadOverALostPortReportsFailure()
        {
            // COM9 is built but never opened, while fConnected says it is connected; the offload
            // must report Fail with BadOffload instead of letting an exception escape.
            tRecComm Rec = new tRecComm("R4500S") { serPort = new SerialPort("COM9"), fConnected = true, OffloadType = tRecComm.eDataType.Stored };
            Rec.GetBlockData();
            Assert.Equal(tRecComm.eMsgStatus.Fail, Rec.MsgStatus);
            Assert.Equal(tRecComm.eErrorType.BadOffload, Rec.Error);
        }

        [Fact]
        public void StartPastTheStoredDataLeavesNothingToOffload()
        {
            using (frmOffload offload = new frmOffload(false, "R4500S"))
            {
                typeof(frmOffload).GetField("iMaxNumOffloadBlk", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(offload, 40);
                offload.txtNumBlksToOffload.Text = "40";
                offload.txtStartBlkNum.Text = "50";
                // The validation handler is called directly with a null sender; start 50 lies past
                // the 40 stored blocks, so no block remains and the count becomes 0.
                typeof(frmOffload).GetMethod("txtStartBlkNum_Validated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(offload, new object[] { null, EventArgs.Empty });
                Assert.Equal("0", offload.txtNumBlksToOffload.Text);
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
                // iNumBlksReceived reaches the full capacity even though only five records were
                // written.
                Assert.Equal(Rec.ciMaxNumTargetsInMem, Rec.iNumBlksReceived);
                Assert.Equal(records, raw.Take(records.Length).ToArray());
                // The first byte of the last slot, at (capacity − 1) × ciTargetSize and beyond the
                // five written records, reads 0xff.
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
                // After the delete, the stored count reads "0" while iNumDeletedDataBlocks keeps
                // the five records that a Deleted offload can still read.
                Rec.SendDeleteDataCmd();
                Assert.Equal(tRecComm.eErrorType.NA, Rec.Error);
                Assert.Equal("0", Rec.GetNumStoredTargets());
                Assert.Equal(5, Rec.iNumDeletedDataBlocks);
                // A count of 0 is passed, yet the Deleted offload still returns all five records.
                byte[] raw = Offload(Rec, tRecComm.eDataType.Deleted, 0);
                Assert.Equal(records, raw.Take(records.Length).ToArray());
            }
        }
    }
}
