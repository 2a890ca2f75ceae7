using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

using CMS.ImportExport;

namespace ImportToolkit
{
    /// <summary>
    /// Represents the data from a CSV file. Extends the Base import source.
    /// </summary>
    public class CSVDataSource : FileDataSource
    {
        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public CSVDataSource(SourceDataSettings settings) : base(settings)
        {
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Reads data from source. Depending on the source type, the data will be retrieved from different source.
        /// </summary>
        /// <param name="tableName">Name of the table in the returned dataset.</param>
        /// <param name="startRecord">Record number (the source data is recognized from a table).</param>
        /// <param name="maxRecords">Maximum number of records read from source.</param>
        public override DataSet GetSourceData(string tableName, int startRecord, int maxRecords)
        {
            var sr = GetStreamReader();
            var ds = new DataSet();
            ds.Tables.Add(tableName);
            var dt = ds.Tables[0];

            // Process the rows in the sr
            var index = 0;

            // Forward the beginning rows
            for (; index < Settings.StartRow - 1; index++)
            {
                // StartRow is 1-based and points at the header: with StartRow 3, two lines are
                // skipped. Running out of lines returns the dataset with an empty table.
                if (sr.ReadLine() == null)
                {
                    sr.Close();
                    return ds;
                }
            }

            // Process the first header row
            string line;
            // Header names are read only when Settings holds none and are then stored there, so
            // later calls reuse them instead of parsing the header again.
            if (Settings.ColumnNames == null)
            {
                if ((line = sr.ReadLine()) == null)
                {
                    sr.Close();
                    return ds;
                }

                Settings.ColumnNames = new List<string>();
                var columnNames = SplitCSVLine(line, Settings.CSVSeparator);
                // StartColumn is 1-based: with StartColumn 2 the first field of each line is
                // dropped.
                for (var i = Settings.StartColumn - 1; i < columnNames.Count; i++)
                {
                    var colName = EnsureUniqueColumnName(dt, columnNames[i]);
                    dt.Columns.Add(colName);
                    Settings.ColumnNames.Add(colName);
                }
            }
            else
            {
                foreach (var columnName in Settings.ColumnNames)
                {
                    if (!dt.Columns.Contains(columnName))
                    {
                        dt.Columns.Add(columnName);
                    }
                }

                // One header row is already handled in Settings.ColumnNames
                startRecord++;
            }

            // Forward non-processed rows
            index = 0;
            // When names came from Settings the header line is still unread, hence the increment
            // above. For example, startRecord 100 skips 101 lines.
            for (; index < startRecord; index++)
            {
                if (sr.ReadLine() == null)
                {
                    sr.Close();
                    return ds;
                }
            }


            // Process the rows
            index = 0;
            // At most maxRecords rows are added. The reader is closed right after the loop.
            while (((line = sr.ReadLine()) != null) && (index < maxRecords))
            {
                var dr = dt.NewRow();
                var columns = SplitCSVLine(line, Settings.CSVSeparator);
                for (var i = Settings.StartColumn - 1; i < columns.Count; i++)
                {
                    // Maps source field i to a table column: with StartColumn 2, field 1 lands in
                    // column 0.
                    var position = i - Settings.StartColumn + 1;
                    // Lines wider than the header get extra columns named Column1, Column2 and so
                    // on. These are not added to Settings.ColumnNames.
                    if (dt.Columns.Count <= position)
                    {
                        dt.Columns.Add(EnsureUniqueColumnName(dt, ""));
                    }
                    dr[position] = columns[i];
                }
                dt.Rows.Add(dr);
                index++;
            }

            sr.Close();

            return ds;
        }


        /// <summary>
        /// Gets the content of the CSV file as datatable for preview
        /// </summary>
        /// <param name="source">CSV data source</param>
        public static DataTable GetPreview(BaseDataSource source)
        {
            var csvSource = GetSpecificDataSource<CSVDataSource>(source);

            if (csvSource != null)
            {
                var dt = new DataTable();
                var index = 0;
                string line;
                var sr = csvSource.GetStreamReader();
                // The preview starts at the first line, header rows included, and ignores StartRow
                // and StartColumn. It reads at most PREVIEW_SIZE lines.
                while (((line = sr.ReadLine()) != null) && (index < SourceDataSettings.PREVIEW_SIZE))
                {
                    var columns = SplitCSVLine(line, csvSource.Settings.CSVSeparator);
                    
                    // Columns grow to the widest line seen so far. Cells past the end of a shorter
                    // line stay empty.
                    for (var i = dt.Columns.Count; i < columns.Count; i++)
                    {
                        dt.Columns.Add(DataExportHelper.CreateColumnName(i + 1));
                    }

                    var dr = dt.NewRow();
                    var j = 0;
                    foreach (var column in columns)
                    {
                        dr[j++] = column;
                    }

                    dt.Rows.Add(dr);
                    index++;
                }

                sr.Close();

                return dt;
            }

            return null;
        }


        /// <summary>
        /// Guesses the CSV separator from the first line of the text
        /// </summary>
        /// <param name="source">CSV data source</param>
        public static string GetCSVSeparator(BaseDataSource source)
        {
            var csvSource = GetSpecificDataSource<CSVDataSource>(source);

            if (csvSource != null)
            {
                var sr = csvSource.GetStreamReader();
                if (sr != null)
                {
                    var firstLine = sr.ReadLine();
                    sr.Close();

                    if (!string.IsNullOrEmpty(firstLine))
                    {
                        // When the line starts with a quoted part, a separator right after its
                        // last quote wins. Otherwise any semicolon in the line wins over a comma:
                        // "a,b;c" gives ";" and "a,b" gives ",".
                        var match = Regex.Match(firstLine, "^(?:\".*\"|[^;]*|[^,]*)(?<separator>[;,])");
                        if (match.Success)
                        {
                            var separatorGroup = match.Groups["separator"];
                            if (separatorGroup.Success)
                            {
                                return separatorGroup.Value;
                            }
                        }
                    }
                }
            }

            // Comma is the fallback when the file cannot be read, the first line is empty, or the
            // line has neither separator.
            return ",";
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Splits one CSV text line to a collection of string values
        /// </summary>
        /// <param name="line">CSV line</param>
        /// <param name="separators">CSV separators</param>
        /// <returns>Collection of CSV values</returns>
        private static List<string> SplitCSVLine(string line, char[] separators)
        {
            var result = new List<string>();
            var firstChar = true;
            var isQuoted = false;
            var column = "";

            // A quote opens a quoted field only as the first character of a field. After that, a
            // doubled quote adds one quote and a single quote closes the field. For example,
            // "a,""b""",c splits into a,"b" and c.
            for (var i = 0; i < line.Length; i++)
            {
                // Check for quoted column
                if (line[i] == '"')
                {
                    if (firstChar)
                    {
                        isQuoted = true;
                    }
                    else if ((i < line.Length - 1) && (line[i + 1] == '"'))
                    {
                        column += "\"";
                        i++;
                    }
                    else if (isQuoted)
                    {
                        isQuoted = false;
                    }
                    // A lone quote inside an unquoted field adds nothing to the value.
                    firstChar = false;
                }

                // Check for separator
                else if (!isQuoted && separators.Contains(line[i]))
                {
                    result.Add(column);
                    column = "";
                    firstChar = true;
                }
                else
                {
                    column += line[i];
                    firstChar = false;
                }
            }
            // The last field is always added, so an empty line gives one empty value and a
            // trailing separator gives a trailing empty value.
            result.Add(column);

            return result;
        }

        #endregion
    }
}
