using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per RegistroStartUpSiciliaScompenso.xaml
    /// </summary>
    public partial class RegistroStartUpSiciliaScompenso : Window
    {
        /// <summary>
        /// Lists the patients of the audit file whose visit cards hold a StartUpSiciliaScompenso section, one
        /// row per patient with the section of the newest such visit.
        /// </summary>
        public RegistroStartUpSiciliaScompenso()
        {
            InitializeComponent();
            try
            {
                XDocument schede = XDocument.Load(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\belraRio\QuickDiabete 2\SchedeDiabeteAudit.xml");
                List<Assistito> registro = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").
                    Where(scheda => scheda.Element("CodiceFiscale") != null && scheda.Element("StartUpSiciliaScompenso") != null).
                    Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita).Distinct(new AssistitiComparer()).ToList();
                listView.ItemsSource = registro;
                statusBarItem.Content = "Pazienti: " + registro.Count;
            }
            catch (Exception ex)
            {
                statusBarItem.Content = "ERRORE: " + ex.Message;
            }
        }
    }
}
