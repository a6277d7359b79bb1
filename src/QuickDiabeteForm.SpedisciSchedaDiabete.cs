/*
 * Builds a diabetes card from the form's fields and posts it to a SOAP web service; one handler
 * targets the production endpoint and one the test endpoint. Each handler passes the same gates in
 * order: field validation, a consent prompt, the Credentials dialog and a connection check. It
 * then sets Basic credentials on the proxy, reads the visit date through LeggiDataVisita, copies
 * the controls onto the proxy's SchedaDiabete and starts an asynchronous call whose result arrives
 * through a Completed handler. Any exception clears the shared wsCredentials username and password
 * and turns off the busy indicator.
 */
using Quick_Diabete_2.QuadeMex_Singola;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Net;
using System.Globalization;
using ZedGraph;
using System.Data.SQLite;

namespace Quick_Diabete_2 {
    /// <summary>
    /// Interaction logic for QuickDiabete.xaml
    /// </summary>
    public partial class QuickDiabeteForm : Window {
        #region Invio di una scheda singola

        /// <summary>
        /// Reads the visit date for a card send. An empty picker gives an empty string from
        /// ToString, so it fails TryParse like any value that does not round-trip: the user is
        /// told and false is returned, and the caller sends nothing.
        /// </summary>
        private bool LeggiDataVisita(out DateTime dataVisita)
        {
            if (DateTime.TryParse(datePickerDataVisita.Value.ToString(), out dataVisita)) return true;
            MessageBox.Show("La data della visita non è valida. Si prega di inserire la data della visita prima di inviare i dati.", "Errore", MessageBoxButton.OK, MessageBoxImage.Hand);
            return false;
        }

        /// <summary>
        /// Sends the card to the production endpoint. The four gates are nested, so a failure at
        /// any of them ends the handler after at most a message box, and nothing is sent. Every
        /// parse and conversion below runs inside the try, so one badly formatted field aborts the
        /// whole send through the catch. No partial card is posted.
        /// </summary>
        private void menuItemSpedisciSchedaDiabete_Click(object sender, RoutedEventArgs e) {
            DateTime tmpDate;
            // Nullable because Window.DialogResult is bool?. Only an explicit true from the
            // Credentials dialog counts as a login.
            Boolean? dialogresult = false;
            bool tmpbool = false;

            // Starts at Yes so that, when consent is already granted, the send goes ahead without
            // asking.
            MessageBoxResult tmpmbr = MessageBoxResult.Yes;

            try {
                // CheckForErrors returns true when some field is invalid, as its message about red
                // fields shows. In that case the user is warned and nothing else happens.
                if (CheckForErrors()) {
                    MessageBox.Show("Alcuni campi presentano degli errori di inserimento. Si prega di correggere i valori nei campi colorati in rosso prima di inviare i dati.", "Errore", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else {
                    // An exact, case-sensitive text match. Any other value, including an empty
                    // combo, brings up the Yes/No warning, and answering No ends the handler with
                    // no further message.
                    if (comboBoxGestioneIntegrata.Text != "Concesso") {
                        tmpmbr = MessageBox.Show("Il Consenso per la Gestione Integrata non è stato acquisito. Stai potenzialmente inviando dei dati senza il consenso informato del paziente. Sei sicuro di voler continuare?", "Attenzione", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                    }
                    else {
                        tmpmbr = MessageBoxResult.Yes;
                    }

                    if (tmpmbr == MessageBoxResult.Yes) {
                        Credentials tmpCredential = new Credentials();
                        // ShowDialog blocks until the login window closes. DialogResult is read
                        // only afterwards, so a window closed without confirming gives false or
                        // null and stops the send.
                        tmpCredential.ShowDialog();

                        dialogresult = tmpCredential.DialogResult;
                        if (dialogresult == true) {
                            tmpbool = true;
                        }
                        else {
                            tmpbool = false;
                        }

                        if (tmpbool) {
                            // The proxy, credentials and card are built only after the connection
                            // check passes. Otherwise the user gets a plain connection error.
                            if (CheckConnection()) {
                                ////////////////////////INIZIO chiamata WS

                                QuadeMex_Singola.QuickSingola tmpServiceMethodCall = new QuadeMex_Singola.QuickSingola();
                                tmpServiceMethodCall.Url = "https://quick.example/quick/services/Quick?wsdl";

                                // wsCredentials supplies the username and password used for this
                                // request. The same two fields are blanked in the catch below
                                // after any failure.
                                NetworkCredential myCredential = new NetworkCredential(wsCredentials.wsUsername, wsCredentials.wsPassword);
                                Uri uri = new Uri(tmpServiceMethodCall.Url);
                                // Ties the credential to the Basic scheme for this endpoint's URI.
                                // It is then handed to the proxy as its Credentials.
                                ICredentials credentials = myCredential.GetCredential(uri, "Basic");

                                tmpServiceMethodCall.Credentials = credentials;

                                // Lets the proxy send the Authorization header with its requests
                                // instead of waiting for each challenge, once the URI has
                                // authenticated.
                                tmpServiceMethodCall.PreAuthenticate = true;

                                // Subscribed before the call starts, so the completion event of
                                // inviaSchedaSingolaAsync below has a listener. The proxy is a
                                // fresh instance on each click, so handlers do not pile up on one
                                // object.
                                tmpServiceMethodCall.inviaSchedaSingolaCompleted += new QuadeMex_Singola.inviaSchedaSingolaCompletedEventHandler(client_inviaSchedaSingolaCompleted);

                                Header tmpHeader = new Header();
                                // The message type and version set on the header describe the
                                // payload. The visit date fills both ends of the header's date
                                // range, giving a range of a single day.
                                tmpHeader.tipoMessaggioQuick = "SchedaDiabete";

                                // A missing or unreadable visit date stops the send.
                                if (!LeggiDataVisita(out tmpDate)) return;
                                // tmpDate is valid here only because LeggiDataVisita returned
                                // true. It also becomes DataVisita on the card further down, so
                                // the header and the body carry the same date.
                                tmpHeader.dataInizio = tmpDate;
                                tmpHeader.dataFine = tmpDate;
                                tmpHeader.versione = "1.0";

                                SchedaDiabete tmpSchedaDiabete = new SchedaDiabete();
                                tmpSchedaDiabete.versione = "1.0";

                                tmpSchedaDiabete.DiagnosiStadiazione = textBlockDiagnosiTitolo.Text;
                                // IsChecked is bool? on a WPF CheckBox. Value throws
                                // InvalidOperationException when a box is indeterminate, and that
                                // exception lands in the catch.
                                tmpSchedaDiabete.Sintomi = checkBoxSintomi.IsChecked.Value;//booleano
                                tmpSchedaDiabete.Glicosuria = checkBoxGlicosuria.IsChecked.Value;//booleano


                                tmpSchedaDiabete.Diabete1aDiagnosi = checkBoxDiabete1aDiagnosi.IsChecked.Value;//booleano
                                tmpSchedaDiabete.TerapiaInCorso = comboBoxTerapiaInCorso.Text;
                                tmpSchedaDiabete.Tipoprescrizione = comboBoxTipoPrescrizioneFarmaco.Text;
                                tmpSchedaDiabete.MotivazionePrescrittiva = comboBoxMotPrescrittivaFarmaco.Text;

                                tmpSchedaDiabete.MCVIschemia = checkBoxMCVIschemia.IsChecked.Value;//booleano
                                tmpSchedaDiabete.AutomonitoraggioDiabete = comboBoxAutomonitoraggioDiabete.Text;

                                tmpSchedaDiabete.DisassuefazioneFumo = comboBoxDisassuefazioneFumo.Text;
                                tmpSchedaDiabete.PromozioneAttivitaFisica = comboBoxPromozioneAttivitaFisica.Text;
                                tmpSchedaDiabete.CorrettaAssunzioneAlcool = comboBoxCorrettaAssunzioneAlcool.Text;

                                tmpSchedaDiabete.TerapiaIpocolesterolemizzante = checkBoxTerapiaIpocolesterolemizzante.IsChecked.Value;//booleano
                                tmpSchedaDiabete.LivelloRCV = textBlockLivelloRCV.Text;
                                tmpSchedaDiabete.RidCLDLRaggTarget = textBlockRidCLDLRaggTarget.Text;

                                tmpSchedaDiabete.RetinopatiaDiabetica = comboBoxRetinopatiaDiabetica.Text;
                                tmpSchedaDiabete.PlaccheEcodoppler = comboBoxPlaccheEcodoppler.Text;
                                tmpSchedaDiabete.NeuropatiaDiabetica = comboBoxNeuropatiaDiabetica.Text;
                                tmpSchedaDiabete.Ecocardiografia = comboBoxEcocardiografia.Text;
                                tmpSchedaDiabete.ECG = comboBoxECG.Text;
                                tmpSchedaDiabete.PiedeDiabetico = comboBoxPiedeDiabetico.Text;


                                // Sets the same two values as the assignments above, from the same
                                // combos.
                                tmpSchedaDiabete.Tipoprescrizione = comboBoxTipoPrescrizioneFarmaco.Text;
                                tmpSchedaDiabete.MotivazionePrescrittiva = comboBoxMotPrescrittivaFarmaco.Text;
                                tmpSchedaDiabete.FarmacoConsigliato1 = comboBoxPrimoFarmacoConsigliato.Text;
                                tmpSchedaDiabete.FarmacoConsigliato2 = comboBoxSecondoFarmacoConsigliato.Text;
                                tmpSchedaDiabete.FarmacoConsigliato3 = comboBoxTerzoFarmacoConsigliato.Text;
                                tmpSchedaDiabete.Note = textBoxNote.Text;

                                // The array has one slot per list item. i counts only Farmaco
                                // items, so if the list held anything else, the trailing slots
                                // would stay null.
                                tmpSchedaDiabete.Farmaco = new QuadeMex_Singola.Farmaco[listFarmaci.Items.Count];

                                int i = 0;
                                // Each Farmaco in the list becomes one proxy Farmaco, filled field
                                // by field, because the form's type and the proxy's type are
                                // distinct.
                                foreach (Object o in listFarmaci.Items) {
                                    if (o is Farmaco) {
                                        QuadeMex_Singola.Farmaco singoloFarmaco = new QuadeMex_Singola.Farmaco();

                                        // The date, quantity and price Specified flags are always
                                        // set to true, so these three values go out for every
                                        // drug, unlike the optional card fields below.
                                        singoloFarmaco.data_prescrizione = ((Farmaco)o).DataPrescrizioneDateTime;
                                        singoloFarmaco.data_prescrizioneSpecified = true;
                                        singoloFarmaco.nome_prescrizione = ((Farmaco)o).NomePrescrizione;
                                        singoloFarmaco.nome_principio_attivo = ((Farmaco)o).NomePrincipioAttivo;
                                        singoloFarmaco.codice_atc_significativo = ((Farmaco)o).CodiceATCSignificativo;
                                        singoloFarmaco.farmaco_continuativo = ((Farmaco)o).FarmacoContinuativo.ToString();
                                        singoloFarmaco.tipo_concessione = ((Farmaco)o).TipoConcessione;

                                        // Converted with the machine's current culture, unlike the
                                        // price on the next lines, which uses the invariant
                                        // culture.
                                        singoloFarmaco.quantita = Convert.ToDecimal(((Farmaco)o).Quantita);
                                        singoloFarmaco.quantitaSpecified = true;

                                        // Prezzo is held as text; every comma is swapped for a dot
                                        // before Convert.ToDecimal, which parses with the invariant
                                        // culture. On any machine, "12,50" and "12.50" both parse
                                        // as 12.50.
                                        // If the text contains a thousands separator, it also
                                        // becomes a dot.
                                        singoloFarmaco.prezzo = Convert.ToDecimal(((Farmaco)o).Prezzo.Replace(",", "."), CultureInfo.InvariantCulture);
                                        singoloFarmaco.prezzoSpecified = true;

                                        tmpSchedaDiabete.Farmaco[i] = singoloFarmaco;

                                        i++;
                                    }
                                }

                                // One pattern repeats for each optional measurement: empty text
                                // leaves the value unset and its Specified flag false, so the
                                // serializer leaves out that element. Non-empty text is converted
                                // with the current culture, so on an Italian machine "5,4" reads
                                // as 5.4. Text that does not parse throws FormatException and
                                // aborts the send.
                                if (textBoxGlicemiaFPG.Text != String.Empty) {
                                    tmpSchedaDiabete.GlicemiaFPG = Convert.ToDecimal(textBoxGlicemiaFPG.Text);
                                    tmpSchedaDiabete.GlicemiaFPGSpecified = true;
                                }
                                if (textBoxGlicemiapstcarico.Text != String.Empty) {
                                    tmpSchedaDiabete.Glicemiapstcarico = Convert.ToDecimal(textBoxGlicemiapstcarico.Text);
                                    tmpSchedaDiabete.GlicemiapstcaricoSpecified = true;
                                }
                                if (textBoxGlicemiaRandom.Text != String.Empty) {
                                    tmpSchedaDiabete.GlicemiaRandom = Convert.ToDecimal(textBoxGlicemiaRandom.Text);
                                    tmpSchedaDiabete.GlicemiaRandomSpecified = true;
                                }
                                if (textBoxCirconferenzaAddome.Text != String.Empty) {
                                    tmpSchedaDiabete.CirconferenzaAddome = Convert.ToDecimal(textBoxCirconferenzaAddome.Text);
                                    tmpSchedaDiabete.CirconferenzaAddomeSpecified = true;
                                }
                                // BMI, clearance, LDL and target LDL are read from TextBlocks
                                // rather than TextBoxes. They go through the same empty-check and
                                // culture-bound conversion.
                                if (textBlockBMI.Text != String.Empty) {
                                    tmpSchedaDiabete.BMI = Convert.ToDecimal(textBlockBMI.Text);
                                    tmpSchedaDiabete.BMISpecified = true;
                                }
                                if (textBoxEmoglobinaGlicataHbA1c.Text != String.Empty) {
                                    tmpSchedaDiabete.EmoglobinaGlicataHbA1c = Convert.ToDecimal(textBoxEmoglobinaGlicataHbA1c.Text);
                                    tmpSchedaDiabete.EmoglobinaGlicataHbA1cSpecified = true;
                                }
                                if (textBoxUricemia.Text != String.Empty) {
                                    tmpSchedaDiabete.Uricemia = Convert.ToDecimal(textBoxUricemia.Text);
                                    tmpSchedaDiabete.UricemiaSpecified = true;
                                }
                                if (textBoxCreatininemia.Text != String.Empty) {
                                    tmpSchedaDiabete.Creatininemia = Convert.ToDecimal(textBoxCreatininemia.Text);
                                    tmpSchedaDiabete.CreatininemiaSpecified = true;
                                }
                                if (textBlockCreatininaClearanceCockroft.Text != String.Empty) {
                                    tmpSchedaDiabete.CreatininaClearanceCockroft = Convert.ToDecimal(textBlockCreatininaClearanceCockroft.Text);
                                    tmpSchedaDiabete.CreatininaClearanceCockroftSpecified = true;
                                }
                                if (textBoxMicroalbuminuria.Text != String.Empty) {
                                    tmpSchedaDiabete.Microalbuminuria = Convert.ToDecimal(textBoxMicroalbuminuria.Text);
                                    tmpSchedaDiabete.MicroalbuminuriaSpecified = true;
                                }
                                if (textBoxWinsor.Text != String.Empty) {
                                    tmpSchedaDiabete.Winsor = Convert.ToDecimal(textBoxWinsor.Text);
                                    tmpSchedaDiabete.WinsorSpecified = true;
                                }
                                if (textBoxPeso.Text != String.Empty) {
                                    tmpSchedaDiabete.Peso = Convert.ToDecimal(textBoxPeso.Text);
                                    tmpSchedaDiabete.PesoSpecified = true;
                                }
                                if (textBoxEta.Text != String.Empty) {
                                    // Convert.ToInt32 on a string accepts only whole numbers. "45"
                                    // works, while "45,0" or "45.5" throws FormatException, which
                                    // ends in the catch. PAS and PAD follow the same rule.
                                    tmpSchedaDiabete.Eta = Convert.ToInt32(textBoxEta.Text);
                                    tmpSchedaDiabete.EtaSpecified = true;
                                }
                                // Sesso and Fumo are always set, with no empty check. Sesso is
                                // sent even when the combo is blank.
                                tmpSchedaDiabete.Sesso = comboBoxSesso.Text;
                                if (textBoxPAS.Text != String.Empty) {
                                    tmpSchedaDiabete.PAS = Convert.ToInt32(textBoxPAS.Text);
                                    tmpSchedaDiabete.PASSpecified = true;
                                }
                                if (textBoxPAD.Text != String.Empty) {
                                    tmpSchedaDiabete.PAD = Convert.ToInt32(textBoxPAD.Text);
                                    tmpSchedaDiabete.PADSpecified = true;
                                }
                                tmpSchedaDiabete.Fumo = checkBoxFumo.IsChecked.Value;
                                if (textBoxColesteroloTotale.Text != String.Empty) {
                                    // Parsed as decimal first so that fractional input is
                                    // accepted, then converted to int. Convert.ToInt32(decimal)
                                    // rounds to the nearest integer, with ties to even: 201.5
                                    // becomes 202 and 200.5 becomes 200. HDL, triglycerides and
                                    // pre-treatment LDL use the same two steps.
                                    tmpSchedaDiabete.ColesteroloTotale = Convert.ToInt32(Convert.ToDecimal(textBoxColesteroloTotale.Text));
                                    tmpSchedaDiabete.ColesteroloTotaleSpecified = true;
                                }
                                if (textBoxColesteroloHDL.Text != String.Empty) {
                                    tmpSchedaDiabete.ColesteroloHDL = Convert.ToInt32(Convert.ToDecimal(textBoxColesteroloHDL.Text));
                                    tmpSchedaDiabete.ColesteroloHDLSpecified = true;
                                }
                                if (textBoxTrigliceridemia.Text != String.Empty) {
                                    tmpSchedaDiabete.Trigliceridemia = Convert.ToInt32(Convert.ToDecimal(textBoxTrigliceridemia.Text));
                                    tmpSchedaDiabete.TrigliceridemiaSpecified = true;
                                }
                                if (textBlockColesteroloLDL.Text != String.Empty) {
                                    tmpSchedaDiabete.ColesteroloLDL = Convert.ToDecimal(textBlockColesteroloLDL.Text);
                                    tmpSchedaDiabete.ColesteroloLDLSpecified = true;
                                }
                                if (textBoxLivelloCLDLpre.Text != String.Empty) {
                                    tmpSchedaDiabete.LivelloCLDLpre = Convert.ToInt32(Convert.ToDecimal(textBoxLivelloCLDLpre.Text));
                                    tmpSchedaDiabete.LivelloCLDLpreSpecified = true;
                                }
                                if (textBlockTargetCLDL.Text != String.Empty) {
                                    // Unlike the neighbouring cholesterol fields, the target goes
                                    // straight from text to int, so a fractional target text
                                    // throws.
                                    tmpSchedaDiabete.TargetCLDL = Convert.ToInt32(textBlockTargetCLDL.Text);
                                    tmpSchedaDiabete.TargetCLDLSpecified = true;
                                }
                                if (textBoxAltezza.Text != String.Empty) {
                                    // Math.Round on a decimal also rounds ties to even, so 172.5
                                    // gives 172 and 173.5 gives 174. The final ToInt32 then gets a
                                    // whole value.
                                    tmpSchedaDiabete.Altezza = Convert.ToInt32(Math.Round(Convert.ToDecimal(textBoxAltezza.Text)));
                                    tmpSchedaDiabete.AltezzaSpecified = true;
                                }
                                // Sends the consent text exactly as shown in the combo. This
                                // includes values other than "Concesso" when the user chose to go
                                // on after the warning.
                                tmpSchedaDiabete.ConsensoGestioneIntegrata = comboBoxGestioneIntegrata.Text;

                                tmpSchedaDiabete.DataVisita = tmpDate;

                                // CreaReport is called last, after all the fields have been read.
                                // Whatever it builds is attached to the card as Report.
                                tmpSchedaDiabete.Report = CreaReport();

                                tmpSchedaDiabete.Nome = textBoxNome.Text;
                                tmpSchedaDiabete.Cognome = textBoxCognome.Text;
                                tmpSchedaDiabete.CodiceFiscale = textBoxCodiceFiscale.Text;
                                tmpSchedaDiabete.CodicePaziente = textBoxCodicePaziente.Text;
                                tmpSchedaDiabete.Autore = textBoxAutore.Text;

                                // The proxy body carries the card through its Item member. The
                                // card object itself is assigned to Item.
                                QuadeMex_Singola.MessaggioSchedaSingolaBody body = new QuadeMex_Singola.MessaggioSchedaSingolaBody();
                                body.Item = new object[1];
                                body.Item = tmpSchedaDiabete;

                                // A process-wide ServicePointManager setting: later HTTP requests
                                // from this application also stop sending the Expect: 100-continue
                                // header, not only this call.
                                System.Net.ServicePointManager.Expect100Continue = false;

                                // The busy indicator goes on only once the whole message has been
                                // built. A conversion failure above therefore never leaves it
                                // showing.
                                processingControl.IsContentProcessing = true;
                                // Returns at once; the server's reply comes through
                                // client_inviaSchedaSingolaCompleted. The catch below covers only
                                // exceptions raised while building the message and starting the
                                // call.
                                tmpServiceMethodCall.inviaSchedaSingolaAsync(tmpHeader, body);
                            }
                            else {
                                // Reached when CheckConnection fails after a successful login. The
                                // stored credentials are left as they are on this path.
                                MessageBox.Show("Impossibile accedere ad internet. Controllare le impostazioni internet e riprovare.", "Errore");
                            }
                        }
                    }
                }
            }

            catch (Exception ex) {
                // When there is an inner exception, its message is shown in place of the outer
                // one.
                if (ex.InnerException != null) {
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + ex.InnerException.Message + ")", "Attenzione");
                }
                else {
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + ex.Message + ")", "Attenzione");
                }

                // Blanks the shared web-service username and password after any failure in the
                // handler.
                wsCredentials.wsUsername = String.Empty;
                wsCredentials.wsPassword = String.Empty;

                // Turns off the busy indicator in case the failure came after it was switched on.
                // If it was never on, this has no visible effect.
                processingControl.IsContentProcessing = false;
            }
        }

        #endregion

        #region Invio di una scheda singola TEST

        /// <summary>
        /// Test counterpart of the production send. It uses the same checks, consent prompt, login
        /// and field mapping, but sends to the test endpoint through the QuadeMex_Singola_Test
        /// proxy types. Those types are distinct from the production ones, so the two code paths
        /// cannot share objects. This version does not fill the drug list, the recommended drugs,
        /// the notes or the consent field.
        /// </summary>
        private void menuItemSpedisciSchedaDiabeteTest_Click(object sender, RoutedEventArgs e) {
            DateTime tmpDate;
            // Plain bool, because the dialog result is captured into a local nullable inside the
            // consent branch, unlike the production handler.
            Boolean tmpbool=false;

            MessageBoxResult tmpmbr = MessageBoxResult.Yes;

            try {
                if (CheckForErrors()) {
                    MessageBox.Show("Alcuni campi presentano degli errori di inserimento. Si prega di correggere i valori nei campi colorati in rosso prima di inviare i dati.", "Errore", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else {
                    // Same exact-match consent check as the production path. Answering No ends the
                    // handler silently.
                    if (comboBoxGestioneIntegrata.Text != "Concesso") {
                        tmpmbr = MessageBox.Show("Il Consenso per la Gestione Integrata non è stato acquisito. Stai potenzialmente inviando dei dati senza il consenso informato del paziente. Sei sicuro di voler continuare?", "Attenzione", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                    }
                    else {
                        tmpmbr = MessageBoxResult.Yes;
                    }

                    if (tmpmbr == MessageBoxResult.Yes) {


                        Credentials tmpCredential = new Credentials();
                        tmpCredential.ShowDialog();

                        // Only an explicit true from the login window lets the test send go ahead.
                        Boolean? dialogresult = tmpCredential.DialogResult;
                        if (dialogresult == true) {
                            tmpbool = true;
                        }
                        else {
                            tmpbool = false;
                        }

                        if (tmpbool) {
                            // As in production, nothing is built unless CheckConnection passes.
                            if (CheckConnection()) {
                                ////////////////////////INIZIO chiamata WS

                                QuadeMex_Singola_Test.QuickSingolaTest tmpServiceMethodCall = new QuadeMex_Singola_Test.QuickSingolaTest();
                                // The test endpoint is reached with the same Basic-credential and
                                // pre-authentication setup as production, and the same shared
                                // wsCredentials.
                                tmpServiceMethodCall.Url = "https://quick.example/quick-test/services/Quick?wsdl";

                                NetworkCredential myCredential = new NetworkCredential(wsCredentials.wsUsername, wsCredentials.wsPassword);
                                Uri uri = new Uri(tmpServiceMethodCall.Url);
                                ICredentials credentials = myCredential.GetCredential(uri, "Basic");

                                tmpServiceMethodCall.Credentials = credentials;

                                tmpServiceMethodCall.PreAuthenticate = true;

                                // Completion goes to the test handler, and the delegate type comes
                                // from the test proxy namespace.
                                tmpServiceMethodCall.inviaSchedaSingolaCompleted += new QuadeMex_Singola_Test.inviaSchedaSingolaCompletedEventHandler(client_inviaSchedaSingolaCompletedTest);

                                // Header and card come from QuadeMex_Singola_Test, because the
                                // test proxy's method signature expects its own types.
                                QuadeMex_Singola_Test.Header tmpHeader = new QuadeMex_Singola_Test.Header();
                                tmpHeader.tipoMessaggioQuick = "SchedaDiabete";

                                // As in the production path, a missing or unreadable visit date
                                // stops the send.
                                if (!LeggiDataVisita(out tmpDate)) return;
                                tmpHeader.dataInizio = tmpDate;
                                tmpHeader.dataFine = tmpDate;
                                tmpHeader.versione = "1.0";

                                // The card is filled the same way as in production; every
                                // conversion rule described there (empty-skip, culture-bound
                                // parsing, rounding to even) holds here as well.
                                QuadeMex_Singola_Test.SchedaDiabete tmpSchedaDiabete = new QuadeMex_Singola_Test.SchedaDiabete();
                                tmpSchedaDiabete.versione = "1.0";

                                tmpSchedaDiabete.DiagnosiStadiazione = textBlockDiagnosiTitolo.Text;
                                tmpSchedaDiabete.Sintomi = checkBoxSintomi.IsChecked.Value;//booleano
                                tmpSchedaDiabete.Glicosuria = checkBoxGlicosuria.IsChecked.Value;//booleano


                                tmpSchedaDiabete.Diabete1aDiagnosi = checkBoxDiabete1aDiagnosi.IsChecked.Value;//booleano
                                tmpSchedaDiabete.TerapiaInCorso = comboBoxTerapiaInCorso.Text;
                                tmpSchedaDiabete.Tipoprescrizione = comboBoxTipoPrescrizioneFarmaco.Text;
                                tmpSchedaDiabete.MotivazionePrescrittiva = comboBoxMotPrescrittivaFarmaco.Text;

                                tmpSchedaDiabete.MCVIschemia = checkBoxMCVIschemia.IsChecked.Value;//booleano
                                tmpSchedaDiabete.AutomonitoraggioDiabete = comboBoxAutomonitoraggioDiabete.Text;

                                tmpSchedaDiabete.DisassuefazioneFumo = comboBoxDisassuefazioneFumo.Text;
                                tmpSchedaDiabete.PromozioneAttivitaFisica = comboBoxPromozioneAttivitaFisica.Text;
                                tmpSchedaDiabete.CorrettaAssunzioneAlcool = comboBoxCorrettaAssunzioneAlcool.Text;

                                tmpSchedaDiabete.TerapiaIpocolesterolemizzante = checkBoxTerapiaIpocolesterolemizzante.IsChecked.Value;//booleano
                                tmpSchedaDiabete.LivelloRCV = textBlockLivelloRCV.Text;
                                tmpSchedaDiabete.RidCLDLRaggTarget = textBlockRidCLDLRaggTarget.Text;

                                tmpSchedaDiabete.RetinopatiaDiabetica = comboBoxRetinopatiaDiabetica.Text;
                                tmpSchedaDiabete.PlaccheEcodoppler = comboBoxPlaccheEcodoppler.Text;
                                tmpSchedaDiabete.NeuropatiaDiabetica = comboBoxNeuropatiaDiabetica.Text;
                                tmpSchedaDiabete.Ecocardiografia = comboBoxEcocardiografia.Text;
                                tmpSchedaDiabete.ECG = comboBoxECG.Text;
                                tmpSchedaDiabete.PiedeDiabetico = comboBoxPiedeDiabetico.Text;


                                // The test path repeats these two assignments just as production
                                // does, with the same combo values.
                                tmpSchedaDiabete.Tipoprescrizione = comboBoxTipoPrescrizioneFarmaco.Text;
                                tmpSchedaDiabete.MotivazionePrescrittiva = comboBoxMotPrescrittivaFarmaco.Text;

                                // With no drug loop, the optional measurements follow straight
                                // after the prescription fields, each sent only when its text is
                                // non-empty.
                                if (textBoxGlicemiaFPG.Text != String.Empty) {
                                    tmpSchedaDiabete.GlicemiaFPG = Convert.ToDecimal(textBoxGlicemiaFPG.Text);
                                    tmpSchedaDiabete.GlicemiaFPGSpecified = true;
                                }
                                if (textBoxGlicemiapstcarico.Text != String.Empty) {
                                    tmpSchedaDiabete.Glicemiapstcarico = Convert.ToDecimal(textBoxGlicemiapstcarico.Text);
                                    tmpSchedaDiabete.GlicemiapstcaricoSpecified = true;
                                }
                                if (textBoxGlicemiaRandom.Text != String.Empty) {
                                    tmpSchedaDiabete.GlicemiaRandom = Convert.ToDecimal(textBoxGlicemiaRandom.Text);
                                    tmpSchedaDiabete.GlicemiaRandomSpecified = true;
                                }
                                if (textBoxCirconferenzaAddome.Text != String.Empty) {
                                    tmpSchedaDiabete.CirconferenzaAddome = Convert.ToDecimal(textBoxCirconferenzaAddome.Text);
                                    tmpSchedaDiabete.CirconferenzaAddomeSpecified = true;
                                }
                                if (textBlockBMI.Text != String.Empty) {
                                    tmpSchedaDiabete.BMI = Convert.ToDecimal(textBlockBMI.Text);
                                    tmpSchedaDiabete.BMISpecified = true;
                                }
                                if (textBoxEmoglobinaGlicataHbA1c.Text != String.Empty) {
                                    tmpSchedaDiabete.EmoglobinaGlicataHbA1c = Convert.ToDecimal(textBoxEmoglobinaGlicataHbA1c.Text);
                                    tmpSchedaDiabete.EmoglobinaGlicataHbA1cSpecified = true;
                                }
                                if (textBoxUricemia.Text != String.Empty) {
                                    tmpSchedaDiabete.Uricemia = Convert.ToDecimal(textBoxUricemia.Text);
                                    tmpSchedaDiabete.UricemiaSpecified = true;
                                }
                                if (textBoxCreatininemia.Text != String.Empty) {
                                    tmpSchedaDiabete.Creatininemia = Convert.ToDecimal(textBoxCreatininemia.Text);
                                    tmpSchedaDiabete.CreatininemiaSpecified = true;
                                }
                                if (textBlockCreatininaClearanceCockroft.Text != String.Empty) {
                                    tmpSchedaDiabete.CreatininaClearanceCockroft = Convert.ToDecimal(textBlockCreatininaClearanceCockroft.Text);
                                    tmpSchedaDiabete.CreatininaClearanceCockroftSpecified = true;
                                }
                                if (textBoxMicroalbuminuria.Text != String.Empty) {
                                    tmpSchedaDiabete.Microalbuminuria = Convert.ToDecimal(textBoxMicroalbuminuria.Text);
                                    tmpSchedaDiabete.MicroalbuminuriaSpecified = true;
                                }
                                if (textBoxWinsor.Text != String.Empty) {
                                    tmpSchedaDiabete.Winsor = Convert.ToDecimal(textBoxWinsor.Text);
                                    tmpSchedaDiabete.WinsorSpecified = true;
                                }
                                if (textBoxPeso.Text != String.Empty) {
                                    tmpSchedaDiabete.Peso = Convert.ToDecimal(textBoxPeso.Text);
                                    tmpSchedaDiabete.PesoSpecified = true;
                                }
                                if (textBoxEta.Text != String.Empty) {
                                    // Whole-number text only. Decimal text throws and ends in the
                                    // catch, which clears the credentials.
                                    tmpSchedaDiabete.Eta = Convert.ToInt32(textBoxEta.Text);
                                    tmpSchedaDiabete.EtaSpecified = true;
                                }
                                tmpSchedaDiabete.Sesso = comboBoxSesso.Text;
                                if (textBoxPAS.Text != String.Empty) {
                                    tmpSchedaDiabete.PAS = Convert.ToInt32(textBoxPAS.Text);
                                    tmpSchedaDiabete.PASSpecified = true;
                                }
                                if (textBoxPAD.Text != String.Empty) {
                                    tmpSchedaDiabete.PAD = Convert.ToInt32(textBoxPAD.Text);
                                    tmpSchedaDiabete.PADSpecified = true;
                                }
                                tmpSchedaDiabete.Fumo = checkBoxFumo.IsChecked.Value;
                                if (textBoxColesteroloTotale.Text != String.Empty) {
                                    // Parsed as decimal, then rounded to the nearest integer with
                                    // ties to even, as in production.
                                    tmpSchedaDiabete.ColesteroloTotale = Convert.ToInt32(Convert.ToDecimal(textBoxColesteroloTotale.Text));
                                    tmpSchedaDiabete.ColesteroloTotaleSpecified = true;
                                }
                                if (textBoxColesteroloHDL.Text != String.Empty) {
                                    tmpSchedaDiabete.ColesteroloHDL = Convert.ToInt32(Convert.ToDecimal(textBoxColesteroloHDL.Text));
                                    tmpSchedaDiabete.ColesteroloHDLSpecified = true;
                                }
                                if (textBoxTrigliceridemia.Text != String.Empty) {
                                    tmpSchedaDiabete.Trigliceridemia = Convert.ToInt32(Convert.ToDecimal(textBoxTrigliceridemia.Text));
                                    tmpSchedaDiabete.TrigliceridemiaSpecified = true;
                                }
                                if (textBlockColesteroloLDL.Text != String.Empty) {
                                    tmpSchedaDiabete.ColesteroloLDL = Convert.ToDecimal(textBlockColesteroloLDL.Text);
                                    tmpSchedaDiabete.ColesteroloLDLSpecified = true;
                                }
                                if (textBoxLivelloCLDLpre.Text != String.Empty) {
                                    tmpSchedaDiabete.LivelloCLDLpre = Convert.ToInt32(Convert.ToDecimal(textBoxLivelloCLDLpre.Text));
                                    tmpSchedaDiabete.LivelloCLDLpreSpecified = true;
                                }
                                if (textBlockTargetCLDL.Text != String.Empty) {
                                    tmpSchedaDiabete.TargetCLDL = Convert.ToInt32(textBlockTargetCLDL.Text);
                                    tmpSchedaDiabete.TargetCLDLSpecified = true;
                                }
                                if (textBoxAltezza.Text != String.Empty) {
                                    // Height is rounded to even before conversion, so 180.5 is
                                    // sent as 180.
                                    tmpSchedaDiabete.Altezza = Convert.ToInt32(Math.Round(Convert.ToDecimal(textBoxAltezza.Text)));
                                    tmpSchedaDiabete.AltezzaSpecified = true;
                                }



                                // The same visit date read for the header is also used as
                                // DataVisita on the card.
                                tmpSchedaDiabete.DataVisita = tmpDate;

                                // The report comes from the same CreaReport call the production
                                // send uses.
                                tmpSchedaDiabete.Report = CreaReport();

                                tmpSchedaDiabete.Nome = textBoxNome.Text;
                                tmpSchedaDiabete.Cognome = textBoxCognome.Text;
                                tmpSchedaDiabete.CodiceFiscale = textBoxCodiceFiscale.Text;
                                tmpSchedaDiabete.CodicePaziente = textBoxCodicePaziente.Text;
                                tmpSchedaDiabete.Autore = textBoxAutore.Text;

                                // Wraps the test card in the test proxy's body type, the only body
                                // type the test proxy accepts.
                                QuadeMex_Singola_Test.MessaggioSchedaSingolaBody body = new QuadeMex_Singola_Test.MessaggioSchedaSingolaBody();
                                body.Item = new object[1];
                                body.Item = tmpSchedaDiabete;

                                // The same process-wide Expect100Continue switch as in production.
                                // Running either handler sets it for the whole application.
                                System.Net.ServicePointManager.Expect100Continue = false;

                                // The busy indicator goes on only just before the asynchronous
                                // test call is started.
                                processingControl.IsContentProcessing = true;
                                tmpServiceMethodCall.inviaSchedaSingolaAsync(tmpHeader, body);
                            }
                            else {
                                MessageBox.Show("Impossibile accedere ad internet. Controllare le impostazioni internet e riprovare.", "Errore");
                            }
                        }
                    }
                }
            }

            catch (Exception ex) {
                // Same message logic as production: the inner exception's message is shown when
                // present.
                if (ex.InnerException != null) {
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + ex.InnerException.Message + ")", "Attenzione");
                }
                else {
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + ex.Message + ")", "Attenzione");
                }

                // A failed test send clears the same shared credentials as a failed production
                // send.
                wsCredentials.wsUsername = String.Empty;
                wsCredentials.wsPassword = String.Empty;

                processingControl.IsContentProcessing = false;
            }
        }

        #endregion
    }
}
