using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ImportToolkit
{
    /// <summary>
    /// Main window of the import wizard.
    /// </summary>
    public partial class FormMain : Form
    {
        #region "Variables"

        private Cursor mCursor;
        private bool mBackEnabled;
        private bool mNextEnabled;

        #endregion


        #region "Properties"

        /// <summary>
        /// Import settings shared by the steps.
        /// </summary>
        public ImportToolkitHelper Import { get; } = new ImportToolkitHelper();


        /// <summary>
        /// Steps of the wizard.
        /// </summary>
        public List<AbstractStepControl> Steps { get; private set; }


        /// <summary>
        /// Index of the current step.
        /// </summary>
        public int CurrentStepIndex { get; set; }

        #endregion


        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();

            Steps = new List<AbstractStepControl> {
                new StepWebProject(),
                new StepObjectType(),
                new StepSourceType(),
                new StepSourceSettings(),
                new StepSourcePreview(),
                new StepFinished()
            };

            foreach (AbstractStepControl step in Steps)
            {
                step.MainForm = this;
                step.Import = Import;
                step.NextButton = btnNext;
                step.Dock = DockStyle.Fill;
            }

            LoadCurrentStep(true);
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Shows the current step.
        /// </summary>
        /// <param name="loadStep">Load the step contents</param>
        public void LoadCurrentStep(bool loadStep)
        {
            AbstractStepControl step = Steps[CurrentStepIndex];

            pnlContent.Controls.Clear();
            pnlContent.Controls.Add(step);
            lblTitle.Text = step.StepTitle;

            btnBack.Enabled = step.EnablePrevious;
            btnNext.Enabled = step.EnableNext;

            if (loadStep)
            {
                step.LoadStep();
            }
        }


        /// <summary>
        /// Shows the wait cursor and enables or disables the buttons during a long-running action.
        /// </summary>
        /// <param name="enableButtons">Enable the Back and Next buttons</param>
        public void AsyncActionStart(bool enableButtons)
        {
            mCursor = Cursor;
            mBackEnabled = btnBack.Enabled;
            mNextEnabled = btnNext.Enabled;

            Cursor = Cursors.WaitCursor;
            btnBack.Enabled = enableButtons;
            btnNext.Enabled = enableButtons;
        }


        /// <summary>
        /// Restores the cursor and the buttons after a long-running action.
        /// </summary>
        public void AsyncActionFinish()
        {
            Cursor = mCursor;
            btnBack.Enabled = mBackEnabled;
            btnNext.Enabled = mNextEnabled;
        }

        #endregion


        #region "Events"

        private void btnBack_Click(object sender, EventArgs e)
        {
            CurrentStepIndex--;
            LoadCurrentStep(false);
        }


        private void btnNext_Click(object sender, EventArgs e)
        {
            if (Steps[CurrentStepIndex].FinishStep())
            {
                CurrentStepIndex++;
                LoadCurrentStep(true);
            }
        }

        #endregion
    }
}
