/*
 * Fetches diabetes records from a remote web service and loads a chosen record into the form as
 * XML. The menu handler asks for credentials in a modal dialog, checks connectivity, shows the
 * waiting indicator and starts an asynchronous call. The completion handler hides the indicator,
 * parses the returned XML string into AssistitoConFarmaci objects sorted newest visit first, and
 * passes them to MostraSchedeDiabeteValtavia. ImportaSchedaPrevenzSecondaria turns one received
 * record into an XDocument rooted at SchedaDiabete, makes it the form's DataContext, fills the
 * drug list and sets the window title. Both handlers share wsCredentials and the processingControl
 * busy flag, and both reset the credentials when an exception occurs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Controls;
using System.Web;
using Microsoft.Win32;
using CarlosAg.ExcelXmlWriter;
using System.IO;
using System.Net.Mail;
using System.Net.Security;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using ZedGraph;
using Quick_Diabete_2.it.milaro.regport.ricevi;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per QuickDiabeteForm.xaml
    /// </summary>
    public partial class QuickDiabeteForm
    {
        /// <summary>
        /// Copies each field of scheda into a fresh XDocument, mostly one element per property,
        /// then drives the window from that document alone: data context, drug list and title.
        /// scheda must not be null. The title step reads Nome, Cognome and DataVisita back from the
        /// document, which cannot fail here because those elements are always written above.
        /// </summary>
        public void ImportaSchedaPrevenzSecondaria(PriviRo.SchedaPrevenzSecondaria scheda)
        {
            /**
             * scheda di prevenzione secondaria per QD2 -> prendo tutti i dati possibili
            */
            XDocument xmlQD;
            // The Farmaci element is created even when scheda.Farmaco is null. The root therefore
            // always has a Farmaci child, and with no drugs the query below yields an empty list.
            XElement nodoFarmaci = new XElement("Farmaci");
            if (scheda.Farmaco != null)
            {
                foreach (PriviRo.Farmaco farmaco in scheda.Farmaco)
                {
                    // data_prescrizione is written in the fixed yyyy-MM-dd format, which does not
                    // depend on culture. DataVisita and DataArruolamento are written with
                    // ToShortDateString and so follow the current culture. The Farmaco objects
                    // built from these nodes are later sorted on DataPrescrizioneDateTime.
                    XElement nodoFarmaco = new XElement("Farmaco",
                            new XElement("data_prescrizione", farmaco.data_prescrizione.ToString("yyyy-MM-dd")),
                            new XElement("nome_prescrizione", farmaco.nome_prescrizione),
                            new XElement("nome_principio_attivo", farmaco.nome_principio_attivo),
                            new XElement("codice_atc_significativo", farmaco.codice_atc_significativo),
                            new XElement("farmaco_continuativo", farmaco.farmaco_continuativo),
                            new XElement("tipo_concessione", farmaco.tipo_concessione),
                            new XElement("quantita", farmaco.quantita.ToString()),
                            new XElement("prezzo", farmaco.prezzo.ToString())
                            );
                    // Drugs keep the order of scheda.Farmaco in the XML. Display order is decided
                    // by the sort below, not by this loop.
                    nodoFarmaci.Add(nodoFarmaco);
                }
            }
            // The root is marked salvata=false because this record comes from a form and has not
            // been saved yet. ArruolatoELL is always true for records built here.
            xmlQD = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("SchedaDiabete",
                    new XAttribute("salvata", false),
                    new XAttribute("versione", "1.0"),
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
                    new XElement("FarmacoConsigliato1", scheda.FarmacoConsigliato1),
                    new XElement("FarmacoConsigliato2", scheda.FarmacoConsigliato2),
                    new XElement("FarmacoConsigliato3", scheda.FarmacoConsigliato3),
                    new XElement("Note", scheda.Note),
                    nodoFarmaci,
                    new XElement("DataArruolamento", scheda.DataArruolamento.ToShortDateString()),
                    new XElement("EsameUrine", scheda.EsameUrine),
                    new XElement("EOCardiovascolare", scheda.EOCardiovascolare),
                    new XElement("EONeurologico", scheda.EONeurologico),
                    new XElement("AST", scheda.AST.ToString()),
                    new XElement("ALT", scheda.ALT.ToString()),
                    new XElement("GGT", scheda.GGT.ToString()),
                    new XElement("Emocromo", scheda.Emocromo),
                    new XElement("ConsigliAlimentari", scheda.ConsigliAlimentari),
                    new XElement("ComplianceTerapia", scheda.ComplianceTerapia),
                    new XElement("Fumatore", scheda.Fumatore),
                    new XElement("NumeroSigaretteDie", scheda.NumeroSigaretteDie.ToString()),
                    new XElement("Anni", scheda.Anni.ToString()),
                    new XElement("PackYears", scheda.PackYears.ToString()),
                    new XElement("DannoOrgano", scheda.DannoOrgano.ToString()),
                    new XElement("IperlipidemiaIRC", scheda.IperlipidemiaIRC.ToString()),
                    new XElement("RicoveroOspedaliero", scheda.RicoveroOspedaliero.ToString()),
                    new XElement("TerapiaAntipertensiva", scheda.TerapiaAntipertensiva.ToString()),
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
                    new XElement("Report", scheda.Report),
                    new XElement("ConsensoGestioneIntegrata", scheda.ConsensoGestioneIntegrata),
                    new XElement("ArruolatoELL", true)
                    )
            );
            // Replaces whatever record the form was showing. Controls bound through the data
            // context now read this new document, which is still marked as unsaved.
            this.quickDiabeteForm.DataContext = xmlQD;

            // FARMACO
            var query = from farmaco in xmlQD.Elements("SchedaDiabete").Elements("Farmaci").Elements("Farmaco")
                        select new Farmaco(farmaco);
            // FARMACO_ORDERBY
            var queryFarmaco = from farmaco in query
                               orderby farmaco.DataPrescrizioneDateTime descending
                               select farmaco;

            // ToList runs the deferred queries once, so the list holds fixed Farmaco objects.
            // Without it, the objects would be rebuilt each time the list is enumerated. The sort
            // puts the most recent prescription first.
            this.listFarmaci.ItemsSource = queryFarmaco.ToList();

            //TITOLO
            XElement nodoRoot = xmlQD.Root;
            // Element("Nome").Value holds the original string, or an empty one if Nome was null,
            // because XElement omits null content.
            string nomePaz = nodoRoot.Element("Nome").Value;
            string cognomePaz = nodoRoot.Element("Cognome").Value;
            // DataVisita was stored with ToShortDateString and is parsed here with
            // Convert.ToDateTime, both under the current culture, so the round trip matches. Any
            // time of day on scheda.DataVisita was already dropped when it was stored.
            DateTime dataVisita = Convert.ToDateTime(nodoRoot.Element("DataVisita").Value);
            string strDataVisita = dataVisita.ToShortDateString();
            // For example, a name, a surname and a visit that shows as a short date give "Quick
            // Diabete 2 - Name Surname" followed by that date.
            this.quickDiabeteForm.Title = "Quick Diabete 2 - " + nomePaz + " " + cognomePaz + " " + strDataVisita;
        }

        // DALDEVO 3
        private void menuItemRiceviSchedaValtavia_Click(object sender, RoutedEventArgs e)
        {
            // CREDENZIALI FORM:
            bool credenzialiImpostate = false;
            // The try covers only the dialog, the connectivity check and the start of the call.
            // Failures of the call itself come back through the completion handler and its own
            // try.
            try
            {
                Credentials_Ricevi_Valtavia credenzialiForm = new Credentials_Ricevi_Valtavia();
                // ShowDialog blocks until the credentials window closes. The wsCredentials values
                // read below are the ones in place after it closes.
                credenzialiForm.ShowDialog();

                //CONTROLLO CREDENZIALI
                if (credenzialiForm.DialogResult == true)
                {
                    credenzialiImpostate = true;
                }
                else
                {
                    credenzialiImpostate = false;
                }

                // When the dialog is cancelled or closed without accepting, the handler ends
                // silently with no request and no message.
                if (credenzialiImpostate)
                {//SE LE CREDENZIALI SONO STATE IMPOSTATE PROCEDO
                    // When CheckConnection returns false, no request is made and the waiting
                    // indicator is never shown, so there is nothing to hide.
                    if (CheckConnection())
                    {
                        //utilizzo Url a cui accedere
                        getDiabete wsGetDiabete = new getDiabete();
                        // The endpoint is fixed here, so any change of server means changing this
                        // string.
                        wsGetDiabete.Url = "https://regport.registry.example:443/collector/webservices_server_estraidiabete.php";

                        //user-agent per identificare server
                        wsGetDiabete.UserAgent = "Example Software";

                        //eventhadler per la chiusura della procedura asincrona
                        wsGetDiabete.CallgetDiabeteCompleted += new CallgetDiabeteCompletedEventHandler(client_richiediSchedeValtaviaCompleted);

                        // ServicePointManager settings are process-wide. From this point, every
                        // later HTTP request in the process sends its body at once instead of
                        // waiting for a 100-Continue reply.
                        System.Net.ServicePointManager.Expect100Continue = false;

                        //mostro la finestra di attesa
                        processingControl.IsContentProcessing = true;
                        // wsCredentials starts both dates at the last two years and the
                        // credentials window only replaces them with picked dates, so neither is
                        // ever DateTime.MinValue and this check always holds.
                        if (wsCredentials.wsInizio != DateTime.MinValue || wsCredentials.wsFine != DateTime.MinValue)
                        {
                            // The call is asynchronous: this handler returns at once and the
                            // result arrives in client_richiediSchedeValtaviaCompleted, which also
                            // hides the waiting indicator.
                            wsGetDiabete.CallgetDiabeteAsync(wsCredentials.wsAssistito, wsCredentials.wsInizio.ToString("yyyy-MM-dd"), wsCredentials.wsFine.ToString("yyyy-MM-dd"), wsCredentials.wsCodiceMMG);
                        }
                        else
                        {
                            // Sends empty strings in place of both dates. The patient code and the
                            // doctor code are the same as in the other branch.
                            wsGetDiabete.CallgetDiabeteAsync(wsCredentials.wsAssistito, "", "", wsCredentials.wsCodiceMMG);
                        }
                    }
                    else
                    {
                        //ERRORE CONNESSIONE INTERNET
                        MessageBox.Show("Impossibile accedere ad internet. Controllare le impostazioni internet e riprovare.", "Errore");

                    }
                }
            }//CHIUSURA TRY GENERALE
            catch (Exception exc_generale)
            {//ERRORE PARTICOLARE
                // This path is reached when the call could not be started, so no completion event
                // will come to hide the indicator. It is hidden here instead, and the credentials
                // are reset.
                MessageBox.Show("La connessione verso il server non è disponibile. (Dettaglio errore: " + exc_generale.Message + ")", "Attenzione");
                wsCredentials.resetCredentials();
                //nascondo la finestra di attesa
                processingControl.IsContentProcessing = false;
            }
        }//CHIUSURA MENUITEM

        /// <summary>
        /// Runs once the asynchronous getDiabete call ends, successfully or not. It is the only
        /// place that hides the waiting indicator after a call that actually started.
        /// </summary>
        private void client_richiediSchedeValtaviaCompleted(object sender, CallgetDiabeteCompletedEventArgs e)
        {
            // The indicator is cleared first so that it disappears on every path: service error,
            // no results, success or exception.
            try
            {
                //nascondo la finestra di attesa
                processingControl.IsContentProcessing = false;

                //se c'è un errore
                if (e.Error != null)
                {
                    // When Error is set, reading e.Result would throw, so the result is examined
                    // only in the else branch. On this path the credentials are kept, unlike in
                    // the catch below.
                    MessageBox.Show("ERRORE: " + e.Error.Message, "Ricezione Schede");
                }
                else//se non ci sono errori procedo nel ricevere schede:
                    if (!e.Result.RETURN.ToLower().Contains("la ricerca non ha prodotto risultati"))//se ci sono schede
                    {
                        // The no-results test is a case-insensitive substring check on RETURN. Any
                        // other text is treated as XML, and if it does not parse, the resulting
                        // exception lands in the catch below.
                        XDocument nodoXML = new XDocument();
                        List<AssistitoConFarmaci> elencoAssistiti = new List<AssistitoConFarmaci>();
                        // Reads the XML from the returned string. Each direct child of the
                        // Elenco_Schede root becomes one AssistitoConFarmaci, whatever its element
                        // name.
                        System.Xml.XmlReader xrdr = System.Xml.XmlReader.Create(new StringReader(e.Result.RETURN));
                        nodoXML = XDocument.Load(xrdr);

                        // query che seleziona i campi del diabete
                        var queryDiabete = from scheda in nodoXML.Elements("Elenco_Schede").Elements()
                                           select new AssistitoConFarmaci(scheda);

                        // Newest visit first. Records with equal DataVisita keep their document
                        // order, because LINQ ordering is stable.
                        var queryOrderBy = from scheda in queryDiabete
                                           orderby scheda.DataVisita descending
                                           select scheda;
                        // ToList forces every AssistitoConFarmaci constructor to run here, inside
                        // the try. A malformed record therefore fails in this handler's catch
                        // rather than later in the display window.
                        elencoAssistiti = queryOrderBy.ToList();
                        //passo i dati alla finestra con le schede
                        MostraSchedeDiabeteValtavia(elencoAssistiti);
                    }
                    else
                    {
                        // Shown when the service's reply contains its own no-results phrase. No
                        // window of records is opened.
                        MessageBox.Show("La ricerca non ha prodotto risultati.", "Ricezione Schede");
                    }
            }
            catch (Exception exc)
            {
                // Catches failures in parsing, in the record constructors or in
                // MostraSchedeDiabeteValtavia. The credentials are reset, and the indicator,
                // already hidden above, is set to false again.
                MessageBox.Show("Errore nel completamento della richiesta: " + exc.Message, "Errore");
                wsCredentials.resetCredentials();
                processingControl.IsContentProcessing = false;
            }
        }
    }
}
