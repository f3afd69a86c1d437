/*
 * Translates a compressed raw data backup chosen by the user into a CSV file and opens that file
 * in Excel. The Translate handler reads the option radio buttons, decompresses the chosen .zxd
 * with tFileSave, and loads the resulting XML into a DataSet. It then passes the RawData table and
 * the options to a new tFileSave, whose XlateBufData writes the CSV. The form closes after a
 * translation, a cancelled dialog or an error caught by the outer handler. The two early returns
 * leave it open.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;
using System.Data;
using System.Diagnostics;
using System.Reflection;

using GALVEFEN.Class_Utilities_Library;
//
//*************************************
// Translate Zipped Raw data files.
//*************************************
//
namespace GALVEFEN.PCForms_R4500
{
  public partial class frmXltRawData : System.Windows.Forms.Form
	{
    //
		private bool fDisplayParams, fStdDate, fConvertToUTMs;
		//
    public string sModel;
    public tRecComm Rec;
    //
    //**********
    // Constructor
    public frmXltRawData(tRecComm _Rec, string _Model)
		{
			InitializeComponent();
      Rec = _Rec;
      sModel = _Model;
      //
      // Hide lowest frequency controls:
			lblLowestFreq.Visible = false;
			// These start hidden inside the frequency group and are shown only while
			// radioBtnDigits is checked; see radioBtnDigits_CheckedChanged.
			numLowFreq.Visible = false;
		}
    //
    //***** cmbTranslate_Click
    private void cmbTranslate_Click(object sender, EventArgs e)
    {
      // sDiag is a stage code that is moved forward as each step passes, so any error message
      // shows the last stage reached.
      string sDiag = "900";
      string sVersion = 
        System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
      //
      tR4500Info R4500= new tR4500Info(sModel);
      //
      fDisplayParams = radioBtnParameterYes.Checked;
			// The options are read on every click, so changes made between translations take
			// effect.
			fConvertToUTMs = radioBtnUTM.Checked;
			fStdDate = radioBtnStandard.Checked;
      //
      try
			{
        System.IO.Stream myStream;
				OpenFileDialog XlateFileDlg = new OpenFileDialog();
        //
        XlateFileDlg.Filter = "Raw Compressed Xml data Files (Raw*.zxd)|Raw*.zxd|All Files (*.*)|*.*";
        XlateFileDlg.ShowReadOnly =true;
        XlateFileDlg.Title = "Translate Raw Data file";
				// The dialog opens in the model's backup data folder, taken from tR4500Info for
				// sModel.
				XlateFileDlg.InitialDirectory = R4500.sBackupDataFolder;
				sDiag = "0800";
				//
				if (XlateFileDlg.ShowDialog () == DialogResult.OK)
				{
          //
					XlateFileDlg.OpenFile();
					sDiag = "0805";
					//
          if ((myStream = XlateFileDlg.OpenFile()) != null)
					{
            string FileNameZxd = XlateFileDlg.FileName;
            //
            tFileSave FS = new tFileSave(sModel);
            sDiag = "0810";
            FS.DeCompressFile(FileNameZxd);
						// The XML path is the chosen path with "zxd" replaced by "xml", so
						// Raw0412.zxd gives Raw0412.xml. ReadXml reads that path, so decompression
						// must leave the XML there.
						string xmlfile = FileNameZxd.Replace("zxd","xml");
            // Load the Data only
            System.Data.DataSet RawDataSet = new DataSet("R4500S");
            sDiag = "0815";
						DataTable RawDataTab;
						try
						{
							RawDataSet.ReadXml(xmlfile);
            }
            catch (Exception exc)
            {
              MessageBox.Show("Error S1 cmbTranslate_Click:" + exc.Message
                                 + " Diag:" + sDiag, "GALVEFENWinRec 4500_12 Status Box");
              // There is no data to translate; the dialog stays open, as after a failed
              // translation.
              myStream.Close();
              XlateFileDlg.Dispose();
              return;
            }
                //
                RawDataTab = new DataTable("RawData");
  						// This replaces the empty table made on the line above. It is null when
  						// the XML has no RawData table.
  						RawDataTab = RawDataSet.Tables["RawData"];
            //
            myStream.Close();
            // This repaints the form after the file dialog closes, before the long work on the UI
            // thread.
            this.Refresh();
            //
            FS = new tFileSave(RawDataTab, tFileSave.eSource.PC, false, sModel, sVersion);
            string sFilenameXlt;
            sFilenameXlt = xmlfile;
            sDiag = "0820";
            // Example: "C:\App\Backup\BackupData\Raw0412.xml" becomes "...\Raw0412_recover.csv",
            // then "...\0412_recover.csv", then "C:\App\Data\0412_recover.csv". "Raw" is taken
            // from the file name only. The folder swap applies only under \Backup\BackupData\ or
            // the model's \Backup\BackupData_<model>\. Otherwise the CSV lands beside the backup.
            sFilenameXlt = sFilenameXlt.Replace(".xml", "_recover.csv");
            sFilenameXlt = Path.Combine(Path.GetDirectoryName(sFilenameXlt), Path.GetFileName(sFilenameXlt).Replace("Raw", ""));

            sFilenameXlt = sFilenameXlt.Replace(@"\Backup\BackupData\", @"\Data\");
            sFilenameXlt = sFilenameXlt.Replace(@"\Backup\BackupData_" + sModel + @"\", @"\Data\");
            //
            lblStatusLbl.Visible = true;
						lblStatus.Visible = true;
						lblStatus.Text = " Translating File Please wait..";
						// Each Refresh paints the label at once, because translation runs on the
						// UI thread and no paint messages are handled until it ends.
						lblStatus.Refresh();
						lblStatusLbl.Refresh();
            //
            //  Process the Data:
            if (radioBtn4Digits.Checked)
            {
              FS.FreqDisplayFormat = tFileSave.eFreqDisplayFormat.FourDigits;
              FS.iLowFreq = 0;
            }
            else
            {
              // For example, numLowFreq at 40 gives iLowFreq = 40000.
              FS.FreqDisplayFormat = tFileSave.eFreqDisplayFormat.SixDigits;
              // numLowFreq allows 40 to 150 MHz, default 150; the data is in kHz. It is read only
              // for full frequency.
              FS.iLowFreq = Convert.ToInt32(numLowFreq.Value) * 1000;
            }
						//
            
            if (!FS.XlateBufData(sFilenameXlt,
              fDisplayParams, fConvertToUTMs, fStdDate, out sDiag, ""))
            {
              // sDiag now holds the stage code set by XlateBufData, and FS.sMsg adds its own text.
              MessageBox.Show
              (
                "Error mnuFileConvertRawData:" +
                " Problems processing Raw data file. diag: " + sDiag + " " + FS.sMsg
              );
              XlateFileDlg.Dispose();
              // This return skips the Close call at the end, so the form stays open for another
              // try.
              return;
            }
            //
            //  Open the .csv file in the spreadsheet editor.
            // --------------------------------
						string sFileformat = "%f";
						lblStatus.Text = " Loading File Please wait..";
						lblStatus.Refresh();
						string sEditor = "Excel";
            //
            if (sEditor == "" || sEditor == null)
            {
              sEditor = "Excel";
            }
            //
            sFilenameXlt = "\"" + sFilenameXlt + "\"";
            sDiag = "0910";
            // The template "%f" becomes the quoted path. For example, C:\My Data\0412.csv is
            // passed as one argument, "C:\My Data\0412.csv", so the space does not split it.
            sFileformat = sFileformat.Replace("%f", sFilenameXlt);
						Process process;
            process = new Process();
						sDiag = "0920";
						try
						{
							process.EnableRaisingEvents = false;
							process.StartInfo.FileName = sEditor;
							process.StartInfo.Arguments = sFileformat;
							// Start launches the editor and does not wait for it. A launch failure
							// is only reported, and the form still closes afterwards.
							process.Start();
							sDiag = "0930";
						}
						catch (Exception exc)
						{
							MessageBox.Show
              (
                "Error mnuFileConvertRawData:" +
                " Problems opening the selected spreadsheet " +
                "Editor (" + sEditor + ") after the " +
                "translation. Check if the program's name and " +
                "location were entered correctly. diag: " + sDiag + " " + exc.Message
              );
						}
					}
				}
			}
			catch (Exception exc)
			{
				// This catches failures from the dialog, decompression and translation steps. The
				// Diag code names the stage that was reached.
				System.Windows.Forms.MessageBox.Show("Error S9 cmbTranslate_Click:" + exc.Message +
							" Diag:" + sDiag, "GALVEFENWinRec 4500_12 Status Box");
			}
      // Reached after a successful launch, a failed launch, a cancelled dialog or an error caught
      // above.
      Close();
    }
    //
    //***** cmbClose_Click
    private void cmbClose_Click(object sender, EventArgs e)
    {
			Close();
    }
		//
		//****** radioBtnDigits_CheckedChanged
		private void radioBtnDigits_CheckedChanged(object sender, EventArgs e)
		{
			// This handler runs when radioBtnDigits is checked and when it is unchecked. Picking
			// "4 digit frequency" unchecks it, which hides the controls again.
			if (radioBtnDigits.Checked)
			{
				// Show lowest freq controls:
				lblLowestFreq.Visible = true;
				numLowFreq.Visible = true;
			}
			else
			{
				// Hide lowest frequency controls:
				lblLowestFreq.Visible = false;
				numLowFreq.Visible = false;
			}
		}
  }
}
