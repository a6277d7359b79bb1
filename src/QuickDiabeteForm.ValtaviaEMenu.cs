/*
 * Builds the patient's diabetes record as XML from the form's controls, sends it to a remote
 * registry service, and opens the application's secondary windows from the main menu. The send
 * path runs in order: CheckForErrors, required-field checks, an enrollment-date prompt, a
 * credentials dialog, a summary dialog, a connectivity check, and then an asynchronous web-service
 * call. That call's completion handler reports the result and clears the busy indicator that the
 * send handler set. Most menu handlers share one pattern: bring an already-owned window of the
 * same type to the front, or else create one owned by the main form.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    public partial class QuickDiabeteForm
    {
        /// <summary>
        /// Reads every value straight from the current control state, so the XML reflects whatever
        /// is on screen at the moment it is called; when anonima is true the name, surname, fiscal
        /// code and phone elements are left out and the anonymous report replaces the full one.
        /// </summary>
        private XDocument CreaSchedaDiabeteXMLValtavia(bool anonima)
        {
            // Container for the prescribed-drug list; despite the variable name it is emitted as
            // the "Farmaci" element inside SchedaDiabete.
            var xelemEsami = new XElement("Farmaci");

            // Enrollment date resolution: use the typed text if it parses once backslashes become
            // hyphens, else fall back to the visit date, else leave it empty.
            string dataArruolamento = "";
            DateTime dtTmp;
            // The stored value is the hyphenated text itself, not a reformatted date, so the
            // original day and month order is kept; the fallback uses ToShortDateString, whose
            // format depends on the current culture.
            if (DateTime.TryParse(textBoxDataArruolamento.Text.Replace(@"\", "-"), out dtTmp))
                dataArruolamento = textBoxDataArruolamento.Text.Replace(@"\", "-");
            else
                if (datePickerDataVisita.Value != null)
                    dataArruolamento = ((DateTime)datePickerDataVisita.Value).ToShortDateString();
                else
                    dataArruolamento = "";


            // Items in the list that are not Farmaco instances are skipped silently, so the
            // "Farmaci" element can end up empty.
            foreach (var item in listFarmaci.Items)
            {
                if (item is Farmaco)
                {
                    // The prescription date is written as yyyy-MM-dd regardless of culture; in the
                    // prescription name "/" becomes "-" and the "®" and "·" characters become
                    // spaces, while the other fields are written as they are.
                    var xElemFarmaco = new XElement("Farmaco",
                        new XElement("data_prescrizione", ((Farmaco)item).DataPrescrizioneDateTime.ToString("yyyy-MM-dd")),
                        new XElement("nome_prescrizione", ((Farmaco)item).NomePrescrizione.Replace("/", "-").Replace("®", " ").Replace("·", " ")),
                        new XElement("nome_principio_attivo", ((Farmaco)item).NomePrincipioAttivo),
                        new XElement("codice_atc_significativo", ((Farmaco)item).CodiceATCSignificativo),
                        new XElement("farmaco_continuativo", ((Farmaco)item).FarmacoContinuativo),
                        new XElement("tipo_concessione", ((Farmaco)item).TipoConcessione),
                        new XElement("quantita", ((Farmaco)item).Quantita),
                        new XElement("prezzo", ((Farmaco)item).Prezzo));
                    xelemEsami.Add(xElemFarmaco);
                }
            }

            // XElement ignores null content, so each "anonima ? null : ..." entry simply drops
            // that element; checkbox values are nullable booleans and an unset one produces an
            // empty element.
            var xDoc = new XDocument(
                                    new XElement("SchedaDiabete",
                                        new XElement("DiagnosiStadiazione", textBlockDiagnosiTitolo.Text),
                                        new XElement("GlicemiaFPG",textBoxGlicemiaFPG.Text),
                                        new XElement("Glicemiapstcarico", textBoxGlicemiapstcarico.Text),
                                        new XElement("Sintomi", checkBoxSintomi.IsChecked),
                                        new XElement("Glicosuria", checkBoxGlicosuria.IsChecked),
                                        new XElement("GlicemiaRandom", textBoxGlicemiaRandom.Text),
                                        new XElement("Diabete1aDiagnosi", checkBoxDiabete1aDiagnosi.IsChecked),
                                        new XElement("TerapiaInCorso", comboBoxTerapiaInCorso.Text),
                                        new XElement("CirconferenzaAddome", textBoxCirconferenzaAddome.Text),
                                        new XElement("BMI", textBlockBMI.Text),
                                        new XElement("EmoglobinaGlicataHbA1c", textBoxEmoglobinaGlicataHbA1c.Text),
                                        new XElement("MCVIschemia", checkBoxMCVIschemia.IsChecked),
                                        new XElement("AutomonitoraggioDiabete", comboBoxAutomonitoraggioDiabete.Text),
                                        new XElement("DisassuefazioneFumo", comboBoxDisassuefazioneFumo.Text),
                                        new XElement("PromozioneAttivitaFisica", comboBoxPromozioneAttivitaFisica.Text),
                                        new XElement("CorrettaAssunzioneAlcool", comboBoxCorrettaAssunzioneAlcool.Text),
                                        new XElement("PAS", textBoxPAS.Text),
                                        new XElement("PAD", textBoxPAD.Text),
                                        new XElement("ColesteroloHDL", textBoxColesteroloHDL.Text),
                                        new XElement("ColesteroloTotale", textBoxColesteroloTotale.Text),
                                        new XElement("Trigliceridemia", textBoxTrigliceridemia.Text),
                                        new XElement("ColesteroloLDL", textBlockColesteroloLDL.Text),
                                        new XElement("Uricemia", textBoxUricemia.Text),
                                        new XElement("TerapiaIpocolesterolemizzante", checkBoxTerapiaIpocolesterolemizzante.IsChecked),
                                        new XElement("LivelloRCV", textBlockLivelloRCV.Text),
                                        new XElement("LivelloCLDLpre", textBoxLivelloCLDLpre.Text),
                                        new XElement("TargetCLDL", textBlockTargetCLDL.Text),
                                        new XElement("RidCLDLRaggTarget", textBlockRidCLDLRaggTarget.Text),
                                        new XElement("Creatininemia", textBoxCreatininemia.Text),
                                        new XElement("CreatininaClearanceCockroft", textBlockCreatininaClearanceCockroft.Text),
                                        new XElement("Microalbuminuria", textBoxMicroalbuminuria.Text),
                                        new XElement("RetinopatiaDiabetica", comboBoxRetinopatiaDiabetica.Text),
                                        new XElement("PlaccheEcodoppler", comboBoxPlaccheEcodoppler.Text),
                                        new XElement("Winsor", textBoxWinsor.Text),
                                        new XElement("NeuropatiaDiabetica", comboBoxNeuropatiaDiabetica.Text),
                                        new XElement("Ecocardiografia", comboBoxEcocardiografia.Text),
                                        new XElement("ECG",comboBoxECG.Text),
                                        new XElement("PiedeDiabetico", comboBoxPiedeDiabetico.Text),
                                        new XElement("FarmacoConsigliato1", comboBoxPrimoFarmacoConsigliato.Text),
                                        new XElement("FarmacoConsigliato2", comboBoxSecondoFarmacoConsigliato.Text),
                                        new XElement("FarmacoConsigliato3", comboBoxTerzoFarmacoConsigliato.Text),
                                        new XElement("TipoPrescrizione", comboBoxTipoPrescrizioneFarmaco.Text),
                                        new XElement("MotivazionePrescrittiva", comboBoxMotPrescrittivaFarmaco.Text),
                                        new XElement("Note", textBoxNote.Text),
                                        new XElement("DataArruolamento", dataArruolamento),
                                        new XElement("EsameUrine", comboBoxEsameUrine.Text),
                                        new XElement("EOCardiovascolare", comboBoxEOCardiovascolare.Text),
                                        new XElement("EONeurologico", comboBoxEONeurologico.Text),
                                        new XElement("AST", textBoxAST.Text),
                                        new XElement("ALT", textBoxALT.Text),
                                        new XElement("GGT", textBoxGGT.Text),
                                        new XElement("Emocromo", comboBoxEmocromo.Text),
                                        new XElement("ConsigliAlimentari", comboBoxConsigliAlimentari.Text),
                                        new XElement("ComplianceTerapia", comboBoxComplianceTerapia.Text),
                                        xelemEsami,
                                        anonima ? null : new XElement("Cognome", textBoxCognome.Text),
                                        anonima ? null : new XElement("Nome", textBoxNome.Text),
                                        new XElement("Eta", textBoxEta.Text),
                                        new XElement("Sesso", comboBoxSesso.Text),
                                        new XElement("Peso", textBoxPeso.Text),
                                        new XElement("Altezza", textBoxAltezza.Text),
                                        new XElement("Fumo", checkBoxFumo.IsChecked),
                                        new XElement("CodicePaziente", textBoxCodicePaziente.Text),
                                        anonima ? null : new XElement("CodiceFiscale", textBoxCodiceFiscale.Text),
                                        new XElement("DataVisita", datePickerDataVisita.Value),
                                        new XElement("Autore", textBoxAutore.Text),
                                        anonima ? null : new XElement("Telefono", textBoxTelefono.Text),
                                        anonima ? new XElement("Report", CreaReportAnonimo()) : new XElement("Report", CreaReport()),
                                        new XElement("ConsensoGestioneIntegrata", comboBoxGestioneIntegrata.Text),
                                        new XElement("InsorgenzaDiabete", comboBoxInsorgenza.Text)));
            // The document is returned unsaved; callers choose how to serialise it.
            return xDoc;
        }

        /// <summary>
        /// Always builds the identified (non-anonymous) record, because this string is what the
        /// send path transmits.
        /// </summary>
        private String GetXmlStringValtavia()
        {
            var xDoc = CreaSchedaDiabeteXMLValtavia(false);

            // DisableFormatting yields a single-line XML string with no indentation whitespace
            // added to the payload.
            return xDoc.ToString(SaveOptions.DisableFormatting);
        }
    

        /// <summary>
        /// Input validation elsewhere marks bad fields with a red background, and this method only
        /// reads those marks; the comparison is by reference against the shared Brushes.Red
        /// instance, so only a field painted with exactly that brush counts.
        /// </summary>
        private bool CheckForErrors()
        {
            // Every field is checked with no early exit, and the result is true if any one of them
            // is red; the cigarettes-per-day and years fields are included even though they are
            // not written to the XML.
            bool isError = false;
            if (textBoxGlicemiaFPG.Background == Brushes.Red) isError = true;
            if (textBoxGlicemiapstcarico.Background == Brushes.Red) isError = true;
            if (textBoxGlicemiaRandom.Background == Brushes.Red) isError = true;
            if (textBoxCirconferenzaAddome.Background == Brushes.Red) isError = true;
            if (textBoxEmoglobinaGlicataHbA1c.Background == Brushes.Red) isError = true;    
            if (textBoxPAS.Background == Brushes.Red) isError = true;
            if (textBoxPAD.Background == Brushes.Red) isError = true;
            if (textBoxColesteroloHDL.Background == Brushes.Red) isError = true;
            if (textBoxColesteroloTotale.Background == Brushes.Red) isError = true;
            if (textBoxTrigliceridemia.Background == Brushes.Red) isError = true;
            if (textBoxUricemia.Background == Brushes.Red) isError = true;
            if (textBoxLivelloCLDLpre.Background == Brushes.Red) isError = true;
            if (textBoxCreatininemia.Background == Brushes.Red) isError = true;
            if (textBoxMicroalbuminuria.Background == Brushes.Red) isError = true;
            if (textBoxWinsor.Background == Brushes.Red) isError = true;
            if (textBoxEta.Background == Brushes.Red) isError = true;
            if (textBoxPeso.Background == Brushes.Red) isError = true;
            if (textBoxAltezza.Background == Brushes.Red) isError = true;
            if (textBoxNumeroSigaretteDie.Background == Brushes.Red) isError = true;
            if (textBoxAnni.Background == Brushes.Red) isError = true;
            if (textBoxAST.Background == Brushes.Red) isError = true;
            if (textBoxALT.Background == Brushes.Red) isError = true;
            if (textBoxGGT.Background == Brushes.Red) isError = true;
            
            return isError;
        }

        /// <summary>
        /// Each check below ends the send with a message box unless it passes; nothing is sent
        /// until all of them, plus two dialogs, succeed.
        /// </summary>
        private void menuItemSpedisciSchedaDiabeteValtavia_Click(object sender, RoutedEventArgs e)
        {
            bool continua = false;
            string datiRiassunto = String.Empty;
            String xmlStringValtavia;
            // Starts at Yes so that a valid enrollment date lets the flow continue without asking
            // the user.
            var result = MessageBoxResult.Yes;

            try
            {
                if (CheckForErrors())
                {
                    MessageBox.Show("Alcuni campi presentano degli errori di inserimento. Si prega di correggere i valori nei campi colorati in rosso prima di inviare i dati.", "Errore", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // The visit date is nullable, and a missing value turns into an empty string
                    // here, so both a blank patient code and an unset visit date block the send.
                    if (textBoxCodicePaziente.Text == String.Empty || datePickerDataVisita.Value.ToString() == String.Empty)
                        MessageBox.Show("Per spedire la scheda è necessario indicare sia il Codice Paziente sia la Data Visita", "Errore", MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                    {

                        DateTime tmpDate;

                        // This parse uses the raw text without the backslash replacement done when
                        // the XML is built, so a backslash-separated date triggers the warning
                        // here even though the XML builder accepts it.
                        if (textBoxDataArruolamento.Text != String.Empty && DateTime.TryParse(textBoxDataArruolamento.Text, out tmpDate))
                            result = MessageBoxResult.Yes;
                        else
                            result = MessageBox.Show("Data arruolamento mancante o dal formato invalido. Continuare con l'invio?", "Attenzione", MessageBoxButton.YesNo, MessageBoxImage.Warning);

                        if (result == MessageBoxResult.Yes)
                        {
                            // The modal credentials dialog must return true before anything is
                            // sent; closing or cancelling it stops the send quietly.
                            var authDialog = new Credentials_Valtavia();
                            authDialog.ShowDialog();
                            if (authDialog.DialogResult == true)
                                continua = true;
                            else
                                continua = false;

                            if (continua)
                            {
                                // Shows the summary of what will be transmitted and needs a second
                                // explicit confirmation.
                                datiRiassunto = RiassuntoDatiValtavia();
                                var codiceFiscaleMMGDialog = new RiassuntoInvio(datiRiassunto);
                                codiceFiscaleMMGDialog.ShowDialog();
                                if (codiceFiscaleMMGDialog.DialogResult == true)
                                    continua = true;
                                else
                                    continua = false;

                                if (continua)
                                {
                                    if (CheckConnection())
                                    {
                                        // A new proxy is created and the completion handler
                                        // attached on every send, so each handler subscription
                                        // belongs to a single request.
                                        var service = new it.milaro.regport.SetDiabete {Url = "https://registry.health-authority.example:443/collector/webservices_server_diabete.php"};
                                        service.CallSetDiabeteCompleted += Valtavia_CallSetDiabeteCompleted;
                                        // Turns off the HTTP 100-Continue handshake process-wide,
                                        // so the POST body is sent at once instead of first
                                        // waiting for the server's interim reply.
                                        System.Net.ServicePointManager.Expect100Continue = false;
                                        // The busy indicator stays on until
                                        // Valtavia_CallSetDiabeteCompleted runs, or the catch
                                        // below clears it if the call cannot even be started.
                                        processingControl.IsContentProcessing = true;

                                        xmlStringValtavia = GetXmlStringValtavia();

                                        // The call returns at once and the outcome arrives on the
                                        // completion event; the MMG code saved by the credentials
                                        // step goes along with the XML and the fixed version
                                        // "1.0".
                                        service.CallSetDiabeteAsync(xmlStringValtavia, wsCredentials.wsCodiceMMG,
                                            "1.0");
                                    }
                                    else
                                        MessageBox.Show("Impossibile accedere ad internet. Controllare le impostazioni internet e riprovare.", "Errore");

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Errore alla richiesta: " + ex.Message, "Errore");
                // Any failure while preparing or starting the request clears the stored username
                // and MMG code and turns off the busy indicator.
                wsCredentials.wsUsername = String.Empty;
                wsCredentials.wsCodiceMMG = String.Empty;
                processingControl.IsContentProcessing = false;
            }
        }

        /// <summary>
        /// Runs when the asynchronous call finishes; Error is checked first because reading Result
        /// on a failed call throws.
        /// </summary>
        private void Valtavia_CallSetDiabeteCompleted(object sender, it.milaro.regport.CallSetDiabeteCompletedEventArgs e)
        {
            try
            {
                if (e.Error == null)
                {
                    // Success is the server answering "ok" in any letter case; any other text is
                    // shown to the user exactly as returned.
                    if (e.Result.RESULT.ToLower() == "ok")
                        MessageBox.Show("Risultato Invio Scheda: la scheda è stata correttamente inviata", "Risultato Invio");
                    else
                        MessageBox.Show("Risultato Invio Scheda: " + e.Result.RESULT, "Risultato Invio");
                }
                else
                    MessageBox.Show((e.Error.Message.Length > 100 ? e.Error.Message.Substring(0, 100) : e.Error.Message) + " ...", "Errore");

                // The indicator is cleared on both success and failure paths, and the catch clears
                // it again if showing a message throws.
                processingControl.IsContentProcessing = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Errore in completamento richiesta: " + ex.Message, "Errore");
                processingControl.IsContentProcessing = false;
            }
        }

        //////MENU PRINCIPALE//////
        private void menuItemGriglia_Click(object sender, RoutedEventArgs e)
        {
            // Looks for an existing Griglia among the windows this form owns; if more than one is
            // found, each is restored and focused in turn.
            bool isAlreadyOpen = false;
            foreach (var window in OwnedWindows)
            {
                if (window is Griglia)
                {
                    ((Griglia)window).WindowState = WindowState.Normal;
                    ((Griglia)window).Focus();
                    isAlreadyOpen = true;
                }
            }
            if (!isAlreadyOpen)
            {
                // The fiscal code is passed only when the window is created, so a window that is
                // already open keeps the value it was given then.
                var formGriglia = new Griglia (textBoxCodiceFiscale.Text) { Owner = quickDiabeteForm };
                formGriglia.Show();
            }
        }

        private void menuItemAudit_Click(object sender, RoutedEventArgs e)
        {
            // Same reuse-or-create pattern as the grid window, for Audit.
            bool isAlreadyOpen = false;
            foreach (var window in OwnedWindows)
            {
                if (window is Audit)
                {
                    ((Audit)window).WindowState = WindowState.Normal;
                    ((Audit)window).Focus();
                    isAlreadyOpen = true;
                }
            }
            if (!isAlreadyOpen)
            {
                var formAudit = new Audit {Owner = quickDiabeteForm};
                formAudit.Show();
            }
        }
        private void menuItemRegistro_Click(object sender, RoutedEventArgs e)
        {
            // Same reuse-or-create pattern, for Registro.
            bool isAlreadyOpen = false;
            foreach (var window in OwnedWindows)
            {
                if (window is Registro)
                {
                    ((Registro)window).WindowState = WindowState.Normal;
                    ((Registro)window).Focus();
                    isAlreadyOpen = true;
                }
            }
            if (!isAlreadyOpen)
            {
                var formRegistro = new Registro { Owner = quickDiabeteForm };
                formRegistro.Show();
            }
        }

        private void menuItemRegistroA1_Click(object sender, RoutedEventArgs e)
        {
            // Same reuse-or-create pattern, for SchedaA1.
            bool isAlreadyOpen = false;
            foreach (var window in OwnedWindows)
            {
                if (window is SchedaA1)
                {
                    ((SchedaA1)window).WindowState = WindowState.Normal;
                    ((SchedaA1)window).Focus();
                    isAlreadyOpen = true;
                }
            }
            if (!isAlreadyOpen)
            {
                var formRegistroA1 = new SchedaA1 { Owner = quickDiabeteForm };
                formRegistroA1.Show();
            }
        }

        private void menuItemRegistroAbruzzo_Click(object sender, RoutedEventArgs e)
        {
            // Same reuse-or-create pattern, for RegistroAbruzzo.
            bool isAlreadyOpen = false;
            foreach (var window in OwnedWindows)
            {
                if (window is RegistroAbruzzo)
                {
                    ((RegistroAbruzzo)window).WindowState = WindowState.Normal;
                    ((RegistroAbruzzo)window).Focus();
                    isAlreadyOpen = true;
                }
            }
            if (!isAlreadyOpen)
            {
                var formRegistroAbruzzo = new RegistroAbruzzo { Owner = quickDiabeteForm };
                formRegistroAbruzzo.Show();
            }
        }
 
        private void menuItemReport_Click(object sender, RoutedEventArgs e)
        {
            // Same reuse-or-create pattern, for Report.
            bool isAlreadyOpen = false;
            foreach (var window in OwnedWindows)
            {
                if (window is Report)
                {
                    ((Report)window).WindowState = WindowState.Normal;
                    ((Report)window).Focus();
                    isAlreadyOpen = true;
                }
            }
            if (!isAlreadyOpen)
            {
                // Both the anonymous and the full report are built once, when the window opens, so
                // later edits to the form do not show up in an already-open Report window.
                var formReport = new Report(CreaReportAnonimo(),CreaReport()) { Owner = quickDiabeteForm };
                formReport.Show();
            }
        }

        private void HyperlinkRiduzioneCLDL_Click(object sender, RoutedEventArgs e)
        {
            // Opened from the LDL-reduction hyperlink; a Window2 that is already open is restored
            // rather than opened a second time.
            bool isAlreadyOpen = false;
            foreach (var window in OwnedWindows)
            {
                if (window is Window2)
                {
                    ((Window2)window).WindowState = WindowState.Normal;
                    ((Window2)window).Focus();
                    isAlreadyOpen = true;
                }
            }
            if (!isAlreadyOpen)
            {
                var window2 = new Window2 { Owner = quickDiabeteForm };
                window2.Show();
            }
        }

        private void menuItemCeSI_Click(object sender, RoutedEventArgs e)
        {
            // Starts at No so that nothing opens unless the user explicitly confirms.
            MessageBoxResult result = MessageBoxResult.No;
            bool isAlreadyOpen = false;
            foreach (var window in OwnedWindows)
            {
                if (window is CeSI)
                {
                    ((CeSI)window).WindowState = WindowState.Normal;
                    ((CeSI)window).Focus();
                    isAlreadyOpen = true;
                }
            }
            
            // The participation warning appears only when no CeSI window is open yet; an existing
            // one is just brought forward.
            if (!isAlreadyOpen)
            {
                result = MessageBox.Show("LA SCHEDA RICHIESTA E' VALIDA SOLO PER I PARTECIPANTI AL PROGETTO ENSURING LONGER LIFE. Si prega ai non partecipanti di non inserire valori in tale scheda per non incorrere in errori.\nSi vuole procedere?", "Attenzione", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (result == MessageBoxResult.Yes)
                {
                    // Gets the identified (non-anonymous) XML built by CreaSchedaDiabeteXMLCeSI as
                    // it stands at this moment, and is owned by this instance rather than through
                    // the quickDiabeteForm reference used elsewhere.
                    var formCeSI = new CeSI(CreaSchedaDiabeteXMLCeSI(false)) { Owner = this };
                    formCeSI.Show();
                }
            }
        }

        private void menuItemInformazioni_Click(object sender, RoutedEventArgs e)
        {
            // Same reuse-or-create pattern, for the About window.
            bool isAlreadyOpen = false;
            foreach (var window in OwnedWindows)
            {
                if (window is About)
                {
                    ((About)window).WindowState = WindowState.Normal;
                    ((About)window).Focus();
                    isAlreadyOpen = true;
                }
            }
            if (!isAlreadyOpen)
            {
                var informazioni = new About { Owner = quickDiabeteForm };
                informazioni.Show();
            }

        }
        private void MenuItemStabilOGraph_Click(object sender, RoutedEventArgs e)
        {
            // No check for an open instance here, so each click opens another StabilOGraph window,
            // loaded with the current fiscal code, first name and surname.
            var stabilograph = new StabilOGraph(textBoxCodiceFiscale.Text, textBoxNome.Text, textBoxCognome.Text) { Owner = quickDiabeteForm };
            stabilograph.Show();
        }
        

        private void menuItemStampa_Click(object sender, RoutedEventArgs e)
        {
            var printDialog = new System.Windows.Controls.PrintDialog();
            // GetValueOrDefault maps a dismissed dialog (null) to false, so printing happens only
            // when the user confirms.
            if ((bool)printDialog.ShowDialog().GetValueOrDefault())
            {
                // Prints the main form's visual as currently rendered, not the XML record or a
                // report.
                printDialog.PrintVisual(quickDiabeteForm, "QuickDiabete 2");
            }
        }

        private void MenuItemOpzioni_Click(object sender, RoutedEventArgs e)
        {
            // Opened modally, so the main form is blocked until the options window closes.
            var opzioni = new Opzioni();
            opzioni.ShowDialog();
        }

        private void MenuItemBelrario_Click(object sender, RoutedEventArgs e)
        {
            // Starts Internet Explorer directly with a fixed address rather than the system's
            // default browser.
            System.Diagnostics.Process.Start("iexplore.exe", "http://www.software-vendor.example");
        }

        private void menuItemAppropriatezza_Click(object sender, RoutedEventArgs e)
        {
            // Same direct browser launch, with a different fixed address.
            System.Diagnostics.Process.Start("iexplore.exe", "http://www.clinical-guidance.example");
        }
    }
}
