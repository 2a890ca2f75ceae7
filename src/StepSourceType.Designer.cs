using System.Windows.Forms;

namespace ImportToolkit
{
    partial class StepSourceType
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.drpSourceType = new System.Windows.Forms.ComboBox();
            this.lblSource = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Source data type:";
            // 
            // drpSourceType
            // 
            this.drpSourceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpSourceType.FormattingEnabled = true;
            this.drpSourceType.Location = new System.Drawing.Point(10, 30);
            this.drpSourceType.Name = "drpSourceType";
            this.drpSourceType.Size = new System.Drawing.Size(224, 21);
            this.drpSourceType.TabIndex = 1;
            this.drpSourceType.SelectedIndexChanged += new System.EventHandler(this.drpSourceType_SelectedIndexChanged);
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(10, 65);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(129, 13);
            this.lblSource.TabIndex = 2;
            this.lblSource.Text = "Source file path or URL:";
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(10, 85);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(520, 20);
            this.txtSource.TabIndex = 3;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(540, 83);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 4;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // StepSourceType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.drpSourceType);
            this.Controls.Add(this.label1);
            this.Name = "StepSourceType";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(682, 390);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label label1;
        private ComboBox drpSourceType;
        private Label lblSource;
        private TextBox txtSource;
        private Button btnBrowse;
        private OpenFileDialog openFileDialog;
    }
}
