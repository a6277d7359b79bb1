/*
 * Shows audit results from an XML document as a two-column table, one row per child element of the
 * root, and prints it on request. The constructor fills the row group once; the print handler then
 * fits that same flow document to the chosen printer's page before sending it.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per StampaAudit.xaml: stampa i risultati dell'audit
    /// (RisultatiDiabeteAudit di CreaRisultatiAuditXML), una riga per elemento.
    /// </summary>
    public partial class StampaAudit : Window
    {
        public StampaAudit(XDocument risultatiAudit)
        {
            InitializeComponent();

            // Only direct children of the root become rows; Value joins the text of any nested
            // elements into a single cell.
            foreach (XElement risultato in risultatiAudit.Root.Elements())
            {
                // Il nome dell'elemento, diviso alle maiuscole, fa da didascalia:
                // "PercentualePazientiFumatori" diventa "Percentuale Pazienti Fumatori".
                string indicatore = Regex.Replace(risultato.Name.LocalName, "(?<=[a-z0-9])(?=[A-Z])", " ");
                TableRow riga = new TableRow();
                riga.Cells.Add(new TableCell(new Paragraph(new Run(indicatore))));
                riga.Cells.Add(new TableCell(new Paragraph(new Run(risultato.Value))));
                tableRowGroupRisultati.Rows.Add(riga);
            }
        }

        private void menuItemStampa_Click(object sender, RoutedEventArgs e)
        {
            PrintDialog pd = new PrintDialog();
            if (pd.ShowDialog() == true)
            {
                // Matching the column width to the page width keeps the text in one column per
                // page.
                flowDocRdr.Document.ColumnWidth = pd.PrintableAreaWidth;
                flowDocRdr.Document.PageWidth = pd.PrintableAreaWidth;
                flowDocRdr.Document.PageHeight = pd.PrintableAreaHeight;
                flowDocRdr.Document.PagePadding = new Thickness(50);
                pd.PrintDocument((flowDocRdr.Document as IDocumentPaginatorSource).DocumentPaginator, "Stampa Audit");
                // The window closes only after printing; cancelling the dialog leaves it open.
                this.Close();
            }
        }
    }
}
