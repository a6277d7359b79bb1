/*
 * Implements the main form's update check and the retrieval of SchedaDiabete records from a SOAP
 * service. The update path compares the Expiration setting with network time, reads an XML patch
 * list, picks the entry for this product and assembly version, and starts an asynchronous download
 * into an Updates folder under the user's documents. DownloadProgress and DownloadFileCompleted
 * take over from there. The two retrieval handlers collect credentials through a dialog and call
 * richiediSchedeAsync; client_richiediSchedeCompleted sorts the results and passes them to
 * MostraSchedeDiabete, which finds the chosen record through the App.Import values and calls
 * ImportaSchedaDiabete. processingControl.IsContentProcessing is raised while work is pending and
 * lowered on the exits handled here.
 */
using System.Net;
using System.Data;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Controls;
using System.Linq;
using System.Collections.Generic;
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.IO.Compression;
using Quick_Diabete_2.PriviRo;
using System.Threading;
using System.Drawing.Imaging;

namespace Quick_Diabete_2
{
    public partial class QuickDiabeteForm
    {
        private void MenuItemAggiorna_Click(object sender, RoutedEventArgs e)
        {
            // The busy flag is raised first, so it also covers the time lookup. Every exit below
            // lowers it except a started download, where this method returns with the flag still
            // set.
            processingControl.IsContentProcessing = true;

            // Check License expiration
            DateTime netTime;
            // Network time is used for the license check in place of the local clock. Any failure
            // while connecting or reading the timestamp falls back to DateTime.Now.
            try
            {
                NTPClient ntp = new NTPClient("time.nist.gov");
                ntp.Connect();
                netTime = ntp.ReceiveTimestamp;
            }
            catch (Exception)
            {
                netTime = DateTime.Now;
            }

            // Remaining days are Expiration minus netTime. A negative result marks the license
            // inactive. With 10 days left, the under-15 notice shows; with 20 days, the under-30
            // notice shows; with 40 days, no message appears.
            if (Quick_Diabete_2.Properties.Settings.Default.Expiration.Subtract(netTime).TotalDays < 0)
            {
                MessageBox.Show("La licenza è scaduta. Si prega di contattare belraRio srl per il rinnovo.", "Licenza scaduta", MessageBoxButton.OK, MessageBoxImage.Error);
                App.LicenzaAttiva = false;
            }
            else
            {
                if (Quick_Diabete_2.Properties.Settings.Default.Expiration.Subtract(netTime).TotalDays < 15)
                {
                    MessageBox.Show("La licenza scadrà il " + Quick_Diabete_2.Properties.Settings.Default.Expiration.ToShortDateString() + ". Si prega di contattare belraRio srl per il rinnovo.", "Licenza in scadenza", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    if (Quick_Diabete_2.Properties.Settings.Default.Expiration.Subtract(netTime).TotalDays < 30)
                    {
                        MessageBox.Show("La licenza scadrà il " + Quick_Diabete_2.Properties.Settings.Default.Expiration.ToShortDateString() + ". Si prega di contattare belraRio srl per il rinnovo.", "Licenza in scadenza", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
            }

            try
            {
                // LicenzaAttiva is read after the check above, so an expiry detected in this same
                // call blocks the update and shows the expired message instead.
                if (App.LicenzaAttiva) // Licenza valida
                {
                    var request = (HttpWebRequest)WebRequest.Create("http://updates.example/developers/patches.list.xml");
                    // The timeout is 10000 ms, ten seconds. A timeout, an HTTP error or malformed
                    // XML raises an exception, which the outer catch reports as a retrieval error
                    // and then lowers the busy flag.
                    request.Timeout = 10000;

                    var response = request.GetResponse();
                    var stream = response.GetResponseStream();
                    var reader = new System.Xml.XmlTextReader(stream);
                    // With XmlResolver set to null, the reader does not resolve external entities
                    // or DTD references in the downloaded XML.
                    reader.XmlResolver = null;

                    // Get patch information online
                    XDocument xdoc = XDocument.Load(reader);
                    // A Patch qualifies only if its Quick child equals Diabete and its Version
                    // child equals the running assembly's four-part version string, for example
                    // 2.1.0.3. Elements missing either child are skipped by the null checks. The
                    // query is deferred, so Count and each First call below re-evaluate it over
                    // the loaded document.
                    var query = from p in xdoc.Elements("Patches").Elements("Patch")
                                where
                                p.Element("Quick") != null &&
                                p.Element("Quick").Value == "Diabete" &&
                                p.Element("Version") != null && p.Element("Version").Value == Assembly.GetExecutingAssembly().GetName().Version.ToString()
                                select p;

                    // If this version has patches
                    if (query.Count() > 0)
                    {
                        // Ask before download it
                        MessageBoxResult mboxRes = MessageBox.Show("E' disponibile un aggiornamento del Quick Diabete. Vuoi scaricarlo adesso ed installarlo automaticamente?", "Aggiornamento", MessageBoxButton.YesNo, MessageBoxImage.Question);

                        if (mboxRes == MessageBoxResult.Yes)
                        {
                            // The URL is the base folder plus the PatchFile text of the first
                            // match. If that match has no PatchFile element, a
                            // NullReferenceException is thrown here and reported by the outer
                            // catch.
                            Uri i = new Uri("http://updates.example/developers/" + query.First().Element("PatchFile").Value);
                            WebClient downloadManager = new WebClient();

                            downloadManager.DownloadProgressChanged += new DownloadProgressChangedEventHandler(DownloadProgress);
                            downloadManager.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(DownloadFileCompleted);

                            DirectoryInfo dir = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                            // CreateSubdirectory creates every missing level of the nested path
                            // and does nothing when the path already exists.
                            dir.CreateSubdirectory("belraRio\\QuickDiabete 2\\Updates");


                            // processFile is a member, not a local. It is built from the Personal
                            // folder, the Updates subpath and the PatchFile name, and a backslash
                            // is inserted only when Personal does not already end with one, so the
                            // path never contains a doubled separator.
                            processFile = (Environment.GetFolderPath(Environment.SpecialFolder.Personal).EndsWith("\\") ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "belraRio\\QuickDiabete 2\\Updates\\" + query.First().Element("PatchFile").Value : Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\Updates\\" + query.First().Element("PatchFile").Value);

                            // Both paths are normalized with GetFullPath, so a PatchFile value
                            // containing .. or a rooted path resolves outside the Updates folder
                            // and fails the prefix test. Appending a separator to updatesDir also
                            // rejects siblings such as Updates2. The comparison ignores case, and
                            // the exception fires before any window or download starts.
                            string updatesDir = Path.GetFullPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "belraRio\\QuickDiabete 2\\Updates"));
                            string updatesFile = Path.GetFullPath(processFile);
                            if (!updatesFile.StartsWith(updatesDir.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                            {
                                throw new InvalidOperationException("Nome del file di aggiornamento non valido");
                            }

                            // The progress window opens before the download begins and is kept in
                            // the progressWindow member.
                            progressWindow = new ProgressWindow();
                            progressWindow.Show();

                            // DownloadFileAsync returns at once; progress and completion arrive
                            // through the two handlers attached above.
                            downloadManager.DownloadFileAsync(i, processFile);
                        }
                        else
                        {
                            // Declining the download only lowers the busy flag; nothing is written
                            // to disk.
                            processingControl.IsContentProcessing = false;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Non ci sono nuove versioni disponibili.", "Aggiornamento", MessageBoxButton.OK, MessageBoxImage.Information);
                        processingControl.IsContentProcessing = false;
                    }
                }
                else
                {
                    MessageBox.Show("Impossibile aggiornare, l'abbonamento è scaduto. Si prega di contattare belraRio srl per il rinnovo.", "Licenza scaduta", MessageBoxButton.OK, MessageBoxImage.Error);
                    processingControl.IsContentProcessing = false;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Errore durante il recupero delle informazioni di aggiornamento (" + exc.Message + ").\nSi prega di riprovare più tardi.", "Errore", MessageBoxButton.OK, MessageBoxImage.Error);
                processingControl.IsContentProcessing = false;
            }

        }

        /// <summary>
        /// Only a DialogResult of true continues. Cancelling or closing the dialog ends the method
        /// without touching the busy flag or showing a message.
        /// </summary>
        private void menuItemRiceviSchedaDiabete_Click(object sender, RoutedEventArgs e)
        {
            bool logged = false;
            string errorString = string.Empty;
            try
            {
                // Open dialog to retrieve credentials
                Credentials_Ricevi loginDialog = new Credentials_Ricevi();
                loginDialog.ShowDialog();

                if (loginDialog.DialogResult == true)
                {
                    logged = true;
                }
                else
                {
                    logged = false;
                }

                if (logged)
                {
                    // Check internet connection
                    if (CheckConnection())
                    {
                        Quick_Diabete_2.PriviRo.Quick_Symenix service = new Quick_Diabete_2.PriviRo.Quick_Symenix();
                        service.Url = "https://schede.example/quick/services/Quick?wsdl";
                        // The NetworkCredential is built from the values held in wsCredentials.
                        // Asking it for the service Uri with the Basic scheme returns that same
                        // credential, and PreAuthenticate is then enabled on the proxy.
                        NetworkCredential myCredentials = new NetworkCredential(wsCredentials.wsUsername, wsCredentials.wsPassword);
                        System.Uri uri = new System.Uri(service.Url);
                        ICredentials credentials = myCredentials.GetCredential(uri, "Basic");
                        service.Credentials = credentials;
                        service.PreAuthenticate = true;
                        service.richiediSchedeCompleted += new richiediSchedeCompletedEventHandler(client_richiediSchedeCompleted);
                        // Expect100Continue is a process-wide ServicePointManager setting. Once
                        // false, request bodies are sent without waiting for a 100 Continue reply,
                        // and this applies to every later request the application makes.
                        System.Net.ServicePointManager.Expect100Continue = false;
                        // The busy flag is raised just before the asynchronous call;
                        // client_richiediSchedeCompleted lowers it.
                        processingControl.IsContentProcessing = true;

                        // Search for schede diabete
                        if (wsCredentials.wsAssistito != string.Empty)
                        {
                            service.richiediSchedeAsync("SchedaDiabete", "1.0", wsCredentials.wsAssistito, wsCredentials.wsInizio, true, wsCredentials.wsFine, true);
                        }
                        else
                        {
                            service.richiediSchedeAsync("SchedaDiabete", "1.0", null, wsCredentials.wsInizio, true, wsCredentials.wsFine, true);
                        }                        
                    }
                    else
                    {
                        MessageBox.Show("Impossibile accedere ad internet. Controllare le impostazioni internet e riprovare.", "Errore");
                    }
                }
            }
            catch (Exception exc)
            {
                // When the exception wraps another, the inner message is shown instead of the
                // outer one. Either way, the stored credentials are cleared and the busy flag is
                // lowered.
                if (exc.InnerException != null)
                {
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + exc.InnerException.Message + ")", "Attenzione");
                }
                else
                {
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + exc.Message + ")", "Attenzione");
                }
                wsCredentials.resetCredentials();
                processingControl.IsContentProcessing = false;
            }
        }

        /// <summary>
        /// Follows the same flow as menuItemRiceviSchedaDiabete_Click and uses the same completion
        /// handler; only the service Url differs.
        /// </summary>
        private void menuItemRiceviSchedaDiabeteTest_Click(object sender, RoutedEventArgs e)
        {
            bool logged = false;
            string errorString = string.Empty;
            try
            {
                // Open dialog to retrieve credentials
                Credentials_Ricevi loginDialog = new Credentials_Ricevi();
                loginDialog.ShowDialog();

                if (loginDialog.DialogResult == true)
                {
                    logged = true;
                }
                else
                {
                    logged = false;
                }

                if (logged)
                {
                    // Check internet connection
                    if (CheckConnection())
                    {
                        Quick_Diabete_2.PriviRo.Quick_Symenix service = new Quick_Diabete_2.PriviRo.Quick_Symenix();
                        service.Url = "https://schede.example/quick-test/services/Quick?wsdl";
                        NetworkCredential myCredentials = new NetworkCredential(wsCredentials.wsUsername, wsCredentials.wsPassword);
                        System.Uri uri = new System.Uri(service.Url);
                        ICredentials credentials = myCredentials.GetCredential(uri, "Basic");
                        service.Credentials = credentials;
                        service.PreAuthenticate = true;
                        service.richiediSchedeCompleted += new richiediSchedeCompletedEventHandler(client_richiediSchedeCompleted);
                        System.Net.ServicePointManager.Expect100Continue = false;
                        processingControl.IsContentProcessing = true;

                        // Search for schede diabete
                        if (wsCredentials.wsAssistito != string.Empty)
                        {
                            service.richiediSchedeAsync("SchedaDiabete", "1.0", wsCredentials.wsAssistito, wsCredentials.wsInizio, true, wsCredentials.wsFine, true);
                        }
                        else
                        {
                            service.richiediSchedeAsync("SchedaDiabete", "1.0", null, wsCredentials.wsInizio, true, wsCredentials.wsFine, true);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Impossibile accedere ad internet. Controllare le impostazioni internet e riprovare.", "Errore");
                    }
                }
            }
            catch (Exception exc)
            {
                if (exc.InnerException != null)
                {
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + exc.InnerException.Message + ")", "Attenzione");
                }
                else
                {
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + exc.Message + ")", "Attenzione");
                }
                wsCredentials.resetCredentials();
                processingControl.IsContentProcessing = false;
            }
        }

        void client_richiediSchedeCompleted(object sender, Quick_Diabete_2.PriviRo.richiediSchedeCompletedEventArgs e)
        {
            try
            {
                // The busy flag is lowered before the result is read, so it drops whether records
                // arrive, none arrive, or an exception is raised below.
                processingControl.IsContentProcessing = false;

                // Records are shown only when schedeInviateSpecified is true and the count is
                // positive. Otherwise a summary appears: with 5 found and 0 sent, it reads found 5
                // and sent 0, followed by the erroreQuick code and description when erroreQuick is
                // present.
                if (e.schedeInviateSpecified && e.schedeInviate > 0)
                {
                    List<Quick_Diabete_2.PriviRo.SchedaDiabete> schede = new List<Quick_Diabete_2.PriviRo.SchedaDiabete>();
                    // Every item is cast to SchedaDiabete, so an item of another type throws
                    // InvalidCastException, which the catch below reports. The list is ordered by
                    // DataVisita, newest first.
                    schede = e.schede.Items.Cast<Quick_Diabete_2.PriviRo.SchedaDiabete>().OrderByDescending(scheda => scheda.DataVisita).ToList();
                    MostraSchedeDiabete(schede);
                }
                else
                {
                    if (e.erroreQuick != null)
                    {
                        MessageBox.Show("Schede Trovate: " + e.schedeTrovate.ToString() + "\nSchede inviate: " + e.schedeInviate.ToString() + "\nErrore " + e.erroreQuick.codice + ": " + e.erroreQuick.descrizione, "Ricezione Schede");
                    }
                    else
                    {
                        MessageBox.Show("Schede Trovate: " + e.schedeTrovate.ToString() + "\nSchede inviate: " + e.schedeInviate.ToString(), "Ricezione Schede");                        
                    }
                }
            }
            catch (Exception exc)
            {
                // This catch also receives exceptions from MostraSchedeDiabete and the import it
                // triggers, because they run inside this try. Those failures are reported as
                // server errors, and the credentials are reset.
                if (exc.InnerException != null)
                {
                    MessageBox.Show("Il server ha restituito un errore: " + exc.InnerException.Message, "Errore");
                }
                else
                {
                    MessageBox.Show("Il server ha restituito un errore: " + exc.Message, "Errore");
                }
                wsCredentials.resetCredentials();
                processingControl.IsContentProcessing = false;
            }
        }

        /// <summary>
        /// Mostra all'utente le schede da importare
        /// </summary>
        /// <param name="schede">Lista delle schede ricevute</param>
        private void MostraSchedeDiabete(List<Quick_Diabete_2.PriviRo.SchedaDiabete> schede)
        {
            // The import dialog is modal. After it closes with true, the choice is read from
            // App.ImportScheda, App.ImportData and App.ImportAutore, not from the dialog object.
            ImportazioneSchede w = new ImportazioneSchede(schede);
            w.ShowDialog();

            if (w.DialogResult == true)
            {
                // An empty ImportScheda counts as no selection and produces a warning instead of
                // an import.
                if (App.ImportScheda != string.Empty)
                {
                    // A record matches only when CodiceFiscale, DataVisita and Autore all equal
                    // the stored values. First returns the earliest match in the newest-first list
                    // and throws InvalidOperationException when nothing matches; the try in
                    // client_richiediSchedeCompleted catches that exception.
                    var query = schede.Where(scheda => scheda.CodiceFiscale == App.ImportScheda && scheda.DataVisita == App.ImportData && scheda.Autore == App.ImportAutore);

                    ImportaSchedaDiabete(query.First());
                }
                else
                {
                    MessageBox.Show("Non risulta selezionata nessuna scheda.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }
    }
}
