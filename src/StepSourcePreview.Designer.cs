using System.Drawing;
using System.Windows.Forms;

namespace ImportToolkit
{
    partial class StepSourcePreview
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
            this.gridPreview = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(662, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "Preview of the source data (first 100 rows):";
            // 
            // gridPreview
            // 
            this.gridPreview.AllowUserToAddRows = false;
            this.gridPreview.AllowUserToDeleteRows = false;
            this.gridPreview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPreview.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridPreview.Location = new System.Drawing.Point(10, 29);
            this.gridPreview.MultiSelect = false;
            this.gridPreview.Name = "gridPreview";
            this.gridPreview.ReadOnly = true;
            this.gridPreview.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPreview.ShowEditingIcon = false;
            this.gridPreview.Size = new System.Drawing.Size(662, 351);
            this.gridPreview.TabIndex = 1;
            // 
            // StepSourcePreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridPreview);
            this.Controls.Add(this.label1);
            this.Name = "StepSourcePreview";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(682, 390);
            ((System.ComponentModel.ISupportInitialize)(this.gridPreview)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Label label1;
        private DataGridView gridPreview;
    }
}
