/*
 * Tests the dialog that shows an import error for one data row. The helper hooks the form's Shown
 * event so that, once the modal dialog is up, it can edit the grid's data and click a button, and
 * it returns the dialog result. One test checks that Retry writes the edit back into the passed
 * row and shows the error text. The other checks that Ignore all leaves a row that is not in a
 * table unchanged and sets the import's IgnoreAll flag.
 */
using System.Data;
using System.Windows.Forms;

using Xunit;

namespace ImportToolkit.Tests
{
    /// <summary>
    /// The error dialog of the import.
    /// </summary>
    public class FormEditDataTests
    {
        /// <summary>
        /// Shows the dialog for the row and clicks the given button once it is shown, after the edit.
        /// </summary>
        private static DialogResult ShowAndClick(FormEditData form, DataRow row, string buttonName, string newName)
        {
            // The handler is attached before ShowDialog because ShowDialog blocks until the click
            // closes the dialog, and Shown fires only once the modal loop runs.
            form.Shown += (sender, e) =>
            {
                // A null newName skips the edit, so the button acts on the values as loaded.
                if (newName != null)
                {
                    // The edit goes into row 0 of the DataTable bound to the grid, not into the
                    // grid cells.
                    var grid = TestHelper.Find<DataGridView>(form, "gridData");
                    ((DataTable)grid.DataSource).Rows[0]["Name"] = newName;
                }
                TestHelper.Find<Button>(form, buttonName).PerformClick();
            };

            return form.ShowDialog("Value is too long.", row);
        }


        [Fact]
        public void Retry_writes_the_edited_values_back_to_the_row()
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            var row = table.Rows.Add("Old name");

            using (var form = new FormEditData { Import = new ImportToolkitHelper() })
            {
                Assert.Equal(DialogResult.Retry, ShowAndClick(form, row, "btnRetry", "New name"));
                Assert.Equal("Value is too long.", TestHelper.Find<TextBox>(form, "txtError").Text);
            }

            Assert.Equal("New name", row["Name"]);
        }


        [Fact]
        public void Ignore_all_keeps_a_new_row_and_sets_the_import_to_ignore_all_errors()
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            // NewRow creates a row that is never added to the table, so the dialog works on a
            // detached row.
            var row = table.NewRow();
            row["Name"] = "New row";
            var import = new ImportToolkitHelper();

            using (var form = new FormEditData { Import = import })
            {
                Assert.Equal(DialogResult.Ignore, ShowAndClick(form, row, "btnIgnoreall", "Changed"));
            }

            // The flag is read from the same helper instance that was assigned to Import.
            Assert.True(import.IgnoreAll);
            Assert.Equal("New row", row["Name"]);
        }
    }
}
