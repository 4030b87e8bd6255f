/*
 * Wraps the application's generated Settings.Default store behind instance properties, so callers
 * never touch Settings directly. Each getter and setter reads or writes exactly one setting of the
 * same name. The values fall into output folder options, general output switches, identification
 * fields and an encoding number. resetUserPreferences returns every setting to its default.
 */
using System.IO.IsolatedStorage;
using FontXChange.Properties;

namespace FontXChange
{
    class FXSettings
    {
        /// <summary>
        /// Reset first restores the stored values to their defaults. Reload then refreshes the
        /// in-memory values from storage, so the properties below read the reset values rather than
        /// ones cached before the reset.
        /// </summary>
        public void resetUserPreferences()
        {
            Settings.Default.Reset();
            Settings.Default.Reload();
        }

        #region public var decls

        //
        //  Working location of created files
        //
        public bool isInitialRun
        {
            get { return Settings.Default.isInitialRun; }
            // Setters only change the in-memory Settings.Default value and nothing in this class
            // saves it, so a change is kept across runs only once Settings.Default is saved.
            set { Settings.Default.isInitialRun = value; }
        }
        public bool createFolders
        {
            get { return Settings.Default.createFolders; }
            set { Settings.Default.createFolders = value; }
        }
        public bool showFolders
        {
            get { return Settings.Default.showFolders; }
            set { Settings.Default.showFolders = value; }
        }
        public bool overwriteExisting
        {
            get { return Settings.Default.overwriteExisting; }
            set { Settings.Default.overwriteExisting = value; }
        }

        //
        //  General settings
        //
        public bool useFontName
        {
            get { return Settings.Default.useFontName; }
            set { Settings.Default.useFontName = value; }
        }
        public bool generatePFB
        {
            get { return Settings.Default.generatePFB; }
            set { Settings.Default.generatePFB = value; }
        }
        public bool generateAFM
        {
            get { return Settings.Default.generateAFM; }
            set { Settings.Default.generateAFM = value; }
        }
        public bool generateHTMLfile
        {
            get { return Settings.Default.generateHTMLfile; }
            set { Settings.Default.generateHTMLfile = value; }
        }
        public bool showHTMLfile
        {
            get { return Settings.Default.showHTMLfile; }
            set { Settings.Default.showHTMLfile = value; }
        }

        //
        //  References
        //
        public bool checkForUpdates
        {
            get { return Settings.Default.checkForUpdates; }
            set { Settings.Default.checkForUpdates = value; }
        }
        public string userName
        {
            get { return Settings.Default.userName; }
            set { Settings.Default.userName = value; }
        }
        public string companyName
        {
            get { return Settings.Default.companyName; }
            set { Settings.Default.companyName = value; }
        }

        //
        //  Advanced settings
        //
        public int conversionEncoding
        {
            // Stored as a plain int with no range check here, so whatever value a caller assigns
            // is written to the setting unchanged.
            get { return Settings.Default.conversionEncoding; }
            set { Settings.Default.conversionEncoding = value; }
        }
        #endregion
    }
}
