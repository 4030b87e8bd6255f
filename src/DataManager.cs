using System.Collections.Generic;

namespace FontXChange
{
    /// <summary>
    /// Holds the font files that were added or found, each examined when it is added.
    /// FileManager calls it from its scan worker thread.
    /// </summary>
    public class DataManager
    {
        public List<FXFontFile> fontFileItems = new List<FXFontFile>();
        private FXFontDiagnose fontDiagnose = new FXFontDiagnose();

        public DataManager()
        {
            fontDiagnose.initialize();
        }

        public void addFontFileItem(string path)
        {
            var fontFile = new FXFontFile(path);
            fontDiagnose.examineFont(fontFile);
            fontFile.fontStatusList = fontDiagnose.fontStatusList;
            // finalize gives the diagnose new lists, so no status carries over to the next file.
            fontDiagnose.finalize();
            foreach (var status in fontFile.fontStatusList)
            {
                status.parentIndex = fontFileItems.Count;
            }
            fontFileItems.Add(fontFile);
        }

        public void removeAllFontFileItems()
        {
            fontFileItems.Clear();
        }
    }
}
