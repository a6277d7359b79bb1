using System.ComponentModel;
using System.Windows;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per ProgressWindow.xaml: shows the download of an update. The
    /// download handlers drive progressBar and close the window themselves.
    /// </summary>
    public partial class ProgressWindow : Window
    {
        /// <summary>
        /// True while the download runs: closing from the window's own icon is then refused. The
        /// completion handler sets it to false before calling Close().
        /// </summary>
        public bool exitFromIcon = true;

        public ProgressWindow()
        {
            InitializeComponent();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (exitFromIcon)
                e.Cancel = true;
        }
    }
}
