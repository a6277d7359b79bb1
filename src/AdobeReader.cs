using System.Windows.Forms;
using AxAcroPDFLib;

namespace Quick_Diabete_2
{
    /// <summary>
    /// The Windows Forms control that hosts the Acrobat reader, so that a WPF window can show a PDF
    /// report through a WindowsFormsHost (Eli10 shows the selected trace's report).
    /// </summary>
    public class AdobeReader : System.Windows.Forms.UserControl
    {
        private AxAcroPDF axAcroPDF;

        public AdobeReader()
        {
            axAcroPDF = new AxAcroPDF();
            axAcroPDF.Dock = DockStyle.Fill;
            Controls.Add(axAcroPDF);
        }

        /// <summary>Opens the PDF file in the reader.</summary>
        public void LoadFile(string fileName)
        {
            axAcroPDF.LoadFile(fileName);
        }
    }
}
