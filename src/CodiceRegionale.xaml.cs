/*
 * A dialog that asks for the regional code, accepting letters and digits only. Confirming stores
 * the code in App.CodiceRegionaleMedico and in the saved user settings, then closes with
 * DialogResult true; cancelling closes with false. A key filter blocks most other keys while
 * typing, and a regex checks the whole text again on confirm.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;


namespace Quick_Diabete_2
{
    public partial class CodiceRegionale : Window
    {
        public CodiceRegionale()
        {
            InitializeComponent();
            // The handler is attached here in code; the initial focus lets the user type right
            // away.
            textBox1.KeyDown += new System.Windows.Input.KeyEventHandler(textBox1_KeyDown);
            textBox1.Focus();
        }

        /// <summary>
        /// Only the top-row digit keys are checked against the modifiers, and only for exactly Alt
        /// or exactly Shift; letters A–Z and numpad digits are allowed with any modifier.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            //Numeri e lettere permessi
            if ((Keyboard.Modifiers != ModifierKeys.Alt && e.Key >= Key.D0 && e.Key <= Key.D9 && Keyboard.Modifiers != ModifierKeys.Shift) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || (e.Key >= Key.A && e.Key <= Key.Z))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // This check still matters because text can reach the box other than through the
            // filtered keys. Anchors ^ and $ with + require every character to match.
            Regex regex = new Regex(@"^[0-9a-zA-Z]+$"); //Solo caratteri alfabetici e numerici

            // An empty box gets its own message, because the regex would reject it anyway and give
            // a less useful one.
            if (textBox1.Text != String.Empty)
            {
                if (regex.IsMatch(textBox1.Text))
                {
                    // The code is set both in memory for this run and in the saved settings, so it
                    // is kept for later sessions.
                    App.CodiceRegionaleMedico = textBox1.Text;
                    Quick_Diabete_2.Properties.Settings.Default.RegionalCode = textBox1.Text;
                    Quick_Diabete_2.Properties.Settings.Default.Save();
                    // Setting DialogResult closes the window and becomes the value returned by
                    // ShowDialog.
                    this.DialogResult = true;
                }
                else
                {
                    MessageBox.Show("Inserire solo caratteri alfanumerici (esempio: 12345T).", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            else
            {
                MessageBox.Show("Inserire il proprio codice regionale (esempio: 12345T).", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
