/*
 * Prints a patient register as a flow document, with one paragraph per patient listing disease,
 * surname, name, tax code, patient code, age and sex. The constructor fills the document once; the
 * print handler resizes it to the selected printer's printable area, prints it and closes the
 * window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per StampaRegistroPazienti.xaml
    /// </summary>
    public partial class StampaRegistroPazienti : Window
    {
        /// <summary>
        /// Builds one paragraph per patient, in list order, with the columns of the patient
        /// register exports.
        /// </summary>
        public StampaRegistroPazienti(List<RegistroPatologiaA1> registro)
        {
            InitializeComponent();

            Paragraph paragraph;

            // An exception from any patient ends the loop early; earlier paragraphs are kept and
            // no error reaches the caller.
            try
            {
                foreach (RegistroPatologiaA1 paziente in registro)
                {
                    paragraph = new Paragraph();

                    // Fields are separated by newlines inside one paragraph, so paragraph spacing
                    // separates patients, not fields.
                    paragraph.Inlines.Add("Patologia: " + paziente.DiagnosiStadiazione + "\n");
                    paragraph.Inlines.Add("Cognome: " + paziente.Cognome + "\n");
                    paragraph.Inlines.Add("Nome: " + paziente.Nome + "\n");
                    paragraph.Inlines.Add("Codice Fiscale: " + paziente.CodiceFiscale + "\n");
                    paragraph.Inlines.Add("Codice Paziente: " + paziente.CodicePaziente + "\n");
                    paragraph.Inlines.Add("Età: " + paziente.EtaString + "\n");
                    paragraph.Inlines.Add("Sesso: " + paziente.Sesso + "\n");

                    flowDocumentSource.Blocks.Add(paragraph);
                }
            }
            catch
            { }
        }

        private void menuItemStampa_Click(object sender, RoutedEventArgs e)
        {
            PrintDialog printDialog = new PrintDialog();

            if (printDialog.ShowDialog() == true)
            {
                // Setting the column width to the full printable width stops the flow document
                // from splitting each page into several columns.
                flowDocRdr.Document.ColumnWidth = printDialog.PrintableAreaWidth;
                flowDocRdr.Document.PageWidth = printDialog.PrintableAreaWidth;
                flowDocRdr.Document.PageHeight = printDialog.PrintableAreaHeight;
                flowDocRdr.Document.PagePadding = new Thickness(50);

                // The title names the job in the print queue.
                printDialog.PrintDocument(((IDocumentPaginatorSource)flowDocRdr.Document).DocumentPaginator, "Stampa Registro Pazienti");

                this.Close();
            }
        }
    }
}
