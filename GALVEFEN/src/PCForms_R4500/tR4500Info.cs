using Microsoft.Win32;
using System.Windows.Forms;

namespace GALVEFEN.PCForms_R4500
{
    class tR4500Info
    {
        // Model..
        public const string cMdl = "4500_12";

        // Filesystem names
        public const string cApplication = "GALVEFENWinRec_" + cMdl;
        public const string cRoot = "c:";
        /// <summary>
        /// The drive is fixed, so cHomeDir is c:\ plus the vendor folder plus
        /// "GALVEFENWinRec_4500_12", wherever the program runs from.
        /// </summary>
        public const string cHomeDir = cRoot + @"\Advanced Telemetry Systems, Inc" + @"\" + cApplication;

        // Dynamic model-derived directory paths
        public string sConfigFolder;
        public string sFreqFolder;
        public string sBackupDataFolder;

        // Static filespecs..
        public const string sXmlFolder  = cHomeDir + @"\Xml\";    
        public const string sHelpFile   = cHomeDir + @"\Help\GALVEFEN4500_12Help.chm";          
        public const string sStatusBox = "GALVEFENWinRec " + cMdl + " Status Box";

        // Constructor
        public tR4500Info(string _Model)
        {
            // Example: _Model "4500_12" gives cHomeDir + "\Config_4500_12\". All three folders end
            // in a backslash, so a file name can be appended directly.
            sConfigFolder = cHomeDir + @"\Config_" + _Model + @"\";
            sFreqFolder = cHomeDir + @"\Freq_" + _Model + @"\";
            sBackupDataFolder = cHomeDir + @"\Backup\BackupData_" + _Model + @"\";
        }
    }
}
