/*
 * Shows the current access level read from the current user's registry settings key: "Factory"
 * when the Access value is "470", otherwise "User".
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace GALVEFEN.PCForms_R4500
{
    public partial class frmManager : Form
    {
        public frmManager()
        {
            InitializeComponent();
            // Shows the level granted by the Access value that frmMainWin.ReadRegistryInstallDriver
            // reads; this form only reports it.
            RegistryKey regRead = Registry.CurrentUser.OpenSubKey("Software\\Advanced Telemetry Systems, Inc\\GALVEFENWinRec_4500_12\\Settings");
            // A missing key gives null, and a null or any other value falls through to "User".
            string strAccessLevel = regRead == null ? null : (string)regRead.GetValue("Access");
            if (strAccessLevel == "470")
                lblAccessLevel.Text = "Factory";
            else
                lblAccessLevel.Text = "User";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
