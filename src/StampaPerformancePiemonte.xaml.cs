/*
 * Shows Piemonte performance figures that were computed elsewhere and prints them. The constructor
 * copies each string it receives, unchanged, into its matching label. The menu handler prints the
 * window's flow document after the user confirms a print dialog, then closes the window.
 */
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per StampaPerformancePiemonte.xaml
    /// </summary>
    public partial class StampaPerformancePiemonte : Window
    {
        /// <summary>
        /// Takes 31 preformatted strings: totals and prevalence, ten percentage values, eleven
        /// scores, the total score, then three gestiti and three incentivo values; the caller must
        /// keep this order, since every parameter is a string and a swap would not be caught.
        /// </summary>
        public StampaPerformancePiemonte(string assistiti, string assistiti_diabetici, string prevalenza, string regbmi, string regca, string reghba1c, string regcreat, string regmicroalb, string regpa, string regcldl, string reghba1c7_5, string regpa130, string regcldl130, string punteggio_prevalenza, string punteggio_regbmi, string punteggio_regca, string punteggio_reghba1c, string punteggio_regcreat, string punteggio_regmicroalb, string punteggio_regpa, string punteggio_regcldl, string punteggio_reghba1c7_5, string punteggio_regpa130, string punteggio_regcldl130, string punteggio_totale, string gestiti1, string gestiti2, string gestiti3, string incentivo1, string incentivo2, string incentivo3)
        {
            // Must run first: it creates the labels from the XAML, and they are null before it.
            InitializeComponent();

            labelTotaleAssistiti.Content = assistiti;
            labelTotaleDiabetici.Content = assistiti_diabetici;
            labelPrevalenzaDiabeticiPerformancePiemonte.Content = prevalenza;

            labelPercentualePazientiUnaRegistrazioneBMIPerformancePiemonte.Content = regbmi;
            labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformancePiemonte.Content = regca;
            labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformancePiemonte.Content = reghba1c;
            labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformancePiemonte.Content = regcreat;
            labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformancePiemonte.Content = regmicroalb;
            labelPercentualePazientiPASPADPiemonte.Content = regpa;
            labelPercentualePazientiColesteroloLDLPerformancePiemonte.Content = regcldl;
            labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7_5Piemonte.Content = reghba1c7_5;
            labelPercentualePazientiPAS130PAD80PerformancePiemonte.Content = regpa130;
            labelPercentualePazientiConCLDL130Piemonte.Content = regcldl130;

            // Each score label matches the percentage label of the same name without the Punteggio
            // suffix, and the prevalence score is set here too.
            labelPrevalenzaDiabeticiPerformancePiemontePunteggio.Content = punteggio_prevalenza;
            labelPercentualePazientiUnaRegistrazioneBMIPerformancePiemontePunteggio.Content = punteggio_regbmi;
            labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformancePiemontePunteggio.Content = punteggio_regca;
            labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformancePiemontePunteggio.Content = punteggio_reghba1c;
            labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformancePiemontePunteggio.Content = punteggio_regcreat;
            labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformancePiemontePunteggio.Content = punteggio_regmicroalb;
            labelPercentualePazientiPASPADPiemontePunteggio.Content = punteggio_regpa;
            labelPercentualePazientiColesteroloLDLPerformancePiemontePunteggio.Content = punteggio_regcldl;
            labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7_5PiemontePunteggio.Content = punteggio_reghba1c7_5;
            labelPercentualePazientiPAS130PAD80PerformancePiemontePunteggio.Content = punteggio_regpa130;
            labelPercentualePazientiConCLDL130PiemontePunteggio.Content = punteggio_regcldl130;

            labelPerformancePiemontePunteggioTotale.Content = punteggio_totale;

            labelPerformancePiemontePunteggioPazientiGestiti1.Content = gestiti1;
            labelPerformancePiemontePunteggioPazientiGestiti2.Content = gestiti2;
            labelPerformancePiemontePunteggioPazientiGestiti3.Content = gestiti3;

            labePerformancePiemontePunteggioIncentivo1.Content = incentivo1;
            labePerformancePiemontePunteggioIncentivo2.Content = incentivo2;
            labePerformancePiemontePunteggioIncentivo3.Content = incentivo3;
        }

        /// <summary>
        /// When the dialog is cancelled nothing is printed and the window stays open.
        /// </summary>
        private void menuItemStampa_Click(object sender, RoutedEventArgs e)
        {
            // Fully qualified because System.Windows.Forms is also imported and has its own
            // PrintDialog, which would make the short name ambiguous.
            System.Windows.Controls.PrintDialog dlg = new System.Windows.Controls.PrintDialog();

            // ShowDialog returns bool?, and GetValueOrDefault maps a null result to false, so only
            // an explicit confirmation prints.
            if ((bool)dlg.ShowDialog().GetValueOrDefault() == true)
            {
                // Setting the column width to the full printable width makes the flow document lay
                // out as one column instead of splitting the page into several.
                flowDocRdr.Document.ColumnWidth = dlg.PrintableAreaWidth;
                // Page width and height follow the printable area of the chosen paper.
                flowDocRdr.Document.PageWidth = dlg.PrintableAreaWidth;
                flowDocRdr.Document.PageHeight = dlg.PrintableAreaHeight;
                // 50 device-independent units is 50/96 inch, about 0.52 inch, of margin on each
                // side inside the printable area.
                flowDocRdr.Document.PagePadding = new System.Windows.Thickness(50);
                // The document is paginated with the sizes set above; the second argument is the
                // job description shown in the print queue.
                dlg.PrintDocument(((IDocumentPaginatorSource)flowDocRdr.Document).DocumentPaginator, "Stampa Performance Piemonte");
                this.Close();
            }
        }
    }
}
