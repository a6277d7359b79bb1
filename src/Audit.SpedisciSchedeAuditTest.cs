/*
 * Sends the audit's diabetes patient records to the test endpoint of a SOAP web service and
 * reports the server's reply. The click handler checks the totals and dates on the window, asks
 * for credentials in a modal dialog and checks connectivity. It then builds a header and one
 * SchedaDiabete per selected record from the elencoPazienti XML, filtered by enrolment and by the
 * author combo, and starts an asynchronous send. The reply arrives in a completion handler: the
 * production one for the QuadeMex client or the Test one for QuadeMex_Test. That handler turns off
 * the busy indicator set before the send, shows the sent and registered counts, and when both are
 * non-zero goes on to send the audit results. The handlers share wsCredentials and
 * processingControl, and any caught exception clears the stored username and password and hides
 * the indicator.
 */
using System;
using System.Linq;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Net;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Audit.xaml
    /// </summary>
    public partial class Audit : System.Windows.Window
    {
        /// <summary>
        /// Runs on the menu click, and only the final else branch reaches the network. A failed
        /// check stops at a message box with nothing sent. Any exception thrown before the async
        /// call returns lands in the catch below, including a FormatException from non-numeric
        /// totals.
        /// </summary>
        private void menuItemSpedisciSchedeAuditTest_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Records whether the credentials dialog was confirmed. It is read only once, right
            // after being set.
            Boolean result = false;
            // Write position in schedeDiabeteBody.Items. It is local and starts at 0 on each
            // click, so the array is always filled from its first slot.
            int i = 0;
            
            try
            {
                #region TextBox Controls
                // Both totals must be filled in before the dates or the counts are looked at. An
                // empty field shows the warning and ends the click.
                if (this.textBoxTotaleAssistiti.Text == string.Empty || textBoxTotalePazientiDiabete.Text == string.Empty)
                {
                    System.Windows.MessageBox.Show("Non hai inserito il totale degli assistiti e/o il totale dei pazienti diabetici. Si prega di riportare tali valori come appaiono nel proprio gestionale.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else if (datePickerDataInizio.Value.ToString() == string.Empty || datePickerDataFine.Value.ToString() == string.Empty)
                {
                    // Reached when either picker's value gives empty text, which the code treats
                    // as a missing audit start or end date.
                    System.Windows.MessageBox.Show("Non hai inserito la data di inizio Audit e/o la data di fine Audit. Si prega di inserirli facendo attenzione che rispecchino le date di inizio e fine estrazione dati impostate nel gestionale.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else if (Convert.ToInt32(this.textBoxTotalePazientiDiabete.Text) < Convert.ToInt32(this.labelRisultatoTotalePazienti.Tag.ToString()))
                {
                    // Reached when the typed diabetic count is below the number held in
                    // labelRisultatoTotalePazienti.Tag, e.g. 40 typed against a tag of 45.
                    // Non-numeric text in either makes Convert.ToInt32 throw, and the outer catch
                    // reports that as a send error.
                    System.Windows.MessageBox.Show("Il numero di pazienti diabetici immesso risulta minore del numero di pazienti diabetici gestiti col Quick. Si prega di verificare nel proprio gestionale il numero in questione.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    // The dialog is modal, so the code waits here until it closes. Only a
                    // DialogResult of true lets the send go on; false or no result ends the click
                    // with no message.
                    Credentials credentialsWindow = new Credentials();
                    credentialsWindow.ShowDialog();
                    if (credentialsWindow.DialogResult == true)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                    if (result == true)
                    {
                        // Connectivity is checked only after the credentials are confirmed. When
                        // the check fails, the internet error below is shown and no client is
                        // built.
                        if (CheckConnection() == true)
                        {
                            #region gestione chiamata assincrona
                            // A fresh proxy is built on each click and pointed at the test service
                            // URL.
                            QuadeMex_Test.QuickTest client_test = new QuadeMex_Test.QuickTest();
                            client_test.Url = "https://www.portale-schede.example/quick-test/services/Quick?wsdl";
                            // Username and password come from the shared wsCredentials, which
                            // every catch block in this class empties after a failure.
                            NetworkCredential myCredentials = new NetworkCredential(wsCredentials.wsUsername, wsCredentials.wsPassword);
                            Uri myUri = new Uri(client_test.Url);
                            // The credential resolved for this URI and the Basic scheme is the one
                            // handed to the proxy.
                            ICredentials myCreds = myCredentials.GetCredential(myUri, "Basic");
                            client_test.Credentials = myCreds;
                            client_test.PreAuthenticate = true;

                            // This client reports to the Test handler, which shows the counts and
                            // goes on to InviaRisultatiAuditTest. A new client is created on every
                            // click, so the handler is never subscribed twice to the same client.
                            client_test.inviaMessaggioCompleted += new QuadeMex_Test.inviaMessaggioCompletedEventHandler(client_inviaMessaggioSchedeAuditCompletedTest);
                            #endregion

                            // Header del messaggio
                            QuadeMex_Test.Header intestazione = new QuadeMex_Test.Header();
                            // Tipo di messaggio inviato
                            intestazione.tipoMessaggioQuick = "SchedaDiabete";

                            // Keeps a scheda when ArruolatoELL is absent or false, or when it is
                            // true and DiagnosiStadiazione reads "diabete mellito". Both
                            // comparisons go through ToLower, so "True" or "Diabete Mellito" also
                            // match. Any other ArruolatoELL text, or true with another diagnosis,
                            // drops the scheda. The query is deferred, so the XML is not read
                            // here.
                            var elencoPazientiFiltrato = from scheda in this.elencoPazienti.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                 where (scheda.Element("ArruolatoELL") == null
                                                 || scheda.Element("ArruolatoELL").Value.ToLower() == "false"
                                                 || (scheda.Element("ArruolatoELL").Value.ToLower() == "true"
                                                 && scheda.Element("DiagnosiStadiazione") != null
                                                 && scheda.Element("DiagnosiStadiazione").Value.ToLower() == "diabete mellito"))
                                                 select new Assistito(scheda);

                            // Keeps only schede whose Autore equals the author chosen in the
                            // combo, newest visit first. The descending order is what makes First
                            // and Last below the latest and earliest visits.
                            var elenco = from scheda in elencoPazientiFiltrato
                                         where scheda.Autore == this.comboBoxFiltroAutori.Text
                                         orderby scheda.DataVisita descending
                                         select scheda;

                            // With "Tutti" selected, no author filter applies. The queries are
                            // rebuilt over every enrolled scheda with the same enrolment rule and
                            // the same order, so the records are not chosen by an Autore equal to
                            // "Tutti".
                            if (this.comboBoxFiltroAutori.Text == "Tutti")
                            {
                                elencoPazientiFiltrato = from scheda in this.elencoPazienti.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                         where (scheda.Element("ArruolatoELL") == null
                                                         || scheda.Element("ArruolatoELL").Value.ToLower() == "false"
                                                         || (scheda.Element("ArruolatoELL").Value.ToLower() == "true"
                                                         && scheda.Element("DiagnosiStadiazione") != null
                                                         && scheda.Element("DiagnosiStadiazione").Value.ToLower() == "diabete mellito"))
                                                         select new Assistito(scheda);

                                // Same ordering as the author query, without the Autore condition.
                                elenco = from scheda in elencoPazientiFiltrato                                         
                                         orderby scheda.DataVisita descending
                                         select scheda;
                            }

                            // Because elenco is sorted newest first, Last is the earliest visit
                            // and First the latest. For example, visits on days 3, 7 and 12 give
                            // dataInizio day 3 and dataFine day 12. If no scheda matches, Last
                            // throws InvalidOperationException, the catch reports it and nothing
                            // is sent.
                            intestazione.dataInizio = elenco.Last().DataVisita;
                            intestazione.dataFine = elenco.First().DataVisita;
                            intestazione.versione = "1.0";

                            QuadeMex_Test.MessaggioQuickBody schedeDiabeteBody = new QuadeMex_Test.MessaggioQuickBody();
                            // The array is sized from the same deferred query that the loop walks,
                            // so slots 0 to Count-1 each receive one scheda. Each enumeration
                            // (Last, First, Count and the loop) re-reads the XML and builds new
                            // Assistito objects.
                            schedeDiabeteBody.Items = new object[elenco.Count()];

                                    // Copies each Assistito into a new SchedaDiabete, keeping
                                    // elenco's descending visit order in Items.
                                    foreach (Assistito assistito in elenco)
                                    {

                                        QuadeMex_Test.SchedaDiabete schedaDiabete = new QuadeMex_Test.SchedaDiabete();
                                        schedaDiabete.versione = "1.0";

                                        #region controlli campi Assistito
                                        // Text and coded fields are copied as they stand, with no
                                        // emptiness check.
                                        schedaDiabete.DiagnosiStadiazione = assistito.DiagnosiStadiazione;
                                        schedaDiabete.Sintomi = assistito.Sintomi;
                                        schedaDiabete.Glicosuria = assistito.Glicosuria;
                                        schedaDiabete.Diabete1aDiagnosi = assistito.Diabete1a;
                                        schedaDiabete.TerapiaInCorso = assistito.TerapiaInCorso;
                                        schedaDiabete.Tipoprescrizione = assistito.TipoPrescrizione;
                                        schedaDiabete.MotivazionePrescrittiva = assistito.MotivazionePrescrittiva;
                                        schedaDiabete.MCVIschemia = assistito.Ischemia;
                                        schedaDiabete.AutomonitoraggioDiabete = assistito.PromozioneAutomonitoraggio;
                                        schedaDiabete.DisassuefazioneFumo = assistito.DisassuefazioneFumo;
                                        schedaDiabete.PromozioneAttivitaFisica = assistito.AttivitaFisica;
                                        schedaDiabete.CorrettaAssunzioneAlcool = assistito.AssunzioneAlcool;
                                        schedaDiabete.TerapiaIpocolesterolemizzante = assistito.TerapiaIpo;
                                        schedaDiabete.LivelloRCV = assistito.LivelloRCV;
                                        schedaDiabete.RidCLDLRaggTarget = assistito.RidCLDLTarget;
                                        schedaDiabete.RetinopatiaDiabetica = assistito.Retinopatia;
                                        schedaDiabete.PlaccheEcodoppler = assistito.Placche;
                                        schedaDiabete.NeuropatiaDiabetica = assistito.Neuropatia;
                                        schedaDiabete.Ecocardiografia = assistito.Ecocardiografia;
                                        schedaDiabete.ECG = assistito.ECG;
                                        schedaDiabete.PiedeDiabetico = assistito.PiedeDiabetico;

                                        // Optional numeric fields all follow one pattern. The
                                        // value is converted only when its string form is not
                                        // empty, and the matching Specified flag is set to true,
                                        // which is how an XmlSerializer-based proxy decides to
                                        // write an optional value-type element. When the flag
                                        // stays false, that element is left out of the message.
                                        if (assistito.GlicemiaFPGString != string.Empty)
                                        {
                                            schedaDiabete.GlicemiaFPG = Convert.ToDecimal(assistito.GlicemiaFPG);
                                            schedaDiabete.GlicemiaFPGSpecified = true;
                                        }
                                        if (assistito.GlicemiaPSTString != string.Empty)
                                        {
                                            schedaDiabete.Glicemiapstcarico = Convert.ToDecimal(assistito.GlicemiaPST);
                                            schedaDiabete.GlicemiapstcaricoSpecified = true;
                                        }
                                        if (assistito.GlicemiaRandomString != string.Empty)
                                        {
                                            schedaDiabete.GlicemiaRandom = Convert.ToDecimal(assistito.GlicemiaRandom);
                                            schedaDiabete.GlicemiaRandomSpecified = true;
                                        }
                                        if (assistito.CirconferenzaAddomeString != string.Empty)
                                        {
                                            schedaDiabete.CirconferenzaAddome = Convert.ToDecimal(assistito.CirconferenzaAddome);
                                            schedaDiabete.CirconferenzaAddomeSpecified = true;
                                        }
                                        if (assistito.BMIString != string.Empty)
                                        {
                                            schedaDiabete.BMI = Convert.ToDecimal(assistito.BMI);
                                            schedaDiabete.BMISpecified = true;
                                        }
                                        if (assistito.EmoglobinaGlicataString != string.Empty)
                                        {
                                            schedaDiabete.EmoglobinaGlicataHbA1c = Convert.ToDecimal(assistito.HbA1c);
                                            schedaDiabete.EmoglobinaGlicataHbA1cSpecified = true;
                                        }
                                        if (assistito.UricemiaString != string.Empty)
                                        {
                                            schedaDiabete.Uricemia = Convert.ToDecimal(assistito.Uricemia);
                                            schedaDiabete.UricemiaSpecified = true;
                                        }
                                        if (assistito.CreatininemiaString != string.Empty)
                                        {
                                            schedaDiabete.Creatininemia = Convert.ToDecimal(assistito.Creatininemia);
                                            schedaDiabete.CreatininemiaSpecified = true;
                                        }
                                        if (assistito.CockroftString != string.Empty)
                                        {
                                            schedaDiabete.CreatininaClearanceCockroft = Convert.ToDecimal(assistito.Cockroft);
                                            schedaDiabete.CreatininaClearanceCockroftSpecified = true;
                                        }
                                        if (assistito.MicroalbuminuriaString != string.Empty)
                                        {
                                            schedaDiabete.Microalbuminuria = Convert.ToDecimal(assistito.Microalbuminuria);
                                            schedaDiabete.MicroalbuminuriaSpecified = true;
                                        }
                                        if (assistito.WinsorString != string.Empty)
                                        {
                                            schedaDiabete.Winsor = Convert.ToDecimal(assistito.Winsor);
                                            schedaDiabete.WinsorSpecified = true;
                                        }
                                        if (assistito.PesoString != string.Empty)
                                        {
                                            schedaDiabete.Peso = Convert.ToDecimal(assistito.Peso);
                                            schedaDiabete.PesoSpecified = true;
                                        }
                                        // From here Età, the two pressures, total cholesterol,
                                        // HDL, triglycerides, LivelloCLDLpre, TargetCLDL and
                                        // Altezza are converted with Convert.ToInt32. The
                                        // measurements above and ColesteroloLDL are converted as
                                        // decimals.
                                        if (assistito.EtaString != string.Empty)
                                        {
                                            schedaDiabete.Eta = Convert.ToInt32(assistito.Età);
                                            schedaDiabete.EtaSpecified = true;
                                        }
                                        if (assistito.PADiastolicaPrimaMisurazioneString != string.Empty)
                                        {
                                            schedaDiabete.PAD = Convert.ToInt32(assistito.PADiastolicaPrimaMisurazione);
                                            schedaDiabete.PADSpecified = true;
                                        }
                                        if (assistito.PASistolicaPrimaMisurazioneString != string.Empty)
                                        {
                                            schedaDiabete.PAS = Convert.ToInt32(assistito.PAS);
                                            schedaDiabete.PASSpecified = true;
                                        }
                                        // Fumo is copied without a check and has no Specified flag
                                        // set here.
                                        schedaDiabete.Fumo = assistito.Fumo;
                                        if (assistito.ColesteroloTotaleString != string.Empty)
                                        {
                                            schedaDiabete.ColesteroloTotale = Convert.ToInt32(assistito.ColesteroloTotale);
                                            schedaDiabete.ColesteroloTotaleSpecified = true;
                                        }
                                        if (assistito.ColesteroloHDLString != string.Empty)
                                        {
                                            schedaDiabete.ColesteroloHDL = Convert.ToInt32(assistito.ColesteroloHDL);
                                            schedaDiabete.ColesteroloHDLSpecified = true;
                                        }
                                        if (assistito.TrigliceridemiaString != string.Empty)
                                        {
                                            schedaDiabete.Trigliceridemia = Convert.ToInt32(assistito.Trigliceridemia);
                                            schedaDiabete.TrigliceridemiaSpecified = true;
                                        }
                                        if (assistito.ColesteroloLDLString != string.Empty)
                                        {
                                            schedaDiabete.ColesteroloLDL = Convert.ToDecimal(assistito.ColesteroloLDL);
                                            schedaDiabete.ColesteroloLDLSpecified = true;
                                        }
                                        if (assistito.LivelloCLDLpreString != string.Empty)
                                        {
                                            schedaDiabete.LivelloCLDLpre = Convert.ToInt32(assistito.LivelloCLDLpre);
                                            schedaDiabete.LivelloCLDLpreSpecified = true;
                                        }
                                        if (assistito.TargetCLDLString != string.Empty)
                                        {
                                            schedaDiabete.TargetCLDL = Convert.ToInt32(assistito.TargetCLDL);
                                            schedaDiabete.TargetCLDLSpecified = true;
                                        }
                                        if (assistito.AltezzaString != string.Empty)
                                        {
                                            schedaDiabete.Altezza = Convert.ToInt32(assistito.Altezza);
                                            schedaDiabete.AltezzaSpecified = true;
                                        }
                                        // Visit date, report and patient identity fields close the
                                        // copy. DataVisita here is the same value used to order
                                        // the list and fill the header dates.
                                        schedaDiabete.Sesso = assistito.Sesso;
                                        schedaDiabete.DataVisita = assistito.DataVisita;
                                        schedaDiabete.Report = assistito.Report;
                                        schedaDiabete.Nome = assistito.Nome;
                                        schedaDiabete.Cognome = assistito.Cognome;
                                        schedaDiabete.CodiceFiscale = assistito.CodiceFiscale;
                                        schedaDiabete.CodicePaziente = assistito.CodicePaziente;
                                        schedaDiabete.Autore = assistito.Autore;
                                        #endregion

                                        // Advances once per assistito, matching the Count used for
                                        // the array length.
                                        schedeDiabeteBody.Items[i] = schedaDiabete;                                        
                                        i++;
                                    }

                            // Turns off the Expect: 100-continue handshake for connections set up
                            // afterwards, so the request body is sent without first waiting for
                            // the server's interim reply.
                            System.Net.ServicePointManager.Expect100Continue = false;
                            // The busy indicator stays on until a completion handler or a catch
                            // block turns it off.
                            processingControl.IsContentProcessing = true;
                            // Returns at once; the outcome arrives later through
                            // inviaMessaggioCompleted in the Test handler. Errors raised during
                            // the transfer therefore reach that handler, not this method's catch.
                            client_test.inviaMessaggioAsync(intestazione, schedeDiabeteBody);
                        }
                        else
                        {
                            System.Windows.MessageBox.Show("Impossibile accedere ad internet. Controllare le impostazioni internet e riprovare.", "Errore");
                        }
                    }
                }
                #endregion
            }
            catch (Exception exc)
            {
                // Uses the inner exception's message when there is one, otherwise the exception's
                // own.
                if (exc.InnerException != null)
                    System.Windows.MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + exc.InnerException.Message + ")", "Attenzione");
                else
                    System.Windows.MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + exc.Message + ")", "Attenzione");

                // After any failure here, the next attempt starts without the previous username
                // and password.
                wsCredentials.wsUsername = string.Empty;
                wsCredentials.wsPassword = string.Empty;
                // Hides the busy indicator in case the failure came from the async call after it
                // was turned on.
                processingControl.IsContentProcessing = false;
            }
        }

        /// <summary>
        /// Completion handler for the production QuadeMex client. It runs when that client's
        /// asynchronous send finishes and decides from the sent and registered counts whether to go
        /// on to InviaRisultatiAudit.
        /// </summary>
        private void client_inviaMessaggioSchedeAuditCompleted(object sender, QuadeMex.inviaMessaggioCompletedEventArgs e)
        {
            try
            {
                // Turned off first, so the indicator clears whichever branch runs, and even if
                // reading the results throws.
                processingControl.IsContentProcessing = false;
                // When nothing was registered, the counts are shown and the audit results are not
                // sent. If the server returned errors, only the first one's code, description and
                // detail are displayed.
                if (e.quickRegistratiCorrettamente == 0)
                {
                    if (e.erroreQuick.Length == 0)
                        System.Windows.MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Schede");
                    else
                        System.Windows.MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString() + "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione + " (" + e.erroreQuick[0].dettaglio + ")", "Invio Schede");
                }
                else if (e.Result == 0)
                {
                    // Reached when some schede were registered but the sent count is 0. The
                    // message is the same and the flow also stops before InviaRisultatiAudit.
                    if (e.erroreQuick.Length == 0)
                        System.Windows.MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Schede");
                    else
                        System.Windows.MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString() + "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione + " (" + e.erroreQuick[0].dettaglio + ")", "Invio Schede");
                }
                else
                {
                    // Only when both counts are non-zero does the flow go on, e.g. 30 sent and 28
                    // registered; the two numbers need not be equal.
                    System.Windows.MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString() + "\nConsulta il portale www.portale-schede.example per l'elenco delle schede inviate.", "Invio Schede");

                    // The audit results follow only a reply that registered at least one scheda.
                    InviaRisultatiAudit();
                }
            }
            catch (Exception exc)
            {
                // Catches exceptions raised while reading the event arguments or thrown
                // synchronously by InviaRisultatiAudit, and shows them as a server error.
                if (exc.InnerException != null)
                    System.Windows.MessageBox.Show("Il server ha restituito un errore: " + exc.InnerException.Message, "Errore");
                else
                    System.Windows.MessageBox.Show("Il server ha restituito un errore: " + exc.Message, "Errore");

                // Same cleanup as in the click handler: the shared credentials are emptied and the
                // busy indicator is turned off.
                wsCredentials.wsUsername = string.Empty;
                wsCredentials.wsPassword = string.Empty;
                processingControl.IsContentProcessing = false;
            }
        }
        
        /// <summary>
        /// This is the test-endpoint counterpart of the handler above, with the same branches;
        /// success goes on to InviaRisultatiAuditTest.
        /// </summary>
        private void client_inviaMessaggioSchedeAuditCompletedTest(object sender, QuadeMex_Test.inviaMessaggioCompletedEventArgs e)
        {
            try
            {
                // Cleared before any result is read, so the indicator goes off even when reading e
                // throws.
                processingControl.IsContentProcessing = false;
                // A registered count of 0 ends here with the counts shown and
                // InviaRisultatiAuditTest not called.
                if (e.quickRegistratiCorrettamente == 0)
                {
                    // Only erroreQuick[0] is displayed; any further entries in the array are not
                    // shown.
                    if (e.erroreQuick.Length == 0)
                        System.Windows.MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Schede");
                    else
                        System.Windows.MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString() + "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione + " (" + e.erroreQuick[0].dettaglio + ")", "Invio Schede");
                }
                else if (e.Result == 0)
                {
                    // Reached when some schede were registered but none are counted as sent. The
                    // flow stops here too.
                    if (e.erroreQuick.Length == 0)
                        System.Windows.MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Schede");
                    else
                        System.Windows.MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString() + "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione + " (" + e.erroreQuick[0].dettaglio + ")", "Invio Schede");
                }
                else
                {
                    // Both counts are non-zero here, e.g. 12 sent and 12 registered.
                    System.Windows.MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString() + "\nConsulta il portale www.portale-schede.example per l'elenco delle schede inviate.", "Invio Schede");

                    // Runs inside this try, so an exception it throws synchronously is reported by
                    // the catch below as a server error.
                    InviaRisultatiAuditTest();
                }               
            }
            catch (Exception exc)
            {
                // Prefers the inner exception's message when one exists.
                if (exc.InnerException != null)
                    System.Windows.MessageBox.Show("Il server ha restituito un errore: " + exc.InnerException.Message, "Errore");
                else
                    System.Windows.MessageBox.Show("Il server ha restituito un errore: " + exc.Message, "Errore");

                // Empties the same shared wsCredentials the production path uses, so after a
                // failed test send both paths start without stored credentials.
                wsCredentials.wsUsername = string.Empty;
                wsCredentials.wsPassword = string.Empty;
                // Turned off again here in case the exception came before the first statement of
                // the try finished.
                processingControl.IsContentProcessing = false;
            }
        }
    }
}
