using System.Windows;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Report.xaml: the visit report without and with the patient's
    /// name, shown read-only so that it can be selected and copied.
    /// </summary>
    public partial class Report : Window
    {
        public Report(string reportAnonimo, string report)
        {
            InitializeComponent();

            textBoxReportAnonimo.Text = reportAnonimo;
            textBoxReport.Text = report;
        }
    }
}
