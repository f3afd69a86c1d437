/*
 * Turns a day-of-year number and a year into a month number, day of month and month names, and
 * formats that date with an hour and minute as a short date-time string. The constructor stores
 * the day number and year in public fields and runs ConvertToGregorian at once. That method and
 * strStdDateTime both read those fields, so after changing iJulianDay or iYear a caller must call
 * ConvertToGregorian again before formatting.
 */
using System;
using System.Data.SqlClient;
using System.IO.Ports;
using Microsoft.Win32;

namespace GALVEFEN.Class_Utilities_Library
{
    /// <summary>
    /// CLASS for CONVERTING Julian days to Gregorian dates as well as STD DATE TIME
    /// </summary>
    public class JulianDate
    {
        public bool fLeapYear = false;
        public int iDay = 0;
        /// <summary>
        /// Day of the year, counted from 1 for January 1st.
        /// </summary>
        public int iJulianDay = 0;
        public int iMonth = 0;
        public int iYear = 0;

        public string strMonth;
        public string strMonthShort;
        public string strDateTime;

        /// <summary>
        /// Constructor - sets up fields.
        /// </summary>
        /// <param name="iJD">The Julian day to convert</param>
        /// <param name="iY">The year for which the Julian day requires conversion</param>
        public JulianDate(int iJD, int iY)
        {
            //Inputs
            iJulianDay = iJD;
            iYear = iY;

            //Convert
            ConvertToGregorian();
        }

        /// <summary>
        /// Converts the specified Julian day and year to actual dates.
        /// </summary>
        public void ConvertToGregorian()
        {
            // Becomes 1 in a leap year, which moves every month boundary from the end of February
            // onward by one day.
            int iLeapFlag = 0;
            fLeapYear = DateTime.IsLeapYear(iYear);
            if (fLeapYear) iLeapFlag++;

            // Values of 0 or below also land here, giving a day of 0 or less that strStdDateTime
            // later rejects.
            if (iJulianDay < 32)
            {
                iDay = iJulianDay;
                iMonth = 1;
                strMonth = "January";
                strMonthShort = "Jan";
            }
            else if (iJulianDay < (60 + iLeapFlag))
            {
                // Example: day 60 in a leap year is below 61, so it becomes February 29. In a
                // common year it fails this test and becomes March 1 (60 - 59).
                iDay = (iJulianDay - 31);
                iMonth = 2;
                strMonth = "February";
                strMonthShort = "Feb";
            }
            else if (iJulianDay < (91 + iLeapFlag))
            {
                iDay = (iJulianDay - (59 + iLeapFlag));
                iMonth = 3;
                strMonth = "March";
                strMonthShort = "Mar";
            }
            else if (iJulianDay < (121 + iLeapFlag))
            {
                iDay = (iJulianDay - (90 + iLeapFlag));
                iMonth = 4;
                strMonth = "April";
                strMonthShort = "Apr";
            }
            else if (iJulianDay < (152 + iLeapFlag))
            {
                iDay = (iJulianDay - (120 + iLeapFlag));
                iMonth = 5;
                strMonth = "May";
                strMonthShort = "May";
            }
            else if (iJulianDay < (182 + iLeapFlag))
            {
                iDay = (iJulianDay - (151 + iLeapFlag));
                iMonth = 6;
                strMonth = "June";
                strMonthShort = "June";
            }
            else if (iJulianDay < (213 + iLeapFlag))
            {
                iDay = (iJulianDay - (181 + iLeapFlag));
                iMonth = 7;
                strMonth = "July";
                strMonthShort = "July";
            }
            else if (iJulianDay < (244 + iLeapFlag))
            {
                iDay = (iJulianDay - (212 + iLeapFlag));
                iMonth = 8;
                strMonth = "August";
                strMonthShort = "Aug";
            }
            else if (iJulianDay < (274 + iLeapFlag))
            {
                iDay = (iJulianDay - (243 + iLeapFlag));
                iMonth = 9;
                strMonth = "September";
                strMonthShort = "Sep";
            }
            else if (iJulianDay < (305 + iLeapFlag))
            {
                iDay = (iJulianDay - (273 + iLeapFlag));
                iMonth = 10;
                strMonth = "October";
                strMonthShort = "Oct";
            }
            else if (iJulianDay < (335 + iLeapFlag))
            {
                iDay = (iJulianDay - (304 + iLeapFlag));
                iMonth = 11;
                strMonth = "November";
                strMonthShort = "Nov";
            }
            else if (iJulianDay < (366 + iLeapFlag))
            {
                // Days of 366 and above in a common year, or 367 and above in a leap year, match
                // no branch. In that case iDay, iMonth and the month names keep their earlier
                // values, which are 0, 0 and null right after construction.
                iDay = (iJulianDay - (334 + iLeapFlag));
                iMonth = 12;
                strMonth = "December";
                strMonthShort = "Dec";
            }
        }

        /// <summary>
        /// Builds a DateTime from the converted year, month and day plus the given hour and minute,
        /// and returns month/day/two-digit year followed by the unpadded hour and two-digit minute.
        /// For example, 2024, day 60, hour 9 and minute 5 give 02/29/24 9:05.
        /// </summary>
        public string strStdDateTime(int _Hr, int _Min)
        {
            string outStr = "???";
            try
            {
                //Convert to MM/DD/YY by making a date of it first
                System.DateTime tempDT = new DateTime(iYear, iMonth, iDay, _Hr, _Min, 0);

                // In a custom format string, the slash is replaced by the current culture's date
                // separator.
                outStr = tempDT.ToString("MM/dd/yy");

                //Add in hour and minutes of the time seperately
                outStr = outStr + " " + Convert.ToString(_Hr) + ":";
                // The hour comes straight from _Hr, so it is neither zero-padded nor turned into a
                // 12-hour value.
                outStr += tempDT.ToString("mm");
            }
            catch (Exception)
            {
                // The caller sees only the "???" result.
            }
            // Stays "???" when the DateTime constructor throws, such as for a month or day of 0, a
            // day past the month's end, an hour outside 0-23 or a minute outside 0-59.
            return outStr;
        }

    }
}
