/*
 * Holds the name, style, version, license and kerning data read for one typeface, along with
 * edited copies of the naming fields and the diagnostics collected for it. The two setter methods
 * add an error code or an info string only when it is not already listed. Each list therefore
 * keeps distinct entries in first-seen order.
 */
using System;
using System.Collections.Generic;

namespace FontXChange
{
    //================================================================================
    //   class FXStatus
    //================================================================================
    public class FXStatus
    {
        public int parentIndex = 0;             // we need this to map which typeface is part of which font
        public int index = 0;                   // the index of the typeface within the font
        public string fontPath;
        public string fontName;
        public string familyName;
        public string PSname;
        public string PS533name;
        /// <summary>
        /// new FontType() yields the enum's default value, the same as leaving the field
        /// unassigned.
        /// </summary>
        public FontType fontType = new FontType();
        public string fontStyle;
        public string copyright;
        public string fontVersion;
        public int fontSize = 0;
        public int fontID;                      // used for generation of AFM and TFM output
        public bool hasKerningInfo = false;
        public bool hasRestrictedLicense = false;   // Windows "don't install license"
        public string modifiedFontName;
        public string modifiedFamilyName;
        public string modifiedPSname;
        public string modifiedPS533name;
        public string modifiedFontStyle;
        public string modifiedCopyright;
        public string modifiedFontVersion;

        public List<uint> fontErrors = new List<uint>();
        public List<string> fontErrorsInfo = new List<string>();

        public void setFontError(DiagnosisType error)
        {
            // Errors are stored as uint casts of DiagnosisType. On an empty list the value is
            // added at once; otherwise IndexOf guards against duplicates, so calling this twice
            // with the same error leaves one entry.
            if (fontErrors.Count > 0)
            {
                if (fontErrors.IndexOf((uint)error) == -1)
                    fontErrors.Add((uint)error);
            }
            else
            {
                fontErrors.Add((uint)error);
            }
        }

        public void setFontErrorInfo(string infoString)
        {
            // The list starts non-null, but as a public field it can be set to null, and then the
            // info string is silently dropped rather than throwing.
            if (fontErrorsInfo != null)
            {
                if (fontErrorsInfo.IndexOf(infoString) == -1)
                    fontErrorsInfo.Add(infoString);
            }
        }

    }
}
