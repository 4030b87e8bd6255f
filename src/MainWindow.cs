/*
 * Holds the list of found font files and drives their conversion. Files picked in a dialog or
 * found by a FileManager folder scan go into the DataManager, and handleSearchResults copies its
 * items into tableDataSource and shows one grid row per typeface, each tagged with its FXStatus,
 * whose parentIndex points back into tableDataSource. Check marks set isChecked on the parent
 * file, and name edits become modified names on the FXStatus. convertFonts hands the typefaces of
 * checked files to FFManager on a thread-pool thread, and FFManager reports back through
 * commandDidFinish or commandFailed, which mark convertingFontFile and refresh the Status column
 * on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace FontXChange
{
    /// <summary>
    /// The program's main window: the table of the fonts found, and the commands that find and
    /// convert them.
    /// </summary>
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Shown modeless while converting; its bar counts typefaces, not files.
        /// </summary>
        public ProgressWindow progressWindow = new ProgressWindow();
        /// <summary>
        /// FXStatus.parentIndex is read as an index into this list, so it must only be replaced
        /// together with the grid rows.
        /// </summary>
        public List<FXFontFile> tableDataSource = new List<FXFontFile>();
        internal DataManager dataManager = new DataManager();
        /// <summary>
        /// Built in the constructor because it needs the DataManager and this window's progress
        /// controls.
        /// </summary>
        internal FileManager fileManager;
        internal FFManager ffManager = new FFManager();
        internal FXSettings settings = new FXSettings();
        /// <summary>
        /// While true, convertButton_Click shows no destination dialog, so a second conversion
        /// cannot start.
        /// </summary>
        public bool isConverting = false;
        /// <summary>
        /// Written by the worker before each typeface is converted and read by the FFManager
        /// callbacks to know which file a result belongs to.
        /// </summary>
        private FXFontFile convertingFontFile;
        /// <summary>
        /// The destination after any per-format subfolder was made; stored on converted files as
        /// convertedURL.
        /// </summary>
        private string convertingFolderPath;

        // The target and platform of each entry of the Convert to list, in its order.
        private readonly ConversionType[] conversionTargets = {
            ConversionType.kTargetTrueType, ConversionType.kTargetTrueType, ConversionType.kTargetOpenType,
            ConversionType.kTargetType1, ConversionType.kTargetType1, ConversionType.kTargetWebFont,
            ConversionType.kTargetWebFont, ConversionType.kTargetWebFont, ConversionType.kTargetWebFont,
            ConversionType.kTargetWebFont };
        /// <summary>
        /// Both arrays are indexed by the Convert to list's SelectedIndex, so they must keep its
        /// ten entries and order: index 6, "Web Font WOFF2", gives kTargetWebFont with
        /// kWebFontWOFF2, while for index 9 the target entry is never read.
        /// </summary>
        private readonly ConversionPlatform[] conversionPlatforms = {
            ConversionPlatform.kWindows, ConversionPlatform.kMacintosh, ConversionPlatform.kUndefined,
            ConversionPlatform.kWindows, ConversionPlatform.kMacintosh, ConversionPlatform.kWebFontWOFF,
            ConversionPlatform.kWebFontWOFF2, ConversionPlatform.kWebFontSVG, ConversionPlatform.kWebFontEOT,
            ConversionPlatform.kWebFontAll };

        public MainWindow()
        {
            InitializeComponent();
            // Scan progress goes to this window's own bar and label, not to progressWindow.
            fileManager = new FileManager(dataManager)
            {
                parentForm = this,
                progressBar = progressBar,
                progressLabel = progressLabel
            };
            // Routes FFManager's command results to commandDidFinish and commandFailed.
            ffManager.commandDelegate = this;
            // As a drop-down list the box can then only change to another entry, so SelectedIndex
            // stays a valid index into the two conversion arrays.
            convertToComboBox.SelectedIndex = 0;
        }

        private void addFontsButton_Click(object sender, EventArgs e)
        {
            var paths = fileManager.selectFilesToScan();
            // With no paths the current list and grid stay as they are.
            if (paths.Count > 0)
            {
                addFontFiles(paths);
            }
        }

        /// <summary>
        /// Replaces the list with the given font files, as a folder scan does.
        /// </summary>
        internal void addFontFiles(List<string> paths)
        {
            // Cleared first, so picked files replace earlier results rather than extend them.
            dataManager.removeAllFontFileItems();
            foreach (var path in paths)
            {
                dataManager.addFontFileItem(path);
            }
            handleSearchResults();
        }

        private void addFolderButton_Click(object sender, EventArgs e)
        {
            var paths = fileManager.selectFoldersToScan();
            if (paths.Count > 0)
            {
                // Only the first chosen folder is scanned.
                fileManager.scanFolders(paths[0]);
            }
        }

        private void cancelScanButton_Click(object sender, EventArgs e)
        {
            fileManager.cancelScan();
        }

        private void preferencesButton_Click(object sender, EventArgs e)
        {
            using (var preferencesWindow = new PreferencesWindow())
            {
                preferencesWindow.ShowDialog(this);
            }
        }

        /// <summary>
        /// Shows the fonts of the DataManager, one row per typeface.
        /// </summary>
        public void handleSearchResults()
        {
            // A new list, so the indices in row Tags don't move if DataManager's own list changes;
            // the FXFontFile objects are shared with it.
            tableDataSource = new List<FXFontFile>(dataManager.fontFileItems);
            // Each row gets its Tag only after Add, so the CellValueChanged events raised while
            // filling find no Tag and change nothing.
            fontTable.Rows.Clear();
            foreach (var fontFile in tableDataSource)
            {
                foreach (var fontStatus in fontFile.fontStatusList)
                {
                    // A collection file with three typefaces gives three rows, each showing the
                    // file's single isChecked.
                    var rowIndex = fontTable.Rows.Add(fontFile.isChecked, fontStatus.fontName, fontStatus.familyName,
                        fontStatus.PSname, fontStatus.fontStyle, fontStatus.fontVersion, fontStatus.copyright,
                        fontStatus.fontType.ToString(), statusText(fontFile, fontStatus));
                    fontTable.Rows[rowIndex].Tag = fontStatus;
                }
            }
        }

        private void fontTable_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A check box commits at once, so that CellValueChanged follows the click.
            if (e.ColumnIndex == checkColumn.Index)
            {
                // Without the commit the check box stays in edit mode and CellValueChanged waits
                // until the cell loses focus.
                fontTable.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void fontTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A row gets its typeface as Tag once it is filled, so filling the table changes nothing.
            var fontStatus = e.RowIndex < 0 ? null : fontTable.Rows[e.RowIndex].Tag as FXStatus;
            // Covers header cells and rows not yet tagged.
            if (fontStatus == null)
                return;
            // Convert.ToString turns an emptied cell's null into an empty string.
            var value = fontTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (e.ColumnIndex == checkColumn.Index)
            {
                // Only checked files are converted; the other rows of a collection follow its check.
                tableDataSource[fontStatus.parentIndex].isChecked = (bool)value;
                // Setting a sibling's cell raises this handler again; the Equals test ends that
                // chain, since rows already holding the value are skipped. Checking row 0 of a
                // two-typeface file sets row 1, whose own event then finds both rows equal.
                foreach (DataGridViewRow row in fontTable.Rows)
                {
                    if (((FXStatus)row.Tag).parentIndex == fontStatus.parentIndex && !value.Equals(row.Cells[e.ColumnIndex].Value))
                        row.Cells[e.ColumnIndex].Value = value;
                }
            }
            else if (!fontTable.Columns[e.ColumnIndex].ReadOnly)
            {
                // Only the six name columns get here, since Type and Status are read-only.
                renameTypeface(fontStatus, e.ColumnIndex, Convert.ToString(value));
            }
        }

        /// <summary>
        /// convertFont uses all six modified names once modifiedFontName is set, so the first edit
        /// of a typeface copies its names before it stores the edit.
        /// </summary>
        private void renameTypeface(FXStatus fontStatus, int columnIndex, string name)
        {
            if (fontStatus.modifiedFontName == null)
            {
                fontStatus.modifiedFontName = fontStatus.fontName;
                fontStatus.modifiedFamilyName = fontStatus.familyName;
                fontStatus.modifiedPSname = fontStatus.PSname;
                fontStatus.modifiedFontStyle = fontStatus.fontStyle;
                fontStatus.modifiedCopyright = fontStatus.copyright;
                fontStatus.modifiedFontVersion = fontStatus.fontVersion;
            }
            // Any other column leaves the copied names as they are.
            if (columnIndex == fontNameColumn.Index)
                fontStatus.modifiedFontName = name;
            else if (columnIndex == familyColumn.Index)
                fontStatus.modifiedFamilyName = name;
            else if (columnIndex == psNameColumn.Index)
                fontStatus.modifiedPSname = name;
            else if (columnIndex == styleColumn.Index)
                fontStatus.modifiedFontStyle = name;
            else if (columnIndex == versionColumn.Index)
                fontStatus.modifiedFontVersion = name;
            else if (columnIndex == copyrightColumn.Index)
                fontStatus.modifiedCopyright = name;
        }

        private void writeLogCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Passed to FFManager at once, so it takes effect from the next command it runs.
            ffManager.doLogging = writeLogCheckBox.Checked;
        }

        private void convertButton_Click(object sender, EventArgs e)
        {
            var folderBrowserDialog = new FolderBrowserDialog()
            {
                Description = "Select a destination folder:",
                ShowNewFolderButton = true
            };
            // The dialog is only shown when no conversion runs; cancelling it does nothing.
            if (!isConverting && folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                convertFonts(folderBrowserDialog.SelectedPath);
            }
        }

        /// <summary>
        /// Converts each typeface of the checked fonts, on a worker thread as FileManager scans, to
        /// the format chosen in the Convert to list.
        /// </summary>
        internal void convertFonts(string folderPath)
        {
            // Read here on the UI thread, before the worker starts, and captured by the worker's
            // closure.
            var formatIndex = convertToComboBox.SelectedIndex;
            ffManager.conversionEncoding = (ConversionEncoding)settings.conversionEncoding;
            if (settings.createFolders)
            {
                // The subfolder takes the list entry's text, e.g. "OpenType .otf"; CreateDirectory
                // returns an existing folder as it is.
                folderPath = Directory.CreateDirectory(Path.Combine(folderPath, convertToComboBox.Text)).FullName;
            }
            convertingFolderPath = folderPath;
            var fontStatusList = new List<FXStatus>();
            foreach (var fontFile in tableDataSource.Where(fontFile => fontFile.isChecked))
            {
                // Reset so statusText shows fresh results, not those of an earlier conversion.
                fontFile.isConverted = false;
                fontFile.gotConversionError = false;
                fontStatusList.AddRange(fontFile.fontStatusList);
            }
            isConverting = true;
            // Two checked files with one and three typefaces give a Maximum of 4, reached when the
            // last typeface is done.
            progressWindow.progressBar.Maximum = fontStatusList.Count;
            progressWindow.progressBar.Value = 0;
            progressWindow.Show(this);
            // Typefaces are converted one at a time in list order; every control change goes
            // through BeginInvoke because controls belong to the UI thread.
            ThreadPool.QueueUserWorkItem((s) =>
            {
                foreach (var fontStatus in fontStatusList)
                {
                    // Set before each conversion so the callbacks it triggers mark the right file.
                    convertingFontFile = tableDataSource[fontStatus.parentIndex];
                    BeginInvoke(new Action(() => { progressWindow.progressLabel.Text = "Converting " + fontStatus.fontName + "..."; }));
                    // kWebFontAll makes every web format in one call, so target and platform are
                    // not set for it.
                    if (conversionPlatforms[formatIndex] == ConversionPlatform.kWebFontAll)
                    {
                        ffManager.convertWebFontsAll(fontStatus, folderPath);
                    }
                    else
                    {
                        ffManager.conversionTarget = conversionTargets[formatIndex];
                        ffManager.conversionPlatform = conversionPlatforms[formatIndex];
                        ffManager.convertFont(fontStatus, folderPath);
                    }
                    // Posted after the conversion call returns, once per typeface.
                    BeginInvoke(new Action(() => { progressWindow.progressBar.Value += 1; }));
                }
                // Posted after all progress updates, so it runs after them on the UI thread.
                BeginInvoke(new Action(() => { finishConversion(folderPath); }));
            });
        }

        private void finishConversion(string folderPath)
        {
            // Several fonts converted to web fonts leave their sample pages for one table of contents.
            if (ffManager.htmlDocsList.Count > 0)
            {
                ffManager.generateTableHTMLFile(folderPath);
                // Emptied so the next conversion's table lists only its own pages.
                ffManager.htmlDocsList.Clear();
            }
            progressWindow.Hide();
            // Cleared only after the table page is written and the window hidden.
            isConverting = false;
            if (settings.showFolders)
            {
                // Opens the destination folder through the shell.
                Process.Start(folderPath);
            }
        }

        private string statusText(FXFontFile fontFile, FXStatus fontStatus)
        {
            // A conversion error wins over success, and both over scan errors; an unconverted
            // typeface with fontErrorsInfo "a" and "b" shows "a, b".
            if (fontFile.gotConversionError)
                return fontFile.conversionErrorMessage;
            if (fontFile.isConverted)
                return "Converted";
            if (fontStatus.fontErrorsInfo.Count > 0)
                return string.Join(", ", fontStatus.fontErrorsInfo);
            return "OK";
        }

        /// <summary>
        /// FFManager reports each result on the conversion's worker thread. A failure is marked on
        /// the font being converted, whose path makeEOT and makeWOFF2 don't pass, and a later
        /// success for it leaves the failure shown.
        /// </summary>
        public void commandDidFinish(string commandName, string responseData, string errorData, string fontPath)
        {
            // Read now on the worker thread, because convertingFontFile may already name the next
            // file when the posted delegate runs.
            var fontFile = convertingFontFile;
            BeginInvoke(new Action(() =>
            {
                if (!fontFile.gotConversionError)
                {
                    fontFile.isConverted = true;
                    fontFile.convertedURL = convertingFolderPath;
                }
                showConversionResults();
            }));
        }

        public void commandFailed(string commandName, string responseData, string errorData, string fontPath)
        {
            var fontFile = convertingFontFile;
            BeginInvoke(new Action(() =>
            {
                fontFile.gotConversionError = true;
                // The error text is shown in the Status column of every row of the file.
                fontFile.conversionErrorMessage = errorData;
                showConversionResults();
            }));
        }

        private void showConversionResults()
        {
            // Every row is rewritten, so all typefaces of a collection show their file's result.
            foreach (DataGridViewRow row in fontTable.Rows)
            {
                var fontStatus = (FXStatus)row.Tag;
                row.Cells[statusColumn.Index].Value = statusText(tableDataSource[fontStatus.parentIndex], fontStatus);
            }
        }
    }
}
