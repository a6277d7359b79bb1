/*
 * Sends audit data from the Audit window to remote web services and reports each outcome in
 * message boxes. Two menu handlers validate the form totals and audit dates, ask for credentials
 * in a modal dialog and check connectivity before starting an asynchronous call. The Piemonte
 * handler posts performance percentages as a single-line XML string to a SetStat collector. The
 * audit handler turns the patient cards in elencoPazienti into QuadeMex.SchedaDiabete items and
 * sends them through QuadeMex.Quick with Basic credentials. Both raise
 * processingControl.IsContentProcessing before the call; a completion handler or their own catch
 * block lowers it, and failure paths wipe the username and password kept in wsCredentials.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Collections;
using System.Net;
using System.Windows.Forms.Integration;
using System.Windows.Forms;
using Quick_Diabete_2.it.milaro.regport.stat;
using System.Linq;

using ZedGraph;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Interaction logic for Audit.xaml
    /// </summary>
    public partial class Audit : Window
    {
        /// <summary>
        /// Handles completion of a QuadeMex inviaMessaggio call for results cards. e.Result is
        /// shown as the number of cards sent and quickRegistratiCorrettamente as the number the
        /// server registered. The first error's code, description and detail are appended only when
        /// none were registered and erroreQuick has entries. For example, 5 sent with 0 registered
        /// and one error reports that error, while 5 sent with 5 registered shows only the two
        /// counts.
        /// </summary>
        private void client_inviaMessaggioRisultatiCompleted(Object sender, QuadeMex.inviaMessaggioCompletedEventArgs e)
        {
            try
            {
                // A nonzero registered count skips the error list entirely, even when erroreQuick
                // has entries, so partial success shows just the two counts.
                if (e.quickRegistratiCorrettamente == 0)
                {
                    if (e.erroreQuick.Length == 0)
                    {

                        System.Windows.MessageBox.Show("Schede Risultati Inviate: " + e.Result.ToString() + "\n" +
                                "Schede Risultati correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Scheda Risultati");
                    }
                    else
                    {
                        // Only the first erroreQuick entry is shown; any further errors in the
                        // array are not displayed.
                        System.Windows.MessageBox.Show("Schede Risultati Inviate: " + e.Result.ToString() + "\n" +
                                                        "Schede Risultati correttamente registrate: " + e.quickRegistratiCorrettamente.ToString() +
                                                        "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione +
                                                        " (" + e.erroreQuick[0].dettaglio + ")", "Invio Scheda Risultati");
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show("Schede Risultati Inviate: " + e.Result.ToString() + "\n" +
                                    "Schede Risultati correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Scheda Risultati");

                }

                // Lowers the busy indicator that was raised before the asynchronous call. It must
                // be lowered on every path, which is why the catch block repeats it.
                processingControl.IsContentProcessing = false;
            }
            catch (System.Exception ex)
            {

                // When reading the event arguments throws, the inner exception, if any, carries
                // the underlying server or transport error, so its message is preferred over the
                // outer one.
                if (ex.InnerException != null)
                {
                    System.Windows.MessageBox.Show("Il server ha restituito un errore: " + ex.InnerException.Message, "Errore");
                }
                else
                {
                    System.Windows.MessageBox.Show("Il server ha restituito un errore: " + ex.Message, "Errore");
                }

                // After a failure the stored username and password are emptied, so a later send
                // cannot reuse them until new values are supplied.
                wsCredentials.wsUsername = String.Empty;
                wsCredentials.wsPassword = String.Empty;



                processingControl.IsContentProcessing = false;
            }
        }

        /// <summary>
        /// Same logic as the handler above, bound to the QuadeMex_Test proxy types.
        /// </summary>
        private void client_inviaMessaggioRisultatiCompletedTest(Object sender, QuadeMex_Test.inviaMessaggioCompletedEventArgs e)
        {
            // The two bodies are kept line for line alike, so any change to the messages or the
            // cleanup in the handler above must be mirrored here.
            try
            {
                if (e.quickRegistratiCorrettamente == 0)
                {
                    if (e.erroreQuick.Length == 0)
                    {

                        System.Windows.MessageBox.Show("Schede Risultati Inviate: " + e.Result.ToString() + "\n" +
                                "Schede Risultati correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Scheda Risultati");
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Schede Risultati Inviate: " + e.Result.ToString() + "\n" +
                                                        "Schede Risultati correttamente registrate: " + e.quickRegistratiCorrettamente.ToString() +
                                                        "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione +
                                                        " (" + e.erroreQuick[0].dettaglio + ")", "Invio Scheda Risultati");
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show("Schede Risultati Inviate: " + e.Result.ToString() + "\n" +
                                    "Schede Risultati correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Scheda Risultati");

                }

                processingControl.IsContentProcessing = false;
            }
            catch (System.Exception ex)
            {

                if (ex.InnerException != null)
                {
                    System.Windows.MessageBox.Show("Il server ha restituito un errore: " + ex.InnerException.Message, "Errore");
                }
                else
                {
                    System.Windows.MessageBox.Show("Il server ha restituito un errore: " + ex.Message, "Errore");
                }

                wsCredentials.wsUsername = String.Empty;
                wsCredentials.wsPassword = String.Empty;



                processingControl.IsContentProcessing = false;
            }
        }

        /// <summary>
        /// Validates the Piemonte performance inputs, asks for credentials and posts the computed
        /// percentages as an XML string to the statistics collector. Nothing is sent unless all
        /// three checks pass, the dialog returns true and CheckConnection succeeds. The busy
        /// indicator is lowered by client_inviaMessaggioRisultatiPerformancePiemonteCompleted or by
        /// this method's catch block.
        /// </summary>
        private void menuItemSpedisciRisultatiPerformancePiemonte_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only emptiness is checked here. Non-numeric text passes, then makes
                // Convert.ToInt32 throw a FormatException further down, which the catch block
                // reports as a sending error.
                if (textBoxTotaleAssistitiPiemonte.Text == String.Empty || textBoxTotalePazientiDiabetePiemonte.Text == String.Empty)
                {
                    System.Windows.MessageBox.Show("Non hai inserito il totale degli assistiti e/o il totale dei pazienti diabetici nelle performance Piemonte. Si prega di riportare tali valori con precisione.", "Attenzione", MessageBoxButton.OK,
                            MessageBoxImage.Hand);

                }
                else if (datePickerDataInizio.Value.ToString() == String.Empty || datePickerDataFine.Value.ToString() == String.Empty)
                {
                    // Reached when either picker has no date. Value is a nullable DateTime, and a
                    // nullable without a value returns an empty string from ToString, which is
                    // what the condition tests.
                    System.Windows.MessageBox.Show("Non hai inserito la data di inizio Audit e/o la data di fine Audit. Si prega di inserirli facendo attenzione che rispecchino le date di inizio e fine estrazione dati impostate nel gestionale.", "Attenzione", MessageBoxButton.OK,
                            MessageBoxImage.Hand);
                }
                else if (Convert.ToInt32(textBoxTotalePazientiDiabetePiemonte.Text) < Convert.ToInt32(labelRisultatoTotalePazienti.Tag.ToString()))
                {

                    // The typed diabetic total must be at least the patient count stored in
                    // labelRisultatoTotalePazienti.Tag. Typing 40 when the Tag holds 52 lands
                    // here, while 52 or more proceeds. A null Tag throws and is reported by the
                    // catch block.
                    System.Windows.MessageBox.Show("Il numero di pazienti diabetici immesso risulta minore del numero di pazienti diabetici gestiti col Quick. Si prega di verificare nel proprio gestionale il numero in questione.", "Attenzione", MessageBoxButton.OK,
                            MessageBoxImage.Hand);

                }
                else
                {
                    // flagCredentialsOk only mirrors the dialog outcome. Any DialogResult other
                    // than true skips the send without a message.
                    Boolean flagCredentialsOk = false;

                    Credentials_Valtavia credenzialiForm = new Credentials_Valtavia();
                    // ShowDialog blocks until the dialog closes, so DialogResult is read only
                    // after the user has finished with it.
                    credenzialiForm.ShowDialog();

                    if (credenzialiForm.DialogResult == true)
                    {
                        flagCredentialsOk = true;
                    }
                    else
                    {
                        flagCredentialsOk = false;
                    }

                    if (flagCredentialsOk == true)
                    {
                        // The connection is tested only after credentials are accepted. When it
                        // fails, the user is told the internet is unreachable and no XML is built.
                        if (CheckConnection() == true)
                        {


                            // TrimEnd with this array strips every trailing percent sign: a Tag of
                            // "45.3%" becomes "45.3" and "12%%" becomes "12". Text without a
                            // trailing percent sign is left unchanged.
                            char[] percentRemoval = { '%' };

                            // Element names and order make up the payload the collector receives.
                            // Both period dates use ToShortDateString, so their text follows the
                            // current culture's short date pattern. Each percentage comes from a
                            // label's Tag, and a null Tag is sent as "0" rather than leaving the
                            // element out.
                            XDocument datiInviati = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("RisultatiPerformancePiemonteDiabete",
                    new XElement("DataInizioPeriodo", datePickerDataInizio.Value.Value.ToShortDateString()),
                    new XElement("DataFinePeriodo", datePickerDataFine.Value.Value.ToShortDateString()),
                    new XElement("TotaleAssistiti", textBoxTotaleAssistitiPiemonte.Text),
                    new XElement("TotaleAssistitiDiabetici", textBoxTotalePazientiDiabetePiemonte.Text),
                    new XElement("PazientiConUnaRegistrazioneBMI", (labelPercentualePazientiUnaRegistrazioneBMIPerformancePiemonte.Tag != null) ? labelPercentualePazientiUnaRegistrazioneBMIPerformancePiemonte.Tag.ToString().TrimEnd(percentRemoval) : "0"),
                    new XElement("PazientiConUnaRegistrazioneCirconferenzaAddome", (labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformancePiemonte.Tag != null) ? labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformancePiemonte.Tag.ToString().TrimEnd(percentRemoval) : "0"),
                    new XElement("PazientiConUnaRegistrazioneEmoglobinaGlicata", (labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformancePiemonte.Tag != null) ? labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformancePiemonte.Tag.ToString().TrimEnd(percentRemoval) : "0"),
                    new XElement("PazientiConUnaRegistrazioneCreatininemia", (labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformancePiemonte.Tag != null) ? labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformancePiemonte.Tag.ToString().TrimEnd(percentRemoval) : "0"),
                    new XElement("PazientiConUnaRegistrazioneMicroalbuminuria", (labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformancePiemonte.Tag != null) ? labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformancePiemonte.Tag.ToString().TrimEnd(percentRemoval) : "0"),
                    new XElement("PazientiConUnaRegistrazionePASPAD", (labelPercentualePazientiPASPADPiemonte.Tag != null) ? labelPercentualePazientiPASPADPiemonte.Tag.ToString().TrimEnd(percentRemoval) : "0"),
                    new XElement("PazientiConUnaRegistrazioneCLDL", (labelPercentualePazientiColesteroloLDLPerformancePiemonte.Tag != null) ? labelPercentualePazientiColesteroloLDLPerformancePiemonte.Tag.ToString().TrimEnd(percentRemoval) : "0"),
                    new XElement("PazientiConEmoglobinaGlicataMin7_5", (labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7_5Piemonte.Tag != null) ? labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7_5Piemonte.Tag.ToString().TrimEnd(percentRemoval) : "0"),
                    new XElement("PazientiConPASMin130PADMin80", (labelPercentualePazientiPAS130PAD80PerformancePiemonte.Tag != null) ? labelPercentualePazientiPAS130PAD80PerformancePiemonte.Tag.ToString().TrimEnd(percentRemoval) : "0"),
                    new XElement("PazientiConCLDLMin130", (labelPercentualePazientiConCLDL130Piemonte.Tag != null) ? labelPercentualePazientiConCLDL130Piemonte.Tag.ToString().TrimEnd(percentRemoval) : "0")
                    )
                );

                            // DisableFormatting yields one line without indentation.
                            // XDocument.ToString leaves out the XML declaration, so the string
                            // starts at the root element.
                            String messaggio = datiInviati.ToString(SaveOptions.DisableFormatting);


                            // A fresh SetStat proxy is created on each click with its URL set
                            // explicitly. Its completion event is hooked before the asynchronous
                            // call starts, so the reply reaches the handler below.
                            SetStat client = new SetStat();
                            client.Url = "https://statcollector.example/collector/webservices_server_diab_stat.php";
                            client.CallSetStatCompleted += new CallSetStatCompletedEventHandler(client_inviaMessaggioRisultatiPerformancePiemonteCompleted);

                            // Expect100Continue is a process-wide ServicePointManager setting.
                            // Turning it off makes HTTP POSTs send their body at once instead of
                            // first waiting for a 100 Continue reply, and it stays off for every
                            // later request in the application.
                            System.Net.ServicePointManager.Expect100Continue = false;
                            // The busy indicator goes up just before the call hands control back
                            // to the UI; from here on, the completion handler is responsible for
                            // lowering it.
                            processingControl.IsContentProcessing = true;

                            // Only wsCredentials.wsCodiceMMG accompanies the XML message; the
                            // username and password from the dialog are not part of this call.
                            client.CallSetStatAsync(messaggio,wsCredentials.wsCodiceMMG);

                        }
                        else
                        {
                            System.Windows.MessageBox.Show("Impossibile accedere ad internet. Controllare le impostazioni internet e riprovare.", "Errore");
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Failures while validating, building the XML or starting the call land here. The
                // inner exception's message is preferred when there is one.
                if (ex.InnerException != null)
                {
                    System.Windows.MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + ex.InnerException.Message + ")", "Attenzione");
                }
                else
                {
                    System.Windows.MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + ex.Message + ")", "Attenzione");
                }

                // Clearing the stored username and password and lowering the busy indicator
                // returns the window to an idle state after a failed attempt.
                wsCredentials.wsUsername = String.Empty;
                wsCredentials.wsPassword = String.Empty;
                processingControl.IsContentProcessing = false;
            }
        }


        /// <summary>
        /// Shows the collector's reply. When there is no transport error, a RESULT of "ok" in any
        /// letter case, such as "OK", counts as success; any other RESULT text is displayed as it
        /// stands.
        /// </summary>
        private void client_inviaMessaggioRisultatiPerformancePiemonteCompleted(Object sender, CallSetStatCompletedEventArgs e)
        {
            try
            {
                if (e.Error == null)
                {
                    // ToLower makes the comparison case-insensitive under the current culture. A
                    // null RESULT throws and ends in the catch block below.
                    if (e.Result.RESULT.ToLower() == "ok")
                    {
                        System.Windows.MessageBox.Show("Risultato Invio Performance: i risultati sono stati correttamente inviati", "Risultato Invio");
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Risultato Invio Performance: " + e.Result.RESULT, "Risultato Invio");
                    }
                }
                else
                {
                    // Long error messages are cut to their first 100 characters plus " ..." so the
                    // message box stays readable. A 250-character message shows characters 0 to
                    // 99, while one of exactly 100 characters is shown whole.
                    if (e.Error.Message.Length > 100)
                    {
                        System.Windows.MessageBox.Show(e.Error.Message.Substring(0, 100) + " ...", "Errore");
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(e.Error.Message, "Errore");
                    }
                }
                // Reached after both the success and the error branches. The catch block repeats
                // it because an exception here skips this line.
                processingControl.IsContentProcessing = false;

            }
            catch (System.Exception ex)
            {
                // Reached, for example, when e.Result or its RESULT is null. As in the other
                // handlers, the stored credentials are wiped and the indicator lowered.
                System.Windows.MessageBox.Show("Errore in completamento richiesta: " + ex.Message, "Errore");

                wsCredentials.wsUsername = String.Empty;
                wsCredentials.wsPassword = String.Empty;

                processingControl.IsContentProcessing = false;

            }
        }


        /// <summary>
        /// Turns the patient cards in elencoPazienti into QuadeMex.SchedaDiabete items and sends
        /// them as one SchedaDiabete message through QuadeMex.Quick with Basic credentials.
        /// Validation, the Credentials dialog and CheckConnection gate the send as in the Piemonte
        /// handler. The reply goes to client_inviaMessaggioSchedeAuditCompleted.
        /// </summary>
        private void menuItemSpedisciSchedeAudit_Click(object sender, RoutedEventArgs e)
        {
            Boolean flagCredentialsOk = false;
            // contatore is the write position in messaggioBody.Items and advances once per card,
            // so items keep the newest-first order of the query.
            int contatore = 0;


            try
            {
                // As in the Piemonte handler, only emptiness is checked. Non-numeric totals throw
                // in the comparison below and are reported by the catch block.
                if (textBoxTotaleAssistiti.Text == String.Empty || textBoxTotalePazientiDiabete.Text == String.Empty)
                {
                    System.Windows.MessageBox.Show("Non hai inserito il totale degli assistiti e/o il totale dei pazienti diabetici. Si prega di riportare tali valori come appaiono nel proprio gestionale.", "Attenzione", MessageBoxButton.OK,
                            MessageBoxImage.Hand);

                }
                else if (datePickerDataInizio.Value.ToString() == String.Empty || datePickerDataFine.Value.ToString() == String.Empty)
                {
                    System.Windows.MessageBox.Show("Non hai inserito la data di inizio Audit e/o la data di fine Audit. Si prega di inserirli facendo attenzione che rispecchino le date di inizio e fine estrazione dati impostate nel gestionale.", "Attenzione", MessageBoxButton.OK,
                            MessageBoxImage.Hand);
                }
                else if (Convert.ToInt32(textBoxTotalePazientiDiabete.Text) < Convert.ToInt32(labelTotalePazientiDiabete.Tag.ToString()))
                {

                    // Here the reference count comes from labelTotalePazientiDiabete.Tag; a typed
                    // diabetic total below it blocks the send.
                    System.Windows.MessageBox.Show("Il numero di pazienti diabetici immesso risulta minore del numero di pazienti diabetici gestiti col Quick. Si prega di verificare nel proprio gestionale il numero in questione.", "Attenzione", MessageBoxButton.OK,
                            MessageBoxImage.Hand);

                }
                else
                {
                    Credentials credenzialiForm = new Credentials();
                    // Uses the Credentials dialog, not the one in the Piemonte handler. Only a
                    // DialogResult of true lets the send continue.
                    credenzialiForm.ShowDialog();

                    if (credenzialiForm.DialogResult == true)
                    {
                        flagCredentialsOk = true;
                    }
                    else
                    {
                        flagCredentialsOk = false;
                    }

                    if (flagCredentialsOk == true)
                    {
                        if (CheckConnection() == true)
                        {

                            // The URL is assigned before the Uri is built from it, so the
                            // credentials below are obtained for exactly that address.
                            QuadeMex.Quick clientS2 = new QuadeMex.Quick();
                            clientS2.Url = "https://quickservice.example/services/Quick?wsdl";




                            System.Net.NetworkCredential networkCredential = new System.Net.NetworkCredential(wsCredentials.wsUsername, wsCredentials.wsPassword);
                            Uri uri = new Uri(clientS2.Url);
                            // NetworkCredential.GetCredential returns the NetworkCredential itself
                            // whatever the URI and scheme, so the proxy receives the plain
                            // username and password pair.
                            ICredentials credentials = networkCredential.GetCredential(uri, "Basic");
                            clientS2.Credentials = credentials;



                            // With PreAuthenticate set, the proxy sends the authorization header
                            // on requests after authentication has taken place.
                            clientS2.PreAuthenticate = true;
                            // Results go to client_inviaMessaggioSchedeAuditCompleted, not to the
                            // results handlers at the top of this class. The event is hooked
                            // before the call is started.
                            clientS2.inviaMessaggioCompleted += new QuadeMex.inviaMessaggioCompletedEventHandler(client_inviaMessaggioSchedeAuditCompleted);
                            QuadeMex.Header dataHeader = new QuadeMex.Header();

                            dataHeader.tipoMessaggioQuick = "SchedaDiabete";


                            // Each SchedaDiabete element under SchedeDiabete becomes an
                            // AssistitoConFarmaci. The query is deferred, so nothing is read until
                            // it is enumerated.
                            IEnumerable<AssistitoConFarmaci> ieSchede = from scheda in elencoPazienti.Elements("SchedeDiabete").Elements("SchedaDiabete") select new AssistitoConFarmaci(scheda);


                            IOrderedEnumerable<AssistitoConFarmaci> schedeFiltrateByData;

                            // Keeps only cards whose Autore equals the text shown in
                            // comboBoxFiltroAutori, newest visit first. Because the query is
                            // deferred, each later Last, First, Count and foreach re-runs it and
                            // builds new AssistitoConFarmaci objects.
                            schedeFiltrateByData = (from scheda in ieSchede
                                                    where scheda.Autore == comboBoxFiltroAutori.Text
                                                    orderby scheda.DataVisita descending
                                                    select scheda);

                            // When the combo reads "Tutti", the author-filtered query is replaced
                            // by one over every card, sorted the same way.
                            if (comboBoxFiltroAutori.Text == "Tutti")
                            {
                                schedeFiltrateByData = (from scheda in elencoPazienti.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                        select new AssistitoConFarmaci(scheda) into nuovaScheda
                                                        orderby nuovaScheda.DataVisita descending
                                                        select nuovaScheda);

                            }





                            // The sequence is sorted by DataVisita descending, so Last is the
                            // oldest visit and First the newest, and the header period spans the
                            // cards being sent. With three cards, the earliest visit becomes
                            // dataInizio and the latest dataFine. An empty selection makes Last
                            // throw InvalidOperationException, which the catch block reports, and
                            // nothing is sent.
                            dataHeader.dataInizio = schedeFiltrateByData.Last().DataVisita;
                            dataHeader.dataFine = schedeFiltrateByData.First().DataVisita;
                            dataHeader.versione = "1.0";

                            QuadeMex.MessaggioQuickBody messaggioBody = new QuadeMex.MessaggioQuickBody();
                            // Items is sized by its own Count enumeration; the foreach below fills
                            // it slot by slot through contatore.
                            messaggioBody.Items = new object[schedeFiltrateByData.Count()];


                            foreach (AssistitoConFarmaci scheda in schedeFiltrateByData)
                            {

                                QuadeMex.SchedaDiabete testScheda = new QuadeMex.SchedaDiabete();
                                testScheda.versione = "1.0";
                                testScheda.DiagnosiStadiazione = scheda.DiagnosiStadiazione;
                                testScheda.Sintomi = scheda.Sintomi;
                                testScheda.Glicosuria = scheda.Glicosuria;
                                testScheda.Diabete1aDiagnosi = scheda.Diabete1a;
                                testScheda.TerapiaInCorso = scheda.TerapiaInCorso;
                                testScheda.Tipoprescrizione = scheda.TipoPrescrizione;
                                testScheda.MotivazionePrescrittiva = scheda.MotivazionePrescrittiva;
                                testScheda.MCVIschemia = scheda.Ischemia;
                                testScheda.AutomonitoraggioDiabete = scheda.PromozioneAutomonitoraggio;
                                testScheda.DisassuefazioneFumo = scheda.DisassuefazioneFumo;
                                testScheda.PromozioneAttivitaFisica = scheda.AttivitaFisica;
                                testScheda.CorrettaAssunzioneAlcool = scheda.AssunzioneAlcool;
                                testScheda.TerapiaIpocolesterolemizzante = scheda.TerapiaIpo;
                                testScheda.LivelloRCV = scheda.LivelloRCV;
                                testScheda.RidCLDLRaggTarget = scheda.RidCLDLTarget;
                                testScheda.RetinopatiaDiabetica = scheda.Retinopatia;
                                testScheda.PlaccheEcodoppler = scheda.Placche;
                                testScheda.NeuropatiaDiabetica = scheda.Neuropatia;
                                testScheda.Ecocardiografia = scheda.Ecocardiografia;
                                testScheda.ECG = scheda.ECG;
                                testScheda.PiedeDiabetico = scheda.PiedeDiabetico;


                                // Each optional measurement is copied only when its text form is
                                // non-empty, and then its Specified flag is set. XmlSerializer
                                // leaves out a value-type element whose Specified flag is false.
                                // An empty GlicemiaFPGString therefore leaves GlicemiaFPG at 0
                                // with the flag false, and no element is sent instead of a zero.
                                if (scheda.GlicemiaFPGString != String.Empty)
                                {
                                    testScheda.GlicemiaFPG = Convert.ToDecimal(scheda.GlicemiaFPG);
                                    testScheda.GlicemiaFPGSpecified = true;
                                }
                                if (scheda.GlicemiaPSTString != String.Empty)
                                {
                                    testScheda.Glicemiapstcarico = Convert.ToDecimal(scheda.GlicemiaPST);
                                    testScheda.GlicemiapstcaricoSpecified = true;
                                }
                                if (scheda.GlicemiaRandomString != String.Empty)
                                {
                                    testScheda.GlicemiaRandom = Convert.ToDecimal(scheda.GlicemiaRandom);
                                    testScheda.GlicemiaRandomSpecified = true;
                                }
                                if (scheda.CirconferenzaAddomeString != String.Empty)
                                {
                                    testScheda.CirconferenzaAddome = Convert.ToDecimal(scheda.CirconferenzaAddome);
                                    testScheda.CirconferenzaAddomeSpecified = true;
                                }
                                if (scheda.BMIString != String.Empty)
                                {
                                    testScheda.BMI = Convert.ToDecimal(scheda.BMI);
                                    testScheda.BMISpecified = true;
                                }
                                if (scheda.EmoglobinaGlicataString != String.Empty)
                                {
                                    testScheda.EmoglobinaGlicataHbA1c = Convert.ToDecimal(scheda.HbA1c);
                                    testScheda.EmoglobinaGlicataHbA1cSpecified = true;
                                }
                                if (scheda.UricemiaString != String.Empty)
                                {
                                    testScheda.Uricemia = Convert.ToDecimal(scheda.Uricemia);
                                    testScheda.UricemiaSpecified = true;
                                }
                                if (scheda.CreatininemiaString != String.Empty)
                                {
                                    testScheda.Creatininemia = Convert.ToDecimal(scheda.Creatininemia);
                                    testScheda.CreatininemiaSpecified = true;
                                }
                                if (scheda.CockroftString != String.Empty)
                                {
                                    testScheda.CreatininaClearanceCockroft = Convert.ToDecimal(scheda.Cockroft);
                                    testScheda.CreatininaClearanceCockroftSpecified = true;

                                }
                                if (scheda.MicroalbuminuriaString != String.Empty)
                                {
                                    testScheda.Microalbuminuria = Convert.ToDecimal(scheda.Microalbuminuria);
                                    testScheda.MicroalbuminuriaSpecified = true;
                                }
                                if (scheda.WinsorString != String.Empty)
                                {
                                    testScheda.Winsor = Convert.ToDecimal(scheda.Winsor);
                                    testScheda.WinsorSpecified = true;
                                }
                                if (scheda.PesoString != String.Empty)
                                {
                                    testScheda.Peso = Convert.ToDecimal(scheda.Peso);
                                    testScheda.PesoSpecified = true;
                                }
                                // Age, both blood pressures, total and HDL cholesterol,
                                // triglycerides, the CLDL level and target and height go through
                                // Convert.ToInt32; the other measurements go through
                                // Convert.ToDecimal.
                                if (scheda.EtaString != String.Empty)
                                {
                                    testScheda.Eta = Convert.ToInt32(scheda.Età);
                                    testScheda.EtaSpecified = true;
                                }
                                if (scheda.PADiastolicaPrimaMisurazioneString != String.Empty)
                                {
                                    testScheda.PAD = Convert.ToInt32(scheda.PADiastolicaPrimaMisurazione);
                                    testScheda.PADSpecified = true;
                                }
                                if (scheda.PASistolicaPrimaMisurazioneString != String.Empty)
                                {
                                    testScheda.PAS = Convert.ToInt32(scheda.PAS);
                                    testScheda.PASSpecified = true;
                                }
                                // Fumo and Sesso are copied directly, with no emptiness check and
                                // no Specified flag.
                                testScheda.Fumo = scheda.Fumo;

                                if (scheda.ColesteroloTotaleString != String.Empty)
                                {
                                    testScheda.ColesteroloTotale = Convert.ToInt32(scheda.ColesteroloTotale);
                                    testScheda.ColesteroloTotaleSpecified = true;
                                }
                                if (scheda.ColesteroloHDLString != String.Empty)
                                {
                                    testScheda.ColesteroloHDL = Convert.ToInt32(scheda.ColesteroloHDL);
                                    testScheda.ColesteroloHDLSpecified = true;
                                }
                                if (scheda.TrigliceridemiaString != String.Empty)
                                {
                                    testScheda.Trigliceridemia = Convert.ToInt32(scheda.Trigliceridemia);
                                    testScheda.TrigliceridemiaSpecified = true;
                                }
                                if (scheda.ColesteroloLDLString != String.Empty)
                                {
                                    testScheda.ColesteroloLDL = Convert.ToDecimal(scheda.ColesteroloLDL);
                                    testScheda.ColesteroloLDLSpecified = true;
                                }
                                if (scheda.LivelloCLDLpreString != String.Empty)
                                {
                                    testScheda.LivelloCLDLpre = Convert.ToInt32(scheda.LivelloCLDLpre);
                                    testScheda.LivelloCLDLpreSpecified = true;
                                }
                                if (scheda.TargetCLDLString != String.Empty)
                                {
                                    testScheda.TargetCLDL = Convert.ToInt32(scheda.TargetCLDL);
                                    testScheda.TargetCLDLSpecified = true;
                                }
                                if (scheda.AltezzaString != String.Empty)
                                {
                                    testScheda.Altezza = Convert.ToInt32(scheda.Altezza);
                                    testScheda.AltezzaSpecified = true;
                                }
                                testScheda.Sesso = scheda.Sesso;


                                // The identity, authorship, consent, suggested-drug and note
                                // fields are copied unchanged, whatever their content.
                                testScheda.DataVisita = scheda.DataVisita;
                                testScheda.Report = scheda.Report;
                                testScheda.Nome = scheda.Nome;
                                testScheda.Cognome = scheda.Cognome;
                                testScheda.CodiceFiscale = scheda.CodiceFiscale;
                                testScheda.CodicePaziente = scheda.CodicePaziente;
                                testScheda.Autore = scheda.Autore;
                                testScheda.ConsensoGestioneIntegrata = scheda.ConsensoInformato;
                                testScheda.FarmacoConsigliato1 = scheda.FarmacoConsigliato1;
                                testScheda.FarmacoConsigliato2 = scheda.FarmacoConsigliato2;
                                testScheda.FarmacoConsigliato3 = scheda.FarmacoConsigliato3;
                                testScheda.Note = scheda.Note;


                                // When Farmaci is null, the card's Farmaco array is never
                                // assigned.
                                if (scheda.Farmaci != null)
                                {
                                    // The array is sized to the whole list, but i advances only
                                    // for Farmaco entries. Those are packed at the front in list
                                    // order, and any other entries are skipped.
                                    testScheda.Farmaco = new QuadeMex.Farmaco[scheda.Farmaci.Count];

                                    int i = 0;
                                    foreach (Object farmaco in scheda.Farmaci)
                                    {
                                        if (farmaco is Farmaco)
                                        {
                                            QuadeMex.Farmaco testFarmaco = new QuadeMex.Farmaco();
                                            // data_prescrizione, quantita and prezzo always get
                                            // their Specified flags set, so these elements go out
                                            // for every drug. Quantity and price are converted to
                                            // decimal, and FarmacoContinuativo is sent as its
                                            // ToString text.
                                            testFarmaco.data_prescrizione = ((Farmaco)farmaco).DataPrescrizioneDateTime;
                                            testFarmaco.data_prescrizioneSpecified = true;
                                            testFarmaco.nome_prescrizione = ((Farmaco)farmaco).NomePrescrizione;
                                            testFarmaco.nome_principio_attivo = ((Farmaco)farmaco).NomePrincipioAttivo;
                                            testFarmaco.codice_atc_significativo = ((Farmaco)farmaco).CodiceATCSignificativo;
                                            testFarmaco.farmaco_continuativo = ((Farmaco)farmaco).FarmacoContinuativo.ToString();
                                            testFarmaco.tipo_concessione = ((Farmaco)farmaco).TipoConcessione;
                                            testFarmaco.quantita = Convert.ToDecimal(((Farmaco)farmaco).Quantita);
                                            testFarmaco.quantitaSpecified = true;
                                            testFarmaco.prezzo = Convert.ToDecimal(((Farmaco)farmaco).Prezzo);
                                            testFarmaco.prezzoSpecified = true;
                                            testScheda.Farmaco[i] = testFarmaco;


                                            i++;
                                        }
                                    }
                                }


                                // contatore equals the card's position in this enumeration, which
                                // has the same order and count used to size Items.
                                messaggioBody.Items[contatore] = testScheda;

                                contatore++;


                            }



                            // The same process-wide switch as in the Piemonte handler: POST bodies
                            // go out without waiting for a 100 Continue reply.
                            System.Net.ServicePointManager.Expect100Continue = false;
                            // Raised just before the asynchronous send. This method returns as
                            // soon as the call starts, so the completion handler has to lower it.
                            processingControl.IsContentProcessing = true;

                            // inviaMessaggioAsync returns immediately. The header and body form
                            // the whole message, and the period dates come from the cards being
                            // sent.
                            clientS2.inviaMessaggioAsync(dataHeader, messaggioBody);

                        }
                        else
                        {
                            System.Windows.MessageBox.Show("Impossibile accedere ad internet. Controllare le impostazioni internet e riprovare.", "Errore");
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure before the call starts ends here, such as an empty selection, a
                // conversion error in a card field or a missing Tag. The inner exception's message
                // is preferred when present.
                if (ex.InnerException != null)
                {
                    System.Windows.MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + ex.InnerException.Message + ")", "Attenzione");
                }
                else
                {
                    System.Windows.MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + ex.Message + ")", "Attenzione");
                }

                // Empties the stored username and password and lowers the busy indicator, leaving
                // the window idle after the failure.
                wsCredentials.wsUsername = String.Empty;
                wsCredentials.wsPassword = String.Empty;

                processingControl.IsContentProcessing = false;
            }


        }
    }
}
