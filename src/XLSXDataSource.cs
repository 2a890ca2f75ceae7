using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

using CMS.Helpers;
using CMS.Base;
using CMS.ImportExport;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace ImportToolkit
{
    /// <summary>
    /// XLSX Data source.
    /// </summary>
    public class XLSXDataSource : FileDataSource
    {
        /// <summary>
        /// Caps the number of columns one table gets, so every column index used in the table stays
        /// below this value.
        /// </summary>
        private const int COLUMN_LIMIT = 65535;
        
        /// <summary>
        /// Constructor which defines the settings object
        /// </summary>
        public XLSXDataSource(SourceDataSettings settings)
            : base(settings)
        {
        }


        /// <summary>
        /// Gets the source data.
        /// </summary>
        /// <param name="tableName">Table name to set for the result data table</param>
        /// <param name="startRecord">Start record index</param>
        /// <param name="maxRecords">Maximum number of records to fetch</param>
        public override DataSet GetSourceData(string tableName, int startRecord, int maxRecords)
        {
            // Settings.StartRow is added to startRecord inside LoadTable, so startRecord counts
            // from the configured first row, not from the top of the sheet.
            DataTable dt = LoadSheet(Settings.XLSXSheetName, false, startRecord, maxRecords);
            dt.TableName = tableName;

            return new DataSet
            {
                Tables =
                {
                    dt
                }
            };            
        }


        /// <summary>
        /// Gets sheet names from the given data source
        /// </summary>
        /// <param name="source">XLSX source</param>
        public static List<string> GetSheetNames(BaseDataSource source)
        {
            // Returns null when the source is not XLSX, and an empty list when the workbook has no
            // sheets.
            var xlsxSource = BaseDataSource.GetSpecificDataSource<XLSXDataSource>(source);
            if (xlsxSource != null)
            {
                List<string> sheetNames = new List<string>();

                using (var doc = SpreadsheetDocument.Open(xlsxSource.GetStreamReader().BaseStream, false))
                {
                    foreach (Sheet sheet in doc.WorkbookPart.Workbook.Sheets)
                    {
                        sheetNames.Add(sheet.Name.Value);
                    }
                }

                return sheetNames;
            }

            return null;
        }


        /// <summary>
        /// Gets data preview for the selected sheet of XLSX data source.
        /// </summary>
        /// <param name="source">XLSX source</param>
        /// <param name="sheetName">Sheet name</param>
        /// <returns></returns>
        public static DataTable GetPreview(BaseDataSource source, string sheetName)
        {
            var xlsxSource = BaseDataSource.GetSpecificDataSource<XLSXDataSource>(source);
            if (xlsxSource != null)
            {
                return xlsxSource.LoadSheet(sheetName, true, 0, SourceDataSettings.PREVIEW_SIZE);
            }

            // Not XLSX data source
            return null;
        }


        /// <summary>
        /// Loads spreadsheet.
        /// </summary>
        /// <param name="sheetName">Sheet from which should be load data</param>
        /// <param name="preview">True if is showing preview</param>
        /// <param name="startRecord">Start record</param>
        /// <param name="maxRecords">Maximal number of records</param>
        private DataTable LoadSheet(string sheetName, bool preview, int startRecord, int maxRecords)
        {
            using (var doc = SpreadsheetDocument.Open(GetStreamReader().BaseStream, false))
            {
                var wbPart = doc.WorkbookPart;
                var sstpart = wbPart.GetPartsOfType<SharedStringTablePart>().FirstOrDefault();

                WorksheetPart worksheetPart = null;

                // Single throws when no sheet has this name or more than one does. Without a name,
                // the first worksheet part of the package is used.
                if (!String.IsNullOrEmpty(sheetName))
                {
                    // Set the worksheetPart
                    var sheet = wbPart.Workbook.Descendants<Sheet>().Single(s => s.Name == sheetName);
                    worksheetPart = (WorksheetPart)wbPart.GetPartById(sheet.Id);
                }
                else
                {
                    worksheetPart = wbPart.WorksheetParts.FirstOrDefault();
                }

                // Without the dimension element, the cell of the last column gives the area
                var area = worksheetPart.Worksheet.SheetDimension?.Reference.Value
                    ?? worksheetPart.Worksheet.Descendants<Cell>()
                        .Select(c => c.CellReference.Value)
                        .OrderBy(r => DataExportHelper.GetColumnNumber(DataExportHelper.GetColumnName(r)))
                        .LastOrDefault()
                    ?? "A1";
                int maxCol = 0;

                if ((area != "A1") && area.Contains(":"))
                {
                    // The column of the range's right end counts from A, whatever the range starts
                    // with. For "B2:F20", maxCol is 6.
                    maxCol = DataExportHelper.GetColumnNumber(DataExportHelper.GetColumnName(area.Split(':')[1]));
                }
                else
                {
                    // With a single reference such as "C5", that cell's column gives maxCol 3.
                    // With no cells at all, "A1" gives 1.
                    maxCol = DataExportHelper.GetColumnNumber(DataExportHelper.GetColumnName(area));
                }

                return LoadTable(preview, worksheetPart, sstpart, startRecord, maxCol, maxRecords);
            }
        }


        /// <summary>
        /// Prepares preview datatable.
        /// </summary>
        /// <param name="maxCol">Maximal column</param>
        private DataTable PreparePreviewTable(int maxCol)
        {
            DataTable dt = new DataTable();

            // Column names follow sheet columns one to one from A, so a cell's column number minus
            // 1 is its index here.
            for (int i = 0; i < Math.Min(maxCol, COLUMN_LIMIT); i++)
            {
                dt.Columns.Add(DataExportHelper.CreateColumnName(i + 1));
            }

            return dt;
        }

        /// <summary>
        /// Prepares table for exporting from XLSX. 
        /// </summary>
        /// <param name="maxCol">Maximal column</param>
        private DataTable PrepareTable(int maxCol, out bool loadHeader)
        {
            DataTable dt = new DataTable();

            loadHeader = false;

            // Names stored on Settings are reused by later batches, so the header row is read only
            // on the first call. After that, the names come from Settings.
            if (Settings.ColumnNames == null)
            {
                Settings.ColumnNames = new List<string>();

                // Covers columns StartColumn..maxCol, with at most COLUMN_LIMIT of them. With
                // StartColumn 3 and maxCol 10, that gives 8 placeholder columns, which
                // ProcessHeader renames from the header row.
                for (int i = Settings.StartColumn; i <= Math.Min(maxCol, COLUMN_LIMIT + Settings.StartColumn - 1); i++)
                {
                    string columnName = EnsureUniqueColumnName(dt, null);
                    dt.Columns.Add(columnName);
                    Settings.ColumnNames.Add(columnName);
                }

                loadHeader = true;
            }
            else
            {
                foreach (var columnName in Settings.ColumnNames)
                {
                    // A name listed twice gets only one column.
                    if (!dt.Columns.Contains(columnName))
                    {
                        dt.Columns.Add(columnName);
                    }
                }
            }

            return dt;
        }

        private DataTable LoadTable(bool preview, WorksheetPart worksheetPart, SharedStringTablePart sharedStringPart, int startRecord, int maxCol, int maxRecords)
        {
            DataTable dt = null;
            bool loadHeader = false;

            if (preview)
            {
                dt = PreparePreviewTable(maxCol);
            }
            else
            {
                dt = PrepareTable(maxCol, out loadHeader);
            }

            // Sheet rows are 1-based. With StartRow 1 and startRecord 0, row 1 is at start and
            // only rows 2..1+maxRecords are loaded as data, so exactly maxRecords rows at most.
            long start = startRecord + (preview ? 0 : Settings.StartRow);
            long end = start + maxRecords;

            OpenXmlReader reader = OpenXmlReader.Create(worksheetPart.Worksheet.ChildElements.OfType<SheetData>().First());

            while (reader.Read())
            {
                if (reader.ElementType == typeof(Row))
                {
                    Row row = (Row)reader.LoadCurrentElement();

                    if (row != null)
                    {
                        // Rows in SheetData are in ascending order, so nothing past this one can
                        // fall in range.
                        if (row.RowIndex > end)
                        {
                            break;
                        }

                        if (preview)
                        {
                            // Keep the sheet's row positions, a blank row for each row that the sheet omits
                            while (dt.Rows.Count < row.RowIndex - 1)
                            {
                                dt.Rows.Add(dt.NewRow());
                            }

                            ProcessPreviewRow(dt, sharedStringPart, row);
                        }
                        else if (loadHeader && (row.RowIndex == start))
                        {
                            ProcessHeader(dt, sharedStringPart, row);
                        }
                        else if (row.RowIndex > start)
                        {
                            ProcessRow(dt, sharedStringPart, row);
                        }
                    }
                }
            }

            reader.Close();

            return dt;
        }


        /// <summary>
        /// Process row in preview mode.
        /// </summary>
        /// <param name="dt">Datatable</param>
        /// <param name="sharedStringPart">Shared string part</param>
        /// <param name="row">Row</param>
        private void ProcessPreviewRow(DataTable dt, SharedStringTablePart sharedStringPart, Row row)
        {
            DataRow dr = dt.NewRow();

            foreach (Cell cell in row.Elements<Cell>())
            {
                // Column numbers are 1-based, so column A goes to table index 0.
                int index = DataExportHelper.GetColumnNumber(DataExportHelper.GetColumnName(cell.CellReference));

                // Limit preview to maximum of 64K columns
                if (index > COLUMN_LIMIT)
                {
                    // Cells within a row are in column order, so every later cell is beyond the
                    // limit too.
                    break;
                }

                string val = GetCellValue(sharedStringPart, cell);
                dr[index - 1] = val;
            }

            dt.Rows.Add(dr);
        }
        

        /// <summary>
        /// Gets the header.
        /// </summary>
        private void ProcessHeader(DataTable dt, SharedStringTablePart sharedStringPart, Row row)
        {
            foreach (Cell cell in row.Elements<Cell>())
            {
                int index = DataExportHelper.GetColumnNumber(DataExportHelper.GetColumnName(cell.CellReference));

                // Load up to maximum of 64K columns
                if (index >= COLUMN_LIMIT + Settings.StartColumn)
                {
                    break;
                }

                if (index >= Settings.StartColumn)
                {
                    string val = GetCellValue(sharedStringPart, cell);
                    val = EnsureUniqueColumnName(dt, val);

                    // Sheet column E (5) with StartColumn 3 goes to table column 2. The name is
                    // written to Settings.ColumnNames at the same position, so later batches see
                    // it.
                    dt.Columns[index - Settings.StartColumn].ColumnName = val;
                    Settings.ColumnNames[index - Settings.StartColumn] = val;
                }
            }
        }


        /// <summary>
        /// Process rows.
        /// </summary>
        /// <param name="dt">Datatable</param>
        /// <param name="sharedStringPart">Shared string part</param>
        /// <param name="row">Workbook row</param>
        private void ProcessRow(DataTable dt, SharedStringTablePart sharedStringPart, Row row)
        {
            DataRow dr = dt.NewRow();

            foreach (Cell cell in row.Elements<Cell>())
            {
                int index = DataExportHelper.GetColumnNumber(DataExportHelper.GetColumnName(cell.CellReference));

                // Load up to maximum of 64K columns
                if (index >= COLUMN_LIMIT + Settings.StartColumn)
                {
                    break;
                }

                if (index >= Settings.StartColumn)
                {
                    string val = GetCellValue(sharedStringPart, cell);

                    // Ignore all fields not matching initial header columns
                    if (dr.Table.Columns.Count > (index - Settings.StartColumn))
                    {
                        dr[index - Settings.StartColumn] = val;
                    }
                }
            }

            dt.Rows.Add(dr);
        }
        
        /// <summary>
        /// Returns [row, column] integer array with first non-empty position in the sheet
        /// </summary>
        public static int[] GetOffset(DataTable dt)
        {
            if (!DataHelper.DataSourceIsEmpty(dt))
            {
                // A cell at row r and column c lies on diagonal r + c. The largest needed is rows
                // + columns - 2, so this bound covers every cell.
                int diagonal = Math.Max(dt.Rows.Count, dt.Columns.Count) * 2;

                for (int i = 0; i < diagonal; i++)
                {
                    for (int j = 0; j < i + 1; j++)
                    {
                        // Diagonals are scanned from the top-left, and each one from the leftmost
                        // column. If cells [2,0] are empty and [1,1] is not, the result is [2, 2],
                        // 1-based.
                        if ((i - j < dt.Rows.Count) && (j < dt.Columns.Count) && (ValidationHelper.GetString(dt.Rows[i - j][j], "") != ""))
                        {
                            return new int[] { i - j + 1, j + 1 };
                        }
                    }
                }
            }

            // An empty table, or one with no non-empty cell, gives [1, 1].
            return new int[] { 1, 1 };
        }

        /// <summary>
        /// Gets the value of the specified cell in its string/inline string representation.
        /// </summary>
        /// <param name="sharedStringPart">Shared string part</param>
        /// <param name="cell">Cell</param>
        private static string GetCellValue(SharedStringTablePart sharedStringPart, Cell cell)
        {
            // Numbers (dates included), booleans and cached formula results come back as their
            // stored text, not as Excel displays them.
            string value = cell.CellValue?.Text ?? "";

            if (cell.DataType != null)
            {
                switch (cell.DataType.Value)
                {
                    case CellValues.SharedString:
                        // For shared strings, look up the value in the shared strings table.
                        if (sharedStringPart != null)
                        {
                            var items = sharedStringPart.SharedStringTable.Elements<SharedStringItem>();
                            
                            int index = int.Parse(cell.CellValue.Text);

                            // ElementAt walks the items from the start on each call.
                            value = items.ElementAt(index).InnerText;
                        }
                        break;

                    case CellValues.InlineString:
                        if (cell.InlineString != null)
                        {
                            value = cell.InlineString.InnerText;
                        }
                        break;
                }
            }
            
            return value;
        }
    }
}
