/*
 * Drives the preferences dialog through its buttons and checks what reaches the stored settings
 * and the conversions. Each dialog is opened, used and disposed inside usePreferences. After it
 * closes, the test reloads Settings.Default and reads the values back through its own FXSettings.
 * Saved options carry over into later dialogs and into later conversions made through TestFonts.
 */
using System;
using System.IO;
using System.Linq;
using FontXChange.Properties;
using Xunit;

namespace FontXChange.Tests
{
    public class PreferencesTests : IDisposable
    {
        private readonly TestFonts fonts = new TestFonts();
        private readonly FXSettings settings = new FXSettings();

        public void Dispose()
        {
            fonts.Dispose();
        }

        /// <summary>
        /// Shows the dialog, runs the given steps on it, and disposes it even if a step throws.
        /// </summary>
        private static void usePreferences(Action<PreferencesWindow> use)
        {
            using (var preferencesWindow = new PreferencesWindow())
            {
                preferencesWindow.Show();
                use(preferencesWindow);
            }
        }

        [Fact]
        public void okSavesTheOptionsAndCancelKeepsNothing()
        {
            usePreferences(preferences =>
            {
                preferences.overwriteExistingCheckBox.Checked = true;
                // The items are the enum names without kEncoding, so Latin2 is chosen by its shown
                // text.
                preferences.encodingComboBox.SelectedItem = "Latin2";
                preferences.okButton.PerformClick();
            });
            // Reloads the store before reading the values back through settings.
            Settings.Default.Reload();
            Assert.True(settings.overwriteExisting);
            Assert.Equal((int)ConversionEncoding.kEncodingLatin2, settings.conversionEncoding);

            usePreferences(preferences =>
            {
                // A new dialog shows the value saved by the first one.
                Assert.True(preferences.overwriteExistingCheckBox.Checked);
                preferences.overwriteExistingCheckBox.Checked = false;
                preferences.cancelButton.PerformClick();
            });
            Settings.Default.Reload();
            // Cancel left the saved value in place.
            Assert.True(settings.overwriteExisting);
        }

        [Fact]
        public void resetBringsTheDefaultsBack()
        {
            usePreferences(preferences =>
            {
                preferences.generatePFBCheckBox.Checked = false;
                preferences.encodingComboBox.SelectedItem = "Unicode";
                preferences.okButton.PerformClick();
            });

            usePreferences(preferences =>
            {
                // Reset alone, without OK, brings back the defaults: PFB on and KeepOriginal, the
                // encoding at index 0. These still hold after the store reloads.
                preferences.resetButton.PerformClick();
                Assert.True(preferences.generatePFBCheckBox.Checked);
                Assert.Equal("KeepOriginal", preferences.encodingComboBox.Text);
            });
            Settings.Default.Reload();
            Assert.True(settings.generatePFB);
            Assert.Equal(0, settings.conversionEncoding);
        }

        [Fact]
        public void conversionFollowsTheOptions()
        {
            var sans = fonts.copyDejaVu("DejaVuSans.ttf");
            usePreferences(preferences =>
            {
                preferences.generatePFBCheckBox.Checked = false;
                preferences.createFoldersCheckBox.Checked = true;
                preferences.okButton.PerformClick();
            });
            // With PFB off a .pfa is written, and with createFolders on it lands in a subfolder
            // named after the format.
            var type1Folder = fonts.convert("PostScript Type 1 (Windows)", sans);
            Assert.Equal("DejaVuSans", TestFonts.readBack(Path.Combine(type1Folder, "PostScript Type 1 (Windows)", "DejaVuSans.pfa")).PSname);

            // Creates the output folder's format subfolder ahead of time, holding a file the next
            // conversion would write.
            var trueTypeFolder = Directory.CreateDirectory(Path.Combine(fonts.folder, "Out TrueType (Windows) .ttf", "TrueType (Windows) .ttf")).FullName;
            var existing = Path.Combine(trueTypeFolder, "DejaVuSans.ttf");
            File.WriteAllText(existing, "existing");
            // Converts the DejaVu Sans still listed from the first conversion.
            fonts.convert("TrueType (Windows) .ttf");
            Assert.Equal("existing", File.ReadAllText(existing));
            // Without overwrite, the new font is written beside the existing file, with 1 added to
            // its name.
            Assert.Equal("DejaVu Sans", TestFonts.readBack(Path.Combine(trueTypeFolder, "DejaVuSans1.ttf")).fontName);

            usePreferences(preferences =>
            {
                preferences.overwriteExistingCheckBox.Checked = true;
                preferences.okButton.PerformClick();
            });
            fonts.convert("TrueType (Windows) .ttf");
            // With overwrite on, the existing file is replaced, and the folder still holds just
            // the two files.
            Assert.Equal("DejaVu Sans", TestFonts.readBack(existing).fontName);
            Assert.Equal(2, Directory.GetFiles(trueTypeFolder).Length);
        }
    }
}
