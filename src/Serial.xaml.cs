/*
 * Collects a name, surname and license code and matches the code against the entries of
 * Licenses.Listing. On a match it writes a configuration XML file into a folder under the user's
 * Personal folder. It also stores name, surname, code and expiration in the application settings
 * and closes with a true dialog result. When the window loads, it takes a named system mutex and
 * shuts the application down if another process already created it. Key handling on the code box
 * inserts hyphens so the code shows in groups of four; the comparison removes them again.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using System.IO;
using System.Threading;
using System.Xml.Linq;
using System.Reflection;


namespace Quick_Diabete_2
{
	public partial class Serial : Window
	{

            /// <summary>
            /// Held in a field so the mutex object stays referenced while the window exists.
            /// createdNew records whether this process created it.
            /// </summary>
            System.Threading.Mutex _m;
            bool createdNew;

            public Serial()
            {
                InitializeComponent();
                // Hooks Loaded, so the single-instance check runs after the window has loaded
                // rather than inside the constructor.
                Attach();
                textBox2.KeyDown +=new KeyEventHandler(textBox2_KeyDown);
                textBox1.Focus();
            }

            private void textBox2_KeyDown(object sender, KeyEventArgs e)
            {
                if (((e.Key>=Key.D0 && e.Key<=Key.D9) || (e.Key >=Key.NumPad0 && e.Key<=Key.NumPad9) || (e.Key>=Key.A && e.Key<=Key.Z)) ) // se un tasto alfanumerico viene premuto
                {
                    // KeyDown fires before the typed character reaches the text, so the hyphen
                    // lands ahead of it. With "ABCD" typed, the fifth key makes the text "ABCD-"
                    // and then "ABCD-E". Lengths 4, 9 and 14 give the layout XXXX-XXXX-XXXX-XXXX.
                    if (textBox2.Text.Length == 4 || textBox2.Text.Length == 9 || textBox2.Text.Length == 14) // se i caratteri inseriti sono 4,9,14
                    {
                        textBox2.Text = textBox2.Text + "-"; // inserisci il trattino
                        // Without this, the character still being typed would not land after the
                        // hyphen just appended.
                        textBox2.SelectionStart = textBox2.Text.Length; // posiziona il cursore in fondo al testo
                    }
                }
            }

            private void Attach()
            {
                if (this != null) this.Loaded += new RoutedEventHandler(Serial_Loaded);
            }

            private void Serial_Loaded(Object sender, RoutedEventArgs e)
            {
                string mutexName = "belraRio.QuickDiabete2.Serial";
                // initiallyOwned is true, so a creating process owns the mutex at once. createdNew
                // is false when another process already created a mutex with this name.
                _m = new Mutex(true, mutexName, out createdNew);
                if (!createdNew)
                {
                    MessageBox.Show("Un'altra istanza dell'applicazione è in esecuzione", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
                    // MessageBox.Show blocks, so the shutdown starts only after the user dismisses
                    // the warning.
                    Application.Current.Shutdown();
                }
            }

            private void button1_Click(object sender, RoutedEventArgs e)
            {
                 bool OK = false;

                 // Placeholder with an empty code and the current time. It is replaced only when a
                 // listed code matches.
                 License license = new License("", DateTime.Now);;
            
                 label3.Content = "";

                 Licenses lics = new Licenses();
                 // The loop does not stop at a match. If several entries share the same stripped
                 // code, the last one supplies Code and Expiration.
                 foreach (License lic in lics.Listing)
                 {
                    // The typed code is upper-cased, stripped of hyphens and trimmed before
                    // comparison, so "abcd-efgh" equals a StrippedCode of "ABCDEFGH".
                    if (lic.StrippedCode == textBox2.Text.ToUpper().Replace("-", "").Trim())
                    {
                        license = new License(lic.Code, lic.Expiration);
                        OK = true;
                    }
                 }

                if (OK)
                {
                    string InstallDir = string.Empty;
                    // Any exception while building paths, writing the file or saving settings ends
                    // in a false dialog result.
                    try
                    {
                        InstallDir = AppDomain.CurrentDomain.BaseDirectory;
                        Version cur = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

                        // Some keys point to the same file: SchedaSingola and SchedaDiabeteInput,
                        // SchedeGriglia and ListaSchedeDiabete, SchedeAudit and
                        // SchedeDiabeteAudit. User joins name and surname with one space.
                        XDocument myXML = new XDocument(
                            new XDeclaration("1.0", "utf-8", "yes"),
                             new XElement("Settings",
                                new XElement("Product", "QuickDiabete 2"),
                                new XElement("Publisher", "belraRio s.r.l."),
                                new XElement("Version", cur.ToString()),
                                new XElement("User", textBox1.Text + " " + textBox3.Text),
                                new XElement("ProgramFile", InstallDir + "Quick_Diabete_2.exe"),
                                new XElement("InstallDir", InstallDir),
                                new XElement("DataDir", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2"),
                                new XElement("SchedaSingola", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2" + "\\SchedaDiabeteInput.xml"),
                                new XElement("SchedeGriglia", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2" + "\\ListaSchedeDiabete.xml"),
                                new XElement("SchedeAudit", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2" + "\\SchedeDiabeteAudit.xml"),
                                new XElement("SchedaDiabeteInput", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2" + "\\SchedaDiabeteInput.xml"),
                                new XElement("ListaSchedeDiabete", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2" + "\\ListaSchedeDiabete.xml"),
                                new XElement("SchedeDiabeteAudit", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2" + "\\SchedeDiabeteAudit.xml")
                             )
                         );

                        DirectoryInfo MyDir = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                        // CreateSubdirectory creates both nested folders and succeeds if they
                        // already exist, so the Save below has a target directory.
                        MyDir.CreateSubdirectory("belraRio\\QuickDiabete 2");
                        // Save replaces any configuration file already at this path.
                        myXML.Save(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2" + "\\configuration.xml");

                        Quick_Diabete_2.Properties.Settings.Default.Surname = textBox3.Text;
                        Quick_Diabete_2.Properties.Settings.Default.Name = textBox1.Text;
                        // The stored serial is the matched license's stripped code, not the
                        // hyphenated text the user typed.
                        Quick_Diabete_2.Properties.Settings.Default.Serial = license.StrippedCode;
                        Quick_Diabete_2.Properties.Settings.Default.Expiration = license.Expiration;
                        Quick_Diabete_2.Properties.Settings.Default.Save();

                        // The flag is set and the restart message shown only when it was false. In
                        // either case the dialog then closes with true.
                        if (App.FirstRun == false)
                        {
                            App.FirstRun = true;

                            MessageBox.Show("Codice di licenza memorizzato. Si prega di rilanciare il Quick", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                        }
                        DialogResult = true;
                    }
                    catch
                    {
                        DialogResult = false;
                    }

                 }
                else
                {
                    // Names are checked only after no code matched, so a valid code proceeds even
                    // with an empty name or surname.
                    if (textBox1.Text == "" || textBox3.Text == "")
                    {
                        label3.Content = "Inserire nome e cognome.";
                    }
                    else
                    {
                        label3.Content = "Codice di licenza mancante o errato.";
                    }
                }
            }


            private void button2_Click(object sender, RoutedEventArgs e)
            {
                DialogResult = false;
            }

            private void textBox1_TextChanged(object sender, TextChangedEventArgs e)
            {
                // Clears an earlier error message as soon as the field is edited.
                label3.Content = string.Empty;
            }

            private void textBox2_TextChanged(object sender, TextChangedEventArgs e)
            {
                label3.Content = string.Empty;
            }

           
        }
}
