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
