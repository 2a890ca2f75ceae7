using System.Windows.Forms;

namespace ImportToolkit
{
    /// <summary>
    /// Base class of the wizard steps.
    /// </summary>
    public abstract class AbstractStepControl : UserControl
    {
        #region "Properties"

        /// <summary>
        /// Main form of the wizard.
        /// </summary>
        public FormMain MainForm { get; set; }


        /// <summary>
        /// Import settings shared by the steps.
        /// </summary>
        public ImportToolkitHelper Import { get; set; }


        /// <summary>
        /// Next button of the wizard.
        /// </summary>
        public Button NextButton { get; set; }


        /// <summary>
        /// Determines if the step should select the values saved in the import settings when it loads.
        /// </summary>
        public bool LoadFromProfile { get; set; }


        /// <summary>
        /// Step title.
        /// </summary>
        public abstract string StepTitle { get; }


        /// <summary>
        /// Determines if can go to previous step.
        /// </summary>
        public virtual bool EnablePrevious
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// Determines if can go to next step.
        /// </summary>
        public virtual bool EnableNext
        {
            get
            {
                return true;
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Initializes controls within step.
        /// </summary>
        public virtual bool LoadStep()
        {
            return true;
        }


        /// <summary>
        /// Validates and saves data from step.
        /// </summary>
        public virtual bool SaveSettings()
        {
            return true;
        }


        /// <summary>
        /// Finishes the step when the user goes to the next one. Returns false to stay on the step.
        /// </summary>
        public virtual bool FinishStep()
        {
            return SaveSettings();
        }


        /// <summary>
        /// Clears the step before a new import.
        /// </summary>
        public virtual void CleanUp()
        {
        }

        #endregion
    }
}
