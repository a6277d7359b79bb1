/*
 * Shows a summary string in a read-only rich text box and returns the user's choice as the dialog
 * result: true from button1, false from button2.
 */
using System.Windows;
using System.Windows.Controls;

namespace Quick_Diabete_2
{
    public partial class RiassuntoInvio : Window
    {
        #region Costruttori

        public RiassuntoInvio(string riassunto)
        {
            InitializeComponent();
            
            richTextBox1.AppendText(riassunto);
            richTextBox1.IsReadOnly = true;
            
        }


        #endregion
        #region Metodi

        /// <summary>
        /// Setting DialogResult closes a window opened with ShowDialog and makes ShowDialog return
        /// this value.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
        
        
        #endregion

       
    }
}
