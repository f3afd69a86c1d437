/*
 * Checks that an external data file reads through frmExtTranslate.ReadExtDataFile into a buffer
 * that tFileSave translates into CSV rows. It also checks that a file not in the index,byte form
 * throws FormatException instead of yielding data.
 */
using System;
using System.IO;
using System.Linq;
using GALVEFEN.Class_Utilities_Library;
using GALVEFEN.PCForms_R4500;
using Xunit;

namespace GALVEFEN.Tests
{
    public class ConvertTests
    {
        [Fact]
        public void ExternalDataFileTranslatesToCsv()
        {
            // One line a byte: index, then the byte, as the external data output file holds it.
            string folder = ReceiverStandIn.NewFolder();
            string file = Path.Combine(folder, "external.txt");
            File.WriteAllLines(file, ReceiverStandIn.Records(3).Select((b, i) => i + "," + b));

            // As frmExtTranslate.cmbTranslate_Click translates it.
            tFileSave FS = new tFileSave(frmExtTranslate.ReadExtDataFile(file), tFileSave.eSource.PC, true, "R4500S", "1.0");
            string sDiag;
            // FS.sMsg is passed as the assert's message, so a failed translation shows tFileSave's
            // own reason; the output name is the input path without its extension plus
            // _recover.csv, giving external_recover.csv.
            Assert.True(FS.XlateBufData(Path.ChangeExtension(file, null) + "_recover.csv", false, false, true, out sDiag, ""), FS.sMsg);
            string[] csv = File.ReadAllLines(Path.Combine(folder, "external_recover.csv"));
            Assert.Contains(csv, line => line.EndsWith(",0,100,50,0,5,1,"));
            Assert.Contains(csv, line => line.EndsWith(",1,137,51,0,5,1,"));

            File.WriteAllText(file, "\u0001\u0002 not, a data file");
            Assert.Throws<FormatException>(() => frmExtTranslate.ReadExtDataFile(file));
        }
    }
}
