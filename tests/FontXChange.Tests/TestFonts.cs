using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FontXChange.Tests
{
    /// <summary>
    /// A temp folder with capitals in its path, DejaVu fonts copied into it and fonts made by FontForge;
    /// a shown MainWindow, and waits that keep its messages flowing.
    /// </summary>
    public class TestFonts : IDisposable
    {
        public const string dejaVuFolder = "/usr/share/fonts/truetype/dejavu/";
        public readonly string folder = Path.Combine(Path.GetTempPath(), "FontXChange Tests " + Guid.NewGuid().ToString("N"), "Fonts");
        public readonly MainWindow window = new MainWindow();

        public TestFonts()
        {
            Directory.CreateDirectory(folder);
            new FXSettings().resetUserPreferences();
            window.Show();
        }

        public string copyDejaVu(string fileName, string toFolder = null)
        {
            var path = Path.Combine(toFolder ?? folder, fileName);
            File.Copy(dejaVuFolder + fileName, path);
            return path;
        }

        /// <summary>
        /// Runs a FontForge python line with the given arguments (sys.argv[1] on), returns its output.
        /// </summary>
        public static string fontForge(string python, params string[] arguments)
        {
            var startInfo = new ProcessStartInfo("fontforge", "-lang=py -c \"" + python + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            foreach (var argument in arguments)
                startInfo.Arguments += " \"" + argument + "\"";
            using (var process = Process.Start(startInfo))
            {
                process.ErrorDataReceived += (s, e) => { };
                process.BeginErrorReadLine();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// Lists the fonts, converts the checked ones to the named entry of the Convert to list in a
        /// folder named after it, waits for the run to end and returns the folder.
        /// </summary>
        public string convert(string format, params string[] fontPaths)
        {
            if (fontPaths.Length > 0)
                window.addFontFiles(fontPaths.ToList());
            window.convertToComboBox.SelectedItem = format;
            var outputFolder = Directory.CreateDirectory(Path.Combine(folder, "Out " + format)).FullName;
            window.convertFonts(outputFolder);
            waitFor(() => !window.isConverting);
            return outputFolder;
        }

        /// <summary>
        /// The names FXFontDiagnose reads from a converted font.
        /// </summary>
        public static FXStatus readBack(string path)
        {
            var dataManager = new DataManager();
            dataManager.addFontFileItem(path);
            return dataManager.fontFileItems[0].fontStatusList[0];
        }

        public static void waitFor(Func<bool> condition)
        {
            var stopwatch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(stopwatch.Elapsed.TotalSeconds < 300, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Application.DoEvents();
        }

        public string cell(int row, string columnName)
        {
            return Convert.ToString(window.fontTable.Rows[row].Cells[columnName].Value);
        }

        public void Dispose()
        {
            window.Dispose();
            Directory.Delete(Path.GetDirectoryName(folder), true);
        }
    }
}
