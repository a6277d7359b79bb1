using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per RegistroStartUpSiciliaDiabete.xaml
    /// </summary>
    public partial class RegistroStartUpSiciliaDiabete : Window
    {
        public RegistroStartUpSiciliaDiabete()
        {
            InitializeComponent();
            Riempi(listView, statusBarItem, "StartUpSiciliaDiabete");
        }

        /// <summary>
        /// Lists the patients of the audit file whose visit cards hold the given StartUp Sicilia
        /// section, one row per patient with the section of the newest such visit. The file is read
        /// through Registro.ClearUpXML, as the other registers read it. Also used by
        /// RegistroStartUpSiciliaScompenso.
        /// </summary>
        internal static void Riempi(ListView listView, StatusBarItem statusBarItem, string sezione)
        {
            try
            {
                XDocument schede = XDocument.Load(Registro.ClearUpXML(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\belraRio\QuickDiabete 2\SchedeDiabeteAudit.xml"));
                List<Assistito> registro = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").
                    Where(scheda => scheda.Element("CodiceFiscale") != null && scheda.Element(sezione) != null).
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
