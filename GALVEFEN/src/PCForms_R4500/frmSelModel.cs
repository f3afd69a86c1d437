/*
 * Lets the user choose a receiver model from the tInfo.eRecType names, and callers read sModel
 * once the form closes.
 */
using System;
using System.Windows.Forms;
using GALVEFEN.Class_Utilities_Library;

namespace GALVEFEN.PCForms_R4500
{
    public partial class frmSelModel : Form
    {
        /// <summary>
        /// The chosen model. It keeps the model passed in unless OK is clicked.
        /// </summary>
        public string sModel;

        public frmSelModel(string _Model)
        {
            InitializeComponent();
            sModel = _Model;
            cmbModel.Items.AddRange(Enum.GetNames(typeof(tInfo.eRecType)));
            cmbModel.SelectedItem = _Model;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // If no item is selected, for example because _Model matched none of the listed names,
            // OK keeps the model that was passed in, just as Cancel does.
            if (cmbModel.SelectedItem != null)
            {
                sModel = (string)cmbModel.SelectedItem;
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
