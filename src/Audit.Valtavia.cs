/*
 * Produces the audit data for the Valtavia channel from the diabetes records held in
 * elencoPazienti: a plain-text summary, an XML document for upload, the upload itself and printing
 * of the window. The summary and the XML start from the same query. It turns each SchedaDiabete
 * element under SchedeDiabete into an AssistitoConFarmaci and keeps those whose Autore equals the
 * author combo text, or all of them when that text is "Tutti", newest visit first. The upload
 * builds the non-anonymous XML and sends it as one string through an asynchronous web-service
 * call. The completion handler reports the outcome and clears the busy indicator that the click
 * handler set.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Interaction logic for Audit.xaml
    /// </summary>
    public partial class Audit : Window
    {

        #region Gestione Valtavia

        /// <summary>
        /// Builds one text block per selected record, in descending DataVisita order. Each block
        /// holds every field on its own "Label: value" line, then the record's drugs, its Report
        /// text and a dashed separator. Returns an empty string when no record matches the filter.
        /// </summary>
        private string RiassuntoDatiValtavia()
        {
            string riassunto = String.Empty;

            // Deferred query: each AssistitoConFarmaci is built from its XElement only when the
            // sequence is enumerated, and again on every enumeration.
            var assistitiConFarmaci =
                from scheda in elencoPazienti.Elements("SchedeDiabete").Elements("SchedaDiabete")
                select new AssistitoConFarmaci(scheda);

            // Compares the author with the exact combo box text, so case and whitespace must match
            // for a record to be kept.
            IOrderedEnumerable<AssistitoConFarmaci> prepFiltro = assistitiConFarmaci
                .Where(scheda => scheda.Autore == comboBoxFiltroAutori.Text)
                .OrderByDescending(scheda => scheda.DataVisita);

            // "Tutti" is the catch-all choice. The author query above is dropped without being
            // enumerated and replaced with every record, in the same newest-first order.
            if (comboBoxFiltroAutori.Text == "Tutti")
            {
                var tutteLeSchede =
                    from scheda in elencoPazienti.Elements("SchedeDiabete").Elements("SchedaDiabete")
                    select new AssistitoConFarmaci(scheda);

                prepFiltro = tutteLeSchede.OrderByDescending(scheda => scheda.DataVisita);
            }


            // The chosen query is enumerated exactly once, so each record is built once here.
            foreach (AssistitoConFarmaci scheda in prepFiltro)
            {

                // Uses the *String properties where they exist, so numbers and dates appear as
                // formatted by AssistitoConFarmaci. Ischemia, TerapiaIpo, Sintomi and Glicosuria
                // go through ToString instead.
                riassunto = riassunto +
                    "Codice Paziente: " + scheda.CodicePaziente +
                    "\nNome: " + scheda.Nome +
                    "\nCognome: " + scheda.Cognome +
                    "\nCodice Fiscale: " + scheda.CodiceFiscale +
                    "\nTelefono: " + scheda.Telefono +
                    "\nData Visita: " + scheda.DataVisitaString +
                    "\nAutore: " + scheda.Autore +
        
                    "\nConsenso Gestione Integrata: " + scheda.ConsensoInformato +
                    "\nEpoca Insorgenza Diabete: " + scheda.InsorgenzaDiabete +
                    "\nTerapia in corso: " + scheda.TerapiaInCorso +
                    "\nHbA1C: " + scheda.EmoglobinaGlicataString +
                    "\nBMI: " + scheda.BMIString +
                    "\nCirc. Addome: " + scheda.CirconferenzaAddomeString +
                    "\nCorr. Assunz. Alcool: " + scheda.AssunzioneAlcool +
                    "\nDisassuef. Fumo: " + scheda.DisassuefazioneFumo +
                    "\nPromoz. Att. Fisica: " + scheda.AttivitaFisica +
                    "\nAutomon. Diabete: " + scheda.PromozioneAutomonitoraggio +
                    "\nMCV Isch.: " + scheda.Ischemia.ToString() +
                    "\nPA Sist.: " + scheda.PASistolicaPrimaMisurazioneString +
                    "\nPA Diast.: " + scheda.PADiastolicaPrimaMisurazioneString +
                    "\nLiv. C-LDL Pre Tratt.: " + scheda.LivelloCLDLpreString +
                    "\nTarget C-LDL: " + scheda.TargetCLDLString +
                    "\nRid. C-LDL Target: " + scheda.RidCLDLTarget +
                    "\nLiv. RCV: " + scheda.LivelloRCV +
                    "\nC-LDL: " + scheda.ColesteroloLDLString +
                    "\nCol. Totale: " + scheda.ColesteroloTotaleString +
                    "\nCol. HDL: " + scheda.ColesteroloHDLString +
                    "\nTrigliceridemia: " + scheda.TrigliceridemiaString +
                    "\nTerapia Ipocolester.: " + scheda.TerapiaIpo.ToString() +
                    "\nUricemia: " + scheda.UricemiaString +
                    "\nGlic. Random: " + scheda.GlicemiaRandomString +
                    "\nFPG: " + scheda.GlicemiaFPGString +
                    "\nOGTT: " + scheda.GlicemiaPSTString +
                    "\nSintomi: " + scheda.Sintomi.ToString() +
                    "\nGlicosuria: " + scheda.Glicosuria.ToString() +
                    "\nPiede Diab.: " + scheda.PiedeDiabetico +
                    "\nECG: " + scheda.ECG +
                    "\nEcocardiografia: " + scheda.Ecocardiografia +
                    "\nNeurop. Diab.: " + scheda.Neuropatia +
                    "\nWinsor: " + scheda.WinsorString +
                    "\nPlacche: " + scheda.Placche +
                    "\nRetinop. Diab.: " + scheda.Retinopatia +
                    "\nMicroalbuminuria: " + scheda.MicroalbuminuriaString +
                    "\nCreatininemia: " + scheda.CreatininemiaString +
                    "\nCockroft: " + scheda.CockroftString +
                    "\nPrimo Farmaco Consigliato: " + scheda.FarmacoConsigliato1 +
                    "\nSecondo Farmaco Consigliato: " + scheda.FarmacoConsigliato2 +
                    "\nTerzo Farmaco consigliato: " + scheda.FarmacoConsigliato3 +
                    "\nTipo Prescrizione: " + scheda.TipoPrescrizione +
                    "\nMotivazione Prescrittiva: " + scheda.MotivazionePrescrittiva +
                    "\nEtà: " + scheda.EtaString +
                    "\nSesso: " + scheda.Sesso +
                    "\nFumo: " + scheda.Fumo +
                    "\n";

                // A record without drugs can have Farmaci null, and the check avoids enumerating
                // null. Such a record gets no Farmaco blocks but still gets its Report and
                // separator.
                if (scheda.Farmaci != null)
                {
                    foreach (Farmaco farmaco in scheda.Farmaci)
                    {
                        // Each drug is a "Farmaco:" header followed by tab-indented lines. The
                        // prescription date is written day-month-year here, while the XML export
                        // writes it year-month-day.
                        riassunto = riassunto +
                            "Farmaco:" +
                            "\n\tData prescrizione: " + farmaco.DataPrescrizioneDateTime.ToString("dd-MM-yyyy") +
                            "\n\tNome prescrizione: " + farmaco.NomePrescrizione +
                            "\n\tNome principio attivo: " + farmaco.NomePrincipioAttivo +
                            "\n\tCodice ATC significativo: " + farmaco.CodiceATCSignificativo +
                            "\n\tFarmaco continuativo: " + farmaco.FarmacoContinuativo +
                            "\n\tTipo concessione: " + farmaco.TipoConcessione +
                            "\n\tQuantità: " + farmaco.Quantita +
                            "\n\tPrezzo: " + farmaco.Prezzo + "\n";
                    }
                }

                // Report follows the drugs, and the separator line marks the end of this record's
                // block.
                riassunto = riassunto + scheda.Report + "\n";

                riassunto = riassunto + "---------------------------------------------------------" + "\n";
            }


            return riassunto;


        }

        /// <summary>
        /// Builds a SchedeDiabete document holding one SchedaDiabete per selected record, using the
        /// same author filter and ordering as RiassuntoDatiValtavia. With anonima true the Cognome,
        /// Nome, CodiceFiscale and Telefono elements are left out. Every other element is always
        /// written, empty when its value is empty. Exceptions from the query or the element
        /// building propagate to the caller.
        /// </summary>
        private XDocument CreaSchedeAuditDiabeteXMLValtavia(bool anonima)
        {
            XElement schedeDiabete = new XElement("SchedeDiabete");

            try
            {

                var assistitiConFarmaci =
                from scheda in elencoPazienti.Elements("SchedeDiabete").Elements("SchedaDiabete")
                select new AssistitoConFarmaci(scheda);

                IOrderedEnumerable<AssistitoConFarmaci> prepFiltro = assistitiConFarmaci
                    .Where(scheda => scheda.Autore == comboBoxFiltroAutori.Text)
                    .OrderByDescending(scheda => scheda.DataVisita);

                if (comboBoxFiltroAutori.Text == "Tutti")
                {
                    var tutteLeSchede =
                        from scheda in elencoPazienti.Elements("SchedeDiabete").Elements("SchedaDiabete")
                        select new AssistitoConFarmaci(scheda);

                    prepFiltro = tutteLeSchede.OrderByDescending(scheda => scheda.DataVisita);
                }


                foreach (AssistitoConFarmaci scheda in prepFiltro)
                {
                    XElement farmaci = new XElement("Farmaci");

                    // Enrolment date rule: use DataArruolamento with backslashes turned into
                    // dashes if that parses as a date under the current culture. Otherwise fall
                    // back to the visit date text, and otherwise leave it empty.
                    string dataArruoloamento = "";

                    // The parsed value is discarded; only whether the parse succeeds decides which
                    // text is written.
                    if (DateTime.TryParse(scheda.DataArruolamento.Replace("\\", "-"), out DateTime dataArruolamentoOut))
                    {
                        dataArruoloamento = scheda.DataArruolamento.Replace("\\", "-");
                    }
                    else if (scheda.DataVisitaString != "")
                    {
                        dataArruoloamento = scheda.DataVisitaString;
                    }
                    else
                    {
                        dataArruoloamento = "";
                    }


                    if (scheda.Farmaci != null)
                    {
                        foreach (var farx in scheda.Farmaci)
                        {
                            // Only items that are Farmaco instances are exported; any other item
                            // in Farmaci is skipped.
                            if (farx is Farmaco)
                            {
                                
                                // In drug names, "/" is replaced by "-", and "®" and "·" are
                                // replaced by spaces. The other drug fields are written unchanged.
                                XElement farmaco = new XElement(
                                      "Farmaco",
                                      new XElement("data_prescrizione", ((Farmaco)farx).DataPrescrizioneDateTime.ToString("yyyy-MM-dd")),
                                      new XElement("nome_prescrizione", ((Farmaco)farx).NomePrescrizione.Replace("/", "-").Replace("®", " ").Replace("·", " ")),
                                      new XElement("nome_principio_attivo", ((Farmaco)farx).NomePrincipioAttivo),
                                      new XElement("codice_atc_significativo", ((Farmaco)farx).CodiceATCSignificativo),
                                      new XElement("farmaco_continuativo", ((Farmaco)farx).FarmacoContinuativo),
                                      new XElement("tipo_concessione", ((Farmaco)farx).TipoConcessione),
                                      new XElement("quantita", ((Farmaco)farx).Quantita),
                                      new XElement("prezzo", ((Farmaco)farx).Prezzo));

                                farmaci.Add(farmaco);
                            }
                        }
                    }

                    // The element order here is the order in the output. The Farmaci element is
                    // written even when empty. LINQ to XML ignores null content, so the
                    // conditional null entries used when anonima is true drop the identifying
                    // elements without leaving empty placeholders.
                    XElement schedaDiabete = new XElement("SchedaDiabete", 

                                new XElement("DiagnosiStadiazione", scheda.DiagnosiStadiazione),
                                new XElement("GlicemiaFPG", scheda.GlicemiaFPGString),
                                new XElement("Glicemiapstcarico", scheda.GlicemiaPSTString),
                                new XElement("Sintomi", scheda.Sintomi.ToString()),
                                new XElement("Glicosuria", scheda.Glicosuria.ToString()),
                                new XElement("GlicemiaRandom", scheda.GlicemiaRandomString),
                                new XElement("Diabete1aDiagnosi", scheda.Diabete1a.ToString()),
                                new XElement("TerapiaInCorso", scheda.TerapiaInCorso),
                                new XElement("CirconferenzaAddome", scheda.CirconferenzaAddomeString),
                                new XElement("BMI", scheda.BMIString),
                                new XElement("EmoglobinaGlicataHbA1c", scheda.EmoglobinaGlicataString),
                                new XElement("MCVIschemia", scheda.Ischemia.ToString()),
                                new XElement("AutomonitoraggioDiabete", scheda.PromozioneAutomonitoraggio),
                                new XElement("DisassuefazioneFumo", scheda.DisassuefazioneFumo),
                                new XElement("PromozioneAttivitaFisica", scheda.AttivitaFisica),
                                new XElement("CorrettaAssunzioneAlcool", scheda.AssunzioneAlcool),
                                new XElement("PAS", scheda.PASistolicaPrimaMisurazioneString),
                                new XElement("PAD", scheda.PADiastolicaPrimaMisurazioneString),
                                new XElement("ColesteroloHDL", scheda.ColesteroloHDLString),
                                new XElement("ColesteroloTotale", scheda.ColesteroloTotaleString),
                                new XElement("Trigliceridemia", scheda.TrigliceridemiaString),
                                new XElement("ColesteroloLDL", scheda.ColesteroloLDLString),
                                new XElement("Uricemia", scheda.UricemiaString),
                                new XElement("TerapiaIpocolesterolemizzante", scheda.TerapiaIpo.ToString()),
                                new XElement("LivelloRCV", scheda.LivelloRCV),
                                new XElement("LivelloCLDLpre", scheda.LivelloCLDLpreString),
                                new XElement("TargetCLDL", scheda.TargetCLDLString),
                                new XElement("RidCLDLRaggTarget", scheda.RidCLDLTarget),
                                new XElement("Creatininemia", scheda.CreatininemiaString),
                                new XElement("CreatininaClearanceCockroft", scheda.CockroftString),
                                new XElement("Microalbuminuria", scheda.MicroalbuminuriaString),
                                new XElement("RetinopatiaDiabetica", scheda.Retinopatia),
                                new XElement("PlaccheEcodoppler", scheda.Placche),
                                new XElement("Winsor", scheda.WinsorString),
                                new XElement("NeuropatiaDiabetica", scheda.Neuropatia),
                                new XElement("Ecocardiografia", scheda.Ecocardiografia),
                                new XElement("ECG", scheda.ECG),
                                new XElement("PiedeDiabetico", scheda.PiedeDiabetico),
                                new XElement("FarmacoConsigliato1", scheda.FarmacoConsigliato1),
                                new XElement("FarmacoConsigliato2", scheda.FarmacoConsigliato2),
                                new XElement("FarmacoConsigliato3", scheda.FarmacoConsigliato3),
                                new XElement("TipoPrescrizione", scheda.TipoPrescrizione),
                                new XElement("MotivazionePrescrittiva", scheda.MotivazionePrescrittiva),
                                new XElement("Note", scheda.Note),
                                new XElement("DataArruolamento", dataArruoloamento),
                                new XElement("EsameUrine", scheda.EsameUrine),
                                new XElement("EOCardiovascolare", scheda.EOCardiovascolare),
                                new XElement("EONeurologico", scheda.EONeurologico),
                                new XElement("AST",scheda.ASTString),
                                new XElement("ALT",scheda.ALTString),
                                new XElement("GGT", scheda.GGTString),
                                new XElement("Emocromo", scheda.Emocromo),
                                new XElement("ConsigliAlimentari", scheda.ConsigliAlimentari),
                                new XElement("ComplianceTerapia", scheda.ComplianceTerapia),
                                farmaci,
                                anonima == true ? null : new XElement("Cognome", scheda.Cognome),
                                anonima == true ? null : new XElement("Nome", scheda.Nome),
                                new XElement("Eta", scheda.EtaString),
                                new XElement("Sesso", scheda.Sesso),
                                new XElement("Peso", scheda.PesoString),
                                new XElement("Altezza", scheda.AltezzaString),
                                new XElement("Fumo", scheda.Fumo.ToString()),
                                new XElement("CodicePaziente", scheda.CodicePaziente),
                                anonima == true ? null : new XElement("CodiceFiscale", scheda.CodiceFiscale),
                                new XElement("DataVisita", scheda.DataVisita),
                                new XElement("Autore", scheda.Autore),
                                anonima == true ? null : new XElement("Telefono", scheda.Telefono),
                                new XElement("ConsensoGestioneIntegrata", scheda.ConsensoInformato),
                                new XElement("InsorgenzaDiabete", scheda.InsorgenzaDiabete)
                                );


                    // Records are appended in the filtered newest-first order.
                    schedeDiabete.Add(schedaDiabete);
                }


            }
            catch { throw; }

            // The declaration states XML 1.0, UTF-8 and standalone. It appears when the document
            // is saved, but XDocument.ToString leaves it out.
            XDocument xDoc = new XDocument(
                         new XDeclaration("1.0", "utf-8", "yes"),
                             schedeDiabete
                            );

            return xDoc;

        }

        /// <summary>
        /// Always builds the non-anonymous document, so names, fiscal code and phone number are
        /// part of the upload. Returns the markup on a single line without indentation and without
        /// the XML declaration.
        /// </summary>
        private string GetXmlStringValtavia()
        {

                XDocument xDoc = CreaSchedeAuditDiabeteXMLValtavia(false);
                return xDoc.ToString(SaveOptions.DisableFormatting);

        }



        /// <summary>
        /// Asks for credentials, checks connectivity, then starts the upload. The completion
        /// handler is attached before the asynchronous call so the result is received. The busy
        /// indicator is set before the XML is built and stays on until the completion handler or
        /// the catch below clears it.
        /// </summary>
        private void menuItemSpedisciSchedeAuditDiabeteValtavia_Click(object sender, RoutedEventArgs e)
        {

            bool okToUse = false;

            try
            {

                Credentials_Valtavia dlgCred = new Credentials_Valtavia();
                // The dialog is modal, so execution waits here until it closes.
                dlgCred.ShowDialog();

                // DialogResult is a nullable bool. Closing without confirming leaves it null or
                // false, and either value stops the upload.
                if (dlgCred.DialogResult == true)
                {
                    okToUse = true;
                }
                else
                {
                    okToUse = false;
                }

                if (okToUse == true)
                {

                    // If the check fails, only a message is shown. The busy indicator was never
                    // set, so nothing needs resetting.
                    if (CheckConnection() == true)
                    {
                        // A new service proxy is created on each click, and its Url is set before
                        // the call is made.
                        it.milaro.regport.SetDiabete service = new it.milaro.regport.SetDiabete();

                        service.Url = "https://portale-regionale.example/collector/webservices_server_diabete.php";

                        (service).CallSetDiabeteCompleted += Valtavia_CallSetDiabeteCompleted;
                        // Process-wide setting: requests send their body at once instead of first
                        // sending an Expect: 100-continue header and waiting for the server's
                        // reply.
                        System.Net.ServicePointManager.Expect100Continue = false;


                        processingControl.IsContentProcessing = true;

                        // An exception while building the XML lands in the catch below, which
                        // turns the busy indicator off again.
                        string datiAssistitiXML = GetXmlStringValtavia();

                        // The call returns at once. The outcome arrives only through
                        // Valtavia_CallSetDiabeteCompleted.
                        service.CallSetDiabeteAsync(datiAssistitiXML, wsCredentials.wsCodiceMMG, "1.0");

                    }
                    else
                    {
                        MessageBox.Show("Impossibile accedere ad internet. Controllare le impostazioni internet e riprovare.", "Errore");
                    }

                }


            }
            catch (Exception ex)
            {
                // On any failure before the call starts, the stored web-service username and code
                // are blanked and the busy indicator is turned off.
                MessageBox.Show("Errore alla richiesta: " + ex.Message, "Errore");
                wsCredentials.wsUsername = string.Empty;
                wsCredentials.wsCodiceMMG = string.Empty;
                processingControl.IsContentProcessing = false;
            }
        }

        /// <summary>
        /// Runs once the asynchronous call finishes. It shows success, the server's own result text
        /// or the transport error, and turns the busy indicator off in every case.
        /// </summary>
        private void Valtavia_CallSetDiabeteCompleted(object sender, it.milaro.regport.CallSetDiabeteCompletedEventArgs e)
        {
            try
            {
                if (e.Error == null)
                {
                    // Success is a result of "ok" in any letter case; any other text is shown to
                    // the user as returned. A null RESULT throws here and ends in the catch, which
                    // still clears the indicator.
                    if (e.Result.RESULT.ToLower() == "ok")
                    {
                        MessageBox.Show("Risultato Invio Schede Audit: le schede sono state correttamente inviate", "Risultato Invio");
                    }
                    else
                    {
                        MessageBox.Show("Risultato Invio Schede Audit: " + e.Result.RESULT, "Risultato Invio");
                    }
                }
                else
                {
                    // Long error messages are cut to their first 100 characters plus " ...". For
                    // example, a 250-character message shows only characters 0 to 99.
                    if (e.Error.Message.Length > 100)
                    {
                        MessageBox.Show(e.Error.Message.Substring(0, 100) + " ...", "Errore");
                    }
                    else
                    {
                        MessageBox.Show(e.Error.Message, "Errore");
                    }
                }

                // Reached on both the result and error paths, so the indicator is cleared whatever
                // the call returned.
                processingControl.IsContentProcessing = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Errore in completamento richiesta: " + ex.Message, "Errore");
                processingControl.IsContentProcessing = false;
            }
        }

        /// <summary>
        /// Sends the audit element to the printer through the system print dialog, with
        /// "QuickDiabete 2" as the job description. Cancelling the dialog prints nothing.
        /// </summary>
        private void menuItemStampa_Click(object sender, RoutedEventArgs e)
        {
            // Configure and use the PrintDialog class.
            PrintDialog printDialog = new PrintDialog();

            if (printDialog.ShowDialog() == true)
                printDialog.PrintVisual(audit, "QuickDiabete 2");
        }

        #endregion
    }
}
