using System;
using System.Diagnostics;
using System.Windows;
using System.Reflection;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Interaction logic for About.xaml
    /// </summary>
    public partial class About : Window
    {
        public About()
        {
            Version a = Assembly.GetExecutingAssembly().GetName().Version;

            InitializeComponent();

            labelTitolo.Content = "Quick Diabete 2";
            labelVersione.Content = a.ToString();
            labelManufacturer.Content = "belraRio s.r.l.";
            labelLicense.Content = "Prodotto concesso in licenza a:";
            // Licensee is shown surname first, joined by one space, so empty settings leave a
            // label holding just that space.
            labelUsername.Content = Properties.Settings.Default.Surname + " " + Properties.Settings.Default.Name;
            labelRightsReserved.Content = "Tutti i diritti riservati";
            // The closing year comes from the local clock at runtime, so the span advances each
            // year without a code change.
            labelCopyright.Content = "Copyright 2000-" + DateTime.Now.Year.ToString() + " - belraRio s.r.l.";
            labelDescrizione1.Content = "Validazione tecnico-scientifica";
            labelDescrizione2.Content = "ASR Abruzzo";

        }
       
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.vendor.example");
        }
    }
}
