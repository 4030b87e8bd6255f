/*
 * Represents one font file queued for conversion. The constructor records the path, marks the
 * entry checked and derives the font type from the file extension. Public fields carry the
 * conversion results, the error and warning flags, and two status lists that start empty for other
 * code to fill.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace FontXChange
{
    //================================================================================
    //  class FXFontFile
    //================================================================================
    /// <summary>
    /// This class represents abstraction for a font which is waiting for conversion in DropList.
    /// </summary>
    public class FXFontFile
    {
        public string filePath = "";
        public FontType fontType;
        public bool isConverted = false;
        public string convertedURL = "";
        public bool gotConversionError = false;
        public bool gotWarningError = false;
        public bool isBlacklisted = false;
        public bool isChecked = false;

        public List<FXStatus> fontStatusList = new List<FXStatus>();
        public List<FXStatus> fontPSFontList = new List<FXStatus>();

        public string conversionErrorMessage = "";

        public FXFontFile(string thePath)
        {
            filePath = thePath;
            isChecked = true;
            // The extension is lowercased, so "Font.TTF" matches ".ttf". An unlisted or missing
            // extension matches no case and leaves fontType at its default value, and a null path
            // makes GetExtension return null so ToLower throws.
            switch (Path.GetExtension(filePath).ToLower())
            {
                case ".ttf":
                    fontType = FontType.TrueType; break;

                case ".ttc":
                    fontType = FontType.TrueTypeCollection; break;

                case ".pfm":
                    fontType = FontType.Bitmap; break;

                case ".pfa":
                    fontType = FontType.PostScript1; break;

                case ".pfb":
                    fontType = FontType.PostScript1; break;

                case ".otf":
                    fontType = FontType.OpenType; break;
            }
        }
    }
}
