/*
 * Lets the user choose a serial port from 1 to 99. On load, the list is filled from serPorts and
 * the saved port is preselected. Clicking a "COMn" entry sets the number, and OK writes that
 * number back into serPorts.
 */
using System;
using System.Windows.Forms;
using GALVEFEN.Class_Utilities_Library;

namespace GALVEFEN.PCForms_R4500
{
    public partial class frmComPort : Form
    {
        /// <summary>
        /// Set by the caller before ShowDialog. OK writes the chosen port into it; Cancel leaves
        /// it unchanged.
        /// </summary>
        public tComPortList serPorts;

        public frmComPort()
        {
            InitializeComponent();
        }

        private void frmComPort_Load(object sender, EventArgs e)
        {
            lstPorts.Items.AddRange(serPorts.strComPorts);
            // The saved port must parse as an integer from 1 to 99, or this line throws.
            numPort.Value = Convert.ToInt32(serPorts.strSelectedComPort);
        }

        private void lstPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Port names such as "COM3" select their number.
            string sPort = Convert.ToString(lstPorts.SelectedItem);
            int iPort;
            // For "COM12", Substring(3) gives "12". Names that aren't numeric or fall outside the
            // spin box range leave the number unchanged.
            if (sPort.StartsWith("COM") && int.TryParse(sPort.Substring(3), out iPort)
                && iPort >= numPort.Minimum && iPort <= numPort.Maximum)
            {
                numPort.Value = iPort;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            serPorts.iSelectedComPort = (int)numPort.Value;
            // For port 5, the three fields become 5, "5" and "COM5".
            serPorts.strLastPortUsed = Convert.ToString(serPorts.iSelectedComPort);
            serPorts.strPortUsed = "COM" + serPorts.strLastPortUsed;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
