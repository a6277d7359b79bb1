using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Griglia.xaml: the patient's recorded cards, read from the list
    /// the host writes (ListaSchedeDiabete, "SchedeGriglia" in configuration.xml), newest first.
    /// </summary>
    public partial class Griglia : Window
    {
        public Griglia(string codiceFiscale)
        {
            InitializeComponent();

            XDocument listaSchede = App.MainWindow.LoadXML("ListaSchedeDiabete");
            // An empty tax code shows every card of the list.
            List<Assistito> schede = listaSchede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                .Select(scheda => new Assistito(scheda))
                .Where(scheda => codiceFiscale == string.Empty || scheda.CodiceFiscale == codiceFiscale)
                .OrderByDescending(scheda => scheda.DataVisita).ToList();

            listView.ItemsSource = schede;
            statusBarItem.Content = "Schede: " + schede.Count;
        }
    }
}
