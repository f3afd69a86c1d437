/*
 * Writes a DataSet to disk as an Excel .xlsx workbook, building the Open XML parts by hand with
 * System.IO.Packaging and XmlDocument. The constructor calls CreateXlsx, which makes one worksheet
 * part per DataTable plus a workbook part, a minimal stylesheet and one shared-strings part that
 * every sheet writes into. For each table, WriteTable computes column widths and then calls
 * WriteRow once for the header and once per data row. WriteRow stores a value as a numeric cell
 * when IsInteger accepts it; otherwise it stores the value's index in the shared strings. The
 * parts are tied together by relationship ids, which must match the r:id values written into the
 * workbook XML.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Packaging;
using System.Xml;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic.FileIO;
using GALVEFEN.Winrec_R4500A.Properties;

namespace GALVEFEN.PCForms_R4500
{
    /// <summary>
    /// Has no public methods. All work runs inside the constructor, so creating an instance is what
    /// produces the file.
    /// </summary>
    internal class tXlsxFile
    {
        //Shared consts for all .xlsx files
        private const string spreadsheetML = @"http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        /// <summary>
        /// Namespace bound to the r prefix. Each sheet entry in the workbook carries its r:id
        /// attribute in this namespace, and the worksheet root declares it too.
        /// </summary>
        private const string relationSchema = @"http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        /// <summary>
        /// Content type given to each part when it is created. System.IO.Packaging records these
        /// types in the package, and that is how a reader tells the workbook, worksheet, styles and
        /// shared-strings parts apart.
        /// </summary>
        private const string workbookContentType = @"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml";
        private const string worksheetContentType = @"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml";
        private const string stylesheetContentType = @"application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml";
        private const string stringsContentType = @"application/vnd.openxmlformats-officedocument.spreadsheetml.sharedStrings+xml";

        // Excel (*.xlsx) file variables
        private string sFileName = "";

        /// <summary>
        /// The file is written completely during construction, before sFileName is stored.
        /// </summary>
        public tXlsxFile(string strOutputfile, DataSet ds)
        {
            CreateXlsx(strOutputfile, ds);
            sFileName = strOutputfile;
        }

        //Write a row in XML
        private static void WriteRow(DataTable TblIn, XmlDocument xSheet, XmlElement xSheetData, XmlDocument stringDoc, XmlNamespaceManager nsManager, Int32 iRowNum)
        {
            // Starts at -1 and is replaced only on the shared-string path; numeric cells never
            // read it.
            int index = -1;
            int iCols = TblIn.Columns.Count;
            int i;
            int iTemp;
            string strColLetter = "";
            // iRowNum is zero-based with 0 as the header, while sheet rows are one-based. So
            // iRowNum 3 becomes row "4", which holds DataTable row 2.
            string strRowNum = string.Format("{0}", iRowNum + 1);        //First row is the column headers
            string value;             //Value in a cell
            string cellNum;         //Cell index

            // Create row with attribute where r = row number;
            XmlElement xSheetRow = xSheet.CreateElement("row", spreadsheetML);
            // Each row carries its own one-based r attribute, and every cell below reuses that
            // number in its reference, such as B4.
            xSheetRow.Attributes.Append(xSheet.CreateAttribute("r"));
            xSheetRow.Attributes["r"].Value = strRowNum;
            // Rows are appended in call order, so callers must write row 0 first and then the data
            // rows in ascending order, as WriteTable does.
            xSheetData.AppendChild(xSheetRow);

            //Create and populate cells
            for (i = 0; i < iCols; i++)
            {
                // Turns the zero-based column index into a spreadsheet column name: 0 is A, 25 is
                // Z, 26 is AA and 51 is AZ.
                switch (i)
                {
                    case 0:
                        {
                            strColLetter = "A";
                            break;
                        }
                    case 1:
                        {
                            strColLetter = "B";
                            break;
                        }
                    case 2:
                        {
                            strColLetter = "C";
                            break;
                        }
                    case 3:
                        {
                            strColLetter = "D";
                            break;
                        }
                    case 4:
                        {
                            strColLetter = "E";
                            break;
                        }
                    case 5:
                        {
                            strColLetter = "F";
                            break;
                        }
                    case 6:
                        {
                            strColLetter = "G";
                            break;
                        }
                    case 7:
                        {
                            strColLetter = "H";
                            break;
                        }
                    case 8:
                        {
                            strColLetter = "I";
                            break;
                        }
                    case 9:
                        {
                            strColLetter = "J";
                            break;
                        }
                    case 10:
                        {
                            strColLetter = "K";
                            break;
                        }
                    case 11:
                        {
                            strColLetter = "L";
                            break;
                        }
                    case 12:
                        {
                            strColLetter = "M";
                            break;
                        }
                    case 13:
                        {
                            strColLetter = "N";
                            break;
                        }
                    case 14:
                        {
                            strColLetter = "O";
                            break;
                        }
                    case 15:
                        {
                            strColLetter = "P";
                            break;
                        }
                    case 16:
                        {
                            strColLetter = "Q";
                            break;
                        }
                    case 17:
                        {
                            strColLetter = "R";
                            break;
                        }
                    case 18:
                        {
                            strColLetter = "S";
                            break;
                        }
                    case 19:
                        {
                            strColLetter = "T";
                            break;
                        }
                    case 20:
                        {
                            strColLetter = "U";
                            break;
                        }
                    case 21:
                        {
                            strColLetter = "V";
                            break;
                        }
                    case 22:
                        {
                            strColLetter = "W";
                            break;
                        }
                    case 23:
                        {
                            strColLetter = "X";
                            break;
                        }
                    case 24:
                        {
                            strColLetter = "Y";
                            break;
                        }
                    case 25:
                        {
                            strColLetter = "Z";
                            break;
                        }
                    case 26:
                        {
                            strColLetter = "AA";
                            break;
                        }
                    case 27:
                        {
                            strColLetter = "AB";
                            break;
                        }
                    case 28:
                        {
                            strColLetter = "AC";
                            break;
                        }
                    case 29:
                        {
                            strColLetter = "AD";
                            break;
                        }
                    case 30:
                        {
                            strColLetter = "AE";
                            break;
                        }
                    case 31:
                        {
                            strColLetter = "AF";
                            break;
                        }
                    case 32:
                        {
                            strColLetter = "AG";
                            break;
                        }
                    case 33:
                        {
                            strColLetter = "AH";
                            break;
                        }
                    case 34:
                        {
                            strColLetter = "AI";
                            break;
                        }
                    case 35:
                        {
                            strColLetter = "AJ";
                            break;
                        }
                    case 36:
                        {
                            strColLetter = "AK";
                            break;
                        }
                    case 37:
                        {
                            strColLetter = "AL";
                            break;
                        }
                    case 38:
                        {
                            strColLetter = "AM";
                            break;
                        }
                    case 39:
                        {
                            strColLetter = "AN";
                            break;
                        }
                    case 40:
                        {
                            strColLetter = "AO";
                            break;
                        }
                    case 41:
                        {
                            strColLetter = "AP";
                            break;
                        }
                    case 42:
                        {
                            strColLetter = "AQ";
                            break;
                        }
                    case 43:
                        {
                            strColLetter = "AR";
                            break;
                        }
                    case 44:
                        {
                            strColLetter = "AS";
                            break;
                        }
                    case 45:
                        {
                            strColLetter = "AT";
                            break;
                        }
                    case 46:
                        {
                            strColLetter = "AU";
                            break;
                        }
                    case 47:
                        {
                            strColLetter = "AV";
                            break;
                        }
                    case 48:
                        {
                            strColLetter = "AW";
                            break;
                        }
                    case 49:
                        {
                            strColLetter = "AX";
                            break;
                        }
                    case 50:
                        {
                            strColLetter = "AY";
                            break;
                        }
                    case 51:
                        {
                            strColLetter = "AZ";
                            break;
                        }
                    // Columns past AZ take two letters the same way: 52 is "BA", 701 is "ZZ".
                    default:
                        {
                            // For i = 53, 53 / 26 = 2 gives 'A' + 1 = 'B', and 53 % 26 = 1 gives
                            // 'B', so the column is BB.
                            strColLetter = ((char)('A' + i / 26 - 1)).ToString() + (char)('A' + i % 26);
                            break;
                        }
                }

                // cell number i.e. A1
                cellNum = strColLetter + strRowNum;

                // Get value for cell
                if (iRowNum == 0)
                    value = TblIn.Columns[i].ColumnName;            // First row is the header
                else
                    value = string.Format("{0}", TblIn.Rows[iRowNum - 1][i]);

                // Create cell with attribute where r = cell number
                XmlElement xSheetCell = xSheet.CreateElement("c", spreadsheetML);
                // The r attribute holds the full cell reference, for example C1 for the third
                // header cell.
                xSheetCell.Attributes.Append(xSheet.CreateAttribute("r"));
                xSheetCell.Attributes["r"].Value = cellNum;
                xSheetRow.AppendChild(xSheetCell);

                XmlElement xSheetOut;
                // IsInteger picks the cell type. Text such as "3.5", an empty string, or a DBNull
                // value formatted as empty text fails the test and goes to the shared-string
                // branch. As a result, decimal values end up as text cells.
                if (IsInteger(value) == true) // The value is a number
                {
                    // Parsing and printing the value again normalizes it, so "007" is written as 7
                    // and "-0" as 0.
                    iTemp = int.Parse(value);
                    xSheetOut = xSheet.CreateElement("v", spreadsheetML);
                    xSheetOut.InnerText = iTemp.ToString();
                    xSheetCell.AppendChild(xSheetOut);
                    // s = "0" points at the single cellXfs entry built in CreateXlsx. With no t
                    // attribute, the v text is read as a number.
                    xSheetCell.Attributes.Append(xSheet.CreateAttribute("s"));
                    xSheetCell.Attributes["s"].Value = "0";
                }
                else  // The value is not a number (string)
                {
                    // Add new string in the xml document if needed
                    XmlNode xSI = null;
                    // Searches every si already in the shared table, which all sheets share. The
                    // cost of each lookup therefore grows with the number of distinct strings
                    // stored so far.
                    foreach (XmlNode xNode in stringDoc.DocumentElement.ChildNodes)
                    {
                        // The comparison is exact and case-sensitive, so "AM" and "am" get
                        // separate entries. Because the search stops at the first match and
                        // matches are never added again, each text appears at most once.
                        if (xNode.InnerText == value)
                        {
                            xSI = xNode;
                            break;
                        }
                    }
                    if (xSI == null)
                    {
                        // New strings go at the end of sst, so indexes already given to earlier
                        // cells never shift.
                        xSI = stringDoc.CreateElement("si", spreadsheetML);
                        XmlElement xT = stringDoc.CreateElement("t", spreadsheetML);
                        xT.InnerText = value;
                        xSI.AppendChild(xT);
                        stringDoc.DocumentElement.AppendChild(xSI);
                    }

                    // The string's index is the number of si elements before it: the first string
                    // gets 0 and the third gets 2. XPath 1.0 cannot match default-namespace
                    // elements without a prefix, so the query uses d, which WriteTable maps to the
                    // spreadsheetML namespace.
                    if (xSI != null)
                        index = xSI.SelectNodes("preceding-sibling::d:si", nsManager).Count;

                    // t = "s" tells the reader that the v value is a position in the shared
                    // strings, not a number.
                    xSheetCell.Attributes.Append(xSheet.CreateAttribute("t"));
                    xSheetCell.Attributes["t"].Value = "s";
                    xSheetOut = xSheet.CreateElement("v", spreadsheetML);
                    xSheetOut.InnerText = index.ToString();
                    xSheetCell.AppendChild(xSheetOut);
                }
            }
        }

        // Write one table (provides number of columns also)
        private static void WriteTable(DataTable TblIn, XmlDocument xSheet, XmlElement xWorkSheet, XmlElement xSheetData, XmlDocument xDocStrings)
        {
            // This count excludes the header, so the sheet ends up with iRows + 1 rows, numbered 1
            // to iRows + 1.
            Int32 iRows = TblIn.Rows.Count;
            Int32 i;
            // One namespace manager is made per table and passed to every WriteRow call for the
            // preceding-sibling query. Both prefixes map to the same namespace, and WriteRow
            // queries with d.
            XmlNamespaceManager nsManager = new XmlNamespaceManager(new NameTable());
            nsManager.AddNamespace("d", spreadsheetML);
            nsManager.AddNamespace("s", spreadsheetML);

            int iCols = TblIn.Columns.Count;
            int j;
            int iColWidth;

            // Create Columns elements
            XmlElement xColumns = xSheet.CreateElement("cols", spreadsheetML);   // Columns
            // Creates one col element per DataTable column. Each element covers only that column,
            // since min and max are both j + 1.
            for (j = 0; j < iCols; j++)
            {
                // Create column element
                XmlElement xColumn = xSheet.CreateElement("col", spreadsheetML);
                xColumn.Attributes.Append(xSheet.CreateAttribute("min"));
                xColumn.Attributes["min"].Value = Convert.ToString(j + 1);
                xColumn.Attributes.Append(xSheet.CreateAttribute("max"));
                xColumn.Attributes["max"].Value = Convert.ToString(j + 1);

                // Find column width
                iColWidth = TblIn.Columns[j].ColumnName.Length;
                // The width starts at the header length and grows to the longest formatted value
                // in the column. For example, header "Freq" (4) with longest value "146.520" (7)
                // gives 7, which is written as 9 after the +2 below.
                for (i = 0; i < iRows; i++)
                {
                    Int32 iLen = string.Format("{0}", TblIn.Rows[i][j]).Length;
                    if (iLen > iColWidth)
                        iColWidth = iLen;
                }

                // Set column width and attributes
                xColumn.Attributes.Append(xSheet.CreateAttribute("width"));
                // Two characters of padding are added to the measured text length.
                xColumn.Attributes["width"].Value = Convert.ToString(iColWidth + 2);
                xColumn.Attributes.Append(xSheet.CreateAttribute("bestFit"));
                xColumn.Attributes["bestFit"].Value = "1";            // Auto fit width
                xColumn.Attributes.Append(xSheet.CreateAttribute("customWidth"));
                xColumn.Attributes["customWidth"].Value = "1";        // Custom width
                xColumns.AppendChild(xColumn);
            }
            // cols is appended here, before CreateXlsx adds sheetData, because the worksheet
            // schema requires cols to come before sheetData. Rows are then written as header 0
            // followed by 1 through iRows, since WriteRow reads DataTable row iRowNum - 1.
            xWorkSheet.AppendChild(xColumns);

            // Write first row (header)
            WriteRow(TblIn, xSheet, xSheetData, xDocStrings, nsManager, 0);

            // Write the rest of the rows
            for (i = 1; i <= iRows; i++)
                WriteRow(TblIn, xSheet, xSheetData, xDocStrings, nsManager, i);
        }

        // Create Excel Workbook
        private static void CreateXlsx(string fileName, DataSet dsOut)
        {
            // Create xlsx file
            Package xlsxPackage = null;
            // FileMode.Create replaces any existing file of that name. The package stays open
            // until Close at the end of this method.
            xlsxPackage = Package.Open(fileName, FileMode.Create, FileAccess.ReadWrite);

            // Create dummy file - deleted later
            Uri uriDefault = new Uri("/default.xml", UriKind.Relative);
            // Placeholder part that is created first and deleted just before closing, so it does
            // not remain in the saved file.
            xlsxPackage.CreatePart(uriDefault, "application/xml");

            // Create workbook
            Uri uriWorkbook = new Uri("/xl/workbook.xml", UriKind.Relative);
            // The workbook part is created now so the loop can attach worksheet relationships to
            // it. Its XML is saved only after every sheet entry has been added.
            PackagePart partWorkbook = xlsxPackage.CreatePart(uriWorkbook, workbookContentType);
            // This stream stays open through the whole loop and is closed after the workbook XML
            // is saved below.
            StreamWriter swWorkbook = new StreamWriter(partWorkbook.GetStream(FileMode.Create, FileAccess.Write));

            // Fill workbook
            XmlDocument xDocWorkBook = new XmlDocument();
            XmlElement xWorkBook = xDocWorkBook.CreateElement("workbook", spreadsheetML);
            // Declares xmlns:r on the workbook root so the r:id attribute added for each sheet is
            // written with the r prefix.
            XmlAttribute xmlns = xDocWorkBook.CreateAttribute("xmlns", "r", "http://www.w3.org/2000/xmlns/");
            xmlns.Value = relationSchema;
            xWorkBook.Attributes.Append(xmlns);
            xDocWorkBook.AppendChild(xWorkBook);
            XmlElement xSheets = xDocWorkBook.CreateElement("sheets", spreadsheetML);
            xWorkBook.AppendChild(xSheets);

            // Create sharedStrings
            XmlDocument xDocStrings = new XmlDocument();
            XmlElement xSST = xDocStrings.CreateElement("sst", spreadsheetML);
            xSST.SetAttribute("count", "0");
            xSST.SetAttribute("uniqueCount", "0");
            // One shared-strings document serves every worksheet. WriteRow appends to it and cell
            // values point into it, so it is saved only after all tables are written.
            xDocStrings.AppendChild(xSST);

            // Create work sheets
            Int32 iSheetNum = 1;
            string sSheetNum;
            // One worksheet per DataTable, in Tables order, named from TableName unchanged. An
            // empty DataSet gives a workbook with no sheet entries.
            foreach (DataTable TableIn in dsOut.Tables)
            {
                sSheetNum = Convert.ToString(iSheetNum);

                // Create worksheet entry
                XmlElement xSheetEntry = xDocWorkBook.CreateElement("sheet", spreadsheetML);
                xSheetEntry.SetAttribute("name", TableIn.TableName);
                xSheetEntry.SetAttribute("sheetId", sSheetNum);
                // r:id links this sheet entry to the relationship created with the same id at the
                // end of this iteration. For example, the second table gets sheetId 2, rId2 and
                // /xl/worksheets/sheet2.xml.
                xSheetEntry.SetAttribute("id", relationSchema, "rId" + sSheetNum);
                xSheets.AppendChild(xSheetEntry);

                // Create worksheet
                XmlDocument xDocSheet = new XmlDocument();
                XmlElement xSheet = xDocSheet.CreateElement("worksheet", spreadsheetML);
                // SetAttribute with the qualified name xmlns:r adds the r namespace declaration to
                // the worksheet root.
                xSheet.SetAttribute("xmlns:r", relationSchema);
                xDocSheet.AppendChild(xSheet);
                XmlElement xSheetViews = xDocSheet.CreateElement("sheetViews", spreadsheetML);
                xSheet.AppendChild(xSheetViews);
                XmlElement xSheetView = xDocSheet.CreateElement("sheetView", spreadsheetML);
                xSheetView.SetAttribute("workbookViewId", "0");
                xSheetViews.AppendChild(xSheetView);

                // Create SheetData
                XmlElement xSheetData = xDocSheet.CreateElement("sheetData", spreadsheetML);
                // WriteTable appends cols to xSheet first and sheetData is appended after it,
                // giving the required order sheetViews, cols, sheetData.
                WriteTable(TableIn, xDocSheet, xSheet, xSheetData, xDocStrings);
                xSheet.AppendChild(xSheetData);

                // Create worksheet in package
                Uri uriWorkSheet = new Uri("/xl/worksheets/sheet" + sSheetNum + ".xml", UriKind.Relative);
                // The worksheet XML is complete at this point, so it is saved and its stream
                // closed before the next table is processed.
                StreamWriter swWorkSheet = new StreamWriter(xlsxPackage.CreatePart(uriWorkSheet, worksheetContentType).GetStream(FileMode.Create, FileAccess.Write));
                xDocSheet.Save(swWorkSheet);
                swWorkSheet.Close();
                xlsxPackage.Flush();

                // Add relation
                partWorkbook.CreateRelationship(
                    uriWorkSheet,
                    TargetMode.Internal,
                    @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet",
                    "rId" + sSheetNum);
                // After the loop, iSheetNum equals the table count plus one. The styles and
                // shared-strings relationship ids continue numbering from it.
                iSheetNum += 1;
            }

            // Create stylesheet
            // We don't use styles for now, but for some reason Excel doesn't work without style sheet
            XmlDocument xDocStyles = new XmlDocument();
            // The stylesheet holds a single entry in each list. Its children are appended in the
            // schema order fonts, fills, borders, cellStyleXfs, cellXfs.
            XmlElement xStylesheet = xDocStyles.CreateElement("styleSheet", spreadsheetML);
            xDocStyles.AppendChild(xStylesheet);
            XmlElement xFonts = xDocStyles.CreateElement("fonts", spreadsheetML);
            xFonts.SetAttribute("count", "1");
            xStylesheet.AppendChild(xFonts);
            XmlElement xFont = xDocStyles.CreateElement("font", spreadsheetML);
            xFonts.AppendChild(xFont);
            XmlElement xFontAttrib = xDocStyles.CreateElement("sz", spreadsheetML);
            xFontAttrib.SetAttribute("val", "11");
            xFont.AppendChild(xFontAttrib);
            XmlElement xFontName = xDocStyles.CreateElement("name", spreadsheetML);
            xFontName.SetAttribute("val", "Calibri");
            xFont.AppendChild(xFontName);
            XmlElement xFonts1 = xDocStyles.CreateElement("fills", spreadsheetML);
            xFonts1.SetAttribute("count", "1");
            xStylesheet.AppendChild(xFonts1);
            XmlElement xFont1 = xDocStyles.CreateElement("fill", spreadsheetML);
            xFonts1.AppendChild(xFont1);
            XmlElement xPatFill = xDocStyles.CreateElement("patternFill", spreadsheetML);     // Removed this one caused invalid file
            xPatFill.SetAttribute("patternType", "none");
            xFont1.AppendChild(xPatFill);
            XmlElement xFonts2 = xDocStyles.CreateElement("borders", spreadsheetML);
            xFonts1.SetAttribute("count", "1");
            xStylesheet.AppendChild(xFonts2);
            XmlElement xFont2 = xDocStyles.CreateElement("border", spreadsheetML);
            xFonts2.AppendChild(xFont2);
            XmlElement xLeft = xDocStyles.CreateElement("left", spreadsheetML);     // Removed this one caused invalid file
            xFont2.AppendChild(xLeft);
            XmlElement xRight = xDocStyles.CreateElement("right", spreadsheetML);     // Removed this one caused invalid file
            xFont2.AppendChild(xRight);
            XmlElement xTop = xDocStyles.CreateElement("top", spreadsheetML);     // Removed this one caused invalid file
            xFont2.AppendChild(xTop);
            XmlElement xBottom = xDocStyles.CreateElement("bottom", spreadsheetML);     // Removed this one caused invalid file
            xFont2.AppendChild(xBottom);
            XmlElement xDiagonal = xDocStyles.CreateElement("diagonal", spreadsheetML);     // Removed this one caused invalid file
            xFont2.AppendChild(xDiagonal);
            XmlElement xCellStyleXfs = xDocStyles.CreateElement("cellStyleXfs", spreadsheetML);     // Removed this one caused invalid file
            xCellStyleXfs.SetAttribute("count", "1");
            xStylesheet.AppendChild(xCellStyleXfs);
            // Base style record that the cellXfs entry below refers to through xfId 0.
            XmlElement xXf = xDocStyles.CreateElement("xf", spreadsheetML);     // Removed this one caused invalid file
            xXf.SetAttribute("numFmtId", "0");
            xXf.SetAttribute("fontId", "0");
            xCellStyleXfs.AppendChild(xXf);
            XmlElement xCellXfs = xDocStyles.CreateElement("cellXfs", spreadsheetML);
            xCellXfs.SetAttribute("count", "1");
            xStylesheet.AppendChild(xCellXfs);
            // Cell style 0, the target of the s="0" attribute that WriteRow puts on numeric cells.
            XmlElement xXf1 = xDocStyles.CreateElement("xf", spreadsheetML);     // Removed this one caused invalid file
            xXf1.SetAttribute("numFmtId", "0");
            xXf1.SetAttribute("fontId", "0");
            xXf1.SetAttribute("xfId", "0");
            xCellXfs.AppendChild(xXf1);

            // Save and close workbook and strings
            xDocWorkBook.Save(swWorkbook);
            swWorkbook.Close();
            xlsxPackage.Flush();
            Uri uriStyles = new Uri("/xl/styles.xml", UriKind.Relative);
            StreamWriter swStyles = new StreamWriter(xlsxPackage.CreatePart(uriStyles, stylesheetContentType).GetStream(FileMode.Create, FileAccess.Write));
            xDocStyles.Save(swStyles);
            swStyles.Close();
            xlsxPackage.Flush();

            //Save and close sharedStrings
            Uri uriStrings = new Uri("/xl/sharedStrings.xml", UriKind.Relative);
            // The shared strings are saved after every table has added its strings, so all the
            // indexes written into the cells are present.
            StreamWriter swStrings = new StreamWriter(xlsxPackage.CreatePart(uriStrings, stringsContentType).GetStream(FileMode.Create, FileAccess.Write));
            xDocStrings.Save(swStrings);
            swStrings.Close();
            xlsxPackage.Flush();

            // Add relations to workbookpart
            xlsxPackage.CreateRelationship(uriWorkbook, TargetMode.Internal, @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument", "rId1");
            // Styles and shared strings take the next two ids after the sheets. With 2 tables,
            // iSheetNum is 3 here, so styles get rId3 and shared strings get rId4.
            sSheetNum = Convert.ToString(iSheetNum++);
            partWorkbook.CreateRelationship(uriStyles, TargetMode.Internal, @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles", "rId" + sSheetNum);
            sSheetNum = Convert.ToString(iSheetNum);
            partWorkbook.CreateRelationship(uriStrings, TargetMode.Internal, @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/sharedStrings", "rId" + sSheetNum);

            // Delete dummy file and close
            xlsxPackage.DeletePart(uriDefault);
            // The placeholder part is already removed, so closing writes out only the workbook,
            // sheets, styles and shared strings with their relationships.
            xlsxPackage.Flush();
            xlsxPackage.Close();

        } //End CreateXlsx

        /// <summary>
        /// Returns true if the string holds an integer
        /// </summary>
        private static Boolean IsInteger(String strNumber)
        {
            // The first pattern rejects any character other than digits and minus. The second
            // requires digits with at most one leading minus, so "1-2" and "-" fail. TryParse then
            // rejects values outside the Int32 range, so "3000000000" is treated as text.
            Regex objNotIntPattern = new Regex("[^0-9-]");
            Regex objIntPattern = new Regex("^-[0-9]+$|^[0-9]+$");
            int iValue;
            // An empty string fails the second pattern, so it returns false and is stored as a
            // shared string.
            return !objNotIntPattern.IsMatch(strNumber) &&
            objIntPattern.IsMatch(strNumber) && int.TryParse(strNumber, out iValue);
        } //End IsInteger

    }
}
