/*
 * Sends one secondary-prevention card for the patient on this form to a SOAP web service, then
 * reports what the server answers. The menu handler goes through a fixed order of checks: form
 * errors, E.L.L. enrollment, consent (asking for confirmation unless it reads "Concesso"), a modal
 * credentials dialog and a connectivity test. Only after all of them does it build a header and a
 * card from the window's controls and start an asynchronous send. processingControl's busy flag is
 * raised just before the send; the completion handler lowers it, and so does either catch block on
 * failure. The four completion handlers share one pattern: they turn the sent and registered
 * counts plus the first server error into a message box, and on an exception they show the message
 * and blank the stored web-service username and password.
 */
namespace Quick_Diabete_2
{
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
    using QuadeMex_Singola_Test;

	public partial class QuickDiabeteForm : Window
	{
		#region Registra scheda singola Test
		/// <summary>
		/// Runs on the UI thread when the menu item is picked and returns as soon as the
		/// asynchronous send has started. The server's answer arrives later in
		/// client_inviaSchedaSingolaCompletedTest. Every early exit (a dialog answered No,
		/// credentials cancelled, no connection, a bad visit date) leaves the busy indicator
		/// untouched, because it is only raised right before the send.
		/// </summary>
		private void menuItemSpedisciSchedaPrevenzSecondariaTest_Click(object sender, RoutedEventArgs e)
		{
            // Declared outside the try so that LeggiDataVisita can fill it through an out
            // parameter. The same value then goes into the header and into the card's DataVisita.
            DateTime dataVisita;

			try
			{
                // CheckForErrors decides whether any input is invalid; the message refers to the
                // fields shown in red. When it returns true, nothing further runs: no credentials
                // prompt and no network access.
                if (CheckForErrors() == true)
                {
                    MessageBox.Show("Alcuni campi presentano degli errori di inserimento. Si prega di correggere i valori nei campi colorati in rosso prima di inviare i dati.", "Errore", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {

                    // IsChecked is a nullable bool. Both false and null (the indeterminate state
                    // of a three-state box) fail the test below and lead to the enrollment notice
                    // in the else branch.
                    bool? arruolatoELL = checkBoxArruolatoELL.IsChecked;

                    if (arruolatoELL == true && arruolatoELL != null)
                    {
                        MessageBoxResult schedataTest = MessageBoxResult.Yes;

                        // The check compares the combo box's displayed text with the exact string
                        // "Concesso". Any other text, including an empty selection, triggers the
                        // Yes/No warning about sending without informed consent.
                        if (comboBoxGestioneIntegrata.Text != "Concesso")
                        {
                            schedataTest = MessageBox.Show("Il Consenso per la Gestione Integrata non è stato acquisito. Stai potenzialmente inviando dei dati senza il consenso informato del paziente. Sei sicuro di voler continuare?", "Attenzione", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                        }
                        else
                        {
                            schedataTest = MessageBoxResult.Yes;
                        }

                        // Answering No ends the handler silently, with no further message and
                        // nothing sent.
                        if (schedataTest == MessageBoxResult.Yes)
                        {
                            #region Credenziali
                            Boolean credentials = false;
                            // Dialog window credenziali
                            Credentials w = new Credentials();
                            // ShowDialog blocks until the credentials window closes. The send goes
                            // ahead only when that window's DialogResult is true; Cancel or
                            // closing the window leaves it false or null.
                            w.ShowDialog();
                            // Read credentials
                            if (w.DialogResult.GetValueOrDefault() && w.DialogResult.HasValue)
                            {
                                credentials = true;
                            }
                            else
                            {
                                credentials = false;
                            }
                            #endregion

                            // Without confirmed credentials the handler just returns, with no
                            // message shown.
                            if (credentials == true)
                            {
                                #region Check Internet
                                // CheckConnection runs before any client objects are built, so a
                                // machine with no connection only gets the error message in the
                                // else branch.
                                if (CheckConnection())
                                {
                                    // Create program element
                                    QuadeMex_Singola_Test.QuickSingolaTest clientTest = new QuadeMex_Singola_Test.QuickSingolaTest();

                                    // The Url has to be set before the Uri on the next lines is
                                    // built from it, because the credential lookup is keyed on
                                    // that Uri.
                                    clientTest.Url = "https://quick-test.example/services/Quick?wsdl";

                                    // The username and password come from the shared wsCredentials
                                    // holder. Both catch blocks in this form blank these same two
                                    // fields, so the values must be supplied again before the next
                                    // send.
                                    System.Net.NetworkCredential nc = new System.Net.NetworkCredential(wsCredentials.wsUsername, wsCredentials.wsPassword);
                                    System.Uri u = new System.Uri(clientTest.Url);
                                    // For a NetworkCredential, GetCredential returns the same
                                    // credential whatever the URI and scheme, so the client
                                    // receives exactly the username and password built above,
                                    // tagged for Basic authentication.
                                    System.Net.ICredentials c = nc.GetCredential(u, "Basic");
                                    clientTest.Credentials = c;
                                    // PreAuthenticate lets the Basic authorization header go out
                                    // with the request rather than only after the server
                                    // challenges it.
                                    clientTest.PreAuthenticate = true;

                                    // A new client is created on every click, so this subscription
                                    // is attached exactly once per send. It must be in place
                                    // before inviaSchedaSingolaAsync below, or the completion
                                    // would go unobserved.
                                    clientTest.inviaSchedaSingolaCompleted += new QuadeMex_Singola_Test.inviaSchedaSingolaCompletedEventHandler(client_inviaSchedaSingolaCompletedTest);

                                    #region Scheda Singola
                                    // The header tags the message type and gives the covered
                                    // period. Here dataInizio and dataFine are both set to the
                                    // single visit date, so the period spans one day.
                                    Header oHeaderSchedaSingola = new Header();

                                    oHeaderSchedaSingola.tipoMessaggioQuick = "SchedaPrevenzSecondaria";

                                    // A missing or unreadable visit date stops the send.
                                    if (!LeggiDataVisita(out dataVisita)) return;
                                    // LeggiDataVisita has already run by this point. Its early
                                    // return comes after the client is created but before the busy
                                    // flag is raised, so nothing needs to be undone.
                                    oHeaderSchedaSingola.dataInizio = dataVisita;
                                    oHeaderSchedaSingola.dataFine = dataVisita;
                                    oHeaderSchedaSingola.versione = "1.0";

                                    // The card is filled straight from the controls. Combo boxes
                                    // contribute their displayed Text, and check boxes contribute
                                    // their IsChecked value.
                                    SchedaPrevenzSecondaria schedaTest = new SchedaPrevenzSecondaria();

                                    schedaTest.versione = "1.0";
                                    schedaTest.DiagnosiStadiazione = textBlockDiagnosiTitolo.Text;
                                    // IsChecked.Value throws when a check box is in the null
                                    // state. That exception ends in the catch below, which shows
                                    // the error and clears the stored credentials.
                                    schedaTest.Sintomi = checkBoxSintomi.IsChecked.Value;
                                    schedaTest.Glicosuria = checkBoxGlicosuria.IsChecked.Value;
                                    schedaTest.Diabete1aDiagnosi = Convert.ToBoolean(checkBoxDiabete1aDiagnosi.IsChecked.Value);
                                    schedaTest.TerapiaInCorso = comboBoxTerapiaInCorso.Text;
                                    schedaTest.Tipoprescrizione = comboBoxTipoPrescrizioneFarmaco.Text;
                                    schedaTest.MotivazionePrescrittiva = comboBoxMotPrescrittivaFarmaco.Text;
                                    schedaTest.MCVIschemia = checkBoxMCVIschemia.IsChecked.Value;
                                    schedaTest.AutomonitoraggioDiabete = comboBoxAutomonitoraggioDiabete.Text;
                                    schedaTest.DisassuefazioneFumo = comboBoxDisassuefazioneFumo.Text;
                                    schedaTest.PromozioneAttivitaFisica = comboBoxPromozioneAttivitaFisica.Text;
                                    schedaTest.CorrettaAssunzioneAlcool = comboBoxCorrettaAssunzioneAlcool.Text;
                                    schedaTest.TerapiaIpocolesterolemizzante = checkBoxTerapiaIpocolesterolemizzante.IsChecked.Value;
                                    schedaTest.LivelloRCV = textBlockLivelloRCV.Text;
                                    schedaTest.RidCLDLRaggTarget = textBlockRidCLDLRaggTarget.Text;
                                    schedaTest.RetinopatiaDiabetica = comboBoxRetinopatiaDiabetica.Text;
                                    schedaTest.PlaccheEcodoppler = comboBoxPlaccheEcodoppler.Text;
                                    schedaTest.NeuropatiaDiabetica = comboBoxNeuropatiaDiabetica.Text;
                                    schedaTest.Ecocardiografia = comboBoxEcocardiografia.Text;
                                    schedaTest.ECG = comboBoxECG.Text;
                                    schedaTest.PiedeDiabetico = comboBoxPiedeDiabetico.Text;

                                    // Optional numeric fields follow one pattern: when the text is
                                    // empty, the value and its Specified flag are left unset, so
                                    // XmlSerializer omits the element from the request. Non-empty
                                    // text is parsed with the current culture; text that does not
                                    // parse, even just spaces, throws and ends in the catch.
                                    if (Convert.ToString(textBoxGlicemiaFPG.Text) != string.Empty)
                                    {
                                        schedaTest.GlicemiaFPG = Convert.ToDecimal(textBoxGlicemiaFPG.Text);
                                        schedaTest.GlicemiaFPGSpecified = true;
                                    }

                                    if (Convert.ToString(textBoxGlicemiapstcarico.Text) != string.Empty)
                                    {
                                        schedaTest.Glicemiapstcarico = Convert.ToDecimal(textBoxGlicemiapstcarico.Text);
                                        schedaTest.GlicemiapstcaricoSpecified = true;
                                    }

                                    if (Convert.ToString(textBoxGlicemiaRandom.Text) != string.Empty)
                                    {
                                        schedaTest.GlicemiaRandom = Convert.ToDecimal(textBoxGlicemiaRandom.Text);
                                        schedaTest.GlicemiaRandomSpecified = true;
                                    }

                                    if (Convert.ToString(textBoxCirconferenzaAddome.Text) != string.Empty)
                                    {
                                        schedaTest.CirconferenzaAddome = Convert.ToDecimal(textBoxCirconferenzaAddome.Text);
                                        schedaTest.CirconferenzaAddomeSpecified = true;
                                    }

                                    // BMI is read from a TextBlock rather than a TextBox, so the
                                    // value sent is whatever the form has displayed there, not
                                    // something typed into this field directly.
                                    if (Convert.ToString(textBlockBMI.Text) != string.Empty)
                                    {
                                        schedaTest.BMI = Convert.ToDecimal(textBlockBMI.Text);
                                        schedaTest.BMISpecified = true;
                                    }

                                    if (Convert.ToString(textBoxEmoglobinaGlicataHbA1c.Text) != string.Empty)
                                    {
                                        schedaTest.EmoglobinaGlicataHbA1c = Convert.ToDecimal(textBoxEmoglobinaGlicataHbA1c.Text);
                                        schedaTest.EmoglobinaGlicataHbA1cSpecified = Convert.ToBoolean(true);
                                    }

                                    if (Convert.ToString(textBoxUricemia.Text) != string.Empty)
                                    {
                                        schedaTest.Uricemia = Convert.ToDecimal(textBoxUricemia.Text);
                                        schedaTest.UricemiaSpecified = Convert.ToBoolean(true);
                                    }

                                    if (Convert.ToString(textBoxCreatininemia.Text) != string.Empty)
                                    {
                                        schedaTest.Creatininemia = Convert.ToDecimal(textBoxCreatininemia.Text);
                                        schedaTest.CreatininemiaSpecified = Convert.ToBoolean(true);
                                    }

                                    // Like BMI, the Cockcroft clearance comes from a display
                                    // TextBlock and is only sent when that block shows text.
                                    if (Convert.ToString(textBlockCreatininaClearanceCockroft.Text) != string.Empty)
                                    {
                                        schedaTest.CreatininaClearanceCockroft = Convert.ToDecimal(textBlockCreatininaClearanceCockroft.Text);
                                        schedaTest.CreatininaClearanceCockroftSpecified = Convert.ToBoolean(true);
                                    }

                                    if (Convert.ToString(textBoxMicroalbuminuria.Text) != string.Empty)
                                    {
                                        schedaTest.Microalbuminuria = Convert.ToDecimal(textBoxMicroalbuminuria.Text);
                                        schedaTest.MicroalbuminuriaSpecified = Convert.ToBoolean(true);
                                    }

                                    if (Convert.ToString(textBoxWinsor.Text) != string.Empty)
                                    {
                                        schedaTest.Winsor = Convert.ToDecimal(textBoxWinsor.Text);
                                        schedaTest.WinsorSpecified = Convert.ToBoolean(true);
                                    }

                                    if (Convert.ToString(textBoxPeso.Text) != string.Empty)
                                    {
                                        schedaTest.Peso = Convert.ToDecimal(textBoxPeso.Text);
                                        schedaTest.PesoSpecified = Convert.ToBoolean(true);
                                    }

                                    if (Convert.ToString(textBoxEta.Text) != string.Empty)
                                    {
                                        // Age is parsed straight to an integer, so the text must
                                        // be a whole number; something like "45,5" throws
                                        // FormatException and ends in the catch.
                                        schedaTest.Eta = Convert.ToInt32(textBoxEta.Text);
                                        schedaTest.EtaSpecified = Convert.ToBoolean(true);
                                    }

                                    schedaTest.Sesso = comboBoxSesso.Text;

                                    if (Convert.ToString(textBoxPAS.Text) != string.Empty)
                                    {
                                        schedaTest.PAS = Convert.ToInt32(textBoxPAS.Text);
                                        schedaTest.PASSpecified = true;
                                    }

                                    if (Convert.ToString(textBoxPAD.Text) != string.Empty)
                                    {
                                        schedaTest.PAD = Convert.ToInt32(textBoxPAD.Text);
                                        schedaTest.PADSpecified = true;
                                    }

                                    // The smoking check box is sent here as a bool, and the
                                    // smoking combo box is sent separately as Fumatore further
                                    // down; both reach the server.
                                    schedaTest.Fumo = checkBoxFumo.IsChecked.Value;

                                    if (Convert.ToString(textBoxColesteroloTotale.Text) != string.Empty)
                                    {
                                        // Cholesterol is parsed as a decimal first, so fractional
                                        // input is accepted. Convert.ToInt32 then rounds to the
                                        // nearest integer, with halves going to the even
                                        // neighbour: "190,6" gives 191, "212,5" gives 212, "213,5"
                                        // gives 214.
                                        schedaTest.ColesteroloTotale = Convert.ToInt32(Convert.ToDecimal(textBoxColesteroloTotale.Text));
                                        schedaTest.ColesteroloTotaleSpecified = true;
                                    }

                                    if (Convert.ToString(textBoxColesteroloHDL.Text) != string.Empty)
                                    {
                                        schedaTest.ColesteroloHDL = Convert.ToInt32(Convert.ToDecimal(textBoxColesteroloHDL.Text));
                                        schedaTest.ColesteroloHDLSpecified = true;
                                    }

                                    if (Convert.ToString(textBoxTrigliceridemia.Text) != string.Empty)
                                    {
                                        schedaTest.Trigliceridemia = Convert.ToInt32(Convert.ToDecimal(textBoxTrigliceridemia.Text));
                                        schedaTest.TrigliceridemiaSpecified = true;
                                    }

                                    if (Convert.ToString(textBlockColesteroloLDL.Text) != string.Empty)
                                    {
                                        // Unlike the other cholesterol values, LDL stays a decimal
                                        // and is taken from a display TextBlock.
                                        schedaTest.ColesteroloLDL = Convert.ToDecimal(textBlockColesteroloLDL.Text);
                                        schedaTest.ColesteroloLDLSpecified = true;
                                    }

                                    if (Convert.ToString(textBoxLivelloCLDLpre.Text) != string.Empty)
                                    {
                                        schedaTest.LivelloCLDLpre = Convert.ToInt32(Convert.ToDecimal(textBoxLivelloCLDLpre.Text));
                                        schedaTest.LivelloCLDLpreSpecified = true;
                                    }

                                    if (Convert.ToString(textBlockTargetCLDL.Text) != string.Empty)
                                    {
                                        // TargetCLDL is parsed directly as an integer, with no
                                        // decimal step, so the displayed text must already be a
                                        // whole number or the send fails into the catch.
                                        schedaTest.TargetCLDL = Convert.ToInt32(textBlockTargetCLDL.Text);
                                        schedaTest.TargetCLDLSpecified = true;
                                    }

                                    if (Convert.ToString(textBoxAltezza.Text) != string.Empty)
                                    {
                                        // Math.Round on a decimal also rounds halves to even:
                                        // "170,5" becomes 170 and "171,5" becomes 172. That value
                                        // then goes through Convert.ToInt32.
                                        schedaTest.Altezza = Convert.ToInt32(Math.Round(Convert.ToDecimal(textBoxAltezza.Text)));
                                        schedaTest.AltezzaSpecified = true;
                                    }

                                    // This is the same date already placed in the header's start
                                    // and end fields.
                                    schedaTest.DataVisita = dataVisita;
                                    // The card also carries whatever CreaReport returns, alongside
                                    // the structured fields.
                                    schedaTest.Report = CreaReport();
                                    schedaTest.Nome = textBoxNome.Text;
                                    schedaTest.Cognome = textBoxCognome.Text;
                                    schedaTest.CodiceFiscale = textBoxCodiceFiscale.Text;
                                    schedaTest.CodicePaziente = textBoxCodicePaziente.Text;
                                    schedaTest.Autore = textBoxAutore.Text;
                                    schedaTest.DannoOrgano = checkBoxDannoOrgano.IsChecked.Value;
                                    schedaTest.IperlipidemiaIRC = checkBoxIperlipidemiaIRC.IsChecked.Value;
                                    schedaTest.RicoveroOspedaliero = checkBoxRicoveroOspedaliero.IsChecked.Value;
                                    schedaTest.TerapiaAntipertensiva = checkBoxTerapiaAntipertensiva.IsChecked.Value;
                                    schedaTest.Fumatore = comboBoxFumo.Text;

                                    // Cigarettes per day and years smoked use the same rounding as
                                    // height, while pack-years below keep their decimal value.
                                    if (Convert.ToString(textBoxNumeroSigaretteDie.Text) != string.Empty)
                                    {
                                        schedaTest.NumeroSigaretteDie = Convert.ToInt32(Math.Round(Convert.ToDecimal(textBoxNumeroSigaretteDie.Text)));
                                        schedaTest.NumeroSigaretteDieSpecified = true;
                                    }

                                    if (Convert.ToString(textBoxAnni.Text) != string.Empty)
                                    {
                                        schedaTest.Anni = Convert.ToInt32(Math.Round(Convert.ToDecimal(textBoxAnni.Text)));
                                        schedaTest.AnniSpecified = true;
                                    }

                                    if (Convert.ToString(textBoxPackYears.Text) != string.Empty)
                                    {
                                        schedaTest.PackYears = Convert.ToDecimal(textBoxPackYears.Text);
                                        schedaTest.PackYearsSpecified = true;
                                    }

                                    // The consent text is sent as shown, so a card confirmed
                                    // through the warning dialog carries the non-"Concesso" value
                                    // the user saw.
                                    schedaTest.ConsensoGestioneIntegrata = comboBoxGestioneIntegrata.Text;
                                    schedaTest.FarmacoConsigliato1 = comboBoxPrimoFarmacoConsigliato.Text;
                                    schedaTest.FarmacoConsigliato2 = comboBoxSecondoFarmacoConsigliato.Text;
                                    schedaTest.FarmacoConsigliato3 = comboBoxTerzoFarmacoConsigliato.Text;
                                    schedaTest.Tipoprescrizione = comboBoxTipoPrescrizioneFarmaco.Text;
                                    schedaTest.MotivazionePrescrittiva = comboBoxMotPrescrittivaFarmaco.Text;
                                    schedaTest.EsameUrine = comboBoxEsameUrine.Text;
                                    schedaTest.EOCardiovascolare = comboBoxEOCardiovascolare.Text;
                                    schedaTest.EONeurologico = comboBoxEONeurologico.Text;

                                    if (Convert.ToString(textBoxAST.Text) != string.Empty)
                                    {
                                        schedaTest.AST = Convert.ToDecimal(textBoxAST.Text);
                                        schedaTest.ASTSpecified = true;
                                    }

                                    if (Convert.ToString(textBoxALT.Text) != string.Empty)
                                    {
                                        schedaTest.ALT = Convert.ToDecimal(textBoxALT.Text);
                                        schedaTest.ALTSpecified = true;
                                    }

                                    if (textBoxGGT.Text != string.Empty)
                                    {
                                        schedaTest.GGT = Convert.ToDecimal(textBoxGGT.Text);
                                        schedaTest.GGTSpecified = true;
                                    }

                                    schedaTest.Emocromo = comboBoxEmocromo.Text;
                                    schedaTest.ConsigliAlimentari = comboBoxConsigliAlimentari.Text;
                                    schedaTest.ComplianceTerapia = comboBoxComplianceTerapia.Text;                                   

                                    // ELL Studio
                                    if (textBoxDataArruolamento.Text != string.Empty)
                                    {
                                        // The enrollment date is parsed with Convert.ToDateTime
                                        // under the current culture. An empty box omits it through
                                        // its Specified flag, and unparsable text throws into the
                                        // catch.
                                        schedaTest.DataArruolamento = Convert.ToDateTime(textBoxDataArruolamento.Text);
                                        schedaTest.DataArruolamentoSpecified = true;
                                    }

                                    // The array is sized from the total count of list items,
                                    // before any type filtering.
                                    schedaTest.Farmaco = new QuadeMex_Singola_Test.Farmaco[listFarmaci.Items.Count];
                                    // i advances only when a Farmaco item is copied, so the copied
                                    // entries sit at the front of the array in list order.
                                    int i = 0;
                                    foreach (var item in listFarmaci.Items)
                                    {
                                        // The list item's Farmaco is mapped field by field onto
                                        // the service's own Farmaco type.
                                        if (item is Farmaco)
                                        {
                                            QuadeMex_Singola_Test.Farmaco farmaco_aux = new QuadeMex_Singola_Test.Farmaco();
                                            farmaco_aux.data_prescrizione = ((Farmaco)item).DataPrescrizioneDateTime;
                                            // Every copied medicine is flagged as having a
                                            // prescription date, so data_prescrizione is always
                                            // serialized for it.
                                            farmaco_aux.data_prescrizioneSpecified = true;
                                            farmaco_aux.nome_prescrizione = ((Farmaco)item).NomePrescrizione;
                                            farmaco_aux.nome_principio_attivo = ((Farmaco)item).NomePrincipioAttivo;
                                            farmaco_aux.codice_atc_significativo = ((Farmaco)item).CodiceATCSignificativo;
                                            farmaco_aux.farmaco_continuativo = ((Farmaco)item).FarmacoContinuativo.ToString();
                                            farmaco_aux.tipo_concessione = ((Farmaco)item).TipoConcessione;
                                            farmaco_aux.quantita = Convert.ToDecimal(((Farmaco)item).Quantita);
                                            farmaco_aux.prezzo = Convert.ToDecimal(((Farmaco)item).Prezzo);

                                            // The entry is stored at position i, the number of
                                            // Farmaco items already copied. For example, a list of
                                            // Farmaco, other, Farmaco fills positions 0 and 1.
                                            schedaTest.Farmaco[i] = farmaco_aux;

                                            i++;
                                        }
                                    }

                                    // The message body wraps the card; the header built above
                                    // travels beside it as a separate argument.
                                    MessaggioSchedaSingolaBody messaggioSchedaSingolaTest = new MessaggioSchedaSingolaBody();
                                    messaggioSchedaSingolaTest.Item = new object[1];
                                    // The body's Item ends up holding the card object itself, and
                                    // that is what gets serialized.
                                    messaggioSchedaSingolaTest.Item = schedaTest;

                                    #endregion

                                    // Avoid the Expect: 100-continue handshake with the service
                                    System.Net.ServicePointManager.Expect100Continue = false;
                                    // The busy indicator goes on only at this point, once
                                    // everything before it has succeeded. The completion handler
                                    // turns it off, or the catch below does if the async call
                                    // throws synchronously.
                                    processingControl.IsContentProcessing = true;

                                    // The call returns immediately; the outcome comes back through
                                    // the inviaSchedaSingolaCompleted subscription made above. A
                                    // failure while starting the send is caught below.
                                    clientTest.inviaSchedaSingolaAsync(oHeaderSchedaSingola, messaggioSchedaSingolaTest);
                                }
                                else
                                {
                                    // This branch is reached only after consent and credentials
                                    // have been accepted but no connection is found; the stored
                                    // credentials are kept here.
                                    MessageBox.Show("Impossibile accedere ad internet. Controllare le impostazioni internet e riprovare.", "Errore");
                                }
                                #endregion
                            }
                        }
                    }
                    else
                    {
                        // Shown when the E.L.L. box is unchecked or indeterminate. The message
                        // points the user to the box that must be ticked before a card can be
                        // sent.
                        MessageBox.Show("Il paziente non risulta arruolato per lo studio E.L.L. Si prega di spuntare la voce 'Arruolato E.L.L.' nella finestra Quick Light Ensuring Longer Life.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
			}
            catch (Exception fe)
            {
                // Messsage boxes have to appear in the App thread
                if (fe.InnerException != null)
                {
                    // When an exception wraps another, the inner one's message is shown, since it
                    // usually holds the concrete cause.
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + fe.InnerException.Message + ")", "Attenzione");
                }
                else
                {
                    MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + fe.Message + ")", "Attenzione");
                }

                // Reset credentials
                wsCredentials.wsUsername = string.Empty;
                wsCredentials.wsPassword = string.Empty;

                // Turning the flag off here is harmless if the failure happened before it was
                // raised, and it keeps the window from staying busy after a failed start.
                processingControl.IsContentProcessing = false;
            }
		}

		#endregion


		#region Event Handlers
		/// <summary>
		/// Completion handler for the QuadeMex service's inviaMessaggio call. It reads the count of
		/// cards sent (Result) and the count registered, then picks one of three messages. It is
		/// the only handler of the four that lowers the busy flag before showing its message box.
		/// </summary>
		private void client_inviaMessaggioCompleted(object sender, QuadeMex.inviaMessaggioCompletedEventArgs e)
		{   
			#region Memorizza database
			try
			{
                // Clearing the flag first means the indicator is already off while the modal
                // result box is on screen.
                processingControl.IsContentProcessing = false;

                // Nothing registered: with Result 3, no registrations and one error, the box reads
                // "Schede Inviate: 3", "Schede correttamente registrate: 0" and "Errore" followed
                // by the first error's codice and descrizione.
                if (e.quickRegistratiCorrettamente == 0)
                {
                    // Only the first entry of erroreQuick is shown; any further errors are not
                    // displayed.
                    if (e.erroreQuick.Length == 0)
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                            + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Scheda");
                    }
                    else
                    {
                        // In this branch the error line carries the code and description but not
                        // dettaglio.
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                            + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString()
                            + "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione, "Invio Scheda");
                    }
                }
                else if (e.Result == 0)
                {
                    // Reached when some cards registered yet Result is 0. Here the error line also
                    // appends the first error's dettaglio in parentheses, and the title changes to
                    // "Invio Schede".
                    if (e.erroreQuick.Length == 0)
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                            + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Schede");
                    }
                    else
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                            + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString()
                            + "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione + " (" + e.erroreQuick[0].dettaglio + ")", "Invio Schede");
                    }
                }
                else
                {
                    // Both counts are non-zero, for example 2 sent and 2 registered: only the
                    // counts are shown, and erroreQuick is not read.
                    MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                        + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Scheda");
                }

                // A second clear, so the flag ends up off on the success path whatever the branch.
                processingControl.IsContentProcessing = false;
			}
            catch (Exception fe)
            {
                // Messsage boxes have to appear in the App thread
                if (fe.InnerException != null)
                {
                    // An exception raised while reading the event's values, or while showing the
                    // result, lands here. A wrapped exception shows its inner message.
                    MessageBox.Show("Il server ha restituito un errore: " + fe.InnerException.Message, "Errore");
                }
                else
                {
                    MessageBox.Show("Il server ha restituito un errore: " + fe.Message, "Errore");
                }

                // Reset credentials
                wsCredentials.wsUsername = string.Empty;
                wsCredentials.wsPassword = string.Empty;

                // Clearing the credentials above forces the next send to use fresh values from the
                // credentials dialog.
                processingControl.IsContentProcessing = false;
            }
			#endregion
		}

		/// <summary>
		/// Same three-way reporting as the handler above, but for the QuadeMex_Test service's
		/// result type. Here the busy flag is lowered only after the message box is dismissed.
		/// </summary>
		private void client_inviaMessaggioCompletedTest(object sender, QuadeMex_Test.inviaMessaggioCompletedEventArgs e)
		{
			#region Memorizza database
			try
			{
                // The branch order is the same as above: zero registrations first, then zero sent,
                // then both counts alone.
                if (e.quickRegistratiCorrettamente == 0)
                {
                    if (e.erroreQuick.Length == 0)
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                            + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Scheda");
                    }
                    else
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                            + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString()
                            + "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione, "Invio Scheda");
                    }
                }
                else if (e.Result == 0)
                {
                    if (e.erroreQuick.Length == 0)
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                            + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Schede");
                    }
                    else
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                            + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString()
                            + "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione + " (" + e.erroreQuick[0].dettaglio + ")", "Invio Schede");
                    }
                }
                else
                {
                    MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                        + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Scheda");
                }

                // Because this comes after the modal box, the indicator stays on until the user
                // closes the message.
                processingControl.IsContentProcessing = false;
			}
            catch (Exception fe)
            {
                // Messsage boxes have to appear in the App thread
                if (fe.InnerException != null)
                {
                    // On failure the message is shown, the shared credentials are blanked and the
                    // busy flag is cleared, as in the other handlers.
                    MessageBox.Show("Il server ha restituito un errore: " + fe.InnerException.Message, "Errore");
                }
                else
                {
                    MessageBox.Show("Il server ha restituito un errore: " + fe.Message, "Errore");
                }

                // Reset credentials
                wsCredentials.wsUsername = string.Empty;
                wsCredentials.wsPassword = string.Empty;

                processingControl.IsContentProcessing = false;
            }
			#endregion
		}

		/// <summary>
		/// Reports the outcome of an inviaSchedaSingola call on the QuadeMex_Singola service, using
		/// the same counts, branches and error handling as the handlers above.
		/// </summary>
		private void client_inviaSchedaSingolaCompleted(object sender, QuadeMex_Singola.inviaSchedaSingolaCompletedEventArgs e)
		{
			#region Memorizza database
			try
			{
                // Zero registered cards lead to a message that includes the first server error's
                // code and description, if any.
                if (e.quickRegistratiCorrettamente == 0)
                {
                    if (e.erroreQuick.Length == 0)
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                            + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Scheda");
                    }
                    else
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                            + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString()
                            + "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione, "Invio Scheda");
                    }
                }
                else if (e.Result == 0)
                {
                    if (e.erroreQuick.Length == 0)
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                            + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Schede");
                    }
                    else
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                            + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString()
                            + "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione + " (" + e.erroreQuick[0].dettaglio + ")", "Invio Schede");
                    }
                }
                else
                {
                    MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                        + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Scheda");
                }

                // This runs after whichever message box the branches showed.
                processingControl.IsContentProcessing = false;
			}
            catch (Exception fe)
            {
                // Messsage boxes have to appear in the App thread
                if (fe.InnerException != null)
                {
                    MessageBox.Show("Il server ha restituito un errore: " + fe.InnerException.Message, "Errore");
                }
                else
                {
                    MessageBox.Show("Il server ha restituito un errore: " + fe.Message, "Errore");
                }

                // Reset credentials
                wsCredentials.wsUsername = string.Empty;
                wsCredentials.wsPassword = string.Empty;

                processingControl.IsContentProcessing = false;
            }
			#endregion
		}

		/// <summary>
		/// This is the handler attached by the menu handler above. It receives the answer from the
		/// QuadeMex_Singola_Test service and lowers the busy flag that was raised just before the
		/// send.
		/// </summary>
		private void client_inviaSchedaSingolaCompletedTest(object sender, QuadeMex_Singola_Test.inviaSchedaSingolaCompletedEventArgs e)
		{
			#region Memorizza database
			try
			{
                // For example, 1 sent, 0 registered and an empty erroreQuick: the box shows just
                // "Schede Inviate: 1" and "Schede correttamente registrate: 0".
                if (e.quickRegistratiCorrettamente == 0)
                {
                    if (e.erroreQuick.Length == 0)
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                            + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Scheda");
                    }
                    else
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                            + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString()
                            + "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione, "Invio Scheda");
                    }
                }
                else if (e.Result == 0)
                {
                    // A zero sent count with registrations present shows the first error's
                    // dettaglio in parentheses, when an error is present.
                    if (e.erroreQuick.Length == 0)
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                            + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Schede");
                    }
                    else
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                            + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString()
                            + "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione + " (" + e.erroreQuick[0].dettaglio + ")", "Invio Schede");
                    }
                }
                else
                {
                    // The normal success case: both counts are non-zero and only the counts are
                    // shown.
                    MessageBox.Show("Schede Inviate: " + e.Result.ToString()
                        + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Scheda");
                }

                // The busy flag set by the menu handler is cleared here once the user has closed
                // the result box.
                processingControl.IsContentProcessing = false;
            }
            catch (Exception fe)
            {
                // Messsage boxes have to appear in the App thread
                if (fe.InnerException != null)
                {
                    // An exception while reading the results is reported as a server error, and
                    // the stored credentials are blanked so the next send asks for them again.
                    MessageBox.Show("Il server ha restituito un errore: " + fe.InnerException.Message, "Errore");
                }
                else
                {
                    MessageBox.Show("Il server ha restituito un errore: " + fe.Message, "Errore");
                }

                // Reset credentials
                wsCredentials.wsUsername = string.Empty;
                wsCredentials.wsPassword = string.Empty;

                // This clears the flag on the failure path too, so the form never stays in the
                // busy state after a completed call.
                processingControl.IsContentProcessing = false;
            }
			#endregion
		}

		/// <summary>
		/// The window's SourceInitialized event arrives here, and the handler takes no action.
		/// </summary>
		private void quickDiabeteForm_SourceInitialized(object sender, EventArgs e)
		{
		}

		#endregion
	}
}
