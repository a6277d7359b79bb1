/*
 * Login dialog for the regional portal. Surname and regional code are filled from the saved
 * settings, trimmed on confirm, stored in wsCredentials and then checked by
 * Credentials_Ricevi_Valtavia.ControlloUtenteValtavia. The dialog closes with true only when that
 * check passes.
 */
using System.Windows;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Credentials_Valtavia.xaml: the regional portal login before a
    /// send, checked against UtentiPiemonte as Credentials_Ricevi_Valtavia checks it.
    /// </summary>
    public partial class Credentials_Valtavia : Window
    {
        public Credentials_Valtavia()
        {
            InitializeComponent();

            textBox0.Text = Quick_Diabete_2.Properties.Settings.Default.Surname;
            textBox1.Text = Quick_Diabete_2.Properties.Settings.Default.RegionalCode;
            textBox0.Focus();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Trimming before storing gives the check and every later reader of wsCredentials the
            // same values, with no stray spaces from the text boxes.
            wsCredentials.wsUsername = textBox0.Text.Trim();
            wsCredentials.wsCodiceMMG = textBox1.Text.Trim();

            if (Credentials_Ricevi_Valtavia.ControlloUtenteValtavia(wsCredentials.wsUsername, wsCredentials.wsCodiceMMG))
            {
                DialogResult = true;
            }
            else
            {
                // DialogResult is left unset on a failed check, so the window stays open for
                // another try or for cancel.
                MessageBox.Show("Non si dispone delle necessarie credenziali per accedere al Progetto Diabete Gestione Integrata.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
