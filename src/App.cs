/*
 * Runs the application's startup: it parses command-line switches into static fields, allows only
 * one running instance through a named mutex, and, when started with /patch, restores settings
 * from the update.dat handoff file. It then confirms the stored serial against the license
 * listing, warns about license expiry, checks a remote patch list at most once a day, and opens
 * the main window only if the serial step succeeded. The static properties expose the resulting
 * state to the rest of the program. The download handlers close the update cycle: they write the
 * current settings to update.dat, write a blank output sheet, start the installer and shut down,
 * so that the next /patch run can read update.dat back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Threading;
using System.Diagnostics;
using System.Xml.Linq;


namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region "Stringhe di appoggio"

        /// <summary>
        /// Command-line switches matched exactly in Application_Startup; /handle, /msg and /show
        /// read their value from the argument that follows them.
        /// </summary>
        private const string WINDOW_HANDLE = "/handle";
        private const string CUSTOM_MSG = "/msg";
        private const string SHOW_FORM = "/show";
        private const string FIRST_RUN = "/firstrun";
        private const string PATCH = "/patch";

        /// <summary>
        /// Executable started as the installer once an update download completes; it starts out
        /// empty.
        /// </summary>
        private string processFile = String.Empty;

        #endregion

        #region "Variabili private a livello di classe"

        /// <summary>
        /// Starts true and is set false at startup only when the stored expiration date has passed;
        /// the update check is skipped while it is false.
        /// </summary>
        private static bool licenzaAttiva = true;
        /// <summary>
        /// Set by the startup patch-list check when a patch matches the running assembly version;
        /// it stays false if the check is skipped or fails.
        /// </summary>
        private static bool presenzaAggiornamento = false;

        /// <summary>
        /// Stays IntPtr.Zero unless a numeric value follows /handle; custom_msg likewise stays 0
        /// unless a numeric value follows /msg.
        /// </summary>
        private static IntPtr windowHandle;
        private static int custom_msg = 0;

        private static bool showAudit = false;
        private static bool showLight = false;

        private static bool firstRun = false;
        private static bool patch = false;

        private static string codiceRegionaleMedico = String.Empty;
        private static string importScheda = String.Empty;
        private static DateTime importData = DateTime.Now;
        private static string importAutore = String.Empty;

        /// <summary>
        /// Assigned only when startup completes; it stays null if startup is cancelled or throws
        /// before the window is created.
        /// </summary>
        private static QuickDiabeteForm mainWindow;
        /// <summary>
        /// Dereferenced by both download handlers, so it must refer to an open progress window
        /// before a download reports progress or completion.
        /// </summary>
        private static ProgressWindow progressWindow;

        /// <summary>
        /// Holds the single-instance mutex for the life of the process so the garbage collector
        /// cannot release its handle, which would let a second instance start.
        /// </summary>
        private static Mutex instanceMutex;

        #endregion

        #region "Funzioni private"

        /// <summary>
        /// Writes a blank diabetes sheet with salvata set to false and every field empty,
        /// overwriting any SchedaDiabeteOutput.xml already there. It is called when the serial
        /// dialog is declined and just before the installer is launched.
        /// </summary>
        private void CreateOutputFile()
        {
            #region "Carica dati scheda diabete"

            //Creazioni del documento
            XDocument xdoc = new XDocument(
                //Dichiarazione
                new XDeclaration("1.0", "utf-8", "yes"),
                //Elementi
                new XElement("SchedaDiabete",
                    new XAttribute("salvata", false),
                    new XAttribute("versione", "1.0"),
                    new XElement("DiagnosiStadiazione", String.Empty),
                    new XElement("GlicemiaFPG", String.Empty),
                    new XElement("Glicemiapstcarico", String.Empty),
                    new XElement("Sintomi", String.Empty),
                    new XElement("Glicosuria", String.Empty),
                    new XElement("GlicemiaRandom", String.Empty),
                    new XElement("Diabete1aDiagnosi", String.Empty),
                    new XElement("TerapiaInCorso", String.Empty),
                    new XElement("TipoPrescrizione", String.Empty),
                    new XElement("MotivazionePrescrittiva", String.Empty),
                    new XElement("CirconferenzaAddome", String.Empty),
                    new XElement("BMI", String.Empty),
                    new XElement("EmoglobinaGlicataHbA1c", String.Empty),
                    new XElement("MCVIschemia", String.Empty),
                    new XElement("AutomonitoraggioDiabete", String.Empty),
                    new XElement("DisassuefazioneFumo", String.Empty),
                    new XElement("PromozioneAttivitaFisica", String.Empty),
                    new XElement("CorrettaAssunzioneAlcool", String.Empty),
                    new XElement("PAS", String.Empty),
                    new XElement("PAD", String.Empty),
                    new XElement("ColesteroloHDL", String.Empty),
                    new XElement("ColesteroloTotale", String.Empty),
                    new XElement("Trigliceridemia", String.Empty),
                    new XElement("ColesteroloLDL", String.Empty),
                    new XElement("Uricemia", String.Empty),
                    new XElement("TerapiaIpocolesterolemizzante", String.Empty),
                    new XElement("LivelloRCV", String.Empty),
                    new XElement("LivelloCLDLpre", String.Empty),
                    new XElement("TargetCLDL", String.Empty),
                    new XElement("RidCLDLRaggTarget", String.Empty),
                    new XElement("Creatininemia", String.Empty),
                    new XElement("CreatininaClearanceCockroft", String.Empty),
                    new XElement("Microalbuminuria", String.Empty),
                    new XElement("RetinopatiaDiabetica", String.Empty),
                    new XElement("PlaccheEcodoppler", String.Empty),
                    new XElement("Winsor", String.Empty),
                    new XElement("NeuropatiaDiabetica", String.Empty),
                    new XElement("Ecocardiografia", String.Empty),
                    new XElement("ECG", String.Empty),
                    new XElement("PiedeDiabetico", String.Empty),
                    new XElement("FarmacoConsigliato1", String.Empty),
                    new XElement("FarmacoConsigliato2", String.Empty),
                    new XElement("FarmacoConsigliato3", String.Empty),
                    new XElement("Note", String.Empty),
                    new XElement("DataArruolamento", String.Empty),
                    new XElement("EsameUrine", String.Empty),
                    new XElement("EOCardiovascolare", String.Empty),
                    new XElement("EONeurologico", String.Empty),
                    new XElement("AST", String.Empty),
                    new XElement("ALT", String.Empty),
                    new XElement("GGT", String.Empty),
                    new XElement("Emocromo", String.Empty),
                    new XElement("ConsigliAlimentari", String.Empty),
                    new XElement("ComplianceTerapia", String.Empty),
                    new XElement("Cognome", String.Empty),
                    new XElement("Nome", String.Empty),
                    new XElement("Eta", String.Empty),
                    new XElement("Sesso", String.Empty),
                    new XElement("Peso", String.Empty),
                    new XElement("Altezza", String.Empty),
                    new XElement("Fumo", String.Empty),
                    new XElement("Telefono", String.Empty),
                    new XElement("CodicePaziente", String.Empty),
                    new XElement("CodiceFiscale", String.Empty),
                    new XElement("DataVisita", String.Empty),
                    new XElement("Autore", String.Empty),
                    new XElement("Report", String.Empty),
                    new XElement("ConsensoGestioneIntegrata", String.Empty),
                    new XElement("InsorgenzaDiabete", String.Empty)
                    )
            );

            // Every failure here, such as an inaccessible Documents folder or a save error, is
            // swallowed, so callers carry on without knowing whether the file was written.
            try
            {
                DirectoryInfo _output_dir = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                // CreateSubdirectory creates every missing folder along the relative path and does
                // nothing to folders that already exist, so the save below finds its directory.
                _output_dir.CreateSubdirectory(@"belraRio\QuickDiabete 2");

                // The trailing-separator test avoids a doubled backslash. For example,
                // C:\Users\x\Documents gets "\belraRio\…" appended, while a path ending in "\"
                // gets the same path without the leading separator. The same pattern is repeated
                // for update.dat.
                xdoc.Save(
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal).EndsWith(@"\")
                    ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"belraRio\QuickDiabete 2\SchedaDiabeteOutput.xml"
                    : Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\belraRio\QuickDiabete 2\SchedaDiabeteOutput.xml"
                    );
            }
            catch
            {
            }

            #endregion
        }

        /// <summary>
        /// Returns true when any entry in the license listing has a StrippedCode equal to the
        /// stored Serial. It returns false for an empty listing, when nothing matches, or when
        /// building or reading the listing throws.
        /// </summary>
        private bool CheckForSerialNumber()
        {
            bool _serialNumberPresent = false;

            try
            {
                Licenses licenses = new Licenses();

                // The loop does not stop at the first match; a duplicate match only sets the flag
                // true again.
                foreach (License license in licenses.Listing)
                {
                    if (license.StrippedCode == Quick_Diabete_2.Properties.Settings.Default.Serial)
                    {
                        _serialNumberPresent = true;
                    }
                }

                return _serialNumberPresent;
            }
            catch
            {
                _serialNumberPresent = false;
                return _serialNumberPresent;
            }
        }

        #region "Event handlers"

        /// <summary>
        /// Rescales the progress bar to the total reported by each event.
        /// </summary>
        void DownloadProgress(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            progressWindow.progressBar.Minimum = 0;
            progressWindow.progressBar.Maximum = e.TotalBytesToReceive;
            // Adding BytesReceived minus the current Value amounts to assigning BytesReceived. For
            // example, a Value of 300 and a BytesReceived of 500 give 300 + 200 = 500.
            progressWindow.progressBar.Value += e.BytesReceived - progressWindow.progressBar.Value;
        }

        /// <summary>
        /// Closes the progress window before reporting anything. On success it hands the current
        /// settings to the next run through update.dat, then starts the installer and exits.
        /// </summary>
        void DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // The flag is cleared before Close, so the progress window sees that the close comes
            // from this code and not from the user.
            progressWindow.exitFromIcon = false;
            progressWindow.Close();

            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, "Errore", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                MessageBox.Show("Aggiornamento scaricato. Verrà avviata la procedura di installazione.");

                try
                {
                    // BaseDirectory is concatenated directly with the executable name to form
                    // ProgramFile, and is also stored on its own as InstallDir, which the /patch
                    // startup path reads back.
                    string _dir = string.Empty;
                    _dir = AppDomain.CurrentDomain.BaseDirectory;

                    #region "Creazione del file delle impostazioni"

                    //Creazioni del documento
                    XDocument xdoc = new XDocument(
                        //Dichiarazione
                        new XDeclaration("1.0", "utf-8", "yes"),
                        //Elementi
                        new XElement("Settings",
                            new XElement("Address", Quick_Diabete_2.Properties.Settings.Default.Address),
                            new XElement("Availability", Quick_Diabete_2.Properties.Settings.Default.Availability),
                            new XElement("Surname", Quick_Diabete_2.Properties.Settings.Default.Surname),
                            new XElement("Email", Quick_Diabete_2.Properties.Settings.Default.Email),
                            new XElement("Expiration", Quick_Diabete_2.Properties.Settings.Default.Expiration.ToShortDateString()),
                            new XElement("Phone", Quick_Diabete_2.Properties.Settings.Default.Phone),
                            new XElement("RegionalCode", Quick_Diabete_2.Properties.Settings.Default.RegionalCode),
                            new XElement("Serial", Quick_Diabete_2.Properties.Settings.Default.Serial),
                            new XElement("Name", Quick_Diabete_2.Properties.Settings.Default.Name),
                            new XElement("Password", Quick_Diabete_2.Properties.Settings.Default.Password),
                            new XElement("PasswordTO3", Quick_Diabete_2.Properties.Settings.Default.PasswordTO3),
                            new XElement("ProgramFile", _dir + @"Quick_Diabete_2.exe"),
                            new XElement("InstallDir", _dir)
                            )
                    );

                    //Salvataggio del documento
                    xdoc.Save(
                        Environment.GetFolderPath(Environment.SpecialFolder.Personal).EndsWith(@"\")
                        ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"belraRio\QuickDiabete 2\Updates\update.dat"
                        : Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\belraRio\QuickDiabete 2\Updates\update.dat"
                        );

                    #endregion

                    // The update-check timestamp is saved only after update.dat has been written.
                    // Any failure before this point goes to the catch, which resets the timestamp
                    // instead.
                    Quick_Diabete_2.Properties.Settings.Default.LastCheckForUpdate = DateTime.Now;
                    Quick_Diabete_2.Properties.Settings.Default.Save();

                    // Resets the output sheet to its blank template before the installer takes
                    // over.
                    CreateOutputFile();

                    // The installer is started before Shutdown, so it runs after this process
                    // ends.
                    Process _startInstaller = new Process();
                    _startInstaller.StartInfo.FileName = processFile;
                    _startInstaller.Start();

                    // With ShutdownMode set to OnExplicitShutdown, this explicit call is what ends
                    // the application.
                    Shutdown();
                }
                catch (Exception ex)
                {
                    // The Save call for update.dat throws if the Updates folder does not exist,
                    // and that failure lands in this handler.
                    MessageBox.Show("Errore durante l'operazione di aggiornamento (" + ex.Message + "). Contattare il supporto tecnico di belraRio.", "Errore", MessageBoxButton.OK, MessageBoxImage.Error);

                    // Setting the timestamp to MinValue makes the difference from now far larger
                    // than 24 hours, so the next startup runs the patch-list check again right
                    // away.
                    Quick_Diabete_2.Properties.Settings.Default.LastCheckForUpdate = DateTime.MinValue;
                    Quick_Diabete_2.Properties.Settings.Default.Save();
                }
            }
        }

        #endregion

        #endregion

        #region "Eventi a livello di classe"

        /// <summary>
        /// The steps run in a fixed order: arguments, single instance, patch restore, serial,
        /// expiry, update check, window. Each step reads flags set by the earlier ones, and any
        /// exception that escapes ends the application after a message.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Without this, closing the Serial dialog, which is the first window shown, could end
            // the application before the main window exists; from here on, every exit needs an
            // explicit Shutdown call.
            ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;

            bool _continuaAvvio = true;

            try
            {
                #region "Gestione parametri di input"

                // The loop does not skip the value that follows a switch, so that value is visited
                // next and simply matches no case. Unknown arguments are ignored. For example,
                // "/handle 1234 /show audit" sets windowHandle to 1234 and showAudit to true.
                if (e.Args.Length > 0)
                {
                    for (int i = 0; i < e.Args.Length; i++)
                    {
                        switch (e.Args[i])
                        {
                            // If the next argument is missing or not an integer, windowHandle
                            // keeps its previous value.
                            case WINDOW_HANDLE:
                                if (i + 1 < e.Args.Length)
                                {
                                    int _window_handle;
                                    bool _res = int.TryParse(e.Args[i + 1], out _window_handle);

                                    if (_res)
                                    {
                                        windowHandle = (IntPtr)_window_handle;
                                    }
                                }
                                break;

                            case CUSTOM_MSG:
                                if (i + 1 < e.Args.Length)
                                {
                                    // TryParse writes straight into custom_msg and sets it to 0
                                    // when parsing fails.
                                    bool _res = int.TryParse(e.Args[i + 1], out custom_msg);
                                }
                                break;

                            // Only the values "audit" and "light" are recognised; any other value
                            // after /show is ignored.
                            case SHOW_FORM:
                                if (i + 1 < e.Args.Length)
                                {
                                    switch (e.Args[i + 1])
                                    {
                                        case "audit":
                                            showAudit = true;
                                            break;

                                        case "light":
                                            showLight = true;
                                            break;
                                    }
                                }
                                break;

                            case FIRST_RUN:
                                firstRun = true;
                                break;

                            case PATCH:
                                patch = true;
                                break;
                        }
                    }
                }

                #endregion

                #region "Verifica presenza altra istanza"

                // The mutex name is shared across processes, so every instance started by this
                // user session opens the same object.
                String _quick_diabete_mutex_name = "belraRio.QuickDiabete2.App";

                bool _running;
                // initiallyOwned is false, so the mutex is never acquired. The out flag only
                // reports whether this call created the object; false means another running
                // instance already created it.
                Mutex _mutex = new Mutex(false, _quick_diabete_mutex_name, out _running);
                instanceMutex = _mutex;

                // Shutdown is followed by return because Shutdown does not stop the rest of this
                // handler from running.
                if (_running == false)
                {
                    MessageBox.Show("Un'altra istanza dell'applicazione è in esecuzione", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Error);
                    Shutdown();
                    return;
                }

                #endregion

                #region "Caricamento parametri di patch se eseguito"

                // Reads back the update.dat that DownloadFileCompleted wrote before the installer
                // ran, restoring the settings the installation may have reset.
                if (patch)
                {
                    string _installDir = "";
                    try
                    {
                        XDocument xdoc = XDocument.Load(
                            Environment.GetFolderPath(Environment.SpecialFolder.Personal).EndsWith(@"\")
                            ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"belraRio\QuickDiabete 2\Updates\update.dat"
                            : Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\belraRio\QuickDiabete 2\Updates\update.dat"
                            );
                        XElement nodeRoot = xdoc.Root;

                        // Address, Availability, Email, Expiration, Phone, RegionalCode and Serial
                        // are required: if one is missing, .Value throws, and the empty catch
                        // skips every remaining step, including Save, the file deletion and the
                        // database update. Surname, Name, Password, PasswordTO3 and InstallDir
                        // fall back to empty strings.
                        Quick_Diabete_2.Properties.Settings.Default.Address = nodeRoot.Element("Address").Value;
                        Quick_Diabete_2.Properties.Settings.Default.Availability = nodeRoot.Element("Availability").Value;
                        Quick_Diabete_2.Properties.Settings.Default.Surname = nodeRoot.Element("Surname") != null ? nodeRoot.Element("Surname").Value : String.Empty;
                        Quick_Diabete_2.Properties.Settings.Default.Email = nodeRoot.Element("Email").Value;
                        // Expiration was written with ToShortDateString, and Convert.ToDateTime
                        // parses with the current culture, so the value round-trips only under the
                        // same culture settings.
                        Quick_Diabete_2.Properties.Settings.Default.Expiration = Convert.ToDateTime(nodeRoot.Element("Expiration").Value);
                        Quick_Diabete_2.Properties.Settings.Default.Phone = nodeRoot.Element("Phone").Value;
                        Quick_Diabete_2.Properties.Settings.Default.RegionalCode = nodeRoot.Element("RegionalCode").Value;
                        Quick_Diabete_2.Properties.Settings.Default.Serial = nodeRoot.Element("Serial").Value;
                        Quick_Diabete_2.Properties.Settings.Default.Name = nodeRoot.Element("Name") != null ? nodeRoot.Element("Name").Value : String.Empty;
                        Quick_Diabete_2.Properties.Settings.Default.Password = nodeRoot.Element("Password") != null ? nodeRoot.Element("Password").Value : String.Empty;
                        Quick_Diabete_2.Properties.Settings.Default.PasswordTO3 = nodeRoot.Element("PasswordTO3") != null ? nodeRoot.Element("PasswordTO3").Value : String.Empty;
                        Quick_Diabete_2.Properties.Settings.Default.Save();

                        _installDir = nodeRoot.Element("InstallDir") != null ? nodeRoot.Element("InstallDir").Value : string.Empty;

                        // update.dat is deleted only after the settings have been saved. If
                        // anything throws earlier, the file stays on disk for a later /patch run.
                        System.IO.File.Delete(
                            Environment.GetFolderPath(Environment.SpecialFolder.Personal).EndsWith(@"\")
                            ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"belraRio\QuickDiabete 2\Updates\update.dat"
                            : Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\belraRio\QuickDiabete 2\Updates\update.dat"
                            );

                        // The install directory taken from update.dat is passed in, or an empty
                        // string when InstallDir was absent.
                        SqliteUpdate upd = new SqliteUpdate(_installDir);
                        upd.AddSerialiStabilo();
                        upd.ModifyDatabase();
                    }
                    catch
                    {
                    }
                }

                #endregion

                #region "Verifica licenza attiva"

                //Verifica licenza attiva
                if (!CheckForSerialNumber())
                {
                    // The dialog is modal, and DialogResult is read after ShowDialog returns.
                    ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;

                    Serial _serial = new Serial();
                    _serial.ShowDialog();

                    bool? _serial_response = _serial.DialogResult;

                    // Anything other than an explicit true, including closing the dialog, cancels
                    // startup. The expiry and update steps below still run before the final
                    // Shutdown.
                    if (_serial_response != true)
                    {
                        _serial.Close();
                        CreateOutputFile();
                        _continuaAvvio = false;
                    }
                }

                #endregion

                #region "Verifica scadenza licenza e informa l'utilizzatore se l'impegno mensile è mancato"

                //Se non è la prima esecuzione dopo l'installazione, 
                //o se non siamo in patch, 
                //allora esegui il controllo della licenza

                if (firstRun || Quick_Diabete_2.Properties.Settings.Default.Expiration == DateTime.MinValue)
                {
                    //Cerco il seriale corrispondente al numero di identificazione attuale
                    Licenses licenze = new Licenses();
                    // The expiration is taken from the matching license on a first run or when no
                    // expiration has been stored. A later match overwrites an earlier one, and
                    // with no match the value is left unchanged.
                    foreach (License licenza in licenze.Listing)
                    {
                        if (licenza.StrippedCode == Quick_Diabete_2.Properties.Settings.Default.Serial)
                        {
                            Quick_Diabete_2.Properties.Settings.Default.Expiration = licenza.Expiration;
                        }
                    }
                }

                // Expiry is checked on neither a first run nor a patch run.
                if (!firstRun && !patch)
                {
                    //Controlli su licenza
                    DateTime _current_date = DateTime.Now;
                    // Both values include the time of day, so TotalDays is fractional. For
                    // example, an expiration 10.5 days away gives 10.5, which falls in the
                    // under-15 branch.
                    TimeSpan span = Quick_Diabete_2.Properties.Settings.Default.Expiration.Subtract(_current_date);

                    // A past date marks the license inactive. An Expiration left at MinValue
                    // counts as expired.
                    if (span.TotalDays < 0)
                    {
                        System.Windows.MessageBox.Show("La licenza è scaduta. Si prega di contattare belraRio srl per il rinnovo.", "Licenza scaduta", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                        licenzaAttiva = false;
                    }
                    else if (span.TotalDays < 15)
                    {
                        // Expiry in fewer than 15 days and expiry in 15 to 29 days show the same
                        // information message; 30 days or more shows nothing.
                        System.Windows.MessageBox.Show("La licenza scadrà il " + Quick_Diabete_2.Properties.Settings.Default.Expiration.ToShortDateString() + ". Si prega di contattare belraRio srl per il rinnovo.", "Licenza in scadenza", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                    }
                    else if (span.TotalDays < 30)
                    {
                        System.Windows.MessageBox.Show("La licenza scadrà il " + Quick_Diabete_2.Properties.Settings.Default.Expiration.ToShortDateString() + ". Si prega di contattare belraRio srl per il rinnovo.", "Licenza in scadenza", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                    }
                }

                #endregion

                #region "Verifica aggiornamenti"
                // Skipped on a first run, on a patch run, or when the license has just been found
                // expired.
                if (!firstRun && !patch && licenzaAttiva)
                {
                    bool _forceCheckForUpdates = true;

                    //Verifica aggiornamenti solo ed esclusivamente se l'ultima verifica risale a più di 24 ore fa
                    if (DateTime.Now.Subtract(
                            Quick_Diabete_2.Properties.Settings.Default.LastCheckForUpdate.ToShortDateString() == "01/01/01"
                            ? DateTime.MinValue
                            : Quick_Diabete_2.Properties.Settings.Default.LastCheckForUpdate
                            ).TotalHours > 24)
                    {
                        // Reached only when more than 24 hours have passed since
                        // LastCheckForUpdate; a timestamp left at MinValue always qualifies.
                        try
                        {
                            // The 2000 ms timeout limits how long startup waits when the server
                            // does not answer. A timeout throws and is handled by the catch below.
                            System.Net.HttpWebRequest _webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.belrario.example/developers/patches.list.xml");
                            _webRequest.Timeout = 2000;

                            System.Net.WebResponse _webResponse = _webRequest.GetResponse();

                            System.IO.Stream _stream = _webResponse.GetResponseStream();

                            System.Xml.XmlTextReader xmlRead = new System.Xml.XmlTextReader(_stream);

                            // A Patch element counts only if it has a Quick child equal to
                            // "Diabete" and a Version child equal to the running assembly's full
                            // four-part version string.
                            XDocument xdoc = XDocument.Load(xmlRead);

                            //Controlla se sono presenti aggiornamenti per la mia versione di applicazione
                            var _patches = from p in xdoc.Elements("Patches").Elements("Patch")
                                           where p.Element("Quick") != null && p.Element("Quick").Value == "Diabete" &&
                                                 p.Element("Version") != null && p.Element("Version").Value == System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()
                                           select p;

                            // The flag is overwritten on every successful check, so a list with no
                            // match clears a flag set earlier.
                            if (_patches.Count() > 0)
                            {
                                presenzaAggiornamento = true;
                            }
                            else
                            {
                                presenzaAggiornamento = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Whatever the message branch does, a network or parse failure leaves
                            // presenzaAggiornamento as it was.
                            if (!_forceCheckForUpdates)
                            {
                                MessageBox.Show("Errore durante il recupero delle informazioni di aggiornamento (" + ex.Message + ").\n E' possibile, tuttavia, controllare in seguito la presenza di aggiornamenti tramite il menù Informazioni.", "Errore", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                        }
                    }
                }
                #endregion

                #region "Apertura finestra"

                // _continuaAvvio is false only after the serial dialog was not accepted.
                if (_continuaAvvio)
                {
                    mainWindow = new QuickDiabeteForm();
                    mainWindow.Show();
                }
                else
                {
                    Shutdown();
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Any exception that escapes the steps above is reported, and the application ends
                // instead of running half-initialised.
                MessageBox.Show("Errore durante l'avvio dell'applicazione (" + ex.Message + ").", "Errore", MessageBoxButton.OK, MessageBoxImage.Error);
                Shutdown();
            }
        }

        #endregion

        #region "Proprietà"

        /// <summary>
        /// Static state read and changed by other windows. Setting it false disables nothing here,
        /// because the update check has already run.
        /// </summary>
        public static bool LicenzaAttiva
        {
            get
            {
                return licenzaAttiva;
            }
            set
            {
                licenzaAttiva = value;
            }
        }

        /// <summary>
        /// Read-only outside this class; set only by the /handle argument at startup. CustomMsg is
        /// the same for /msg.
        /// </summary>
        public static IntPtr WindowHandle
        {
            get
            {
                return windowHandle;
            }
        }

        public static int CustomMsg
        {
            get
            {
                return custom_msg;
            }
        }

        public static bool PresenzaAggiornamento
        {
            get
            {
                return presenzaAggiornamento;
            }
            set
            {
                presenzaAggiornamento = value;
            }
        }

        public static string CodiceRegionaleMedico
        {
            get
            {
                return codiceRegionaleMedico;
            }
            set
            {
                codiceRegionaleMedico = value;
            }
        }

        /// <summary>
        /// ImportScheda, ImportData and ImportAutore are only stored here. ImportData starts at the
        /// time the type is initialised.
        /// </summary>
        public static string ImportScheda
        {
            get
            {
                return importScheda;
            }
            set
            {
                importScheda = value;
            }
        }

        public static DateTime ImportData
        {
            get
            {
                return importData;
            }
            set
            {
                importData = value;
            }
        }

        public static string ImportAutore
        {
            get
            {
                return importAutore;
            }
            set
            {
                importAutore = value;
            }
        }

        /// <summary>
        /// Set by /firstrun at startup; the expiry and update steps have already read it by the
        /// time other code can change it.
        /// </summary>
        public static bool FirstRun
        {
            get
            {
                return firstRun;
            }
            set
            {
                firstRun = value;
            }
        }

        public static bool ShowAudit
        {
            get
            {
                return showAudit;
            }
        }

        /// <summary>
        /// Null until startup reaches the final step, and it stays null if startup is cancelled.
        /// </summary>
        public static QuickDiabeteForm MainWindow
        {
            get
            {
                return mainWindow;
            }
        }

        public static bool ShowLight
        {
            get
            {
                return showLight;
            }
        }

        /// <summary>
        /// Set by /patch at startup; it decides the restore from update.dat and the skipping of the
        /// expiry and update checks.
        /// </summary>
        public static bool Patch
        {
            get
            {
                return patch;
            }
            set
            {
                patch = value;
            }
        }

        #endregion
    }
}
