/*
 * Reads an external data output file of comma-separated lines into a two-column DataTable and
 * hands it to tFileSave, which writes a translated "_recover.csv" file beside the source. The
 * Translate button picks the file, builds the table with ReadExtDataFile, shows a wait message,
 * then calls XlateBufData with the options from the three radio buttons. sDiag holds a step code
 * that is updated as the handler proceeds, so either error message can report how far it got.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using GALVEFEN.Class_Utilities_Library;
//
//*************************************
// Translate External Data Output files.
//*************************************
//
namespace GALVEFEN.PCForms_R4500
{
  public partial class frmExtTranslate : System.Windows.Forms.Form
  {
    /// <summary>
    /// Supplies the model string (ConfigRec.Info.sModel) that cmbTranslate_Click passes to
    /// tFileSave; it is set once in the constructor.
    /// </summary>
    public tRecComm Rec;
    //
    //**********
    // Constructor
    public frmExtTranslate(tRecComm _Rec)
    {
      InitializeComponent();
      Rec = _Rec;
    }
    //
    //***** ReadExtDataFile
    // Each comma-separated line becomes one row; column 1 holds the raw byte.
    public static DataTable ReadExtDataFile(string sFileName)
    {
      DataTable ExtDataTab = new DataTable("ExtData");
      ExtDataTab.Columns.Add(new DataColumn("0", typeof(string)));
      ExtDataTab.Columns.Add(new DataColumn("1", typeof(byte)));
      foreach (string sLine in File.ReadAllLines(sFileName))
      {
        // Blank or whitespace-only lines are skipped; a line with no comma, or with a second field
        // that is not a number from 0 to 255, throws here and is reported by the caller's catch.
        if (sLine.Trim() == "")
          continue;
        string[] sValues = sLine.Split(',');
        // For example "A1, 17" becomes the row ("A1", 17), with both fields trimmed.
        ExtDataTab.Rows.Add(sValues[0].Trim(), Convert.ToByte(sValues[1].Trim()));
      }
      return ExtDataTab;
    }
    //
    //***** cmbTranslate_Click
    private void cmbTranslate_Click(object sender, EventArgs e)
    {
      // Initial step code for failures before the dialog opens; XlateBufData also overwrites it
      // through its out parameter.
      string sDiag = "900";
      string sVersion =
        System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
      string sModel = Rec.ConfigRec.Info.sModel;
      try
      {
        OpenFileDialog XlateFileDlg = new OpenFileDialog();
        XlateFileDlg.Filter = "External Data Output Files (*.txt;*.csv)|*.txt;*.csv|All Files (*.*)|*.*";
        XlateFileDlg.Title = "Translate External Data Output file";
        sDiag = "0800";
        if (XlateFileDlg.ShowDialog() == DialogResult.OK)
        {
          sDiag = "0810";
          DataTable ExtDataTab = ReadExtDataFile(XlateFileDlg.FileName);
          tFileSave FS = new tFileSave(ExtDataTab, tFileSave.eSource.PC, true, sModel, sVersion);
          // For example "C:\data\run1.txt" gives "C:\data\run1_recover.csv".
          string sFilenameXlt = Path.ChangeExtension(XlateFileDlg.FileName, null) + "_recover.csv";
          sDiag = "0820";
          lblStatusLbl.Visible = true;
          lblStatus.Visible = true;
          lblStatus.Text = " Translating File Please wait..";
          // Forces the labels to repaint now, because the translation below runs on the UI thread
          // and blocks painting until it returns.
          lblStatus.Refresh();
          lblStatusLbl.Refresh();
          // A false result means translation failed, with sDiag and FS.sMsg carrying the detail
          // shown to the user.
          if (!FS.XlateBufData(sFilenameXlt, radioBtnParameterYes.Checked,
            radioBtnUTM.Checked, radioBtnStandard.Checked, out sDiag, ""))
          {
            MessageBox.Show
            (
              "Error mnuFileConvertExtData:" +
              " Problems processing External data file. diag: " + sDiag + " " + FS.sMsg
            );
            lblStatus.Text = "";
            return;
          }
          lblStatus.Text = " Translated to " + sFilenameXlt;
        }
      }
      catch (Exception exc)
      {
        // Catches failures from reading or parsing the file as well as from the dialog, tagged
        // with the last step code reached.
        MessageBox.Show("Error S9 cmbTranslate_Click:" + exc.Message +
              " Diag:" + sDiag, "GALVEFENWinRec 4500_12 Status Box");
      }
    }
    //
    //***** cmbClose_Click
    private void cmbClose_Click(object sender, EventArgs e)
    {
      Close();
    }
  }
}
