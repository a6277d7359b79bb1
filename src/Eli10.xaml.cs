/*
 * Reads ECG records exported as XML files, one ECGEli10 per file, from a default folder under the
 * user's Personal folder or from one the user browses to, and binds them to listECG. Selecting a
 * record stores it in ecgCorrente and loads its matching PDF into the single reader control hosted
 * in windowsFormHost. Import sends that record's interpretation text to the main window and
 * closes. The constructor and the browse handler share the same parsing steps and the same
 * elencoECG list, which browse clears and refills before rebinding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.IO;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Interaction logic for Eli10.xaml
    /// </summary>
    public partial class Eli10 : Window
    {
        /// <summary>
        /// Backing list for listECG; the browse handler clears and refills this same instance and
        /// then rebinds it.
        /// </summary>
        List<ECGEli10> elencoECG = new List<ECGEli10>();
        /// <summary>
        /// Record from the latest non-empty selection; it stays null until then, which keeps Import
        /// from doing anything.
        /// </summary>
        ECGEli10 ecgCorrente;
        /// <summary>
        /// One reader control is reused for every PDF the user selects.
        /// </summary>
        AdobeReader reader = new AdobeReader();

        public Eli10()
        {
            InitializeComponent();

            // If this folder is missing, the list starts empty and the reader is not hosted until
            // a record is selected after browsing.
            DirectoryInfo xmlDirectory = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\opeNETica\Strumenti\Mortara\ELI10\XML-MI");

            if (xmlDirectory.Exists)
            {
                FileInfo[] q = xmlDirectory.GetFiles("*.xml");

                foreach (FileInfo i in q)
                {
                    // Each file is parsed whole; a root without SEQUENCE_NUMBER,
                    // ACQUISITION_TIME_XML or a SUBJECT element with both name attributes makes
                    // .Value throw, which ends the loop.
                    var x = XDocument.Load(i.FullName);
                    var xml = x.Root;

                    ECGEli10 ecg = new ECGEli10();
                    ecg.ID = xml.Attribute("SEQUENCE_NUMBER").Value;
                    ecg.Cognome = xml.Element("SUBJECT").Attribute("LAST_NAME").Value;
                    ecg.Nome = xml.Element("SUBJECT").Attribute("FIRST_NAME").Value;
                    ecg.Data = xml.Attribute("ACQUISITION_TIME_XML").Value;
                    ecg.FileXML = i.FullName;
                    // The PDF path is derived from the text of the XML path, e.g.
                    // ...\ELI10\XML-MI\12.xml becomes ...\ELI10\PDF\12.pdf; both replacements are
                    // case-sensitive and act on every occurrence in the full path.
                    ecg.FilePDF = i.FullName.Replace("XML-MI", "PDF").Replace(".xml", ".pdf");

                    // Three queries walk the same STATEMENT elements in document order, so index j
                    // pairs each TEXT with its REASON; statements is used only for its count.
                    var statements = from statement in xml.Element("AUTOMATIC_INTERPRETATION").Elements("STATEMENT") select Convert.ToInt16(statement.Attribute("STATEMENT_NUMBER").Value);
                    var statementText = from statement in xml.Element("AUTOMATIC_INTERPRETATION").Elements("STATEMENT") select statement.Attribute("TEXT").Value;
                    var statementReason = from statement in xml.Element("AUTOMATIC_INTERPRETATION").Elements("STATEMENT") select statement.Attribute("REASON").Value;

                    // Each non-empty TEXT is appended on its own line and a non-empty REASON
                    // follows on the next line in parentheses, e.g. TEXT "A" with REASON "B" adds
                    // "A\n (B)\n"; Risultato stays null if nothing is appended.
                    for (int j = 0; j < statements.Count(); j++)
                    {
                        if (statementText.ToList()[j] != string.Empty)
                            ecg.Risultato += statementText.ToList()[j] + "\n";

                        if (statementReason.ToList()[j] != string.Empty)
                            ecg.Risultato += " (" + statementReason.ToList()[j] + ")\n";
                    }
                    
                    elencoECG.Add(ecg);
                                   
                }

                // ItemsSource is set to null before the same list is reassigned because a plain
                // List raises no change notifications, so only a fresh assignment makes the
                // control rebuild its items.
                listECG.BeginInit();
                listECG.ItemsSource = null;
                listECG.ItemsSource = elencoECG;
                listECG.EndInit();
                listECG.UpdateLayout();

                windowsFormHost.Child = reader;
                                
            }
        }

        private void buttonBrowse_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog browseDialog = new System.Windows.Forms.FolderBrowserDialog();
            
            // The dialog opens on the parent of the default XML folder; picking either that parent
            // or its XML-MI subfolder works.
            browseDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\opeNETica\Strumenti\Mortara\ELI10";

            System.Windows.Forms.DialogResult result = browseDialog.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                DirectoryInfo xmlDirectory;

                // Any path containing XML-MI anywhere is used unchanged; otherwise XML-MI is
                // appended, e.g. choosing ...\ELI10 reads ...\ELI10\XML-MI.
                if (browseDialog.SelectedPath.Contains("XML-MI"))
                {
                    xmlDirectory = new DirectoryInfo(browseDialog.SelectedPath);
                }
                else
                {
                    xmlDirectory = new DirectoryInfo(browseDialog.SelectedPath + @"\XML-MI");
                }
                
                if (xmlDirectory.Exists)
                {
                    FileInfo[] q = xmlDirectory.GetFiles("*.xml");

                    // The list is cleared only once the folder is known to exist, so a wrong
                    // choice keeps the previous records on screen.
                    elencoECG.Clear();

                    foreach (FileInfo i in q)
                    {
                        var x = XDocument.Load(i.FullName);
                        var xml = x.Root;

                        ECGEli10 ecg = new ECGEli10();
                        ecg.ID = xml.Attribute("SEQUENCE_NUMBER").Value;
                        ecg.Cognome = xml.Element("SUBJECT").Attribute("LAST_NAME").Value;
                        ecg.Nome = xml.Element("SUBJECT").Attribute("FIRST_NAME").Value;
                        ecg.Data = xml.Attribute("ACQUISITION_TIME_XML").Value;
                        ecg.FileXML = i.FullName;
                        ecg.FilePDF = i.FullName.Replace("XML-MI", "PDF").Replace(".xml", ".pdf");

                        var statements = from statement in xml.Element("AUTOMATIC_INTERPRETATION").Elements("STATEMENT") select Convert.ToInt16(statement.Attribute("STATEMENT_NUMBER").Value);
                        var statementText = from statement in xml.Element("AUTOMATIC_INTERPRETATION").Elements("STATEMENT") select statement.Attribute("TEXT").Value;
                        var statementReason = from statement in xml.Element("AUTOMATIC_INTERPRETATION").Elements("STATEMENT") select statement.Attribute("REASON").Value;

                        for (int j = 0; j < statements.Count(); j++)
                        {
                            if (statementText.ToList()[j] != string.Empty)
                                ecg.Risultato += statementText.ToList()[j] + "\n";

                            if (statementReason.ToList()[j] != string.Empty)
                                ecg.Risultato += " (" + statementReason.ToList()[j] + ")\n";
                        }

                        elencoECG.Add(ecg);

                    }

                    listECG.BeginInit();
                    listECG.ItemsSource = null;
                    listECG.ItemsSource = elencoECG;
                    listECG.EndInit();
                    listECG.UpdateLayout();
                }
                else
                {
                    // Shown only when the folder does not exist; an existing folder with no XML
                    // files just yields an empty list.
                    MessageBox.Show("La directory selezionata non contiene ECG. Verificare la path corretta sulle impostazioni di Eli-Link.", "Errore", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }

        private void buttonImporta_Click(object sender, RoutedEventArgs e)
        {
            if (ecgCorrente != null)
            {
                // Only the interpretation text is passed back, and it is null for a record whose
                // file had no non-empty statements.
                App.MainWindow.UpdateFromEli10(ecgCorrente.Risultato);
                this.Close();
            }
        }

        private void listECG_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The guard skips events that leave nothing selected, so the previous record and PDF
            // stay current.
            if (listECG.Items.Count > 0 && listECG.SelectedItems.Count > 0)
            {
                ecgCorrente = (ECGEli10)listECG.SelectedItems[0];

                // The reader is detached while the new PDF loads and reattached afterwards; this
                // also hosts it for the first time when the window opened without the default
                // folder.
                windowsFormHost.Child = null;

                reader.LoadFile(ecgCorrente.FilePDF);

                windowsFormHost.Child = reader;
            }
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }
    }

    /// <summary>
    /// One ECG record built from one XML file: settable strings filled during parsing plus two
    /// computed display strings.
    /// </summary>
    public class ECGEli10
    {
        string id;
        string nome;
        string cognome;
        string data;
        string risultato;
        string fileXML;
        string filePDF;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }

        public string Cognome
        {
            get { return cognome; }
            set { cognome = value; }
        }

        public string NomeCompleto
        {
            get { return Cognome + " " + Nome; }
        }

        public string Descrizione
        {
            // The raw acquisition text is parsed with Convert.ToDateTime under the current culture
            // and reformatted with the default format; a null Data gives DateTime.MinValue and
            // text that cannot be parsed throws.
            get { return NomeCompleto + " (" + Convert.ToDateTime(Data).ToString() + ")"; }
        }

        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// Newline-separated interpretation text built during parsing, null until something is
        /// appended.
        /// </summary>
        public string Risultato
        {
            get { return risultato; }
            set { risultato = value; }
        }

        public string FileXML
        {
            get { return fileXML; }
            set { fileXML = value; }
        }

        public string FilePDF
        {
            get { return filePDF; }
            set { filePDF = value; }
        }
    }
}
