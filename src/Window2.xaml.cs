using System.Windows;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Window2.xaml: the table of the statins and the C-LDL reduction
    /// each gives, the same figures the main form and CeSI use to suggest a drug.
    /// </summary>
    public partial class Window2 : Window
    {
        public Window2()
        {
            InitializeComponent();

            listViewStatine.ItemsSource = new Statins().Elenco;
        }
    }
}
