/*
 * Dialog that lets the user pick a value in its spinner and passes it back through iLowestFreq
 * when OK is pressed.
 */
using System;
using System.Windows.Forms;
using GALVEFEN.Class_Utilities_Library;
using System.Data.SqlClient;

namespace GALVEFEN.PCForms_R4500
{
    public partial class frmEnterLowestFreq : Form
    {
        /// <summary>
        /// Stays 0 unless OK is clicked, because the field is set only in btnOk_Click.
        /// </summary>
        public Int32 iLowestFreq;

        public frmEnterLowestFreq()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            iLowestFreq = (Int32)numLowFreq.Value;
            this.Close();
        }
    }
}
