using System.Windows.Forms;

namespace FontXChange
{
    /// <summary>
    /// Shown while fonts are converted; FFManager and the main window set its bar and label.
    /// </summary>
    public partial class ProgressWindow : Form
    {
        public ProgressWindow()
        {
            InitializeComponent();
        }
    }
}
