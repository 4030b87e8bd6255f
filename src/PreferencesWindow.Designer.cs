namespace FontXChange
{
    partial class PreferencesWindow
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
            this.createFoldersCheckBox = new System.Windows.Forms.CheckBox();
            this.showFoldersCheckBox = new System.Windows.Forms.CheckBox();
            this.overwriteExistingCheckBox = new System.Windows.Forms.CheckBox();
            this.useFontNameCheckBox = new System.Windows.Forms.CheckBox();
            this.generatePFBCheckBox = new System.Windows.Forms.CheckBox();
            this.generateAFMCheckBox = new System.Windows.Forms.CheckBox();
            this.generateHTMLfileCheckBox = new System.Windows.Forms.CheckBox();
            this.showHTMLfileCheckBox = new System.Windows.Forms.CheckBox();
            this.encodingLabel = new System.Windows.Forms.Label();
            this.encodingComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.resetButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // createFoldersCheckBox
            // 
            this.createFoldersCheckBox.AutoSize = true;
            this.createFoldersCheckBox.Location = new System.Drawing.Point(12, 12);
            this.createFoldersCheckBox.Name = "createFoldersCheckBox";
            this.createFoldersCheckBox.Size = new System.Drawing.Size(300, 17);
            this.createFoldersCheckBox.TabIndex = 0;
            this.createFoldersCheckBox.Text = "Create a folder for each format";
            this.createFoldersCheckBox.UseVisualStyleBackColor = true;
            // 
            // showFoldersCheckBox
            // 
            this.showFoldersCheckBox.AutoSize = true;
            this.showFoldersCheckBox.Location = new System.Drawing.Point(12, 35);
            this.showFoldersCheckBox.Name = "showFoldersCheckBox";
            this.showFoldersCheckBox.Size = new System.Drawing.Size(300, 17);
            this.showFoldersCheckBox.TabIndex = 1;
            this.showFoldersCheckBox.Text = "Open the folder when done";
            this.showFoldersCheckBox.UseVisualStyleBackColor = true;
            // 
            // overwriteExistingCheckBox
            // 
            this.overwriteExistingCheckBox.AutoSize = true;
            this.overwriteExistingCheckBox.Location = new System.Drawing.Point(12, 58);
            this.overwriteExistingCheckBox.Name = "overwriteExistingCheckBox";
            this.overwriteExistingCheckBox.Size = new System.Drawing.Size(300, 17);
            this.overwriteExistingCheckBox.TabIndex = 2;
            this.overwriteExistingCheckBox.Text = "Overwrite existing files";
            this.overwriteExistingCheckBox.UseVisualStyleBackColor = true;
            // 
            // useFontNameCheckBox
            // 
            this.useFontNameCheckBox.AutoSize = true;
            this.useFontNameCheckBox.Location = new System.Drawing.Point(12, 81);
            this.useFontNameCheckBox.Name = "useFontNameCheckBox";
            this.useFontNameCheckBox.Size = new System.Drawing.Size(300, 17);
            this.useFontNameCheckBox.TabIndex = 3;
            this.useFontNameCheckBox.Text = "Use the font name as the family name";
            this.useFontNameCheckBox.UseVisualStyleBackColor = true;
            // 
            // generatePFBCheckBox
            // 
            this.generatePFBCheckBox.AutoSize = true;
            this.generatePFBCheckBox.Location = new System.Drawing.Point(12, 104);
            this.generatePFBCheckBox.Name = "generatePFBCheckBox";
            this.generatePFBCheckBox.Size = new System.Drawing.Size(300, 17);
            this.generatePFBCheckBox.TabIndex = 4;
            this.generatePFBCheckBox.Text = "Generate binary PostScript (.pfb)";
            this.generatePFBCheckBox.UseVisualStyleBackColor = true;
            // 
            // generateAFMCheckBox
            // 
            this.generateAFMCheckBox.AutoSize = true;
            this.generateAFMCheckBox.Location = new System.Drawing.Point(12, 127);
            this.generateAFMCheckBox.Name = "generateAFMCheckBox";
            this.generateAFMCheckBox.Size = new System.Drawing.Size(300, 17);
            this.generateAFMCheckBox.TabIndex = 5;
            this.generateAFMCheckBox.Text = "Generate font metrics (.afm)";
            this.generateAFMCheckBox.UseVisualStyleBackColor = true;
            // 
            // generateHTMLfileCheckBox
            // 
            this.generateHTMLfileCheckBox.AutoSize = true;
            this.generateHTMLfileCheckBox.Location = new System.Drawing.Point(12, 150);
            this.generateHTMLfileCheckBox.Name = "generateHTMLfileCheckBox";
            this.generateHTMLfileCheckBox.Size = new System.Drawing.Size(300, 17);
            this.generateHTMLfileCheckBox.TabIndex = 6;
            this.generateHTMLfileCheckBox.Text = "Generate sample HTML pages for web fonts";
            this.generateHTMLfileCheckBox.UseVisualStyleBackColor = true;
            // 
            // showHTMLfileCheckBox
            // 
            this.showHTMLfileCheckBox.AutoSize = true;
            this.showHTMLfileCheckBox.Location = new System.Drawing.Point(12, 173);
            this.showHTMLfileCheckBox.Name = "showHTMLfileCheckBox";
            this.showHTMLfileCheckBox.Size = new System.Drawing.Size(300, 17);
            this.showHTMLfileCheckBox.TabIndex = 7;
            this.showHTMLfileCheckBox.Text = "Show the sample HTML pages";
            this.showHTMLfileCheckBox.UseVisualStyleBackColor = true;
            // 
            // encodingLabel
            // 
            this.encodingLabel.AutoSize = true;
            this.encodingLabel.Location = new System.Drawing.Point(12, 205);
            this.encodingLabel.Name = "encodingLabel";
            this.encodingLabel.Size = new System.Drawing.Size(55, 13);
            this.encodingLabel.TabIndex = 8;
            this.encodingLabel.Text = "Encoding:";
            // 
            // encodingComboBox
            // 
            this.encodingComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.encodingComboBox.FormattingEnabled = true;
            this.encodingComboBox.Location = new System.Drawing.Point(80, 202);
            this.encodingComboBox.Name = "encodingComboBox";
            this.encodingComboBox.Size = new System.Drawing.Size(256, 21);
            this.encodingComboBox.TabIndex = 9;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(180, 242);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(261, 242);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(12, 242);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(75, 23);
            this.resetButton.TabIndex = 12;
            this.resetButton.Text = "Reset";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // PreferencesWindow
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(348, 277);
            this.Controls.Add(this.createFoldersCheckBox);
            this.Controls.Add(this.showFoldersCheckBox);
            this.Controls.Add(this.overwriteExistingCheckBox);
            this.Controls.Add(this.useFontNameCheckBox);
            this.Controls.Add(this.generatePFBCheckBox);
            this.Controls.Add(this.generateAFMCheckBox);
            this.Controls.Add(this.generateHTMLfileCheckBox);
            this.Controls.Add(this.showHTMLfileCheckBox);
            this.Controls.Add(this.encodingLabel);
            this.Controls.Add(this.encodingComboBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.resetButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.CheckBox createFoldersCheckBox;
        internal System.Windows.Forms.CheckBox showFoldersCheckBox;
        internal System.Windows.Forms.CheckBox overwriteExistingCheckBox;
        internal System.Windows.Forms.CheckBox useFontNameCheckBox;
        internal System.Windows.Forms.CheckBox generatePFBCheckBox;
        internal System.Windows.Forms.CheckBox generateAFMCheckBox;
        internal System.Windows.Forms.CheckBox generateHTMLfileCheckBox;
        internal System.Windows.Forms.CheckBox showHTMLfileCheckBox;
        private System.Windows.Forms.Label encodingLabel;
        internal System.Windows.Forms.ComboBox encodingComboBox;
        internal System.Windows.Forms.Button okButton;
        internal System.Windows.Forms.Button cancelButton;
        internal System.Windows.Forms.Button resetButton;
    }
}
