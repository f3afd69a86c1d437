using System;
using System.Windows.Forms;
using GALVEFEN.PCForms_R4500;

namespace GALVEFEN.Winrec_R4500A
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMainWin());
        }
    }
}
