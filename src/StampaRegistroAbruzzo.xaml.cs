/*
 * Lays out register rows as labelled text, one paragraph per patient, in a flow document and
 * prints it on request. The constructor writes every field as a "label: value" line, repeating the
 * single doctor code passed by the caller in each block. The print menu handler fits the document
 * to the selected printer's printable area, prints it and then closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per StampaRegistroAbruzzo.xaml
    /// </summary>
    public partial class StampaRegistroAbruzzo : Window
    {
        /// <summary>
        /// Builds one paragraph per patient, in list order; codiceMedico is printed on every block.
        /// </summary>
        public StampaRegistroAbruzzo(List<RegistroPatologiaAbruzzo> registro, string codiceMedico)
        {
            InitializeComponent();

            Paragraph paragraph;

            // If any row throws, the loop stops there: paragraphs already added remain and the
            // window still opens with a partial list.
            try
            {
                foreach (RegistroPatologiaAbruzzo riga in registro)
                {
                    paragraph = new Paragraph();

                    // Each field ends with a newline, so all fields of one patient stay in one
                    // paragraph but print on separate lines.
                    paragraph.Inlines.Add("Codice Paziente: " + riga.CodicePaziente + "\n");
                    paragraph.Inlines.Add("Codice Medico: " + codiceMedico + "\n");
                    paragraph.Inlines.Add("Data Visita: " + riga.DataVisitaString + "\n");
                    paragraph.Inlines.Add("Sesso: " + riga.Sesso + "\n");
                    paragraph.Inlines.Add("Età: " + riga.EtaString + "\n");
                    paragraph.Inlines.Add("Diagnosi e Stadiazione: " + riga.DiagnosiStadiazione + "\n");
                    paragraph.Inlines.Add("BMI: " + riga.BMIString + "\n");
                    paragraph.Inlines.Add("Emoglobina Glicata: " + riga.EmoglobinaGlicataString + "\n");
                    paragraph.Inlines.Add("Terapia in corso: " + riga.TerapiaInCorso + "\n");
                    paragraph.Inlines.Add("Circonferenza addome: " + riga.CirconferenzaAddomeString + "\n");
                    paragraph.Inlines.Add("Glicemia FPG: " + riga.GlicemiaFPGString + "\n");
                    paragraph.Inlines.Add("Glicemia PST: " + riga.GlicemiaPSTString + "\n");
                    // A boolean prints as Sì or No: true becomes "True", is lowercased to "true"
                    // and is then replaced with "Sì".
                    paragraph.Inlines.Add("Sintomi: " + riga.Sintomi.ToString().ToLower().Replace("true", "Sì").Replace("false", "No") + "\n");
                    paragraph.Inlines.Add("Glicosuria: " + riga.Glicosuria.ToString().ToLower().Replace("true", "Sì").Replace("false", "No") + "\n");
                    paragraph.Inlines.Add("Glicemia Random: " + riga.GlicemiaRandomString + "\n");

                    flowDocumentSource.Blocks.Add(paragraph);
                }
            }
            catch
            { }
        }

        private void menuItemStampa_Click(object sender, RoutedEventArgs e)
        {
            PrintDialog printDialog = new PrintDialog();

            // Cancelling the dialog skips both the layout changes and printing, and keeps the
            // window open.
            if (printDialog.ShowDialog() == true)
            {
                flowDocRdr.Document.ColumnWidth = printDialog.PrintableAreaWidth;
                flowDocRdr.Document.PageWidth = printDialog.PrintableAreaWidth;
                flowDocRdr.Document.PageHeight = printDialog.PrintableAreaHeight;
                // The padding of 50 device-independent units applies on all four sides, inside the
                // printable area.
                flowDocRdr.Document.PagePadding = new Thickness(50);

                printDialog.PrintDocument(((IDocumentPaginatorSource)flowDocRdr.Document).DocumentPaginator, "Stampa Registro Governo Clinico Abruzzo");

                this.Close();
            }
        }
    }
}
