using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Control = System.Windows.Forms.Control;

using CMS.ImportExport;

using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

using Xunit;

// Windows Forms and the Kentico stand-in's web project are shared by the tests
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ImportToolkit.Tests
{
    /// <summary>
    /// Helpers of the tests: temporary files and the wizard's controls.
    /// </summary>
    internal static class TestHelper
    {
        /// <summary>
        /// Folder of the sample web project (stubs/WebProject).
        /// </summary>
        public static string WebProjectPath
        {
            get
            {
                // Walks up from the output folder to the first folder that contains stubs. If no
                // such folder exists, Parent becomes null at the root and the next test of the
                // loop throws.
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
                {
                    dir = dir.Parent;
                }

                return Path.Combine(dir.FullName, "stubs", "WebProject");
            }
        }


        /// <summary>
        /// Writes the text to a new temporary file with the given extension and returns its path.
        /// </summary>
        public static string WriteFile(string extension, string text)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            File.WriteAllText(path, text);

            return path;
        }


        /// <summary>
        /// Writes a workbook with the sheet "Data" (the header Item, Qty, an inline string, and the rows Pen, 10 and Ink, 42 from the given
        /// 1-based row and column on, the rows above omitted) and the sheet "Other" (cells at A1 and C2, no dimension element), and returns its path.
        /// </summary>
        public static string WriteWorkbook(int firstRow, int firstColumn)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            using (var doc = SpreadsheetDocument.Create(path, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                var workbookPart = doc.AddWorkbookPart();
                workbookPart.Workbook = new Workbook(new Sheets());
                var strings = workbookPart.AddNewPart<SharedStringTablePart>();
                strings.SharedStringTable = new SharedStringTable();

                // Row and column are 0-based offsets from the first cell. With firstRow 2 and
                // firstColumn 2, reference(0, 0) is "B2" and reference(2, 1) is "C4".
                Func<int, int, string> reference = (row, column) => DataExportHelper.CreateColumnName(firstColumn + column) + (firstRow + row);
                Func<int, int, string, Cell> text = (row, column, value) =>
                {
                    strings.SharedStringTable.AppendChild(new SharedStringItem(new Text(value)));
                    // The cell points at the item just appended by its index (count - 1): Item
                    // gets 0, Pen 1, Ink 2.
                    return new Cell { CellReference = reference(row, column), DataType = CellValues.SharedString, CellValue = new CellValue((strings.SharedStringTable.Count() - 1).ToString()) };
                };

                // Qty is an inline string rather than a shared one. The numbers carry no data
                // type, so they are plain number cells.
                AddSheet(workbookPart, "Data", reference(0, 0) + ":" + reference(2, 1),
                    new Row(text(0, 0, "Item"), new Cell { CellReference = reference(0, 1), DataType = CellValues.InlineString, InlineString = new InlineString(new Text("Qty")) }) { RowIndex = (uint)firstRow },
                    new Row(text(1, 0, "Pen"), new Cell { CellReference = reference(1, 1), CellValue = new CellValue("10") }) { RowIndex = (uint)firstRow + 1 },
                    new Row(text(2, 0, "Ink"), new Cell { CellReference = reference(2, 1), CellValue = new CellValue("42") }) { RowIndex = (uint)firstRow + 2 });
                // With no dimension, only the cell references A1 and C2 can tell that the sheet
                // spans the columns A to C.
                AddSheet(workbookPart, "Other", null, new Row(new Cell { CellReference = "A1", CellValue = new CellValue("1") }) { RowIndex = 1 },
                    new Row(new Cell { CellReference = "C2", CellValue = new CellValue("2") }) { RowIndex = 2 });
            }

            return path;
        }


        private static void AddSheet(WorkbookPart workbookPart, string name, string dimension, params Row[] rows)
        {
            var sheetPart = workbookPart.AddNewPart<WorksheetPart>();
            sheetPart.Worksheet = new Worksheet(new SheetData(rows));
            if (dimension != null)
            {
                // The dimension element must come before sheetData in a worksheet, hence the
                // insert at position 0.
                sheetPart.Worksheet.InsertAt(new SheetDimension { Reference = dimension }, 0);
            }

            var sheets = workbookPart.Workbook.Sheets;
            // SheetId counts from 1 in the order of adding. The relationship id links the sheet
            // entry to its part.
            sheets.AppendChild(new Sheet { Id = workbookPart.GetIdOfPart(sheetPart), SheetId = (uint)sheets.Count() + 1, Name = name });
        }


        /// <summary>
        /// Creates and shows the main form as Program does.
        /// </summary>
        public static FormMain StartWizard()
        {
            // With a Windows Forms context, work posted to the context runs on this thread
            // whenever WaitFor or DoEvents pumps the messages.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var form = new FormMain();
            form.Show();

            return form;
        }


        /// <summary>
        /// Returns the control of the given name within the parent.
        /// </summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Nested controls are searched too. Single throws when the name is missing or occurs
            // more than once.
            return (T)parent.Controls.Find(name, true).Single();
        }


        /// <summary>
        /// Clicks the Next button of the wizard.
        /// </summary>
        public static void Next(FormMain form)
        {
            Find<Button>(form, "btnNext").PerformClick();
        }


        /// <summary>
        /// Selects the item of the given value in the combo of the given name.
        /// </summary>
        public static void Select(Control parent, string comboName, string value)
        {
            // The value is passed as the assertion message, so a failure names the item that was
            // not found.
            Assert.True(ToolkitFormHelper.SelectValue(Find<ComboBox>(parent, comboName), value), value);
        }


        /// <summary>
        /// Returns the texts of the items of the combo of the given name.
        /// </summary>
        public static string[] Texts(Control parent, string comboName)
        {
            return Find<ComboBox>(parent, comboName).Items.Cast<ListItem>().Select(i => i.Text).ToArray();
        }


        /// <summary>
        /// Runs the action, checks that it shows a message box and closes it; returns the action's result.
        /// </summary>
        public static T CloseMessageBox<T>(Func<T> action)
        {
            var shown = false;
            // A Forms timer ticks on this thread while the modal loop pumps messages. Every 100 ms
            // it closes every modal form it finds.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        shown = true;
                        box.Close();
                    }
                };
                timer.Start();
                var result = action();

                // Fails if the action returned without any modal form having been seen.
                Assert.True(shown);
                return result;
            }
        }


        /// <summary>
        /// Processes the window messages until the condition holds (at most 20 seconds).
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            // After 20 seconds the loop ends without failing, so the caller has to assert the
            // condition itself.
            var end = DateTime.Now.AddSeconds(20);
            while (!condition() && (DateTime.Now < end))
            {
                // DoEvents lets timers, posted callbacks and painting run on this thread between
                // the checks.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
