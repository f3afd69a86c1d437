using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using GALVEFEN.Class_Utilities_Library;
using GALVEFEN.PCForms_R4500;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALVEFEN.Tests
{
    /// <summary>
    /// Runs stubs/receiver_standin.py in a folder of its own and opens the program's main window
    /// there, so tRecComm talks to the stand-in through frmMainWin's own serial port and handler.
    /// </summary>
    public sealed class ReceiverStandIn : IDisposable
    {
        public readonly string Folder;
        public readonly frmMainWin MainWin;
        readonly Process standIn;
        readonly StringBuilder output = new StringBuilder();

        public tRecComm Rec => MainWin.Rec;
        /// <summary>
        /// Copies the text under the same lock the output handler takes, so callers never read
        /// while a line is being appended.
        /// </summary>
        public string Output { get { lock (output) return output.ToString(); } }

        public ReceiverStandIn(string arguments = "")
        {
            MonoStart.MonoPatches.Apply();
            Folder = NewFolder();
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/receiver_standin.py"));
            // The -u flag makes Python unbuffered, so "ready" arrives as soon as it is printed.
            // The extra arguments are appended unquoted.
            standIn = Process.Start(new ProcessStartInfo("python3", "-u \"" + script + "\" " + arguments)
            {
                WorkingDirectory = Folder, UseShellExecute = false, RedirectStandardOutput = true
            });
            // Lines arrive on a thread-pool thread, hence the lock. At end of stream e.Data is
            // null and only a newline is added.
            standIn.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            standIn.BeginOutputReadLine();
            for (int i = 0; i < 100 && !Output.Contains("ready"); i++) Thread.Sleep(50);
            Assert.Contains("ready", Output);

            // The settings a first start would have asked for.
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\Advanced Telemetry Systems, Inc\GALVEFENWinRec_4500_12\Settings");
            settings.SetValue("Model", "R4500S");
            settings.SetValue("Driver", "T");
            settings.SetValue("ComPort", "1");
            settings.Close();
            // The window is created after this, so any relative paths it uses resolve inside the
            // per-test folder.
            Directory.SetCurrentDirectory(Folder);
            MainWin = new frmMainWin();
        }

        /// <summary>What frmMainWin's timer does to connect.</summary>
        public void Connect()
        {
            Assert.True(Rec.StartupQuery());
            // The query's result is already asserted, so marking the receiver connected here
            // mirrors a successful connect.
            Rec.fConnected = true;
        }

        /// <summary>Stops the stand-in's process, so the receiver answers nothing more.</summary>
        public void Pause() => Process.Start("kill", "-STOP " + standIn.Id).WaitForExit();

        public static string NewFolder()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call makes a new, empty
            // folder.
            string folder = Path.Combine(Path.GetTempPath(), "galvefen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Stored records of stationary detections: frequency offset, signal and time.</summary>
        public static byte[] Records(int count)
        {
            byte[] raw = new byte[count * tFileSave.ciTargetSize];
            for (int i = 0; i < count; i++)
            {
                // The offset is stored high byte first. For example, i = 7 gives 100 + 259 = 359,
                // stored as 1 and 103.
                int offset = 100 + 37 * i;
                // Each record is 11 bytes. The last two fields cycle, with i % 12 added to 8 and i
                // % 60.
                byte[] record = { (byte)(offset / 256), (byte)(offset % 256), (byte)(50 + i), 24, 1, 10, (byte)(8 + i % 12), (byte)(i % 60), 0, 5, 1 };
                Array.Copy(record, 0, raw, i * record.Length, record.Length);
            }
            return raw;
        }

        public void Dispose()
        {
            MainWin.serialPort1.Close();
            MainWin.Dispose();
            // Kill also ends a process that Pause has stopped. WaitForExit then makes sure it is
            // gone before the next test starts a new one.
            if (!standIn.HasExited) standIn.Kill();
            standIn.WaitForExit();
        }
    }
}
