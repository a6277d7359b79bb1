/*
 * Checks the audit form, builds a secondary-prevention results message from its controls and sends
 * it asynchronously to a web service through the generated QuadeMex_Test proxy. The click handler
 * checks the project filter, the typed totals and the audit dates in turn, and stops with a
 * warning at the first check that fails. It then asks for credentials in a modal dialog and checks
 * the connection. Next it fills nine result sections, nearly all from integers stored in label Tag
 * properties, wraps them with a header and starts the send. The shared wsCredentials values supply
 * the service login, and the catch block clears them when a failure is not classed as invalid
 * data.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Net;
using System.Net.NetworkInformation;
using System.Web;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Audit.xaml
    /// </summary>
    public partial class Audit : Window
    {
        /// <summary>
        /// Works in a fixed order: form checks first, then the credentials dialog, then the
        /// connection check, then message building and the asynchronous send. A failed check shows
        /// a warning and returns, so nothing after it runs. Exceptions raised along the way,
        /// including parse failures while the message is built, reach the single catch block at the
        /// end.
        /// </summary>
        private void menuItemSpedisciRisultatiAuditPrevenzSecondariaTest_Click(object sender, RoutedEventArgs e)
        {
            // Starts false, so the send only goes ahead when the dialog closes with a true
            // DialogResult. A cancelled or closed dialog ends the method with no message.
            bool is_credentials_OK = false;

            // The try covers validation, message building and the start of the send. Failures that
            // happen after inviaMessaggioAsync returns come back through the completed event, as
            // with any event-based asynchronous proxy call, and are not thrown here.
            try
            {
                // se non è stato impostato il filtro sul 'Studio E.L.L.'
                if (comboBoxFiltroProgetto.Text != "Studio E.L.L.")
                {
                    // The combo box text must match the quoted string exactly and
                    // case-sensitively. Any other project, or no selection, stops here before any
                    // prompt or network use.
                    System.Windows.MessageBox.Show("Si prega di impostare 'Filtra per Progetto' alla voce 'Studio E.L.L.'.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
                    // Each validation return comes before the credentials dialog, so the user is
                    // never asked to log in for a form that cannot be sent.
                    return; // esce
                }

                if ((textBoxTotaleAssistiti.Text == string.Empty) || (textBoxTotalePazientiDiabete.Text == string.Empty))
                {
                    // Only an exactly empty string is rejected. Text made only of spaces passes
                    // this check and then fails when Convert.ToInt32 parses it.
                    System.Windows.MessageBox.Show("Si prega di riportare il totale degli assistiti nel campo TOTALE ASSISTITI. Inoltre, per lo studio E.L.L., si prega di inserire nel campo TOTALE ASSISTITI DIABETICI il numero di pazienti con MCCV.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return; // esce
                }

                // The picker Value acts as a nullable date, since the header later reads its
                // .Value. Nullable<T>.ToString returns an empty string when no value is set, so
                // this comparison catches an unset date.
                if (datePickerDataInizio.Value.ToString() == string.Empty || datePickerDataFine.Value.ToString() == string.Empty)
                {
                    System.Windows.MessageBox.Show("Non hai inserito la data di inizio Audit e/o la data di fine Audit. Si prega di inserirli facendo attenzione che rispecchino le date di inizio e fine estrazione dati impostate nel gestionale.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return; // esce
                }

                // Both sides go through Convert.ToInt32, so text that is not an integer throws a
                // FormatException, which the catch block below reports as invalid data. The
                // empty-text check at line 34 has to run first, because Convert.ToInt32 on an
                // empty string also throws. Worked example: typing 120 when the tag holds 135
                // stops the send, while 135 or more lets it continue.
                if (Convert.ToInt32(textBoxTotalePazientiDiabete.Text) < Convert.ToInt32(labelRisultatoTotalePazienti.Tag.ToString()))
                {
                    System.Windows.MessageBox.Show("Il numero di pazienti con MCCV immesso risulta minore del numero di pazienti gestiti col Quick. Si prega di verificare nel proprio gestionale il numero in questione.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return; // esce
                }

                // digita le credenziali di accesoo
                Credentials credenziali = new Credentials();
                credenziali.ShowDialog();
                // Comparing the nullable DialogResult with true treats both false and null as a
                // refusal.
                if (credenziali.DialogResult == true)
                {
                    is_credentials_OK = true;
                }
                else
                {
                    is_credentials_OK = false;
                }

                // se l'utente ha inserito password ed username
                if (is_credentials_OK)
                {
                    // se ci sono i permessi di accesso ad internet
                    if (CheckConnection())
                    {
                        // istanzia il wrapper WSDL per receiver WEB application
                        QuadeMex_Test.QuickTest f = new QuadeMex_Test.QuickTest();
                        // A new proxy is created on every click. The completed handler attached
                        // below therefore belongs only to this send, and handlers do not build up
                        // over repeated clicks.
                        f.Url = "https://www.quick-audit.example/quick-test/services/Quick?wsdl";
                        
                        // Username and password come from the shared wsCredentials fields, not
                        // from the dialog object. The catch block empties these same fields after
                        // a failure that is not a data error.
                        NetworkCredential myNetworkCredential = new NetworkCredential(wsCredentials.wsUsername, wsCredentials.wsPassword);

                        // A malformed address would make the Uri constructor throw
                        // UriFormatException, which ends in the catch block.
                        Uri uri = new Uri(f.Url);

                        // NetworkCredential.GetCredential returns the credential itself whatever
                        // URI and scheme are passed. Credentials therefore ends up holding the
                        // username and password built just above.
                        ICredentials credentials = myNetworkCredential.GetCredential(uri, "Basic");

                        f.Credentials = credentials;

                        // definisce il metodo asincrono per estrarre il risultato da web service
                        f.inviaMessaggioCompleted += new QuadeMex_Test.inviaMessaggioCompletedEventHandler(client_inviaMessaggioRisultatiCompletedTest);

                        // Once the endpoint has authenticated, PreAuthenticate lets the proxy send
                        // the Authorization header on later requests without waiting for a 401
                        // challenge each time. It is set before the send starts.
                        f.PreAuthenticate = true;

                        //preparo la testata del messaggio
                        QuadeMex_Test.Header h = new QuadeMex_Test.Header();
                        // The message type string is set to match the single
                        // RisultatiPrevenzSecondaria object placed in the body further down.
                        // Header and body each carry the version string 1.0.
                        h.tipoMessaggioQuick = "RisultatiPrevenzSecondaria";
                        // Reading .Value.Value is safe only because the date check has already
                        // returned when either picker was empty. Moved ahead of that check, this
                        // read would throw InvalidOperationException for an unset date.
                        h.dataInizio = datePickerDataInizio.Value.Value;
                        h.dataFine = datePickerDataFine.Value.Value;
                        h.versione = "1.0";

                        // preparo il body del messaggio
                        QuadeMex_Test.RisultatiPrevenzSecondaria body_RisultatiAudit = new QuadeMex_Test.RisultatiPrevenzSecondaria();
                        // One object per result section, nine in all. Each is filled from the form
                        // and then assigned to the matching property of body_RisultatiAudit before
                        // the next section starts.
                        QuadeMex_Test.RisultatiPrevenzSecondariaDiagnosi RisultatiPrevenzSecondariaDiagnosi = new QuadeMex_Test.RisultatiPrevenzSecondariaDiagnosi();
                        QuadeMex_Test.RisultatiPrevenzSecondariaEtaSesso RisultatiPrevenzSecondariaEtaSesso = new QuadeMex_Test.RisultatiPrevenzSecondariaEtaSesso();
                        QuadeMex_Test.RisultatiPrevenzSecondariaFollowUp RisultatiPrevenzSecondariaFollowUp = new QuadeMex_Test.RisultatiPrevenzSecondariaFollowUp();
                        QuadeMex_Test.RisultatiPrevenzSecondariaRegistrazioniAnno RisultatiPrevenzSecondariaRegistrazioniAnno = new QuadeMex_Test.RisultatiPrevenzSecondariaRegistrazioniAnno();
                        QuadeMex_Test.RisultatiPrevenzSecondariaBMI RisultatiPrevenzSecondariaBMI = new QuadeMex_Test.RisultatiPrevenzSecondariaBMI();
                        QuadeMex_Test.RisultatiPrevenzSecondariaFRPrimari RisultatiPrevenzSecondariaFRPrimari = new QuadeMex_Test.RisultatiPrevenzSecondariaFRPrimari();
                        QuadeMex_Test.RisultatiPrevenzSecondariaFRMultipli RisultatiPrevenzSecondariaFRMultipli = new QuadeMex_Test.RisultatiPrevenzSecondariaFRMultipli();
                        QuadeMex_Test.RisultatiPrevenzSecondariaDannoOrgano RisultatiPrevenzSecondariaDannoOrgano = new QuadeMex_Test.RisultatiPrevenzSecondariaDannoOrgano();
                        QuadeMex_Test.RisultatiPrevenzSecondariaTerapiaInCorso RisultatiPrevenzSecondariaTerapiaInCorso = new QuadeMex_Test.RisultatiPrevenzSecondariaTerapiaInCorso();

                        body_RisultatiAudit.versione = "1.0";

                        // Every count field follows this pattern. A null Tag sends 0. A Tag whose
                        // text is not an integer throws FormatException, and one beyond Int32
                        // range throws OverflowException; both end in the catch block. The value
                        // sent is whatever integer sits in Tag, whatever the label displays. This
                        // Tag is the same one compared with the MCCV total earlier, so the number
                        // sent matches the one checked.
                        RisultatiPrevenzSecondariaDiagnosi.TotalePazientiGestitiQuick = (labelRisultatoTotalePazienti.Tag != null) ? (Convert.ToInt32(labelRisultatoTotalePazienti.Tag.ToString())) : 0;

                        if (textBoxTotaleAssistiti.Text != string.Empty)
                        {
                            // Convert.ToInt32 parses with the current culture and integer style.
                            // "1500" gives 1500, while a grouped "1.500" throws FormatException.
                            RisultatiPrevenzSecondariaDiagnosi.TotaleAssistiti = Convert.ToInt32(textBoxTotaleAssistiti.Text);
                            // The Specified flag tells the XML serializer to write the optional
                            // TotaleAssistiti value. Without it, the number set above would not
                            // appear in the message.
                            RisultatiPrevenzSecondariaDiagnosi.TotaleAssistitiSpecified = true;
                        }
                        if (textBoxTotalePazientiDiabete.Text != string.Empty)
                        {
                            // Carries the MCCV count the user typed, which the earlier check
                            // required to be at least the Quick-managed total. Its Specified flag
                            // works the same way as the one for TotaleAssistiti.
                            RisultatiPrevenzSecondariaDiagnosi.TotaleAssistitiDiabetici = Convert.ToInt32(textBoxTotalePazientiDiabete.Text);
                            RisultatiPrevenzSecondariaDiagnosi.TotaleAssistitiDiabeticiSpecified = true;
                        }

                        // The rest of the diagnosis section comes from label Tags under the
                        // null-to-0 rule. The two Prevalenza labels feed Numero fields, so their
                        // Tags must hold integers like every other count.
                        RisultatiPrevenzSecondariaDiagnosi.TotalePazientiDiabeticiQuick = (labelTotalePazientiDiabete.Tag != null) ? (Convert.ToInt32(labelTotalePazientiDiabete.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDiagnosi.TotaleAlterataGlicemiaDigiuno = (labelTotalePazientiAlterataGlicemiaADigiuno.Tag != null) ? (Convert.ToInt32(labelTotalePazientiAlterataGlicemiaADigiuno.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDiagnosi.TotaleRidottaTolleranzaGlucosio = (labelTotalePazientiRidottaTolleranzaAlGlucosio.Tag != null) ? (Convert.ToInt32(labelTotalePazientiRidottaTolleranzaAlGlucosio.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDiagnosi.NumeroAlterataGlicemiaDigiuno = (labelPrevalenzaAlterataGlicemiaADigiuno.Tag != null) ? (Convert.ToInt32(labelPrevalenzaAlterataGlicemiaADigiuno.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDiagnosi.NumeroRidottaTolleranzaGlucosio = (labelPrevalenzaRidottaTolleranzaAlGlucosio.Tag != null) ? (Convert.ToInt32(labelPrevalenzaRidottaTolleranzaAlGlucosio.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDiagnosi.NumeroPazientiDiabeteMCVBaseIschemicaDocumentata = (labelPercentualePazientiConDiabeteEMCV.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConDiabeteEMCV.Tag.ToString())) : 0;

                        body_RisultatiAudit.Diagnosi = RisultatiPrevenzSecondariaDiagnosi;

                        // Age and sex section. The two Rilevazione counts follow the same Tag rule
                        // as the other fields.
                        RisultatiPrevenzSecondariaEtaSesso.NumeroPazientiRilevazioneEta = (labelPercentualeRilevazioneEta.Tag != null) ? (Convert.ToInt32(labelPercentualeRilevazioneEta.Tag.ToString())) : 0;
                        // Unlike every other field, mean age is read from the label's displayed
                        // Content and parsed as a decimal with the current culture. Under an
                        // Italian culture, for example, the text 65,4 becomes 65.4. A null Content
                        // sends 0, and non-numeric text throws FormatException into the catch
                        // block.
                        RisultatiPrevenzSecondariaEtaSesso.EtaMedia = (labelEtaMedia.Content != null) ? (Convert.ToDecimal(labelEtaMedia.Content.ToString())) : 0;
                        RisultatiPrevenzSecondariaEtaSesso.NumeroPazientiRilevazioneSesso = (labelPercentualeRilevazioneSesso.Tag != null) ? (Convert.ToInt32(labelPercentualeRilevazioneSesso.Tag.ToString())) : 0;
                        // Female and male counts are read separately from their own Tags. This
                        // code does not check that they add up to any total.
                        RisultatiPrevenzSecondariaEtaSesso.NumeroFemmine = (labelPercentualeFemmine.Tag != null) ? (Convert.ToInt32(labelPercentualeFemmine.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaEtaSesso.NumeroMaschi = (labelPercentualeMaschi.Tag != null) ? (Convert.ToInt32(labelPercentualeMaschi.Tag.ToString())) : 0;

                        body_RisultatiAudit.EtaSesso = RisultatiPrevenzSecondariaEtaSesso;

                        // Follow-up section: eight counts, each taken from the Tag of the label
                        // whose name matches the field, with a null Tag sent as 0.
                        RisultatiPrevenzSecondariaFollowUp.NumeroPazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnno = (labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFollowUp.NumeroPazientiAlmeno1RegistrazioneBMIUltimoAnno = (labelPercentualePazientiUnaRegistrazioneBMI.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneBMI.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFollowUp.NumeroPazientiAlmeno1RegistrazioneCirconferenzaAddome = (labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFollowUp.NumeroPazientiFumatori = (labelPercentualePazientiFumatori.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiFumatori.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFollowUp.NumeroPazientiPromozioneAutomonitoraggio = (labelPercentualePazientiPromozioneAutomonitoraggio.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiPromozioneAutomonitoraggio.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFollowUp.NumeroPazientiPromozioneAttivitaFisica = (labelPercentualePazientiPromozioneAttivitaFisica.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiPromozioneAttivitaFisica.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFollowUp.NumeroPazientiPromozioneDisassuefazioneFumo = (labelPercentualePazientiPromozioneDisassuefazioneFumo.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiPromozioneDisassuefazioneFumo.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFollowUp.NumeroPazientiCorrettaAssunzioneAlcool = (labelPercentualePazientiCorrettaAssunzioneAlcool.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiCorrettaAssunzioneAlcool.Tag.ToString())) : 0;

                        body_RisultatiAudit.FollowUp = RisultatiPrevenzSecondariaFollowUp;

                        // Seventeen per-exam registration counts. Each field is paired with its
                        // label by hand: for example, the Cockroft clearance field reads
                        // labelPercentualePazientiUnaRegistrazioneCreatinaClearance. Renaming a
                        // label means editing its line here.
                        RisultatiPrevenzSecondariaRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEmoglobinaGlicata = (labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneCreatininemia = (labelPercentualePazientiUnaRegistrazioneCreatininemia.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneCreatininemia.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneCreatinaClearanceCockroft = (labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneMicroalbuminuria = (labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneRetinopatiaDiabetica = (labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneWinsor = (labelPercentualePazientiUnaRegistrazioneWinsor.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneWinsor.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneNeuropatiaDiabetica = (labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEcocardiografiaUltimi3Anni = (labelPercentualePazientiUnaRegistrazioneEcocardiografia.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEcocardiografia.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneECG = (labelPercentualePazientiUnaRegistrazioneECG.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneECG.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEOPiedeDiabetico = (labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazionePAS = (labelPercentualePazientiPAS.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiPAS.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazionePAD = (labelPercentualePazientiPAD.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiPAD.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloTotale = (labelPercentualePazientiColesteroloTotale.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiColesteroloTotale.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloHDL = (labelPercentualePazientiColesteroloHDL.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiColesteroloHDL.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneTrigliceridemia = (labelPercentualePazientiTrigliceridemia.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrigliceridemia.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloLDL = (labelPercentualePazientiColesteroloLDL.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiColesteroloLDL.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneUricemia = (labelPercentualePazientiUricemia.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiUricemia.Tag.ToString())) : 0;

                        body_RisultatiAudit.RegistrazioniAnno = RisultatiPrevenzSecondariaRegistrazioniAnno;

                        // BMI and waist section: four BMI bands, then three male and three female
                        // waist bands. Label names use Fra and CA where the fields use Tra and
                        // CirconferenzaAddome; for example, NumeroPazientiBMITra25e27 reads
                        // labelPercentualePazientiConBMIFra25e27.
                        RisultatiPrevenzSecondariaBMI.NumeroPazientiBMIMin25 = (labelPercentualePazientiConBMIMin25.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConBMIMin25.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaBMI.NumeroPazientiBMITra25e27 = (labelPercentualePazientiConBMIFra25e27.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConBMIFra25e27.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaBMI.NumeroPazientiBMITra27e30 = (labelPercentualePazientiConBMIFra27e30.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConBMIFra27e30.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaBMI.NumeroPazientiBMIMag30 = (labelPercentualePazientiConBMIMag30.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConBMIMag30.Tag.ToString())) : 0;
                        // Male waist bands read the CA labels at 90 and 102, and female bands read
                        // those at 80 and 88. Only the field name on the left shows which sex a
                        // label's count is sent as.
                        RisultatiPrevenzSecondariaBMI.NumeroPazientiMaschiCirconferenzaAddomeMin90 = (labelPercentualePazientiConCAMin90.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConCAMin90.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaBMI.NumeroPazientiMaschiCirconferenzaAddomeTra90e102 = (labelPercentualePazientiConCAMag90Min102.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConCAMag90Min102.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaBMI.NumeroPazientiMaschiCirconferenzaAddomeMag102 = (labelPercentualePazientiConCAMag102.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConCAMag102.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaBMI.NumeroPazientiFemmineCirconferenzaAddomeMin80 = (labelPercentualePazientiConCAMin80.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConCAMin80.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaBMI.NumeroPazientiFemmineCirconferenzaAddomeTra80e88 = (labelPercentualePazientiConCAMag80Min88.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConCAMag80Min88.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaBMI.NumeroPazientiFemmineCirconferenzaAddomeMag88 = (labelPercentualePazientiConCAMag88.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConCAMag88.Tag.ToString())) : 0;

                        body_RisultatiAudit.BMI = RisultatiPrevenzSecondariaBMI;

                        // Primary risk factor section: six HbA1c bands, six blood-pressure bands,
                        // five LDL bands and the smoker and non-smoker pair. Label names write
                        // decimal points as underscores, so NumeroPazientiHbA1cTra65e7 reads the
                        // label ending HbA1cMag6_5Min7.
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiHbA1cMin65 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiHbA1cTra65e7 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiHbA1cTra7e75 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiHbA1cTra75e8 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiHbA1cTra8e9 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiHbA1cMag9 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Tag.ToString())) : 0;
                        // This field combines two pressures, but its label is named only
                        // PAS130PAD80. The Mag and Min direction given in the field name does not
                        // appear in the label name.
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiPASMag130PADMin80 = (labelPercentualePazientiPAS130PAD80.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiPAS130PAD80.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiPASMin130 = (labelPercentualePazientiPAS130.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiPAS130.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiPASTra131e140 = (labelPercentualePazientiPAS131_140.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiPAS131_140.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiPASTra141e150 = (labelPercentualePazientiPAS141_150.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiPAS141_150.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiPASTra151e160 = (labelPercentualePazientiPAS151_160.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiPAS151_160.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiPASMag160 = (labelPercentualePazientiPAS160.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiPAS160.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiColesteroloLDLMag160 = (labelPercentualePazientiConCLDL160.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConCLDL160.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiColesteroloLDLTra130e160 = (labelPercentualePazientiConCLDL130_160.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConCLDL130_160.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiColesteroloLDLTra100e129 = (labelPercentualePazientiConCLDL100_129.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConCLDL100_129.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiColesteroloLDLTra70e99 = (labelPercentualePazientiConCLDL70_99.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConCLDL70_99.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiColesteroloLDLMin70 = (labelPercentualePazientiConCLDL70.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiConCLDL70.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiDiabeteFumatori = (labelPercentualePazientiDiabeteFumatori.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiDiabeteFumatori.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRPrimari.NumeroPazientiDiabeteNonFumatori = (labelPercentualePazientiDiabeteNonFumatori.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiDiabeteNonFumatori.Tag.ToString())) : 0;

                        body_RisultatiAudit.FRPrimari = RisultatiPrevenzSecondariaFRPrimari;

                        // Multiple risk factor section: seven combinations, each label a shortened
                        // form of its field name. The labels spell the prefix Hb1Ac, while the
                        // fields spell it HbA1c, so a search for one spelling will not find the
                        // other.
                        RisultatiPrevenzSecondariaFRMultipli.NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSi = (labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRMultipli.NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100 = (labelPercentualePazientiHb1Ac7PAS130LDL100.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130LDL100.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRMultipli.NumeroPazientiHbA1cMag7PASMag130FumoSi = (labelPercentualePazientiHb1Ac7PAS130Fumo.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130Fumo.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRMultipli.NumeroPazientiHbA1cMag7ColesteroloLDLMag100FumoSi = (labelPercentualePazientiHb1Ac7LDL100Fumo.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiHb1Ac7LDL100Fumo.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRMultipli.NumeroPazientiHbA1cMag7ColesteroloLDLMag100 = (labelPercentualePazientiHb1Ac7LDL100.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiHb1Ac7LDL100.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRMultipli.NumeroPazientiHbA1cMag7PASMag130 = (labelPercentualePazientiHb1Ac7PAS130.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaFRMultipli.NumeroPazientiHbA1cMag7FumoSi = (labelPercentualePazientiHb1Ac7Fumo.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiHb1Ac7Fumo.Tag.ToString())) : 0;

                        body_RisultatiAudit.FRMultipli = RisultatiPrevenzSecondariaFRMultipli;

                        // Organ damage section: sixteen counts, mostly in present/absent,
                        // normal/abnormal or above/below pairs, such as microalbuminuria above and
                        // below 30 and Cockroft above and below 60, plus the ACE-inhibitor
                        // subgroup.
                        RisultatiPrevenzSecondariaDannoOrgano.NumeroPazientiMicroalbuminuriaMag30 = (labelPercentualePazientiMicroalbuminuriaMag30.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMag30.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDannoOrgano.NumeroPazientiMicroalbuminuriaMag30TrattatiACEInibitori = (labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDannoOrgano.NumeroPazientiMicroalbuminuriaMin30 = (labelPercentualePazientiMicroalbuminuriaMin30.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMin30.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDannoOrgano.NumeroPazientiCockroftMag60 = (labelPercentualePazientiCockroftMag60.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiCockroftMag60.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDannoOrgano.NumeroPazientiCockroftMin60 = (labelPercentualePazientiCockroftMin60.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiCockroftMin60.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDannoOrgano.NumeroPazientiPlacchePresenti = (labelPercentualePazientiPlacchePresenti.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiPlacchePresenti.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDannoOrgano.NumeroPazientiPlaccheAssenti = (labelPercentualePazientiPlaccheAssenti.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiPlaccheAssenti.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDannoOrgano.NumeroPazientiRetinopatiaAssente = (labelPercentualePazientiRetinopatiaAssente.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiRetinopatiaAssente.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDannoOrgano.NumeroPazientiRetinopatiaNonProliferativa = (labelPercentualePazientiRetinopatiaNonProliferativa.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiRetinopatiaNonProliferativa.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDannoOrgano.NumeroPazientiRetinopatiaProliferativa = (labelPercentualePazientiRetinopatiaProliferativa.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiRetinopatiaProliferativa.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDannoOrgano.NumeroPazientiFERidotta = (labelPercentualePazientiFERidotta.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiFERidotta.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDannoOrgano.NumeroPazientiFENormale = (labelPercentualePazientiFENormale.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiFENormale.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDannoOrgano.NumeroPazientiECGFuoriNorma = (labelPercentualePazientiECGFuoriNorma.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiECGFuoriNorma.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDannoOrgano.NumeroPazientiECGNormale = (labelPercentualePazientiECGNormale.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiECGNormale.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDannoOrgano.NumeroPazientiNeuropatiaAssente = (labelPercentualePazientiNeuropatiaAssente.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiNeuropatiaAssente.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaDannoOrgano.NumeroPazientiNeuropatiaPresente = (labelPercentualePazientiNeuropatiaPresente.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiNeuropatiaPresente.Tag.ToString())) : 0;

                        body_RisultatiAudit.DannoOrgano = RisultatiPrevenzSecondariaDannoOrgano;

                        // Current therapy section: nineteen treatment counts, covering single
                        // drugs, insulin types and combinations. Each one follows the same
                        // null-Tag-to-0 rule.
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiAntidiabeticiOrali = (labelPercentualePazientiTrattatiConAntidiabeticiOrali.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConAntidiabeticiOrali.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiInsulina = (labelPercentualePazientiTrattatiConInsulina.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConInsulina.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiAntidiabeticiOraliInsulina = (labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiCombinazioneInsuline = (labelPercentualePazientiTrattatiConCombinazioneInsuline.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConCombinazioneInsuline.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiMetformina = (labelPercentualePazientiTrattatiConMetformina.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConMetformina.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiSulfaniluree = (labelPercentualePazientiTrattatiConSulfaniluree.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConSulfaniluree.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiGlitazoni = (labelPercentualePazientiTrattatiConGlitazoni.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConGlitazoni.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiRepaglinide = (labelPercentualePazientiTrattatiConRepaglinide.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConRepaglinide.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiAcarbose = (labelPercentualePazientiTrattatiConAcarbose.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConAcarbose.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiMetforminaSulfaniluree = (labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiMetforminaGlitazoni = (labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiSulfanilureeGlitazoni = (labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiInsulinaIntermedia = (labelPercentualePazientiTrattatiConInsulinaIntermedia.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaIntermedia.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiInsulinaLenta = (labelPercentualePazientiTrattatiConInsulinaLenta.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaLenta.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiInsulinaRapida = (labelPercentualePazientiTrattatiConInsulinaRapida.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaRapida.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiMetforminaInsulinaIntermediaSera = (labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiMetforminaInsulina = (labelPercentualePazientiTrattatiConMetforminaEInsulina.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaEInsulina.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiAltriIpoglicemizzanti = (labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Tag.ToString())) : 0;
                        RisultatiPrevenzSecondariaTerapiaInCorso.NumeroPazientiTrattatiAltreAssociazioniIpoglicemizzanti = (labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Tag != null) ? (Convert.ToInt32(labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Tag.ToString())) : 0;

                        body_RisultatiAudit.TerapiaInCorso = RisultatiPrevenzSecondariaTerapiaInCorso;

                        // The body holds its payload in an object array sized for exactly one
                        // element. The results object is that one item, matching the message type
                        // named in the header.
                        QuadeMex_Test.MessaggioQuickBody varBody = new QuadeMex_Test.MessaggioQuickBody();
                        varBody.Items = new object[1];
                        // After this, the code turns off Expect100Continue, a ServicePointManager
                        // setting that affects every later request in the process. It then
                        // switches on the waiting indicator and starts inviaMessaggioAsync, which
                        // returns at once and reports its outcome to the completed handler
                        // attached earlier.
                        varBody.Items[0] = body_RisultatiAudit;

                        // Utilizzare questa setting per far funzionare il web service
                        System.Net.ServicePointManager.Expect100Continue = false;

                        // Attiva il sistema di rotazione immagine caricamento stato attesa inserimento
                        processingControl.IsContentProcessing = true; // regola il processo di caricamento (on)

                        // invocazione asincrona ws
                        f.inviaMessaggioAsync(h, varBody);
                    }
                    else
                    {
                        // Reached when CheckConnection reports no connection. Unlike the catch
                        // path, the stored credentials are kept here, and the waiting indicator
                        // was never switched on.
                        System.Windows.MessageBox.Show("Impossibile accedere ad internet. Controllare le impostazioni internet e riprovare.", "Errore");
                    }
                }
            }
            catch (Exception exception)
            {

                // A count that does not parse is reported as invalid data. Otherwise the inner
                // exception usually holds the more specific cause, for example a serialization or
                // network error, so it is shown when it exists.
                bool datiNonValidi = DatiNonValidi(exception);
                // The result is kept in a variable because it decides both which message is shown
                // and, further down, whether the stored credentials are cleared.
                if (datiNonValidi)
                {
                    // Shows the outer exception's own message as the detail of the data error.
                    System.Windows.MessageBox.Show("I dati inseriti non sono validi. (Dettaglio errore: " + exception.Message + ")", "Attenzione");
                }
                else if (exception.InnerException != null)
                {
                    // Shows only the inner message; the outer exception's message is not displayed
                    // on this path.
                    System.Windows.MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + exception.InnerException.Message + ")", "Attenzione");
                }
                else
                {
                    System.Windows.MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + exception.Message + ")", "Attenzione");
                }

                //ripristina le credenziali
                if (!datiNonValidi)
                {
                    // Only failures that are not data errors clear the username and password. A
                    // typing mistake in the form keeps the login, while a failed send leaves these
                    // fields empty for the next attempt.
                    wsCredentials.wsUsername = string.Empty;
                    wsCredentials.wsPassword = string.Empty;
                }

                // chiude il sistema di rotazione immagine caricamento stato attesa inserimento
                processingControl.IsContentProcessing = false;
            }
        }
    }
}
