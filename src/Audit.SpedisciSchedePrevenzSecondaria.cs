/*
 * Sends secondary-prevention audit records for patients enrolled in the E.L.L. study to the Quick
 * web service when the menu command is chosen. The handler first checks the project filter, the
 * patient totals and the audit dates. It then asks for credentials through a Credentials dialog
 * and checks connectivity with CheckConnection before it builds anything. Enrolled SchedaDiabete
 * elements from elencoPazienti are selected, optionally narrowed to one author and wrapped in
 * AssistitoConFarmaci, and their values are copied into SchedaPrevenzSecondaria objects that go
 * into a single message body. The message is sent asynchronously, and any exception raised on the
 * way shows a warning, empties wsCredentials and stops the progress indicator.
 */
using Quick_Diabete_2.QuadeMex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using CarlosAg.ExcelXmlWriter;
using Workbook = CarlosAg.ExcelXmlWriter.Workbook;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Interaction logic for Audit.xaml
    /// </summary>
    public partial class Audit : Window
    {
        /// <summary>
        /// Runs entirely on the UI thread up to the asynchronous send, so the dialogs and message
        /// boxes block further work until they are closed.
        /// </summary>
        private void menuItemSpedisciSchedeAuditPrevenzSecondaria_Click(object sender, RoutedEventArgs e)
        {
            // Holds only the outcome of the credentials dialog; network reachability is tested
            // separately by CheckConnection further down.
            bool connessioneRiuscita = false;
            // Index of the next free slot in body.Items; it is incremented once per record, so
            // after the loop it equals the number of records copied.
            int intCounter = 0;
            try
            {
                // The checks run in this order and stop at the first failure, showing one warning
                // each; nothing touches the network until all of them pass. The project comparison
                // is an exact, case-sensitive match on the combo box text.
                if (comboBoxFiltroProgetto.Text != "Studio E.L.L.")
                {
                    MessageBox.Show("Si prega di impostare 'Filtra per Progetto' alla voce 'Studio E.L.L.'.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand); 
                }
                else if(textBoxTotaleAssistiti.Text == string.Empty || textBoxTotalePazientiDiabete.Text == string.Empty)
                {
                    MessageBox.Show("Si prega di riportare il totale degli assistiti nel campo TOTALE ASSISTITI. Inoltre, per lo studio E.L.L., si prega di inserire nel campo TOTALE ASSISTITI DIABETICI il numero di pazienti con MCCV.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else if (datePickerDataInizio.Value.ToString() == string.Empty || datePickerDataFine.Value.ToString() == string.Empty)
                {
                    MessageBox.Show("Non hai inserito la data di inizio Audit e/o la data di fine Audit. Si prega di inserirli facendo attenzione che rispecchino le date di inizio e fine estrazione dati impostate nel gestionale.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    Credentials Credentials = new Credentials();
                    // ShowDialog blocks until the credentials window closes, so DialogResult is
                    // final when it is read on the next line.
                    Credentials.ShowDialog();
                    // DialogResult is a nullable bool. GetValueOrDefault turns a dialog closed
                    // without a result into false, and the cast that follows runs only when the
                    // value is already true. Cancelling ends the handler silently, with no
                    // warning.
                    if (Credentials.DialogResult.GetValueOrDefault() && (bool)Credentials.DialogResult)
                    {
                        connessioneRiuscita = true;
                    }
                    else
                    {
                        connessioneRiuscita = false;
                    }
                    if (connessioneRiuscita)
                    {
                        // When CheckConnection returns false, the record list is never built and
                        // only the internet warning at the end of this branch is shown.
                        if (CheckConnection())
                        {
                            String url;

                            Quick quickService = new Quick();
                            // The username and password come from the shared wsCredentials holder,
                            // which the catch block below empties after any failure.
                            String wsUsername = wsCredentials.wsUsername;
                            String wsPassword = wsCredentials.wsPassword;

                            url = "https://services.example/quick/services/Quick?wsdl";
                                quickService.Url = url;
                            // The same NetworkCredential is offered for the Basic scheme at the
                            // service URL and attached to the proxy before any request is made.
                            NetworkCredential myNetworkCredentials = new NetworkCredential(wsUsername, wsPassword);
                            Uri u = new Uri(quickService.Url);
                            ICredentials credentials = myNetworkCredentials.GetCredential(u, "Basic");
                            quickService.Credentials = credentials;
                            quickService.PreAuthenticate = true;
                            // The completion handler is attached before inviaMessaggioAsync is
                            // called so the result cannot arrive unobserved. A fresh Quick
                            // instance per click keeps handlers from piling up on one proxy.
                            quickService.inviaMessaggioCompleted += new inviaMessaggioCompletedEventHandler(client_inviaMessaggioSchedePrevenzSecondariaCompleted);

                            QuadeMex.Header h = new QuadeMex.Header();
                            // Message type identifier carried in the header; it tells the service
                            // that the body items are SchedaPrevenzSecondaria records.
                            h.tipoMessaggioQuick = "SchedaPrevenzSecondaria";
                            // A record counts as enrolled only if it has an ArruolatoELL element
                            // whose value, lowercased, is "true". For example, "True" and "TRUE"
                            // pass, while a missing element or "1" is excluded.
                            var schede = from scheda in elencoPazienti.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                         where scheda.Element("ArruolatoELL") != null && scheda.Element("ArruolatoELL").Value.ToLower() == "true"
                                         select new AssistitoConFarmaci(scheda);

                            // Keeps only records whose Autore exactly equals the author combo
                            // text, newest visit first.
                            IOrderedEnumerable<AssistitoConFarmaci> listaSchedeFiltrate = from scheda in schede
                                                                                          where scheda.Autore == this.comboBoxFiltroAutori.Text
                                                                                          orderby scheda.DataVisita descending
                                                                                          select scheda;

                            // Without this replacement, the equality filter above would require an
                            // author literally named "Tutti". The replacement query keeps the same
                            // enrollment rule and descending order but drops the author test.
                            if (comboBoxFiltroAutori.Text == "Tutti")
                            {
                                listaSchedeFiltrate = from scheda in elencoPazienti.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                      where scheda.Element("ArruolatoELL") != null && scheda.Element("ArruolatoELL").Value.ToLower() == "true"
                                                      select new AssistitoConFarmaci(scheda) into scheda
                                                      orderby scheda.DataVisita descending
                                                      select scheda;
                            }

                            h.versione = "1.0";
                            // The query is deferred, so Count, Last, First and the foreach below
                            // each re-run it over elencoPazienti and build new AssistitoConFarmaci
                            // objects.
                            if (listaSchedeFiltrate.Count() > 0)
                            {
                                // With the descending order, Last is the oldest visit and First
                                // the newest. For visits on days 3, 7 and 5 the order is 7, 5, 3,
                                // giving dataInizio 3 and dataFine 7.
                                h.dataInizio = listaSchedeFiltrate.Last().DataVisita;
                                h.dataFine = listaSchedeFiltrate.First().DataVisita;
                                MessaggioQuickBody body = new MessaggioQuickBody();
                                // The array is sized to the filtered count and filled in
                                // enumeration order through intCounter, so it ends fully
                                // populated.
                                body.Items = new object[listaSchedeFiltrate.Count()];
                                foreach (AssistitoConFarmaci assistito in listaSchedeFiltrate)
                                {
                                    SchedaPrevenzSecondaria cf = new SchedaPrevenzSecondaria();
                                    cf.versione = "1.0";
                                    cf.DiagnosiStadiazione = assistito.DiagnosiStadiazione;
                                    cf.Sintomi = assistito.Sintomi;
                                    cf.Glicosuria = assistito.Glicosuria;
                                    cf.Diabete1aDiagnosi = assistito.Diabete1a;
                                    cf.TerapiaInCorso = assistito.TerapiaInCorso;
                                    cf.Tipoprescrizione = assistito.TipoPrescrizione;
                                    cf.MotivazionePrescrittiva = assistito.MotivazionePrescrittiva;
                                    cf.MCVIschemia = assistito.Ischemia;
                                    cf.AutomonitoraggioDiabete = assistito.PromozioneAutomonitoraggio;
                                    cf.DisassuefazioneFumo = assistito.DisassuefazioneFumo;
                                    cf.PromozioneAttivitaFisica = assistito.AttivitaFisica;
                                    cf.CorrettaAssunzioneAlcool = assistito.AssunzioneAlcool;
                                    cf.TerapiaIpocolesterolemizzante = assistito.TerapiaIpo;
                                    cf.LivelloRCV = assistito.LivelloRCV;
                                    cf.RidCLDLRaggTarget = assistito.RidCLDLTarget;
                                    cf.RetinopatiaDiabetica = assistito.Retinopatia;
                                    cf.PlaccheEcodoppler = assistito.Placche;
                                    cf.NeuropatiaDiabetica = assistito.Neuropatia;
                                    cf.Ecocardiografia = assistito.Ecocardiografia;
                                    cf.ECG = assistito.ECG;
                                    cf.PiedeDiabetico = assistito.PiedeDiabetico;
                                    // Each optional numeric value is copied only when its string
                                    // form is non-empty, and its matching Specified flag is then
                                    // set. Under the XML serializer convention a value-type field
                                    // is written only when that flag is true, so an empty input
                                    // leaves the element out instead of sending zero.
                                    if (assistito.GlicemiaFPGString != String.Empty)
                                    {
                                        cf.GlicemiaFPG = Convert.ToDecimal(assistito.GlicemiaFPG);
                                        cf.GlicemiaFPGSpecified = true;
                                    }
                                    if (assistito.GlicemiaPSTString != String.Empty)
                                    {
                                        cf.Glicemiapstcarico = Convert.ToDecimal(assistito.GlicemiaPST);
                                        cf.GlicemiapstcaricoSpecified = true;
                                    }
                                    if (assistito.GlicemiaRandomString != String.Empty)
                                    {
                                        cf.GlicemiaRandom = Convert.ToDecimal(assistito.GlicemiaRandom);
                                        cf.GlicemiaRandomSpecified = true;
                                    }
                                    if (assistito.CirconferenzaAddomeString != String.Empty)
                                    {
                                        cf.CirconferenzaAddome = Convert.ToDecimal(assistito.CirconferenzaAddome);
                                        cf.CirconferenzaAddomeSpecified = true;
                                    }
                                    if (assistito.BMIString != String.Empty)
                                    {
                                        cf.BMI = Convert.ToDecimal(assistito.BMI);
                                        cf.BMISpecified = true;
                                    }
                                    if (assistito.EmoglobinaGlicataString != String.Empty)
                                    {
                                        cf.EmoglobinaGlicataHbA1c = Convert.ToDecimal(assistito.HbA1c);
                                        cf.EmoglobinaGlicataHbA1cSpecified = true;
                                    }
                                    if (assistito.UricemiaString != String.Empty)
                                    {
                                        cf.Uricemia = Convert.ToDecimal(assistito.Uricemia);
                                        cf.UricemiaSpecified = true;
                                    }
                                    if (assistito.CreatininemiaString != String.Empty)
                                    {
                                        cf.Creatininemia = Convert.ToDecimal(assistito.Creatininemia);
                                        cf.CreatininemiaSpecified = true;
                                    }
                                    if (assistito.CockroftString != String.Empty)
                                    {
                                        cf.CreatininaClearanceCockroft = Convert.ToDecimal(assistito.Cockroft);
                                        cf.CreatininaClearanceCockroftSpecified = true;
                                    }
                                    if (assistito.MicroalbuminuriaString != String.Empty)
                                    {
                                        cf.Microalbuminuria = Convert.ToDecimal(assistito.Microalbuminuria);
                                        cf.MicroalbuminuriaSpecified = true;
                                    }
                                    if (assistito.WinsorString != String.Empty)
                                    {
                                        cf.Winsor = Convert.ToDecimal(assistito.Winsor);
                                        cf.WinsorSpecified = true;
                                    }
                                    if (assistito.PesoString != String.Empty)
                                    {
                                        cf.Peso = Convert.ToDecimal(assistito.Peso);
                                        cf.PesoSpecified = true;
                                    }
                                    // From here several values go through Convert.ToInt32. When
                                    // the source is a double or decimal, a fractional value rounds
                                    // to the nearest even integer, so 72.5 becomes 72.
                                    if (assistito.EtaString != String.Empty)
                                    {
                                        cf.Eta = Convert.ToInt32(assistito.Età);
                                        cf.EtaSpecified = true;
                                    }
                                    if (assistito.PADiastolicaPrimaMisurazioneString != String.Empty)
                                    {
                                        cf.PAD = Convert.ToInt32(assistito.PADiastolicaPrimaMisurazione);
                                        cf.PADSpecified = true;
                                    }
                                    if (assistito.PASistolicaPrimaMisurazioneString != String.Empty)
                                    {
                                        cf.PAS = Convert.ToInt32(assistito.PAS);
                                        cf.PASSpecified = true;
                                    }
                                    cf.Fumo = assistito.Fumo;
                                    if (assistito.ColesteroloTotaleString != String.Empty)
                                    {
                                        cf.ColesteroloTotale = Convert.ToInt32(assistito.ColesteroloTotale);
                                        cf.ColesteroloTotaleSpecified = true;
                                    }
                                    if (assistito.ColesteroloHDLString != String.Empty)
                                    {
                                        cf.ColesteroloHDL = Convert.ToInt32(assistito.ColesteroloHDL);
                                        cf.ColesteroloHDLSpecified = true;
                                    }
                                    if (assistito.TrigliceridemiaString != String.Empty)
                                    {
                                        cf.Trigliceridemia = Convert.ToInt32(assistito.Trigliceridemia);
                                        cf.TrigliceridemiaSpecified = true;
                                    }
                                    if (assistito.ColesteroloLDLString != String.Empty)
                                    {
                                        // Unlike the total, HDL and triglyceride values, LDL
                                        // cholesterol is sent as a decimal and keeps its
                                        // fractional part.
                                        cf.ColesteroloLDL = Convert.ToDecimal(assistito.ColesteroloLDL);
                                        cf.ColesteroloLDLSpecified = true;
                                    }
                                    if (assistito.LivelloCLDLpreString != String.Empty)
                                    {
                                        cf.LivelloCLDLpre = Convert.ToInt32(assistito.LivelloCLDLpre);
                                        cf.LivelloCLDLpreSpecified = true;
                                    }
                                    if (assistito.TargetCLDLString != String.Empty)
                                    {
                                        cf.TargetCLDL = Convert.ToInt32(assistito.TargetCLDL);
                                        cf.TargetCLDLSpecified = true;
                                    }
                                    if (assistito.AltezzaString != String.Empty)
                                    {
                                        cf.Altezza = Convert.ToInt32(assistito.Altezza);
                                        cf.AltezzaSpecified = true;
                                    }
                                    cf.Sesso = assistito.Sesso;
                                    cf.DataVisita = assistito.DataVisita;
                                    cf.Report = assistito.Report;
                                    cf.Nome = assistito.Nome;
                                    cf.Cognome = assistito.Cognome;
                                    cf.CodiceFiscale = assistito.CodiceFiscale;
                                    cf.CodicePaziente = assistito.CodicePaziente;
                                    cf.Autore = assistito.Autore;
                                    cf.DannoOrgano = assistito.DannoOrgano;
                                    cf.IperlipidemiaIRC = assistito.IperlipidemiaIRC;
                                    cf.RicoveroOspedaliero = assistito.RicoveroOspedaliero;
                                    cf.TerapiaAntipertensiva = assistito.TerapiaAntipertensiva;
                                    cf.Fumatore = assistito.Fumatore;
                                    if (assistito.NumeroSigaretteDieString != String.Empty)
                                    {
                                        // Math.Round uses round-half-to-even by default, so 12.5
                                        // cigarettes a day becomes 12 and 13.5 becomes 14 before
                                        // the integer conversion.
                                        cf.NumeroSigaretteDie = Convert.ToInt32(Math.Round(assistito.NumeroSigaretteDie));
                                        cf.NumeroSigaretteDieSpecified = true;
                                    }
                                    if (assistito.AnniString != String.Empty)
                                    {
                                        cf.Anni = Convert.ToInt32(Math.Round(assistito.Anni));
                                        cf.AnniSpecified = true;
                                    }
                                    if (assistito.PackYearsString != String.Empty)
                                    {
                                        cf.PackYears = Convert.ToDecimal(assistito.PackYears);
                                        cf.PackYearsSpecified = true;
                                    }
                                    cf.ConsensoGestioneIntegrata = assistito.ConsensoInformato;
                                    cf.FarmacoConsigliato1 = assistito.FarmacoConsigliato1;
                                    cf.FarmacoConsigliato2 = assistito.FarmacoConsigliato2;
                                    cf.FarmacoConsigliato3 = assistito.FarmacoConsigliato3;
                                    cf.Note = assistito.Note;
                                    cf.EsameUrine = assistito.EsameUrine;
                                    cf.EOCardiovascolare = assistito.EOCardiovascolare;
                                    cf.EONeurologico = assistito.EONeurologico;
                                    if (assistito.ASTString != String.Empty)
                                    {
                                        cf.AST = Convert.ToDecimal(assistito.AST);
                                        cf.ASTSpecified = true;
                                    }
                                    if (assistito.ALTString != String.Empty)
                                    {
                                        cf.ALT = Convert.ToDecimal(assistito.ALT);
                                        cf.ALTSpecified = true;
                                    }
                                    if (assistito.GGTString != String.Empty)
                                    {
                                        cf.GGT = Convert.ToDecimal(assistito.GGT);
                                        cf.GGTSpecified = true;
                                    }
                                    cf.Emocromo = assistito.Emocromo;
                                    cf.ConsigliAlimentari = assistito.ConsigliAlimentari;
                                    cf.ComplianceTerapia = assistito.ComplianceTerapia;
                                    // DataArruolamento is held as text. Convert.ToDateTime parses
                                    // it with the current culture, so an unparseable value throws
                                    // here and the catch below aborts the whole send, not just
                                    // this record.
                                    if (assistito.DataArruolamento != string.Empty)
                                    {
                                        cf.DataArruolamento = Convert.ToDateTime(assistito.DataArruolamento);
                                        cf.DataArruolamentoSpecified = true;
                                    }
                                    // When Farmaci is null, cf.Farmaco is left unassigned.
                                    // Otherwise the array length equals the count of entries in
                                    // Farmaci.
                                    if (assistito.Farmaci != null)
                                    {
                                        cf.Farmaco = new QuadeMex.Farmaco[assistito.Farmaci.Count];
                                        int i = 0;
                                        // Farmaci is enumerated as plain objects, and only entries
                                        // of type Quick_Diabete_2.Farmaco are converted. The index
                                        // i advances only for those entries, so they fill the
                                        // array from the start in list order.
                                        foreach (object farmaco in assistito.Farmaci)
                                        {
                                            if (farmaco is Quick_Diabete_2.Farmaco)
                                            {
                                                QuadeMex.Farmaco f = new QuadeMex.Farmaco();
                                                f.data_prescrizione = ((Quick_Diabete_2.Farmaco)farmaco).DataPrescrizioneDateTime;
                                                // The prescription date, quantity and price flags
                                                // are set unconditionally, so these three elements
                                                // are always serialized for every converted drug,
                                                // even when their values are zero.
                                                f.data_prescrizioneSpecified = true;
                                                f.nome_prescrizione = ((Quick_Diabete_2.Farmaco)farmaco).NomePrescrizione;
                                                f.nome_principio_attivo = ((Quick_Diabete_2.Farmaco)farmaco).NomePrincipioAttivo;
                                                f.codice_atc_significativo = ((Quick_Diabete_2.Farmaco)farmaco).CodiceATCSignificativo;
                                                // FarmacoContinuativo is sent as its string form
                                                // rather than as a typed value.
                                                f.farmaco_continuativo = ((Quick_Diabete_2.Farmaco)farmaco).FarmacoContinuativo.ToString();
                                                f.tipo_concessione = ((Quick_Diabete_2.Farmaco)farmaco).TipoConcessione;
                                                f.quantita = Convert.ToDecimal(((Quick_Diabete_2.Farmaco)farmaco).Quantita);
                                                f.quantitaSpecified = true;
                                                f.prezzo = Convert.ToDecimal(((Quick_Diabete_2.Farmaco)farmaco).Prezzo);
                                                f.prezzoSpecified = true;
                                                cf.Farmaco[i] = f;
                                                i++;
                                            }
                                        }
                                    }
                                    // Records are stored by position, so body.Items keeps the same
                                    // newest-first order as the query.
                                    body.Items[intCounter] = cf;
                                    intCounter++;
                                }
                                // ServicePointManager is process-wide, so turning off the Expect
                                // 100-continue handshake here also applies to every later HTTP
                                // request made by this process. Request bodies are then sent
                                // without first waiting for an interim server reply.
                                ServicePointManager.Expect100Continue = false;
                                // The progress indicator is switched on before the call returns.
                                // If anything before or during the call start throws, the catch
                                // below switches it back off.
                                processingControl.IsContentProcessing = true;
                                // Returns immediately. The body must be complete at this point,
                                // because the outcome, including any server or transport error, is
                                // delivered to the completion handler attached above and not to
                                // the catch below.
                                quickService.inviaMessaggioAsync(h, body);
                            }
                            else
                            {
                                // Reached when no record is enrolled, or when none of the enrolled
                                // records belongs to the selected author.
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
            catch (Exception ex)
            {
                // Catches anything thrown before the asynchronous send starts, including failed
                // conversions, dialog errors and proxy setup. The inner exception's message is
                // preferred when one exists, since it is usually the more specific cause.
                if (ex.InnerException != null)
                {
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + ex.InnerException.Message + ")", "Attenzione");
                }
                else
                {
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + ex.Message + ")", "Attenzione");
                }
                // Emptying both fields means wsCredentials holds no username or password after a
                // failure.
                wsCredentials.wsUsername = String.Empty;
                wsCredentials.wsPassword = String.Empty;
                processingControl.IsContentProcessing = false;
            }
        }
    }
}
