namespace ImportToolkit {


    public partial class StepObjectType {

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblObjectType = new System.Windows.Forms.Label();
            this.drpType = new System.Windows.Forms.ComboBox();
            this.drpDetailedType = new System.Windows.Forms.ComboBox();
            this.drpSites = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlSite = new System.Windows.Forms.Panel();
            this.pnlImportAs = new System.Windows.Forms.Panel();
            this.pnlRadioButtons = new System.Windows.Forms.Panel();
            this.radSkipIfExists = new System.Windows.Forms.RadioButton();
            this.radInsertAsNew = new System.Windows.Forms.RadioButton();
            this.radUpdateIfExists = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlImportAsProducts = new System.Windows.Forms.Panel();
            this.chkImportAsProducts = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlObjectOptions = new System.Windows.Forms.Panel();
            this.radMNRelations = new System.Windows.Forms.RadioButton();
            this.radSimpleObjects = new System.Windows.Forms.RadioButton();
            this.radAllObjects = new System.Windows.Forms.RadioButton();
            this.lblImportAs = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlAutoPublish = new System.Windows.Forms.Panel();
            this.chkAutoPublish = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pnlSite.SuspendLayout();
            this.pnlImportAs.SuspendLayout();
            this.pnlRadioButtons.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlImportAsProducts.SuspendLayout();
            this.panel3.SuspendLayout();
            this.pnlObjectOptions.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlAutoPublish.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblObjectType
            // 
            this.lblObjectType.AutoSize = true;
            this.lblObjectType.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblObjectType.Location = new System.Drawing.Point(10, 10);
            this.lblObjectType.Name = "lblObjectType";
            this.lblObjectType.Size = new System.Drawing.Size(130, 13);
            this.lblObjectType.TabIndex = 0;
            this.lblObjectType.Text = "Select data type to import:";
            // 
            // drpType
            // 
            this.drpType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpType.FormattingEnabled = true;
            this.drpType.Location = new System.Drawing.Point(0, 3);
            this.drpType.Name = "drpType";
            this.drpType.Size = new System.Drawing.Size(224, 21);
            this.drpType.TabIndex = 1;
            this.drpType.SelectedIndexChanged += new System.EventHandler(this.drpType_SelectedIndexChanged);
            // 
            // drpDetailedType
            // 
            this.drpDetailedType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpDetailedType.FormattingEnabled = true;
            this.drpDetailedType.Location = new System.Drawing.Point(1, 6);
            this.drpDetailedType.Name = "drpDetailedType";
            this.drpDetailedType.Size = new System.Drawing.Size(224, 21);
            this.drpDetailedType.Sorted = true;
            this.drpDetailedType.TabIndex = 2;
            // 
            // drpSites
            // 
            this.drpSites.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpSites.FormattingEnabled = true;
            this.drpSites.Location = new System.Drawing.Point(10, 26);
            this.drpSites.Name = "drpSites";
            this.drpSites.Size = new System.Drawing.Size(224, 21);
            this.drpSites.Sorted = true;
            this.drpSites.TabIndex = 3;
            this.drpSites.SelectedIndexChanged += new System.EventHandler(this.drpSites_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Import data to site:";
            // 
            // pnlSite
            // 
            this.pnlSite.Controls.Add(this.label1);
            this.pnlSite.Controls.Add(this.drpSites);
            this.pnlSite.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSite.Location = new System.Drawing.Point(0, 84);
            this.pnlSite.Name = "pnlSite";
            this.pnlSite.Padding = new System.Windows.Forms.Padding(10);
            this.pnlSite.Size = new System.Drawing.Size(680, 59);
            this.pnlSite.TabIndex = 5;
            // 
            // pnlImportAs
            // 
            this.pnlImportAs.Controls.Add(this.pnlRadioButtons);
            this.pnlImportAs.Controls.Add(this.panel1);
            this.pnlImportAs.Controls.Add(this.pnlImportAsProducts);
            this.pnlImportAs.Controls.Add(this.panel3);
            this.pnlImportAs.Controls.Add(this.pnlObjectOptions);
            this.pnlImportAs.Controls.Add(this.lblImportAs);
            this.pnlImportAs.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlImportAs.Location = new System.Drawing.Point(0, 143);
            this.pnlImportAs.Name = "pnlImportAs";
            this.pnlImportAs.Padding = new System.Windows.Forms.Padding(10);
            this.pnlImportAs.Size = new System.Drawing.Size(680, 263);
            this.pnlImportAs.TabIndex = 6;
            // 
            // pnlRadioButtons
            // 
            this.pnlRadioButtons.Controls.Add(this.radSkipIfExists);
            this.pnlRadioButtons.Controls.Add(this.radInsertAsNew);
            this.pnlRadioButtons.Controls.Add(this.radUpdateIfExists);
            this.pnlRadioButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRadioButtons.Location = new System.Drawing.Point(10, 183);
            this.pnlRadioButtons.Name = "pnlRadioButtons";
            this.pnlRadioButtons.Size = new System.Drawing.Size(660, 74);
            this.pnlRadioButtons.TabIndex = 10;
            // 
            // radSkipIfExists
            // 
            this.radSkipIfExists.AutoSize = true;
            this.radSkipIfExists.Location = new System.Drawing.Point(3, 49);
            this.radSkipIfExists.Name = "radSkipIfExists";
            this.radSkipIfExists.Size = new System.Drawing.Size(121, 17);
            this.radSkipIfExists.TabIndex = 11;
            this.radSkipIfExists.Text = "Skip existing objects";
            this.radSkipIfExists.UseVisualStyleBackColor = true;
            // 
            // radInsertAsNew
            // 
            this.radInsertAsNew.AutoSize = true;
            this.radInsertAsNew.Checked = true;
            this.radInsertAsNew.Location = new System.Drawing.Point(3, 3);
            this.radInsertAsNew.Name = "radInsertAsNew";
            this.radInsertAsNew.Size = new System.Drawing.Size(160, 17);
            this.radInsertAsNew.TabIndex = 10;
            this.radInsertAsNew.TabStop = true;
            this.radInsertAsNew.Text = "Always insert as new objects";
            this.radInsertAsNew.UseVisualStyleBackColor = true;
            // 
            // radUpdateIfExists
            // 
            this.radUpdateIfExists.AutoSize = true;
            this.radUpdateIfExists.Location = new System.Drawing.Point(3, 26);
            this.radUpdateIfExists.Name = "radUpdateIfExists";
            this.radUpdateIfExists.Size = new System.Drawing.Size(219, 17);
            this.radUpdateIfExists.TabIndex = 9;
            this.radUpdateIfExists.Text = "Import new and overwrite existing objects";
            this.radUpdateIfExists.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(10, 159);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(660, 24);
            this.panel1.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Import options:";
            // 
            // pnlImportAsProducts
            // 
            this.pnlImportAsProducts.Controls.Add(this.chkImportAsProducts);
            this.pnlImportAsProducts.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlImportAsProducts.Location = new System.Drawing.Point(10, 134);
            this.pnlImportAsProducts.Name = "pnlImportAsProducts";
            this.pnlImportAsProducts.Size = new System.Drawing.Size(660, 25);
            this.pnlImportAsProducts.TabIndex = 13;
            // 
            // chkImportAsProducts
            // 
            this.chkImportAsProducts.AutoSize = true;
            this.chkImportAsProducts.Location = new System.Drawing.Point(0, 0);
            this.chkImportAsProducts.Name = "chkImportAsProducts";
            this.chkImportAsProducts.Size = new System.Drawing.Size(113, 17);
            this.chkImportAsProducts.TabIndex = 9;
            this.chkImportAsProducts.Text = "Import as products";
            this.chkImportAsProducts.UseVisualStyleBackColor = true;
            this.chkImportAsProducts.CheckedChanged += new System.EventHandler(this.chkImportAsProducts_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.drpDetailedType);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(10, 97);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(660, 37);
            this.panel3.TabIndex = 12;
            // 
            // pnlObjectOptions
            // 
            this.pnlObjectOptions.Controls.Add(this.radMNRelations);
            this.pnlObjectOptions.Controls.Add(this.radSimpleObjects);
            this.pnlObjectOptions.Controls.Add(this.radAllObjects);
            this.pnlObjectOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlObjectOptions.Location = new System.Drawing.Point(10, 23);
            this.pnlObjectOptions.Name = "pnlObjectOptions";
            this.pnlObjectOptions.Size = new System.Drawing.Size(660, 74);
            this.pnlObjectOptions.TabIndex = 11;
            // 
            // radMNRelations
            // 
            this.radMNRelations.AutoSize = true;
            this.radMNRelations.Location = new System.Drawing.Point(3, 49);
            this.radMNRelations.Name = "radMNRelations";
            this.radMNRelations.Size = new System.Drawing.Size(152, 17);
            this.radMNRelations.TabIndex = 11;
            this.radMNRelations.Text = "Many to many relationships";
            this.radMNRelations.UseVisualStyleBackColor = true;
            this.radMNRelations.CheckedChanged += new System.EventHandler(this.radMNRelations_CheckedChanged);
            // 
            // radSimpleObjects
            // 
            this.radSimpleObjects.AutoSize = true;
            this.radSimpleObjects.Checked = true;
            this.radSimpleObjects.Location = new System.Drawing.Point(3, 3);
            this.radSimpleObjects.Name = "radSimpleObjects";
            this.radSimpleObjects.Size = new System.Drawing.Size(96, 17);
            this.radSimpleObjects.TabIndex = 10;
            this.radSimpleObjects.TabStop = true;
            this.radSimpleObjects.Text = "Typical objects";
            this.radSimpleObjects.UseVisualStyleBackColor = true;
            this.radSimpleObjects.CheckedChanged += new System.EventHandler(this.radSimpleObjects_CheckedChanged);
            // 
            // radAllObjects
            // 
            this.radAllObjects.AutoSize = true;
            this.radAllObjects.Location = new System.Drawing.Point(3, 26);
            this.radAllObjects.Name = "radAllObjects";
            this.radAllObjects.Size = new System.Drawing.Size(97, 17);
            this.radAllObjects.TabIndex = 9;
            this.radAllObjects.Text = "All data objects";
            this.radAllObjects.UseVisualStyleBackColor = true;
            this.radAllObjects.CheckedChanged += new System.EventHandler(this.radAllObjects_CheckedChanged);
            // 
            // lblImportAs
            // 
            this.lblImportAs.AutoSize = true;
            this.lblImportAs.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblImportAs.Location = new System.Drawing.Point(10, 10);
            this.lblImportAs.Name = "lblImportAs";
            this.lblImportAs.Size = new System.Drawing.Size(53, 13);
            this.lblImportAs.TabIndex = 7;
            this.lblImportAs.Text = "Import as:";
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.pnlAutoPublish);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.lblObjectType);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(10);
            this.panel2.Size = new System.Drawing.Size(680, 84);
            this.panel2.TabIndex = 7;
            // 
            // pnlAutoPublish
            // 
            this.pnlAutoPublish.Controls.Add(this.chkAutoPublish);
            this.pnlAutoPublish.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAutoPublish.Location = new System.Drawing.Point(10, 56);
            this.pnlAutoPublish.Name = "pnlAutoPublish";
            this.pnlAutoPublish.Size = new System.Drawing.Size(660, 18);
            this.pnlAutoPublish.TabIndex = 11;
            // 
            // chkAutoPublish
            // 
            this.chkAutoPublish.AutoSize = true;
            this.chkAutoPublish.Location = new System.Drawing.Point(3, 1);
            this.chkAutoPublish.Name = "chkAutoPublish";
            this.chkAutoPublish.Size = new System.Drawing.Size(254, 17);
            this.chkAutoPublish.TabIndex = 9;
            this.chkAutoPublish.Text = "Automatically publish pages under workflow";
            this.chkAutoPublish.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.drpType);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(10, 23);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(660, 33);
            this.panel4.TabIndex = 10;
            // 
            // StepObjectType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlImportAs);
            this.Controls.Add(this.pnlSite);
            this.Controls.Add(this.panel2);
            this.Name = "StepObjectType";
            this.Size = new System.Drawing.Size(680, 411);
            this.pnlSite.ResumeLayout(false);
            this.pnlSite.PerformLayout();
            this.pnlImportAs.ResumeLayout(false);
            this.pnlImportAs.PerformLayout();
            this.pnlRadioButtons.ResumeLayout(false);
            this.pnlRadioButtons.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlImportAsProducts.ResumeLayout(false);
            this.pnlImportAsProducts.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.pnlObjectOptions.ResumeLayout(false);
            this.pnlObjectOptions.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlAutoPublish.ResumeLayout(false);
            this.pnlAutoPublish.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblObjectType;
        private System.Windows.Forms.ComboBox drpType;
        private System.Windows.Forms.ComboBox drpDetailedType;
        private System.Windows.Forms.ComboBox drpSites;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlSite;
        private System.Windows.Forms.Panel pnlImportAs;
        private System.Windows.Forms.Label lblImportAs;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton radSkipIfExists;
        private System.Windows.Forms.RadioButton radInsertAsNew;
        private System.Windows.Forms.RadioButton radUpdateIfExists;
        private System.Windows.Forms.Panel pnlRadioButtons;
        private System.Windows.Forms.CheckBox chkAutoPublish;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel pnlObjectOptions;
        private System.Windows.Forms.RadioButton radMNRelations;
        private System.Windows.Forms.RadioButton radSimpleObjects;
        private System.Windows.Forms.RadioButton radAllObjects;
        private System.Windows.Forms.Panel pnlAutoPublish;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel pnlImportAsProducts;
        private System.Windows.Forms.CheckBox chkImportAsProducts;
        private System.Windows.Forms.Panel panel1;
    }
}
