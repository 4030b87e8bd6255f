using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FontXChange
{
    /// <summary>
    /// The program's main window: the table of the fonts found, and the commands that find and
    /// convert them.
    /// </summary>
    public partial class MainWindow : Form
    {
        public ProgressWindow progressWindow = new ProgressWindow();
        public List<FXFontFile> tableDataSource = new List<FXFontFile>();
        internal DataManager dataManager = new DataManager();
        internal FileManager fileManager;
        internal FFManager ffManager = new FFManager();
        internal FXSettings settings = new FXSettings();

        public MainWindow()
        {
            InitializeComponent();
            fileManager = new FileManager(dataManager)
            {
                parentForm = this,
                progressBar = progressBar,
                progressLabel = progressLabel
            };
            ffManager.commandDelegate = this;
        }

        private void addFontsButton_Click(object sender, EventArgs e)
        {
            var paths = fileManager.selectFilesToScan();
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
                fileManager.scanFolders(paths[0]);
            }
        }

        private void cancelScanButton_Click(object sender, EventArgs e)
        {
            fileManager.cancelScan();
        }

        /// <summary>
        /// Shows the fonts of the DataManager, one row per typeface.
        /// </summary>
        public void handleSearchResults()
        {
            tableDataSource = new List<FXFontFile>(dataManager.fontFileItems);
            fontTable.Rows.Clear();
            foreach (var fontFile in tableDataSource)
            {
                foreach (var fontStatus in fontFile.fontStatusList)
                {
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
                fontTable.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void fontTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A row gets its typeface as Tag once it is filled, so filling the table changes nothing.
            var fontStatus = e.RowIndex < 0 ? null : fontTable.Rows[e.RowIndex].Tag as FXStatus;
            if (fontStatus == null)
                return;
            var value = fontTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (e.ColumnIndex == checkColumn.Index)
            {
                // Only checked files are converted; the other rows of a collection follow its check.
                tableDataSource[fontStatus.parentIndex].isChecked = (bool)value;
                foreach (DataGridViewRow row in fontTable.Rows)
                {
                    if (((FXStatus)row.Tag).parentIndex == fontStatus.parentIndex && !value.Equals(row.Cells[e.ColumnIndex].Value))
                        row.Cells[e.ColumnIndex].Value = value;
                }
            }
        }

        private string statusText(FXFontFile fontFile, FXStatus fontStatus)
        {
            if (fontStatus.fontErrorsInfo.Count > 0)
                return string.Join(", ", fontStatus.fontErrorsInfo);
            return "OK";
        }

        public void commandDidFinish(string commandName, string responseData, string errorData, string fontPath)
        {
        }

        public void commandFailed(string commandName, string responseData, string errorData, string fontPath)
        {
        }
    }
}
