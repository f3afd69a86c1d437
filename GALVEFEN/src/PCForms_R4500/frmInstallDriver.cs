/*
 * Asks whether to install the USB driver for the named receiver model and, on Install, runs the
 * setup program from the application's startup folder, waits for it to finish and records the
 * result in fSuccess. Either button closes the form, so the caller reads fSuccess after the dialog
 * returns; it stays false on Cancel or on any failure.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace GALVEFEN.PCForms_R4500
{
    public partial class frmInstallDriver : Form
    {
        /// <summary>
        /// The driver's setup program, expected in the program's own folder.
        /// </summary>
        public const string cDriverSetup = "USBDriverSetup.exe";

        /// <summary>
        /// True only when the setup program ran and exited with 0.
        /// </summary>
        public bool fSuccess;

        public frmInstallDriver(string _Model)
        {
            InitializeComponent();
            fSuccess = false;
            lblInfo.Text = "Install the USB driver for the " + _Model + " receiver?";
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            string sSetup = Path.Combine(Application.StartupPath, cDriverSetup);
            try
            {
                // UseShellExecute false starts the program directly, and WaitForExit blocks the UI
                // until setup ends so the exit code is available.
                Process process = Process.Start(new ProcessStartInfo(sSetup) { UseShellExecute = false });
                process.WaitForExit();
                fSuccess = process.ExitCode == 0;
                MessageBox.Show(fSuccess ? "The USB driver has been installed."
                                         : "The USB driver setup failed (exit code " + process.ExitCode + ").",
                                tR4500Info.sStatusBox);
            }
            catch (Exception ex)
            {
                // Reached when the setup program is missing or cannot be started; fSuccess is left
                // false.
                MessageBox.Show("Error InstallDriver 100: cannot run " + sSetup + ". " + ex.Message, tR4500Info.sStatusBox);
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
