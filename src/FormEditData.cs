/*
 * A modal dialog for a data row whose import failed. It shows the error text and an editable
 * one-row copy of the row, and returns the user's choice as a DialogResult. Callers use
 * ShowDialog(message, dr), which stores the row, builds the copy in LoadData and only then shows
 * the form. Retry writes the edited copy back to the original row. Ignore all and Trim also set
 * flags on Import, which must be assigned before either button is clicked.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ImportToolkit
{
    /// <summary>
    /// Form which handles the import form errors
    /// </summary>
    public class FormEditData : Form
    {
        /// <summary>
        /// Data row from the main data table
        /// </summary>
        public DataRow DataRow = null;


        /// <summary>
        /// Data row being edited by the form
        /// </summary>
        private DataRow EditRow = null;


        /// <summary>
        /// Import helper whose error handling options are set by the form
        /// </summary>
        public ImportToolkitHelper Import;


        private IContainer components = null;
        private Label label1;
        private Panel panel1;
        private Panel panel2;
        private DataGridView gridData;
        private Panel panel3;
        private TextBox txtError;
        private Button btnIgnore;
        private Button btnRetry;
        private Panel panel4;
        private Panel panel5;
        private Button btnAbort;
        private Panel panel6;
        private Button btnTrim;
        private Panel panel7;
        private Button btnIgnoreall;
        private Panel panel8;


        /// <summary>
        /// Form constructor
        /// </summary>
        public FormEditData()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Loads the data to edit from the form
        /// </summary>
        private void LoadData()
        {
            // Create blank table
            var blankTable = DataRow.Table.Clone();
            // Import row for new rows
            if (DataRow.RowState == DataRowState.Detached)
            {
                // Detached rows are copied value by value into a new row of the cloned table,
                // which is then added to it.
                var tmpRow = blankTable.NewRow();
                // Set the content manually to avoid column change problems
                foreach (DataColumn dc in blankTable.Columns)
                {
                    if (dc.DataType == typeof(string))
                    {
                        // The size limit on string columns of the copy is lifted, because
                        // assigning text longer than MaxLength throws. Over-long values, which may
                        // be what caused the error, can then be shown and edited.
                        dc.MaxLength = Int32.MaxValue;
                    }
                    tmpRow[dc.ColumnName] = DataRow[dc.ColumnName];
                }
                blankTable.Rows.Add(tmpRow);
            }
            else
            {
                // Attached rows are copied with ImportRow, which keeps the clone's MaxLength
                // limits unchanged.
                blankTable.ImportRow(DataRow);
            }

            // Set the edit row to be the first row of the table
            EditRow = blankTable.Rows[0];

            // The grid is bound to the copy, so edits change only EditRow until Retry saves them.
            gridData.DataSource = blankTable;
        }


        /// <summary>
        /// Saves the data from the form back to the collection
        /// </summary>
        private void SaveData()
        {
            // Column names match because the copy was cloned from DataRow.Table. Values that are
            // still too long for the original columns' limits can be rejected here.
            foreach (DataColumn dc in DataRow.Table.Columns)
            {
                DataRow[dc.ColumnName] = EditRow[dc.ColumnName];
            }
        }


        /// <summary>
        /// Shows the trim long text button
        /// </summary>
        public void ShowTrimButton()
        {
            btnTrim.Visible = true;
        }


        /// <summary>
        /// Shows the data edit dialog
        /// </summary>
        /// <param name="message">Error message of the exception</param>
        /// <param name="dr">Data row to display</param>
        public DialogResult ShowDialog(string message, DataRow dr)
        {
            // The message and row are set, and the copy is built, before the modal loop starts,
            // because the grid needs its data source when it is shown.
            txtError.Text = message;
            DataRow = dr;
            LoadData();

            return ShowDialog();
        }


        /// <summary>
        /// Abort all operations
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and makes ShowDialog return this
            // value.
            DialogResult = DialogResult.Abort;
        }


        /// <summary>
        /// Ignore just this row
        /// </summary>
        private void btnIgnore_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Ignore;
        }
        
        
        /// <summary>
        /// Try to save the Data row again
        /// </summary>
        private void btnRetry_Click(object sender, EventArgs e)
        {
            SaveData();
            // SaveData runs first, so the caller retries with the edited values in the original
            // row.
            DialogResult = DialogResult.Retry;
        }


        /// <summary>
        /// Set the trim long text to max length property
        /// </summary>
        private void btnTrim_Click(object sender, EventArgs e)
        {
            // The flag is set on the helper before the dialog closes. OK is returned instead of
            // Retry, and the edits are not saved.
            Import.TrimLongTextToMaxLength = true;
            DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Form closing
        /// </summary>
        private void FormEditData_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The result is still Cancel when the form is closed without a button, for example
            // from the title bar. Cancelling the close keeps the dialog open until an action is
            // picked.
            if (DialogResult == DialogResult.Cancel)
            {
                MessageBox.Show("Please choose some action.", Text);
                e.Cancel = true;
            }
        }


        /// <summary>
        /// Sets the IgnoreAll to true to automatically continue with all errors
        /// </summary>
        private void btnIgnoreall_Click(object sender, EventArgs e)
        {
            // The current row is ignored like a plain Ignore. The flag on the helper lets later
            // errors continue without this dialog.
            Import.IgnoreAll = true;
            DialogResult = DialogResult.Ignore;
        }


        /// <summary>
        /// Releases the resources used by the form
        /// </summary>
        /// <param name="disposing">True to release managed resources</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates and lays out the controls of the form
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormEditData));
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.btnTrim = new Button();
            this.panel7 = new Panel();
            this.btnAbort = new Button();
            this.panel6 = new Panel();
            this.btnRetry = new Button();
            this.panel4 = new Panel();
            this.panel5 = new Panel();
            this.btnIgnore = new Button();
            this.panel8 = new Panel();
            this.btnIgnoreall = new Button();
            this.panel2 = new Panel();
            this.gridData = new DataGridView();
            this.panel3 = new Panel();
            this.txtError = new TextBox();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.gridData)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Top;
            this.label1.Location = new Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(688, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Check the data and fix potential issues before you continue:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnTrim);
            this.panel1.Controls.Add(this.panel7);
            this.panel1.Controls.Add(this.btnAbort);
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.btnRetry);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.btnIgnore);
            this.panel1.Controls.Add(this.panel8);
            this.panel1.Controls.Add(this.btnIgnoreall);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 316);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(10);
            this.panel1.Size = new Size(708, 43);
            this.panel1.TabIndex = 1;
            // 
            // btnTrim
            // 
            this.btnTrim.Dock = DockStyle.Right;
            this.btnTrim.Location = new Point(172, 10);
            this.btnTrim.Name = "btnTrim";
            this.btnTrim.Size = new Size(186, 23);
            this.btnTrim.TabIndex = 6;
            this.btnTrim.Text = "Trim long text automatically";
            this.btnTrim.UseVisualStyleBackColor = true;
            this.btnTrim.Visible = false;
            this.btnTrim.Click += new EventHandler(this.btnTrim_Click);
            // 
            // panel7
            // 
            this.panel7.Dock = DockStyle.Right;
            this.panel7.Location = new Point(358, 10);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(10, 23);
            this.panel7.TabIndex = 5;
            // 
            // btnAbort
            // 
            this.btnAbort.Dock = DockStyle.Right;
            this.btnAbort.Location = new Point(368, 10);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new Size(75, 23);
            this.btnAbort.TabIndex = 4;
            this.btnAbort.Text = "Abort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new EventHandler(this.btnAbort_Click);
            // 
            // panel6
            // 
            this.panel6.Dock = DockStyle.Right;
            this.panel6.Location = new Point(443, 10);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(10, 23);
            this.panel6.TabIndex = 3;
            // 
            // btnRetry
            // 
            this.btnRetry.Dock = DockStyle.Right;
            this.btnRetry.Location = new Point(453, 10);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Size = new Size(75, 23);
            this.btnRetry.TabIndex = 2;
            this.btnRetry.Text = "Retry";
            this.btnRetry.UseVisualStyleBackColor = true;
            this.btnRetry.Click += new EventHandler(this.btnRetry_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = DockStyle.Right;
            this.panel4.Location = new Point(528, 10);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(10, 23);
            this.panel4.TabIndex = 1;
            // 
            // panel5
            // 
            this.panel5.Dock = DockStyle.Right;
            this.panel5.Location = new Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(10, 23);
            this.panel5.TabIndex = 2;
            // 
            // btnIgnore
            // 
            this.btnIgnore.Dock = DockStyle.Right;
            this.btnIgnore.Location = new Point(538, 10);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new Size(75, 23);
            this.btnIgnore.TabIndex = 0;
            this.btnIgnore.Text = "Ignore";
            this.btnIgnore.UseVisualStyleBackColor = true;
            this.btnIgnore.Click += new EventHandler(this.btnIgnore_Click);
            // 
            // panel8
            // 
            this.panel8.Dock = DockStyle.Right;
            this.panel8.Location = new Point(613, 10);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(10, 23);
            this.panel8.TabIndex = 8;
            // 
            // btnIgnoreall
            // 
            this.btnIgnoreall.Dock = DockStyle.Right;
            this.btnIgnoreall.Location = new Point(623, 10);
            this.btnIgnoreall.Name = "btnIgnoreall";
            this.btnIgnoreall.Size = new Size(75, 23);
            this.btnIgnoreall.TabIndex = 7;
            this.btnIgnoreall.Text = "Ignore all";
            this.btnIgnoreall.UseVisualStyleBackColor = true;
            this.btnIgnoreall.Click += new EventHandler(this.btnIgnoreall_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.gridData);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 211);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new Padding(10);
            this.panel2.Size = new Size(708, 105);
            this.panel2.TabIndex = 2;
            // 
            // gridData
            // 
            this.gridData.AllowUserToAddRows = false;
            this.gridData.AllowUserToDeleteRows = false;
            this.gridData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridData.Dock = DockStyle.Fill;
            this.gridData.Location = new Point(10, 25);
            this.gridData.Name = "gridData";
            this.gridData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridData.ShowEditingIcon = false;
            this.gridData.Size = new Size(688, 70);
            this.gridData.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.txtError);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new Padding(10);
            this.panel3.Size = new Size(708, 211);
            this.panel3.TabIndex = 3;
            // 
            // txtError
            // 
            this.txtError.Dock = DockStyle.Fill;
            this.txtError.Location = new Point(10, 10);
            this.txtError.Multiline = true;
            this.txtError.Name = "txtError";
            this.txtError.ReadOnly = true;
            this.txtError.ScrollBars = ScrollBars.Both;
            this.txtError.Size = new Size(688, 191);
            this.txtError.TabIndex = 0;
            // 
            // FormEditData
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(708, 359);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimizeBox = false;
            this.Name = "FormEditData";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Error importing data";
            this.FormClosing += new FormClosingEventHandler(this.FormEditData_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.gridData)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
