/*
 * Uses a scheda XML document as the window's data context for its bindings. The print menu command
 * sizes the flow document to the chosen printer's page and prints it, then closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Windows.Documents;

namespace Quick_Diabete_2
{
    public partial class StampaMaschera : Window
    {
        #region Costruttori

        public StampaMaschera(XDocument scheda)
        {
            InitializeComponent();
            this.DataContext = scheda;
        }
        #endregion


        private void menuItemStampa_Click(object sender, RoutedEventArgs e)
        {
            PrintDialog pd = new PrintDialog();
            if ((pd.ShowDialog() == true))
            {
                // Sizes come from the printable area of the chosen printer. ColumnWidth equal to
                // PageWidth keeps a single column, and 50 units of padding apply on every side.
                flowDocRdr.Document.ColumnWidth = pd.PrintableAreaWidth;
                flowDocRdr.Document.PageWidth = pd.PrintableAreaWidth;
                flowDocRdr.Document.PageHeight = pd.PrintableAreaHeight; 
                flowDocRdr.Document.PagePadding = new Thickness(50);
                pd.PrintDocument((flowDocRdr.Document as IDocumentPaginatorSource).DocumentPaginator, "Stampa Maschera Diabete");
                this.Close();

            }

        }

       
    }
}
