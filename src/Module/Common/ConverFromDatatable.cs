/*
 * Turns the cells of one import sheet row into the values a market is stored with. Each group of
 * mark columns becomes a 1-based code through Ma. Text cells become bools, and number cells are
 * parsed into nullable double, decimal or int, with null when the text is not a number. Every
 * method works on the cell text only.
 */
using System.Data;
using System.Globalization;

namespace Module.Common
{
    /// <summary>
    /// Reads the cells of an import sheet row. A mark is any non-empty cell; numbers are read with
    /// the invariant culture.
    /// </summary>
    public class ConverFromDatatable
    {
        /// <summary>
        /// The code (1, 2, ...) of the first marked column of the group starting at column first,
        /// or "" when none is marked.
        /// </summary>
        private static string Ma(DataRow row, int first, int count)
        {
            for (int i = 0; i < count; i++)
            {
                // An empty cell holds DBNull, whose ToString is "", so only cells with text count
                // as marks.
                if (!string.IsNullOrEmpty(row[first + i].ToString()))
                {
                    // The code is the position within the group, not the sheet column. For
                    // getHangCho, a mark in column 16 is the third of columns 14 to 16 and gives
                    // "3".
                    return (i + 1).ToString(CultureInfo.InvariantCulture);
                }
            }
            return "";
        }

        /// <summary>
        /// Each group covers count columns starting at first. getKhuVuc reads columns 3 and 4, and
        /// getDonViKhaiThac reads columns 72 to 77.
        /// </summary>
        public string getKhuVuc(DataRow row) { return Ma(row, 3, 2); }
        public string getHangCho(DataRow row) { return Ma(row, 14, 3); }
        public string getLoaiHinh(DataRow row) { return Ma(row, 17, 4); }
        public string getDonViQuanLy(DataRow row) { return Ma(row, 21, 3); }
        public string getTinhChatXayDung(DataRow row) { return Ma(row, 24, 3); }
        public string getThoiGianHoatDong(DataRow row) { return Ma(row, 27, 4); }
        public string getPhamViHoatDong(DataRow row) { return Ma(row, 31, 3); }
        public string getDonViKhaiThac(DataRow row) { return Ma(row, 72, 6); }

        public bool convertBool(string value)
        {
            // Any text at all, even "0" or a space, counts as true.
            return !string.IsNullOrEmpty(value);
        }

        public bool isNotNullAndNumber(string value)
        {
            return convertDouble(value) != null;
        }

        public double? convertDouble(string value)
        {
            double number;
            // NumberStyles.Float allows a sign, a decimal point and an exponent, but no thousands
            // separator or trailing text. So "105.5" parses, while "105,5 Đông" and "" give null.
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : (double?)null;
        }

        public decimal? convertDecimal(string value)
        {
            decimal number;
            return decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : (decimal?)null;
        }

        public int? convertInt(string value)
        {
            int number;
            // NumberStyles.Integer has no decimal point, so "12.5" gives null here.
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number : (int?)null;
        }

        public int convertIntNotNull(string value)
        {
            // Empty and unparseable text both become 0, so a caller cannot tell them apart from a
            // real 0.
            return convertInt(value) ?? 0;
        }
    }
}
