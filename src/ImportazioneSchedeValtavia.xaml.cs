using System.Collections.Generic;
using System.Windows;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per ImportazioneSchedeValtavia.xaml: pick one of the cards received
    /// from the regional portal, as ImportazioneSchede does for the Quick service.
    /// </summary>
    public partial class ImportazioneSchedeValtavia : Window
    {
        public ImportazioneSchedeValtavia(List<AssistitoConFarmaci> schede)
        {
            InitializeComponent();
            listViewElencoSchede.ItemsSource = schede;
            listViewElencoSchede.Focus();
        }

        private void buttonImporta_Click(object sender, RoutedEventArgs e)
        {
            AssistitoConFarmaci scheda = listViewElencoSchede.SelectedItem as AssistitoConFarmaci;
            if (scheda != null)
            {
                App.ImportScheda = scheda.CodiceFiscale;
                App.ImportData = scheda.DataVisita;
                App.ImportAutore = scheda.Autore;

                DialogResult = true;
            }
        }
    }
}
