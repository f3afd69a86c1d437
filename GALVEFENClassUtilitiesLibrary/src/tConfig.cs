/*
 * Reads and writes receiver configuration text files made of "Key,Value," lines, keeping each
 * setting as a public string field. The constructor builds a tInfo from the model name and caches
 * its numeric model code in iModel. ReadFile fills the string fields from a file and then derives
 * the reference frequency as lowest frequency plus offset. SaveConfig writes the values of a
 * passed tConfig back out, after recomputing the offset from strRefFreq and strLowFreq. The
 * banner, the header's application name and the choice of which keys to write all come from this
 * instance's iModel and Info, not from the Config argument.
 */
using System;
using System.IO;

namespace GALVEFEN.Class_Utilities_Library
{
    /// <summary>
    /// Class for handling the configuration file.  ARC files
    /// are embedded with a preamble that includes all of the
    /// receiver's configuration parameters.  This class
    /// can be used to read and write configuration files to
    /// support offline configuration (editing a configuration
    /// offline).
    /// </summary>
    public class tConfig
    {

        /// <summary>
        /// Integer copy of strLowFreq. ReadFile sets it on this object, and SaveConfig sets it on
        /// the Config argument before computing the offset.
        /// </summary>
        private int iLowFreq;   // Frequency in MHz.
        /// <summary>
        /// Holds an eRecType value as an int. R8500N and the R4500 fallback have no banner case in
        /// SaveConfig, so for them the file starts at the "Configuration File:" line and gets only
        /// the keys written for every model other than the S models.
        /// </summary>
        public int iModel;
        /// <summary>
        /// Set only in ReadFile, as iLowFreq + iRefFreqOffset, and then mirrored into strRefFreq as
        /// text.
        /// </summary>
        private int iRefFreq;   // Frequency in MHz.  Lowest frq + offset.
        /// <summary>
        /// Parsed in ReadFile from strRefFreqOffset, where an empty value counts as 0.
        /// </summary>
        private int iRefFreqOffset;  // Frequency in kHz

        // Define strings for configuration settings
        // Values are entered by the user or copied to
        // the ARC file header when the file is saved
        // to disk.
        public string strAerTimeOut;
        public string strAltData;
        public string strContScan;
        public string strDate;
        public string strDepthData;
        public string strExtData;
        public string strEnabGPS;
        public string strFreqRange;
        /// <summary>
        /// Filled by either the "Fixed Period Tx" key or the "Coded Tx" key, so when a file holds
        /// both, the later line wins. SaveConfig writes it under whichever key the model uses.
        /// </summary>
        public string strFxdPrdTx;
        public string strLowFreq;
        public string strMaxStatHold;
        public string strNumAnts;
        public string strNumPRs;
        public string strRefCoeffA;
        public string strRefCoeffB;
        public string strRefCoeffC;
        /// <summary>
        /// Never read from a file directly. ReadFile rebuilds it from the low frequency and the
        /// offset, and SaveConfig parses it to recompute the offset, so it must hold integer text
        /// before saving.
        /// </summary>
        public string strRefFreq;
        /// <summary>
        /// Stored under the file key "Ref Freq". It is a flag value, not the frequency itself.
        /// </summary>
        public string strRefFreqEnabled;
        /// <summary>
        /// ReadFile turns an empty value into "0". SaveConfig overwrites it on the Config argument
        /// with strRefFreq minus strLowFreq.
        /// </summary>
        public string strRefFreqOffset;
        public string strRefStoreRt;
        public string strPattern;
        /// <summary>
        /// Kept under the key "Code Period". SaveConfig writes it only when this instance's model
        /// is R4500N.
        /// </summary>
        public string strPeriod;
        public string strPR1;
        public string strPR2;
        public string strPR3;
        public string strPR4;
        public string strPrdData;
        public string strPrdScan;
        public string strPulses;
        public string strScanRate;
        public string strScanTime;
        public string strStatTbl1;
        public string strStatTbl2;
        public string strStatTbl3;
        public string strStatTbl4;
        public string strStatTbl5;
        public string strStatTbl6;
        public string strStatTbl7;
        public string strStatTbl8;
        public string strStatTbl9;
        public string strStatTbl10;
        public string strStatTbl11;
        public string strStatTbl12;
        public string strStoreRt;
        public string strTbl1;
        public string strTbl2;
        public string strTbl3;
        public string strTbl4;
        public string strTbl5;
        public string strTbl6;
        public string strTbl7;
        public string strTbl8;
        public string strTbl9;
        public string strTbl10;
        public string strTbl11;
        public string strTbl12;
        public string strTempData;            
        public string strTime;
        public string strTimeOut;           
        public string strTOL1;
        public string strTOL2;
        public string strTOL3;
        public string strTOL4;
        public string strVarPrdMax;
        public string strVarPrdMin;
        /// <summary>
        /// Filled by either "Variable Period Tx" or "Coded Tx with Data", with the last occurrence
        /// in the file taking effect.
        /// </summary>
        public string strVarPrdTx;
        /// <summary>
        /// Read from and written to the key "Version".
        /// </summary>
        public string strVersWinRec;
        public string strVersRecHrdw;
        public string strVersRecSoft;

        // Define an enumeration for the path through which
        // a config file was established.
        public enum eSource { PC, PDA };

        // Define an object to hold information about the application.
        public tInfo Info;
        
        /// <summary>
        /// When initialized, the class will set the model and
        /// application strings.  The tInfo class handles setting
        /// the application strings based on receiver model.
        /// </summary>
        public tConfig(string _Model)
        {
            // tInfo keeps the model name and sets sApplication to "GALVEFENWinRec_" plus that
            // name. SaveConfig later prints sApplication in the "Generated By" header line.
            Info = new tInfo(_Model);
            // GetModel maps exact names such as "R4500S" to their enum position, and also accepts
            // "4500N" as R4500N. Any other name, null included, yields R4500. For example,
            // "R8500C" gives 7 and "R4500S" gives 0.
            iModel = Info.GetModel();
        }

        /// <summary>
        /// Read file parses the text file and establishes the 
        /// local settings.
        /// </summary>
        public void ReadFile(string strConfigfile)
        {
            // A missing or unreadable path throws here, before any field has changed.
            StreamReader mStreamReader = new StreamReader(strConfigfile);
            string strSetting;
            string[] strParts = new string[3];
            strSetting = "";

            // Fields whose keys do not appear in the file keep their previous values, which are
            // null on a freshly built object.
            while (!mStreamReader.EndOfStream)
            {
                strSetting = mStreamReader.ReadLine();
                // "PR1,150," splits into "PR1", "150" and "", so element 1 is the value and the
                // trailing empty part is ignored. A value that contains a comma is cut at that
                // comma. A line that is exactly a known key with no comma leaves only one element,
                // and reading element 1 then throws IndexOutOfRangeException.
                strParts = strSetting.Split(','); // Get the info and its value

                // TpSoft uses some different strings than GALVEFENWinRec
                // on purpose.
                switch (strParts[0])
                {
                    // Keys must match exactly, including case and spaces. Header lines, separator
                    // lines and unknown keys fall through the switch without effect.
                    case "Version": strVersWinRec = strParts[1]; break;
                    case "VersRecHard": strVersRecHrdw = strParts[1]; break;
                    case "VersRecSoft": strVersRecSoft = strParts[1]; break;
                    case "Time": strTime = strParts[1]; break;
                    case "Date": strDate = strParts[1]; break;
                    case "Lowest Frequency": strLowFreq = strParts[1]; break;
                    case "Frequency Range": strFreqRange = strParts[1]; break;
                    case "Max Stat Hold": strMaxStatHold = strParts[1]; break;
                    case "Fixed Period Tx": strFxdPrdTx = strParts[1]; break;
                    case "Variable Period Tx": strVarPrdTx = strParts[1]; break;
                    // Shares its field with "Fixed Period Tx", which lets a coded-model file load
                    // into the same slot that SaveConfig writes back as "Coded Tx".
                    case "Coded Tx": strFxdPrdTx = strParts[1]; break;
                    // Shares strVarPrdTx with "Variable Period Tx" in the same way.
                    case "Coded Tx with Data": strVarPrdTx = strParts[1]; break;
                    case "Number of pulserates": strNumPRs = strParts[1]; break;
                    case "PR1": strPR1 = strParts[1]; break;
                    case "PR2": strPR2 = strParts[1]; break;
                    case "PR3": strPR3 = strParts[1]; break;
                    case "PR4": strPR4 = strParts[1]; break;
                    case "TOL1": strTOL1 = strParts[1]; break;
                    case "TOL2": strTOL2 = strParts[1]; break;
                    case "TOL3": strTOL3 = strParts[1]; break;
                    case "TOL4": strTOL4 = strParts[1]; break;
                    case "Pattern Matching": strPattern = strParts[1]; break;
                    case "Pulses Per Unit Time": strPulses = strParts[1]; break;
                    case "Var Pulse Period Min": strVarPrdMin = strParts[1]; break;
                    case "Var Pulse Period Max": strVarPrdMax = strParts[1]; break;
                    case "Temperature Data": strTempData = strParts[1]; break;
                    case "Altitude Data": strAltData = strParts[1]; break;
                    case "Depth Data": strDepthData = strParts[1]; break;
                    case "Period Data": strPrdData = strParts[1]; break;
                    case "Scan Rate": strScanRate = strParts[1]; break;
                    case "Enable GPS": strEnabGPS = strParts[1]; break;
                    case "Ext Transfer": strExtData = strParts[1]; break;
                    case "Table 1": strTbl1 = strParts[1]; break;
                    case "Table 2": strTbl2 = strParts[1]; break;
                    case "Table 3": strTbl3 = strParts[1]; break;
                    case "Table 4": strTbl4 = strParts[1]; break;
                    case "Table 5": strTbl5 = strParts[1]; break;
                    case "Table 6": strTbl6 = strParts[1]; break;
                    case "Table 7": strTbl7 = strParts[1]; break;
                    case "Table 8": strTbl8 = strParts[1]; break;
                    case "Table 9": strTbl9 = strParts[1]; break;
                    case "Table 10": strTbl10 = strParts[1]; break;
                    case "Table 11": strTbl11 = strParts[1]; break;
                    case "Table 12": strTbl12 = strParts[1]; break;
                    case "Continual Scan": strContScan = strParts[1]; break;
                    case "Periodic Scan": strPrdScan = strParts[1]; break;
                    case "Time Out": strTimeOut = strParts[1]; break;
                    case "Aerial Time Out": strAerTimeOut = strParts[1]; break;
                    case "Scan Time": strScanTime = strParts[1]; break;
                    case "Store Rate": strStoreRt = strParts[1]; break;
                    case "Num Antennas": strNumAnts = strParts[1]; break;
                    case "Stat Table 1": strStatTbl1 = strParts[1]; break;
                    case "Stat Table 2": strStatTbl2 = strParts[1]; break;
                    case "Stat Table 3": strStatTbl3 = strParts[1]; break;
                    case "Stat Table 4": strStatTbl4 = strParts[1]; break;
                    case "Stat Table 5": strStatTbl5 = strParts[1]; break;
                    case "Stat Table 6": strStatTbl6 = strParts[1]; break;
                    case "Stat Table 7": strStatTbl7 = strParts[1]; break;
                    case "Stat Table 8": strStatTbl8 = strParts[1]; break;
                    case "Stat Table 9": strStatTbl9 = strParts[1]; break;
                    case "Stat Table 10": strStatTbl10 = strParts[1]; break;
                    case "Stat Table 11": strStatTbl11 = strParts[1]; break;
                    case "Stat Table 12": strStatTbl12 = strParts[1]; break;
                    // The reference frequency value itself is not stored under this key. It is
                    // derived after the loop from the low frequency and the offset.
                    case "Ref Freq": strRefFreqEnabled = strParts[1]; break;
                    case "Ref Frequency offset": strRefFreqOffset = strParts[1]; break;
                    case "Ref Store Rate": strRefStoreRt = strParts[1]; break;
                    case "Ref Coefficient A": strRefCoeffA = strParts[1]; break;
                    case "Ref Coefficient B": strRefCoeffB = strParts[1]; break;
                    case "Ref Coefficient C": strRefCoeffC = strParts[1]; break;
                    case "Code Period": strPeriod = strParts[1]; break;
                }
            }
            // The reader is closed before the conversions below, so a FormatException from them
            // does not leave the file open.
            mStreamReader.Close();
            // Convert.ToInt32 returns 0 for null, which happens when the file has no "Lowest
            // Frequency" line. It throws FormatException for non-integer text such as "150.5".
            iLowFreq = System.Convert.ToInt32(strLowFreq);
            // Only an empty string is replaced here. A null offset, meaning the key was absent,
            // still converts to 0 on the next line.
            if (strRefFreqOffset == "") strRefFreqOffset = "0";
            iRefFreqOffset = System.Convert.ToInt32(strRefFreqOffset);
            // Worked example: "Lowest Frequency,150," and "Ref Frequency offset,2," give 150 + 2 =
            // 152.
            iRefFreq = iLowFreq + iRefFreqOffset;
            // Stores the sum as plain integer text, e.g. "152", which is the form SaveConfig
            // parses back.
            strRefFreq = string.Format("{0}", iRefFreq);
        }

        /// <summary>
        /// Save all of the configuration information with the
        /// specified name and at the specified path.  Set the
        /// source to the path from which it was created: PC
        /// or PDA.
        /// </summary>
        public void SaveConfig(string strConfigfile, tConfig Config, eSource Source)
        {
            // Writes into the argument's private field. Non-integer text throws here, before the
            // target file is opened or truncated.
            Config.iLowFreq = Convert.ToInt32(Config.strLowFreq);
            // A null strRefFreq converts to 0, which makes the offset the negative of the low
            // frequency. For example, low "150" and ref "152" give an offset of 2.
            int iRefFreq = Convert.ToInt32(Config.strRefFreq);
            int iRefFreqOffset = iRefFreq - Config.iLowFreq;
            // FileMode.Create truncates an existing file of the same name, so the file is opened
            // only once the values above have converted.
            FileStream file = new FileStream(@strConfigfile, FileMode.Create);
            // Uses StreamWriter's default UTF-8 encoding. Nothing reaches the file until Close
            // flushes the buffer.
            StreamWriter mStreamWriter = new StreamWriter(file);
            // Overwrites the argument's offset, so the saved offset always equals ref minus low,
            // whatever the field held before.
            Config.strRefFreqOffset = Convert.ToString(iRefFreqOffset);
            
            // Differentiate between R4520C, R4500S and R4500N for the banner
            switch (iModel)
            {
                // The banner follows this instance's model, not Config.iModel, so the saving
                // object's model decides the receiver type that is written.
                case (int)tInfo.eRecType.R4500N:
                    mStreamWriter.WriteLine("GarvaRio' R4500N Series Receiver-Data Logger");
                    break;
                case (int)tInfo.eRecType.R4500S:
                    mStreamWriter.WriteLine("GarvaRio' R4500S Series Receiver-Data Logger");
                    break;
                case (int)tInfo.eRecType.R4520C:
                    mStreamWriter.WriteLine("GarvaRio' R4520C Series Receiver-Data Logger");
                    break;
                case (int)tInfo.eRecType.R4500C:
                    mStreamWriter.WriteLine("GarvaRio' R4500C Series Receiver-Data Logger");
                    break;
                case (int)tInfo.eRecType.R8500S:
                    mStreamWriter.WriteLine("GarvaRio' R8500S Series Receiver-Data Logger");
                    break;
                case (int)tInfo.eRecType.R8520C:
                    mStreamWriter.WriteLine("GarvaRio' R8520C Series Receiver-Data Logger");
                    break;
                case (int)tInfo.eRecType.R8500C:
                    mStreamWriter.WriteLine("GarvaRio' R8500C Series Receiver-Data Logger");
                    break;
            }
            
            // Records the path exactly as passed. This line has no key form, so ReadFile ignores
            // it.
            mStreamWriter.WriteLine("Configuration File: " + strConfigfile);
            // Uses this instance's Info, so the application name reflects the model given to this
            // object's constructor.
            mStreamWriter.Write(" Generated By: " + Info.sApplication);
            mStreamWriter.Write(" using a ");
            // Source selects the device wording, e.g. " Generated By: GALVEFENWinRec_R4500S using
            // a PC on " followed by the date.
            if (Source == tConfig.eSource.PC) mStreamWriter.Write("PC on ");
            if (Source == tConfig.eSource.PDA) mStreamWriter.Write("Mobile Device on");
            // Takes the local date with the custom format "M/dd/yyy". The "/" becomes the current
            // culture's date separator, and "yyy" prints the year with at least three digits.
            mStreamWriter.WriteLine(DateTime.Today.ToString("M/dd/yyy"));

            // The dashes and the following blank line have no comma, so ReadFile skips them.
            mStreamWriter.Write("------------------------------------------------------");
            mStreamWriter.WriteLine("--------------------------------------------------");
            mStreamWriter.WriteLine("                                                  ");

            // Each setting is written as key, comma, value, comma. A null field writes
            // "Version,,", which ReadFile reads back as an empty string rather than null.
            mStreamWriter.WriteLine("Version," + Config.strVersWinRec + ",");
            mStreamWriter.WriteLine("VersRecHard," + Config.strVersRecHrdw + ",");
            mStreamWriter.WriteLine("VersRecSoft," + Config.strVersRecSoft + ",");
            mStreamWriter.WriteLine("Time," + Config.strTime + ",");
            mStreamWriter.WriteLine("Date," + Config.strDate + ",");
            // This text is parsed as an integer both here in SaveConfig and in ReadFile, so it
            // must stay whole-number text.
            mStreamWriter.WriteLine("Lowest Frequency," + Config.strLowFreq + ",");
            mStreamWriter.WriteLine("Frequency Range," + Config.strFreqRange + ",");

            // The R4500S and R8500S alone get the pulse-rate, tolerance, pattern and
            // sensor-data keys.
            if (iModel == (int)tInfo.eRecType.R4500S || iModel == (int)tInfo.eRecType.R8500S)  
            {
                // These pulse-rate, tolerance, pattern and sensor keys appear only in S-model
                // files, so loading a file from another model leaves these fields untouched.
                mStreamWriter.WriteLine("Max Stat Hold," + Config.strMaxStatHold + ",");
                mStreamWriter.WriteLine("Fixed Period Tx," + Config.strFxdPrdTx + ",");
                mStreamWriter.WriteLine("Variable Period Tx," + Config.strVarPrdTx + ",");
                mStreamWriter.WriteLine("Number of pulserates," + Config.strNumPRs + ",");
                mStreamWriter.WriteLine("PR1," + Config.strPR1 + ",");
                mStreamWriter.WriteLine("TOL1," + Config.strTOL1 + ",");
                mStreamWriter.WriteLine("PR2," + Config.strPR2 + ",");
                mStreamWriter.WriteLine("TOL2," + Config.strTOL2 + ",");
                mStreamWriter.WriteLine("PR3," + Config.strPR3 + ",");
                mStreamWriter.WriteLine("TOL3," + Config.strTOL3 + ",");
                mStreamWriter.WriteLine("PR4," + Config.strPR4 + ",");
                mStreamWriter.WriteLine("TOL4," + Config.strTOL4 + ",");
                mStreamWriter.WriteLine("Pattern Matching," + Config.strPattern + ",");
                mStreamWriter.WriteLine("Pulses Per Unit Time," + Config.strPulses + ",");
                mStreamWriter.WriteLine("Var Pulse Period Min," + Config.strVarPrdMin + ",");
                mStreamWriter.WriteLine("Var Pulse Period Max," + Config.strVarPrdMax + ",");
                mStreamWriter.WriteLine("Temperature Data," + Config.strTempData + ",");
                mStreamWriter.WriteLine("Altitude Data," + Config.strAltData + ",");
                mStreamWriter.WriteLine("Depth Data," + Config.strDepthData + ",");
                mStreamWriter.WriteLine("Period Data," + Config.strPrdData + ",");
            }

            // The .arc file coded tx properties need to have
            // "code" at the beginning to identify 4500C files going
            // forward.
            // For R8500C, also use coded tx
            if (iModel == (int)tInfo.eRecType.R4500C || this.iModel == (int)tInfo.eRecType.R8500C)
            {
                // The same two fields as "Fixed Period Tx" and "Variable Period Tx", saved under
                // coded names. The R4520C and R8520C get neither pair.
                mStreamWriter.WriteLine("Coded Tx," + Config.strFxdPrdTx + ",");
                mStreamWriter.WriteLine("Coded Tx with Data," + Config.strVarPrdTx + ",");
            }
            // Written for every model, as are the GPS, transfer and table keys that follow.
            mStreamWriter.WriteLine("Scan Rate," + Config.strScanRate + ",");
            if (iModel != (int)tInfo.eRecType.R4500S && iModel != (int)tInfo.eRecType.R8500S)
            {
                // Every model except the two S models gets this key, including the R4500 fallback.
                mStreamWriter.WriteLine("Aerial Time Out," + Config.strAerTimeOut + ",");
            }
            mStreamWriter.WriteLine("Enable GPS," + Config.strEnabGPS + ",");
            mStreamWriter.WriteLine("Ext Transfer," + Config.strExtData + ",");
            mStreamWriter.WriteLine("Table 1," + Config.strTbl1 + ",");
            mStreamWriter.WriteLine("Table 2," + Config.strTbl2 + ",");
            mStreamWriter.WriteLine("Table 3," + Config.strTbl3 + ",");
            mStreamWriter.WriteLine("Table 4," + Config.strTbl4 + ",");
            mStreamWriter.WriteLine("Table 5," + Config.strTbl5 + ",");
            mStreamWriter.WriteLine("Table 6," + Config.strTbl6 + ",");
            mStreamWriter.WriteLine("Table 7," + Config.strTbl7 + ",");
            mStreamWriter.WriteLine("Table 8," + Config.strTbl8 + ",");
            mStreamWriter.WriteLine("Table 9," + Config.strTbl9 + ",");
            mStreamWriter.WriteLine("Table 10," + Config.strTbl10 + ",");
            mStreamWriter.WriteLine("Table 11," + Config.strTbl11 + ",");
            mStreamWriter.WriteLine("Table 12," + Config.strTbl12 + ",");
            if (iModel == (int)tInfo.eRecType.R4500S || iModel == (int)tInfo.eRecType.R8500S)
            {
                // Scan mode keys, written only for the S models, in the same way as the block
                // above.
                mStreamWriter.WriteLine("Continual Scan," + Config.strContScan + ",");
                mStreamWriter.WriteLine("Periodic Scan," + Config.strPrdScan + ",");
            }
            // Time Out, Scan Time, Store Rate, antenna count and the twelve station tables are
            // written for all models.
            mStreamWriter.WriteLine("Time Out," + Config.strTimeOut + ",");
            mStreamWriter.WriteLine("Scan Time," + Config.strScanTime + ",");
            mStreamWriter.WriteLine("Store Rate," + Config.strStoreRt + ",");
            mStreamWriter.WriteLine("Num Antennas," + Config.strNumAnts + ",");
            mStreamWriter.WriteLine("Stat Table 1," + Config.strStatTbl1 + ",");
            mStreamWriter.WriteLine("Stat Table 2," + Config.strStatTbl2 + ",");
            mStreamWriter.WriteLine("Stat Table 3," + Config.strStatTbl3 + ",");
            mStreamWriter.WriteLine("Stat Table 4," + Config.strStatTbl4 + ",");
            mStreamWriter.WriteLine("Stat Table 5," + Config.strStatTbl5 + ",");
            mStreamWriter.WriteLine("Stat Table 6," + Config.strStatTbl6 + ",");
            mStreamWriter.WriteLine("Stat Table 7," + Config.strStatTbl7 + ",");
            mStreamWriter.WriteLine("Stat Table 8," + Config.strStatTbl8 + ",");
            mStreamWriter.WriteLine("Stat Table 9," + Config.strStatTbl9 + ",");
            mStreamWriter.WriteLine("Stat Table 10," + Config.strStatTbl10 + ",");
            mStreamWriter.WriteLine("Stat Table 11," + Config.strStatTbl11 + ",");
            mStreamWriter.WriteLine("Stat Table 12," + Config.strStatTbl12 + ",");
            // Code Period is written only for the R4500N.
            if (iModel == (int)tInfo.eRecType.R4500N)
            {
                mStreamWriter.WriteLine("Code Period," + Config.strPeriod + ",");
            }
            // Writes the enable flag under "Ref Freq", the key that ReadFile maps back to
            // strRefFreqEnabled.
            mStreamWriter.WriteLine("Ref Freq," + Config.strRefFreqEnabled + ",");
            
            if (strRefFreqOffset == "") Config.strRefFreqOffset = "0";
            
            // Writes the offset computed at the top of this method, not any value that was loaded
            // earlier.
            mStreamWriter.WriteLine("Ref Frequency offset," + Config.strRefFreqOffset + ",");
            mStreamWriter.WriteLine("Ref Store Rate," + Config.strRefStoreRt + ",");
            if (iModel == (int)tInfo.eRecType.R4500S || iModel == (int)tInfo.eRecType.R8500S) 
            {
                // Reference coefficients are saved only for the S models.
                mStreamWriter.WriteLine("Ref Coefficient A," + Config.strRefCoeffA + ",");
                mStreamWriter.WriteLine("Ref Coefficient B," + Config.strRefCoeffB + ",");
                mStreamWriter.WriteLine("Ref Coefficient C," + Config.strRefCoeffC + ",");
            }
            // Closing flushes the buffered lines and also closes the underlying FileStream.
            mStreamWriter.Close();
        }
    }
}
