/*
 * Refreshes the grid with listAssistitiGestitiConQuick when the filter button is clicked.
 */
using System.Windows;

namespace Quick_Diabete_2
{
    public partial class Audit : Window
    {
        private void btnFiltraTotalePazientiTrattati_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiGestitiConQuick);
            }
            catch
            {
                // Any exception from the first refresh triggers a second call with null.
                RefreshGridAssistiti(sender, null);
            }
        }
    }
}
