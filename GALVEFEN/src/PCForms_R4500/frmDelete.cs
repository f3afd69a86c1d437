/*
 * Asks for confirmation and, on Yes, runs the receiver's delete-data command on a worker thread,
 * then reports the result and closes.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using GALVEFEN.Class_Utilities_Library;

namespace GALVEFEN.PCForms_R4500
{
    public partial class frmDelete : Form
    {
        public tRecComm Rec;

        public frmDelete(string _Model)
        {
            InitializeComponent();
            Rec = new tRecComm(_Model);
            lblQuestion.Text = "Delete all data in the " + _Model + " receiver?";
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            string strErrTxt;
            // Both buttons are disabled first, so neither can be clicked again while DoEvents
            // pumps messages during the delete.
            btnYes.Enabled = false;
            btnNo.Enabled = false;
            lblQuestion.Text = "Deleting data . . .";
            // Refresh paints the new text immediately, before the waiting loop starts.
            lblQuestion.Refresh();
            // The delete runs on its own thread; the UI keeps pumping messages until it ends.
            Thread thrdDelete = new Thread(Rec.SendDeleteDataCmd);
            thrdDelete.Start();
            // Polls every 50 ms until the delete thread ends.
            while (thrdDelete.IsAlive)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // An empty ErrorMessage means the delete succeeded.
            if ((strErrTxt = Rec.ErrorMessage()) != "")
                MessageBox.Show(strErrTxt + "      *** Delete Aborted! ***", "GALVEFENWinRec Status Box");
            else
                MessageBox.Show("All data in the receiver has been deleted.", "GALVEFENWinRec Status Box");
            Rec.strStatusTxt = "";
            Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
