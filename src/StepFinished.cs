/*
 * Final step of the import wizard. LoadStep shows whether the run was real or simulated, fills in
 * the created, updated, skipped and failed counters from Import, and writes the import log to a
 * default file when the permission check on that path passes. The links then restart with the same
 * profile, start a new session, go back three steps, or exit. mLogFilePath and IsLogSaved are
 * shared by LoadStep, SaveLogFile and the log link, and decide whether that link saves the log or
 * opens it.
 */
using System.Windows.Forms;

using CMS.Base;
using CMS.IO;
using CMS.Helpers;

namespace ImportToolkit
{
    /// <summary>
    /// Step displayed when the import has finished.
    /// </summary>
    public class StepFinished : AbstractStepControl
    {
        #region "Private variables"

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblFinished;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.LinkLabel lnkSameProject;
        private System.Windows.Forms.LinkLabel lnkNewSession;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lnkClose;
        private System.Windows.Forms.LinkLabel lnkPrevStep;
        private System.Windows.Forms.LinkLabel lnkShowLog;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblFailed;
        private System.Windows.Forms.Label lblSkipped;
        private System.Windows.Forms.Label lblUpdated;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;

        /// <summary>
        /// Relative default path, so FileInfo.New resolves it against the current directory. It is
        /// replaced by the file the user picks in the save dialog.
        /// </summary>
        private string mLogFilePath = "ImportLog.log";

        #endregion


        #region "Constructor"

        public StepFinished()
        {
            InitializeComponent();
        }


        #endregion


        #region "Properties"

        /// <summary>
        /// Title of the step.
        /// </summary>
        public override string StepTitle
        {
            get
            {
                return "Import finished";
            }
        }


        /// <summary>
        /// Determines if can go to previous step.
        /// </summary>
        public override bool EnablePrevious
        {
            get
            {
                return false;
            }
        }


        /// <summary>
        /// Determines if can go to next step.
        /// </summary>
        public override bool EnableNext
        {
            get
            {
                return false;
            }
        }


        /// <summary>
        /// Import log.
        /// </summary>
        public string ImportLog
        {
            get;
            set;
        }


        // Determines if log has been saved
        private bool IsLogSaved
        {
            // False means the log link opens the save dialog, and true means it opens
            // mLogFilePath. Only SaveLogFile sets it true, after a successful write.
            get;
            set;
        }


        #endregion


        #region "Loading methods"

        /// <summary>
        /// Loads the step contents.
        /// </summary>
        public override bool LoadStep()
        {
            this.lblFinished.Text = "The import" + (Import.SimulateImport ? " simulation" : "") + " has finished." + (Import.SimulateImport ? "" : " Press close to exit the application.");
            // Going back is offered only after an aborted run or a simulation.
            this.lnkPrevStep.Visible = Import.Aborted || Import.SimulateImport;

            this.lnkShowLog.Text = "Save log";
            // Reset before the automatic save attempt, so the link reads "Save log" unless this
            // attempt succeeds.
            IsLogSaved = false;
            FileInfo dummyLogFileInfo = FileInfo.New(mLogFilePath);
            // If the check fails, nothing is written and the user must pick a location through the
            // link.
            if (DirectoryHelper.CheckPermissions(dummyLogFileInfo.FullName, true, true, true, false))
            {
                SaveLogFile(dummyLogFileInfo.FullName);
            }

            this.lblTotal.Text = "Total items created: " + Import.TotalImported;
            this.lblUpdated.Text = "Total items updated: " + Import.TotalUpdated;
            this.lblSkipped.Text = "Total items skipped: " + Import.TotalSkipped;
            this.lblFailed.Text = "Total items failed: " + Import.TotalFailed;

            // Cleared once the results are shown, so any later run starts with it false.
            Import.IgnoreAll = false;

            return true;
        }


        #endregion


        #region "Events handling"

        private void lnkSameProject_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Import.CleanUp();

            // Every step is told to load from the profile, but the loop below cleans up only steps
            // from index 2 onward. Steps 0 and 1 therefore keep their state, and the wizard
            // resumes at step 2.
            foreach (AbstractStepControl step in MainForm.Steps)
            {
                step.LoadFromProfile = true;
            }

            for (int i = 2; i < MainForm.Steps.Count; i++)
            {
                MainForm.Steps[i].CleanUp();
            }

            MainForm.CurrentStepIndex = 2;
            MainForm.LoadCurrentStep(true);
        }


        private void lnkClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Application.Exit();
        }


        private void lnkNewSession_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Import.CleanUp();

            foreach (AbstractStepControl step in MainForm.Steps)
            {
                step.LoadFromProfile = true;
            }

            // Unlike the same-project link, this cleans up every step and returns to step 0.
            foreach (AbstractStepControl step in MainForm.Steps)
            {
                step.CleanUp();
            }

            MainForm.CurrentStepIndex = 0;
            MainForm.LoadCurrentStep(true);
        }


        private void lnkPrevStep_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Counters and the abort flag are zeroed first, so the next finish screen shows only
            // the retried run's totals.
            Import.TotalImported = 0;
            Import.TotalUpdated = 0;
            Import.TotalFailed = 0;
            Import.TotalSkipped = 0;
            Import.Aborted = false;

            // Jumps back exactly three steps; for example, from index 7 the wizard loads step 4.
            MainForm.CurrentStepIndex = MainForm.CurrentStepIndex - 3;
            MainForm.LoadCurrentStep(false);
        }

        private void lnkShowLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Once saved, the link opens the file with its associated program. If the file has
            // since been deleted, an error box is shown instead.
            if (IsLogSaved)
            {
                FileInfo logFileInfo = FileInfo.New(mLogFilePath);
                if (logFileInfo.Exists)
                {
                    System.Diagnostics.Process.Start(logFileInfo.FullName);
                }
                else
                {
                    MessageBox.Show("Log file does not exist.", "Error opening file");
                }
            }
            else
            {
                if (this.saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The path is stored before saving. If the write fails, IsLogSaved stays
                    // false, so the next click shows the dialog again.
                    mLogFilePath = this.saveFileDialog1.FileName;
                    SaveLogFile(mLogFilePath);
                }
            }
        }

        private void SaveLogFile(string path)
        {
            // Any exception is caught and reported. On failure the link text and IsLogSaved stay
            // as they were.
            try
            {
                File.WriteAllText(path, ImportLog);
                lnkShowLog.Text = "Show log";
                IsLogSaved = true;
            }
            catch
            {
                MessageBox.Show("Log file cannot be saved.", "Error saving file");
            }
        }

        #endregion


        #region "Component Designer generated code"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and only when one was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the layout: the status label docked on top, the counters and log link in panel2,
        /// and the navigation links in panel1.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFinished = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.lnkSameProject = new System.Windows.Forms.LinkLabel();
            this.lnkNewSession = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.lnkClose = new System.Windows.Forms.LinkLabel();
            this.lnkPrevStep = new System.Windows.Forms.LinkLabel();
            this.lnkShowLog = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblFailed = new System.Windows.Forms.Label();
            this.lblSkipped = new System.Windows.Forms.Label();
            this.lblUpdated = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFinished
            // 
            this.lblFinished.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblFinished.Location = new System.Drawing.Point(10, 10);
            this.lblFinished.Name = "lblFinished";
            this.lblFinished.Size = new System.Drawing.Size(704, 32);
            this.lblFinished.TabIndex = 0;
            this.lblFinished.Text = "The import has finished. Press close to exit the application.";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(3, 0);
            this.lblTotal.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(97, 13);
            this.lblTotal.TabIndex = 1;
            this.lblTotal.Text = "Total items created";
            // 
            // lnkSameProject
            // 
            this.lnkSameProject.AutoSize = true;
            this.lnkSameProject.Location = new System.Drawing.Point(3, 20);
            this.lnkSameProject.Name = "lnkSameProject";
            this.lnkSameProject.Size = new System.Drawing.Size(180, 13);
            this.lnkSameProject.TabIndex = 2;
            this.lnkSameProject.TabStop = true;
            this.lnkSameProject.Text = "Import other data to the same project";
            this.lnkSameProject.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSameProject_LinkClicked);
            // 
            // lnkNewSession
            // 
            this.lnkNewSession.AutoSize = true;
            this.lnkNewSession.Location = new System.Drawing.Point(3, 33);
            this.lnkNewSession.Name = "lnkNewSession";
            this.lnkNewSession.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lnkNewSession.Size = new System.Drawing.Size(121, 18);
            this.lnkNewSession.TabIndex = 3;
            this.lnkNewSession.TabStop = true;
            this.lnkNewSession.Text = "Start new import session";
            this.lnkNewSession.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNewSession_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Continue with:";
            // 
            // lnkClose
            // 
            this.lnkClose.AutoSize = true;
            this.lnkClose.Location = new System.Drawing.Point(3, 51);
            this.lnkClose.Name = "lnkClose";
            this.lnkClose.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lnkClose.Size = new System.Drawing.Size(102, 18);
            this.lnkClose.TabIndex = 5;
            this.lnkClose.TabStop = true;
            this.lnkClose.Text = "Close the import tool";
            this.lnkClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClose_LinkClicked);
            // 
            // lnkPrevStep
            // 
            this.lnkPrevStep.AutoSize = true;
            this.lnkPrevStep.Location = new System.Drawing.Point(3, 69);
            this.lnkPrevStep.Name = "lnkPrevStep";
            this.lnkPrevStep.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lnkPrevStep.Size = new System.Drawing.Size(221, 18);
            this.lnkPrevStep.TabIndex = 6;
            this.lnkPrevStep.TabStop = true;
            this.lnkPrevStep.Text = "Go back to the mappings and try import again";
            this.lnkPrevStep.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPrevStep_LinkClicked);
            // 
            // lnkShowLog
            // 
            this.lnkShowLog.AutoSize = true;
            this.lnkShowLog.Location = new System.Drawing.Point(3, 52);
            this.lnkShowLog.Name = "lnkShowLog";
            this.lnkShowLog.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lnkShowLog.Size = new System.Drawing.Size(51, 18);
            this.lnkShowLog.TabIndex = 7;
            this.lnkShowLog.TabStop = true;
            this.lnkShowLog.Text = "Show log";
            this.lnkShowLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkShowLog_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lnkPrevStep);
            this.panel1.Controls.Add(this.lnkSameProject);
            this.panel1.Controls.Add(this.lnkClose);
            this.panel1.Controls.Add(this.lnkNewSession);
            this.panel1.Location = new System.Drawing.Point(10, 134);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(704, 99);
            this.panel1.TabIndex = 8;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lnkShowLog);
            this.panel2.Controls.Add(this.lblFailed);
            this.panel2.Controls.Add(this.lblSkipped);
            this.panel2.Controls.Add(this.lblUpdated);
            this.panel2.Controls.Add(this.lblTotal);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(10, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(704, 75);
            this.panel2.TabIndex = 9;
            // 
            // lblFailed
            // 
            this.lblFailed.AutoSize = true;
            this.lblFailed.Location = new System.Drawing.Point(3, 39);
            this.lblFailed.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblFailed.Name = "lblFailed";
            this.lblFailed.Size = new System.Drawing.Size(89, 13);
            this.lblFailed.TabIndex = 4;
            this.lblFailed.Text = "Total items failed:";
            // 
            // lblSkipped
            // 
            this.lblSkipped.AutoSize = true;
            this.lblSkipped.Location = new System.Drawing.Point(3, 26);
            this.lblSkipped.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblSkipped.Name = "lblSkipped";
            this.lblSkipped.Size = new System.Drawing.Size(98, 13);
            this.lblSkipped.TabIndex = 3;
            this.lblSkipped.Text = "Total items skipped";
            // 
            // lblUpdated
            // 
            this.lblUpdated.AutoSize = true;
            this.lblUpdated.Location = new System.Drawing.Point(3, 13);
            this.lblUpdated.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblUpdated.Name = "lblUpdated";
            this.lblUpdated.Size = new System.Drawing.Size(100, 13);
            this.lblUpdated.TabIndex = 2;
            this.lblUpdated.Text = "Total items updated";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "log";
            this.saveFileDialog1.FileName = "ImportLog.log";
            this.saveFileDialog1.Filter = "Log file|*.log";
            // 
            // StepFinished
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblFinished);
            this.Name = "StepFinished";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(724, 452);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
