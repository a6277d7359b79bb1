/*
 * Fills a flow document with one paragraph per record in the given list, each line a "label:
 * value" pair, and prints it on request. The constructor builds the whole document at once, and
 * the print menu handler resizes it to the page the user picks, sends it to the printer and closes
 * the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per StampaRegistroPatologia.xaml
    /// </summary>
    public partial class StampaRegistroPatologia : Window
    {
        /// <summary>
        /// The same codice is printed as the doctor code on every record, so the list is expected
        /// to hold one doctor's records.
        /// </summary>
        public StampaRegistroPatologia(List<RegistroPatologiaA1> registro, string codice)
        {
            // Must run before the loop, since it creates flowDocumentSource, which the loop
            // appends to.
            InitializeComponent();

            Paragraph paragraph;

            // Any exception, including a null list, stops the loop silently: paragraphs already
            // added stay shown, later records are dropped and no message appears.
            try
            {
                foreach (RegistroPatologiaA1 registro_patologia in registro)
                {
                    // A fresh Paragraph per record, because a WPF block can belong to only one
                    // document at a time.
                    paragraph = new Paragraph();

                    // Every inline ends in "\n", so the fields stack as separate lines inside one
                    // paragraph.
                    paragraph.Inlines.Add("Codice Paziente: " + registro_patologia.CodicePaziente + "\n");
                    paragraph.Inlines.Add("Codice Medico: " + codice + "\n");
                    paragraph.Inlines.Add("Data Visita: " + registro_patologia.DataVisitaString + "\n");
                    paragraph.Inlines.Add("Sesso: " + registro_patologia.Sesso + "\n");
                    paragraph.Inlines.Add("Età: " + registro_patologia.EtaString + "\n");
                    paragraph.Inlines.Add("Diagnosi e Stadiazione: " + registro_patologia.DiagnosiStadiazione + "\n");
                    // Turns the boolean into Italian yes/no, e.g. true gives "True", then "true",
                    // then "Sì"; false ends as "No".
                    paragraph.Inlines.Add("Fumo: " + registro_patologia.Fumo.ToString().ToLower().Replace("true", "Sì").Replace("false", "No") + "\n");
                    paragraph.Inlines.Add("BMI: " + registro_patologia.BMIString + "\n");
                    paragraph.Inlines.Add("Emoglobina Glicata: " + registro_patologia.EmoglobinaGlicataString + "\n");
                    paragraph.Inlines.Add("Terapia in corso: " + registro_patologia.TerapiaInCorso + "\n");
                    paragraph.Inlines.Add("Circonferenza addome: " + registro_patologia.CirconferenzaAddomeString + "\n");
                    paragraph.Inlines.Add("Glicemia FPG: " + registro_patologia.GlicemiaFPGString + "\n");
                    paragraph.Inlines.Add("Glicemia PST: " + registro_patologia.GlicemiaPSTString + "\n");
                    // Same yes/no mapping as the smoking field.
                    paragraph.Inlines.Add("Sintomi: " + registro_patologia.Sintomi.ToString().ToLower().Replace("true", "Sì").Replace("false", "No") + "\n");
                    paragraph.Inlines.Add("Glicosuria: " + registro_patologia.Glicosuria.ToString().ToLower().Replace("true", "Sì").Replace("false", "No") + "\n");
                    paragraph.Inlines.Add("Placche Ecodoppler: " + registro_patologia.Placche + "\n");
                    paragraph.Inlines.Add("ECG: " + registro_patologia.ECG + "\n");
                    paragraph.Inlines.Add("Neuropatia Diabetica: " + registro_patologia.Neuropatia + "\n");
                    paragraph.Inlines.Add("Piede Diabetico: " + registro_patologia.PiedeDiabetico + "\n");
                    paragraph.Inlines.Add("Automonitoraggio Diabete: " + registro_patologia.PromozioneAutomonitoraggio + "\n");
                    paragraph.Inlines.Add("Disassuefazione Fumo: " + registro_patologia.DisassuefazioneFumo + "\n");
                    paragraph.Inlines.Add("Promozione Attività Fisica: " + registro_patologia.AttivitaFisica + "\n");
                    paragraph.Inlines.Add("Corretta Assunzione Alcool: " + registro_patologia.AssunzioneAlcool + "\n");
                    paragraph.Inlines.Add("PAS: " + registro_patologia.PASistolicaPrimaMisurazioneString + "\n");
                    paragraph.Inlines.Add("PAD: " + registro_patologia.PADiastolicaPrimaMisurazioneString + "\n");
                    paragraph.Inlines.Add("Colesterolo Totale: " + registro_patologia.ColesteroloTotaleString + "\n");
                    paragraph.Inlines.Add("Colesterolo HDL: " + registro_patologia.ColesteroloHDLString + "\n");
                    paragraph.Inlines.Add("Trigliceridemia: " + registro_patologia.TrigliceridemiaString + "\n");
                    paragraph.Inlines.Add("Colesterolo LDL: " + registro_patologia.ColesteroloLDLString + "\n");
                    paragraph.Inlines.Add("Microalbuminuria: " + registro_patologia.MicroalbuminuriaString + "\n");
                    paragraph.Inlines.Add("Uricemia: " + registro_patologia.UricemiaString + "\n");
                    paragraph.Inlines.Add("Winsor: " + registro_patologia.WinsorString + "\n");
                    paragraph.Inlines.Add("Cockroft: " + registro_patologia.CockroftString + "\n");
                    paragraph.Inlines.Add("Livello C-LDL pre-trattamento: " + registro_patologia.ColesteroloPreString + "\n");
                    paragraph.Inlines.Add("Target C-LDL: " + registro_patologia.TargetCLDLString + "\n");

                    // Paragraphs are appended in list order, so the printout follows the order of
                    // the records passed in.
                    flowDocumentSource.Blocks.Add(paragraph);
                }
            }
            catch
            { }
        }

        private void menuItemStampa_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is created on each click, so the printer and paper choices are not kept
            // between prints.
            PrintDialog printDialog = new PrintDialog();
            
            // ShowDialog returns a nullable bool; only an explicit true prints, and on cancel the
            // window stays open unchanged.
            if (printDialog.ShowDialog() == true)
            {
                // Setting the column width to the full printable width keeps the page in a single
                // column instead of the flow document's automatic multi-column layout.
                flowDocRdr.Document.ColumnWidth = printDialog.PrintableAreaWidth;
                // The page is as wide as the printable area of the chosen paper.
                flowDocRdr.Document.PageWidth = printDialog.PrintableAreaWidth;
                // With the height set too, the paginator cuts pages to the chosen paper size.
                flowDocRdr.Document.PageHeight = printDialog.PrintableAreaHeight;
                // 50 device-independent units is 50/96 of an inch, about 1.3 cm, on each side.
                flowDocRdr.Document.PagePadding = new Thickness(50);

                // The string names the print job in the printer queue.
                printDialog.PrintDocument(((IDocumentPaginatorSource)flowDocRdr.Document).DocumentPaginator, "Stampa Registro Patologia Dislipidemie");

                // The window closes only after the job is handed to the printer.
                this.Close();
            }
        }
    }
}
