/*
 * Dialog for the Quick services login. It fills the user name and password from the saved
 * settings. On confirm it copies the typed values into wsCredentials and closes with true; cancel
 * closes with false.
 */
using System.Windows;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Credentials.xaml: user name and password for the Quick services.
    /// </summary>
    public partial class Credentials : Window
    {
        public Credentials()
        {
            InitializeComponent();

            textBox1.Text = Properties.Settings.Default.Email;
            passwordBox1.Password = Properties.Settings.Default.Password;
            textBox1.Focus();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Only wsCredentials gets the typed values here; the saved settings are never written
            // by this dialog.
            wsCredentials.wsUsername = textBox1.Text;
            wsCredentials.wsPassword = passwordBox1.Password;

            this.DialogResult = true;
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
