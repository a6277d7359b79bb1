/*
 * Builds a batch of secondary-prevention records from the patient XML held by the Audit window and
 * sends it asynchronously to the QuadeMex_Test web service, then reports the server's reply in
 * message boxes. The click handler runs a fixed chain of gates: form totals, audit dates, a modal
 * credentials dialog and a connectivity check. After those gates it selects the enrolled records,
 * optionally filtered by author, and maps each record and its drugs onto service items. The click
 * handler turns processingControl's indicator on just before the send, and the completion handler
 * turns it off when the reply arrives. Any exception on either side shows a message, clears
 * wsCredentials and stops the indicator, so the next send starts from an empty username and
 * password.
 */
using System;
using System.Windows;
using System.Xml.Linq;
using System.Net;
using System.IO.Compression;
using System.Linq;
using System.Web;
using System.Xml.XPath;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Audit.xaml
    /// </summary>
	public partial class Audit : Window
	{
        /// <summary>
        /// Each gate that fails shows a message and returns without sending, and a cancelled
        /// credentials dialog returns silently. Only exceptions thrown before inviaMessaggioAsync
        /// returns reach this catch. Errors from the server arrive later in the completion handler.
        /// </summary>
        private void menuItemSpedisciSchedeAuditPrevenzSecondariaTest_Click(object sender, RoutedEventArgs e)
        {
            // Starts false, so every path that does not reach the dialog's true result counts as
            // not authenticated.
            bool credenzialiValide = false;
            try
            {

                // The totals are only checked for being non-empty. They are not parsed as numbers,
                // and this method does not read their values again.
                if (textBoxTotaleAssistiti.Text == string.Empty || textBoxTotalePazientiDiabete.Text == string.Empty)
                {
                    MessageBox.Show("Si prega di riportare il totale degli assistiti nel campo TOTALE ASSISTITI. Inoltre, per lo studio E.L.L., " +
                        "si prega di inserire nel campo TOTALE ASSISTITI DIABETICI il numero di pazienti con MCCV.", "Attenzione",
                            MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    // An unset picker is detected by its Value printing as an empty string. The
                    // header dates sent to the server come from the visit dates of the selected
                    // records, not from these pickers.
                    if (datePickerDataInizio.Value.ToString() == string.Empty || datePickerDataFine.Value.ToString() == string.Empty)
                    {
                        MessageBox.Show("Non hai inserito la data di inizio Audit e/o la data di fine Audit. Si prega di inserirli " +
                            "facendo attenzione che rispecchino le date di inizio e fine estrazione dati impostate nel gestionale.",
                            "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }

                    else
                    {
                        // ShowDialog blocks until the dialog closes. DialogResult is a nullable
                        // bool, so both false and null (closed without a choice) end up as not
                        // valid.
                        Credentials cr = new Credentials();
                        cr.ShowDialog();
                        if (cr.DialogResult == true)
                        {
                            credenzialiValide = true;
                        }
                        else
                        {
                            credenzialiValide = false;
                        }


                        // On a cancelled dialog there is no else branch, so the method simply ends
                        // with nothing sent and no message.
                        if (credenzialiValide)
                        {
                            // When this returns anything but true, control goes to the "no
                            // internet" message at the end of the chain and no service object is
                            // created.
                            if (CheckConnection() == true)
                            {
                                // A new proxy is created on each click, so the completion handler
                                // subscribed below is attached once per instance. Repeated clicks
                                // do not stack duplicate subscriptions on one object.
                                QuadeMex_Test.QuickTest meteoService = new QuadeMex_Test.QuickTest();
                                meteoService.Url = "https://www.portale-quick.example/quick-test/services/Quick?wsdl";
                                // Reads whatever username and password wsCredentials holds after
                                // the dialog closed. The catch blocks reset both to empty strings
                                // after a failure.
                                System.Net.NetworkCredential myCredential = new System.Net.NetworkCredential(wsCredentials.wsUsername, wsCredentials.wsPassword);
                                Uri myUri = new Uri(meteoService.Url);
                                ICredentials myNetworkCredentials = myCredential.GetCredential(myUri, "Basic");
                                meteoService.Credentials = myNetworkCredentials;
                                // With PreAuthenticate, the client can send the Basic
                                // Authorization header up front on requests after the first
                                // authentication, instead of waiting for a 401 challenge each
                                // time.
                                meteoService.PreAuthenticate = true;

                                // The subscription must be made before inviaMessaggioAsync, or the
                                // completion event would find no handler. Only the test handler is
                                // attached, so a successful reply here never triggers the
                                // follow-up results send.
                                meteoService.inviaMessaggioCompleted += new QuadeMex_Test.inviaMessaggioCompletedEventHandler(client_inviaMessaggioSchedePrevenzSecondariaCompletedTest);

                                QuadeMex_Test.Header header = new QuadeMex_Test.Header();
                                QuadeMex_Test.MessaggioQuickBody body;

                                // The message type names the kind of item the body carries. Every
                                // element placed in body.Items below is a SchedaPrevenzSecondaria.
                                header.tipoMessaggioQuick = "SchedaPrevenzSecondaria";
                                // A record qualifies only if it has an ArruolatoELL element whose
                                // text lower-cases to "true". "True" and "TRUE" pass, while a
                                // missing element, "1" or "yes" are skipped. The null check must
                                // come first, because .Value on a missing element would throw.
                                var elencoPazientiRicavato = from scheda in elencoPazienti.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                    where scheda.Element("ArruolatoELL") != null && scheda.Element("ArruolatoELL").Value.ToLower() == "true"
                                    select new AssistitoConFarmaci(scheda);

                                // The author match is an exact, case-sensitive string comparison
                                // with the combo box text. Results are ordered newest visit first,
                                // and the header dates below depend on that order.
                                var pazientiSelezionatiPerAutore = (from scheda in (elencoPazientiRicavato)
                                                                    where scheda.Autore == comboBoxFiltroAutori.Text
                                                                    select scheda).OrderByDescending(scheda => scheda.DataVisita);

                                // The combo entry "Tutti" is not a real author. The query above
                                // would match nothing for it, so it is replaced with the same
                                // enrolled-patients query without the author filter, still ordered
                                // newest first.
                                if (comboBoxFiltroAutori.Text == "Tutti")
                                {
                                    pazientiSelezionatiPerAutore = (from scheda in (from scheda in elencoPazienti.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                                    where scheda.Element("ArruolatoELL") != null && scheda.Element("ArruolatoELL").Value.ToLower() == "true"
                                                                                    select new AssistitoConFarmaci(scheda))
                                                                    select scheda).OrderByDescending(scheda => scheda.DataVisita);
                                }

                                header.versione = "1.0";

                                // Running write index into body.Items. It is advanced once per
                                // record, so it ends equal to the number of records.
                                int c = 0;

                                // LINQ queries are deferred, so Count(), Last(), First() and the
                                // foreach each run the query again over elencoPazienti and build
                                // new AssistitoConFarmaci objects. The XML must stay unchanged in
                                // between, or the array length and the number of items written
                                // could differ.
                                if (pazientiSelezionatiPerAutore.Count() > 0)
                                {
                                    // Because the order is descending, Last() is the oldest visit
                                    // and First() the newest. For visits A, B and C with A < B <
                                    // C, the order is C, B, A, so dataInizio = A and dataFine = C.
                                    header.dataInizio = pazientiSelezionatiPerAutore.Last().DataVisita;
                                    header.dataFine = pazientiSelezionatiPerAutore.First().DataVisita;

                                    body = new QuadeMex_Test.MessaggioQuickBody();

                                    // Sized to the same count as the loop below, which fills every
                                    // slot from index 0 in the same newest-first order.
                                    body.Items = new object[pazientiSelezionatiPerAutore.Count()];

                                    foreach (AssistitoConFarmaci scheda in pazientiSelezionatiPerAutore)
                                    {
                                        QuadeMex_Test.SchedaPrevenzSecondaria item = new QuadeMex_Test.SchedaPrevenzSecondaria();

                                        item.versione = "1.0";
                                        item.DiagnosiStadiazione = scheda.DiagnosiStadiazione;
                                        item.Sintomi = scheda.Sintomi;
                                        item.Glicosuria = scheda.Glicosuria;
                                        item.Diabete1aDiagnosi = scheda.Diabete1a;
                                        item.TerapiaInCorso = scheda.TerapiaInCorso;
                                        item.Tipoprescrizione = scheda.TipoPrescrizione;
                                        item.MotivazionePrescrittiva = scheda.MotivazionePrescrittiva;
                                        item.MCVIschemia = scheda.Ischemia;
                                        item.AutomonitoraggioDiabete = scheda.PromozioneAutomonitoraggio;
                                        item.DisassuefazioneFumo = scheda.DisassuefazioneFumo;
                                        item.PromozioneAttivitaFisica = scheda.AttivitaFisica;
                                        item.CorrettaAssunzioneAlcool = scheda.AssunzioneAlcool;
                                        item.TerapiaIpocolesterolemizzante = scheda.TerapiaIpo;
                                        item.LivelloRCV = scheda.LivelloRCV;
                                        item.RidCLDLRaggTarget = scheda.RidCLDLTarget;
                                        item.RetinopatiaDiabetica = scheda.Retinopatia;
                                        item.PlaccheEcodoppler = scheda.Placche;
                                        item.NeuropatiaDiabetica = scheda.Neuropatia;
                                        item.Ecocardiografia = scheda.Ecocardiografia;
                                        item.ECG = scheda.ECG;
                                        // The plain fields above are copied without checks. The
                                        // numeric fields that follow use one pattern: the value is
                                        // written only when the record's text form is non-empty,
                                        // and the matching ...Specified flag is set to true.
                                        item.PiedeDiabetico = scheda.PiedeDiabetico;

                                        // With XmlSerializer, a false ...Specified flag leaves the
                                        // optional element out of the SOAP message. An empty
                                        // GlicemiaFPGString therefore sends no GlicemiaFPG at all,
                                        // rather than a zero.
                                        if (scheda.GlicemiaFPGString != string.Empty)
                                        {
                                            item.GlicemiaFPG = Convert.ToDecimal(scheda.GlicemiaFPG);
                                            item.GlicemiaFPGSpecified = true;
                                        }

                                        if (scheda.GlicemiaPSTString != string.Empty)
                                        {
                                            item.Glicemiapstcarico = Convert.ToDecimal(scheda.GlicemiaPST);
                                            item.GlicemiapstcaricoSpecified = true;
                                        }

                                        if (scheda.GlicemiaRandomString != string.Empty)
                                        {
                                            item.GlicemiaRandom = Convert.ToDecimal(scheda.GlicemiaRandom);
                                            item.GlicemiaRandomSpecified = true;
                                        }

                                        if (scheda.CirconferenzaAddomeString != string.Empty)
                                        {
                                            item.CirconferenzaAddome = Convert.ToDecimal(scheda.CirconferenzaAddome);
                                            item.CirconferenzaAddomeSpecified = true;
                                        }

                                        if (scheda.BMIString != string.Empty)
                                        {
                                            item.BMI = Convert.ToDecimal(scheda.BMI);
                                            item.BMISpecified = true;
                                        }

                                        if (scheda.EmoglobinaGlicataString != string.Empty)
                                        {
                                            // The guard tests EmoglobinaGlicataString while the
                                            // value is read from HbA1c. Both are properties of the
                                            // same record, so the two names must stay in step.
                                            item.EmoglobinaGlicataHbA1c = Convert.ToDecimal(scheda.HbA1c);
                                            item.EmoglobinaGlicataHbA1cSpecified = true;
                                        }

                                        if (scheda.UricemiaString != string.Empty)
                                        {
                                            item.Uricemia = Convert.ToDecimal(scheda.Uricemia);
                                            item.UricemiaSpecified = true;
                                        }

                                        if (scheda.CreatininemiaString != string.Empty)
                                        {
                                            item.Creatininemia = Convert.ToDecimal(scheda.Creatininemia);
                                            item.CreatininemiaSpecified = true;
                                        }

                                        if (scheda.CockroftString != string.Empty)
                                        {
                                            item.CreatininaClearanceCockroft = Convert.ToDecimal(scheda.Cockroft);
                                            item.CreatininaClearanceCockroftSpecified = true;
                                        }

                                        if (scheda.MicroalbuminuriaString != string.Empty)
                                        {
                                            item.Microalbuminuria = Convert.ToDecimal(scheda.Microalbuminuria);
                                            item.MicroalbuminuriaSpecified = true;
                                        }

                                        if (scheda.WinsorString != string.Empty)
                                        {
                                            item.Winsor = Convert.ToDecimal(scheda.Winsor);
                                            item.WinsorSpecified = true;
                                        }

                                        if (scheda.PesoString != string.Empty)
                                        {
                                            item.Peso = Convert.ToDecimal(scheda.Peso);
                                            item.PesoSpecified = true;
                                        }

                                        // Age and the following blood-pressure and lipid fields
                                        // are sent as integers, so Convert.ToInt32 is used here
                                        // instead of Convert.ToDecimal.
                                        if (scheda.EtaString != string.Empty)
                                        {
                                            item.Eta = Convert.ToInt32(scheda.Età);
                                            item.EtaSpecified = true;
                                        }

                                        if (scheda.PADiastolicaPrimaMisurazioneString != string.Empty)
                                        {
                                            item.PAD = Convert.ToInt32(scheda.PADiastolicaPrimaMisurazione);
                                            item.PADSpecified = true;
                                        }

                                        // The guard uses the text of the first systolic reading,
                                        // and the value is taken from the PAS property.
                                        if (scheda.PASistolicaPrimaMisurazioneString != string.Empty)
                                        {
                                            item.PAS = Convert.ToInt32(scheda.PAS);
                                            item.PASSpecified = true;
                                        }

                                        item.Fumo = scheda.Fumo;

                                        if (scheda.ColesteroloTotaleString != string.Empty)
                                        {
                                            item.ColesteroloTotale = Convert.ToInt32(scheda.ColesteroloTotale);
                                            item.ColesteroloTotaleSpecified = true;
                                        }

                                        if (scheda.ColesteroloHDLString != string.Empty)
                                        {
                                            item.ColesteroloHDL = Convert.ToInt32(scheda.ColesteroloHDL);
                                            item.ColesteroloHDLSpecified = true;
                                        }

                                        if (scheda.TrigliceridemiaString != string.Empty)
                                        {
                                            item.Trigliceridemia = Convert.ToInt32(scheda.Trigliceridemia);
                                            item.TrigliceridemiaSpecified = true;
                                        }

                                        if (scheda.ColesteroloLDLString != string.Empty)
                                        {
                                            item.ColesteroloLDL = Convert.ToDecimal(scheda.ColesteroloLDL);
                                            item.ColesteroloLDLSpecified = true;
                                        }

                                        if (scheda.LivelloCLDLpreString != string.Empty)
                                        {
                                            item.LivelloCLDLpre = Convert.ToInt32(scheda.LivelloCLDLpre);
                                            item.LivelloCLDLpreSpecified = true;
                                        }

                                        if (scheda.TargetCLDLString != string.Empty)
                                        {
                                            item.TargetCLDL = Convert.ToInt32(scheda.TargetCLDL);
                                            item.TargetCLDLSpecified = true;
                                        }

                                        if (scheda.AltezzaString != string.Empty)
                                        {
                                            item.Altezza = Convert.ToInt32(scheda.Altezza);
                                            item.AltezzaSpecified = true;
                                        }

                                        // The identifying and descriptive fields below are copied
                                        // as they are, with no emptiness check and no Specified
                                        // flag.
                                        item.Sesso = scheda.Sesso;
                                        item.DataVisita = scheda.DataVisita;
                                        item.Report = scheda.Report;
                                        item.Nome = scheda.Nome;
                                        item.Cognome = scheda.Cognome;
                                        item.CodiceFiscale = scheda.CodiceFiscale;
                                        item.CodicePaziente = scheda.CodicePaziente;
                                        item.Autore = scheda.Autore;
                                        item.DannoOrgano = scheda.DannoOrgano;
                                        item.IperlipidemiaIRC = scheda.IperlipidemiaIRC;
                                        item.RicoveroOspedaliero = scheda.RicoveroOspedaliero;
                                        item.TerapiaAntipertensiva = scheda.TerapiaAntipertensiva;
                                        item.Fumatore = scheda.Fumatore;

                                        // Math.Round uses banker's rounding by default, before the
                                        // conversion to int. 12.5 cigarettes becomes 12, 13.5
                                        // becomes 14, and 12.6 becomes 13.
                                        if (scheda.NumeroSigaretteDieString != string.Empty)
                                        {
                                            item.NumeroSigaretteDie = Convert.ToInt32(Math.Round(scheda.NumeroSigaretteDie));
                                            item.NumeroSigaretteDieSpecified = true;
                                        }

                                        if (scheda.AnniString != string.Empty)
                                        {
                                            // Same rounding rule as the cigarette count: a
                                            // midpoint value goes to the nearest even number of
                                            // years.
                                            item.Anni = Convert.ToInt32(Math.Round(scheda.Anni));
                                            item.AnniSpecified = true;
                                        }

                                        if (scheda.PackYearsString != string.Empty)
                                        {
                                            item.PackYears = Convert.ToDecimal(scheda.PackYears);
                                            item.PackYearsSpecified = true;
                                        }

                                        item.ConsensoGestioneIntegrata = scheda.ConsensoInformato;
                                        item.FarmacoConsigliato1 = scheda.FarmacoConsigliato1;
                                        item.FarmacoConsigliato2 = scheda.FarmacoConsigliato2;
                                        item.FarmacoConsigliato3 = scheda.FarmacoConsigliato3;
                                        item.EsameUrine = scheda.EsameUrine;
                                        item.EOCardiovascolare = scheda.EOCardiovascolare;
                                        item.EONeurologico = scheda.EONeurologico;

                                        if (scheda.ASTString != string.Empty)
                                        {
                                            item.AST = Convert.ToDecimal(scheda.AST);
                                            item.ASTSpecified = true;
                                        }

                                        if (scheda.ALTString != string.Empty)
                                        {
                                            item.ALT = Convert.ToDecimal(scheda.ALT);
                                            item.ALTSpecified = true;
                                        }

                                        if (scheda.GGTString != string.Empty)
                                        {
                                            item.GGT = Convert.ToDecimal(scheda.GGT);
                                            item.GGTSpecified = true;
                                        }

                                        item.Emocromo = scheda.Emocromo;
                                        item.ConsigliAlimentari = scheda.ConsigliAlimentari;
                                        item.ComplianceTerapia = scheda.ComplianceTerapia;

                                        // DataArruolamento is held as text and parsed with
                                        // Convert.ToDateTime under the current culture. Text that
                                        // does not parse throws a FormatException, which reaches
                                        // the outer catch and stops the whole batch from being
                                        // sent.
                                        if (scheda.DataArruolamento != string.Empty)
                                        {
                                            item.DataArruolamento = Convert.ToDateTime(scheda.DataArruolamento);
                                            item.DataArruolamentoSpecified = true;
                                        }


                                        //FARMACI
                                        if (scheda.Farmaci != null)
                                        {
                                            // When Farmaci is null, item.Farmaco is never assigned
                                            // and the record is sent without drugs. Otherwise the
                                            // array gets one slot per entry in the collection.
                                            item.Farmaco = new QuadeMex_Test.Farmaco[scheda.Farmaci.Count];
                                            // k2 is a separate write index. Entries that are not
                                            // Farmaco objects are skipped, and the drugs that are
                                            // written stay contiguous from index 0.
                                            int k2 = 0;
                                            foreach (Object farmaco in scheda.Farmaci)
                                            {
                                                // The collection is enumerated as plain objects, so
                                                // each entry is type-checked before its cast.
                                                if (farmaco is Farmaco)
                                                {
                                                    QuadeMex_Test.Farmaco itemFarmaco = new QuadeMex_Test.Farmaco();
                                                    itemFarmaco.data_prescrizione = ((Farmaco)farmaco).DataPrescrizioneDateTime;
                                                    // Set to true for every drug, so the prescription
                                                    // date is always serialized.
                                                    itemFarmaco.data_prescrizioneSpecified = true;
                                                    itemFarmaco.nome_prescrizione = ((Farmaco)farmaco).NomePrescrizione;
                                                    itemFarmaco.nome_principio_attivo = ((Farmaco)farmaco).NomePrincipioAttivo;
                                                    itemFarmaco.codice_atc_significativo = ((Farmaco)farmaco).CodiceATCSignificativo;
                                                    // The continuity value is sent as text produced by
                                                    // ToString, not as a typed field.
                                                    itemFarmaco.farmaco_continuativo = ((Farmaco)farmaco).FarmacoContinuativo.ToString();
                                                    itemFarmaco.tipo_concessione = ((Farmaco)farmaco).TipoConcessione;
                                                    itemFarmaco.quantita = Convert.ToDecimal(((Farmaco)farmaco).Quantita);
                                                    itemFarmaco.prezzo = Convert.ToDecimal(((Farmaco)farmaco).Prezzo);

                                                    item.Farmaco[k2] = itemFarmaco;
                                                    k2++;
                                                }
                                            }
                                        }

                                        // Stores the finished item at the current index. Because c
                                        // advances exactly once per record, the last record fills
                                        // the last slot.
                                        body.Items[c] = item;
                                        c++;
                                    }


                                    // This is a process-wide setting. It stops later requests from
                                    // this process sending an "Expect: 100-continue" header and
                                    // waiting for the server's interim reply before sending the
                                    // body.
                                    System.Net.ServicePointManager.Expect100Continue = false;

                                    // Only turned on once the body is complete. The completion
                                    // handler or the catch below switches it off again.
                                    processingControl.IsContentProcessing = true;
                                    // Returns without waiting for the reply. The event-based proxy
                                    // raises inviaMessaggioCompleted through the synchronization
                                    // context captured at this call, so the handler runs back on
                                    // the UI thread.
                                    meteoService.inviaMessaggioAsync(header, body);
                                }
                                else
                                {
                                    // No records passed the filters, so nothing is sent and the
                                    // processing indicator is never switched on.
                                    MessageBox.Show("Non risultano pazienti arruolati per lo studio E.L.L. nell'audit. Si prega di ricontrollare le schede e di assicurarsi che la voce 'Arruolato E.L.L.' sia spuntata nella finestra Quick Light Ensuring Longer Life per ogni paziente", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                }
                            }
                            else
                            {
                                MessageBox.Show("Impossibile accedere ad internet. Controllare le impostazioni internet e riprovare.", "Errore");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The inner exception's message is shown when there is one, because it usually
                // names the underlying cause more precisely than the wrapper.
                if (ex.InnerException != null)
                {
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + ex.InnerException.Message + ")", "Attenzione");
                }
                else
                {
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + ex.Message + ")", "Attenzione");
                }

                // Clearing the stored credentials means the next attempt needs fresh values from
                // the credentials dialog.
                wsCredentials.wsUsername = string.Empty;
                wsCredentials.wsPassword = string.Empty;
                // Stops the indicator, which may have been switched on at the send step before the
                // exception.
                processingControl.IsContentProcessing = false;
            }
        }

        /// <summary>
        /// Completion handler for the QuadeMex service. It has the same branches as the test
        /// handler, and after a successful send it goes on to InviaRisultatiAuditPrevenzSecondaria.
        /// </summary>
        private void client_inviaMessaggioSchedePrevenzSecondariaCompleted(object sender, QuadeMex.inviaMessaggioCompletedEventArgs e)
        {
            try
            {
                // Turned off first, so the indicator stops before any message box blocks the
                // thread. The catch below turns it off again if reading the reply throws.
                processingControl.IsContentProcessing = false;
                // Three outcomes are distinguished. If no record was registered, this branch runs;
                // for example Result 12 with 0 registered lands here. If records were registered
                // but Result is 0, the middle branch runs. Otherwise, for example Result 12 with
                // 10 registered, the success branch runs.
                if (e.quickRegistratiCorrettamente == 0)
                {
                    if (e.erroreQuick.Length == 0)
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Schede");
                    }
                    else
                    {
                        // Only the first entry of erroreQuick is shown, with its code, description
                        // and detail, even if the server returned several.
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString() + "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione + " (" + e.erroreQuick[0].dettaglio + ")", "Invio Schede");
                    }
                }
                else
                {

                    // Reached only when at least one record was registered correctly. The success
                    // branch additionally requires that Result is non-zero.
                    if (e.Result == 0)
                    {
                        if (e.erroreQuick.Length == 0)
                        {
                            MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Schede");
                        }
                        else
                        {
                            MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString() + "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione + " (" + e.erroreQuick[0].dettaglio + ")", "Invio Schede");
                        }
                    }
                    else
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString() + "\nConsulta il portale www.portale-quick.example per l'elenco delle schede inviate.", "Invio Schede");
                        // MessageBox.Show blocks, so the follow-up send starts only after the user
                        // closes the success message.
                        InviaRisultatiAuditPrevenzSecondaria();
                    }
                }
            }
            catch (Exception ex)
            {
                // In the event-based async pattern, reading the result properties of a failed call
                // throws a wrapper whose InnerException carries the real error. That is why the
                // inner message is preferred here.
                if (ex.InnerException != null)
                {
                    MessageBox.Show("Il server ha restituito un errore: " + ex.InnerException.Message, "Errore");
                }
                else
                {
                    MessageBox.Show("Il server ha restituito un errore: " + ex.Message, "Errore");
                }
                // After a server error the stored credentials are wiped, so the next send has to
                // go through the dialog again.
                wsCredentials.wsUsername = string.Empty;
                wsCredentials.wsPassword = string.Empty;
                processingControl.IsContentProcessing = false;
            }
        }

        /// <summary>
        /// Completion handler for the test service wired above. Its messages match the QuadeMex
        /// handler's, but it never calls InviaRisultatiAuditPrevenzSecondaria.
        /// </summary>
        private void client_inviaMessaggioSchedePrevenzSecondariaCompletedTest(object sender, QuadeMex_Test.inviaMessaggioCompletedEventArgs e)
        {
            try
            {
                // The indicator stops before any message box is shown, mirroring the QuadeMex
                // handler.
                processingControl.IsContentProcessing = false;
                // Same three-way decision as the QuadeMex handler: none registered, registered
                // with a zero Result, or the success case that points the user to the portal.
                if (e.quickRegistratiCorrettamente == 0)
                {
                    if (e.erroreQuick.Length == 0)
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Schede");
                    }
                    else
                    {
                        // Shows only the first server error, in the form "Errore code: description
                        // (detail)".
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString() + "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione + " (" + e.erroreQuick[0].dettaglio + ")", "Invio Schede");
                    }
                }
                else
                {

                    // Here at least one record was registered correctly, and the next check tells
                    // the zero-Result case apart from full success.
                    if (e.Result == 0)
                    {
                        if (e.erroreQuick.Length == 0)
                        {
                            MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Schede");
                        }
                        else
                        {
                            MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString() + "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione + " (" + e.erroreQuick[0].dettaglio + ")", "Invio Schede");
                        }
                    }
                    else
                    {
                        // This is the success branch. It ends after the message, with no further
                        // call.
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString() + "\nConsulta il portale www.portale-quick.example per l'elenco delle schede inviate.", "Invio Schede");
                    }
                }
            }
            catch (Exception ex)
            {
                // The inner exception is preferred because result properties of a failed
                // asynchronous call throw a wrapper around the real error.
                if (ex.InnerException != null)
                {
                    MessageBox.Show("Il server ha restituito un errore: " + ex.InnerException.Message, "Errore");
                }
                else
                {
                    MessageBox.Show("Il server ha restituito un errore: " + ex.Message, "Errore");
                }
                // A failed reply clears both stored credentials and stops the indicator, leaving
                // the window ready for a fresh attempt.
                wsCredentials.wsUsername = string.Empty;
                wsCredentials.wsPassword = string.Empty;
                processingControl.IsContentProcessing = false;
            }
        }
    }
}
