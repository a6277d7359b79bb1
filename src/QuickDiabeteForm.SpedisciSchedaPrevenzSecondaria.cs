/*
 * Builds a secondary-prevention record for the current patient and sends it to a remote SOAP web
 * service when the send menu item is clicked. The click handler passes through a chain of gates:
 * field validation via CheckForErrors, the enrollment checkbox, the integrated-management consent
 * prompt, the Credentials dialog and CheckConnection. A failed gate ends the click, sometimes with
 * a message and sometimes silently. Once every gate passes, it reads the visit date, copies the
 * form's controls into a Header and a SchedaPrevenzSecondaria body, converts the drug list and
 * starts an asynchronous send whose outcome goes to client_inviaSchedaSingolaCompleted. Exceptions
 * raised while the message is being built are shown to the user, after which the stored
 * web-service credentials are cleared.
 */
using System;
using System.Net;
using System.Globalization;
using System.Windows;
using Quick_Diabete_2.QuadeMex_Singola;


namespace Quick_Diabete_2
{
    /// <summary>
    /// Interaction logic for QuickDiabeteForm.xaml
    /// </summary>
     public partial class QuickDiabeteForm : Window
    {
       /// <summary>
       /// Each gate is nested inside the one before it, so the order matters: validation,
       /// enrollment, consent, credentials, connectivity, visit date, then message building. All of
       /// these run inside one try block, so a parse error in any field drops straight to the catch
       /// at the end.
       /// </summary>
       private void menuItemSpedisciSchedaPrevenzSecondaria_Click(object sender, RoutedEventArgs e)
        {
            // Declared here because LeggiDataVisita fills it through its out parameter and it is
            // used twice: in the header dates and in the body's DataVisita.
            DateTime dataVisita;
            bool credenziali = false;
            MessageBoxResult dialogResult = MessageBoxResult.Yes;

            try
            {
                // A true result means at least one field is invalid, so nothing is sent and the
                // user is told to fix the fields marked in red.
                if (CheckForErrors())
                {
                    MessageBox.Show("Alcuni campi presentano degli errori di inserimento. " +
                                    "Si prega di correggere i valori nei campi colorati in rosso " +
                                    "prima di inviare i dati.",
                        "Errore",
                        MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    // Only the enrollment checkbox being explicitly checked lets the send go
                    // ahead; unchecked or indeterminate both lead to the enrollment message at the
                    // bottom.
                    if (checkBoxArruolatoELL.IsChecked == true)
                    {
                        // This is an exact, case-sensitive string comparison, so any other text,
                        // including an empty combo box, triggers the Yes/No warning.
                        if (comboBoxGestioneIntegrata.Text != "Concesso")
                        {
                           dialogResult = MessageBox.Show("Il Consenso per la Gestione Integrata non è stato acquisito."+
                                                                                          " Stai potenzialmente inviando dei"+
                                                                                          " dati senza il consenso informato del paziente." +
                                                                                          " Sei sicuro di voler continuare?",
                                                   "Attenzione",
                                                   MessageBoxButton.YesNo,
                                                   MessageBoxImage.Exclamation);
                                                     
                        }
                        else
                        {
                            dialogResult = MessageBoxResult.Yes;
                        }

                        // Answering No at the consent warning ends the click silently, with no
                        // further message.
                        if (dialogResult == MessageBoxResult.Yes)
                        {
                            Credentials credentials = new Credentials();
                            // ShowDialog blocks until the credentials window closes; that window
                            // is expected to leave the username and password in wsCredentials,
                            // which are read below.
                            credentials.ShowDialog();

                            // DialogResult is a nullable bool, so only an explicit true counts as
                            // confirmed; false or null skip the send without any message.
                            if (credentials.DialogResult == true)
                            {
                                credenziali = true;
                            }
                            else
                            {
                                credenziali = false;
                            }

                            if (credenziali)
                            {
                                if (CheckConnection())
                                {
                                    QuickSingola quickService = new QuickSingola();

                                    quickService.Url = "https://ws.service.example/quick/services/Quick?wsdl";
                                    NetworkCredential myNetworkCredential = new NetworkCredential(
                                        wsCredentials.wsUsername,
                                        wsCredentials.wsPassword);

                                    // The Uri is built from the same endpoint string so that the
                                    // credential is requested for exactly the address being
                                    // called.
                                    Uri uri = new Uri(quickService.Url);

                                    // The Basic scheme is requested for that Uri;
                                    // NetworkCredential returns itself here, carrying the username
                                    // and password typed in the dialog.
                                    quickService.Credentials = myNetworkCredential.GetCredential(uri, "Basic");
                                    // With PreAuthenticate, the proxy sends the Basic
                                    // authorization header up front rather than only after the
                                    // server challenges the first request.
                                    quickService.PreAuthenticate = true;

                                    // The completion handler is attached to this fresh proxy
                                    // before the async call starts, so the result of the send is
                                    // delivered to it.
                                    quickService.inviaSchedaSingolaCompleted += new inviaSchedaSingolaCompletedEventHandler(client_inviaSchedaSingolaCompleted);

                                    // Header
                                    Header header = new Header();
                                    // The message type string tells the receiver which kind of
                                    // body follows in the message.
                                    header.tipoMessaggioQuick = "SchedaPrevenzSecondaria";
                                    // A missing or unreadable visit date stops the send.
                                    if (!LeggiDataVisita(out dataVisita)) return;
                                    // A single visit is reported, so the start and end of the
                                    // period are the same date.
                                    header.dataInizio = dataVisita;
                                    header.dataFine = dataVisita;
                                    header.versione = "1.0";

                                    // Body
                                    SchedaPrevenzSecondaria schedaPS = new SchedaPrevenzSecondaria();

                                    schedaPS.versione = "1.0";
                                    schedaPS.DiagnosiStadiazione = textBlockDiagnosiTitolo.Text;
                                    // IsChecked.Value throws InvalidOperationException when a
                                    // checkbox is indeterminate; that exception lands in the catch
                                    // block below.
                                    schedaPS.Sintomi = checkBoxSintomi.IsChecked.Value;                                   
                                    schedaPS.Glicosuria = checkBoxGlicosuria.IsChecked.Value;

                                    // Each optional numeric field follows the same pattern: an
                                    // empty box leaves both the value and its Specified flag
                                    // unset, so the XML serializer omits the element instead of
                                    // sending 0.
                                    if (textBoxGlicemiaFPG.Text != string.Empty)
                                    {
                                        // Convert.ToDecimal parses with the current culture, so on
                                        // an Italian system "5,6" reads as 5.6; text that cannot
                                        // be parsed throws FormatException, which is caught below.
                                        schedaPS.GlicemiaFPG = Convert.ToDecimal(textBoxGlicemiaFPG.Text);
                                        schedaPS.GlicemiaFPGSpecified = true;
                                    }

                                    if (textBoxGlicemiapstcarico.Text != string.Empty)
                                    {
                                        schedaPS.Glicemiapstcarico = Convert.ToDecimal(textBoxGlicemiapstcarico.Text);
                                        schedaPS.GlicemiapstcaricoSpecified = true;
                                    }

                                    schedaPS.Diabete1aDiagnosi = checkBoxDiabete1aDiagnosi.IsChecked.Value;
                                  
                                    if (textBoxGlicemiaRandom.Text != string.Empty)
                                    {
                                        schedaPS.GlicemiaRandom = Convert.ToDecimal(textBoxGlicemiaRandom.Text);
                                        schedaPS.GlicemiaRandomSpecified = true;
                                    }

                                    schedaPS.TerapiaInCorso = comboBoxTerapiaInCorso.Text;                                   

                                    if (textBoxCirconferenzaAddome.Text != string.Empty)
                                    {
                                        schedaPS.CirconferenzaAddome = Convert.ToDecimal(textBoxCirconferenzaAddome.Text);
                                        schedaPS.CirconferenzaAddomeSpecified = true;
                                    }                                    

                                    // BMI is read from a display TextBlock rather than an input
                                    // box, but it is parsed and flagged in the same way.
                                    if (textBlockBMI.Text != string.Empty)
                                    {
                                        schedaPS.BMI = Convert.ToDecimal(textBlockBMI.Text);
                                        schedaPS.BMISpecified = true;
                                    }

                                    if (textBoxEmoglobinaGlicataHbA1c.Text != string.Empty)
                                    {
                                        schedaPS.EmoglobinaGlicataHbA1c = Convert.ToDecimal(textBoxEmoglobinaGlicataHbA1c.Text);
                                        schedaPS.EmoglobinaGlicataHbA1cSpecified = true;
                                    }

                                    schedaPS.MCVIschemia = checkBoxMCVIschemia.IsChecked.Value;
                                    schedaPS.AutomonitoraggioDiabete = comboBoxAutomonitoraggioDiabete.Text;
                                    schedaPS.DisassuefazioneFumo = comboBoxDisassuefazioneFumo.Text;
                                    schedaPS.PromozioneAttivitaFisica = comboBoxPromozioneAttivitaFisica.Text;
                                    schedaPS.CorrettaAssunzioneAlcool = comboBoxCorrettaAssunzioneAlcool.Text;

                                    if (textBoxPAS.Text != string.Empty)
                                    {
                                        // Convert.ToInt32 on a string accepts only whole numbers,
                                        // so "120.5" throws FormatException and the whole send is
                                        // abandoned through the catch.
                                        schedaPS.PAS = Convert.ToInt32(textBoxPAS.Text);
                                        schedaPS.PASSpecified = true;
                                    }

                                    if (textBoxPAD.Text != string.Empty)
                                    {
                                        schedaPS.PAD = Convert.ToInt32(textBoxPAD.Text);
                                        schedaPS.PADSpecified = true;
                                    }

                                    schedaPS.Fumo = checkBoxFumo.IsChecked.Value;

                                    if (textBoxColesteroloTotale.Text != string.Empty)
                                    {
                                        // The value is parsed as a decimal first so fractional
                                        // input is accepted, and Convert.ToInt32 on a decimal
                                        // rounds half to even: "199.5" becomes 200 and "198.5"
                                        // becomes 198.
                                        schedaPS.ColesteroloTotale = Convert.ToInt32(Convert.ToDecimal(textBoxColesteroloTotale.Text));
                                        schedaPS.ColesteroloTotaleSpecified = true;
                                    }

                                    if (textBoxColesteroloHDL.Text != string.Empty)
                                    {
                                        schedaPS.ColesteroloHDL = Convert.ToInt32(Convert.ToDecimal(textBoxColesteroloHDL.Text));
                                        schedaPS.ColesteroloHDLSpecified = true;
                                    }

                                    if (textBoxTrigliceridemia.Text != string.Empty)
                                    {
                                        schedaPS.Trigliceridemia = Convert.ToInt32(Convert.ToDecimal(textBoxTrigliceridemia.Text));
                                        schedaPS.TrigliceridemiaSpecified = true;
                                    }

                                    if (textBlockColesteroloLDL.Text != string.Empty)
                                    {
                                        schedaPS.ColesteroloLDL = Convert.ToDecimal(textBlockColesteroloLDL.Text);
                                        schedaPS.ColesteroloLDLSpecified = true;
                                    }

                                    if (textBoxUricemia.Text != string.Empty)
                                    {
                                        schedaPS.Uricemia = Convert.ToDecimal(textBoxUricemia.Text);
                                        schedaPS.UricemiaSpecified = true;
                                    }
                                    
                                    schedaPS.TerapiaIpocolesterolemizzante = checkBoxTerapiaIpocolesterolemizzante.IsChecked.Value;
                                    schedaPS.LivelloRCV = textBlockLivelloRCV.Text;

                                    if (textBoxLivelloCLDLpre.Text != string.Empty)
                                    {
                                        schedaPS.LivelloCLDLpre = Convert.ToInt32(Convert.ToDecimal(textBoxLivelloCLDLpre.Text));
                                        schedaPS.LivelloCLDLpreSpecified = true;
                                    }

                                    if (textBlockTargetCLDL.Text != string.Empty)
                                    {
                                        // Unlike the other cholesterol values, the target is
                                        // parsed directly as an integer, so the displayed text
                                        // must be a whole number.
                                        schedaPS.TargetCLDL = Convert.ToInt32(textBlockTargetCLDL.Text);
                                        schedaPS.TargetCLDLSpecified = true;
                                    }

                                    schedaPS.RidCLDLRaggTarget = textBlockRidCLDLRaggTarget.Text;

                                    if (textBoxCreatininemia.Text != string.Empty)
                                    {
                                        schedaPS.Creatininemia = Convert.ToDecimal(textBoxCreatininemia.Text);
                                        schedaPS.CreatininemiaSpecified = true;
                                    }

                                    if (textBlockCreatininaClearanceCockroft.Text != string.Empty)
                                    {
                                        schedaPS.CreatininaClearanceCockroft = Convert.ToDecimal(textBlockCreatininaClearanceCockroft.Text);
                                        schedaPS.CreatininaClearanceCockroftSpecified = true;
                                    }

                                    if (textBoxMicroalbuminuria.Text != string.Empty)
                                    {
                                        schedaPS.Microalbuminuria = Convert.ToDecimal(textBoxMicroalbuminuria.Text);
                                        schedaPS.MicroalbuminuriaSpecified = true;
                                    }

                                    schedaPS.RetinopatiaDiabetica = comboBoxRetinopatiaDiabetica.Text;
                                    schedaPS.PlaccheEcodoppler = comboBoxPlaccheEcodoppler.Text;

                                    if (textBoxWinsor.Text != string.Empty)
                                    {
                                        schedaPS.Winsor = Convert.ToDecimal(textBoxWinsor.Text);
                                        schedaPS.WinsorSpecified = true;
                                    }

                                    schedaPS.NeuropatiaDiabetica = comboBoxNeuropatiaDiabetica.Text;
                                    schedaPS.Ecocardiografia = comboBoxEcocardiografia.Text;
                                    schedaPS.ECG = comboBoxECG.Text;
                                    schedaPS.PiedeDiabetico = comboBoxPiedeDiabetico.Text;

                                    if (textBoxPeso.Text != string.Empty)
                                    {
                                        schedaPS.Peso = Convert.ToDecimal(textBoxPeso.Text);
                                        schedaPS.PesoSpecified = true;
                                    }

                                    if (textBoxEta.Text != string.Empty)
                                    {
                                        schedaPS.Eta = Convert.ToInt32(textBoxEta.Text);
                                        schedaPS.EtaSpecified = true;
                                    }

                                    schedaPS.Sesso = comboBoxSesso.Text;

                                    schedaPS.TerapiaAntipertensiva = checkBoxTerapiaAntipertensiva.IsChecked.Value;

                                    if (textBoxAltezza.Text != string.Empty)
                                    {
                                        // Math.Round on a decimal also rounds half to even by
                                        // default: 172.5 becomes 172 and 173.5 becomes 174.
                                        schedaPS.Altezza = Convert.ToInt32(Math.Round(Convert.ToDecimal(textBoxAltezza.Text)));
                                        schedaPS.AltezzaSpecified = true;
                                    }

                                    schedaPS.DataVisita = dataVisita;
                                    schedaPS.Report = CreaReport();
                                    schedaPS.Nome = textBoxNome.Text;
                                    schedaPS.Cognome = textBoxCognome.Text;
                                    schedaPS.CodiceFiscale = textBoxCodiceFiscale.Text;
                                    schedaPS.CodicePaziente = textBoxCodicePaziente.Text;
                                    schedaPS.Autore = textBoxAutore.Text;

                                    schedaPS.DannoOrgano = checkBoxDannoOrgano.IsChecked.Value;
                                    schedaPS.IperlipidemiaIRC = checkBoxIperlipidemiaIRC.IsChecked.Value;
                                    schedaPS.RicoveroOspedaliero = checkBoxRicoveroOspedaliero.IsChecked.Value;

                                    schedaPS.Fumatore = comboBoxFumo.Text;

                                    if (textBoxNumeroSigaretteDie.Text != string.Empty)
                                    {
                                        // The cigarettes-per-day count and the years value below
                                        // use the same round-then-convert step as the height.
                                        schedaPS.NumeroSigaretteDie = Convert.ToInt32(Math.Round(Convert.ToDecimal(textBoxNumeroSigaretteDie.Text)));
                                        schedaPS.NumeroSigaretteDieSpecified = true;
                                    }

                                    if (textBoxAnni.Text != string.Empty)
                                    {
                                        schedaPS.Anni = Convert.ToInt32(Math.Round(Convert.ToDecimal(textBoxAnni.Text)));
                                        schedaPS.AnniSpecified = true;
                                    }

                                    if (textBoxPackYears.Text != string.Empty)
                                    {
                                        schedaPS.PackYears = Convert.ToDecimal(textBoxPackYears.Text);
                                        schedaPS.PackYearsSpecified = true;
                                    }

                                    schedaPS.ConsensoGestioneIntegrata = comboBoxGestioneIntegrata.Text;                                   
                                    schedaPS.FarmacoConsigliato1 = comboBoxPrimoFarmacoConsigliato.Text;
                                    schedaPS.FarmacoConsigliato2 = comboBoxSecondoFarmacoConsigliato.Text;
                                    schedaPS.FarmacoConsigliato3 = comboBoxTerzoFarmacoConsigliato.Text;
                                    schedaPS.Tipoprescrizione = comboBoxTipoPrescrizioneFarmaco.Text;
                                    schedaPS.MotivazionePrescrittiva = comboBoxMotPrescrittivaFarmaco.Text;
                                    schedaPS.Note = textBoxNote.Text;
                               

                               
                                    schedaPS.EsameUrine = comboBoxEsameUrine.Text;
                                    schedaPS.EOCardiovascolare = comboBoxEOCardiovascolare.Text;
                                    schedaPS.EONeurologico = comboBoxEONeurologico.Text;

                                    if (textBoxAST.Text != string.Empty)
                                    {
                                        schedaPS.AST = Convert.ToDecimal(textBoxAST.Text);
                                        schedaPS.ASTSpecified = true;
                                    }

                                    if (textBoxALT.Text != string.Empty)
                                    {
                                        schedaPS.ALT = Convert.ToDecimal(textBoxALT.Text);
                                        schedaPS.ALTSpecified = true;
                                    }

                                    if (textBoxGGT.Text != string.Empty)
                                    {
                                        schedaPS.GGT = Convert.ToDecimal(textBoxGGT.Text);
                                        schedaPS.GGTSpecified = true;
                                    }

                                    schedaPS.Emocromo = comboBoxEmocromo.Text;
                                    schedaPS.ConsigliAlimentari = comboBoxConsigliAlimentari.Text;
                                    schedaPS.ComplianceTerapia = comboBoxComplianceTerapia.Text;

                                    if (textBoxDataArruolamento.Text != string.Empty)
                                    {
                                        // Convert.ToDateTime uses the current culture, so the date
                                        // text is read in the day/month order of the machine's
                                        // settings.
                                        schedaPS.DataArruolamento = Convert.ToDateTime(textBoxDataArruolamento.Text);
                                        schedaPS.DataArruolamentoSpecified = true;
                                    }

                                    // The array is sized from the list's item count before the
                                    // loop fills it.
                                    schedaPS.Farmaco = new Quick_Diabete_2.QuadeMex_Singola.Farmaco[listFarmaci.Items.Count];

                                    // i advances only when an item is converted, so converted
                                    // drugs occupy consecutive slots starting at 0.
                                    int i = 0;
                                    foreach (var item in listFarmaci.Items)
                                    {                                        
                                        // Two types share the name Farmaco: the bare name is the
                                        // form's list item type, and the fully qualified
                                        // QuadeMex_Singola.Farmaco is the web-service type being
                                        // filled.
                                        if (item is Farmaco)
                                        {
                                            Quick_Diabete_2.QuadeMex_Singola.Farmaco f = new Quick_Diabete_2.QuadeMex_Singola.Farmaco();
                                            f.data_prescrizione = ((Farmaco)item).DataPrescrizioneDateTime;
                                            f.data_prescrizioneSpecified = true;
                                            f.nome_prescrizione = ((Farmaco)item).NomePrescrizione;
                                            f.nome_principio_attivo = ((Farmaco)item).NomePrincipioAttivo;
                                            f.codice_atc_significativo = ((Farmaco)item).CodiceATCSignificativo;
                                            f.farmaco_continuativo = ((Farmaco)item).FarmacoContinuativo.ToString();
                                            f.tipo_concessione = ((Farmaco)item).TipoConcessione;
                                            // Quantita is parsed with the current culture, unlike
                                            // the price below, which is normalized to the
                                            // invariant culture first.
                                            f.quantita = Convert.ToDecimal(((Farmaco)item).Quantita);
                                            f.quantitaSpecified = true;
                                            // The price string has its commas turned into dots
                                            // before Convert.ToDecimal parses it with the invariant
                                            // culture, so "12,50" and "12.50" are both read as 12.5
                                            // on any machine.
                                            f.prezzo = Convert.ToDecimal(((Farmaco)item).Prezzo.Replace(",", "."), CultureInfo.InvariantCulture);
                                            f.prezzoSpecified = true;
                                            schedaPS.Farmaco[i] = f;

                                            i++;
                                        }
                                    }

                                    MessaggioSchedaSingolaBody msg = new MessaggioSchedaSingolaBody();
                                    msg.Item = new object[1];
                                    msg.Item = schedaPS;

                                    // This is a process-wide ServicePointManager setting: POST
                                    // bodies are sent at once instead of first waiting for a
                                    // 100-Continue reply from the server.
                                    ServicePointManager.Expect100Continue = false;

                                    // The busy indicator is switched on just before the call; the
                                    // catch block switches it off again if starting the send
                                    // throws.
                                    processingControl.IsContentProcessing = true;

                                    // The call returns at once; the server's reply arrives later
                                    // through the completion handler registered above.
                                    quickService.inviaSchedaSingolaAsync(header, msg);
                                }
                                else
                                {
                                    // Shown when CheckConnection reports no connectivity; the
                                    // credentials already entered stay in wsCredentials.
                                    MessageBox.Show("Impossibile accedere ad internet. Controllare le impostazioni internet e riprovare.", "Errore");
                                }
                             }
                        }
                    }
                    else
                    {
                        // Shown when the enrollment checkbox is not checked; none of the later
                        // gates are reached.
                        MessageBox.Show("Il paziente non risulta arruolato per lo studio E.L.L. Si prega di spuntare la voce 'Arruolato E.L.L.' nella finestra Quick Light Ensuring Longer Life.",
                            "Attenzione",
                             MessageBoxButton.OK,
                             MessageBoxImage.Asterisk);
                    }
                }
            }
            catch (Exception fe)
            {
                // When an exception wraps another one, the inner exception's message is shown;
                // otherwise the exception's own message is used.
                if (fe.InnerException != null)
                {
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + fe.InnerException.Message + ")",
                                     "Attenzione");
                }
                else
                {
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + fe.Message + ")",
                     "Attenzione");
                }

                // The username and password in wsCredentials are wiped after any exception,
                // including a plain parse error in a form field.
                wsCredentials.wsUsername = string.Empty;
                wsCredentials.wsPassword = string.Empty;

                // This clears the busy indicator in case the failure came after it was switched
                // on, when starting the send itself threw.
                processingControl.IsContentProcessing = false;
            }
        }
    }
}
