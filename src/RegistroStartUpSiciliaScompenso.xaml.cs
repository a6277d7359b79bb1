/*
 * Lists the patients whose audit cards hold a StartUpSiciliaScompenso section, filled by the
 * diabetes register's own Riempi routine.
 */
using System.Windows;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per RegistroStartUpSiciliaScompenso.xaml
    /// </summary>
    public partial class RegistroStartUpSiciliaScompenso : Window
    {
        public RegistroStartUpSiciliaScompenso()
        {
            InitializeComponent();
            RegistroStartUpSiciliaDiabete.Riempi(listView, statusBarItem, "StartUpSiciliaScompenso");
        }
    }
}
