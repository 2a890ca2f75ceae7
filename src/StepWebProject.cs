/*
 * Asks for the folder of the target web project, which is the first wizard step. SaveSettings
 * accepts only an existing folder, stores it in Import.WebProjectInfo, and sets it as the web
 * application path in the CMS system context. LoadStep puts a saved path back into the box.
 */
using System;
using System.IO;
using System.Windows.Forms;

using CMS.Base;

namespace ImportToolkit
{
    /// <summary>
    /// Step - Select target web project.
    /// </summary>
    public partial class StepWebProject : AbstractStepControl
    {
        #region "Properties"

        /// <summary>
        /// Step title.
        /// </summary>
        public override string StepTitle
        {
            get
            {
                return "Step 1 - Select target web project";
            }
        }


        /// <summary>
        /// Determines if can go to previous step.
        /// </summary>
        public override bool EnablePrevious
        {
            get
            {
                // Back is disabled here because this step is index 0 in FormMain.Steps.
                return false;
            }
        }

        #endregion


        #region "Constructor"

        /// <summary>
        /// Constructor.
        /// </summary>
        public StepWebProject()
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
            // A path saved earlier is shown again when the wizard reaches this step for another
            // import.
            if (Import.WebProjectInfo != null)
            {
                txtWebProject.Text = Import.WebProjectInfo.WebProjectPath;
            }

            return true;
        }


        /// <summary>
        /// Validates and saves data from step.
        /// </summary>
        public override bool SaveSettings()
        {
            string path = txtWebProject.Text.Trim();
            if (!Directory.Exists(path))
            {
                MessageBox.Show("The web project folder '" + path + "' does not exist.", MainForm.Text);
                return false;
            }

            Import.WebProjectInfo = new WebProjectInfo { WebProjectPath = path };
            // The CMS API uses this path as the physical path of the web application.
            SystemContext.WebApplicationPhysicalPath = path;

            return true;
        }


        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The dialog opens at the folder already typed in the box.
            folderBrowserDialog.SelectedPath = txtWebProject.Text;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                txtWebProject.Text = folderBrowserDialog.SelectedPath;
            }
        }

        #endregion
    }
}
