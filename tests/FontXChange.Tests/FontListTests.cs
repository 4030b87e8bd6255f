/*
 * Checks how fonts get into the main window's table: added as files, found by a folder scan, and
 * diagnosed by type and by damage. Each test builds its fonts in the TestFonts scratch folder, by
 * copying DejaVu files, by having FontForge write other formats, or by patching bytes, then reads
 * the table back row by row. Folder scans run in the background, so those tests wait until the
 * window's tableDataSource is replaced by a new list. The last test covers the window cache kept
 * by FileManager.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace FontXChange.Tests
{
    public class FontListTests : IDisposable
    {
        private readonly TestFonts fonts = new TestFonts();

        public void Dispose()
        {
            fonts.Dispose();
        }

        /// <summary>
        /// Gives the font names of all rows from top to bottom. Unreadable files show their file
        /// name here.
        /// </summary>
        private string[] fontNames()
        {
            return fonts.window.fontTable.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells["fontNameColumn"].Value).ToArray();
        }

        /// <summary>
        /// Builds Scan with DejaVuSerif.ttf in it and an empty Sub folder, and returns Sub's full
        /// path through subFolder.
        /// </summary>
        private string makeScanFolder(out string subFolder)
        {
            var scanFolder = Path.Combine(fonts.folder, "Scan");
            subFolder = Directory.CreateDirectory(Path.Combine(scanFolder, "Sub")).FullName;
            fonts.copyDejaVu("DejaVuSerif.ttf", scanFolder);
            return scanFolder;
        }

        [Fact]
        public void addedFontFilesFromAPathWithCapitalsAreListed()
        {
            fonts.window.addFontFiles(new List<string> { fonts.copyDejaVu("DejaVuSans.ttf"), fonts.copyDejaVu("DejaVuSerif-Bold.ttf") });

            Assert.Equal(new[] { "DejaVu Sans", "DejaVu Serif Bold" }, fontNames());
            Assert.Equal("DejaVuSerif-Bold", fonts.cell(1, "psNameColumn"));
            Assert.Equal("TrueType", fonts.cell(0, "typeColumn"));
            Assert.Equal("OK", fonts.cell(0, "statusColumn"));
            // New rows start checked.
            Assert.Equal(true, fonts.window.fontTable.Rows[0].Cells["checkColumn"].Value);
        }

        [Fact]
        public void folderScanListsExactlyItsFontsInPlaceOfTheEarlierList()
        {
            fonts.window.addFontFiles(new List<string> { fonts.copyDejaVu("DejaVuSans.ttf") });
            string subFolder;
            var scanFolder = makeScanFolder(out subFolder);
            fonts.copyDejaVu("DejaVuSansMono.ttf", subFolder);
            // A dot-named font and a text file test the scan's filters; neither should appear in
            // the table.
            File.Copy(TestFonts.dejaVuFolder + "DejaVuSans-Bold.ttf", Path.Combine(subFolder, ".Hidden.ttf"));
            File.WriteAllText(Path.Combine(scanFolder, "notes.txt"), "not a font");
            var before = fonts.window.tableDataSource;

            fonts.window.fileManager.scanFolders(scanFolder);
            // The scan runs in the background, and a new tableDataSource marks its end.
            TestFonts.waitFor(() => fonts.window.tableDataSource != before);

            // The scan descends into Sub and skips the hidden font and the text file. It also
            // drops the DejaVu Sans that was listed before it.
            Assert.Equal(new[] { "DejaVu Sans Mono", "DejaVu Serif" }, fontNames());
        }

        [Fact]
        public void cancelScanKeepsTheFontsFoundSoFar()
        {
            // A FIFO named as a collection holds the scan, at its examination, until dd opens it.
            string subFolder;
            var scanFolder = makeScanFolder(out subFolder);
            var fifo = Path.Combine(subFolder, "Held.ttc");
            // mkfifo makes a named pipe. Opening the pipe for reading blocks until a writer opens
            // it.
            Process.Start("mkfifo", "\"" + fifo + "\"").WaitForExit();
            var before = fonts.window.tableDataSource;

            fonts.window.fileManager.scanFolders(scanFolder);
            // Waits until the scan has started and is held on the pipe.
            TestFonts.waitFor(() => fonts.window.fileManager.isFindingFonts && fonts.window.progressLabel.Text == "Scanning...");
            fonts.window.fileManager.cancelScan();
            // dd opens the pipe for writing and writes nothing, which releases the blocked read so
            // the scan can act on the cancel.
            Process.Start("dd", "count=0 \"of=" + fifo + "\"").WaitForExit();
            TestFonts.waitFor(() => fonts.window.tableDataSource != before);

            // Maximum 2 counts both candidate files, yet only the held file was examined. With no
            // font data, its row shows its file name.
            Assert.Equal(2, fonts.window.progressBar.Maximum);
            Assert.Equal("Scan was canceled...", fonts.window.progressLabel.Text);
            Assert.Equal(new[] { "Held.ttc" }, fontNames());
        }

        [Fact]
        public void eachFontTypeIsDiagnosed()
        {
            var sans = fonts.copyDejaVu("DejaVuSans.ttf");
            var bold = fonts.copyDejaVu("DejaVuSans-Bold.ttf");
            // Paths 0 to 3 are passed to the script. Bold.pfm is produced by the pfm flag on the
            // .pfb output, with an .afm beside it.
            var paths = new[] { "Sans.ttc", "Sans.otf", "Sans.pfa", "Bold.pfb", "Bold.pfm" }.Select(name => Path.Combine(fonts.folder, name)).ToList();
            TestFonts.fontForge("import fontforge,sys; sans=fontforge.open(sys.argv[1]); bold=fontforge.open(sys.argv[2]);" +
                " sans.generateTtc(sys.argv[3], bold, layer=1); sans.generate(sys.argv[4]); sans.generate(sys.argv[5]);" +
                " bold.generate(sys.argv[6], flags=('afm','pfm'))", sans, bold, paths[0], paths[1], paths[2], paths[3]);

            fonts.window.addFontFiles(paths);

            // Five files give six rows: the collection yields one row per member, and the Type 1
            // files show their PostScript name in the name column.
            Assert.Equal(new[] { "DejaVu Sans", "DejaVu Sans Bold", "DejaVu Sans", "DejaVuSans", "DejaVuSans-Bold", "DejaVuSans-Bold" }, fontNames());
            // The collection is a single data source entry with one status per member, indexed 0
            // and 1.
            Assert.Equal(new[] { 0, 1 }, fonts.window.tableDataSource[0].fontStatusList.Select(status => status.index));
            Assert.Equal("OpenType", fonts.cell(2, "typeColumn"));
            // Rows 3 and 4 are the .pfa and .pfb, and row 5 is the .pfm.
            Assert.Equal("2.37", fonts.cell(3, "versionColumn"));
            Assert.Equal("2.37", fonts.cell(4, "versionColumn"));
            Assert.Equal("Bold", fonts.cell(5, "styleColumn"));
            Assert.Equal("DejaVuSans-Bold", fonts.cell(5, "psNameColumn"));
            Assert.All(Enumerable.Range(0, 6), row => Assert.Equal("OK", fonts.cell(row, "statusColumn")));
        }

        [Fact]
        public void damagedAndUnreadableFontsAreFlagged()
        {
            var damaged = fonts.copyDejaVu("DejaVuSans.ttf");
            var empty = Path.Combine(fonts.folder, "Empty.ttf");
            File.WriteAllBytes(empty, new byte[0]);
            // The first cmap encoding record's subtable offset goes past the table's end.
            var bytes = File.ReadAllBytes(damaged);
            // Table records start at byte 12 and are 16 bytes each; the table count sits in bytes
            // 4 and 5, big-endian. A record's bytes 8 to 11 hold its table's offset.
            for (var record = 12; record < 12 + 16 * (bytes[4] << 8 | bytes[5]); record += 16)
            {
                /// <summary>
                /// In cmap, the first encoding record's 32-bit subtable offset starts at byte 8.
                /// Writing 0x7F into its high byte makes that offset at least 0x7F000000.
                /// </summary>
                if (Encoding.ASCII.GetString(bytes, record, 4) == "cmap")
                    bytes[(bytes[record + 8] << 24 | bytes[record + 9] << 16 | bytes[record + 10] << 8 | bytes[record + 11]) + 8] = 0x7F;
            }
            File.WriteAllBytes(damaged, bytes);
            // The first member of a collection has no tables; the second is whole.
            var collection = Path.Combine(fonts.folder, "Pair.ttc");
            TestFonts.fontForge("import fontforge,sys; fontforge.open(sys.argv[1]).generateTtc(sys.argv[3], fontforge.open(sys.argv[2]), layer=1)",
                TestFonts.dejaVuFolder + "DejaVuSans.ttf", TestFonts.dejaVuFolder + "DejaVuSans-Bold.ttf", collection);
            bytes = File.ReadAllBytes(collection);
            // A collection header keeps the first member's offset in bytes 12 to 15.
            var firstMember = bytes[12] << 24 | bytes[13] << 16 | bytes[14] << 8 | bytes[15];
            // Bytes 4 and 5 of that member's table directory are its table count, set here to
            // zero.
            bytes[firstMember + 4] = bytes[firstMember + 5] = 0;
            File.WriteAllBytes(collection, bytes);
            // A PFA that another program holds open, and a file removed before it is examined.
            var locked = Path.Combine(fonts.folder, "Locked.pfa");
            File.WriteAllText(locked, "%!PS-AdobeFont-1.0: Locked 001.000\n/FontName /Locked def\n");

            // The PFA is held open with no sharing while all five files are added.
            using (File.Open(locked, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                fonts.window.addFontFiles(new List<string> { damaged, empty, collection, locked, Path.Combine(fonts.folder, "Gone.ttf") });

            // Rows 0 to 2 are the patched cmap, the empty file and the collection's bare first
            // member.
            Assert.Equal("Bad Table Data", fonts.cell(0, "statusColumn"));
            Assert.Equal("Bad Table Data", fonts.cell(1, "statusColumn"));
            Assert.Equal("Bad Table Data", fonts.cell(2, "statusColumn"));
            // Row 3 is the collection's intact second member.
            Assert.Equal(new[] { "DejaVu Sans Bold", "OK" }, new[] { fonts.cell(3, "fontNameColumn"), fonts.cell(3, "statusColumn") });
            Assert.Equal(new[] { "Locked.pfa", "Gone.ttf" }, new[] { fonts.cell(4, "fontNameColumn"), fonts.cell(5, "fontNameColumn") });
            // tableDataSource holds one entry per file, not per row. Skipping three entries leaves
            // the locked file and the missing file, each with only a file access error.
            Assert.All(fonts.window.tableDataSource.Skip(3), fontFile => Assert.Equal(new[] { (uint)DiagnosisType.kFileAccess }, fontFile.fontStatusList[0].fontErrors));
        }

        [Fact]
        public void windowCacheKeepsAStringUntilCleared()
        {
            Assert.True(fonts.window.fileManager.saveWindowCache("cached window"));
            // A new FileManager over a new DataManager reads the saved string back, so the cache
            // outlives the instance that wrote it.
            Assert.Equal("cached window", new FileManager(new DataManager()).getWindowCache());

            fonts.window.fileManager.clearWindowCache();

            // Once the cache is cleared, reading it gives an empty string.
            Assert.Equal("", fonts.window.fileManager.getWindowCache());
        }
    }
}
