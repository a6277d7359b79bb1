/*
 * Dialog that lists secondary-prevention schede and lets the user pick one to import. The
 * constructor copies each scheda into a PazientiELLImport row and binds the rows to the list view.
 * Typing in the text box filters the rows by a case-insensitive match on "Cognome Nome". The
 * import button writes the selected row's CodiceFiscale, DataVisita and Autore into static App
 * properties and sets DialogResult, so the caller reads App only after ShowDialog returns true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Flat row bound to the list view, holding the scheda fields the dialog displays and returns.
    /// </summary>
    public class PazientiELLImport
    {
        string codiceFiscale;
        public string CodiceFiscale
        {
            get { return codiceFiscale; }
            set { codiceFiscale = value; }
        }
        DateTime dataVisita;
        public DateTime DataVisita
        {
            get { return dataVisita; }
            set { dataVisita = value; }
        }
        /// <summary>
        /// Formats with the current thread culture's short date, not with DateTimeValueConverter.
        /// </summary>
        public string DataVisitaString
        {
            get { return dataVisita.ToShortDateString(); }
        }
        string autore;
        public string Autore
        {
            get { return autore; }
            set { autore = value; }
        }

        string cognome;
        public string Cognome
        {
            get { return cognome; }
            set { cognome = value; }
        }

        string nome;
        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }
    }
    public partial class ImportazioneSchedePrevenzSecondaria : Window
    {
        public ImportazioneSchedePrevenzSecondaria(List<PriviRo.SchedaPrevenzSecondaria> schede)
        {
            InitializeComponent();
            RiempiElenco(schede);
            this.listViewElencoSchede.Focus();
            
        }

        public void RiempiElenco(List<PriviRo.SchedaPrevenzSecondaria> schede)
        {
            List<PazientiELLImport> importList = new List<PazientiELLImport>();
            PazientiELLImport p;

            // Rows reach the list through ItemsSource, not DataContext.
            listViewElencoSchede.DataContext = null;
            foreach (PriviRo.SchedaPrevenzSecondaria s in schede)
            {
                p = new PazientiELLImport();
                p.CodiceFiscale = s.CodiceFiscale;
                p.DataVisita = s.DataVisita;
                p.Autore = s.Autore;
                p.Cognome = s.Cognome;
                p.Nome = s.Nome;
                importList.Add(p);
            }
            this.listViewElencoSchede.ItemsSource = importList;
            this.listViewElencoSchede.UpdateLayout();
        }

        private void buttonImporta_Click(object sender, RoutedEventArgs e)
        {
            // With no selection the click does nothing and the dialog stays open.
            if (listViewElencoSchede.SelectedIndex > -1)
            {
                // Each of the three reads takes the first entry of SelectedItems, so when several
                // rows are selected all values come from that same row.
                App.ImportScheda = ((IEnumerable)listViewElencoSchede.SelectedItems).Cast<PazientiELLImport>().First().CodiceFiscale;
                App.ImportData = ((IEnumerable)listViewElencoSchede.SelectedItems).Cast<PazientiELLImport>().First().DataVisita;
                App.ImportAutore = ((IEnumerable)listViewElencoSchede.SelectedItems).Cast<PazientiELLImport>().First().Autore;
                DialogResult = true;
            }
        }

        private void textBox1_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Clearing the text removes the filter, so every row shows again.
            if (this.textBox1.Text != string.Empty)
                this.listViewElencoSchede.Items.Filter = new Predicate<object>(Contains);
            else
                this.listViewElencoSchede.Items.Filter = null;
        }

        public bool Contains(object de)
        {
            PazientiELLImport pazImport = de as PazientiELLImport;
            // For example, Cognome "Rossi" and Nome "Mario" give "Rossi Mario", which matches the
            // typed text "si ma"; a null part becomes empty text.
            string combo = pazImport.Cognome + " " + pazImport.Nome;
            
            return combo.ToLower().Contains(this.textBox1.Text.ToLower());
        }
    }
}
