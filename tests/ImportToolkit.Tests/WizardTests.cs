/*
 * Drives the import wizard end to end through FormMain on the sample web project. Helpers type
 * into text boxes, select combo values by value and click Next. The assertions then check the
 * zero-based CurrentStepIndex and the settings the steps saved into form.Import. Each test builds
 * and disposes its own form. The tests cover the target choices of Step 2, reloading a saved
 * target, CSV, XLSX, XML and SQL Server sources, and the finished step.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Xunit;

namespace ImportToolkit.Tests
{
    /// <summary>
    /// The wizard, through FormMain as Program creates it, on the sample web project.
    /// </summary>
    public class WizardTests
    {
        /// <summary>
        /// Goes through Step 1 with the given or the sample web project to Step 2.
        /// </summary>
        private static StepObjectType OpenObjectTypeStep(FormMain form, string webProjectPath = null)
        {
            // Next saves Step 1 and moves on only if the project loads, so the index check catches
            // a failed load.
            TestHelper.Find<TextBox>(form, "txtWebProject").Text = webProjectPath ?? TestHelper.WebProjectPath;
            TestHelper.Next(form);
            Assert.Equal(1, form.CurrentStepIndex);

            // The step is cast so tests can call SaveSettings and LoadStep on it directly.
            return (StepObjectType)form.Steps[1];
        }


        /// <summary>
        /// Goes from Step 2 through Step 3 with the source file to Step 4.
        /// </summary>
        private static void OpenSourceSettings(FormMain form, string sourceType, string file)
        {
            // The caller must be on index 1; this Next leads to the source step at index 2, where
            // the type is chosen before the file path is entered.
            TestHelper.Next(form);
            TestHelper.Select(form, "drpSourceType", sourceType);
            TestHelper.Find<TextBox>(form, "txtSource").Text = file;
            // Index 3 is the source settings step with its own preview.
            TestHelper.Next(form);
            Assert.Equal(3, form.CurrentStepIndex);
        }


        /// <summary>
        /// Goes from Step 4 to the loaded preview of Step 5 and checks its columns and rows.
        /// </summary>
        private static void AssertPreview(FormMain form, string[] columns, string[] firstColumn)
        {
            // The preview grid may still be empty when Next returns, so WaitFor pumps window
            // messages for up to 20 seconds until the grid has a data source.
            TestHelper.Next(form);
            Assert.Equal(4, form.CurrentStepIndex);

            var grid = TestHelper.Find<DataGridView>(form, "gridPreview");
            TestHelper.WaitFor(() => grid.DataSource != null);

            // Columns are compared by name and rows by their first cell, and an enabled Next
            // button shows the step accepted the data.
            Assert.Equal(columns, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            Assert.Equal(firstColumn, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            Assert.True(TestHelper.Find<Button>(form, "btnNext").Enabled);
        }


        /// <summary>
        /// Each choice in Step 2 is written into form.Import only when Next saves the step and
        /// reaches index 2.
        /// </summary>
        [Fact]
        public void Steps_1_and_2_fill_the_target_of_the_import()
        {
            using (var form = TestHelper.StartWizard())
            {
                var step = OpenObjectTypeStep(form);
                TestHelper.Select(step, "drpType", "documents");
                TestHelper.Select(step, "drpSites", "DancingGoat");
                TestHelper.Select(step, "drpDetailedType", "DancingGoat.Coffee");
                TestHelper.Find<RadioButton>(step, "radUpdateIfExists").Checked = true;
                TestHelper.Next(form);

                Assert.Equal(2, form.CurrentStepIndex);
                Assert.Equal(TestHelper.WebProjectPath, form.Import.WebProjectInfo.WebProjectPath);
                Assert.Equal(TargetTypeEnum.Documents, form.Import.TargetObjectType);
                Assert.Equal("DancingGoat", form.Import.TargetSiteName);
                Assert.Equal("DancingGoat.Coffee", form.Import.TargetClassName);
                Assert.True(form.Import.UpdateIfExists);
            }
        }


        /// <summary>
        /// Each type selected narrows the site and detailed type lists, which are read back as
        /// display texts.
        /// </summary>
        [Fact]
        public void Object_type_step_lists_the_data_of_each_target_type_and_site()
        {
            using (var form = TestHelper.StartWizard())
            {
                var step = OpenObjectTypeStep(form);

                TestHelper.Select(step, "drpType", "documents");
                Assert.Equal(new[] { "Corporate Site", "Dancing Goat" }, TestHelper.Texts(step, "drpSites"));
                TestHelper.Select(step, "drpSites", "DancingGoat");
                Assert.Equal(new[] { "Article", "Coffee", "Page (menu item)" }, TestHelper.Texts(step, "drpDetailedType"));
                // Checking Import as products narrows the Dancing Goat document types to Coffee.
                TestHelper.Find<CheckBox>(step, "chkImportAsProducts").Checked = true;
                Assert.Equal(new[] { "Coffee" }, TestHelper.Texts(step, "drpDetailedType"));

                TestHelper.Select(step, "drpType", "customtableitems");
                // With the site value "" both custom tables are listed, and with DancingGoat only
                // Offices remains.
                TestHelper.Select(step, "drpSites", "");
                Assert.Equal(new[] { "Countries", "Offices" }, TestHelper.Texts(step, "drpDetailedType"));
                TestHelper.Select(step, "drpSites", "DancingGoat");
                Assert.Equal(new[] { "Offices" }, TestHelper.Texts(step, "drpDetailedType"));

                TestHelper.Select(step, "drpType", "bizformitems");
                TestHelper.Select(step, "drpSites", "CorporateSite");
                Assert.Equal(new[] { "Newsletter subscription" }, TestHelper.Texts(step, "drpDetailedType"));

                TestHelper.Select(step, "drpType", "objects");
                var objects = TestHelper.Texts(step, "drpDetailedType");
                Assert.Contains("Role", objects);
                Assert.Contains("objecttype.ecommerce_manufacturer", objects);
                // Choosing M:N relations switches the list to relationship types such as User
                // site.
                TestHelper.Find<RadioButton>(step, "radMNRelations").Checked = true;
                Assert.Contains("User site", TestHelper.Texts(step, "drpDetailedType"));

                // Metafile types start with the "(select later)" entry and leave some object types
                // out.
                TestHelper.Select(step, "drpType", "metafiles");
                var metafileTypes = TestHelper.Texts(step, "drpDetailedType");
                Assert.Equal("(select later)", metafileTypes[0]);
                Assert.Contains("Email template", metafileTypes);
                Assert.Contains("objecttype.newsletter_emailtemplate", metafileTypes);
                Assert.DoesNotContain("objecttype.cms_layout", metafileTypes);
                Assert.DoesNotContain("objecttype.media_library", metafileTypes);

                // Resource strings list cultures instead of sites; en-US is preselected and the
                // site panel is hidden.
                TestHelper.Select(step, "drpType", "resourcestrings");
                Assert.Equal(new[] { "Czech", "English" }, TestHelper.Texts(step, "drpDetailedType"));
                Assert.Equal("en-US", ((ListItem)TestHelper.Find<ComboBox>(step, "drpDetailedType").SelectedItem).Value);
                Assert.False(TestHelper.Find<Panel>(step, "pnlSite").Visible);

                // Attachments hide the Import as panel but still list both sites.
                TestHelper.Select(step, "drpType", "attachments");
                Assert.False(TestHelper.Find<Panel>(step, "pnlImportAs").Visible);
                Assert.Equal(new[] { "Corporate Site", "Dancing Goat" }, TestHelper.Texts(step, "drpSites"));
            }
        }


        [Fact]
        public void Object_type_step_reselects_the_saved_target_from_the_profile()
        {
            // A copy of the sample web project whose Corporate Site has no forms
            var project = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // The schema is read with the data so that the copy written back keeps it; Single
            // makes the test fail unless exactly one form row matches the filter.
            var data = new DataSet();
            data.ReadXml(Path.Combine(TestHelper.WebProjectPath, "App_Data", "CMS.xml"), XmlReadMode.ReadSchema);
            data.Tables["CMS_Form"].Select("FormSiteID = 2").Single().Delete();
            Directory.CreateDirectory(Path.Combine(project, "App_Data"));
            data.WriteXml(Path.Combine(project, "App_Data", "CMS.xml"), XmlWriteMode.WriteSchema);

            using (var form = TestHelper.StartWizard())
            {
                var step = OpenObjectTypeStep(form, project);
                TestHelper.Select(step, "drpType", "bizformitems");
                TestHelper.Select(step, "drpSites", "DancingGoat");
                // A successful save fills both the class name and the form name of the chosen
                // form.
                Assert.True(step.SaveSettings());
                Assert.Equal("BizForm.ContactUs", form.Import.TargetClassName);
                Assert.Equal("ContactUs", form.Import.BizFormName);

                // The form chosen before doesn't let the placeholder of a site without forms pass
                TestHelper.Select(step, "drpSites", "CorporateSite");
                // CloseMessageBox closes the modal box and asserts that one appeared, while
                // SaveSettings reports the failure by returning false.
                Assert.False(TestHelper.CloseMessageBox(() => step.SaveSettings()));

                TestHelper.Select(step, "drpType", "documents");
                // With LoadFromProfile set, LoadStep reselects from the values saved in
                // form.Import rather than keeping the current combos, so bizformitems comes back
                // although documents was selected.
                step.LoadFromProfile = true;
                step.LoadStep();
                Assert.Equal("bizformitems", ((ListItem)TestHelper.Find<ComboBox>(step, "drpType").SelectedItem).Value);
                Assert.Equal("7;ContactUs", ((ListItem)TestHelper.Find<ComboBox>(step, "drpDetailedType").SelectedItem).Value);

                // An object type that is not typical is looked up in all objects, then in the M:N relationships
                form.Import.TargetObjectType = TargetTypeEnum.Objects;
                // The target is set in form.Import directly, with no site, so LoadStep must find
                // cms.usersite itself and check the M:N relations radio button to show it.
                form.Import.TargetSiteName = "";
                form.Import.TargetClassName = "cms.usersite";
                step.LoadFromProfile = true;
                step.LoadStep();
                Assert.True(TestHelper.Find<RadioButton>(step, "radMNRelations").Checked);
                Assert.Equal("cms.usersite", ((ListItem)TestHelper.Find<ComboBox>(step, "drpDetailedType").SelectedItem).Value);
            }
        }


        /// <summary>
        /// The first line of the file is a title, and the header line sits under it.
        /// </summary>
        [Fact]
        public void CSV_header_cell_selected_under_a_title_line_gives_the_preview_its_names()
        {
            using (var form = TestHelper.StartWizard())
            {
                OpenObjectTypeStep(form);
                OpenSourceSettings(form, "csv", TestHelper.WriteFile(".csv", "Offices\nName;City\nAnn;Oslo\nBob;Rome\n"));

                // The title line suggests no separator, the grid is split again by the one entered
                var grid = TestHelper.Find<DataGridView>(form, "gridPreview");
                Assert.Equal(",", TestHelper.Find<TextBox>(form, "txtSetting").Text);
                Assert.Single(grid.Columns);
                TestHelper.Find<TextBox>(form, "txtSetting").Text = ";";
                // Changing the separator text splits the preview again at once, into two columns.
                Assert.Equal(2, grid.Columns.Count);

                // The grid indexer takes the column first, so this selects column 0 of row 1, the
                // Name;City line, as the header cell; the preview then uses Name and City as
                // columns and drops the title line.
                grid.CurrentCell = grid[0, 1];
                AssertPreview(form, new[] { "Name", "City" }, new[] { "Ann", "Bob" });
            }
        }


        [Fact]
        public void XLSX_table_at_B3_is_selected_in_step_4_and_read_from_there()
        {
            using (var form = TestHelper.StartWizard())
            {
                OpenObjectTypeStep(form);
                // WriteWorkbook(3, 2) puts the header at row 3, column B, so cell B3, with the
                // rows above it left out.
                OpenSourceSettings(form, "xlsx", TestHelper.WriteWorkbook(3, 2));

                var cell = TestHelper.Find<DataGridView>(form, "gridPreview").CurrentCell;
                // The step preselects the header cell: B3 becomes row index 2 and column index 1,
                // since grid indexes start at 0.
                Assert.Equal(new[] { 2, 1 }, new[] { cell.RowIndex, cell.ColumnIndex });

                AssertPreview(form, new[] { "Item", "Qty" }, new[] { "Pen", "Ink" });
            }
        }


        [Fact]
        public void XML_text_preview_in_step_4_and_records_in_step_5()
        {
            using (var form = TestHelper.StartWizard())
            {
                OpenObjectTypeStep(form);
                OpenSourceSettings(form, "xml", TestHelper.WriteFile(".xml", "<rows><row><Name>Ann</Name></row><row><Name>Bob</Name></row></rows>"));

                // "row" is the only repeated element offered as the record element.
                Assert.Equal("row", TestHelper.Texts(form, "drpSetting").Single());
                // Step 4 shows the XML source as plain text.
                Assert.StartsWith("<rows>", TestHelper.Find<TextBox>(form, "txtPreview").Text);

                AssertPreview(form, new[] { "Name" }, new[] { "Ann", "Bob" });
            }
        }


        [Fact]
        public void Finished_step_saves_the_log_and_goes_on_with_the_same_project()
        {
            // The log is deleted from the working folder first, so its existence afterwards shows
            // this run wrote it.
            File.Delete("ImportLog.log");

            using (var form = TestHelper.StartWizard())
            {
                OpenObjectTypeStep(form);
                OpenSourceSettings(form, "csv", TestHelper.WriteFile(".csv", "Name,City\nAnn,Oslo\n"));
                AssertPreview(form, new[] { "Name", "City" }, new[] { "Ann" });
                // Next from the preview runs the import and reaches the finished step at index 5.
                TestHelper.Next(form);

                Assert.Equal(5, form.CurrentStepIndex);
                Assert.True(File.Exists("ImportLog.log"));
                Assert.Equal("Total items created: 0", TestHelper.Find<Label>(form, "lblTotal").Text);

                var link = TestHelper.Find<LinkLabel>(form, "lnkSameProject");
                // OnLinkClicked is protected, so reflection raises the click on the link's first
                // link area.
                typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });

                // Going on with the same project returns to the source step with the data source
                // and the source text cleared, while the web project is kept.
                Assert.Equal(2, form.CurrentStepIndex);
                Assert.Null(form.Import.DataSource);
                Assert.Equal("", TestHelper.Find<TextBox>(form, "txtSource").Text);
                Assert.Equal(TestHelper.WebProjectPath, form.Import.WebProjectInfo.WebProjectPath);
            }
        }


        [Fact]
        public void SQL_Server_source_is_joined_by_its_connection_string_and_a_query_replaces_the_table()
        {
            using (var form = TestHelper.StartWizard())
            {
                OpenObjectTypeStep(form);
                TestHelper.Next(form);
                TestHelper.Select(form, "drpSourceType", "sql");
                // The connection string goes into the same source text box that file sources use.
                TestHelper.Find<TextBox>(form, "txtSource").Text = "Data Source=localhost;Initial Catalog=Source;Integrated Security=True";

                // Saving the source step directly creates a SQLDataSource, and the database name
                // comes from Initial Catalog.
                Assert.True(form.Steps[2].SaveSettings());
                Assert.IsType<SQLDataSource>(form.Import.DataSource);
                Assert.Equal("Source", form.Import.SourceSettings.SourceConnection.Database);

                // No SQL Server runs here: Step 4 is saved without loading the tables and views
                TestHelper.Find<TextBox>(form.Steps[3], "txtQuery").Text = "SELECT Name FROM Offices";
                TestHelper.Find<TextBox>(form.Steps[3], "txtOrderBy").Text = "Name";
                // With a query entered, the saved settings hold the query and no table name, and
                // the order-by text is kept.
                Assert.True(form.Steps[3].SaveSettings());
                Assert.Equal("SELECT Name FROM Offices", form.Import.SourceSettings.Query);
                Assert.Null(form.Import.SourceSettings.TableName);
                Assert.Equal("Name", form.Import.SourceSettings.OrderBy);
            }
        }
    }
}
