namespace FontXChange
{
    partial class MainWindow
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.addFontsButton = new System.Windows.Forms.Button();
            this.addFolderButton = new System.Windows.Forms.Button();
            this.cancelScanButton = new System.Windows.Forms.Button();
            this.preferencesButton = new System.Windows.Forms.Button();
            this.fontTable = new System.Windows.Forms.DataGridView();
            this.checkColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.fontNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.familyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.psNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.styleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.versionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.copyrightColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.convertToLabel = new System.Windows.Forms.Label();
            this.convertToComboBox = new System.Windows.Forms.ComboBox();
            this.convertButton = new System.Windows.Forms.Button();
            this.writeLogCheckBox = new System.Windows.Forms.CheckBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.progressLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.fontTable)).BeginInit();
            this.SuspendLayout();
            // 
            // addFontsButton
            // 
            this.addFontsButton.Location = new System.Drawing.Point(12, 12);
            this.addFontsButton.Name = "addFontsButton";
            this.addFontsButton.Size = new System.Drawing.Size(100, 23);
            this.addFontsButton.TabIndex = 0;
            this.addFontsButton.Text = "Add Fonts...";
            this.addFontsButton.UseVisualStyleBackColor = true;
            this.addFontsButton.Click += new System.EventHandler(this.addFontsButton_Click);
            // 
            // addFolderButton
            // 
            this.addFolderButton.Location = new System.Drawing.Point(118, 12);
            this.addFolderButton.Name = "addFolderButton";
            this.addFolderButton.Size = new System.Drawing.Size(100, 23);
            this.addFolderButton.TabIndex = 1;
            this.addFolderButton.Text = "Add Folder...";
            this.addFolderButton.UseVisualStyleBackColor = true;
            this.addFolderButton.Click += new System.EventHandler(this.addFolderButton_Click);
            // 
            // cancelScanButton
            // 
            this.cancelScanButton.Location = new System.Drawing.Point(224, 12);
            this.cancelScanButton.Name = "cancelScanButton";
            this.cancelScanButton.Size = new System.Drawing.Size(100, 23);
            this.cancelScanButton.TabIndex = 2;
            this.cancelScanButton.Text = "Cancel Scan";
            this.cancelScanButton.UseVisualStyleBackColor = true;
            this.cancelScanButton.Click += new System.EventHandler(this.cancelScanButton_Click);
            // 
            // preferencesButton
            // 
            this.preferencesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.preferencesButton.Location = new System.Drawing.Point(772, 12);
            this.preferencesButton.Name = "preferencesButton";
            this.preferencesButton.Size = new System.Drawing.Size(100, 23);
            this.preferencesButton.TabIndex = 3;
            this.preferencesButton.Text = "Preferences...";
            this.preferencesButton.UseVisualStyleBackColor = true;
            this.preferencesButton.Click += new System.EventHandler(this.preferencesButton_Click);
            // 
            // fontTable
            // 
            this.fontTable.AllowUserToAddRows = false;
            this.fontTable.AllowUserToDeleteRows = false;
            this.fontTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fontTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.fontTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.checkColumn,
            this.fontNameColumn,
            this.familyColumn,
            this.psNameColumn,
            this.styleColumn,
            this.versionColumn,
            this.copyrightColumn,
            this.typeColumn,
            this.statusColumn});
            this.fontTable.Location = new System.Drawing.Point(12, 41);
            this.fontTable.Name = "fontTable";
            this.fontTable.RowHeadersVisible = false;
            this.fontTable.Size = new System.Drawing.Size(860, 440);
            this.fontTable.TabIndex = 4;
            this.fontTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.fontTable_CellValueChanged);
            this.fontTable.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.fontTable_CellContentClick);
            // 
            // checkColumn
            // 
            this.checkColumn.HeaderText = "";
            this.checkColumn.Name = "checkColumn";
            this.checkColumn.Width = 30;
            // 
            // fontNameColumn
            // 
            this.fontNameColumn.HeaderText = "Font Name";
            this.fontNameColumn.Name = "fontNameColumn";
            this.fontNameColumn.Width = 140;
            // 
            // familyColumn
            // 
            this.familyColumn.HeaderText = "Family";
            this.familyColumn.Name = "familyColumn";
            // 
            // psNameColumn
            // 
            this.psNameColumn.HeaderText = "PostScript Name";
            this.psNameColumn.Name = "psNameColumn";
            this.psNameColumn.Width = 120;
            // 
            // styleColumn
            // 
            this.styleColumn.HeaderText = "Style";
            this.styleColumn.Name = "styleColumn";
            this.styleColumn.Width = 70;
            // 
            // versionColumn
            // 
            this.versionColumn.HeaderText = "Version";
            this.versionColumn.Name = "versionColumn";
            this.versionColumn.Width = 80;
            // 
            // copyrightColumn
            // 
            this.copyrightColumn.HeaderText = "Copyright";
            this.copyrightColumn.Name = "copyrightColumn";
            this.copyrightColumn.Width = 120;
            // 
            // typeColumn
            // 
            this.typeColumn.HeaderText = "Type";
            this.typeColumn.Name = "typeColumn";
            this.typeColumn.ReadOnly = true;
            this.typeColumn.Width = 80;
            // 
            // statusColumn
            // 
            this.statusColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.statusColumn.HeaderText = "Status";
            this.statusColumn.Name = "statusColumn";
            this.statusColumn.ReadOnly = true;
            // 
            // convertToLabel
            // 
            this.convertToLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.convertToLabel.AutoSize = true;
            this.convertToLabel.Location = new System.Drawing.Point(12, 496);
            this.convertToLabel.Name = "convertToLabel";
            this.convertToLabel.Size = new System.Drawing.Size(59, 13);
            this.convertToLabel.TabIndex = 5;
            this.convertToLabel.Text = "Convert to:";
            // 
            // convertToComboBox
            // 
            this.convertToComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.convertToComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.convertToComboBox.FormattingEnabled = true;
            this.convertToComboBox.Items.AddRange(new object[] {
            "TrueType (Windows) .ttf",
            "TrueType (Macintosh) .ttf.bin",
            "OpenType .otf",
            "PostScript Type 1 (Windows)",
            "PostScript Type 1 (Macintosh) .bin",
            "Web Font WOFF",
            "Web Font WOFF2",
            "Web Font SVG",
            "Web Font EOT",
            "All Web Fonts"});
            this.convertToComboBox.Location = new System.Drawing.Point(77, 492);
            this.convertToComboBox.Name = "convertToComboBox";
            this.convertToComboBox.Size = new System.Drawing.Size(220, 21);
            this.convertToComboBox.TabIndex = 6;
            // 
            // convertButton
            // 
            this.convertButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.convertButton.Location = new System.Drawing.Point(303, 491);
            this.convertButton.Name = "convertButton";
            this.convertButton.Size = new System.Drawing.Size(100, 23);
            this.convertButton.TabIndex = 7;
            this.convertButton.Text = "Convert...";
            this.convertButton.UseVisualStyleBackColor = true;
            this.convertButton.Click += new System.EventHandler(this.convertButton_Click);
            // 
            // writeLogCheckBox
            // 
            this.writeLogCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.writeLogCheckBox.AutoSize = true;
            this.writeLogCheckBox.Location = new System.Drawing.Point(420, 495);
            this.writeLogCheckBox.Name = "writeLogCheckBox";
            this.writeLogCheckBox.Size = new System.Drawing.Size(97, 17);
            this.writeLogCheckBox.TabIndex = 8;
            this.writeLogCheckBox.Text = "Write Log File";
            this.writeLogCheckBox.UseVisualStyleBackColor = true;
            this.writeLogCheckBox.CheckedChanged += new System.EventHandler(this.writeLogCheckBox_CheckedChanged);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(12, 526);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(860, 23);
            this.progressBar.TabIndex = 10;
            // 
            // progressLabel
            // 
            this.progressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressLabel.Location = new System.Drawing.Point(12, 552);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(860, 20);
            this.progressLabel.TabIndex = 11;
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 581);
            this.Controls.Add(this.addFontsButton);
            this.Controls.Add(this.addFolderButton);
            this.Controls.Add(this.cancelScanButton);
            this.Controls.Add(this.preferencesButton);
            this.Controls.Add(this.fontTable);
            this.Controls.Add(this.convertToLabel);
            this.Controls.Add(this.convertToComboBox);
            this.Controls.Add(this.convertButton);
            this.Controls.Add(this.writeLogCheckBox);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.progressLabel);
            this.MinimumSize = new System.Drawing.Size(640, 400);
            this.Name = "MainWindow";
            this.Text = "FontXChange";
            ((System.ComponentModel.ISupportInitialize)(this.fontTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button addFontsButton;
        private System.Windows.Forms.Button addFolderButton;
        private System.Windows.Forms.Button cancelScanButton;
        private System.Windows.Forms.Button preferencesButton;
        internal System.Windows.Forms.DataGridView fontTable;
        internal System.Windows.Forms.DataGridViewCheckBoxColumn checkColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn fontNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn familyColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn psNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn styleColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn versionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn copyrightColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn typeColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn statusColumn;
        private System.Windows.Forms.Label convertToLabel;
        internal System.Windows.Forms.ComboBox convertToComboBox;
        private System.Windows.Forms.Button convertButton;
        internal System.Windows.Forms.CheckBox writeLogCheckBox;
        internal System.Windows.Forms.ProgressBar progressBar;
        internal System.Windows.Forms.Label progressLabel;
    }
}
