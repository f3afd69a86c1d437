/*
 * Tests that configuration survives a round trip. Over a connected ReceiverStandIn, a changed
 * store rate and an untouched aerial timeout are sent and then read back. Separately, a tConfig is
 * saved to a file, read, and saved again, and both files must write the same comma-ended rows.
 */
using System.IO;
using System.Linq;
using GALVEFEN.Class_Utilities_Library;
using Xunit;

namespace GALVEFEN.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void ChangedConfigurationSentToTheReceiverReadsBack()
        {
            using (ReceiverStandIn receiver = new ReceiverStandIn())
            {
                receiver.Connect();
                tRecComm Rec = receiver.Rec;
                // GetRecConfig runs first so that ConfigRec holds the receiver's current values,
                // here the defaults 60 and 150100, before anything is changed.
                Rec.GetRecConfig();
                Assert.Equal(tRecComm.eMsgStatus.ConfigComplete, Rec.MsgStatus);
                Assert.Equal("60", Rec.ConfigRec.strStoreRt);
                Assert.Equal("150100", Rec.ConfigRec.strRefFreq);

                Rec.ConfigRec.strStoreRt = "90";
                Rec.SendRecConfig();
                Assert.Equal(tRecComm.eErrorType.NA, Rec.Error);
                Rec.SendRecClock();
                Assert.Equal(tRecComm.eErrorType.NA, Rec.Error);
                // SendRecClock sends the PC's time, and the receiver's output text must show the
                // current year it received.
                Assert.Contains("set time: year " + System.DateTime.Now.Year, receiver.Output);

                // Clearing strStoreRt before the read means the next assert proves that 90 came
                // back from the receiver and was not simply left in ConfigRec.
                Rec.ConfigRec.strStoreRt = "";
                Rec.GetRecConfig();
                Assert.Equal("90", Rec.ConfigRec.strStoreRt);
                Assert.Equal("150100", Rec.ConfigRec.strRefFreq);
            }
        }

        [Fact]
        public void AerialTimeoutSentUnchangedReadsBackTheSame()
        {
            // Starts the receiver as model R4520C, whose configuration reports an aerial timeout
            // of 5.
            using (ReceiverStandIn receiver = new ReceiverStandIn("--model R4520C"))
            {
                receiver.Connect();
                tRecComm Rec = receiver.Rec;
                Rec.GetRecConfig();
                Assert.Equal("5", Rec.ConfigRec.strAerTimeOut);
                // Sending the configuration unchanged must leave the timeout alone: the read after
                // the write still gives 5.
                Rec.SendRecConfig();
                Assert.Equal(tRecComm.eErrorType.NA, Rec.Error);
                Rec.GetRecConfig();
                Assert.Equal("5", Rec.ConfigRec.strAerTimeOut);
            }
        }

        [Fact]
        public void SavedConfigurationFileReadsBackToTheSameRows()
        {
            tConfig config = new tConfig("R4500S");
            config.strLowFreq = "148000";
            config.strRefFreq = "148100";
            config.strStoreRt = "60";
            config.strPR1 = "19";
            string folder = ReceiverStandIn.NewFolder();
            config.SaveConfig(Path.Combine(folder, "a.cfg"), config, tConfig.eSource.PC);

            tConfig read = new tConfig("R4500S");
            read.ReadFile(Path.Combine(folder, "a.cfg"));
            read.SaveConfig(Path.Combine(folder, "b.cfg"), read, tConfig.eSource.PC);
            // Only lines ending in a comma are compared, so any other lines in the files play no
            // part in the check.
            string[] first = File.ReadAllLines(Path.Combine(folder, "a.cfg")).Where(l => l.EndsWith(",")).ToArray();
            string[] again = File.ReadAllLines(Path.Combine(folder, "b.cfg")).Where(l => l.EndsWith(",")).ToArray();
            // The offset row is RefFreq minus LowFreq: 148100 − 148000 = 100.
            Assert.Contains("Ref Frequency offset,100,", first);
            Assert.Contains("PR1,19,", first);
            Assert.Equal(first, again);

            // Another configuration saved through this one keeps its own offset.
            new tConfig("R4500S").SaveConfig(Path.Combine(folder, "c.cfg"), config, tConfig.eSource.PC);
            // The 100 comes from the passed config's 148100 and 148000, not from the blank tConfig
            // that writes the file.
            Assert.Contains("Ref Frequency offset,100,", File.ReadAllLines(Path.Combine(folder, "c.cfg")));
            // GetModel gives the eRecType value of the model name the tInfo was built with, here
            // R8500N.
            Assert.Equal((int)tInfo.eRecType.R8500N, new tInfo("R8500N").GetModel());
        }
    }
}
