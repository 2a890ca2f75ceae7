/*
 * Asks for the kind of source data (CSV, XML, XLSX or SQL Server) and for the file path, URL or
 * connection string. SaveSettings stores the location in the shared Import.SourceSettings and puts
 * a new data source of the matching kind in Import.DataSource, which the next step reads. The
 * label and the browse button change with the selected kind.
 */
using System;
using System.Windows.Forms;

namespace ImportToolkit
{
    /// <summary>
    /// Step - Select source data.
    /// </summary>
    public partial class StepSourceType : AbstractStepControl
    {
        #region "Properties"

        /// <summary>
        /// Step title.
        /// </summary>
        public override string StepTitle
        {
            get
            {
                return "Step 3 - Select source data";
            }
        }


        /// <summary>
        /// Selected source type (csv, xml, xlsx or sql).
        /// </summary>
        private string SourceType
        {
            get
            {
                // This cast assumes an item is selected; LoadStep fills the list.
                return ((ListItem)drpSourceType.SelectedItem).Value;
            }
        }

        #endregion


        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        public StepSourceType()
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
            // The list is filled only once, so a selection made earlier is kept each time the
            // wizard returns to this step.
            if (drpSourceType.Items.Count == 0)
            {
                ToolkitFormHelper.FillCombo(drpSourceType, new[,] {
                    {"CSV file", "csv"},
                    {"XML file", "xml"},
                    {"Excel XLSX file", "xlsx"},
                    {"SQL Server database", "sql"},
                }, true);
            }

            return true;
        }


        /// <summary>
        /// Validates and saves data from step.
        /// </summary>
        public override bool SaveSettings()
        {
            string source = txtSource.Text.Trim();
            if (String.IsNullOrEmpty(source))
            {
                // The prompt matches the kind: a connection string for SQL, a path or URL for the
                // file kinds.
                MessageBox.Show((SourceType == "sql") ? "Please enter the connection string." : "Please enter the source file path or URL.", MainForm.Text);
                return false;
            }

            SourceDataSettings settings = Import.SourceSettings;
            // A new data source is created on every save, built on the same shared settings
            // object, so the next step always works with the kind chosen now.
            switch (SourceType)
            {
                case "csv":
                    settings.SourceFile = source;
                    Import.DataSource = new CSVDataSource(settings);
                    break;

                case "xml":
                    settings.SourceFile = source;
                    Import.DataSource = new XMLDataSource(settings);
                    break;

                case "xlsx":
                    settings.SourceFile = source;
                    Import.DataSource = new XLSXDataSource(settings);
                    break;

                case "sql":
                    settings.SourceConnectionString = source;
                    Import.DataSource = new SQLDataSource(settings);
                    break;
            }

            return true;
        }


        /// <summary>
        /// Clears the step before a new import.
        /// </summary>
        public override void CleanUp()
        {
            // Only the location is cleared; the selected source kind stays for the next import.
            txtSource.Text = String.Empty;
        }

        #endregion


        #region "Events"

        private void drpSourceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every kind except "sql" reads from a file, so only file kinds show the browse
            // button.
            bool isFile = (SourceType != "sql");

            lblSource.Text = isFile ? "Source file path or URL:" : "Connection string:";
            btnBrowse.Visible = isFile;
        }


        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The filter uses the item text and the value as extension; for CSV it becomes "CSV
            // file|*.csv|All files|*.*".
            openFileDialog.Filter = ((ListItem)drpSourceType.SelectedItem).Text + "|*." + SourceType + "|All files|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtSource.Text = openFileDialog.FileName;
            }
        }

        #endregion
    }
}
