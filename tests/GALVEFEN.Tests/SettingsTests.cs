/*
 * Settings dialogs are driven without a user. Each dialog gets a Shown handler that fills in
 * fields and clicks OK, which ends ShowDialog. The tests check that a chosen COM port is stored
 * under each port name, that the spreadsheet editor dialog keeps stored arguments, and that a data
 * path with a space reaches the editor as one argument. The last test checks that closing the
 * serial output display releases its port while the main window can still connect.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GALVEFEN.Class_Utilities_Library;
using GALVEFEN.PCForms_R4500;
using Microsoft.Win32;
using Xunit;

namespace GALVEFEN.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ChosenComPortReachesTheNamesTheMainWindowReads()
        {
            tComPortList PortList = new tComPortList();
            using (frmComPort form = new frmComPort())
            {
                form.serPorts = PortList;
                // Shown fires once the modal dialog is up. Clicking OK closes it, so ShowDialog
                // returns.
                form.Shown += (s, e) =>
                {
                    ((NumericUpDown)form.Controls["numPort"]).Value = 2;
                    ((Button)form.Controls["btnOk"]).PerformClick();
                };
                form.ShowDialog();
                // The list is read back from the form after the dialog rather than kept from
                // before, so the assertions see whatever object the dialog left there.
                PortList = form.serPorts;
            }
            // Only strPortUsed carries the "COM" prefix. The other two hold the bare number, 2.
            Assert.Equal("COM2", PortList.strPortUsed);
            Assert.Equal("2", PortList.strSelectedComPort);
            Assert.Equal("2", PortList.strLastPortUsed);
        }

        const string sSettings = @"Software\Advanced Telemetry Systems, Inc\GALVEFENWinRec_4500_12\Settings";
        // frmSpreadsheetEditor is internal; Settings > Select Spreadsheet Editor opens it.
        static readonly Type editor = typeof(frmMainWin).Assembly.GetType("GALVEFEN.PCForms_R4500.frmSpreadsheetEditor");

        static void StoreEditor(string name, string arguments)
        {
            RegistryKey settings = Registry.CurrentUser.CreateSubKey(sSettings);
            settings.SetValue("EditorName", name);
            settings.SetValue("EditorArguments", arguments);
            settings.Close();
        }

        [Fact]
        public void StoredEditorArgumentsStayWhenTheEditorIsChosenAgain()
        {
            StoreEditor("editor", "ARG1 %f");
            using (Form form = (Form)Activator.CreateInstance(editor))
            {
                // OK is clicked without touching any field, so the stored arguments should survive
                // unchanged.
                form.Shown += (s, e) => ((Button)form.Controls["btnOK"]).PerformClick();
                form.ShowDialog();
            }
            Assert.Equal("ARG1 %f", Registry.CurrentUser.OpenSubKey(sSettings).GetValue("EditorArguments"));
        }

        [Fact]
        public void DataFileIsViewedWithTheStoredArgumentsApart()
        {
            // mkdir -p stands in for the editor. If the path with the space in "My Data" arrives
            // as one argument, a directory named t.csv appears exactly at the file path. If it is
            // split at the space, other directories are made instead and the check fails.
            StoreEditor("mkdir", "-p %f");
            string file = System.IO.Path.Combine(ReceiverStandIn.NewFolder(), "My Data", "t.csv");
            using (Form form = (Form)Activator.CreateInstance(editor))
                editor.GetMethod("FillDataBox").Invoke(form, new object[] { file });
            // The command runs in its own process, so the check polls for up to 100 × 50 ms = 5 s.
            for (int i = 0; i < 100 && !System.IO.Directory.Exists(file); i++)
                System.Threading.Thread.Sleep(50);
            Assert.True(System.IO.Directory.Exists(file));
        }

        [Fact]
        public void SerialOutputClosedWithTheCloseBoxLetsThePortGo()
        {
            using (ReceiverStandIn receiver = new ReceiverStandIn("--display"))
            {
                frmSerialInDisplay display = null;
                // Closes the display as its close box does, once the main window has shown it.
                Timer closer = new Timer { Interval = 500 };
                closer.Tick += (s, e) =>
                {
                    display = Application.OpenForms.OfType<frmSerialInDisplay>().FirstOrDefault();
                    // Ticks come every 500 ms. Until the display has opened, FirstOrDefault gives
                    // null and nothing happens.
                    display?.Close();
                };
                closer.Start();
                // The handler is private, so it is reached by reflection with a null sender.
                typeof(frmMainWin).GetMethod("mnuViewReceiverSerialOutput_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(receiver.MainWin, new object[] { null, EventArgs.Empty });
                closer.Dispose();
                Assert.False(display.serPortRecDisp.IsOpen);
                receiver.Connect();
            }
        }
    }
}
