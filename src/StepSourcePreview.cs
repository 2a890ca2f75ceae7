/*
 * Runs Import.LoadPreview on a background worker and then shows its "Preview" table in a read-only
 * grid. LoadStep resets the shared loaded flag and the grid, then starts the worker. DoWork sets
 * the flag off the UI thread, and the completion handler reads it on the UI thread to either
 * report Import.ErrorMessage or bind the data through ToolkitFormHelper.FillGrid. The Next button
 * is enabled only when the grid ends up with a data source.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using CMS.DataEngine;

namespace ImportToolkit
{
    /// <summary>
    /// Step - Source data preview.
    /// </summary>
    public partial class StepSourcePreview : AbstractStepControl
    {
        #region "Variables"

        /// <summary>
        /// Reset at the start of each LoadStep so a previous successful load cannot hide a failed
        /// one.
        /// </summary>
        private bool loaded = false;

        #endregion


        #region "Properties"

        /// <summary>
        /// Step title.
        /// </summary>
        public override string StepTitle
        {
            get
            {
                return "Step 5 - Source data preview";
            }
        }

        #endregion


        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        public StepSourcePreview()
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
            loaded = false;

            // Keeps the grid empty on failure, so the Next button check at completion stays
            // disabled.
            gridPreview.DataSource = null;

            // Prepare async worker to load the preview data for long-running operations.
            MainForm.AsyncActionStart(false);

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            worker.RunWorkerAsync();

            return true;
        }


        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!loaded)
            {
                MessageBox.Show("Cannot load the preview data. " + Import.ErrorMessage, MainForm.Text);
            }
            else
            {
                // Removing the handler first keeps repeated loads from attaching it more than
                // once.
                gridPreview.DataBindingComplete -= gridPreview_DataBindingComplete;
                gridPreview.DataBindingComplete += gridPreview_DataBindingComplete;
                DataTable data = Import.SourcePreviewData.Tables["Preview"];
                ToolkitFormHelper.FillGrid(gridPreview, data);
            }

            MainForm.AsyncActionFinish();
            NextButton.Enabled = (gridPreview.DataSource != null);
        }


        /// <summary>
        /// Runs on a worker thread, so it must not touch any controls.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            loaded = Import.LoadPreview();
        }


        private void gridPreview_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewColumn column in gridPreview.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }


        public override bool FinishStep()
        {
            // Clear column names to ensure next execution will load fresh information
            Import.ColumnNames = null;

            return base.FinishStep();
        }

        #endregion
    }
}
