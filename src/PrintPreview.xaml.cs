/*
 * Declares the private state of the PrintPreview window: two XML documents and two strings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Linq;
using CarlosAg.ExcelXmlWriter;
using Forms = System.Windows.Forms;

namespace Quick_Diabete_2 
{
    /// <summary>
    /// Interaction logic for PrintPreview.xaml
    /// </summary>
    public partial class PrintPreview : Window
    {
        #region "Variables"

        /// <summary>
        /// These have no initializer, so they start null until something assigns them.
        /// </summary>
        private XDocument schedaDiabeteInput;
        private XDocument elencoSchede;

        /// <summary>
        /// Both strings also start null rather than empty.
        /// </summary>
        private string paziente;
        private string codicefiscale;

        #endregion "Variables"
    }
}
