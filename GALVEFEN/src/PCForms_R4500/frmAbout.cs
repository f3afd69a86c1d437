/*
 * Shows the program name, the receiver model passed to the constructor and the executing
 * assembly's version in a small box that the OK button closes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace GALVEFEN.PCForms_R4500
{
    public partial class frmAbout : Form
    {
        public frmAbout(string _Model)
        {
            InitializeComponent();
            lblProgram.Text = tR4500Info.cApplication;
            lblModel.Text = "Receiver Model: " + _Model;
            lblVersion.Text = "Version: " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
