using System;
using System.Windows.Forms;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Diagnostics;

namespace GALVEFEN.PCForms_R4500
{
	[System.Security.Permissions.HostProtection(SharedState = true, Synchronization = true,
		ExternalProcessMgmt = true, SelfAffectingProcessMgmt = true),
		System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust"),
		System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
	sealed partial class frmSpreadsheetEditor : System.Windows.Forms.Form
	{
        //vars
        private string m_sAppName;              //The app in charge
        private string m_sEditorName;           //The application token (consistent across languages)
        private string m_sEditorArguments;      //The app args + "%f"

        /// <summary>
        /// The given name goes into the note label when the stored settings cannot be read; the
        /// public constructor uses "The application".
        /// </summary>
        private frmSpreadsheetEditor(string strAppName)
        {
            m_sAppName = strAppName;
            InitializeComponent();
        }

        public frmSpreadsheetEditor()
        {
            m_sAppName = "The application";
            InitializeComponent();
        }

        private void SpreadsheetEditorForm_Load(object sender, System.EventArgs e)
        {
            // initialize the editor vars
            RegistryPermission registryPermission = new RegistryPermission(RegistryPermissionAccess.Read | RegistryPermissionAccess.Write, @"HKEY_CURRENT_USER\Software\0");
            // CreateSubKey opens or creates each level, so the Settings key exists even on first
            // run. btnOK_Click and FillDataBox use the same key path, so keep all three in step.
            RegistryKey HKCU = Registry.CurrentUser.OpenSubKey(@"Software", true);
            RegistryKey Hkey1 = HKCU.CreateSubKey("Advanced Telemetry Systems, Inc");
            RegistryKey Hkey2 = Hkey1.CreateSubKey("GALVEFENWinRec_4500_12");
            RegistryKey Hkey3 = Hkey2.CreateSubKey("Settings");
            try
            {
                // A value that is absent reads as null. FillDataBox treats a null or empty name as
                // Excel.
                m_sEditorName = (string)Hkey3.GetValue("EditorName");
                m_sEditorArguments = (string)Hkey3.GetValue("EditorArguments");
            }
            catch (Exception)
            {
                m_sEditorName = "Excel";
                m_sEditorArguments = "%f";
                string strStaticTxt1 = "Note: For the argument sequence use a %f where the filename is suppose to appear. ";
                string strStaticTxt2 = " will inset it when the file is to be viewed.";
                lbl.Text = strStaticTxt1 + m_sAppName + strStaticTxt2;
            }
            // The arguments box keeps its designer text "%f" when none are stored.
            txtbxAppName.Text = m_sEditorName;
            if (m_sEditorArguments != null)
                txtbxArguments.Text = m_sEditorArguments;
            Hkey3.Close();
            Hkey2.Close();
            Hkey1.Close();
            HKCU.Close();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                m_sEditorName = txtbxAppName.Text.ToString();
                m_sEditorArguments = txtbxArguments.Text.ToString();
                RegistryPermission registryPermission = new RegistryPermission(RegistryPermissionAccess.Read | RegistryPermissionAccess.Write, @"HKEY_CURRENT_USER\Software\0");
                RegistryKey HKCU = Registry.CurrentUser.OpenSubKey(@"Software", true);
                RegistryKey Hkey1 = HKCU.CreateSubKey("Advanced Telemetry Systems, Inc");
                RegistryKey Hkey2 = Hkey1.CreateSubKey("GALVEFENWinRec_4500_12");
                RegistryKey Hkey3 = Hkey2.CreateSubKey("Settings");
                // Any failure while saving is ignored, and the form still closes.
                Hkey3.SetValue("EditorName", m_sEditorName);
                Hkey3.SetValue("EditorArguments", m_sEditorArguments);
                Hkey3.Close();
            }
            catch (Exception)
            {
            }
            Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        // Launches the specified application to show the data file
        public void FillDataBox(string _DataFileName)
        {
            // Only SecurityException is caught here. A failure from Start, such as an editor that
            // cannot be found, reaches the caller.
            try
            {
                string strEditorName;
                string strEditorArguments;
                Process p1 = new Process();

                // Read the registry and see if we have already setup the editor.
                // The value is EditorName under the application's Settings key
                RegistryPermission registryPermission = new RegistryPermission(RegistryPermissionAccess.Read | RegistryPermissionAccess.Write, @"HKEY_CURRENT_USER\Software\0");
                RegistryKey HKCU = Registry.CurrentUser.OpenSubKey(@"Software", true);
                RegistryKey Hkey1 = HKCU.CreateSubKey("Advanced Telemetry Systems, Inc");
                RegistryKey Hkey2 = Hkey1.CreateSubKey("GALVEFENWinRec_4500_12");
                RegistryKey Hkey3 = Hkey2.CreateSubKey("Settings");

                try
                {
                    strEditorName = (string)Hkey3.GetValue("EditorName");
                    strEditorArguments = (string)Hkey3.GetValue("EditorArguments");
                }
                catch (Exception)
                {
                    // There is no EditorName, set it to Excel as default
                    strEditorName = "Excel";
                    strEditorArguments = "%f";
                }

                // Check for empty string
                if ((strEditorName == "") || (strEditorName == null))
                {
                    // The stored arguments are replaced as well, so the fallback is always Excel
                    // with a bare "%f".
                    strEditorName = "Excel";
                    strEditorArguments = "%f";
                }
                Hkey3.Close();
                Hkey2.Close();
                Hkey1.Close();
                HKCU.Close();

                // Create a string var for args
                // The quotes wrap just the file name, so the other arguments stay apart. For
                // example, "/e %f" with C:\My Data\t.csv becomes /e "C:\My Data\t.csv", so a path
                // with spaces stays one argument.
                strEditorArguments = strEditorArguments.Replace("%f", "\"" + _DataFileName + "\"");
                // Kick off the app with the file and args
                p1.EnableRaisingEvents = false;
                // A bare name such as "Excel" works because .NET Framework starts the process
                // through the shell by default.
                p1.StartInfo.FileName = strEditorName;
                p1.StartInfo.Arguments = strEditorArguments;
                p1.Start();
                p1.Dispose();
            }
            catch (System.Security.SecurityException SecEx)
            {
                MessageBox.Show("Error Select Spreadsheet Editor 10:" + SecEx.Message + " Call to unsecured member was stopped by code access security!", "GALVEFENWinRec Status Box");
            }
        }
    }
}
