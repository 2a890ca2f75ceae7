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
            settings.ErrorMessage = null;

            txtSetting.Visible = (Import.DataSource is CSVDataSource);
            drpSetting.Visible = !txtSetting.Visible;
            drpSetting.Items.Clear();

            try
            {
                if (Import.DataSource is CSVDataSource)
                {
                    lblSetting.Text = "CSV separator:";
                    mEmptyMessage = "Please enter the CSV separator.";
                    txtSetting.Text = CSVDataSource.GetCSVSeparator(Import.DataSource);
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
                }
                else
                {
                    lblSetting.Text = "Table or view:";
                    mEmptyMessage = "Please select the table or view.";
                    AddTables(SQLDataSource.GetTables(settings.SourceConnection), "table");
                    AddTables(SQLDataSource.GetViews(settings.SourceConnection), "view");
                }
            }
            catch (Exception ex)
            {
                settings.ErrorMessage = settings.ErrorMessage ?? ex.Message;
            }

            if (drpSetting.Items.Count > 0)
            {
                drpSetting.SelectedIndex = 0;
            }

            if (!String.IsNullOrEmpty(settings.ErrorMessage))
            {
                MessageBox.Show("Cannot read the source data. " + settings.ErrorMessage, MainForm.Text);
            }

            return true;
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
                drpSetting.Items.Add(new ListItem(name + " (" + type + ")", type + ";" + name));
            }
        }


        /// <summary>
        /// Validates and saves data from step.
        /// </summary>
        public override bool SaveSettings()
        {
            string value = (Import.DataSource is CSVDataSource) ? txtSetting.Text : (drpSetting.SelectedItem as ListItem)?.Value;
            if (String.IsNullOrEmpty(value))
            {
                MessageBox.Show(mEmptyMessage, MainForm.Text);
                return false;
            }

            SourceDataSettings settings = Import.SourceSettings;

            // The column names are read again with the new settings
            settings.ColumnNames = null;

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
                string[] values = value.Split(new[] { ';' }, 2);
                settings.TableName = (values[0] == "table") ? values[1] : null;
                settings.ViewName = (values[0] == "view") ? values[1] : null;
            }

            return true;
        }

        #endregion
    }
}
