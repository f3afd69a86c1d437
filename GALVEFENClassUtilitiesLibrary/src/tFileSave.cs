/*
 * Turns raw receiver log bytes, packed into rows of eleven, into a DataSet that holds detection
 * rows, parameter rows and one header row. It writes that DataSet as XML, CSV or text, together
 * with an XSLT stylesheet and a viewer XML file that points at it. A constructor fills TblRaw; the
 * caller then sets the public option fields and calls CallXlateData, or calls XlateBufData
 * directly. XlateBufData classifies each row, fills RecTable and TblRecPrms, and drops columns
 * that stayed empty. It passes the resulting column flags to WriteStylesheet so the stylesheet
 * columns line up with the data. iModel picks byte offsets, columns and element names throughout,
 * while sMiles, strStatus and xltStatus report progress.
 */
using System;
using System.Reflection;
using System.Data;
using System.Data.OleDb;
using System.Xml;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace GALVEFEN.Class_Utilities_Library
{
  /// <summary>
  /// Holds the tables for one translation. XlateBufData adds their columns and puts them into
  /// DataSets, and a DataTable can belong to only one DataSet, so each instance supports a single
  /// call to XlateBufData.
  /// </summary>
  public class tFileSave : IDisposable
  {
    /// <summary>
    /// Where the data was offloaded from. The constructors turn PC into "PC" and PDA into "Mobile"
    /// for strSource, and any other value into four spaces.
    /// </summary>
    public enum eSource
    {
      PC,
      PDA
    }

    /// <summary>
    /// Only N and S are used for latitude, and only E and W for longitude. ConvertToUTM mirrors the
    /// northing for S, and the easting and zone numbering for E.
    /// </summary>
    public enum eHemisphere
    {
      S,
      N,
      E,
      W
    }

    /// <summary>
    /// Kinds of 11-byte row that XlateBufData recognises. An aerial record spans two rows: the
    /// first half carries the time, frequency and signal, and the second half carries the position.
    /// </summary>
    public enum eBlockType
    {
      StationaryLog,
      AerialLogFirstHalf,
      AerialLogSecondHalf,
      Parameter,
      Empty
    }

    /// <summary>
    /// Quantity measured by a variable pulse rate record, picked from the top two bits of a record
    /// byte. Temperature is the only one that PutStdDataTypeInTbl scales, dividing it by 100.
    /// </summary>
    public enum eVarPulseType
    {
      Temperature,
      Depth,
      Altitude,
      Period
    }

    /// <summary>
    /// Only FourDigits changes the output: it keeps iFreq % 10000. Any other value prints the whole
    /// frequency.
    /// </summary>
    public enum eFreqDisplayFormat
    {
      FourDigits,
      SixDigits,
      None
    }
    /// <summary>
    /// Set by XlateBufData from its fUTMs argument and read when an aerial second half decodes its
    /// position.
    /// </summary>
    public enum eGPSDisplayFormat
    {
      Lat_Long,
      UTM
    }

    /// <summary>
    /// Data type of an R4500S or R8500S record, chosen from the top two bits of a record byte. The
    /// values 0, 1 and 2 map to the first three members, and 3 maps to NoDataType.
    /// PutStdDataTypeInTbl fills different columns for each type.
    /// </summary>
    public enum eDataType
    {

      FixedPeriodMatching = 0,
      PulsesPerUnitTime = 1,
      VariablePulseRate = 2,
      GALVEFENCoded = 3,
      NMFS = 4,
      GALVEFENCodedwithData = 5,
      NoDataType = 6
    }

    /// <summary>
    /// Written by XlateBufData: Translating at its start, Done after every output file is written,
    /// and Error when its try block catches any exception.
    /// </summary>
    public enum eTranslateStatus
    {
      Translating,
      Error,
      Done
    }

    /// <summary>
    /// Progress text that XlateBufData updates at each stage, for a caller to display while
    /// translation runs.
    /// </summary>
    public string strStatus = " ";
    /// <summary>
    /// Bytes per raw block. The constructors start a new TblRaw row after every eleventh byte, and
    /// RawData breaks its text lines at the same count.
    /// </summary>
    public const int ciTargetSize = 11;
    /// <summary>
    /// Receiver model as an int, compared against tInfo.eRecType values. XlateBufData reloads it
    /// from Info.GetModel() before translating.
    /// </summary>
    public int iModel;
    /// <summary>
    /// Model name used as the prefix of the DataTable names, so the XML elements are named like
    /// "&lt;model&gt;_Data". These names must equal the element names the stylesheet builds from
    /// iModel, or the viewer shows empty tables.
    /// </summary>
    public string sModel;
    public DataSet dsOut;
    /// <summary>
    /// fDisplayParameters, fStandardDate, UseUtm, strOutputfile and strRawFileName are the inputs
    /// that CallXlateData forwards, so they must be set before calling it.
    /// </summary>
    public bool fDisplayParameters;
    public bool fStandardDate;
    /// <summary>
    /// Result of the last CallXlateData; it reads false while a translation is running.
    /// </summary>
    public bool fStatus;
    public bool UseUtm;
    /// <summary>
    /// Counts passes of the translation loop. Rows skipped inside its inner search are not counted,
    /// so the count can end below iNumBlocks - 1.
    /// </summary>
    public int iBlksDone;
    /// <summary>
    /// Index of the last data row written, so one less than the row count; -1 when no record was
    /// decoded.
    /// </summary>
    public int iFileLineTot;
    /// <summary>
    /// Offset added to every decoded frequency, including reference frequencies in parameter
    /// blocks. The raw-data constructors set it to 0.
    /// </summary>
    public int iLowFreq;
    /// <summary>
    /// Number of rows in TblRaw, including the trailing row that the packing loop leaves after the
    /// last byte. The translation loop stops one row short of it.
    /// </summary>
    public int iNumBlocks;
    protected int iRawDataSize;
    public string strOutputfile;
    /// <summary>
    /// Progress checkpoint code. When XlateBufData is called through CallXlateData, its out
    /// parameter is this field itself, so during a run and after an error the field shows the last
    /// checkpoint reached.
    /// </summary>
    public string sMiles;
    /// <summary>
    /// Message of the exception that ended a failed translation.
    /// </summary>
    public string sMsg;
    public string strRawFileName;
    public string strStatusMsg;
    public string strSource;
    /// <summary>
    /// Model and version joined with an underscore, printed in the CSV header line.
    /// </summary>
    public string strVersWinRec;
    public eFreqDisplayFormat FreqDisplayFormat;
    public eGPSDisplayFormat GPSDisplayFormat;
    public eTranslateStatus xltStatus;
    private DataTable RecTable; //Received Data Table
    /// <summary>
    /// Raw blocks, one row per 11-byte record, with byte columns named "0" onwards. Every decoding
    /// step reads this table by column index.
    /// </summary>
    private DataTable TblRaw = new DataTable("RawData");    
    private DataTable TblRecPrms;    //Received Parameters
    /// <summary>
    /// Gets a single row naming the program, version, source and offload date, shown above the data
    /// table by the stylesheet.
    /// </summary>
    private DataTable TblHdr;
    private DataTable TblDataType = new DataTable("BlockType");
    /// <summary>
    /// Supplies the model number through GetModel and the program name through sApplication.
    /// </summary>
    public tInfo Info;

    /// <summary>
    /// Makes every Dispose call after the first one do nothing.
    /// </summary>
    private bool fDisposed = false;

    /// <summary>
    /// Builds empty result tables for a model. TblRaw gets no columns and iNumBlocks stays 0, so
    /// the block loop in XlateBufData does not run.
    /// </summary>
    public tFileSave(string _Model)
    {
      sModel = _Model;
      Info = new tInfo(sModel);
      iModel = Info.GetModel();
      RecTable = new DataTable(sModel + "_Data");
      TblRecPrms = new DataTable(sModel + "_Parameters");
      TblHdr = new DataTable(sModel + "_Header");
    }
    /// <summary>
    /// Builds TblRaw from a table. With fSrcNotXML, each input row contributes the value in its
    /// second column as one byte. Otherwise TblIn is taken to already hold one row per block, and
    /// it becomes TblRaw itself rather than a copy.
    /// </summary>
    public tFileSave(DataTable TblIn, eSource Source, bool fSrcNotXML, string _Model, string _Version)
    {
      int iIn;
      int j = 0;
      int iRow = 0;
      int iLen;

      sModel = _Model;
      RecTable = new DataTable(sModel + "_Data");
      TblRecPrms = new DataTable(sModel + "_Parameters");
      TblHdr = new DataTable(sModel + "_Header");
      iLowFreq = 0;
      Info = new tInfo(sModel);
      iModel = Info.GetModel();
      iLen = TblIn.Rows.Count;
      strVersWinRec = sModel + "_" + _Version;
      if ( Source == eSource.PC ) strSource = "PC";
      else if ( Source == eSource.PDA ) strSource = "Mobile";
      else strSource = "    ";
      GPSDisplayFormat = eGPSDisplayFormat.Lat_Long;
      if (fSrcNotXML)
      {
        TblRaw.Columns.Add(new DataColumn("0", typeof(byte)));
        TblRaw.Columns.Add(new DataColumn("1", typeof(byte)));
        TblRaw.Columns.Add(new DataColumn("2", typeof(byte)));
        TblRaw.Columns.Add(new DataColumn("3", typeof(byte)));
        TblRaw.Columns.Add(new DataColumn("4", typeof(byte)));
        TblRaw.Columns.Add(new DataColumn("5", typeof(byte)));
        TblRaw.Columns.Add(new DataColumn("6", typeof(byte)));
        TblRaw.Columns.Add(new DataColumn("7", typeof(byte)));
        TblRaw.Columns.Add(new DataColumn("8", typeof(byte)));
        TblRaw.Columns.Add(new DataColumn("9", typeof(byte)));
        TblRaw.Columns.Add(new DataColumn("10", typeof(byte)));
        // A first row must exist before the loop writes into it.
        TblRaw.Rows.Add(TblRaw.NewRow());
        iRow = TblRaw.Rows.Count - 1;
        // Fills the current row column by column and opens a new row after every eleventh value.
        // With 22 input rows, values 0-10 fill row 0 and values 11-21 fill row 1. A third, empty
        // row is added after the last value, giving iNumBlocks 3.
        for (iIn = 0; iIn < iLen; iIn++)
        {
          // The DataTable converts the copied value to the byte column type, and a value that
          // cannot be converted throws.
          TblRaw.Rows[iRow][j] = TblIn.Rows[iIn][1];
          if ((iIn + 1) % ciTargetSize == 0)
          {
            j = 0;
            TblRaw.Rows.Add(TblRaw.NewRow());
            iRow = TblRaw.Rows.Count - 1;
          }
          else
          {
            j++;
          }
        }
      }
      else
      {
        // The caller's table is shared, not copied, so Dispose on this object also disposes it.
        TblRaw = TblIn;
      }
      // The count includes the trailing row, which is empty or only partly filled.
      iNumBlocks = TblRaw.Rows.Count;
    }

    /// <summary>
    /// Packs a byte array the same way as the table constructor, eleven bytes per TblRaw row, and
    /// fixes the frequency display at four digits.
    /// </summary>
    public tFileSave(byte[] RawData, eSource Source, string _Model, string _Version)
    {
      int iLen;
      int j = 0;
      int iRow = 0;
      iLowFreq = 0;

      // GetLength(0) is the array length. An empty array leaves one empty row and iNumBlocks 1, so
      // no block is translated.
      iLen = RawData.GetLength(0);
      sModel = _Model;
      strVersWinRec = sModel + "_" + _Version;
      Info = new tInfo(sModel);
      RecTable = new DataTable(sModel + "_Data");
      TblHdr = new DataTable(sModel + "_Header");
      TblRecPrms = new DataTable(sModel + "_Parameters");
      if ( Source == eSource.PC ) strSource = "PC";
      else if ( Source == eSource.PDA ) strSource = "Mobile";
      else strSource = "    ";
      FreqDisplayFormat = eFreqDisplayFormat.FourDigits;
      GPSDisplayFormat = eGPSDisplayFormat.Lat_Long;
      TblRaw.Columns.Add(new DataColumn("0", typeof(byte)));
      TblRaw.Columns.Add(new DataColumn("1", typeof(byte)));
      TblRaw.Columns.Add(new DataColumn("2", typeof(byte)));
      TblRaw.Columns.Add(new DataColumn("3", typeof(byte)));
      TblRaw.Columns.Add(new DataColumn("4", typeof(byte)));
      TblRaw.Columns.Add(new DataColumn("5", typeof(byte)));
      TblRaw.Columns.Add(new DataColumn("6", typeof(byte)));
      TblRaw.Columns.Add(new DataColumn("7", typeof(byte)));
      TblRaw.Columns.Add(new DataColumn("8", typeof(byte)));
      TblRaw.Columns.Add(new DataColumn("9", typeof(byte)));
      TblRaw.Columns.Add(new DataColumn("10", typeof(byte)));
      if (iModel == (int)tInfo.eRecType.R4500C || iModel == (int)tInfo.eRecType.R8500C)
      {
        TblRaw.Columns.Add(new DataColumn("11", typeof(byte)));
        TblRaw.Columns.Add(new DataColumn("12", typeof(byte)));
      }
      TblRaw.Rows.Add(TblRaw.NewRow());
      iRow = TblRaw.Rows.Count - 1;
      // Byte 11 starts row 1. A length that is an exact multiple of 11 leaves an empty last row,
      // and any other length leaves a partly filled one.
      for ( int iIn = 0; iIn < iLen; iIn++ )
      {
        TblRaw.Rows[iRow][j] = RawData[iIn];
        if ((iIn + 1) % ciTargetSize == 0)
        {
          j = 0;
          TblRaw.Rows.Add(TblRaw.NewRow());
          iRow = TblRaw.Rows.Count - 1;
        }
        else
        {
          j++;
        }
      }
      iNumBlocks = TblRaw.Rows.Count;
    }

    /// <summary>
    /// Title read from the assembly's AssemblyTitle attribute, which RawData prints in its header.
    /// </summary>
    public string AssemblyTitle
    {
      get
      {
        // Get all Title attributes on this assembly.
        object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
        // If there is at least one Title attribute.
        if (attributes.Length > 0)
        {
          // Select the first one.
          AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
          // If it is not an empty string, return it.
          if (titleAttribute.Title != "")
            return titleAttribute.Title;
        }
        // If there was no Title attribute, or if the Title attribute was the empty string, return the executable name.
        return "GALVEFENWinRec";
      }
    }

    /// <summary>
    /// Assembly version string, written into the header row and the raw file header.
    /// </summary>
    public string AssemblyVersion
    {
      get
      {
        return Assembly.GetExecutingAssembly().GetName().Version.ToString();
      }
    }

    public string AssemblyDescription
    {
      get
      {
        // Get all Description attributes on this assembly.
        object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
        // If there aren't any Description attributes, return an empty string.
        if (attributes.Length == 0)
          return "";
        // If there is a Description attribute, return its value.
        return ((AssemblyDescriptionAttribute)attributes[0]).Description;
      }
    }

    /// <summary>
    /// Converts degrees, whole minutes and minute fractions in ten-thousandths into unsigned
    /// decimal degrees with eight decimals. The caller adds the hemisphere sign.
    /// </summary>
    private string ConvertToLat(int iLatDegrees, int iLatMinutes, int iLatFracMin)
    {
      double dLat = iLatMinutes;
      // Minutes plus fraction: 30 minutes with 5000 gives (30 × 10000 + 5000) / 10000 = 30.5, and
      // 30.5 / 60 + 45 gives 45.50833333.
      dLat *= 10000;
      dLat += iLatFracMin;
      dLat /= 10000;
      dLat /= 60;
      dLat += iLatDegrees;
      dLat = Math.Round(dLat, 8);
      return dLat.ToString( "F8" );
    }

    /// <summary>
    /// Same computation as ConvertToLat, applied to the longitude bytes. The caller adds the sign
    /// for west.
    /// </summary>
    private string ConvertToLngt(int iLongDegrees, int iLongMinutes, int iLongFracMin)
    {
      double dLongt = iLongMinutes;
      dLongt *= 10000;
      dLongt += iLongFracMin;
      dLongt /= 10000;
      dLongt /= 60;
      dLongt += iLongDegrees;
      dLongt = Math.Round(dLongt, 8);
      return dLongt.ToString("F8");
    }


    /// <summary>
    /// Transverse Mercator projection of unsigned decimal degrees to easting, northing and zone
    /// strings with one decimal place. Zones are counted with longitude taken as degrees west:
    /// 105.5 gives zone 30 - 17 = 13 and central meridian 180 - 78 + 3 = 105. East longitudes
    /// count from zone 31 instead: 105.5 east gives zone 31 + 17 = 48.
    /// </summary>
    private string[] ConvertToUTM(double dblLat, double dblLong, eHemisphere LatHem, eHemisphere LongHem)
    {
      // dEcc is the square root of the constant that also appears in dV. Only its 4th and 6th
      // powers are used, inside dUTMYOffset.
      double dEcc = System.Math.Sqrt(0.0066943799901413165);
      int iZone;
      double dPhi, dLambda, dUTMYOffset;
      double dAlpha, dN, dE, dT, dC, dlong0, dV;
      string[] UTMs = new string[3];

      // Angles are converted to radians. Latitude and longitude arrive unsigned, and their
      // hemispheres are passed separately.
      dPhi = dblLat * 3.141592654 / 180;
      dLambda = dblLong * 3.141592654 / 180;
      // Zone counted with longitude as degrees west: 0.5 gives (int)0.08 = 0, so zone 30, and
      // dlong0 = 180 - 180 + 3 = 3.
      iZone = 30 - (int)( dblLong / 6 );
      dlong0 = 180 - iZone * 6 + 3;
      // dV depends only on latitude, and it scales both the easting and the northing series.
      dV = 6378137 / System.Math.Sqrt(1 - 0.0066943799901413165 * System.Math.Pow(System.Math.Sin(dPhi), 2));
      dT = System.Math.Tan(dPhi) * System.Math.Tan(dPhi);
      dlong0 = (dlong0 * 3.141592654) / 180;
      dC = 0.006739496742276434 * System.Math.Pow(System.Math.Cos(dPhi), 2);
      // dAlpha is the signed angle from the zone's central meridian, multiplied by cos(latitude).
      // For 105.5 against a meridian of 105 it is negative, so the easting falls below 500000.
      dAlpha = (dlong0 - dLambda) * System.Math.Cos(dPhi);
      // dUTMYOffset is a series in sin 2φ, sin 4φ and sin 6φ of latitude. It is zero at the
      // equator and forms the main part of the northing.
      dUTMYOffset = 6378137.0 * ((0.9983264050024647 - (3 * System.Math.Pow(dEcc, 4) / 64) - (5 * System.Math.Pow(dEcc, 6) / 256)) * dPhi - (0.0025103924963029937 + (3 * System.Math.Pow(dEcc, 4) / 32) + (45 * System.Math.Pow(dEcc, 6) / 1024)) * System.Math.Sin(2 * dPhi) + ((15 * System.Math.Pow(dEcc, 4) / 256) + (45 * System.Math.Pow(dEcc, 6) / 1024)) * System.Math.Sin(4 * dPhi) - (35 * System.Math.Pow(dEcc, 6) / 3072) * System.Math.Sin(6 * dPhi));
      // Easting series in odd powers of dAlpha, scaled by 0.9996 and shifted by 500000, so a point
      // on the central meridian gets exactly 500000.
      dE = 0.9996 * dV * (dAlpha + (1 - dT + dC) * System.Math.Pow(dAlpha, 3) / 6 + (5 - 18 * dT + System.Math.Pow(dT, 2) + 72 * dC - 0.39089081105203316) * System.Math.Pow(dAlpha, 5) / 120) + 500000.0;
      // East longitudes reuse the west-counted central meridian. Its size, 6 × (int)(L / 6) + 3,
      // equals the east zone's meridian but is measured the other way, so the offset changes sign.
      // Mirroring with 1000000 - dE restores it: 105.5 east gives dE a bit below 500000 before the
      // mirror and a bit above after it.
      if (LongHem == eHemisphere.E)
      {
        iZone = 31 + (int)(dblLong / 6);
        dE = 1000000 - dE;
      }
      // Northing is the meridian series plus a series in even powers of dAlpha, scaled by 0.9996.
      // Because the powers are even, the east/west mirror leaves the northing unchanged.
      dN = 0.9996 * (dUTMYOffset - 0 + dV * System.Math.Tan(dPhi) * (System.Math.Pow(dAlpha, 2) / 2 + (5 - dT + 9 * dC + 4 * System.Math.Pow(dC, 2)) * System.Math.Pow(dAlpha, 4) / 24 + (61 - 58 * dT + System.Math.Pow(dT, 2) + 600 * dC - 2.224033924951223) * System.Math.Pow(dAlpha, 6) / 720));

      // Southern latitudes count down from 10000000, so a point just south of the equator gets a
      // northing just under 10000000.
      if (LatHem == eHemisphere.S)
      {
        dN = 10000000 - dN;
      }
      // Rounded to one decimal and returned as easting, northing and zone in that order.
      // XlateBufData writes them to XX, YY and Zn.
      UTMs[0] = string.Format("{0:F1}", System.Math.Round(dE, 1));
      UTMs[1] = string.Format("{0:F1}", System.Math.Round(dN, 1));
      UTMs[2] = iZone.ToString();

      return UTMs;

    }

    /// <summary>
    /// Deflate-compresses a file in place of the original. Every "xml" in the path becomes "zxd"
    /// ("run.xml" gives "run.zxd"). The source is read whole, deleted, and then the compressed copy
    /// is written. Returns 1 on success and -1 on a short read or any exception.
    /// </summary>
    public int CompressFile(string filename)
    {
      try
      {
        string compressedfilename = filename.Replace("xml", "zxd");
        FileStream sourceFile = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
        byte[] buffer = new byte[sourceFile.Length];
        // A single Read call may return fewer bytes than requested. In that case the method
        // returns -1 before anything is deleted, so the source file is left as it was.
        int bytesRead = sourceFile.Read(buffer, 0, buffer.Length);
        if (bytesRead != buffer.Length)
        {
          sourceFile.Close();
          return (-1);
        }
        sourceFile.Close();
        File.Delete(filename);
        FileStream destinationFile = File.Create(compressedfilename);
        // leaveOpen is true, so destinationFile is closed separately after the deflate stream.
        // Closing the deflate stream first flushes its last compressed block into the file.
        DeflateStream compressionStream = new DeflateStream(destinationFile,
            CompressionMode.Compress, true);
        compressionStream.Write(buffer, 0, buffer.Length);
        compressionStream.Close();
        destinationFile.Close();
        return (1);
      }
      catch (Exception)
      {
        return (-1);
      }
    }

    /// <summary>
    /// Reverses CompressFile. Every "zxd" in the path becomes "xml", the inflated bytes are copied
    /// one at a time, and the compressed file is kept. Returns 1, or -1 on any exception; in that
    /// case the output file may already be partly written.
    /// </summary>
    public int DeCompressFile(string filename)
    {
      try
      {
        string decompressedfilename = filename.Replace("zxd", "xml");
        FileStream sourceFile = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
        FileStream destinationFile = File.Create(decompressedfilename);
        DeflateStream decompressionStream = new DeflateStream(sourceFile,
            CompressionMode.Decompress);
        // ReadByte returns -1 at the end of the inflated data, which ends the copy.
        int theByte = decompressionStream.ReadByte();
        while (theByte != -1)
        {
          destinationFile.WriteByte((byte)theByte);
          theByte = decompressionStream.ReadByte();
        }
        sourceFile.Close();
        destinationFile.Close();
        return (1);
      }
      catch (Exception)
      {
        return (-1);
      }
    }


    /// <summary>
    /// Writes the XSLT viewer for the translated XML. Column groups, header labels and value cells
    /// are written in three passes, each in the same order: time, core, position, parameter number.
    /// Each flag therefore takes effect in all three passes at once. XlateBufData passes the same
    /// flags it used to keep or drop RecTable columns.
    /// </summary>
    public void WriteStylesheet(string strOutputfile, bool fDisplayParameters,
    bool fStandardDate, bool fUTMs, bool fSecCol, bool fAntCol, bool fCnvData)
    {
      // FileMode.Create replaces any existing stylesheet of the same name.
      FileStream fXsl = new FileStream(strOutputfile, System.IO.FileMode.Create);
      StreamWriter wXsl = new StreamWriter(fXsl);
      WriteStylesheetOpenHDR(wXsl);
      if (fStandardDate)
      {
        WriteStylesheetHDR_COLGRP_STDTime(wXsl);
      }
      else
      {
        WriteStylesheetHDR_COLGRP_JDTime(wXsl);
      }
      WriteStylesheetHDR_COLGRP_Core(wXsl, fSecCol, fAntCol, fCnvData);
      if (fUTMs)
      {
        WriteStylesheetHDR_COLGRP_UTM(wXsl);
      }
      else
      {
        WriteStylesheetHDR_COLGRP_LatLon(wXsl);
      }
      if (fDisplayParameters)
      {
        WriteStylesheetHDR_COLGRP_PrmNum(wXsl);
      }
      if (fStandardDate)
      {
        WriteStylesheetHDR_TD_STDTime(wXsl);
      }
      else
      {
        WriteStylesheetHDR_TD_JDTime(wXsl);
      }
      WriteStylesheetHDR_TD_Core(wXsl, fSecCol, fAntCol, fCnvData);
      if (fUTMs)
      {
        WriteStylesheetHDR_TD_UTM(wXsl);
      }
      else
      {
        WriteStylesheetHDR_TD_LatLon(wXsl);
      }
      if (fDisplayParameters)
      {
        WriteStylesheetHDR_TD_PrmNum(wXsl);
      }
      // CloseHDR ends the root template, writes the header-row template and opens the data-row
      // template. The Match_ writers that follow produce that template's cells.
      WriteStylesheetCloseHDR(wXsl, fDisplayParameters);
      if (fStandardDate)
      {
        WriteStylesheetMatch_STDTime(wXsl);
      }
      else
      {
        WriteStylesheetMatch_JDTime(wXsl);
      }
      WriteStylesheetMatch_Core(wXsl, fSecCol, fAntCol, fCnvData);
      if (fUTMs)
      {
        WriteStylesheetMatch_UTM(wXsl);
      }
      else
      {
        WriteStylesheetMatch_LatLon(wXsl);
      }
      // Match_Params closes the data-row template and opens the parameter-row template; the footer
      // then closes that template's row.
      if (fDisplayParameters)
      {
        WriteStylesheetMatch_PrmNum(wXsl);
        WriteStylesheetMatch_Params(wXsl);
      }
      // The footer closes whichever row template is still open, then the stylesheet.
      WriteStylesheetFooter(wXsl);
      wXsl.Close();
    }

    /// <summary>
    /// Starts the stylesheet with a root template matching /NewDataSet, the default name of the
    /// unnamed DataSet that XlateBufData writes. It adds a style class for header cells and a
    /// four-column table filled by the model's header template. It leaves a second TABLE element
    /// open for the data rows.
    /// </summary>
    public void WriteStylesheetOpenHDR(StreamWriter wXsl)
    {
      wXsl.WriteLine("<?xml version=\"1.0\" ?>");
      wXsl.WriteLine("<xsl:stylesheet version=\"1.0\" xmlns:xsl=");
      wXsl.WriteLine("  \"http://www.w3.org/1999/XSL/Transform\">");
      wXsl.WriteLine("  <xsl:output method=\"xml\"");
      wXsl.WriteLine("    doctype-system=\"http://www.w3.org/TR/xhtml1/DTD/xhtml1-");
      wXsl.WriteLine("transitional.dtd\"");
      wXsl.WriteLine("    doctype-public=\"-//W3C//DTD XHTML 1.0 Transitional//");
      wXsl.WriteLine("EN\" indent=\"yes\"/>");
      wXsl.WriteLine("");
      wXsl.WriteLine("  <xsl:template match=\"/NewDataSet\">");
      wXsl.WriteLine("    <HTML>");
      wXsl.WriteLine("      <HEAD>");
      wXsl.WriteLine("        <STYLE>");
      wXsl.WriteLine("          .HDR { background-color:bisque;font-weight:bold }");
      wXsl.WriteLine("        </STYLE>");
      wXsl.WriteLine("      </HEAD>");
      wXsl.WriteLine("      <BODY>");
      wXsl.WriteLine("        <TABLE>");
      wXsl.WriteLine("        <COLGROUP ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("        <COLGROUP ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("        <COLGROUP ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("        <COLGROUP ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("        <TD CLASS=\"HDR\">Program</TD>");
      wXsl.WriteLine("        <TD CLASS=\"HDR\">Version</TD>");
      wXsl.WriteLine("        <TD CLASS=\"HDR\">Source</TD>");
      wXsl.WriteLine("        <TD CLASS=\"HDR\">Offload Date</TD>");
      // The selected element name must equal the header table name, sModel + "_Header". An iModel
      // outside the listed models writes no apply-templates line, so the header table stays empty.
      switch (iModel)
      {
        case (int)tInfo.eRecType.R4500N:
          wXsl.WriteLine("        <xsl:apply-templates select=\"R4500N_Header\"/>");
          break;
        case (int)tInfo.eRecType.R4500S:
          wXsl.WriteLine("        <xsl:apply-templates select=\"R4500S_Header\"/>");
          break;
        case (int)tInfo.eRecType.R4520C:
          wXsl.WriteLine("        <xsl:apply-templates select=\"R4520C_Header\"/>");
          break;
        case (int)tInfo.eRecType.R4500C:
          wXsl.WriteLine("        <xsl:apply-templates select=\"R4500C_Header\"/>");
          break;
        case (int)tInfo.eRecType.R8500S:
          wXsl.WriteLine("        <xsl:apply-templates select=\"R8500S_Header\"/>");
          break;
        case (int)tInfo.eRecType.R8520C:
          wXsl.WriteLine("        <xsl:apply-templates select=\"R8520C_Header\"/>");
          break;
        case (int)tInfo.eRecType.R8500C:
          wXsl.WriteLine("        <xsl:apply-templates select=\"R8500C_Header\"/>");
          break;
      }
      wXsl.WriteLine("        </TABLE>");
      wXsl.WriteLine("        <TABLE>");
    }

    /// <summary>
    /// Three column groups matching the three cells of WriteStylesheetHDR_TD_Vers and
    /// WriteStylesheetMatch_Vers.
    /// </summary>
    public void WriteStylesheetHDR_COLGRP_Vers(StreamWriter wXsl)
    {
      wXsl.WriteLine("          <COLGROUP WIDTH=\"150\" ALIGN=\"LEFT\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP WIDTH=\"50\" ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP WIDTH=\"50\" ALIGN=\"CENTER\"></COLGROUP>");
    }

    /// <summary>
    /// One column for the combined Date value, used when fStandardDate is set.
    /// </summary>
    public void WriteStylesheetHDR_COLGRP_STDTime(StreamWriter wXsl)
    {
      wXsl.WriteLine("          <COLGROUP ALIGN=\"CENTER\"></COLGROUP>");
    }
    /// <summary>
    /// Four narrow columns for Yr, Day, Hr and Mn.
    /// </summary>
    public void WriteStylesheetHDR_COLGRP_JDTime(StreamWriter wXsl)
    {
      wXsl.WriteLine("          <COLGROUP WIDTH=\"30\" ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP WIDTH=\"30\" ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP WIDTH=\"30\" ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP WIDTH=\"30\" ALIGN=\"CENTER\"></COLGROUP>");
    }
    /// <summary>
    /// Optional Sec and Ant columns come first, then five fixed columns, then an optional CnvData
    /// column. This is the order in which WriteStylesheetHDR_TD_Core writes its labels.
    /// </summary>
    public void WriteStylesheetHDR_COLGRP_Core(StreamWriter wXsl, bool fSec,
    bool fAnt, bool fCnvData)
    {
      if (fSec)
      {
        wXsl.WriteLine("          <COLGROUP WIDTH=\"30\" ALIGN=\"CENTER\"></COLGROUP>");
      }
      if (fAnt)
      {
        wXsl.WriteLine("          <COLGROUP WIDTH=\"30\" ALIGN=\"CENTER\"></COLGROUP>");
      }
      wXsl.WriteLine("          <COLGROUP WIDTH=\"50\" ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP WIDTH=\"30\" ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP WIDTH=\"50\" ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP WIDTH=\"30\" ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP WIDTH=\"70\" ALIGN=\"CENTER\"></COLGROUP>");
      if (fCnvData)
      {
        wXsl.WriteLine("          <COLGROUP WIDTH=\"60\" ALIGN=\"CENTER\"></COLGROUP>");
      }
    }

    /// <summary>
    /// Four columns: easting, northing, zone and GPS age.
    /// </summary>
    public void WriteStylesheetHDR_COLGRP_UTM(StreamWriter wXsl)
    {
      wXsl.WriteLine("          <COLGROUP WIDTH=\"50\" ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP WIDTH=\"60\" ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP WIDTH=\"30\" ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP WIDTH=\"30\" ALIGN=\"CENTER\"></COLGROUP>");
    }
    /// <summary>
    /// Three columns: latitude, longitude and GPS age.
    /// </summary>
    public void WriteStylesheetHDR_COLGRP_LatLon(StreamWriter wXsl)
    {
      wXsl.WriteLine("          <COLGROUP ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP ALIGN=\"CENTER\"></COLGROUP>");
    }
    public void WriteStylesheetHDR_COLGRP_PrmNum(StreamWriter wXsl)
    {
      wXsl.WriteLine("          <COLGROUP WIDTH=\"30\" ALIGN=\"CENTER\"></COLGROUP>");
    }

    /// <summary>
    /// Eleven column groups for the parameter table, matching the eleven labels of
    /// WriteStylesheetHDR_TD_Params.
    /// </summary>
    public void WriteStylesheetHDR_COLGRP_Params(StreamWriter wXsl)
    {
      wXsl.WriteLine("          <COLGROUP ALIGN=\"LEFT\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP ALIGN=\"LEFT\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP ALIGN=\"CENTER\"></COLGROUP>");
      wXsl.WriteLine("          <COLGROUP ALIGN=\"CENTER\"></COLGROUP>");
    }

    public void WriteStylesheetHDR_TD_Vers(StreamWriter wXsl)
    {
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Version_GALVEFENWinRec</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Source</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Type</TD>");
    }

    public void WriteStylesheetHDR_TD_STDTime(StreamWriter wXsl)
    {
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Date Time</TD>");
    }

    public void WriteStylesheetHDR_TD_JDTime(StreamWriter wXsl)
    {
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Yr</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Day</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Hr</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Min</TD>");
    }

    /// <summary>
    /// Header labels in the same order as the core column groups. The value cells under them come
    /// from WriteStylesheetMatch_Core, whose cells after Fr differ by model.
    /// </summary>
    public void WriteStylesheetHDR_TD_Core(StreamWriter wXsl, bool fSec, bool fAnt,
    bool fCnvData)
    {

      if (fSec)
      {
        wXsl.WriteLine("          <TD CLASS=\"HDR\">Sec</TD>");
      }
      if (fAnt)
      {
        wXsl.WriteLine("          <TD CLASS=\"HDR\">Ant</TD>");
      }
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Freq</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Sig</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">#Pls</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">PR</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">#Match</TD>");
      if (fCnvData)
      {
        wXsl.WriteLine("          <TD CLASS=\"HDR\">CnvData</TD>");
      }

    }
    /// <summary>
    /// XX and YY head the easting and northing columns that XlateBufData fills from ConvertToUTM.
    /// </summary>
    public void WriteStylesheetHDR_TD_UTM(StreamWriter wXsl)
    {
      wXsl.WriteLine("          <TD CLASS=\"HDR\">XX</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">YY</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Zn</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">GpsAge</TD>");
    }

    public void WriteStylesheetHDR_TD_LatLon(StreamWriter wXsl)
    {
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Latitude</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">_Longitude_</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">GpsAge</TD>");
    }

    public void WriteStylesheetHDR_TD_PrmNum(StreamWriter wXsl)
    {
      wXsl.WriteLine("          <TD CLASS=\"HDR\">PrmNum</TD>");
    }

    public void WriteStylesheetHDR_TD_Params(StreamWriter wXsl)
    {
      wXsl.WriteLine("          <TD CLASS=\"HDR\">PrmNum</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Block Type</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Log Type/Scanning Setup Parameters</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">TimeOut</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Scan</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Frequency Tables Used</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Gps</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">StoreRate</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">#Ants</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">ExtData</TD>");
      wXsl.WriteLine("          <TD CLASS=\"HDR\">Ref Frequency</TD>");
    }

    /// <summary>
    /// Finishes the data table by applying the model's "_Data" template and optionally adds a
    /// parameter table. It then closes the HTML and the root template, writes the header-row
    /// template, and opens the data-row template with a tr element left unclosed.
    /// </summary>
    public void WriteStylesheetCloseHDR(StreamWriter wXsl, bool fParameters)
    {
      wXsl.WriteLine(" ");
      switch (iModel)
      {
        case (int)tInfo.eRecType.R4500N:
          wXsl.WriteLine("          <xsl:apply-templates select=\"R4500N_Data\"/>");
          break;
        case (int)tInfo.eRecType.R4500S:
          wXsl.WriteLine("          <xsl:apply-templates select=\"R4500S_Data\"/>");
          break;
        case (int)tInfo.eRecType.R4520C:
          wXsl.WriteLine("          <xsl:apply-templates select=\"R4520C_Data\"/>");
          break;
        case (int)tInfo.eRecType.R4500C:
          wXsl.WriteLine("          <xsl:apply-templates select=\"R4500C_Data\"/>");
          break;
        case (int)tInfo.eRecType.R8500S:
          wXsl.WriteLine("          <xsl:apply-templates select=\"R8500S_Data\"/>");
          break;
        case (int)tInfo.eRecType.R8520C:
          wXsl.WriteLine("          <xsl:apply-templates select=\"R8520C_Data\"/>");
          break;
        case (int)tInfo.eRecType.R8500C:
          wXsl.WriteLine("          <xsl:apply-templates select=\"R8500C_Data\"/>");
          break;
      }
      wXsl.WriteLine("        </TABLE>");
      // The parameter table is written only when fParameters is set. This matches XlateBufData,
      // which adds the parameter table to the DataSet under the same flag.
      if (fParameters)
      {
        wXsl.WriteLine("        <TABLE>");
        WriteStylesheetHDR_COLGRP_Params(wXsl);
        WriteStylesheetHDR_TD_Params(wXsl);
        switch (iModel)
        {
          case (int)tInfo.eRecType.R4500N:
            wXsl.WriteLine("          <xsl:apply-templates select=\"R4500N_Parameters\"/>");
            break;
          case (int)tInfo.eRecType.R4500S:
            wXsl.WriteLine("          <xsl:apply-templates select=\"R4500S_Parameters\"/>");
            break;
          case (int)tInfo.eRecType.R4520C:
            wXsl.WriteLine("          <xsl:apply-templates select=\"R4520C_Parameters\"/>");
            break;
          case (int)tInfo.eRecType.R4500C:
            wXsl.WriteLine("          <xsl:apply-templates select=\"R4500C_Parameters\"/>");
            break;
          case (int)tInfo.eRecType.R8500S:
            wXsl.WriteLine("          <xsl:apply-templates select=\"R8500S_Parameters\"/>");
            break;
          case (int)tInfo.eRecType.R8520C:
            wXsl.WriteLine("          <xsl:apply-templates select=\"R8520C_Parameters\"/>");
            break;
          case (int)tInfo.eRecType.R8500C:
            wXsl.WriteLine("          <xsl:apply-templates select=\"R8500C_Parameters\"/>");
            break;
        }
        wXsl.WriteLine("        </TABLE>");
      }
      wXsl.WriteLine("      </BODY>");
      wXsl.WriteLine("    </HTML>");
      wXsl.WriteLine("  </xsl:template>");
      wXsl.WriteLine("");
      // Each model switch selects names that must equal sModel plus "_Header", "_Data" or
      // "_Parameters". These are the DataTable names, which become XML element names.
      switch (iModel)
      {
        case (int)tInfo.eRecType.R4500N:
          wXsl.WriteLine("  <xsl:template match=\"R4500N_Header\">");
          break;
        case (int)tInfo.eRecType.R4500S:
          wXsl.WriteLine("  <xsl:template match=\"R4500S_Header\">");
          break;
        case (int)tInfo.eRecType.R4520C:
          wXsl.WriteLine("  <xsl:template match=\"R4520C_Header\">");
          break;
        case (int)tInfo.eRecType.R4500C:
          wXsl.WriteLine("  <xsl:template match=\"R4500C_Header\">");
          break;
        case (int)tInfo.eRecType.R8500S:
          wXsl.WriteLine("  <xsl:template match=\"R8500S_Header\">");
          break;
        case (int)tInfo.eRecType.R8520C:
          wXsl.WriteLine("  <xsl:template match=\"R8520C_Header\">");
          break;
        case (int)tInfo.eRecType.R8500C:
          wXsl.WriteLine("  <xsl:template match=\"R8500C_Header\">");
          break;
      }
      // One header row, holding the four values that XlateBufData stores in TblHdr.
      wXsl.WriteLine("    <tr>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Program\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Version\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Source\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"OffloadDate\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("    </tr>");
      wXsl.WriteLine("  </xsl:template>");
      switch (iModel)
      {
        case (int)tInfo.eRecType.R4500N:
          wXsl.WriteLine("  <xsl:template match=\"R4500N_Data\">");
          break;
        case (int)tInfo.eRecType.R4500S:
          wXsl.WriteLine("  <xsl:template match=\"R4500S_Data\">");
          break;
        case (int)tInfo.eRecType.R4520C:
          wXsl.WriteLine("  <xsl:template match=\"R4520C_Data\">");
          break;
        case (int)tInfo.eRecType.R4500C:
          wXsl.WriteLine("  <xsl:template match=\"R4500C_Data\">");
          break;
        case (int)tInfo.eRecType.R8500S:
          wXsl.WriteLine("  <xsl:template match=\"R8500S_Data\">");
          break;
        case (int)tInfo.eRecType.R8520C:
          wXsl.WriteLine("  <xsl:template match=\"R8520C_Data\">");
          break;
        case (int)tInfo.eRecType.R8500C:
          wXsl.WriteLine("  <xsl:template match=\"R8500C_Data\">");
          break;
      }
      // Left open: the Match_ writers add its cells, and WriteStylesheetMatch_Params or
      // WriteStylesheetFooter closes it.
      wXsl.WriteLine("    <tr>");
    }

    public void WriteStylesheetMatch_Vers(StreamWriter wXsl)
    {
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Version\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Source\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Type\"/>");
      wXsl.WriteLine("      </td>");
    }
    /// <summary>
    /// Selects Date, the column XlateBufData fills from JulianDate.strStdDateTime.
    /// </summary>
    public void WriteStylesheetMatch_STDTime(StreamWriter wXsl)
    {
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Date\"/>");
      wXsl.WriteLine("      </td>");
    }

    /// <summary>
    /// Mn is the minute column name, while the header label for it is Min.
    /// </summary>
    public void WriteStylesheetMatch_JDTime(StreamWriter wXsl)
    {
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Yr\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Day\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Hr\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Mn\"/>");
      wXsl.WriteLine("      </td>");

    }

    /// <summary>
    /// Cells for the core columns. xsl:value-of selects elements by name, so an element missing
    /// from a row gives an empty cell rather than an error.
    /// </summary>
    public void WriteStylesheetMatch_Core(StreamWriter wXsl, bool fSec, bool fAnt,
    bool fCnvData)
    {
      if (fSec)
      {
        wXsl.WriteLine("      <td>");
        wXsl.WriteLine("        <xsl:value-of select=\"Sec\"/>");
        wXsl.WriteLine("      </td>");
      }
      if (fAnt)
      {
        wXsl.WriteLine("      <td>");
        wXsl.WriteLine("        <xsl:value-of select=\"Ant\"/>");
        wXsl.WriteLine("      </td>");
      }
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Fr\"/>");
      wXsl.WriteLine("      </td>");
      // Cells after Fr follow the columns XlateBufData adds for each model. R4500N has Code, Sig
      // and NumDet, and the S models have Sig, NumPls, PR and NumMatch. R4520C and R8520C add
      // NumMort after Code, Sig and NumDet, and R4500C and R8500C add both NumMort and Data.
      switch ( iModel )
      {
        case (int)tInfo.eRecType.R4500N:
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"Code\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"Sig\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"NumDet\"/>");
          wXsl.WriteLine("      </td>");
          break;
        case (int)tInfo.eRecType.R4500S:
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"Sig\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"NumPls\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"PR\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"NumMatch\"/>");
          wXsl.WriteLine("      </td>");
          break;
        case (int)tInfo.eRecType.R8500S:
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"Sig\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"NumPls\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"PR\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"NumMatch\"/>");
          wXsl.WriteLine("      </td>");
          break;
        case (int)tInfo.eRecType.R4520C:
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"Code\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"Sig\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"NumDet\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"NumMort\"/>");
          wXsl.WriteLine("      </td>");
          break;
        case (int)tInfo.eRecType.R8520C:
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"Code\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"Sig\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"NumDet\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"NumMort\"/>");
          wXsl.WriteLine("      </td>");
          break;
        case (int)tInfo.eRecType.R4500C:
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"Code\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"Sig\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"NumDet\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"NumMort\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"Data\"/>");
          wXsl.WriteLine("      </td>");
          break;
        case (int)tInfo.eRecType.R8500C:
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"Code\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"Sig\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"NumDet\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"NumMort\"/>");
          wXsl.WriteLine("      </td>");
          wXsl.WriteLine("      <td>");
          wXsl.WriteLine("        <xsl:value-of select=\"Data\"/>");
          wXsl.WriteLine("      </td>");
          break;
      }
      // CnvData exists only in R4500S and R8500S rows. fCnvData is set only when at least one row
      // held variable pulse rate data.
      if (fCnvData)
      {
        wXsl.WriteLine("      <td>");
        wXsl.WriteLine("        <xsl:value-of select=\"CnvData\"/>");
        wXsl.WriteLine("      </td>");
     }

    }

    /// <summary>
    /// Selects XX, YY and Zn as XlateBufData fills them from ConvertToUTM, plus GpsAge.
    /// </summary>
    public void WriteStylesheetMatch_UTM(StreamWriter wXsl)
    {
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"XX\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"YY\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Zn\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"GpsAge\"/>");
      wXsl.WriteLine("      </td>");
    }

    /// <summary>
    /// Latitude and Longitude carry a leading minus for south and west.
    /// </summary>
    public void WriteStylesheetMatch_LatLon(StreamWriter wXsl)
    {
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Latitude\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Longitude\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"GpsAge\"/>");
      wXsl.WriteLine("      </td>");
    }

    /// <summary>
    /// PrmNum links the data row to its parameter row when parameters are shown.
    /// </summary>
    public void WriteStylesheetMatch_PrmNum(StreamWriter wXsl)
    {
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"PrmNum\"/>");
      wXsl.WriteLine("      </td>");
    }


    /// <summary>
    /// Closes the data-row template and opens the parameter-row template, leaving its tr element
    /// for the footer to close.
    /// </summary>
    public void WriteStylesheetMatch_Params(StreamWriter wXsl)
    {
      wXsl.WriteLine("    </tr>");
      wXsl.WriteLine("  </xsl:template>");
      switch (iModel)
      {
        case (int)tInfo.eRecType.R4500N:
          wXsl.WriteLine("  <xsl:template match=\"R4500N_Parameters\">");
          break;
        case (int)tInfo.eRecType.R4500S:
          wXsl.WriteLine("  <xsl:template match=\"R4500S_Parameters\">");
          break;
        case (int)tInfo.eRecType.R4520C:
          wXsl.WriteLine("  <xsl:template match=\"R4520C_Parameters\">");
          break;
        case (int)tInfo.eRecType.R4500C:
          wXsl.WriteLine("  <xsl:template match=\"R4500C_Parameters\">");
          break;
        case (int)tInfo.eRecType.R8500S:
          wXsl.WriteLine("  <xsl:template match=\"R8500S_Parameters\">");
          break;
        case (int)tInfo.eRecType.R8520C:
          wXsl.WriteLine("  <xsl:template match=\"R8520C_Parameters\">");
          break;
        case (int)tInfo.eRecType.R8500C:
          wXsl.WriteLine("  <xsl:template match=\"R8500C_Parameters\">");
          break;
      }
      wXsl.WriteLine("    <tr>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"PrmNum\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Block_Type\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Scan_Type\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"TimeOut\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Scan\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Tables\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"GPS\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"StoreRate\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Antennas\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"ExtData\"/>");
      wXsl.WriteLine("      </td>");
      wXsl.WriteLine("      <td>");
      wXsl.WriteLine("        <xsl:value-of select=\"Reference_Frequency\"/>");
      wXsl.WriteLine("      </td>");

      if (iModel == (int)tInfo.eRecType.R4500C || iModel == (int)tInfo.eRecType.R8500C)
      {
        wXsl.WriteLine("      <td>");
        wXsl.WriteLine("        <xsl:value-of select=\"Coded_Tag_Type\"/>");
        wXsl.WriteLine("      </td>");
      }
    }

    public void WriteStylesheetFooter(StreamWriter wXsl)
    {
      wXsl.WriteLine("    </tr>");
      wXsl.WriteLine("  </xsl:template>");
      wXsl.WriteLine("");
      wXsl.WriteLine("</xsl:stylesheet>");
    }
 

    /// <summary>
    /// Writes RecTable, and with fParameters also TblRecPrms, as comma-separated text after a short
    /// title block. Every value, header names included, is followed by a comma, so each line ends
    /// in one. DBNull values print as empty cells.
    /// </summary>
    public void LegacyCSVFile(string strOutputfile, eSource Source, bool fParameters)
    {
      FileStream fFile = new FileStream(strOutputfile, System.IO.FileMode.Create);
      StreamWriter wFile = new StreamWriter(fFile);
      wFile.WriteLine("Contoso Instruments' " + sModel +
                        " Series Receiver-Data Logger");
      wFile.WriteLine("Csv Data File: " + strOutputfile);
      wFile.Write(" Generated: ");
      wFile.WriteLine(DateTime.Today.ToString("M/dd/yyy"));
      wFile.WriteLine("Program: " + Info.sApplication + ",Version: " + strVersWinRec + ",Source:" + strSource);
      wFile.WriteLine("                                                  ");
      wFile.WriteLine("                                                  ");

      int iNumRows = RecTable.Rows.Count;
      int iNumCols = RecTable.Columns.Count;
      int i;
      for (int j = 0; j < iNumCols; j++)
      {
        wFile.Write(RecTable.Columns[j].ColumnName + ",");
      }
      wFile.WriteLine();
      for (i = 0; i < iNumRows; i++)
      {
        for (int j = 0; j < iNumCols; j++)
        {
          wFile.Write(string.Format("{0},", RecTable.Rows[i][j]));
        }
        wFile.WriteLine();
      }
      // The parameter section repeats the same layout under a PrmNum Key heading, so the PrmNum
      // values in data rows can be looked up there.
      if (fParameters)
      {
        wFile.WriteLine();
        wFile.WriteLine("***PrmNum Key***");
        wFile.WriteLine();
        iNumRows = TblRecPrms.Rows.Count;
        iNumCols = TblRecPrms.Columns.Count;
        for (int j = 0; j < iNumCols; j++)
        {
          wFile.Write(TblRecPrms.Columns[j].ColumnName + ",");
        }
        wFile.WriteLine();
        for (i = 0; i < iNumRows; i++)
        {
          for (int j = 0; j < iNumCols; j++)
          {
            wFile.Write(string.Format("{0},", TblRecPrms.Rows[i][j]));
          }
          wFile.WriteLine();
        }
      }
      wFile.Close();
    }

    /// <summary>
    /// Dumps raw bytes as decimal text, eleven per line, under a header naming the assembly title,
    /// version and source. It also overwrites sModel with _Model.
    /// </summary>
    public void RawData(string strOutputfile, byte[] RawData, eSource Source, string _Model)
    {
      sModel = _Model;
      FileStream fFile = new FileStream(strOutputfile, System.IO.FileMode.Create);
      StreamWriter wFile = new StreamWriter(fFile);
      wFile.WriteLine("Contoso Instruments' " + sModel +
                        " Series Receiver-Data Logger");
      wFile.WriteLine("Raw Data File: " + strOutputfile);
      wFile.Write(" Generated By: " + AssemblyTitle);
      wFile.Write(" v." + AssemblyVersion + " using a ");
      if (Source == eSource.PC) wFile.Write("PC on ");
      if (Source == eSource.PDA) wFile.Write("Mobile Device on");
      wFile.WriteLine(DateTime.Today.ToString("M/dd/yyy"));
      wFile.Write("------------------------------------------------------");
      wFile.WriteLine("--------------------------------------------------");
      wFile.WriteLine("                                                  ");
      int iLen = RawData.GetLength(0);
      // The eleventh byte of each group ends its line with no comma. With 25 bytes, the first two
      // lines hold bytes 0-10 and 11-21. The last three bytes stay on an unterminated line that
      // ends in a comma.
      for (int j = 0; j < iLen; j++)
      {
        if ((j + 1) % ciTargetSize == 0)
        {
          wFile.WriteLine(string.Format("{0}", RawData[j]));
        }
        else
        {
          wFile.Write(string.Format("{0},", RawData[j]));
        }
      }
      wFile.Close();
     }


    /// <summary>
    /// Runs XlateBufData with inputs taken from the public fields, so it needs no arguments. The
    /// result lands in fStatus, and progress codes land in the sMiles field as they are written.
    /// </summary>
    public void CallXlateData()
    {
      // fStatus reads false from here until XlateBufData returns.
      fStatus = false;
      fStatus = XlateBufData(strOutputfile, fDisplayParameters, UseUtm, fStandardDate, out sMiles, strRawFileName);
    }

    /// <summary>
    /// Decodes every 11-byte row of TblRaw into RecTable, with one row per stationary or aerial
    /// record, and TblRecPrms, with one row per parameter block. It then writes the output file
    /// chosen by the extension of strOutputfile, the XSLT and a viewer XML. Returns true only when
    /// all of these were written. When its try block catches an exception, it stores the message in
    /// sMsg, sets xltStatus to Error and returns false; sMiles then names the last checkpoint
    /// passed.
    /// </summary>
    public bool XlateBufData(string strOutputfile, bool fDisplayParameters, bool fUTMs, bool fStandardDate, out string sMiles, string strRawFileName)
    {
      // These flags record whether any row filled a column. At the end they decide which columns
      // are removed and which ones WriteStylesheet emits.
      bool fAntOn = false;
      bool fCnvData = false;
      bool fGPSOn = false;
      bool fLatLongOn = false;
      bool fSecOn = false;
      bool fUTMOn = false;
      bool fResult = false;
      bool fBlockParameter;
      bool fBlockAerial;
      int i, j;
      int iTotal;
      int iDay;
      int iHour;
      int iMin;
      int iFreq;
      int iSecYr;
      int iNextSecYr;
      int iStoreRate;
      int iCode;
      int iTLByte;
      int iLatDeg;
      int iLatMin;
      int iLatFMin;
      int iLongDeg;
      int iLongMin;
      int iLongFMin;
      int iNumSec;
      int iSecond;
      int iAnt;
      int iDataVal;
      // Index of the current RecTable row; it stays -1 until the first record adds a row.
      int iLineCnt = -1;
      int iNextTime;
      int iPrmNum;
      int iByteCnt;
      decimal dTmp0;
      decimal dTmp1;
      eBlockType thisBlockType;
      eDataType thisDataType = eDataType.FixedPeriodMatching;
      eHemisphere LatHem = eHemisphere.N;
      eHemisphere LongHem = eHemisphere.E;
      eVarPulseType VarType = eVarPulseType.Temperature;
      string saAvgPR, strAnt, strSecond, strLatMin, strLongMin;
      string strScanType;
      string strTimeOut;
      string strAerialTimeOut;
      string strScan;
      string strTables;
      string strGPS;
      string strStoreRate;
      string strAntennas;
      string strExtData;
      string strRefFreq;
      string[] UTMPieces = new string[3];

      xltStatus = eTranslateStatus.Translating;
      strStatus = "Building Tables ";

      JulianDate jdDate;
      // Split once here: the first part names the stylesheet file and the second part picks the
      // output format.
      string[] sNameStrs = strOutputfile.Split('.');
      iModel = Info.GetModel();

      if (fUTMs) GPSDisplayFormat = eGPSDisplayFormat.UTM;
      else GPSDisplayFormat = eGPSDisplayFormat.Lat_Long;
      iBlksDone = 0;
      // sMiles starts at 1000 and is overwritten at each checkpoint. Through CallXlateData it is
      // the sMiles field itself, so a caller can read it during and after the run.
      sMiles = "1000";
      // A non-empty strRawFileName also saves TblRaw as XML with its schema and then compresses it
      // to a .zxd name, deleting the .xml file. This step runs before the try block, so its
      // exceptions reach the caller.
      if (strRawFileName != "")
      {
        DataSet dsRaw = new DataSet();
        dsRaw.Tables.Add(TblRaw);
        dsRaw.WriteXml(strRawFileName,XmlWriteMode.WriteSchema);
        CompressFile(strRawFileName);
      }
      // Unnamed, so it gets the default name NewDataSet, which the stylesheet root template
      // matches. RecTable and TblHdr always join it, while TblRecPrms joins only with
      // fDisplayParameters. That is the same condition under which the relation below is created.
      DataSet dsOut = new DataSet();
      try
      {
        dsOut.Tables.Add(RecTable);
        dsOut.Tables.Add(TblHdr);
        if (fDisplayParameters)
        {
          dsOut.Tables.Add(TblRecPrms);
        }
        DataColumn col0 = new DataColumn("Program", typeof(string));
        DataColumn col1 = new DataColumn("Version", typeof(string));
        DataColumn col2 = new DataColumn("Source", typeof(string));
        DataColumn col3 = new DataColumn("OffloadDate", typeof(string));
        TblHdr.Columns.Add(col0);
        TblHdr.Columns.Add(col1);
        TblHdr.Columns.Add(col2);
        TblHdr.Columns.Add(col3);
        // One header row, with a trailing space after each value.
        TblHdr.Rows.Add(TblHdr.NewRow());
        TblHdr.Rows[0]["Program"] = Info.sApplication + " ";
        TblHdr.Rows[0]["Version"] = AssemblyVersion + " ";
        TblHdr.Rows[0]["Source"] = strSource + " ";
        TblHdr.Rows[0]["OffloadDate"] = DateTime.Now.ToString("M_dd_yyyy ");

        DataColumn col00, col01, col02, col03, col04, col05, col06, col07,
        col08, col09, col010, col011, col012, col013, col016, col018;
        // fStandardDate decides whether time is one Date string or four integer columns.
        // WriteStylesheet receives the same flag.
        if (fStandardDate)
        {
          DataColumn col5 = new DataColumn("Date", typeof(string));
          RecTable.Columns.Add(col5);
        }
        else
        {
          DataColumn col5 = new DataColumn("Yr", typeof(int));
          DataColumn col6 = new DataColumn("Day", typeof(int));
          DataColumn col7 = new DataColumn("Hr", typeof(int));
          DataColumn col8 = new DataColumn("Mn", typeof(int));
          RecTable.Columns.Add(col5);
          RecTable.Columns.Add(col6);
          RecTable.Columns.Add(col7);
          RecTable.Columns.Add(col8);
        }
        // All candidate columns are created, but only those a model uses are added. The DataColumn
        // objects are kept so that the end of the method can remove unfilled ones by reference.
        col00 = new DataColumn("Sec", typeof(string));
        col01 = new DataColumn("Ant", typeof(string));
        col02 = new DataColumn("Fr", typeof(string));
        col03 = new DataColumn("Sig", typeof(string));
        col04 = new DataColumn("NumPls", typeof(string));
        col05 = new DataColumn("Code", typeof(string));
        col06 = new DataColumn("PR", typeof(string));
        col07 = new DataColumn("NumMatch", typeof(string));
        col08 = new DataColumn("NumDet", typeof(string));
        col09 = new DataColumn("NumMort", typeof(string));
        col010 = new DataColumn("TuneCnt", typeof(string));
        col011 = new DataColumn("CnvData", typeof(string));
        RecTable.Columns.Add(col00);
        RecTable.Columns.Add(col01);
        RecTable.Columns.Add(col02);
        RecTable.Columns.Add(col03);
        // Per-model columns; WriteStylesheetMatch_Core selects the same names for each model.
        switch (iModel)
        {
          case (int)tInfo.eRecType.R4500N:
            RecTable.Columns.Add(col05);
            RecTable.Columns.Add(col08);
            break;
          case (int)tInfo.eRecType.R4500S:
            RecTable.Columns.Add(col04);
            RecTable.Columns.Add(col06);
            RecTable.Columns.Add(col07);
            RecTable.Columns.Add(col011);
            break;
          case (int)tInfo.eRecType.R8500S:
            RecTable.Columns.Add(col04);
            RecTable.Columns.Add(col06);
            RecTable.Columns.Add(col07);
            RecTable.Columns.Add(col011);
            break;
          case (int)tInfo.eRecType.R4520C:
            RecTable.Columns.Add(col05);
            RecTable.Columns.Add(col08);
            RecTable.Columns.Add(col09);
            break;
          case (int)tInfo.eRecType.R8520C:
            RecTable.Columns.Add(col05);
            RecTable.Columns.Add(col08);
            RecTable.Columns.Add(col09);
            break;
          case (int)tInfo.eRecType.R4500C:
            DataColumn col13 = new DataColumn("DataInd", typeof(string));
            DataColumn col14 = new DataColumn("Data", typeof(string));
            RecTable.Columns.Add(col05);
            RecTable.Columns.Add(col08);
            RecTable.Columns.Add(col09);
            RecTable.Columns.Add(col13);
            RecTable.Columns.Add(col14);
            break;
          case (int)tInfo.eRecType.R8500C:
            DataColumn col23 = new DataColumn("DataInd", typeof(string));
            DataColumn col24 = new DataColumn("Data", typeof(string));
            RecTable.Columns.Add(col05);
            RecTable.Columns.Add(col08);
            RecTable.Columns.Add(col09);
            RecTable.Columns.Add(col23);
            RecTable.Columns.Add(col24);
            break;
        }
        // In UTM mode col012 and col013 are replaced by XX and YY, so the later Remove calls take
        // whichever pair was added. Zn is added only in UTM mode.
        col012 = new DataColumn("Latitude", typeof(string));
        col013 = new DataColumn("Longitude", typeof(string));
        col016 = new DataColumn("Zn", typeof(string));

        if (fUTMs)
        {
          col012 = new DataColumn("XX", typeof(string));
          col013 = new DataColumn("YY", typeof(string));
          RecTable.Columns.Add(col012);
          RecTable.Columns.Add(col013);
          RecTable.Columns.Add(col016);
        }
        else
        {
          RecTable.Columns.Add(col012); //Lat
          RecTable.Columns.Add(col013); //Long
        }
        // GPS age column. Each record sets it to " NA" until the matching aerial second half
        // supplies a value.
        col018 = new DataColumn("GpsAge", typeof(string));
        RecTable.Columns.Add(col018);
        // Parameter texts start as "NA" and carry over from block to block. Each parameter block
        // overwrites the values it decodes before all of them are copied into its row.
        strScanType = "NA";
        strTimeOut = "NA";
        strScan = "NA";
        saAvgPR = "NA";
        strTables = "NA";
        strGPS = "NA";
        strStoreRate = "NA";
        strAntennas = "NA";
        strExtData = "NA";
        strRefFreq = "NA";
        strAerialTimeOut = "NA";
        sMiles = "1010";
        DataColumn col30 = new DataColumn("Block_Type", typeof(string));
        DataColumn col31 = new DataColumn("Scan_Type", typeof(string));
        DataColumn col32 = new DataColumn("TimeOut", typeof(string));
        DataColumn col33 = new DataColumn("Aerial_TimeOut", typeof(string));
        DataColumn col34 = new DataColumn("Scan", typeof(string));
        DataColumn col35 = new DataColumn("Tables", typeof(string));
        DataColumn col36 = new DataColumn("GPS", typeof(string));
        DataColumn col37 = new DataColumn("StoreRate", typeof(string));
        DataColumn col38 = new DataColumn("Antennas", typeof(string));
        DataColumn col39 = new DataColumn("ExtData", typeof(string));
        DataColumn col310 = new DataColumn("Reference_Frequency", typeof(string));
        DataColumn col311 = new DataColumn("PrmNum", typeof(int));
        TblRecPrms.Columns.Add(col311);   // Parameter number
        TblRecPrms.Columns.Add(col30);   // Parameter type
        TblRecPrms.Columns.Add(col31);   // Type of Scanning Setup
        TblRecPrms.Columns.Add(col32);    // Timeout value
        // R4500S and R8500S parameter rows have no Aerial_TimeOut column, so every write to it is
        // guarded by the same model check.
        if (iModel != (int)tInfo.eRecType.R4500S && iModel != (int)tInfo.eRecType.R8500S)
        {
          TblRecPrms.Columns.Add(col33);// Aerial Timeout value
        }
        TblRecPrms.Columns.Add(col34);
        TblRecPrms.Columns.Add(col35);
        TblRecPrms.Columns.Add(col36);
        TblRecPrms.Columns.Add(col37);
        TblRecPrms.Columns.Add(col38);
        TblRecPrms.Columns.Add(col39);
        TblRecPrms.Columns.Add(col310);
        // With parameters shown, PrmNum becomes the key of the parameter table and also a RecTable
        // column. Relations.Add also creates a foreign-key constraint, so each data row's PrmNum
        // must already exist as a parameter row. iPrmNum always names a row that has already been
        // added, which keeps this true.
        if (fDisplayParameters)
        {
          TblRecPrms.PrimaryKey = new DataColumn[]  { col311 };// Key created on the parameter block number
          var Pk = RecTable.Columns.Add("PrmNum", typeof(int));
          // links each data row to its parameter block
          System.Data.DataRelation drCust = dsOut.Relations.Add(col311, Pk);
        }
        sMiles = "1020";
        fBlockParameter = false;
        fBlockAerial = false;
        // Starting as Parameter means that a first row whose type bits read 2 is skipped rather
        // than taken as an aerial second half.
        thisBlockType = eBlockType.Parameter;
        iPrmNum = 0;
        // Row 0 of TblRecPrms exists before the loop, so records before the first parameter block
        // link to PrmNum 0. A parameter block in row 0 fills this row instead of adding another.
        DataRow MyRow = TblRecPrms.NewRow();
        MyRow["Block_Type"] = null;
        MyRow["Scan_Type"] = null;
        MyRow["TimeOut"] = null;
        if (iModel != (int)tInfo.eRecType.R4500S && iModel != (int)tInfo.eRecType.R8500S)
        {
          MyRow["Aerial_TimeOut"] = null;
        }
        MyRow["Scan"] = null;
        MyRow["Tables"] = null;
        MyRow["GPS"] = null;
        MyRow["StoreRate"] = null;
        MyRow["Antennas"] = null;
        MyRow["ExtData"] = null;
        MyRow["Reference_Frequency"] = null;
        if (fDisplayParameters) MyRow["PrmNum"] = 0;
        TblRecPrms.Rows.Add(MyRow);
        // Stops one row short of iNumBlocks, leaving out the trailing row from the packing loop.
        // The search inside a pass can still move i further.
        for (i = 0; i < iNumBlocks - 1; i++)
        {
          strStatus = "Translating Data ... ";
          iBlksDone++;
          sMiles = "1030";
          // When the previous row was the first half of a stationary parameter block, this row is
          // its second half and skips classification.
          if (!fBlockParameter)
          {
            // Searches forward for a row it can classify. Rows whose type bits read 2 are skipped
            // unless they follow an aerial first half.
            while (true)
            {
              sMiles = "1040";
              // j is the byte whose top two bits give the record kind: 5 for the S models and 6
              // for the rest.
              switch (iModel)
              {
                case (int)tInfo.eRecType.R4500N:
                  j = 6;
                  break;
                case (int)tInfo.eRecType.R4500S:
                  j = 5;
                  break;
                case (int)tInfo.eRecType.R8500S:
                  j = 5;
                  break;
                case (int)tInfo.eRecType.R4520C:
                  j = 6;
                  break;
                case (int)tInfo.eRecType.R4500C:
                  j = 6;
                  break;
                case (int)tInfo.eRecType.R8520C:
                  j = 6;
                  break;
                case (int)tInfo.eRecType.R8500C:
                  j = 6;
                  break;
                default:
                  j = 6;
                  break;
              }
              sMiles = "1060";
              iSecYr = (byte)TblRaw.Rows[i][0];
              // The row after the last whole block is empty when the data ends on a block
              // boundary, as a table of whole records does; its first byte then counts as 0.
              iNextSecYr = TblRaw.Rows[i + 1][0] is byte bNextSecYr ? bNextSecYr : 0;
              // Bytes 7 and 8 are joined as decimal text, not combined arithmetically: 1 and 20
              // give "120".
              strTimeOut = string.Format("{0}", TblRaw.Rows[i][7]);
              strTimeOut += string.Format("{0}", TblRaw.Rows[i][8]);
              // These exact first-byte values are taken as a parameter block without further
              // checks.
              if ((iSecYr == 0xa0) || (iSecYr == 0xd0) || (iSecYr == 0xC0))
              {
                thisBlockType = eBlockType.Parameter;
                break;
              }
              // A first byte in 0x80-0x8F is taken as a parameter block only under two conditions:
              // the next row's first byte is in 0xA0-0xAF, and the joined bytes 7 and 8 read 300
              // or less.
              if (((iSecYr / 16) == 8) && ((iNextSecYr / 16) == 0xa) && (Convert.ToInt32(strTimeOut) <= 300))
              {
                thisBlockType = eBlockType.Parameter;
                break;
              }
              // The top two bits of byte j decide the kind. 0 is a stationary record and 3 is the
              // first half of an aerial record. 1 is a parameter block, unless an aerial first
              // half was just read, in which case the previous type is kept.
              if ((byte)TblRaw.Rows[i][j] / 64 != 2)
              {
                switch ((byte)TblRaw.Rows[i][j] / 64)
                {
                  case 0:
                    thisBlockType = eBlockType.StationaryLog;
                    break;
                  case 1:
                    if (fBlockAerial == false)
                    {
                      thisBlockType = eBlockType.Parameter;
                    }
                    break;
                  case 3:
                    thisBlockType = eBlockType.AerialLogFirstHalf;
                    break;
                }
                break;
              }
              // A value of 2 directly after an aerial first half is that record's second half,
              // which carries the position.
              if (thisBlockType == eBlockType.AerialLogFirstHalf)
              {
                thisBlockType = eBlockType.AerialLogSecondHalf;
                break;
              }
              // Any other row with value 2 is skipped by moving to the next row within the same
              // pass.
              i++;
            }
            sMiles = "1070";
          }
          sMiles = "1080";
          if (thisBlockType != eBlockType.Empty)
          {
            if (thisBlockType != eBlockType.AerialLogSecondHalf)
            {
              sMiles = "1090";
              // Stationary records and aerial first halves each add a RecTable row. A following
              // aerial second half writes its position into this same row through iLineCnt.
              if (thisBlockType != eBlockType.Parameter)
              {
                sMiles = "1100";
                iLineCnt++;
                RecTable.Rows.Add(RecTable.NewRow());
                sMiles = "1130";
                if (thisBlockType == eBlockType.AerialLogFirstHalf)
                {
                  sMiles = "1135";
                  // For the S models, the top two bits of byte 6 give the data type, and for
                  // variable pulse rate the top two bits of byte 7 give the quantity. A value of 3
                  // gives NoDataType.
                  if (iModel == (int)tInfo.eRecType.R4500S || iModel == (int)tInfo.eRecType.R8500S)
                  {
                    switch ((byte)TblRaw.Rows[i][6] / 64)
                    {
                      case 0:
                        thisDataType = eDataType.FixedPeriodMatching;
                        break;
                      case 1:
                        thisDataType = eDataType.PulsesPerUnitTime;
                        break;
                      case 2:
                        thisDataType = eDataType.VariablePulseRate;
                        switch ((byte)TblRaw.Rows[i][7] / 64)
                        {
                          case 0:
                            VarType = eVarPulseType.Temperature;
                            break;
                          case 1:
                            VarType = eVarPulseType.Depth;
                            break;
                          case 2:
                            VarType = eVarPulseType.Altitude;
                            break;
                          case 3:
                            VarType = eVarPulseType.Period;
                            break;
                        }
                        break;
                      default:
                        thisDataType = eDataType.NoDataType;
                        break;
                    }
                  }
                  sMiles = "1140";
                  // Sets a block type only when no parameter block has set one yet; a " Stationary
                  // " left over from an earlier record is kept.
                  if (strAerialTimeOut == "NA") strAerialTimeOut = " Aerial/Manual ";
                  switch (iModel)
                  {
                    case (int)tInfo.eRecType.R4500N:
                      iNextTime = 9;
                      break;
                    case (int)tInfo.eRecType.R4500S:
                      iNextTime = 7;
                      break;
                    case (int)tInfo.eRecType.R8500S:
                      iNextTime = 7;
                      break;
                    case (int)tInfo.eRecType.R4520C:
                      iNextTime = 9;
                      break;
                    case (int)tInfo.eRecType.R4500C:
                      iNextTime = 9;
                      break;
                    case (int)tInfo.eRecType.R8520C:
                      iNextTime = 9;
                      break;
                    case (int)tInfo.eRecType.R8500C:
                      iNextTime = 9;
                      break;
                    default:
                      iNextTime = 9;
                      break;
                  }
                  // The low six bits of byte 7 (S models) or byte 9 give the second. Aerial
                  // records have no antenna number.
                  iSecond = (byte)TblRaw.Rows[i][iNextTime] % 64;
                  strSecond = string.Format("{0}", iSecond);
                  strAnt = "NA";
                  // Marks that an aerial second half is due, so a row with type bits 1 is not
                  // mistaken for a parameter block.
                  fBlockAerial = true;
                }
                else
                {
                  sMiles = "1150";
                  if (iModel == (int)tInfo.eRecType.R4500S || iModel == (int)tInfo.eRecType.R8500S)
                  {
                    switch ((byte)TblRaw.Rows[i][5] / 64)
                    {
                      case 0:
                        thisDataType = eDataType.FixedPeriodMatching;
                        break;
                      case 1:
                        thisDataType = eDataType.PulsesPerUnitTime;
                        break;
                      case 2:
                        thisDataType = eDataType.VariablePulseRate;
                        switch ((byte)TblRaw.Rows[i][6] / 64)
                        {
                          case 0:
                            VarType = eVarPulseType.Temperature;
                            break;
                          case 1:
                            VarType = eVarPulseType.Depth;
                            break;
                          case 2:
                            VarType = eVarPulseType.Altitude;
                            break;
                          case 3:
                            VarType = eVarPulseType.Period;
                            break;
                        }
                        break;
                      default:
                        thisDataType = eDataType.NoDataType;
                        break;
                    }
                  }
                  sMiles = "1160";
                  // This value also decides NumDet below: " Stationary " makes NumDet the byte 10
                  // count, and anything else writes 1.
                  strAerialTimeOut = " Stationary ";
                  switch (iModel)
                  {
                    case (int)tInfo.eRecType.R4500N:
                      iNextTime = 9;
                      break;
                    case (int)tInfo.eRecType.R4500S:
                      iNextTime = 7;
                      break;
                    case (int)tInfo.eRecType.R8500S:
                      iNextTime = 7;
                      break;
                    case (int)tInfo.eRecType.R4520C:
                      iNextTime = 9;
                      break;
                    case (int)tInfo.eRecType.R4500C:
                      iNextTime = 9;
                      break;
                    case (int)tInfo.eRecType.R8520C:
                      iNextTime = 9;
                      break;
                    case (int)tInfo.eRecType.R8500C:
                      iNextTime = 9;
                      break;
                    default:
                      iNextTime = 9;
                      break;
                  }
                  strSecond = "NA";
                  // The antenna number is the low four bits of byte 7 (S models) or byte 9.
                  // Stationary records have no seconds.
                  iAnt = (byte)TblRaw.Rows[i][iNextTime] % 16;
                  strAnt = string.Format("{0}", iAnt);
                }
                sMiles = "1170";
                switch (iModel)
                {
                  case (int)tInfo.eRecType.R4500N:
                    iNextTime = 4;
                    break;
                  case (int)tInfo.eRecType.R4500S:
                    iNextTime = 3;
                    break;
                  case (int)tInfo.eRecType.R8500S:
                    iNextTime = 3;
                    break;
                  case (int)tInfo.eRecType.R4520C:
                    iNextTime = 4;
                    break;
                  case (int)tInfo.eRecType.R4500C:
                    iNextTime = 4;
                    break;
                  case (int)tInfo.eRecType.R8520C:
                    iNextTime = 4;
                    break;
                  case (int)tInfo.eRecType.R8500C:
                    iNextTime = 4;
                    break;
                  default:
                    iNextTime = 4;
                    break;
                }
                // Time bytes start at 3 for the S models and at 4 otherwise. The top seven bits
                // give the years and the low bit is the ninth bit of the day. Byte 49 followed by
                // byte 44 gives iNumSec 24 and iDay 1 × 256 + 44 = 300.
                iNumSec = (byte)TblRaw.Rows[i][iNextTime] / 2;
                iDay = (byte)TblRaw.Rows[i][iNextTime] % 2 * 256 + (byte)TblRaw.Rows[i][iNextTime + 1];
                switch (iModel)
                {
                  case (int)tInfo.eRecType.R4500N:
                    iNextTime = 6;
                    break;
                  case (int)tInfo.eRecType.R4500S:
                    iNextTime = 5;
                    break;
                  case (int)tInfo.eRecType.R8500S:
                    iNextTime = 5;
                    break;
                  case (int)tInfo.eRecType.R4520C:
                    iNextTime = 6;
                    break;
                  case (int)tInfo.eRecType.R4500C:
                    iNextTime = 6;
                    break;
                  case (int)tInfo.eRecType.R8520C:
                    iNextTime = 6;
                    break;
                  case (int)tInfo.eRecType.R8500C:
                    iNextTime = 6;
                    break;
                }
                // The low five bits of byte 5 (S models) or byte 6 give the hour, and the low six
                // bits of the next byte give the minute.
                iHour = (byte)TblRaw.Rows[i][iNextTime] % 32;
                iMin = (byte)TblRaw.Rows[i][iNextTime + 1] % 64;
                iCode = (byte)TblRaw.Rows[i][iNextTime];
                if (iModel == (int)tInfo.eRecType.R4500C || iModel == (int)tInfo.eRecType.R8500C)
                {
                  // strScanType comes from the last parameter block read. With coded data, the top
                  // two bits of byte 7 become bits 8-9 of the value and byte 8 supplies the low
                  // bits: 0xC5 and 10 give (192 << 2) + 10 = 778. Zero means no data and prints
                  // NA.
                  if (strScanType == "Coded Tx with Data")  //Coded with data
                  {
                    iCode = ( ( ( byte ) TblRaw.Rows[ i ][ iNextTime + 1 ] & 192 ) << 2 ) + ( byte ) TblRaw.Rows[ i ][ iNextTime + 2 ];
                    if (iCode > 0)
                    {
                      RecTable.Rows[iLineCnt]["Data"] = Convert.ToString(iCode);
                    }
                    else
                    {
                      RecTable.Rows[iLineCnt]["Data"] = "NA";
                    }
                  }
                  else
                  {
                    RecTable.Rows[iLineCnt]["Data"] = "NA";
                  }
                }
                // JulianDate receives the day and iNumSec + 2000 as the year.
                jdDate = new JulianDate(iDay, iNumSec + 2000);
                sMiles = "1175";
                if (fStandardDate)
                {
                  RecTable.Rows[iLineCnt]["Date"] = jdDate.strStdDateTime(iHour, iMin);
                }
                else
                {
                  RecTable.Rows[iLineCnt]["Yr"] = Convert.ToString(iNumSec);
                  RecTable.Rows[iLineCnt]["Day"] = Convert.ToString(iDay);
                  RecTable.Rows[iLineCnt]["Hr"] = Convert.ToString(iHour);
                  RecTable.Rows[iLineCnt]["Mn"] = Convert.ToString(iMin);
                }
                // Uses Contains rather than equality, so any text that includes NA counts as
                // empty.
                if (!strSecond.Contains("NA")) fSecOn = true;
                if (!strAnt.Contains("NA")) fAntOn = true;
                RecTable.Rows[iLineCnt]["Sec"] = strSecond;
                RecTable.Rows[iLineCnt]["Ant"] = strAnt;
                if (iModel == (int)tInfo.eRecType.R4500C || iModel == (int)tInfo.eRecType.R8500C)
                {
                  if (strScanType == "Coded Tx with Data")  //Coded with data
                  {
                    // DataInd is the top three bits of byte 0 plus one, so it ranges from 1 to 8:
                    // byte 0x65 gives 3 + 1 = 4. It prints NA when the coded value was zero.
                    iDataVal = (((byte)TblRaw.Rows[i][0] & 0xe0) >> 5) + 1;
                    if (iCode > 0)
                    {
                      RecTable.Rows[iLineCnt]["DataInd"] = Convert.ToString(iDataVal);
                    }
                    else
                    {
                      RecTable.Rows[iLineCnt]["DataInd"] = "NA";
                    }
                  }
                  else
                  {
                    RecTable.Rows[iLineCnt]["DataInd"] = "NA";
                  }
                }
                // The frequency is the low five bits of byte 0 times 256, plus byte 1, plus
                // iLowFreq: 0x65 and 200 give 5 × 256 + 200 = 1480.
                iFreq = iLowFreq + ((byte)TblRaw.Rows[i][0] & 0x1f) * 256;
                
                iFreq = iFreq + (byte)TblRaw.Rows[i][1];
                sMiles = "1180";
                // The Sig byte is byte 2 for the S models and byte 3 otherwise.
                switch (iModel)
                {
                  case (int)tInfo.eRecType.R4500N:
                    iNextTime = 3;
                    break;
                  case (int)tInfo.eRecType.R4500S:
                    iNextTime = 2;
                    break;
                  case (int)tInfo.eRecType.R8500S:
                    iNextTime = 2;
                    break;
                  case (int)tInfo.eRecType.R4520C:
                    iNextTime = 3;
                    break;
                  case (int)tInfo.eRecType.R4500C:
                    iNextTime = 3;
                    break;
                  case (int)tInfo.eRecType.R8520C:
                    iNextTime = 3;
                    break;
                  case (int)tInfo.eRecType.R8500C:
                    iNextTime = 3;
                    break;
                  default:
                    iNextTime = 3;
                    break;
                }
                // All thirteen bits set, 8191 above iLowFreq, means no frequency, so Fr and Sig
                // print NA.
                if (iLowFreq + 8191 == iFreq)
                {
                  RecTable.Rows[iLineCnt]["Fr"] = " NA";
                  RecTable.Rows[iLineCnt]["Sig"] = " NA";
                }
                else
                  if (FreqDisplayFormat == eFreqDisplayFormat.FourDigits)
                  {
                    // Keeps only the last four digits: 151480 prints as 1480.
                    RecTable.Rows[iLineCnt]["Fr"] = string.Format("{0}",
                      (iFreq % 10000));
                    RecTable.Rows[iLineCnt]["Sig"] = string.Format("{0}",
                      TblRaw.Rows[i][iNextTime]);
                  }
                  else
                  {
                    RecTable.Rows[iLineCnt]["Fr"] = string.Format("{0}",
                      iFreq);
                    RecTable.Rows[iLineCnt]["Sig"] = string.Format("{0}",
                      TblRaw.Rows[i][iNextTime]);
                  }

                sMiles = "1190";
                switch (iModel)
                {
                  case (int)tInfo.eRecType.R4500N:
                    sMiles = "1195";
                    // The R4500N code takes byte 8 as its high byte and byte 2 as its low byte: 1
                    // and 5 give 261.
                    iCode = (byte)TblRaw.Rows[i][8] * 256;
                    iCode += (byte)TblRaw.Rows[i][2];
                    if (iLowFreq + 8191 == iFreq)
                    {
                      RecTable.Rows[iLineCnt]["Code"] = " NA"; ;
                    }
                    else
                    {
                      RecTable.Rows[iLineCnt]["Code"] = string.Format("{0}", iCode);
                    }
                    // NumDet is byte 10 when the block type is " Stationary " and 1 for any other
                    // type.
                    iTotal = (byte)TblRaw.Rows[i][10];
                    if (strAerialTimeOut == " Stationary ")
                    {
                      RecTable.Rows[iLineCnt]["NumDet"] = string.Format("{0}", iTotal);
                    } 
                    else
                    {
                      RecTable.Rows[iLineCnt]["NumDet"] = "1"; 
                    }
                    break;
                  case (int)tInfo.eRecType.R4520C:
                    sMiles = "1200";
                    // For R4520C the code is byte 2 and NumMort is byte 8.
                    iCode = (byte)TblRaw.Rows[i][2];
                    if (iLowFreq + 8191 == iFreq)
                    {
                      RecTable.Rows[iLineCnt]["Code"] = " NA"; ;
                    }
                    else
                    {
                      RecTable.Rows[iLineCnt]["Code"] = string.Format("{0}", iCode);
                    }
                    iTotal = (byte)TblRaw.Rows[i][10];
                    iStoreRate = (byte)TblRaw.Rows[i][8];

                    RecTable.Rows[iLineCnt]["NumMort"] = string.Format("{0}", iStoreRate);
                    
                    if (strAerialTimeOut == " Stationary ")
                    {
                      RecTable.Rows[iLineCnt]["NumDet"] = string.Format("{0}", iTotal);
                    }
                    else
                    {
                      RecTable.Rows[iLineCnt]["NumDet"] = "1";
                    }
                    break;
                  case (int)tInfo.eRecType.R8520C:
                    sMiles = "1205";
                    iCode = (byte)TblRaw.Rows[i][2];
                    if (iLowFreq + 8191 == iFreq)
                    {
                      RecTable.Rows[iLineCnt]["Code"] = " NA"; ;
                    }
                    else
                    {
                      RecTable.Rows[iLineCnt]["Code"] = string.Format("{0}", iCode);
                    }
                    iTotal = (byte)TblRaw.Rows[i][10];
                    iStoreRate = (byte)TblRaw.Rows[i][8];

                    RecTable.Rows[iLineCnt]["NumMort"] = string.Format("{0}", iStoreRate);

                    if (strAerialTimeOut == " Stationary ")
                    {
                      RecTable.Rows[iLineCnt]["NumDet"] = string.Format("{0}", iTotal);
                    }
                    else
                    {
                      RecTable.Rows[iLineCnt]["NumDet"] = "1";
                    }
                    break;
                  case (int)tInfo.eRecType.R4500C:
                    sMiles = "1210";
                    // Code is the low seven bits of byte 2.
                    iCode = (byte)TblRaw.Rows[i][2] % 128;
                    if (iLowFreq + 8191 == iFreq)
                    {
                      RecTable.Rows[iLineCnt]["Code"] = " NA"; ;
                    }
                    else
                    {
                      RecTable.Rows[iLineCnt]["Code"] = string.Format("{0}", iCode);
                    }
                    sMiles = "1213";
                    // Byte 10 is read through fallbacks. A value that is not a byte is converted
                    // if possible, and otherwise 9999 is stored. Without these fallbacks, one such
                    // cell would send the whole translation to the outer catch.
                    try
                    {
                       iTotal= (byte)TblRaw.Rows[i][10];
                    }
                    catch (Exception)
                    {
                       sMiles = "1214";
                        try
                        {
                          iTotal = Convert.ToInt32(TblRaw.Rows[i][10]);
                        }
                        catch (Exception)
                        {
                          iTotal = 9999;
                        }
                    }
                    sMiles = "1215";

                    iStoreRate= (byte)TblRaw.Rows[i][8];
                    sMiles = "1216";
                    // When the row carries coded data (DataInd is not NA), NumMort prints NA;
                    // otherwise it shows byte 8.
                    if ((string)RecTable.Rows[iLineCnt]["DataInd"] != "NA")
                    {
                      sMiles = "1217";
                      RecTable.Rows[iLineCnt]["NumMort"] = "NA";
                    }
                    else
                    {
                      sMiles = "1218";
                      RecTable.Rows[iLineCnt]["NumMort"] = string.Format("{0}", iStoreRate);
                    }
                    sMiles = "1219";

                    if (strAerialTimeOut == " Stationary ")
                    {
                      sMiles = "121a";
                      RecTable.Rows[iLineCnt]["NumDet"] = string.Format("{0}", iTotal);
                    }
                    else
                    {
                      sMiles = "121b";
                      RecTable.Rows[iLineCnt]["NumDet"] = "1";
                    }
                    break;
                  case (int)tInfo.eRecType.R8500C:
                    sMiles = "1215";
                    iCode = (byte)TblRaw.Rows[i][2] % 128;
                    if (iLowFreq + 8191 == iFreq)
                    {
                      RecTable.Rows[iLineCnt]["Code"] = " NA"; ;
                    }
                    else
                    {
                      RecTable.Rows[iLineCnt]["Code"] = string.Format("{0}", iCode);
                    }
                    iTotal = (byte)TblRaw.Rows[i][10];
                    iStoreRate = (byte)TblRaw.Rows[i][8];
                    if ((string)RecTable.Rows[iLineCnt]["DataInd"] != "NA")
                    {
                      RecTable.Rows[iLineCnt]["NumMort"] = "NA";
                    }
                    else
                    {
                      RecTable.Rows[iLineCnt]["NumMort"] = string.Format("{0}", iStoreRate);
                    }
                    if (strAerialTimeOut == " Stationary ")
                    {
                      RecTable.Rows[iLineCnt]["NumDet"] = string.Format("{0}", iTotal);
                    }
                    else
                    {
                      RecTable.Rows[iLineCnt]["NumDet"] = "1";
                    }
                    break;
                  case (int)tInfo.eRecType.R4500S:
                    sMiles = "1220";
                    switch ((byte)TblRaw.Rows[i][6] / 64)
                    {
                      case 0:
                        thisDataType = eDataType.FixedPeriodMatching;
                        break;
                      case 1:
                        thisDataType = eDataType.PulsesPerUnitTime;
                        break;
                      case 2:
                        thisDataType = eDataType.VariablePulseRate;
                        switch ((byte)TblRaw.Rows[i][7] / 64)
                        {
                          case 0:
                            VarType = eVarPulseType.Temperature;
                            break;
                          case 1:
                            VarType = eVarPulseType.Depth;
                            break;
                          case 2:
                            VarType = eVarPulseType.Altitude;
                            break;
                          case 3:
                            VarType = eVarPulseType.Period;
                            break;
                        }
                        break;
                      default:
                        thisDataType = eDataType.NoDataType;
                        break;
                    }

                    // fCnvData can only become true here, once any row holds variable pulse rate
                    // data; it is what keeps the CnvData column.
                    fCnvData = PutStdDataTypeInTbl(iLineCnt, thisDataType, i, VarType, fCnvData);
                    break;
                  case (int)tInfo.eRecType.R8500S:
                    sMiles = "1225";
                    switch ((byte)TblRaw.Rows[i][6] / 64)
                    {
                      case 0:
                        thisDataType = eDataType.FixedPeriodMatching;
                        break;
                      case 1:
                        thisDataType = eDataType.PulsesPerUnitTime;
                        break;
                      case 2:
                        thisDataType = eDataType.VariablePulseRate;
                        switch ((byte)TblRaw.Rows[i][7] / 64)
                        {
                          case 0:
                            VarType = eVarPulseType.Temperature;
                            break;
                          case 1:
                            VarType = eVarPulseType.Depth;
                            break;
                          case 2:
                            VarType = eVarPulseType.Altitude;
                            break;
                          case 3:
                            VarType = eVarPulseType.Period;
                            break;
                        }
                        break;
                      default:
                        thisDataType = eDataType.NoDataType;
                        break;
                    }

                    fCnvData = PutStdDataTypeInTbl(iLineCnt, thisDataType, i, VarType, fCnvData);
                    break;
                }
                sMiles = "1230";

                // Position cells start as NA. An aerial second half overwrites them, while
                // stationary records keep them.
                if (fUTMs)
                {
                  sMiles = "1240";
                  RecTable.Rows[iLineCnt]["XX"] = " NA";
                  RecTable.Rows[iLineCnt]["YY"] = " NA";
                  RecTable.Rows[iLineCnt]["Zn"] = " NA";
                }
                else
                {
                  sMiles = "1250";
                  RecTable.Rows[iLineCnt]["Latitude"] = " NA";
                  RecTable.Rows[iLineCnt]["Longitude"] = " NA";
                }
                sMiles = "1260";
                // The column is named GpsAge. DataRow lookup by name falls back to a
                // case-insensitive match, so "GPSAge" reaches that column.
                RecTable.Rows[iLineCnt]["GPSAge"] = " NA";
                if (fDisplayParameters)
                {
                  sMiles = "1270";
                  RecTable.Rows[iLineCnt]["PrmNum"] = iPrmNum;
                }
                sMiles = "1280";
              }
              else
              {
                sMiles = "1300";
                // First block of a parameter record, classified by the high nibble of byte 0.
                if (!fBlockParameter)
                {
                  sMiles = "1340";
                  if (TblRecPrms.Rows[iPrmNum]["Block_Type"] == null)
                  {
                    TblRecPrms.Rows[iPrmNum]["Block_Type"] = strAerialTimeOut;
                  }
                  // A parameter block at row 0 fills the existing PrmNum 0 row. Later blocks add a
                  // row and increase iPrmNum, which the records that follow then carry.
                  if (i > 0)
                  {
                    iPrmNum++;
                    MyRow = TblRecPrms.NewRow();
                    MyRow["Block_Type"] = null;
                    MyRow["Scan_Type"] = null;
                    MyRow["TimeOut"] = null;
                    if (iModel != (int)tInfo.eRecType.R4500S && iModel != (int)tInfo.eRecType.R8500S)
                    {
                      MyRow["Aerial_TimeOut"] = null;
                    }
                    MyRow["Scan"] = null;
                    MyRow["Tables"] = null;
                    MyRow["GPS"] = null;
                    MyRow["StoreRate"] = null;
                    MyRow["Antennas"] = null;
                    MyRow["ExtData"] = null;
                    MyRow["Reference_Frequency"] = null;
                    MyRow["PrmNum"] = iPrmNum;
                    TblRecPrms.Rows.Add(MyRow);
                  }
                  // A high nibble of D-F is an aerial setup. Bytes 2-3 and bytes 8-9 are
                  // big-endian values that are halved: 0x01 and 0x2C give 300 / 2 = 150.
                  if (((byte)TblRaw.Rows[i][0] & 0xf0) >= (byte)0xd0)
                  {
                    sMiles = "1350";
                    strAerialTimeOut = " Aerial ";
                    strTimeOut = " NA";
                    dTmp0 = (byte)TblRaw.Rows[i][2];
                    dTmp0 *= 256;
                    dTmp0 += (byte)TblRaw.Rows[i][3];
                    dTmp0 = dTmp0 / 2;
                    // For the S models, saAvgPR holds N/A instead of the halved value.
                    if (iModel == (int)tInfo.eRecType.R4500S || iModel == (int)tInfo.eRecType.R8500S)
                    {
                      saAvgPR = "N/A";
                    }
                    else
                    {
                      saAvgPR = string.Format("{0}", dTmp0);
                    }
                    dTmp1 = (byte)TblRaw.Rows[i][8];
                    dTmp1 *= 256;
                    dTmp1 += (byte)TblRaw.Rows[i][9];
                    dTmp1 = dTmp1 / 2;

                    strScan = string.Format("{0}", dTmp1);
                    //one bit per frequency table: bit 0 = table 1, bit 1 = table 2, ...
                    iByteCnt = 0;
                    iTLByte = 0x01;
                    strTables = "";
                    for (j = 1; j < 9; j++)
                    {
                      if (((byte)TblRaw.Rows[i][7] & iTLByte) > 0)
                      {
                        if (iByteCnt > 0) strTables += " ";
                        strTables += Convert.ToString(j);
                        iByteCnt++;
                      }
                      iTLByte = iTLByte * 2;
                    }
                    // In byte 10, bit 0 is the GPS flag and bits 4-7 add tables 9 to 12 to the
                    // list. Byte 7 of 0x05 with byte 10 of 0x31 gives GPS Yes and tables "1 3 9
                    // 10".
                    if (((byte)TblRaw.Rows[i][10] & 0x01) == 0x01)
                      strGPS = " Yes";
                    else strGPS = " No";
                    iTLByte = 0x10;
                    for (j = 9; j < 13; j++)
                    {
                      if (((byte)TblRaw.Rows[i][10] & iTLByte) > 0)
                      {
                        if (iByteCnt > 0) strTables += " ";
                        strTables += Convert.ToString(j);
                        iByteCnt++;
                      }
                      iTLByte = iTLByte * 2;
                    }
                    strStoreRate = " NA";
                    strExtData = " NA";
                    strRefFreq = " NA";
                    strAntennas = " NA";
                  }
                  else
                    if (((byte)TblRaw.Rows[i][0] & 0xf0) >= (byte)0xc0)
                    {
                      // A high nibble of C is manual mode, where every setting prints NA.
                      sMiles = "1400";
                      strAerialTimeOut = " Manual ";
                      saAvgPR = "NA";
                      strTimeOut = " NA";
                      strScan = " NA";
                      strTables = " NA";
                      strGPS = " NA";
                      strRefFreq = " NA";
                      strExtData = " NA";
                      strStoreRate = " NA";
                      strAntennas = " NA";
                    }
                    else
                      if (((byte)TblRaw.Rows[i][0] & 0xf0) >= (byte)0x80)
                      {
                        // A high nibble of 8-B is a stationary setup. Timeout and scan are the
                        // joined decimal text of bytes 7-8 and bytes 9-10. fBlockParameter makes
                        // the next row this block's second half.
                        sMiles = "1410";
                        strAerialTimeOut = " Stationary ";
                        strTimeOut = string.Format("{0}", TblRaw.Rows[i][7]);
                        strTimeOut += string.Format("{0}", TblRaw.Rows[i][8]);
                        strScan = string.Format("{0}", TblRaw.Rows[i][9]);
                        strScan += string.Format("{0}", TblRaw.Rows[i][10]);
                        saAvgPR = "NA";
                        strGPS = " NA";
                        strTables = " NA";
                        strStoreRate = " NA";
                        strAntennas = " NA";
                        strRefFreq = " NA";
                        strExtData = " NA";
                        fBlockParameter = true;
                      }
                  // The S models describe the scan setup from the low nibble of byte 0: 1 is
                  // variable pulse rate, 2 is pulses per unit time, and any other value is pattern
                  // matching. This runs for every first parameter block, whatever its high nibble.
                  if (iModel == (int)tInfo.eRecType.R4500S || iModel == (int)tInfo.eRecType.R8500S)
                  {
                    if ((byte)TblRaw.Rows[i][0] % 16 == 1)
                    {
                      sMiles = "1420";
                      strScanType = " Variable PR - ";
                      thisDataType = eDataType.VariablePulseRate;
                      // The quantity is byte 6 modulo 4. The range reads bytes 4-5 as the minimum
                      // and bytes 2-3 as the maximum, each big-endian.
                      switch ((byte)TblRaw.Rows[i][6] % 4)
                      {
                        case 0:
                          strScanType += " Temperature ";
                          break;
                        case 1:
                          strScanType += " Altitude ";
                          break;
                        case 2:
                          strScanType += " Depth ";
                          break;
                        case 3:
                          strScanType += " Period ";
                          break;
                      }
                      strScanType += " Period Range (Min-Max): ";
                      strScanType += string.Format("{0}-",
                        (((byte)TblRaw.Rows[i][4] * 256) + (byte)TblRaw.Rows[i][5]));
                      strScanType += string.Format("{0} ",
                        (((byte)TblRaw.Rows[i][2]) * 256) + (byte)TblRaw.Rows[i][3]);
                    }
                    else
                    {
                      sMiles = "1430";
                      strScanType = " Fixed PR - ";
                      if ((byte)TblRaw.Rows[i][0] % 16 == 2)
                      {
                        strScanType += " Pulses Per Unit Time";
                        thisDataType = eDataType.PulsesPerUnitTime;
                      }
                      else
                      {
                        thisDataType = eDataType.FixedPeriodMatching;
                        // Four pulse rates come from bytes 1-4, each with a tolerance nibble. The
                        // high and low nibbles of byte 5 belong to PR1 and PR2, and those of byte
                        // 6 to PR3 and PR4. Byte 5 of 0x32 gives Tol:3 and Tol:2.
                        strScanType += " Pattern Matching - ";
                        strScanType += string.Format("PR1:{0} ", TblRaw.Rows[i][1]);
                        strScanType += string.Format("Tol:{0}", ((byte)TblRaw.Rows[i][5] / 16));
                        strScanType += string.Format(" PR2:{0} ", TblRaw.Rows[i][2]);
                        strScanType += string.Format("Tol:{0}", ((byte)TblRaw.Rows[i][5] % 16));
                        strScanType += string.Format(" PR3:{0} ", TblRaw.Rows[i][3]);
                        strScanType += string.Format("Tol:{0}", ((byte)TblRaw.Rows[i][6] / 16));
                        strScanType += string.Format(" PR4:{0} ", TblRaw.Rows[i][4]);
                        strScanType += string.Format("Tol:{0}", ((byte)TblRaw.Rows[i][6] % 16));
                      }
                    }
                  }
                  else // coded models
                  {
                    // Bit 2 of byte 10 marks coded data, used only for R4500C and R8500C. Data
                    // records compare against this text when they decode their Data and DataInd
                    // columns.
                    strScanType = "Coded Tx";
                    if (((byte)TblRaw.Rows[i][10] & 0x04) > 0)  //Coded with data
                    {
                      if (iModel == (int)tInfo.eRecType.R4500C || iModel == (int)tInfo.eRecType.R8500C)
                      {
                        strScanType = "Coded Tx with Data";
                      }
                    }
                  }
                }
                else // second parameter block
                {
                  // Clears fBlockParameter so that the row after this one is classified again.
                  sMiles = "1500";
                  fBlockParameter = false;
                  iByteCnt = 0;
                  // The low nibble of byte 0 lists tables 1-4, the high nibble of byte 4 tables
                  // 5-8, and the high nibble of byte 9 tables 9-12. Byte 0 of 0x03 with byte 4 of
                  // 0x10 gives "1 2 5".
                  iTLByte = 0x01;
                  strTables = "";
                  for (j = 1; j < 5; j++)
                  {
                    //one bit for each block
                    if (((byte)TblRaw.Rows[i][0] & iTLByte) > 0)
                    {
                      if (iByteCnt > 0) strTables += " ";
                      strTables += Convert.ToString(j);
                      iByteCnt++;
                    }
                    iTLByte = iTLByte * 2;
                  }
                  sMiles = "1550";
                  // The store rate is bytes 1-2 big-endian and the antenna count is byte 3; each
                  // is printed with a trailing space.
                  strStoreRate = string.Format("{0} ", (byte)TblRaw.Rows[i][1] * 256 +
                    (byte)TblRaw.Rows[i][2]);
                  strAntennas = string.Format("{0} ", TblRaw.Rows[i][3]);
                  iTLByte = 0x10;
                  for (j = 5; j < 9; j++)
                  {
                    if (((byte)TblRaw.Rows[i][4] & iTLByte) > 0)
                    {
                      if (iByteCnt > 0) strTables += " ";
                      strTables += Convert.ToString(j);
                      iByteCnt++;
                    }
                    iTLByte = iTLByte * 2;
                  }
                  // Bit 0 of byte 4 adds a reference frequency: the low six bits of byte 5 and
                  // byte 6, plus iLowFreq, with its store rate from bytes 7-8. Without that bit,
                  // the " NA" set by the first block stays.
                  if (((byte)TblRaw.Rows[i][4] & 0x01) == 0x01)
                  {
                    sMiles = "1560";
                    strRefFreq = string.Format(" Freq: {0},",
                      ((((byte)TblRaw.Rows[i][5] & 0x3f) * 256) + (byte)TblRaw.Rows[i][6] + iLowFreq));
                    strRefFreq += string.Format(" Store Rate: {0} ",
                      ((byte)TblRaw.Rows[i][7] * 256) + (byte)TblRaw.Rows[i][8]);
                  }
                  iTLByte = 0x10;
                  for (j = 9; j < 13; j++)
                  {
                    if (((byte)TblRaw.Rows[i][9] & iTLByte) > 0)
                    {
                      if (iByteCnt > 0) strTables += " ";
                      strTables += Convert.ToString(j);
                      iByteCnt++;
                    }
                    iTLByte = iTLByte * 2;
                  }
                  // Bit 0 of byte 10 gives No and bit 1 gives Yes; bit 1 wins when both are set.
                  // With neither bit set, the first block's " NA" stays.
                  if (((byte)TblRaw.Rows[i][10] & 0x01) == 0x01)
                    strExtData = " No";
                  if (((byte)TblRaw.Rows[i][10] & 0x02) > 0)
                    strExtData = " Yes";
                  if (iModel == (int)tInfo.eRecType.R4500C || iModel == (int)tInfo.eRecType.R8500C)
                  {
                    if (((byte)TblRaw.Rows[i][10] & 0x04) > 0)  //Coded with data
                    {
                      strScanType = "Coded Tx with Data";
                    }
                    else
                    {
                      strScanType = "Coded Tx";
                    }
                  }
                }
                // Both halves of a stationary parameter record write to the same row iPrmNum, so
                // the second write completes what the first left as NA.
                TblRecPrms.Rows[iPrmNum]["Block_Type"] = strAerialTimeOut;
                TblRecPrms.Rows[iPrmNum]["Scan_Type"] = strScanType;
                TblRecPrms.Rows[iPrmNum]["TimeOut"] = strTimeOut;
                TblRecPrms.Rows[iPrmNum]["Scan"] = strScan;
                if (iModel != (int)tInfo.eRecType.R4500S && iModel != (int)tInfo.eRecType.R8500S)
                {
                  // Aerial_TimeOut receives saAvgPR, which is NA except after an aerial setup
                  // block.
                  TblRecPrms.Rows[iPrmNum]["Aerial_TimeOut"] = saAvgPR;
                }
                TblRecPrms.Rows[iPrmNum]["Tables"] = strTables;
                TblRecPrms.Rows[iPrmNum]["GPS"] = strGPS;
                TblRecPrms.Rows[iPrmNum]["StoreRate"] = strStoreRate;
                TblRecPrms.Rows[iPrmNum]["Antennas"] = strAntennas;
                TblRecPrms.Rows[iPrmNum]["ExtData"] = strExtData;
                TblRecPrms.Rows[iPrmNum]["Reference_Frequency"] = strRefFreq;
              }
            }
            else
            {
              // Aerial second half: clears both flags and decodes the position into the row its
              // first half added.
              fBlockAerial = false;
              fBlockParameter = false;
              sMiles = "1600";
              // Position bytes start at 3 for the S models and at 0 otherwise. The GPS age follows
              // at bytes 1-2 or bytes 8-9.
              switch (iModel)
              {
                case (int)tInfo.eRecType.R4500N:
                  iNextTime = 0;
                  break;
                case (int)tInfo.eRecType.R4500S:
                  iNextTime = 3;
                  break;
                case (int)tInfo.eRecType.R8500S:
                  iNextTime = 3;
                  break;
                case (int)tInfo.eRecType.R4520C:
                  iNextTime = 0;
                  break;
                case (int)tInfo.eRecType.R4500C:
                  iNextTime = 0;
                  break;
                case (int)tInfo.eRecType.R8520C:
                  iNextTime = 0;
                  break;
                case (int)tInfo.eRecType.R8500C:
                  iNextTime = 0;
                  break;
                default:
                  iNextTime = 0;
                  break;
              }
              iLatDeg = (byte)TblRaw.Rows[i][iNextTime];
              // Bit 7 of each minutes byte is the hemisphere flag, so only the low seven bits
              // count as minutes.
              iLatMin = (byte)TblRaw.Rows[i][iNextTime + 1] % 128;
              // The minute fraction takes the low seven bits of the next byte as its high byte,
              // plus the byte after it. When those seven bits are zero, the low byte is ignored.
              // 0x13 and 0x88 give 19 × 256 + 136 = 5000.
              if ((byte)TblRaw.Rows[i][iNextTime + 2] % 128 != 0)
              {
                iLatFMin = ((byte)TblRaw.Rows[i][iNextTime + 2] % 128) * 256 +
                        (byte)TblRaw.Rows[i][iNextTime + 3];
              }
              else
              {
                iLatFMin = 0;
              }
              strLatMin = ConvertToLat(iLatDeg, iLatMin, iLatFMin);
              sMiles = "1610";
              iLongDeg = (byte)TblRaw.Rows[i][iNextTime + 4];
              iLongMin = (byte)TblRaw.Rows[i][iNextTime + 5] % 128;
              if ((byte)TblRaw.Rows[i][iNextTime + 6] % 128 != 0)
              {
                iLongFMin = ((byte)TblRaw.Rows[i][iNextTime + 6] % 128) * 256 +
                        (byte)TblRaw.Rows[i][iNextTime + 7];
              }
              else
              {
                iLongFMin = 0;
              }
              sMiles = "1620";
              strLongMin = ConvertToLngt(iLongDeg, iLongMin, iLongFMin);
              sMiles = "1625";
              if (GPSDisplayFormat == eGPSDisplayFormat.UTM)
              {
                sMiles = "1630";
                // Each fix carries its own hemisphere bits, so north and east are the default
                // for every fix.
                LatHem = eHemisphere.N;
                LongHem = eHemisphere.E;
                if ((byte)TblRaw.Rows[i][iNextTime + 1] / 128 >= 1)
                {
                  LatHem = eHemisphere.S;
                }
                if ((byte)TblRaw.Rows[i][iNextTime + 5] / 128 >= 1)
                {
                  LongHem = eHemisphere.W;
                }
                sMiles = "1640";
                // A fix of exactly 0 and 0 is treated as no position, and 0 is written to all
                // three UTM cells.
                if (Convert.ToDouble(strLatMin) != 0 | Convert.ToDouble(strLongMin) != 0)
                {
                  sMiles = "1645";
                  UTMPieces = ConvertToUTM(Convert.ToDouble(strLatMin), Convert.ToDouble(strLongMin),
                    LatHem, LongHem);
                  sMiles = "1650";
                  RecTable.Rows[iLineCnt]["XX"] = UTMPieces[0];// strUTMEasting;
                  RecTable.Rows[iLineCnt]["YY"] = UTMPieces[1];// strUTMNorthing;
                  RecTable.Rows[iLineCnt]["Zn"] = UTMPieces[2];// strUTMZone;
                  fUTMOn = true;
                  sMiles = "1655";
                }
                else
                {
                  RecTable.Rows[iLineCnt]["XX"] = "0";
                  RecTable.Rows[iLineCnt]["YY"] = "0";
                  RecTable.Rows[iLineCnt]["Zn"] = "0";
                  fUTMOn = true;
                }
              }
              else
              {
                // Latitude/longitude mode shows the hemisphere as a leading minus for south and
                // for west.
                if ((byte)TblRaw.Rows[i][iNextTime + 1] / 128 >= 1)
                {
                  strLatMin = "-" + strLatMin;
                }
                sMiles = "1670";
                fLatLongOn = true;
                RecTable.Rows[iLineCnt]["Latitude"] = strLatMin;
                if ((byte)TblRaw.Rows[i][iNextTime + 5] / 128 >= 1)
                {
                  strLongMin = "-" + strLongMin;
                }
                RecTable.Rows[iLineCnt]["Longitude"] = strLongMin;
              }
              fGPSOn = true;
              switch (iModel)
              {
                case (int)tInfo.eRecType.R4500N:
                  iNextTime = 8;
                  break;
                case (int)tInfo.eRecType.R4500S:
                  iNextTime = 1;
                  break;
                case (int)tInfo.eRecType.R8500S:
                  iNextTime = 1;
                  break;
                case (int)tInfo.eRecType.R4520C:
                  iNextTime = 8;
                  break;
                case (int)tInfo.eRecType.R4500C:
                  iNextTime = 8;
                  break;
                case (int)tInfo.eRecType.R8520C:
                  iNextTime = 8;
                  break;
                case (int)tInfo.eRecType.R8500C:
                  iNextTime = 8;
                  break;
                default:
                  iNextTime = 8;
                  break;
              }
              // GPS age is the two bytes joined as decimal text: 1 and 20 give "120".
              RecTable.Rows[iLineCnt]["GPSAge"] = string.Format("{0}{1}", TblRaw.Rows[i][iNextTime], TblRaw.Rows[i][iNextTime + 1]);
              if (fDisplayParameters)
              {
                RecTable.Rows[iLineCnt]["PrmNum"] = iPrmNum;
              }
            }
          }
        }
        strStatus = "Preparing View ";
        sMiles = "1700";
        // Columns that no row filled are removed. DataColumnCollection.Remove throws for a column
        // that is not in the table, so CnvData is removed only for the two models that added it.
        if (fSecOn == false)
        {
          RecTable.Columns.Remove(col00);
        }
        if (fAntOn == false)
        {
          RecTable.Columns.Remove(col01);
        }
        if (iModel == (int)tInfo.eRecType.R4500S || iModel == (int)tInfo.eRecType.R8500S)
        {
          if (fCnvData == false)
          {
            RecTable.Columns.Remove(col011);
          }
        }
        if (fGPSOn == false)
        {
          RecTable.Columns.Remove(col018);
        }
        if (fUTMs)
        {
          if (fUTMOn == false)
          {
            RecTable.Columns.Remove(col012);
            RecTable.Columns.Remove(col013);
            RecTable.Columns.Remove(col016);
          }
        }
        else
        {
          if (fLatLongOn == false)
          {
            RecTable.Columns.Remove(col012);
            RecTable.Columns.Remove(col013);
          }
        }

        // Last row index: 10 records give 9, and none gives -1.
        iFileLineTot = iLineCnt;
        sMiles = "1720";
        // sNameStrs[1] is the text after the first dot. "run.xml" gives "xml", but "C:\a.b\run.xml"
        // gives "b\run". Unmatched extensions write no data file here, though the viewer files
        // below are still written. "xlsx" only keeps the DataSet in the dsOut field for the
        // caller.
        switch (sNameStrs[1])
        {
          case "xml":
            sMiles = "1730";
            dsOut.WriteXml(strOutputfile);
            break;
          case "csv":
            sMiles = "1740";
            LegacyCSVFile(strOutputfile, eSource.PC, fDisplayParameters);
            break;
          case "txt":
            sMiles = "1750";
            LegacyCSVFile(strOutputfile, eSource.PDA, fDisplayParameters);
            break;
          case "xlsx":
            this.dsOut = dsOut;
            break;
        }
        sMiles = "1760";
        sNameStrs = strOutputfile.Split('.');
        // The viewer file name is the first part of the path plus a model-specific suffix;
        // R4500N's suffix serves as the default for other models. "Data" then becomes "ViewData",
        // so "run.xml" with R4500S gives "runRec4500SViewData_h.xml".
        string stylesheetfn = sNameStrs[0] + "Rec4500NData_h.xml";
        sMiles = "1770";
        switch (iModel)
        {
          case (int)tInfo.eRecType.R4500N:
            stylesheetfn = sNameStrs[0] + "Rec4500NData_h.xml";
            break;
          case (int)tInfo.eRecType.R4500S:
            stylesheetfn = sNameStrs[0] + "Rec4500SData_h.xml";
            break;
          case (int)tInfo.eRecType.R4520C:
            stylesheetfn = sNameStrs[0] + "Rec4520CData_h.xml";
            break;
          case (int)tInfo.eRecType.R4500C:
            stylesheetfn = sNameStrs[0] + "Rec4500CData_h.xml";
            break;
         case (int)tInfo.eRecType.R8500S:
            stylesheetfn = sNameStrs[0] + "Rec8500SData_h.xml";
            break;
          case (int)tInfo.eRecType.R8520C:
            stylesheetfn = sNameStrs[0] + "Rec8520CData_h.xml";
            break;
          case (int)tInfo.eRecType.R8500C:
            stylesheetfn = sNameStrs[0] + "Rec8500CData_h.xml";
            break;
        }
        stylesheetfn = stylesheetfn.Replace("Data", "ViewData");
        sMiles = "1800";
        // The viewer XML is UTF-16 text made of an xml declaration, an xml-stylesheet instruction
        // naming the XSL, and then the DataSet. The declaration has to be written first.
        FileStream fFile = new FileStream(stylesheetfn, System.IO.FileMode.Create);
        sMiles = "1810";
        XmlTextWriter xWriter = new
          XmlTextWriter(fFile, System.Text.Encoding.Unicode);
        sMiles = "1820";
        xWriter.WriteProcessingInstruction("xml", "version='1.0'");
        sMiles = "1830";
        // The XSL name replaces "_h.xml" with ".xsl", giving "runRec4500SViewData.xsl".
        // WriteStylesheet gets the presence flags so its columns match the columns that were kept.
        string strFnMinusExt = stylesheetfn.Replace("_h.xml", ".xsl");
        sMiles = "1840";
        WriteStylesheet(strFnMinusExt, fDisplayParameters, fStandardDate, fUTMs, fSecOn, fAntOn, fCnvData);
        sMiles = "1850";
        // href holds only the file name, so a browser resolves it next to the viewer file, in the
        // same folder where the XSL was written. Every listed model writes the same instruction,
        // and an unlisted model gets none.
        switch (iModel)
        {
          case (int)tInfo.eRecType.R4500N:
            xWriter.WriteProcessingInstruction("xml-stylesheet", "type='text/xsl' href='" + Path.GetFileName(strFnMinusExt) + "'");
            break;
          case (int)tInfo.eRecType.R4500S:
            xWriter.WriteProcessingInstruction("xml-stylesheet", "type='text/xsl' href='" + Path.GetFileName(strFnMinusExt) + "'");
            break;
          case (int)tInfo.eRecType.R4520C:
            xWriter.WriteProcessingInstruction("xml-stylesheet", "type='text/xsl' href='" + Path.GetFileName(strFnMinusExt) + "'");
            break;
          case (int)tInfo.eRecType.R4500C:
            xWriter.WriteProcessingInstruction("xml-stylesheet", "type='text/xsl' href='" + Path.GetFileName(strFnMinusExt) + "'");
            break;
         case (int)tInfo.eRecType.R8500S:
            xWriter.WriteProcessingInstruction("xml-stylesheet", "type='text/xsl' href='" + Path.GetFileName(strFnMinusExt) + "'");
            break;
          case (int)tInfo.eRecType.R8520C:
            xWriter.WriteProcessingInstruction("xml-stylesheet", "type='text/xsl' href='" + Path.GetFileName(strFnMinusExt) + "'");
            break;
          case (int)tInfo.eRecType.R8500C:
            xWriter.WriteProcessingInstruction("xml-stylesheet", "type='text/xsl' href='" + Path.GetFileName(strFnMinusExt) + "'");
            break;
        }
        sMiles = "1900";
        // Writes each table's rows as elements named after the DataTable, under NewDataSet,
        // without a schema.
        dsOut.WriteXml(xWriter);
        xWriter.Close();
        fResult = true;
        xltStatus = eTranslateStatus.Done;
      }
      catch (Exception ex)
      {
        // Any failure after the raw file step lands here. fResult stays false, and sMiles still
        // holds the last checkpoint passed.
        sMsg = ex.Message;
        xltStatus = eTranslateStatus.Error;
      }
      return fResult;
    }


    /// <summary>
    ///  Puts data type in
    ///   R4500S and R8500S Models.
    /// </summary>
    public bool PutStdDataTypeInTbl(int _Row, eDataType _DataTyp, int _i, eVarPulseType _VarTyp, bool _CnvData)
    {
      // Fills NumPls, PR, NumMatch and CnvData of RecTable row _Row from TblRaw row _i, according
      // to the data type. Fixed period matching copies bytes 8, 9 and 10. It returns _CnvData,
      // which is set to true only when a variable pulse rate value was written. The sMiles codes
      // here reuse numbers that XlateBufData also uses.
      if (_DataTyp == eDataType.FixedPeriodMatching)
      {
        sMiles = "1195";
        RecTable.Rows[_Row]["NumPls"] = string.Format("{0}", TblRaw.Rows[_i][8]);
        RecTable.Rows[_Row]["PR"] = string.Format("{0}", TblRaw.Rows[_i][9]);
        RecTable.Rows[_Row]["NumMatch"] = string.Format("{0}", TblRaw.Rows[_i][10]);
        RecTable.Rows[_Row]["CnvData"] = " NA";
      }
      else
        if (_DataTyp == eDataType.PulsesPerUnitTime)
        {
          // Pulses per unit time has only the pulse count, byte 8.
          sMiles = "1200";
          RecTable.Rows[_Row]["NumPls"] = string.Format("{0}", TblRaw.Rows[_i][8]);
          RecTable.Rows[_Row]["PR"] = " NA";
          RecTable.Rows[_Row]["NumMatch"] = " NA";
          RecTable.Rows[_Row]["CnvData"] = " NA";
        }
        else
          if (_DataTyp == eDataType.VariablePulseRate)
          {
            sMiles = "1205";
            RecTable.Rows[_Row]["NumPls"] = " NA"; ;
            RecTable.Rows[_Row]["PR"] = " NA"; ;
            RecTable.Rows[_Row]["NumMatch"] = string.Format("{0}", TblRaw.Rows[_i][8]);

            sMiles = "1210";
            // Bytes 9-10 form a signed 16-bit value: above 32767 it becomes 65536 minus the value,
            // negated. 0xFF and 0x06 give 65286, so -250, and as a temperature that is -2.5.
            double dTmp0 = (byte)TblRaw.Rows[_i][9] * 256;
            dTmp0 += (byte)TblRaw.Rows[_i][10];
            
            if (dTmp0 > 32767)
            {
              sMiles = "1215";
              dTmp0 = 65535 - dTmp0 + 1;
              dTmp0 *= -1;
            }
            sMiles = "1217";
            if (_VarTyp == eVarPulseType.Temperature)
            {
              dTmp0 /= 100;
            }
            sMiles = "1219";

            RecTable.Rows[_Row]["CnvData"] = string.Format("{0}", dTmp0);
            _CnvData = true;
          }
          else
          {
            // NoDataType prints NA in all four columns.
            sMiles = "1220";
            RecTable.Rows[_Row]["NumPls"] = " NA"; ;
            RecTable.Rows[_Row]["PR"] = " NA"; ;
            RecTable.Rows[_Row]["NumMatch"] = " NA";
            RecTable.Rows[_Row]["CnvData"] = " NA";
          }

      return (_CnvData);
    }


    #region Dispose

    /// <summary>
    /// Disposes the tables now and tells the runtime to skip the finalizer.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Only a call from Dispose releases the tables; the finalizer path just sets the flag, and
    /// fDisposed turns later calls into no-ops. TblRaw may be the table that was passed to the
    /// constructor, and it is disposed here too.
    /// </summary>
    protected virtual void Dispose(bool _disposing)
    {
      if (!fDisposed)
      {
        if (_disposing)
        {
          TblRaw.Dispose();
          RecTable.Dispose();
          TblRecPrms.Dispose();
          TblHdr.Dispose();
          TblDataType.Dispose();
        }
      }
      fDisposed = true;
    }

    /// <summary>
    /// Runs only when Dispose was never called, and it then touches no tables.
    /// </summary>
    ~tFileSave()
    {
      Dispose(false);
    }
    #endregion

  }
}
