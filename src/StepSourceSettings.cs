/*
 * Lets the user pick the part of the source that is read and shows a preview for it. The controls
 * shown depend on the kind of Import.DataSource set in the previous step: a separator box for CSV,
 * a sheet list for XLSX, a record element list for XML, and a table or view list with query, where
 * and order-by boxes for SQL. LoadStep fills the controls from Import.SourceSettings and the
 * source. SaveSettings writes the choice back into the same shared settings object, which the data
 * source was built on.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ImportToolkit
{
    /// <summary>
    /// Step - Source data settings.
    /// </summary>
    public partial class StepSourceSettings : AbstractStepControl
    {
        #region "Variables"

        /// <summary>
        /// Prompt for the current source kind; it is set in LoadStep and shown by SaveSettings, so
        /// LoadStep has to run before SaveSettings.
        /// </summary>
        private string mEmptyMessage;

        #endregion


        #region "Properties"

        /// <summary>
        /// Step title.
        /// </summary>
        public override string StepTitle
        {
            get
            {
                return "Step 4 - Source data settings";
            }
        }


        /// <summary>
        /// Indicates whether the source is previewed in the grid of cells (CSV or XLSX).
        /// </summary>
        private bool IsGridSource
        {
            get
            {
                // CSV and XLSX previews are shown as cells, so the user can pick where the header
                // row starts.
                return (Import.DataSource is CSVDataSource) || (Import.DataSource is XLSXDataSource);
            }
        }

        #endregion


        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        public StepSourceSettings()
        {
            InitializeComponent();
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Initializes controls within step.
        /// </summary>
        public override bool LoadStep()
        {
            SourceDataSettings settings = Import.SourceSettings;
            // Cleared first so that the message box below reports only errors raised while loading
            // this step.
            settings.ErrorMessage = null;

            // Only CSV uses the free-text box; every other source kind uses the drop-down list,
            // which is emptied so that items from an earlier load are not added twice.
            txtSetting.Visible = (Import.DataSource is CSVDataSource);
            drpSetting.Visible = !txtSetting.Visible;
            drpSetting.Items.Clear();
            gridPreview.Visible = IsGridSource;
            txtPreview.Visible = (Import.DataSource is XMLDataSource);
            pnlSQL.Visible = (Import.DataSource is SQLDataSource);
            lblPreview.Visible = !(Import.DataSource is SQLDataSource);
            lblPreview.Text = IsGridSource ? "Preview of the source data (select the first cell of the header row):" : "Preview of the source data:";
            ToolkitFormHelper.FillGrid(gridPreview, null);
            txtPreview.Text = String.Empty;
            txtWhere.Text = settings.Where;
            txtOrderBy.Text = settings.OrderBy;
            txtQuery.Text = settings.Query;

            try
            {
                if (Import.DataSource is CSVDataSource)
                {
                    lblSetting.Text = "CSV separator:";
                    mEmptyMessage = "Please enter the CSV separator.";
                    txtSetting.Text = CSVDataSource.GetCSVSeparator(Import.DataSource);
                    // Assigning the text raises TextChanged only when the value differs, so the
                    // preview is loaded here as well to cover an unchanged separator.
                    LoadCSVPreview();
                }
                else if (Import.DataSource is XLSXDataSource)
                {
                    lblSetting.Text = "Sheet:";
                    mEmptyMessage = "Please select the sheet.";
                    foreach (string sheetName in XLSXDataSource.GetSheetNames(Import.DataSource))
                    {
                        drpSetting.Items.Add(new ListItem(sheetName, sheetName));
                    }
                }
                else if (Import.DataSource is XMLDataSource)
                {
                    lblSetting.Text = "Record element:";
                    mEmptyMessage = "Please select the record element.";
                    foreach (string tableName in XMLDataSource.GetTables(Import.DataSource))
                    {
                        drpSetting.Items.Add(new ListItem(tableName, tableName));
                    }
                    txtPreview.Text = XMLDataSource.GetPreview(Import.DataSource);
                }
                else
                {
                    lblSetting.Text = "Table or view:";
                    mEmptyMessage = "Please select the table or view, or enter the query.";
                    AddTables(SQLDataSource.GetTables(settings.SourceConnection), "table");
                    AddTables(SQLDataSource.GetViews(settings.SourceConnection), "view");
                }

                if (drpSetting.Items.Count > 0)
                {
                    // Selecting an item raises drpSetting_SelectedIndexChanged, which loads the
                    // sheet preview for XLSX sources.
                    drpSetting.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // An error message already set by the source is kept in preference to the
                // exception text.
                settings.ErrorMessage = settings.ErrorMessage ?? ex.Message;
            }

            if (!String.IsNullOrEmpty(settings.ErrorMessage))
            {
                MessageBox.Show("Cannot read the source data. " + settings.ErrorMessage, MainForm.Text);
            }

            // Read errors are only reported, so this always returns true.
            return true;
        }


        /// <summary>
        /// Fills the preview grid with the CSV file split by the separator in the box.
        /// </summary>
        private void LoadCSVPreview()
        {
            // The separator is written into the shared settings before the preview is read, so the
            // preview always splits by what is in the box.
            Import.SourceSettings.CSVSeparator = txtSetting.Text.ToCharArray();
            ToolkitFormHelper.FillGrid(gridPreview, CSVDataSource.GetPreview(Import.DataSource));
        }


        /// <summary>
        /// Adds the SQL tables or views to the drop-down list.
        /// </summary>
        /// <param name="ds">Tables or views of the source database</param>
        /// <param name="type">Type of the items (table or view)</param>
        private void AddTables(DataSet ds, string type)
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string name = dr["table_name"].ToString();
                // The value holds the kind and the name, such as "view;Orders", so SaveSettings
                // can tell tables from views.
                drpSetting.Items.Add(new ListItem(name + " (" + type + ")", type + ";" + name));
            }
        }


        /// <summary>
        /// Validates and saves data from step.
        /// </summary>
        public override bool SaveSettings()
        {
            // The CSV value is the typed separator; for the other kinds it is the selected item's
            // value, or null when nothing is selected.
            string value = (Import.DataSource is CSVDataSource) ? txtSetting.Text : (drpSetting.SelectedItem as ListItem)?.Value;
            string query = (Import.DataSource is SQLDataSource) ? txtQuery.Text.Trim() : String.Empty;
            if (String.IsNullOrEmpty(value) && String.IsNullOrEmpty(query))
            {
                MessageBox.Show(mEmptyMessage, MainForm.Text);
                return false;
            }

            SourceDataSettings settings = Import.SourceSettings;

            // The column names are read again with the new settings
            settings.ColumnNames = null;

            if (IsGridSource)
            {
                // The selected cell is the first cell of the header row
                DataGridViewCell cell = gridPreview.CurrentCell;
                // Grid indexes are 0-based and the settings are 1-based: a selected cell at row 2,
                // column 0 gives StartRow 3 and StartColumn 1. With no selected cell both are 1.
                settings.StartRow = (cell != null) ? cell.RowIndex + 1 : 1;
                settings.StartColumn = (cell != null) ? cell.ColumnIndex + 1 : 1;
            }

            if (Import.DataSource is CSVDataSource)
            {
                settings.CSVSeparator = value.ToCharArray();
            }
            else if (Import.DataSource is XLSXDataSource)
            {
                settings.XLSXSheetName = value;
            }
            else if (Import.DataSource is XMLDataSource)
            {
                settings.TableName = value;
            }
            else
            {
                // The query is used instead of the table or view
                string[] values = String.IsNullOrEmpty(query) ? value.Split(new[] { ';' }, 2) : new string[2];
                // The split limit of 2 keeps any later ';' in the name. "table;Orders" gives
                // TableName "Orders" and ViewName null. When a query is entered, both array items
                // are null, so both names become null and only the query is used.
                settings.TableName = (values[0] == "table") ? values[1] : null;
                settings.ViewName = (values[0] == "view") ? values[1] : null;
                settings.Query = String.IsNullOrEmpty(query) ? null : query;
                settings.Where = txtWhere.Text.Trim();
                settings.OrderBy = txtOrderBy.Text.Trim();
            }

            return true;
        }

        #endregion


        #region "Events"

        private void txtSetting_TextChanged(object sender, EventArgs e)
        {
            if (Import.DataSource is CSVDataSource)
            {
                LoadCSVPreview();
            }
        }


        private void drpSetting_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Import.DataSource is XLSXDataSource)
            {
                DataTable preview = XLSXDataSource.GetPreview(Import.DataSource, ((ListItem)drpSetting.SelectedItem).Value);
                ToolkitFormHelper.FillGrid(gridPreview, preview);

                // Select the first non-empty cell as the first cell of the header row
                int[] offset = XLSXDataSource.GetOffset(preview);
                // The offset is 1-based, row first and column second, while the grid indexer takes
                // column first. An offset of {2, 3} selects the cell in the second row and third
                // column, but only if the grid has that many rows.
                if (gridPreview.RowCount >= offset[0])
                {
                    gridPreview.CurrentCell = gridPreview[offset[1] - 1, offset[0] - 1];
                }
            }
        }

        #endregion
    }
}
