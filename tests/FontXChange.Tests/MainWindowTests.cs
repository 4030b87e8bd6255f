/*
 * Opens the main window and checks that its table shows. The assembly attribute runs all test
 * classes one at a time, because they share stored settings and files.
 */
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FontXChange.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void mainWindowOpensWithItsTable()
        {
            using (var window = new MainWindow())
            {
                window.Show();
                // Handles pending messages so that Show takes effect before the checks.
                Application.DoEvents();
                Assert.True(window.Visible);
                Assert.True(window.fontTable.Visible);
                Assert.Equal("Font Name", window.fontTable.Columns[1].HeaderText);
            }
        }
    }
}
