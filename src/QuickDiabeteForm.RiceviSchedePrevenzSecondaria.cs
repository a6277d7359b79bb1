/*
 * Fetches secondary-prevention forms from a remote SOAP service and loads a diabetes form into
 * this window. The two menu handlers are identical apart from the service URL. Each shows a
 * credentials dialog and checks connectivity. It then sets up basic authentication, hooks the
 * shared completion handler and starts an asynchronous request with the processing indicator on.
 * The completion handler sorts the returned forms newest first and hands them to a selection
 * dialog. The chosen form is matched through three App fields. ImportaSchedaDiabete turns a
 * diabetes form into an XDocument that becomes the window's DataContext, then fills the drug list
 * and the title from that document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per QuickDiabeteForm.xaml
    /// </summary>
    public partial class QuickDiabeteForm : Window
    {
        #region EVENTI

        /// <summary>
        /// Builds an XML document with root SchedaDiabete, whose salvata attribute serializes as
        /// "false" and versione as "1.0", from the received form. The window and its drug list are
        /// then driven from that XML rather than from the service object, so element names here are
        /// what later reads of the document look up.
        /// </summary>
        public void ImportaSchedaDiabete(PriviRo.SchedaDiabete scheda)
        {
            
            // The Farmaci container is always added to the root, even when the form has no drugs,
            // so a null Farmaco yields an empty element and, later, an empty drug list instead of
            // an error.
            XElement farmaci = new XElement("Farmaci");

            if (scheda.Farmaco != null)
            {
                foreach (PriviRo.Farmaco f in scheda.Farmaco)
                {
                    // Each drug becomes one Farmaco element. The prescription date uses the fixed
                    // pattern yyyy-MM-dd, e.g. 5 March 2021 becomes "2021-03-05", so its text does
                    // not depend on the current culture.
                    XElement farmaco = new XElement("Farmaco",
                                new XElement("data_prescrizione", f.data_prescrizione.ToString("yyyy-MM-dd")),
                                new XElement("nome_prescrizione", f.nome_prescrizione),
                                new XElement("nome_principio_attivo", f.nome_principio_attivo),
                                new XElement("codice_atc_significativo", f.codice_atc_significativo),
                                new XElement("farmaco_continuativo", f.farmaco_continuativo),
                                new XElement("tipo_concessione", f.tipo_concessione),
                                new XElement("quantita", f.quantita.ToString()),
                                new XElement("prezzo", f.prezzo.ToString())
                    );

                    farmaci.Add(farmaco);

                }
            }

            // Standalone declaration with version 1.0 and UTF-8 encoding, carried by the in-memory
            // document.
            XDeclaration a = new XDeclaration("1.0", "utf-8", "yes");
            // Child order follows this list. Elements fed with string.Empty, such as
            // DataArruolamento, the lab fields, Telefono and InsorgenzaDiabete, get no value from
            // the received form and are emitted empty. TipoPrescrizione is filled from the
            // property spelled Tipoprescrizione.
            XDocument schedaDiabeteXml = new XDocument(a,
                 new XElement("SchedaDiabete", new XAttribute("salvata", false), new XAttribute("versione", "1.0"),
                    new XElement("DiagnosiStadiazione", scheda.DiagnosiStadiazione),
                    new XElement("GlicemiaFPG", scheda.GlicemiaFPG.ToString()),
                    new XElement("Glicemiapstcarico", scheda.Glicemiapstcarico.ToString()),
                    new XElement("Sintomi", scheda.Sintomi.ToString()),
                    new XElement("Glicosuria", scheda.Glicosuria.ToString()),
                    new XElement("GlicemiaRandom", scheda.GlicemiaRandom.ToString()),
                    new XElement("Diabete1aDiagnosi", scheda.Diabete1aDiagnosi.ToString()),
                    new XElement("TerapiaInCorso", scheda.TerapiaInCorso),
                    new XElement("TipoPrescrizione", scheda.Tipoprescrizione),
                    new XElement("MotivazionePrescrittiva", scheda.MotivazionePrescrittiva),
                    new XElement("CirconferenzaAddome", scheda.CirconferenzaAddome.ToString()),
                    new XElement("BMI", scheda.BMI.ToString()),
                    new XElement("EmoglobinaGlicataHbA1c", scheda.EmoglobinaGlicataHbA1c.ToString()),
                    new XElement("MCVIschemia", scheda.MCVIschemia.ToString()),
                    new XElement("AutomonitoraggioDiabete", scheda.AutomonitoraggioDiabete),
                    new XElement("DisassuefazioneFumo", scheda.DisassuefazioneFumo),
                    new XElement("PromozioneAttivitaFisica", scheda.PromozioneAttivitaFisica),
                    new XElement("CorrettaAssunzioneAlcool", scheda.CorrettaAssunzioneAlcool),
                    new XElement("PAS", scheda.PAS),
                    new XElement("PAD", scheda.PAD),
                    new XElement("ColesteroloHDL", scheda.ColesteroloHDL),
                    new XElement("ColesteroloTotale", scheda.ColesteroloTotale),
                    new XElement("Trigliceridemia", scheda.Trigliceridemia),
                    new XElement("ColesteroloLDL", scheda.ColesteroloLDL.ToString()),
                    new XElement("Uricemia", scheda.Uricemia.ToString()),
                    new XElement("TerapiaIpocolesterolemizzante", scheda.TerapiaIpocolesterolemizzante.ToString()),
                    new XElement("LivelloRCV", scheda.LivelloRCV),
                    new XElement("LivelloCLDLpre", scheda.LivelloCLDLpre),
                    new XElement("TargetCLDL", scheda.TargetCLDL),
                    new XElement("RidCLDLRaggTarget", scheda.RidCLDLRaggTarget),
                    new XElement("Creatininemia", scheda.Creatininemia.ToString()),
                    new XElement("CreatininaClearanceCockroft", scheda.CreatininaClearanceCockroft.ToString()),
                    new XElement("Microalbuminuria", scheda.Microalbuminuria.ToString()),
                    new XElement("RetinopatiaDiabetica", scheda.RetinopatiaDiabetica),
                    new XElement("PlaccheEcodoppler", scheda.PlaccheEcodoppler),
                    new XElement("Winsor", scheda.Winsor.ToString()),
                    new XElement("NeuropatiaDiabetica", scheda.NeuropatiaDiabetica),
                    new XElement("Ecocardiografia", scheda.Ecocardiografia),
                    new XElement("ECG", scheda.ECG),
                    new XElement("PiedeDiabetico", scheda.PiedeDiabetico),
                    farmaci,
                    new XElement("FarmacoConsigliato1", scheda.FarmacoConsigliato1),
                    new XElement("FarmacoConsigliato2", scheda.FarmacoConsigliato2),
                    new XElement("FarmacoConsigliato3", scheda.FarmacoConsigliato3),
                    new XElement("Note", scheda.Note),
                    new XElement("DataArruolamento", string.Empty),
                    new XElement("EsameUrine", string.Empty),
                    new XElement("EOCardiovascolare", string.Empty),
                    new XElement("EONeurologico", string.Empty),
                    new XElement("AST", string.Empty),
                    new XElement("ALT", string.Empty),
                    new XElement("GGT", string.Empty),
                    new XElement("Emocromo", string.Empty),
                    new XElement("Cognome", scheda.Cognome),
                    new XElement("Nome", scheda.Nome),
                    new XElement("Eta", scheda.Eta),
                    new XElement("Sesso", scheda.Sesso),
                    new XElement("Peso", scheda.Peso.ToString()),
                    new XElement("Altezza", scheda.Altezza),
                    new XElement("Fumo", scheda.Fumo.ToString()),
                    new XElement("CodicePaziente", scheda.CodicePaziente),
                    new XElement("CodiceFiscale", scheda.CodiceFiscale),
                    new XElement("DataVisita", scheda.DataVisita.ToShortDateString()),
                    new XElement("Autore", scheda.Autore),
                    new XElement("Telefono", string.Empty),
                    new XElement("Report", scheda.Report),
                    new XElement("ConsensoGestioneIntegrata", scheda.ConsensoGestioneIntegrata),
                    new XElement("InsorgenzaDiabete", string.Empty)
                        
                 )
             );

            // Bindings under quickDiabeteForm resolve against this XDocument from here on.
            quickDiabeteForm.DataContext = schedaDiabeteXml;

            // Re-reads the Farmaco elements from the document just built, so each list entry is
            // constructed from the same XML the window is bound to.
            IEnumerable<Farmaco> farmaci2 = from farmaco in schedaDiabeteXml.Elements("SchedaDiabete").Elements("Farmaci").Elements("Farmaco")
                                            select new Farmaco(farmaco);

            // Newest prescription first, by DataPrescrizioneDateTime. ToList fixes one set of
            // Farmaco objects, so the list does not rerun the query and rebuild them each time it
            // enumerates its source.
            listFarmaci.ItemsSource = farmaci2.OrderByDescending(farmaco => farmaco.DataPrescrizioneDateTime).ToList();


            XElement rootNode = schedaDiabeteXml.Root;

            // Nome, Cognome and DataVisita were all added above, so these Element calls find a
            // node.
            string nome = rootNode.Element("Nome").Value;
            string cognome = rootNode.Element("Cognome").Value;
            // DataVisita was written with ToShortDateString and is parsed back with
            // Convert.ToDateTime, both using the current culture, so the round trip holds as long
            // as the culture does not change in between.
            DateTime data = Convert.ToDateTime(rootNode.Element("DataVisita").Value);
            string dataVisitaString = data.ToShortDateString();

            // Name comes before surname. For Nome "A", Cognome "B" and a visit shown as
            // 05/03/2021, the title is "Quick Diabete 2 - A B 05/03/2021".
            this.Title = "Quick Diabete 2 - " + nome + " " + cognome + " " + dataVisitaString;
            
        }

        /// <summary>
        /// Requests secondary-prevention forms from the service at the first URL. Any change to the
        /// request setup must be repeated in the handler below.
        /// </summary>
        private void menuItemRiceviSchedaPrevenzSecondariaTest_Click(object sender, RoutedEventArgs e)
        {
            Boolean logRes = false;

            try
            {
                Credentials_Ricevi credentials = new Credentials_Ricevi();
                // Modal, so execution continues only after the dialog closes. Its DialogResult is
                // a nullable bool, and only true counts as confirmation. Cancel or closing the
                // window ends the handler silently.
                credentials.ShowDialog();

                if (credentials.DialogResult == true)
                {
                    logRes = true;
                }
                else
                {
                    logRes = false;
                }

                if (logRes == true)
                {
                    // Connectivity is checked before any proxy is created, so an offline machine
                    // only gets the message below.
                    if (CheckConnection())
                    {
                        PriviRo.Quick_Symenix service = new PriviRo.Quick_Symenix();
                        service.Url = "https://quick.example/quick-test/services/Quick?wsdl";
                        // The credentials come from wsCredentials, read after the dialog closed.
                        NetworkCredential nc = new NetworkCredential(wsCredentials.wsUsername, wsCredentials.wsPassword);
                        Uri myUri = new Uri(service.Url);
                        // GetCredential with the "Basic" scheme restricts the credentials used to
                        // basic authentication for this URI.
                        ICredentials credential = nc.GetCredential(myUri, "Basic");

                        service.Credentials = credential;
                        // Sends the credentials with requests without first waiting for an
                        // authentication challenge.
                        service.PreAuthenticate = true;

                        // Subscribed before the asynchronous call starts, so the completion cannot
                        // be missed. A new proxy per click keeps handlers from piling up on one
                        // instance.
                        service.richiediSchedeCompleted += new PriviRo.richiediSchedeCompletedEventHandler(client_richiediSchedePrevenzCompleted);

                        // Process-wide setting: it disables the "Expect: 100-continue" handshake
                        // for every later request the application makes, not just this one.
                        System.Net.ServicePointManager.Expect100Continue = false;

                        // Turned off again either in the completion handler or in the catch below.
                        processingControl.IsContentProcessing = true;
                        // An empty patient code is sent as null, so the request is limited only by
                        // the start and end dates. Each true follows a date and marks it as
                        // supplied.
                        if (wsCredentials.wsAssistito != string.Empty)
                        {
                            service.richiediSchedeAsync("SchedaPrevenzSecondaria", "1.0", wsCredentials.wsAssistito, wsCredentials.wsInizio, true, wsCredentials.wsFine, true);
                        }
                        else
                        {
                            service.richiediSchedeAsync("SchedaPrevenzSecondaria", "1.0", null, wsCredentials.wsInizio, true, wsCredentials.wsFine, true);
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
                // Only failures thrown while preparing or starting the request land here. Errors
                // of the call itself surface in the completion handler. The inner exception's
                // message is preferred when present, as wrappers carry the underlying cause there.
                if (exc.InnerException != null)
                {
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + exc.InnerException.Message + ")", "Attenzione");
                }
                else
                {
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + exc.Message + ")", "Attenzione");
                }

                // Clears the stored credentials so the next attempt starts from the dialog again.
                // The indicator is reset because it may already have been switched on before the
                // throw.
                wsCredentials.resetCredentials();
                processingControl.IsContentProcessing = false;
            }

        }

        /// <summary>
        /// Same sequence as the handler above, differing only in the service URL.
        /// </summary>
        private void menuItemRiceviSchedaPrevenzSecondaria_Click(object sender, RoutedEventArgs e)
        {
            Boolean logRes = false;

            try
            {
                Credentials_Ricevi credentials = new Credentials_Ricevi();
                credentials.ShowDialog();

                if (credentials.DialogResult == true)
                {
                    logRes = true;
                }
                else
                {
                    logRes = false;
                }

                if (logRes == true)
                {
                    if (CheckConnection())
                    {
                        PriviRo.Quick_Symenix service = new PriviRo.Quick_Symenix();
                        // The only line that differs from the other handler.
                        service.Url = "https://quick.example/quick/services/Quick?wsdl";
                        NetworkCredential nc = new NetworkCredential(wsCredentials.wsUsername, wsCredentials.wsPassword);
                        Uri myUri = new Uri(service.Url);
                        ICredentials credential = nc.GetCredential(myUri, "Basic");

                        service.Credentials = credential;
                        service.PreAuthenticate = true;

                        service.richiediSchedeCompleted += new PriviRo.richiediSchedeCompletedEventHandler(client_richiediSchedePrevenzCompleted);

                        System.Net.ServicePointManager.Expect100Continue = false;

                        processingControl.IsContentProcessing = true;
                        if (wsCredentials.wsAssistito != string.Empty)
                        {
                            service.richiediSchedeAsync("SchedaPrevenzSecondaria", "1.0", wsCredentials.wsAssistito, wsCredentials.wsInizio, true, wsCredentials.wsFine, true);
                        }
                        else
                        {
                            service.richiediSchedeAsync("SchedaPrevenzSecondaria", "1.0", null, wsCredentials.wsInizio, true, wsCredentials.wsFine, true);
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

        /// <summary>
        /// Shared completion handler for both menu handlers. With the event-based asynchronous
        /// pattern it is raised on the context that started the call, here the UI thread, which is
        /// why it can touch controls directly.
        /// </summary>
        void client_richiediSchedePrevenzCompleted(object sender, PriviRo.richiediSchedeCompletedEventArgs e)
        {
            try
            {
                // Cleared first, so the indicator stops on every outcome, including the exception
                // path.
                processingControl.IsContentProcessing = false;

                // Forms are shown only when the count of sent forms is marked as present and
                // positive. For example, 12 found and 0 sent falls through to one of the message
                // branches.
                if (e.schedeInviateSpecified == true && e.schedeInviate > 0)
                {
                    List<PriviRo.SchedaPrevenzSecondaria> schede = new List<PriviRo.SchedaPrevenzSecondaria>();

                    // Each item is cast to SchedaPrevenzSecondaria, so an item of another type
                    // throws and is reported by the catch below. The result is ordered by
                    // DataVisita, newest first, and replaces the empty list created on the line
                    // above.
                    schede = (from PriviRo.SchedaPrevenzSecondaria scheda in e.schede.Items
                              orderby scheda.DataVisita descending
                              select scheda).ToList();

                    MostraSchedePrevenzSecondaria(schede);
                }
                else if (e.erroreQuick != null)
                {
                    // Shows the found and sent counts together with the service's error code and
                    // description.
                    MessageBox.Show
                        (
                            "Schede Trovate: " + e.schedeTrovate + "\n" +
                            "Schede inviate: " + e.schedeInviate + "\n" +
                            "Errore " + e.erroreQuick.codice + ": " + e.erroreQuick.descrizione, "Ricezione Schede"
                        );
                }
                else
                {
                    // No forms and no service error: only the two counts are shown.
                    MessageBox.Show
                        (
                            "Schede Trovate: " + e.schedeTrovate + "\n" +
                            "Schede inviate: " + e.schedeInviate, "Ricezione Schede"
                        );
                }
            }
            catch (Exception exc)
            {
                // Failures of the call itself surface here when the result properties are read, as
                // do exceptions from the selection and import steps, since they run inside this
                // try.
                if (exc.InnerException != null)
                {
                    MessageBox.Show("Il server ha restituito un errore: " + exc.InnerException.Message, "Errore");
                }
                else
                {
                    MessageBox.Show("Il server ha restituito un errore: " + exc.Message, "Errore");
                }

                // Forces the credentials dialog to be filled in again on the next request.
                wsCredentials.resetCredentials();
                processingControl.IsContentProcessing = false;
            }
        }
          

        /// <summary>
        /// Shows the received forms in a modal selection dialog. On confirmation it imports the one
        /// whose CodiceFiscale, DataVisita and Autore equal App.ImportScheda, App.ImportData and
        /// App.ImportAutore.
        /// </summary>
        private void MostraSchedePrevenzSecondaria(List<PriviRo.SchedaPrevenzSecondaria> schede)
        {
            ImportazioneSchedePrevenzSecondaria schedePrevenzSecondaria = new ImportazioneSchedePrevenzSecondaria(schede);
            schedePrevenzSecondaria.ShowDialog();

            if (schedePrevenzSecondaria.DialogResult == true)
            {
                // An empty App.ImportScheda means nothing was chosen, so a warning is shown
                // instead of importing.
                if (App.ImportScheda != string.Empty)
                {
                    IEnumerable<PriviRo.SchedaPrevenzSecondaria> schedaPrevenzSecondaria = from scheda in schede
                                                                                                   where scheda.CodiceFiscale == App.ImportScheda
                                                                                                   && scheda.DataVisita == App.ImportData
                                                                                                   && scheda.Autore == App.ImportAutore
                                                                                                   select scheda;

                    // First throws when no form matches all three values, which the caller's catch
                    // reports. If several match, the earliest in the newest-first list is
                    // imported.
                    ImportaSchedaPrevenzSecondaria(schedaPrevenzSecondaria.First());
                }
                else
                {
                    MessageBox.Show("Non risulta selezionata nessuna scheda.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        #endregion

    }
}
