/*
 * Lets the user pick font files or a folder, then scans a folder tree on a thread-pool thread.
 * Each path with a font extension goes to the data manager, and a progress bar and label are
 * updated through BeginInvoke. parentForm, progressBar and progressLabel are public fields that
 * must be set before scanFolders or cancelScan runs, because the worker marshals UI calls through
 * them. scanFolders creates the cancellation source that searchDirectories polls and cancelScan
 * triggers. It also leads to isFindingFonts being set, which both the cancel path and
 * finishFindFonts clear before calling parentForm.handleSearchResults. A window cache string is
 * also written to, read from and deleted from a file in the shared app data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace FontXChange
{
    public class FileManager
    {
        /// <summary>
        /// Set on the worker thread once scanning starts, and cancelScan acts only while it is
        /// true, so a cancel issued before the worker reaches that point is ignored.
        /// </summary>
        public bool isFindingFonts = false;
        public MainWindow parentForm;
        public ProgressBar progressBar;
        public Label progressLabel;
        /// <summary>
        /// Replaced on every scanFolders call, and cancelScan and searchDirectories use whichever
        /// source is current.
        /// </summary>
        private CancellationTokenSource cts;
        /// <summary>
        /// Root of the current scan, which EnumerateFiles compares parent folders against to find
        /// top-level subfolders that advance the bar.
        /// </summary>
        private string startSearchPath;
        private DataManager dataManager;
        /// <summary>
        /// True when the root has no subfolders, so the progress maximum counts files in the root
        /// instead.
        /// </summary>
        private bool usingFileCount = false;

        public FileManager(DataManager manager)
        {
            dataManager = manager;
        }

        public List<string> selectFilesToScan()
        {
            var pathStrings = new List<string>();
            var openFileDialog = new OpenFileDialog()
            {
                Filter = "All Supported Font Files|*.ttf;*.ttc;*.otf;*.pfa;*.pfb|TrueType Font Files (.ttf, .ttc)|*.ttf;*.ttc" +
                "|OpenType Font Files (.otf)|*.otf|PostScript Font Files (.pfa, .pfb)|*.pfa;*.pfb|All Files (*.*)|*.*",
                FilterIndex = 1,
                Multiselect = true,
                Title = "Select font file(s):",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
            };
            var result = openFileDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Multiselect is on, so FileNames holds every selected file.
                pathStrings = new List<string>(openFileDialog.FileNames);
            }
            return pathStrings;
        }

        /// <summary>
        /// Returns a list with the chosen folder, or an empty list on cancel, matching the shape of
        /// selectFilesToScan.
        /// </summary>
        public List<string> selectFoldersToScan()
        {
            var pathStrings = new List<string>();
            var folderBrowserDialog = new FolderBrowserDialog()
            {
                Description = "Select a fonts folder:",
                RootFolder = Environment.SpecialFolder.Desktop,
                ShowNewFolderButton = false
            };
            var result = folderBrowserDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                pathStrings.Add(folderBrowserDialog.SelectedPath);
            }
            return pathStrings;
        }

        public void cancelScan()
        {
            if (isFindingFonts)
            {
                // Cancel only flags the token, and the worker notices it at its next matching font
                // path, so the label reads "Canceling..." until then.
                cts.Cancel();
                progressLabel.BeginInvoke(
                    new Action(() => { progressLabel.Text = "Canceling..."; })
                );
                progressBar.BeginInvoke(
                    new Action(() => { 
                        progressBar.Style = ProgressBarStyle.Marquee; 
                        progressBar.Value = 0; 
                    })
                );
            }
        }

        public void scanFolders(string startPath)
        {
            cts = new CancellationTokenSource();
            // The token is passed only as the unused state argument, so stopping the work relies
            // on searchDirectories polling cts.
            ThreadPool.QueueUserWorkItem((s) =>
            {
                progressLabel.BeginInvoke(
                    new Action(() => { progressLabel.Text = "Scanning..."; })
                );
                isFindingFonts = true;
                // Clears earlier results so the list holds only what this scan finds.
                dataManager.removeAllFontFileItems();
                searchDirectories(startPath);
            }, cts.Token);
        }

        public void searchDirectories(string startPath)
        {
            startSearchPath = startPath;
            usingFileCount = false;
            // Example: a root with 4 subfolders gives a maximum of 5, while a root with no
            // subfolders but 7 files gives 8 and switches to file-count mode; the +1 keeps the
            // maximum above zero for an empty folder.
            var directoryCount = Directory.GetDirectories(startPath).Length;
            if (directoryCount == 0)
            {
                directoryCount = Directory.GetFiles(startPath).Length;
                usingFileCount = true;
            }
            progressBar.BeginInvoke(
                    new Action(() => { progressBar.Maximum = directoryCount + 1; })
                );

            // The enumeration is lazy, so folders are read and progress steps posted as the
            // foreach pulls items, not at this line.
            var pathsFound = EnumerateFiles(startPath, "*.*", SearchOption.AllDirectories);
            // The extension match ignores case, so "ARIAL.TTF" is accepted.
            foreach (var path in pathsFound.Where(s => s.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase) 
                || s.EndsWith(".ttc", StringComparison.OrdinalIgnoreCase) || s.EndsWith(".pfa", StringComparison.OrdinalIgnoreCase) 
                || s.EndsWith(".pfb", StringComparison.OrdinalIgnoreCase) || s.EndsWith(".otf", StringComparison.OrdinalIgnoreCase)))
            {
                Console.WriteLine(Path.GetFileName(path));
                // Cancellation is checked only between matching font paths, and this path resets
                // the bar and reports the results gathered so far without calling finishFindFonts.
                if (cts.IsCancellationRequested)
                {
                    progressLabel.BeginInvoke(
                        new Action(() => { progressLabel.Text = "Scan was canceled..."; })
                    );
                    progressBar.BeginInvoke(
                        new Action(() => { 
                            progressBar.Style = ProgressBarStyle.Continuous;
                            progressBar.Value = 0;
                        })
                    );
                    isFindingFonts = false;
                    parentForm.BeginInvoke(
                        new Action(() => { parentForm.handleSearchResults(); })
                    );
                    return;
                }
                // Skips names starting with a dot, such as "._Sans.ttf"; the name is never empty
                // here because it ends with a font extension.
                if (Path.GetFileName(path).Substring(0, 1) != ".")
                {
                    dataManager.addFontFileItem(path);
                }
            }
            finishFindFonts();
        }

        public void pauseScan()
        {
        }

        public void resumeScan()
        {
        }

        /// <summary>
        /// Recursively yields matching subdirectories, with each child's nested results ahead of
        /// this folder's direct matches, and returns nothing for a folder that denies access.
        /// </summary>
        public IEnumerable<string> EnumerateDirectories(string parentDirectory, string searchPattern, SearchOption searchOpt)
        {
            try
            {
                var dirs = Enumerable.Empty<string>();

                if (searchOpt == SearchOption.AllDirectories)
                {
                    dirs = Directory
                        .EnumerateDirectories(parentDirectory)
                        .SelectMany(x => EnumerateDirectories(x, searchPattern, searchOpt));
                }

                return dirs.Concat(Directory.EnumerateDirectories(parentDirectory, searchPattern));
            }
            catch (UnauthorizedAccessException ex)
            {
                Console.WriteLine(ex.Message);
                return Enumerable.Empty<string>();
            }
        }

        public IEnumerable<string> EnumerateFiles(string path, string searchPattern, SearchOption searchOpt)
        {
            // Steps the bar once per direct child of the root. For root C:\Fonts, entering
            // C:\Fonts\Sans steps it but C:\Fonts\Sans\Bold does not. Checking against the root
            // first also keeps GetParent from being asked about the root itself.
            if (path != startSearchPath && Directory.GetParent(path).FullName == startSearchPath)
            {
                progressBar.BeginInvoke(
                   new Action(() =>
                   {
                       if (progressBar.Value < progressBar.Maximum)
                           progressBar.Value += 1;
                   })
                );
            }

            try
            {
                var files = Enumerable.Empty<string>();

                if (Directory.Exists(path))
                {
                    if (searchOpt == SearchOption.AllDirectories)
                    {
                        files = Directory.EnumerateDirectories(path)
                        .SelectMany(x => EnumerateFiles(x, searchPattern, searchOpt));

                        // In file-count mode the root has no subfolders, so this runs only for the
                        // root and sets the bar to its file count, for example 7 of a maximum of
                        // 8.
                        if (usingFileCount)
                        {
                            progressBar.BeginInvoke(
                               new Action(() =>
                               {
                                   if (progressBar.Value < progressBar.Maximum)
                                       progressBar.Value = Directory.GetFiles(path).Length;
                               })
                            );
                        }
                    }
                    // Files from subfolders come before the files directly in this folder.
                    return files.Concat(Directory.EnumerateFiles(path, searchPattern));
                }
                else
                {
                    return Enumerable.Empty<string>();
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                Console.WriteLine(ex.Message);
                return Enumerable.Empty<string>();
            }
        }

        private void finishFindFonts()
        {
            // Cleared before the results are posted, so the form sees the scan as ended.
            isFindingFonts = false;
            progressLabel.BeginInvoke(
                new Action(() => { progressLabel.Text = ""; })
            );
            progressBar.BeginInvoke(
                new Action(() => { 
                    progressBar.Style = ProgressBarStyle.Continuous;
                    // Restores the default range after searchDirectories replaced Maximum.
                    progressBar.Maximum = 100;
                    progressBar.Value = 0;
                })
            );

            parentForm.BeginInvoke(
                new Action(() => { parentForm.handleSearchResults(); })
            );
        }
        
        public bool saveWindowCache(string cacheData)
        {
            // Relies on AllUsersDataFolder ending with a backslash, and reading that property also
            // creates the folder if it is missing.
            var windowsCachePath = FileManager.AllUsersDataFolder + "windows_cache.dat";
            try
            {
                File.WriteAllText(windowsCachePath, cacheData);
            }
            catch (Exception)
            {
                // Any write failure is reported only as false, with no details.
                return false;
            }
            return true;
        }

        public string getWindowCache()
        {
            // An empty string is returned when no cache file exists.
            var cacheData = "";
            var windowsCachePath = FileManager.AllUsersDataFolder + "windows_cache.dat";
            if(File.Exists(windowsCachePath))
            {
                cacheData = File.ReadAllText(windowsCachePath);
            }
            return cacheData;
        }

        public void clearWindowCache()
        {
            string cacheFilePath = FileManager.AllUsersDataFolder + "windows_cache.dat";
            if (File.Exists(cacheFilePath))
            {
                File.Delete(cacheFilePath);
            }
        }

        // helper properties to get (and create if missing) the app data folders
        public static string CommonDataFolder
        {
            get
            {
                // CommonDataFolder and AllUsersDataFolder build the same path.
                return CheckDir(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\FontXChange\");
            }
        }

        public static string AllUsersDataFolder
        {
            get
            {
                return CheckDir(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\FontXChange\");
            }
        }

        public static string UserDataFolder
        {
            get
            {
                return CheckDir(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\FontXChange\");
            }

        }

        /// <summary>
        /// Creates the folder if missing and returns the same string, so callers can append file
        /// names directly.
        /// </summary>
        private static string CheckDir(string dir)
        {
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
