/*
 * Window for the main form's other exam fields. They are filled from ten constructor arguments.
 * When the window closes, Esami_Closing sends all ten texts back to
 * App.MainWindow.UpdateFromEsami. Edits are therefore kept however the window is closed, and there
 * is no cancel.
 */
using System.Windows;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Esami.xaml: the other exams of the main form, edited here and
    /// handed back to it when the window closes, as QuickLight does.
    /// </summary>
    public partial class Esami : Window
    {
        public Esami(string esameUrine, string eoCardio, string eoNeuro, string ast, string alt, string ggt, string emocromo, string dataArruolamento, string consigliAlimentari, string compliance)
        {
            InitializeComponent();

            textBoxEsameUrine.Text = esameUrine;
            textBoxEOCardiovascolare.Text = eoCardio;
            textBoxEONeurologico.Text = eoNeuro;
            textBoxAST.Text = ast;
            textBoxALT.Text = alt;
            textBoxGGT.Text = ggt;
            textBoxEmocromo.Text = emocromo;
            textBoxDataArruolamento.Text = dataArruolamento;
            textBoxConsigliAlimentari.Text = consigliAlimentari;
            textBoxComplianceTerapia.Text = compliance;
            textBoxEsameUrine.Focus();
        }

        private void Esami_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The argument order must match both this constructor and UpdateFromEsami, since all
            // ten are plain strings. A swap would compile and silently move text between fields.
            App.MainWindow.UpdateFromEsami(textBoxEsameUrine.Text, textBoxEOCardiovascolare.Text, textBoxEONeurologico.Text, textBoxAST.Text, textBoxALT.Text, textBoxGGT.Text, textBoxEmocromo.Text, textBoxDataArruolamento.Text, textBoxConsigliAlimentari.Text, textBoxComplianceTerapia.Text);
        }

        private void buttonChiudi_Click(object sender, RoutedEventArgs e)
        {
            // Close raises Closing, so this button also sends the edits back.
            Close();
        }
    }
}
