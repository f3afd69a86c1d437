using System.IO;
using System.Linq;
using System.Threading;
using GALVEFEN.Class_Utilities_Library;
using Xunit;

namespace GALVEFEN.Tests
{
    public class ReceiverTests
    {
        [Fact]
        public void StartQueryReportsTheReceiversModel()
        {
            using (ReceiverStandIn receiver = new ReceiverStandIn("--model R8520C"))
            {
                Assert.True(receiver.Rec.StartupQuery());
                Assert.Equal("R8520C", receiver.Rec.sModel);
                Assert.Equal("R8520C", receiver.Rec.ConfigRec.Info.sModel);
            }
        }

        [Fact]
        public void DspFirmwareReachesTheReceiverWhole()
        {
            using (ReceiverStandIn receiver = new ReceiverStandIn("--model R4520C --firmware dsp.bin"))
            {
                receiver.Connect();
                // i * 7 is truncated to a byte, so the 500 bytes form a varied pattern and a
                // dropped or reordered block changes the comparison below.
                byte[] firmware = Enumerable.Range(0, 500).Select(i => (byte)(i * 7)).ToArray();
                string file = Path.Combine(receiver.Folder, "firmware.icp");
                File.WriteAllBytes(file, firmware);
                // As frmUploadDSPFirmware.btnUploadFile_Click starts the upload.
                receiver.Rec.binUploader = new BinaryReader(File.OpenRead(file));
                receiver.Rec.SendDspFirmware();
                receiver.Rec.binUploader.Close();
                Assert.Equal(tRecComm.eMsgStatus.DspUpdateComplete, receiver.Rec.MsgStatus);
                Assert.Equal(3, receiver.Rec.iNumBlksSent);
                Assert.Equal(firmware, File.ReadAllBytes(Path.Combine(receiver.Folder, "dsp.bin")));
            }
        }

        [Fact]
        public void DspUploadThatTheReceiverNeverAnswersFails()
        {
            using (ReceiverStandIn receiver = new ReceiverStandIn("--model R4520C"))
            {
                receiver.Connect();
                string file = Path.Combine(receiver.Folder, "firmware.icp");
                File.WriteAllBytes(file, new byte[500]);
                receiver.Rec.binUploader = new BinaryReader(File.OpenRead(file));
                receiver.Pause();
                // The upload runs on its own thread, so Join can cap the test at 40 s if
                // SendDspFirmware never returns. IsBackground keeps a stuck thread from holding
                // the test process open.
                Thread upload = new Thread(receiver.Rec.SendDspFirmware) { IsBackground = true };
                upload.Start();
                Assert.True(upload.Join(40000));
                // The reader is closed only after the thread has finished with it.
                receiver.Rec.binUploader.Close();
                Assert.Equal(tRecComm.eMsgStatus.Fail, receiver.Rec.MsgStatus);
                Assert.Equal(tRecComm.eErrorType.FailTimeOut, receiver.Rec.Error);
            }
        }
    }
}
