/*
 * Dialog for the doctor's personal data, regional code and two passwords. The constructor loads
 * each field from Properties.Settings.Default. OK writes every field back, calls Save and closes
 * with true. Cancel closes with false, and since assignments happen only on OK, the settings stay
 * as they were.
 */
using System.Windows;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Opzioni.xaml: the doctor's personal data and passwords, kept in
    /// the user settings that the prints, exports and login dialogs read.
    /// </summary>
    public partial class Opzioni : Window
    {
        public Opzioni()
        {
            InitializeComponent();

            // Surname and RegionalCode fill Credentials_Valtavia, and Email and Password fill
            // Credentials. Edits here therefore change what those dialogs show at their next
            // opening.
            textBoxNome.Text = Quick_Diabete_2.Properties.Settings.Default.Name;
            textBoxCognome.Text = Quick_Diabete_2.Properties.Settings.Default.Surname;
            textBoxIndirizzo.Text = Quick_Diabete_2.Properties.Settings.Default.Address;
            textBoxTelefono.Text = Quick_Diabete_2.Properties.Settings.Default.Phone;
            textBoxEmail.Text = Quick_Diabete_2.Properties.Settings.Default.Email;
            textBoxDisponibilita.Text = Quick_Diabete_2.Properties.Settings.Default.Availability;
            textBoxCodiceRegionale.Text = Quick_Diabete_2.Properties.Settings.Default.RegionalCode;
            passwordBoxPassword.Password = Quick_Diabete_2.Properties.Settings.Default.Password;
            passwordBoxPasswordTO3.Password = Quick_Diabete_2.Properties.Settings.Default.PasswordTO3;
            textBoxNome.Focus();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            Quick_Diabete_2.Properties.Settings.Default.Name = textBoxNome.Text;
            Quick_Diabete_2.Properties.Settings.Default.Surname = textBoxCognome.Text;
            Quick_Diabete_2.Properties.Settings.Default.Address = textBoxIndirizzo.Text;
            Quick_Diabete_2.Properties.Settings.Default.Phone = textBoxTelefono.Text;
            Quick_Diabete_2.Properties.Settings.Default.Email = textBoxEmail.Text;
            Quick_Diabete_2.Properties.Settings.Default.Availability = textBoxDisponibilita.Text;
            Quick_Diabete_2.Properties.Settings.Default.RegionalCode = textBoxCodiceRegionale.Text;
            Quick_Diabete_2.Properties.Settings.Default.Password = passwordBoxPassword.Password;
            Quick_Diabete_2.Properties.Settings.Default.PasswordTO3 = passwordBoxPasswordTO3.Password;
            // The assignments above change only the in-memory settings; Save writes them to the
            // user settings file so they are there at the next start.
            Quick_Diabete_2.Properties.Settings.Default.Save();

            DialogResult = true;
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Nothing has been assigned to the settings yet, so cancelling discards every edit
            // made in the dialog.
            DialogResult = false;
        }
    }
}
