/*
 * Drives whole conversions through the main window and checks the files they write. Each test gets
 * its own TestFonts, which copies DejaVu fonts into a scratch folder, adds them to the window's
 * table, converts them to a named format and returns the output folder. Calling convert without
 * paths converts whatever the table already lists. Results are checked by reading fonts back with
 * FontForge, by looking for files and their sizes, and by reading table cells and the progress
 * window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace FontXChange.Tests
{
    public class ConversionTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a fresh instance for each test and calls Dispose after it, so no test sees
        /// another's fonts or window.
        /// </summary>
        private readonly TestFonts fonts = new TestFonts();

        public void Dispose()
        {
            fonts.Dispose();
        }

        [Fact]
        public void convertsToTrueTypeForWindowsAndMacintosh()
        {
            var windows = fonts.convert("TrueType (Windows) .ttf", fonts.copyDejaVu("DejaVuSans.ttf"));
            // No paths are given here, so the DejaVu Sans already in the table is converted a
            // second time, now to the Macintosh format.
            var macintosh = fonts.convert("TrueType (Macintosh) .ttf.bin");

            Assert.Equal("DejaVu Sans", TestFonts.readBack(Path.Combine(windows, "DejaVuSans.ttf")).fontName);
            Assert.True(new FileInfo(Path.Combine(macintosh, "DejaVuSans.ttf.bin")).Length > 0);
            // After a successful conversion the row's status reads Converted.
            Assert.Equal("Converted", fonts.cell(0, "statusColumn"));
        }

        [Fact]
        public void convertsToOpenType()
        {
            var folder = fonts.convert("OpenType .otf", fonts.copyDejaVu("DejaVuSerif.ttf"));

            var converted = TestFonts.readBack(Path.Combine(folder, "DejaVuSerif.otf"));
            Assert.Equal("DejaVu Serif", converted.fontName);
            Assert.Equal(FontType.OpenType, converted.fontType);
        }

        [Fact]
        public void convertsToPostScriptType1ForWindowsAndMacintosh()
        {
            var windows = fonts.convert("PostScript Type 1 (Windows)", fonts.copyDejaVu("DejaVuSans-Bold.ttf"));
            var macintosh = fonts.convert("PostScript Type 1 (Macintosh) .bin");

            // The Windows Type 1 output is read back by its PostScript name, and its .afm and .pfm
            // metrics must sit next to it.
            Assert.Equal("DejaVuSans-Bold", TestFonts.readBack(Path.Combine(windows, "DejaVuSans-Bold.pfb")).PSname);
            Assert.True(File.Exists(Path.Combine(windows, "DejaVuSans-Bold.afm")));
            Assert.True(File.Exists(Path.Combine(windows, "DejaVuSans-Bold.pfm")));
            Assert.True(new FileInfo(Path.Combine(macintosh, "DejaVuSans-Bold.bin")).Length > 0);
        }

        [Fact]
        public void convertsToEachWebFontWithItsSamplePage()
        {
            fonts.window.addFontFiles(new List<string> { fonts.copyDejaVu("DejaVuSans.ttf") });
            // The one added font is converted to each web format in turn, each time into that
            // format's own folder.
            foreach (var format in new[] { "WOFF", "WOFF2", "SVG", "EOT" })
            {
                var folder = fonts.convert("Web Font " + format);

                var extension = "." + format.ToLower();
                Assert.True(new FileInfo(Path.Combine(folder, "DejaVuSans" + extension)).Length > 0, format);
                // The sample page must point at the file just made, for example
                // url('DejaVuSans.woff2 for WOFF2.
                Assert.Contains("url('DejaVuSans" + extension, File.ReadAllText(Path.Combine(folder, "DejaVuSans.html")));
                // Web output leaves no TrueType copy of the source in the folder.
                Assert.False(File.Exists(Path.Combine(folder, "DejaVuSans.ttf")), format);
            }
        }

        [Fact]
        public void allWebFontsOfTwoFontsWriteTheirSamplePagesAndATableOfContents()
        {
            var folder = fonts.convert("All Web Fonts", fonts.copyDejaVu("DejaVuSans.ttf"), fonts.copyDejaVu("DejaVuSerif.ttf"));

            // One run with two fonts gives each font its four web formats and its own sample page,
            // plus a single contents page that links both.
            var tableOfContents = File.ReadAllText(Path.Combine(folder, "webfonts_TOC.html"));
            foreach (var name in new[] { "DejaVuSans", "DejaVuSerif" })
            {
                Assert.All(new[] { ".woff", ".woff2", ".svg", ".eot" }, extension => Assert.True(File.Exists(Path.Combine(folder, name + extension))));
                Assert.Contains("url('" + name + ".woff2') format('woff2')", File.ReadAllText(Path.Combine(folder, name + ".html")));
                Assert.Contains(name + ".html\">" + name + "</a>", tableOfContents);
            }
            // The list of sample pages is empty once the run has ended.
            Assert.Empty(fonts.window.ffManager.htmlDocsList);
        }

        [Fact]
        public void convertsEachMemberOfACheckedCollectionWithProgress()
        {
            var sans = fonts.copyDejaVu("DejaVuSans.ttf");
            var collection = Path.Combine(fonts.folder, "Sans.ttc");
            // FontForge's Python runs the script with the following paths as sys.argv[1] onward.
            // Here it writes a two-member collection of Sans and Sans Bold.
            TestFonts.fontForge("import fontforge,sys; fontforge.open(sys.argv[1]).generateTtc(sys.argv[3], fontforge.open(sys.argv[2]), layer=1)",
                sans, fonts.copyDejaVu("DejaVuSans-Bold.ttf"), collection);
            fonts.window.addFontFiles(new List<string> { collection, fonts.copyDejaVu("DejaVuSerif.ttf") });
            // The collection fills rows 0 and 1, so row 2 is DejaVu Serif. Unchecking it means it
            // must not be converted.
            fonts.window.fontTable.Rows[2].Cells["checkColumn"].Value = false;

            var folder = fonts.convert("TrueType (Windows) .ttf");

            // Collection members are named after the collection's file, and the second member
            // carries its style in parentheses. Serif wrote nothing.
            Assert.Equal(new[] { "Sans (Bold).ttf", "Sans.ttf" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name));
            Assert.Equal("DejaVu Sans Bold", TestFonts.readBack(Path.Combine(folder, "Sans (Bold).ttf")).fontName);
            // The unchecked row keeps its OK status.
            Assert.Equal("OK", fonts.cell(2, "statusColumn"));
            // Two members gave two progress steps. The label keeps the last member's message, and
            // the window is hidden once the run is done.
            Assert.Equal(2, fonts.window.progressWindow.progressBar.Value);
            Assert.Equal("Converting DejaVu Sans Bold...", fonts.window.progressWindow.progressLabel.Text);
            Assert.False(fonts.window.progressWindow.Visible);
        }

        [Fact]
        public void renamedTypefaceShowsInTheConvertedFont()
        {
            fonts.window.addFontFiles(new List<string> { fonts.copyDejaVu("DejaVuSans.ttf") });
            // Names typed into the table cells are written into the converted font. The version
            // stays as read from the source.
            fonts.window.fontTable.Rows[0].Cells["fontNameColumn"].Value = "Renamed Sans";
            fonts.window.fontTable.Rows[0].Cells["psNameColumn"].Value = "RenamedSans";

            var folder = fonts.convert("TrueType (Windows) .ttf");

            var converted = TestFonts.readBack(Path.Combine(folder, "DejaVuSans.ttf"));
            Assert.Equal("Renamed Sans", converted.fontName);
            Assert.Equal("RenamedSans", converted.PSname);
            Assert.Equal("Version 2.37", converted.fontVersion);
            Assert.Equal("Renamed Sans", fonts.cell(0, "fontNameColumn"));
        }

        [Fact]
        public void demonstrationModeSwapsGlyphsAndSaysSoOnTheSamplePage()
        {
            var sans = fonts.copyDejaVu("DejaVuSans.ttf");
            var folder = fonts.convert("Web Font WOFF", sans);

            // The script compares point lists: output B against source D, output b against source
            // d, and, as a control, source B against source D. The control must come out False, so
            // the first two checks can only pass if the glyphs were swapped.
            Assert.Equal("True True False", TestFonts.fontForge("import fontforge,sys; source=fontforge.open(sys.argv[1]); output=fontforge.open(sys.argv[2]);" +
                " outline=lambda font,name: [(p.x,p.y) for c in font[name].foreground for p in c];" +
                " print(outline(output,'B')==outline(source,'D'), outline(output,'b')==outline(source,'d'), outline(source,'B')==outline(source,'D'))",
                sans, Path.Combine(folder, "DejaVuSans.woff")).Trim());
            Assert.Contains("<b>Demonstration Mode</b>", File.ReadAllText(Path.Combine(folder, "DejaVuSans.html")));
        }

        [Fact]
        public void conversionFailuresAreMarkedOnTheFontBeingConverted()
        {
            var broken = Path.Combine(fonts.folder, "Broken.ttf");
            // Plain text under a .ttf name makes the conversion fail with a data error on that
            // row.
            File.WriteAllText(broken, "not a font");
            fonts.convert("TrueType (Windows) .ttf", broken);
            Assert.Equal("Font file could not be converted (data error)", fonts.cell(0, "statusColumn"));

            // mkeot can't write the .eot over a folder of its name; FontForge's success reported after it leaves the failure.
            Directory.CreateDirectory(Path.Combine(fonts.folder, "Out Web Font EOT", "DejaVuSans.eot"));
            fonts.convert("Web Font EOT", fonts.copyDejaVu("DejaVuSans.ttf"));
            Assert.Contains("Is a directory", fonts.cell(0, "statusColumn"));
            // The failed font's data source entry stays unconverted.
            Assert.False(fonts.window.tableDataSource[0].isConverted);
        }

        [Fact]
        public void logFileShowsTheEncodingChosenInSettings()
        {
            // The encoding is changed on the window's own settings object, and logging is switched
            // on, before converting.
            fonts.window.settings.conversionEncoding = (int)ConversionEncoding.kEncodingMacStandard;
            fonts.window.writeLogCheckBox.Checked = true;

            fonts.convert("TrueType (Windows) .ttf", fonts.copyDejaVu("DejaVuSans.ttf"));

            // The log is written to the user's Personal folder and must record Reencode("mac") for
            // the Mac Standard choice.
            var log = File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "FontXChange_Log.txt"));
            Assert.Contains("Reencode(\"mac\")", log);
        }
    }
}
