// Stand-in for the Kentico CMS API: spreadsheet column names and numbers.
using System.Linq;

namespace CMS.ImportExport
{
    /// <summary>
    /// Data export helper methods.
    /// </summary>
    public static class DataExportHelper
    {
        /// <summary>
        /// Returns the spreadsheet column name of the given column number (1 = "A", 27 = "AA").
        /// </summary>
        public static string CreateColumnName(int columnNumber)
        {
            var name = "";
            while (columnNumber > 0)
            {
                columnNumber--;
                name = (char)('A' + columnNumber % 26) + name;
                columnNumber /= 26;
            }

            return name;
        }


        /// <summary>
        /// Returns the column name of the cell reference ("B12" gives "B").
        /// </summary>
        public static string GetColumnName(string cellReference)
        {
            return new string(cellReference.TakeWhile(char.IsLetter).ToArray());
        }


        /// <summary>
        /// Returns the column number of the column name ("AA" gives 27).
        /// </summary>
        public static int GetColumnNumber(string columnName)
        {
            return columnName.ToUpperInvariant().Aggregate(0, (number, letter) => number * 26 + (letter - 'A' + 1));
        }
    }
}
