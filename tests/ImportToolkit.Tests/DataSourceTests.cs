/*
 * Tests the CSV, XML and XLSX data sources on small inputs, from a local path or an http URL,
 * through GetSourceData paging and the static helpers for previews, sheet names, tables,
 * separators and offsets. Each test builds its own SourceDataSettings, so no state is shared
 * between tests. The last test stands up a one-request HttpListener on a free loopback port.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

using Xunit;

namespace ImportToolkit.Tests
{
    /// <summary>
    /// The CSV, XML and XLSX sources, read from a path or an http URL.
    /// </summary>
    public class DataSourceTests
    {
        /// <summary>
        /// The header repeats "Name" and has an empty column. The first data row has a quoted comma
        /// and doubled quotes. With the header there are three lines, which is the row count the
        /// preview test expects.
        /// </summary>
        private const string CSV = "Name,Name,,City\n\"Smith, John\",\"He said \"\"hi\"\"\",x,Paris\nAnn,B,y,Oslo\n";

        /// <summary>
        /// Three item records; the first has an attribute, a nested element and a CDATA section
        /// holding markup and an ampersand. GetTables is expected to find only "item".
        /// </summary>
        private const string XML = "<?xml version=\"1.0\"?>\n<root>\n"
            + "  <item id=\"1\"><name>Ann</name><note><![CDATA[<b>bold</b> & more]]></note></item>\n"
            + "  <item id=\"2\"><name>Bob</name></item>\n"
            + "  <item id=\"3\"><name>Cid</name></item>\n</root>\n";


        /// <summary>
        /// Only the source and a comma separator are set; tests that need StartRow, StartColumn,
        /// TableName or another separator override them.
        /// </summary>
        private static SourceDataSettings Settings(string file)
        {
            return new SourceDataSettings { SourceFile = file, CSVSeparator = new[] { ',' } };
        }


        [Fact]
        public void CSV_rows_get_unique_header_names_and_quoted_values()
        {
            // Offset 0 and count 10 take every data row into the table named "Data".
            var dt = new CSVDataSource(Settings(TestHelper.WriteFile(".csv", CSV))).GetSourceData("Data", 0, 10).Tables["Data"];

            // The second "Name" gets the suffix 1, and the empty header becomes "Column1".
            Assert.Equal(new[] { "Name", "Name1", "Column1", "City" }, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(2, dt.Rows.Count);
            // The outer quotes are removed and each doubled quote becomes one.
            Assert.Equal(new object[] { "Smith, John", "He said \"hi\"", "x", "Paris" }, dt.Rows[0].ItemArray);

            // Names that differ only by the characters a code name replaces stay unique
            var codeNames = new CSVDataSource(Settings(TestHelper.WriteFile(".csv", "First_Name,First Name\nAnn,B\n"))).GetSourceData("Data", 0, 10).Tables["Data"];
            // "First Name" turns into "First_Name" as a code name, which clashes with the first
            // header, so it also gets the suffix 1.
            Assert.Equal(new[] { "First_Name", "First_Name1" }, codeNames.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        }


        [Fact]
        public void CSV_start_row_and_column_and_paging()
        {
            // The title line sits above the header, so the header is row 2, and StartColumn 2
            // drops the id column.
            var settings = Settings(TestHelper.WriteFile(".csv", "title\nid;Name;City\n1;Ann;Oslo\n2;Bob;Rome\n3;Cid;Kyiv\n"));
            settings.CSVSeparator = new[] { ';' };
            settings.StartRow = 2;
            settings.StartColumn = 2;
            var source = new CSVDataSource(settings);

            // Offset 1 and count 1 skip Ann and return only Bob.
            var first = source.GetSourceData("Data", 1, 1).Tables[0];
            Assert.Equal(new[] { "Name", "City" }, first.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "Bob", "Rome" }, first.Rows.Cast<DataRow>().Single().ItemArray);

            // The next page knows the header from the column names
            var next = source.GetSourceData("Data", 2, 5).Tables[0];
            // Offset 2 with count 5 leaves only Cid, the third data row.
            Assert.Equal(new object[] { "Cid", "Kyiv" }, next.Rows.Cast<DataRow>().Single().ItemArray);

            // A file that ends before the header row gives no data
            settings = Settings(TestHelper.WriteFile(".csv", "title\n"));
            settings.StartRow = 2;
            // The header row is missing, so the table has no columns at all.
            Assert.Empty(new CSVDataSource(settings).GetSourceData("Data", 0, 10).Tables[0].Columns);
        }


        [Fact]
        public void CSV_preview_shows_the_raw_rows()
        {
            var dt = CSVDataSource.GetPreview(new CSVDataSource(Settings(TestHelper.WriteFile(".csv", CSV))));

            // Preview columns get spreadsheet letters, and the header line is kept as an ordinary
            // row, so row 0 column D is "City".
            Assert.Equal(new[] { "A", "B", "C", "D" }, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(3, dt.Rows.Count);
            Assert.Equal("City", dt.Rows[0]["D"]);
        }


        /// <summary>
        /// The data line "1;2,3" is the same in both cases; only the first line changes.
        /// "Name;City,Country;Code" has two semicolons and one comma, so ";" is expected.
        /// </summary>
        [Theory]
        [InlineData("Name;City,Country;Code", ";")]
        [InlineData("Name,City,Country", ",")]
        public void CSV_separator_is_guessed_from_the_first_line(string firstLine, string separator)
        {
            Assert.Equal(separator, CSVDataSource.GetCSVSeparator(new CSVDataSource(Settings(TestHelper.WriteFile(".csv", firstLine + "\n1;2,3\n")))));
        }


        [Fact]
        public void XML_records_with_attributes_elements_CDATA_and_paging()
        {
            var settings = Settings(TestHelper.WriteFile(".xml", XML));
            settings.TableName = "item";
            var source = new XMLDataSource(settings);

            var dt = source.GetSourceData("Data", 0, 10).Tables[0];
            Assert.Equal(3, dt.Rows.Count);
            Assert.Equal("1", dt.Rows[0]["id"]);
            Assert.Equal("Ann", dt.Rows[0]["name"]);
            // The CDATA content comes back as plain text, not escaped.
            Assert.Equal("<b>bold</b> & more", dt.Rows[0]["note"]);

            var page = source.GetSourceData("Data", 1, 1).Tables[0];
            Assert.Equal("Bob", page.Rows.Cast<DataRow>().Single()["name"]);
            // A count of 0 returns no rows.
            Assert.Empty(source.GetSourceData("Data", 0, 0).Tables[0].Rows);

            // Records as empty elements hold their data in the attributes
            settings = Settings(TestHelper.WriteFile(".xml", "<root><item id=\"1\"/><item id=\"2\"/></root>"));
            settings.TableName = "item";
            var attributes = new XMLDataSource(settings).GetSourceData("Data", 0, 10).Tables[0];
            Assert.Equal(new[] { "id" }, attributes.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "1", "2" }, attributes.Rows.Cast<DataRow>().Select(r => r["id"]));

            // A record name that is not in the file gives an empty table.
            settings.TableName = "missing";
            Assert.Empty(new XMLDataSource(settings).GetSourceData("Data", 0, 10).Tables[0].Rows);
        }


        [Fact]
        public void XML_tables_and_preview()
        {
            Assert.Equal(new[] { "item" }, XMLDataSource.GetTables(new XMLDataSource(Settings(TestHelper.WriteFile(".xml", XML)))));

            // 5000 records make a long document. The preview is expected to be indented with tabs,
            // cut short and to end with "...".
            var longXml = "<root>" + string.Concat(Enumerable.Repeat("<item><name>Ann</name></item>", 5000)) + "</root>";
            var preview = XMLDataSource.GetPreview(new XMLDataSource(Settings(TestHelper.WriteFile(".xml", longXml))));

            Assert.StartsWith("<root>", preview);
            Assert.Contains("\t<item>", preview);
            Assert.EndsWith("...", preview);
        }


        [Fact]
        public void XLSX_rows_under_the_header_with_start_column_and_paging()
        {
            var settings = Settings(TestHelper.WriteWorkbook(2, 2));
            settings.XLSXSheetName = "Data";
            settings.StartRow = 2;
            settings.StartColumn = 2;
            var source = new XLSXDataSource(settings);

            // StartRow 2 and StartColumn 2 put the header at Item and Qty, so the first page holds
            // one row.
            var first = source.GetSourceData("Data", 0, 1).Tables["Data"];
            Assert.Equal(new[] { "Item", "Qty" }, first.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // Numeric cells come back as strings, "10" rather than 10.
            Assert.Equal(new object[] { "Pen", "10" }, first.Rows.Cast<DataRow>().Single().ItemArray);

            var next = source.GetSourceData("Data", 1, 1).Tables["Data"];
            Assert.Equal(new object[] { "Ink", "42" }, next.Rows.Cast<DataRow>().Single().ItemArray);
        }


        [Fact]
        public void XLSX_sheet_names_preview_and_offset()
        {
            // The table starts at B3, the sheet omits rows 1 and 2
            var source = new XLSXDataSource(Settings(TestHelper.WriteWorkbook(3, 2)));

            Assert.Equal(new[] { "Data", "Other" }, XLSXDataSource.GetSheetNames(source));

            // The header is in the third preview row (index 2) under column B, which matches a
            // table at B3.
            var preview = XLSXDataSource.GetPreview(source, "Data");
            Assert.Equal(new[] { "A", "B", "C" }, preview.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal("Item", preview.Rows[2]["B"]);
            // The offset is row 3, column 2, which is B3 given as numbers.
            Assert.Equal(new[] { 3, 2 }, XLSXDataSource.GetOffset(preview));

            // The sheet "Other" has no dimension element, its cells give the columns
            Assert.Equal(new[] { "A", "B", "C" }, XLSXDataSource.GetPreview(source, "Other").Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        }


        [Fact]
        public void Missing_file_reports_its_error_to_the_preview()
        {
            var import = new ImportToolkitHelper();
            import.SourceSettings.SourceFile = Path.Combine(Path.GetTempPath(), "missing", "data.csv");
            import.SourceSettings.CSVSeparator = new[] { ',' };
            import.DataSource = new CSVDataSource(import.SourceSettings);

            // The missing file makes LoadPreview return false. Its message names the file and is
            // also the message of the helper.
            Assert.False(import.LoadPreview());
            Assert.Contains("data.csv", import.SourceSettings.ErrorMessage);
            Assert.Equal(import.SourceSettings.ErrorMessage, import.ErrorMessage);
        }


        [Fact]
        public void File_source_reads_an_http_URL()
        {
            var port = FreePort();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                // Answers a single request with the CSV text and closes the response.
                Task.Run(() =>
                {
                    var context = listener.GetContext();
                    var body = Encoding.UTF8.GetBytes(CSV);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });

                // The URL goes in SourceFile just like a path.
                var dt = new CSVDataSource(Settings("http://127.0.0.1:" + port + "/data.csv")).GetSourceData("Data", 0, 10).Tables[0];

                Assert.Equal(2, dt.Rows.Count);
                // Paris and Oslo rows come through, which shows the header and the quoted values
                // were parsed the same as from a file.
                Assert.Equal("Oslo", dt.Rows[1]["City"]);
            }
        }


        private static int FreePort()
        {
            // Port 0 lets the system choose a free port. The listener is stopped again so
            // HttpListener can bind the port.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            var port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();

            return port;
        }
    }
}
