/*
 * Dialog that lists the cards passed in, one row each with fiscal code, visit date, author,
 * surname and name. Typing in the text box filters the rows by surname and name. Pressing import
 * copies the chosen row's fiscal code, visit date and author into App.ImportScheda, App.ImportData
 * and App.ImportAutore and closes the dialog with a true result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Linq;

using Quick_Diabete_2.PriviRo;

namespace Quick_Diabete_2
{
    public partial class ImportazioneSchede : System.Windows.Window
    {
        public ImportazioneSchede(List<SchedaDiabete> schede)
        {
            InitializeComponent();
            RiempiElenco(schede);
            listViewElencoSchede.Focus();
        }

        public void RiempiElenco(List<SchedaDiabete> schede)
        {
            List<PazientiImport> lst = new List<PazientiImport>();
            listViewElencoSchede.DataContext = null;

            //Per ogni riga di "schede" creo un oggetto anagrafico.

            PazientiImport temp;
            foreach (SchedaDiabete schedaTemp in schede)
            {
                temp = new PazientiImport();

                temp.CodiceFiscale = schedaTemp.CodiceFiscale;
                temp.DataVisita = schedaTemp.DataVisita;
                temp.Autore = schedaTemp.Autore;
                temp.Cognome = schedaTemp.Cognome;
                temp.Nome = schedaTemp.Nome;

                lst.Add(temp);
            }

            // Each call binds a new list, so the rows always match the latest cards passed in.
            listViewElencoSchede.ItemsSource = lst;
            listViewElencoSchede.UpdateLayout();
        }

        private void buttonImporta_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected the click does nothing and the window stays open. If several
            // rows are selected, First takes the first one in SelectedItems.
            if (listViewElencoSchede.SelectedIndex > -1)
            {
                App.ImportScheda = listViewElencoSchede.SelectedItems.Cast<PazientiImport>().First().CodiceFiscale;
                App.ImportData = listViewElencoSchede.SelectedItems.Cast<PazientiImport>().First().DataVisita;
                App.ImportAutore = listViewElencoSchede.SelectedItems.Cast<PazientiImport>().First().Autore;

                // Setting DialogResult closes a window opened with ShowDialog and returns true to
                // the caller.
                DialogResult = true;
            }
        }

        private void textBox1_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Any text installs the Contains predicate and makes the view check the rows again.
            // Clearing the box removes the filter so every row shows.
            if (textBox1.Text != string.Empty)
                listViewElencoSchede.Items.Filter = Contains;
            else
                listViewElencoSchede.Items.Filter = null;
        }

        public bool Contains(Object de)
        {
            // Return true to include "item" in the actual view of the
            // underlying collection, false to hide it

            PazientiImport de1 = de as PazientiImport;
            // Surname comes first, so "Rossi" and "Mario" give "Rossi Mario", which "si ma"
            // matches because both sides are lowercased.
            string nomeCognome = de1.Cognome + " " + de1.Nome;

            return (nomeCognome.ToLower().Contains(textBox1.Text.ToLower()));
        }
    }

    public class PazientiImport
    {
        private string codiceFiscale;
        private DateTime dataVisita;
        private string autore;
        private string cognome;
        private string nome;

        public PazientiImport()
        {
        }

        public string CodiceFiscale { get { return codiceFiscale; } set { codiceFiscale = value; } }
        public DateTime DataVisita { get { return dataVisita; } set { dataVisita = value; } }
        /// <summary>
        /// Formats the date with the current culture's short date pattern.
        /// </summary>
        public string DataVisitaString { get { return dataVisita.ToShortDateString(); } }
        public string Autore { get { return autore; } set { autore = value; } }
        public string Cognome { get { return cognome; } set { cognome = value; } }
        public string Nome { get { return nome; } set { nome = value; } }
    }
}
