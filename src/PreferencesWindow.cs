/*
 * Lets the user edit the stored conversion options in a dialog. The constructor fills the encoding
 * list and copies the current FXSettings values into the controls. OK copies the controls back
 * into settings and saves Settings.Default. Cancel reloads Settings.Default, and Reset restores
 * defaults through FXSettings and then refreshes the controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FontXChange.Properties;

namespace FontXChange
{
    /// <summary>
    /// The conversion options and encoding; OK saves them, Cancel keeps nothing.
    /// </summary>
    public partial class PreferencesWindow : Form
    {
        /// <summary>
        /// Each dialog reads and writes the options through its own FXSettings instance.
        /// </summary>
        private FXSettings settings = new FXSettings();

        public PreferencesWindow()
        {
            InitializeComponent();
            // Each item is an enum name without its "kEncoding" prefix, so kEncodingLatin2 shows
            // as "Latin2". Positions follow the enum's value order, and the form treats a position
            // as the stored encoding number, so the two agree while the values run 0, 1, 2 and so
            // on.
            encodingComboBox.Items.AddRange(Enum.GetNames(typeof(ConversionEncoding)).Select(name => name.Replace("kEncoding", "")).ToArray());
            // Runs after the items are added, because setting SelectedIndex to a position the list
            // does not yet hold throws.
            showSettings();
        }

        private void showSettings()
        {
            createFoldersCheckBox.Checked = settings.createFolders;
            showFoldersCheckBox.Checked = settings.showFolders;
            overwriteExistingCheckBox.Checked = settings.overwriteExisting;
            useFontNameCheckBox.Checked = settings.useFontName;
            generatePFBCheckBox.Checked = settings.generatePFB;
            generateAFMCheckBox.Checked = settings.generateAFM;
            generateHTMLfileCheckBox.Checked = settings.generateHTMLfile;
            showHTMLfileCheckBox.Checked = settings.showHTMLfile;
            encodingComboBox.SelectedIndex = settings.conversionEncoding;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            settings.createFolders = createFoldersCheckBox.Checked;
            settings.showFolders = showFoldersCheckBox.Checked;
            settings.overwriteExisting = overwriteExistingCheckBox.Checked;
            settings.useFontName = useFontNameCheckBox.Checked;
            settings.generatePFB = generatePFBCheckBox.Checked;
            settings.generateAFM = generateAFMCheckBox.Checked;
            settings.generateHTMLfile = generateHTMLfileCheckBox.Checked;
            settings.showHTMLfile = showHTMLfileCheckBox.Checked;
            settings.conversionEncoding = encodingComboBox.SelectedIndex;
            // Saving happens only here, after every control has been copied into settings.
            Settings.Default.Save();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Drops anything in Settings.Default that was not saved. On this path the controls are
            // never copied into settings.
            Settings.Default.Reload();
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            settings.resetUserPreferences();
            // The controls are refreshed from settings so the dialog shows the defaults at once.
            showSettings();
        }
    }
}
