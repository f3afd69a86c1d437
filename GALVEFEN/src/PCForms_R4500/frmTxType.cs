/*
 * Dialog that records a transmitter period type and a frequency range code in sFreqRange; callers
 * read the public option buttons, txtLowFreq and sFreqRange once it closes. Both range handlers
 * derive sFreqRange from opt8MHz alone: "8000" when checked, else "4000".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALVEFEN.PCForms_R4500
{
	public partial class frmTxType : Form
	{
        public frmTxType()
        {
            InitializeComponent();
            optFixedPrd.Checked = true;
            // Already checked by the designer, so no CheckedChanged fires; sFreqRange is set
            // directly below.
            opt4MHz.Checked = true;
            // Hiding 2 MHz leaves only 4 and 8 MHz selectable.
            opt2MHz.Visible = false;
            opt8MHz.Visible = true;
            sFreqRange = "4000";
            grpBxFrqRange.ForeColor = Color.Orange;
            grpBxTxTyp.ForeColor = Color.Orange;
        }

        private void frmTxType_Load(object sender, EventArgs e)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void opt8MHz_CheckedChanged(object sender, EventArgs e)
        {
            if (opt8MHz.Checked == true)
            {
                sFreqRange = "8000";
            }
            else
            {
                sFreqRange = "4000";
            }
        }

        private void opt4MHz_CheckedChanged(object sender, EventArgs e)
        {
            if (opt8MHz.Checked == true)
            {
                sFreqRange = "8000";
            }
            else
            {
                sFreqRange = "4000";
            }
        }
	}
}
