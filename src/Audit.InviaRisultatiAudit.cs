/*
 * Uploads the aggregate results of a diabetes audit from the Audit window to a remote SOAP
 * service, once the user agrees. The counts come mostly from the Tag values of result labels, plus
 * two optional typed totals, a mean age read from a label's Content and the two dates from the
 * pickers. They are grouped into section objects, wrapped in a header and body, and sent with one
 * asynchronous call that uses Basic credentials taken from wsCredentials. Errors raised while the
 * message is built are sorted by DatiNonValidi into an invalid-data notice or a connection notice,
 * and only the connection case clears the stored credentials. The busy indicator in
 * processingControl is shared with the completion handler, which has to switch it off once the
 * call has started.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SD = System.Data;
using System.Data.SQLite;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Audit.xaml
    /// </summary>
    public partial class Audit : Window
    {
        /// <summary>
        /// True for the errors that a value entered by the user causes while a send is built: a
        /// count that does not parse or is out of range, or an empty date picker. The result
        /// sends report them as invalid data and keep the stored credentials.
        /// </summary>
        private static bool DatiNonValidi(Exception ex)
        {
            // The is tests also match derived types, so an ObjectDisposedException, which derives
            // from InvalidOperationException, is also counted as invalid data. Types such as
            // WebException or NullReferenceException match none of the three and go to the
            // connection branch of the caller.
            return ex is FormatException || ex is OverflowException || ex is InvalidOperationException;
        }

        /// <summary>
        /// Asks the user whether to upload the audit's aggregate counts and, on Yes, builds the
        /// message and starts an asynchronous send; the method returns before the server replies,
        /// and the outcome is handled in client_inviaMessaggioRisultatiCompleted.
        /// </summary>
        private void InviaRisultatiAudit()
        {
            // The local starts as No and is replaced only by the dialog's answer, so if showing
            // the dialog throws, nothing is sent and control goes to the catch.
            MessageBoxResult response = MessageBoxResult.No;

            // The try also covers the dialog and the client setup, so every error raised before
            // the request starts reaches the same handler below.
            try
            {
                // The call is modal and blocks the UI thread until the user answers. With a YesNo
                // box the answer can only be Yes or No.
                response = MessageBox.Show("Vuoi inviare anche i risultati dell'audit?", "Invio Risultati", MessageBoxButton.YesNo, MessageBoxImage.Question);

                // On No the method returns at once, leaving processingControl and wsCredentials as
                // they were.
                if (response == MessageBoxResult.Yes)
                {
                    // A new proxy is created for every send, so each call has its own completion
                    // subscription. Handlers do not build up on a shared client when the user
                    // sends more than once.
                    QuadeMex.Quick client = new Quick_Diabete_2.QuadeMex.Quick();
                    // The address is set before the credentials are built, because the Uri passed
                    // to GetCredential is created from client.Url. Changing the endpoint here
                    // changes both in step.
                    client.Url = "https://www.quick-audit.example/quavovex-quick/services/Quick?wsdl";

                    // GetCredential with "Basic" returns the same NetworkCredential for this URI
                    // and scheme; the username and password come from wsCredentials, which must be
                    // filled in before this point.
                    System.Net.ICredentials credentials = new System.Net.NetworkCredential(wsCredentials.wsUsername, wsCredentials.wsPassword)
                        .GetCredential(new Uri(client.Url), "Basic");
                    // The NetworkCredential is built from the values wsCredentials holds at this
                    // moment. Clearing or changing wsCredentials later does not affect a request
                    // that is already in flight on this client.
                    client.Credentials = credentials;
                    // With PreAuthenticate set, the Authorization header is sent with the request
                    // instead of waiting for a 401 challenge first, which keeps the exchange to
                    // one round trip once the client has authenticated.
                    client.PreAuthenticate = true;

                    // The handler is attached before inviaMessaggioAsync is called so the
                    // completion event cannot be raised with no subscriber.
                    client.inviaMessaggioCompleted += new Quick_Diabete_2.QuadeMex.inviaMessaggioCompletedEventHandler(client_inviaMessaggioRisultatiCompleted);

                    // preparo il messaggio quick
                    QuadeMex.Header requestHeader = new QuadeMex.Header();
                    // The message type string and the version below tell the service how to read
                    // the body, so they have to match what the service expects for this payload.
                    requestHeader.tipoMessaggioQuick = "RisultatiDiabeteAudit";
                    // Value.Value throws if either date picker is empty; that exception is caught
                    // below and shown as a connection error, so both dates must be set before this
                    // method runs.
                    requestHeader.dataInizio = datePickerDataInizio.Value.Value;
                    // An empty start picker throws on the line above before this one is read, so
                    // the first empty date stops the build. The end date is copied as the picker
                    // holds it, time part included, and the code does not compare it with
                    // dataInizio.
                    requestHeader.dataFine = datePickerDataFine.Value.Value;
                    // The header version is set apart from the version on the results object
                    // further down. Both are fixed at "1.0" and are set separately.
                    requestHeader.versione = "1.0";

                    // The top-level results object is created first. The nine section objects
                    // below are created up front and filled one by one, each in its own block,
                    // before being attached.
                    QuadeMex.RisultatiDiabeteAudit risultatiDiabeteAudit = new QuadeMex.RisultatiDiabeteAudit();
                    // The Diagnosi section holds the only two optional values in the message, the
                    // typed totals. Every other field is filled from a label.
                    QuadeMex.RisultatiDiabeteAuditDiagnosi risultatiDiabeteAuditDiagnosi = new QuadeMex.RisultatiDiabeteAuditDiagnosi();
                    QuadeMex.RisultatiDiabeteAuditEtaSesso risultatiDiabeteAuditEtaSesso = new QuadeMex.RisultatiDiabeteAuditEtaSesso();
                    QuadeMex.RisultatiDiabeteAuditFollowUp risultatiDiabeteAuditFollowUp = new QuadeMex.RisultatiDiabeteAuditFollowUp();
                    QuadeMex.RisultatiDiabeteAuditRegistrazioniAnno risultatiDiabeteAuditRegistrazioniAnno = new QuadeMex.RisultatiDiabeteAuditRegistrazioniAnno();
                    QuadeMex.RisultatiDiabeteAuditBMI risultatiDiabeteAuditBMI = new QuadeMex.RisultatiDiabeteAuditBMI();
                    QuadeMex.RisultatiDiabeteAuditFRPrimari risultatiDiabeteAuditFRPrimari = new QuadeMex.RisultatiDiabeteAuditFRPrimari();
                    QuadeMex.RisultatiDiabeteAuditFRMultipli risultatiDiabeteAuditRFMultipli = new QuadeMex.RisultatiDiabeteAuditFRMultipli();
                    QuadeMex.RisultatiDiabeteAuditDannoOrgano risultatiDiabeteAuditDannoOrgano = new QuadeMex.RisultatiDiabeteAuditDannoOrgano();
                    // Each section instance is filled once and attached once, so no section object
                    // is shared between fields of the message.
                    QuadeMex.RisultatiDiabeteAuditTerapiaInCorso risultatiDiabeteAuditTerapiaInCorso = new QuadeMex.RisultatiDiabeteAuditTerapiaInCorso();

                    // risultatiDiabeteAudit
                    risultatiDiabeteAudit.versione = "1.0";

                    // diagnosi 
                    risultatiDiabeteAuditDiagnosi.TotalePazientiGestitiQuick = labelRisultatoTotalePazienti.Tag != null ? Convert.ToInt32(labelRisultatoTotalePazienti.Tag.ToString()) : 0;
                    // The two totals typed in by the user are optional. The matching Specified
                    // flag is set only when text was entered, so an empty box leaves the field out
                    // of the message instead of sending 0. Text that is not an integer throws and
                    // ends the send.
                    if (textBoxTotaleAssistiti.Text != string.Empty)
                    {
                        // Convert.ToInt32 accepts a leading sign and surrounding spaces, so " 42 "
                        // gives 42 and "-5" gives -5, which is sent as is. A value such as "1.234"
                        // throws FormatException because group separators are not allowed, and
                        // "3000000000" throws OverflowException. Both are reported as invalid
                        // data.
                        risultatiDiabeteAuditDiagnosi.TotaleAssistiti = Convert.ToInt32(textBoxTotaleAssistiti.Text);
                        // Under the XmlSerializer convention, a bool member named after a field
                        // with the suffix Specified decides whether that field is written. Leaving
                        // it false omits TotaleAssistiti however its value is set.
                        risultatiDiabeteAuditDiagnosi.TotaleAssistitiSpecified = true;
                    }
                    // Only an exactly empty string skips the block. A box holding just spaces
                    // passes the check, and Convert.ToInt32 then throws FormatException, which
                    // ends the whole send.
                    if (textBoxTotalePazientiDiabete.Text != string.Empty)
                    {
                        // This total is parsed and flagged just like TotaleAssistiti. A value here
                        // is sent even when the first box was left empty, because the two checks
                        // do not depend on each other.
                        risultatiDiabeteAuditDiagnosi.TotaleAssistitiDiabetici = Convert.ToInt32(textBoxTotalePazientiDiabete.Text);
                        // Without this flag set, TotaleAssistiticDiabetici would be left out of
                        // the serialized message even after the assignment above.
                        risultatiDiabeteAuditDiagnosi.TotaleAssistitiDiabeticiSpecified = true;
                    }
                    // Unlike the two typed totals, every Tag based count is always present in the
                    // message, and a missing Tag is sent as 0 rather than left out.
                    risultatiDiabeteAuditDiagnosi.TotalePazientiDiabeticiQuick = labelTotalePazientiDiabete.Tag != null ? Convert.ToInt32(labelTotalePazientiDiabete.Tag.ToString()) : 0;
                    // Each count goes through Tag.ToString and then Convert.ToInt32, so the Tag
                    // may hold an int or a numeric string. A Tag of 42 or "42" gives 42, but a Tag
                    // of 12.5 becomes "12.5" or "12,5" and throws FormatException, which aborts
                    // the whole send.
                    risultatiDiabeteAuditDiagnosi.TotaleAlterataGlicemiaDigiuno = labelTotalePazientiAlterataGlicemiaADigiuno.Tag != null ? Convert.ToInt32(labelTotalePazientiAlterataGlicemiaADigiuno.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDiagnosi.TotaleRidottaTolleranzaGlucosio = labelTotalePazientiRidottaTolleranzaAlGlucosio.Tag != null ? Convert.ToInt32(labelTotalePazientiRidottaTolleranzaAlGlucosio.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDiagnosi.NumeroAlterataGlicemiaDigiuno = labelPrevalenzaAlterataGlicemiaADigiuno.Tag != null ? Convert.ToInt32(labelPrevalenzaAlterataGlicemiaADigiuno.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDiagnosi.NumeroRidottaTolleranzaGlucosio = labelPrevalenzaRidottaTolleranzaAlGlucosio.Tag != null ? Convert.ToInt32(labelPrevalenzaRidottaTolleranzaAlGlucosio.Tag.ToString()) : 0;
                    // The value sent is the integer kept in the label's Tag, not the text shown in
                    // its Content. What the user sees and what is uploaded can differ if the two
                    // are set apart.
                    risultatiDiabeteAuditDiagnosi.NumeroPazientiDiabeteMCVBaseIschemicaDocumentata = labelPercentualePazientiConDiabeteEMCV.Tag != null ? Convert.ToInt32(labelPercentualePazientiConDiabeteEMCV.Tag.ToString()) : 0;
                    // Each section object is attached to the message only after all of its fields
                    // are filled, so the message does not hold a section that is only partly set.
                    risultatiDiabeteAudit.Diagnosi = risultatiDiabeteAuditDiagnosi;

                    // età e sesso
                    risultatiDiabeteAuditEtaSesso.NumeroPazientiRilevazioneEta = labelPercentualeRilevazioneEta.Tag != null ? Convert.ToInt32(labelPercentualeRilevazioneEta.Tag.ToString()) : 0;
                    // The mean age is the only value read from Content instead of Tag, and it is
                    // parsed as a decimal with the current culture. Content holding something like
                    // "—" or a number with a unit attached would throw.
                    risultatiDiabeteAuditEtaSesso.EtaMedia = labelEtaMedia.Content != null ? Convert.ToDecimal(labelEtaMedia.Content.ToString()) : 0;
                    // A label with no Tag adds 0 here without any notice, so a missing result
                    // reaches the service looking like a real zero count.
                    risultatiDiabeteAuditEtaSesso.NumeroPazientiRilevazioneSesso = labelPercentualeRilevazioneSesso.Tag != null ? Convert.ToInt32(labelPercentualeRilevazioneSesso.Tag.ToString()) : 0;
                    // The female and male counts are read separately. The code does not check that
                    // together they match NumeroPazientiRilevazioneSesso.
                    risultatiDiabeteAuditEtaSesso.NumeroFemmine = labelPercentualeFemmine.Tag != null ? Convert.ToInt32(labelPercentualeFemmine.Tag.ToString()) : 0;
                    risultatiDiabeteAuditEtaSesso.NumeroMaschi = labelPercentualeMaschi.Tag != null ? Convert.ToInt32(labelPercentualeMaschi.Tag.ToString()) : 0;
                    // EtaSesso is attached only after EtaMedia has parsed. A Content value that
                    // fails to parse throws before this line, and the message is never sent.
                    risultatiDiabeteAudit.EtaSesso = risultatiDiabeteAuditEtaSesso;

                    // followup
                    risultatiDiabeteAuditFollowUp.NumeroPazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnno = labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Tag != null ? Convert.ToInt32(labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFollowUp.NumeroPazientiAlmeno1RegistrazioneBMIUltimoAnno = labelPercentualePazientiUnaRegistrazioneBMI.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneBMI.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFollowUp.NumeroPazientiAlmeno1RegistrazioneCirconferenzaAddome = labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Tag != null ? Convert.ToInt32(labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFollowUp.NumeroPazientiFumatori = labelPercentualePazientiFumatori.Tag != null ? Convert.ToInt32(labelPercentualePazientiFumatori.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFollowUp.NumeroPazientiPromozioneAutomonitoraggio = labelPercentualePazientiPromozioneAutomonitoraggio.Tag != null ? Convert.ToInt32(labelPercentualePazientiPromozioneAutomonitoraggio.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFollowUp.NumeroPazientiPromozioneAttivitaFisica = labelPercentualePazientiPromozioneAttivitaFisica.Tag != null ? Convert.ToInt32(labelPercentualePazientiPromozioneAttivitaFisica.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFollowUp.NumeroPazientiPromozioneDisassuefazioneFumo = labelPercentualePazientiPromozioneDisassuefazioneFumo.Tag != null ? Convert.ToInt32(labelPercentualePazientiPromozioneDisassuefazioneFumo.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFollowUp.NumeroPazientiCorrettaAssunzioneAlcool = labelPercentualePazientiCorrettaAssunzioneAlcool.Tag != null ? Convert.ToInt32(labelPercentualePazientiCorrettaAssunzioneAlcool.Tag.ToString()) : 0;
                    // FollowUp is attached after all eight counts have been read. An exception
                    // from any of those parses leaves the section out, because the send is then
                    // dropped entirely.
                    risultatiDiabeteAudit.FollowUp = risultatiDiabeteAuditFollowUp;

                    // registrazioni annuali
                    risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEmoglobinaGlicata = labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneCreatininemia = labelPercentualePazientiUnaRegistrazioneCreatininemia.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneCreatininemia.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneCreatinaClearanceCockroft = labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneMicroalbuminuria = labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneRetinopatiaDiabetica = labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneWinsor = labelPercentualePazientiUnaRegistrazioneWinsor.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneWinsor.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneNeuropatiaDiabetica = labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEcocardiografiaUltimi3Anni = labelPercentualePazientiUnaRegistrazioneEcocardiografia.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEcocardiografia.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneECG = labelPercentualePazientiUnaRegistrazioneECG.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneECG.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEOPiedeDiabetico = labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Tag.ToString()) : 0;
                    // PAS and PAD are two separate counts from two labels. A patient can be
                    // counted in one and not the other, since nothing here links them.
                    risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazionePAS = labelPercentualePazientiPAS.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazionePAD = labelPercentualePazientiPAD.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAD.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloTotale = labelPercentualePazientiColesteroloTotale.Tag != null ? Convert.ToInt32(labelPercentualePazientiColesteroloTotale.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloHDL = labelPercentualePazientiColesteroloHDL.Tag != null ? Convert.ToInt32(labelPercentualePazientiColesteroloHDL.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneTrigliceridemia = labelPercentualePazientiTrigliceridemia.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrigliceridemia.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloLDL = labelPercentualePazientiColesteroloLDL.Tag != null ? Convert.ToInt32(labelPercentualePazientiColesteroloLDL.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneUricemia = labelPercentualePazientiUricemia.Tag != null ? Convert.ToInt32(labelPercentualePazientiUricemia.Tag.ToString()) : 0;
                    // RegistrazioniAnno is attached after its seventeen counts. Adding a field
                    // means both a property assignment above and a label whose Tag holds an
                    // integer.
                    risultatiDiabeteAudit.RegistrazioniAnno = risultatiDiabeteAuditRegistrazioniAnno;

                    // BMI
                    risultatiDiabeteAuditBMI.NumeroPazientiBMIMin25 = labelPercentualePazientiConBMIMin25.Tag != null ? Convert.ToInt32(labelPercentualePazientiConBMIMin25.Tag.ToString()) : 0;
                    risultatiDiabeteAuditBMI.NumeroPazientiBMITra25e27 = labelPercentualePazientiConBMIFra25e27.Tag != null ? Convert.ToInt32(labelPercentualePazientiConBMIFra25e27.Tag.ToString()) : 0;
                    risultatiDiabeteAuditBMI.NumeroPazientiBMITra27e30 = labelPercentualePazientiConBMIFra27e30.Tag != null ? Convert.ToInt32(labelPercentualePazientiConBMIFra27e30.Tag.ToString()) : 0;
                    risultatiDiabeteAuditBMI.NumeroPazientiBMIMag30 = labelPercentualePazientiConBMIMag30.Tag != null ? Convert.ToInt32(labelPercentualePazientiConBMIMag30.Tag.ToString()) : 0;
                    // The waist-circumference bands follow with three for males here, then three
                    // for females starting at NumeroPazientiFemmineCirconferenzaAddomeMin80. Each
                    // property reads the label whose band matches it, so swapping two label names
                    // would move counts between bands with no error.
                    risultatiDiabeteAuditBMI.NumeroPazientiMaschiCirconferenzaAddomeMin90 = labelPercentualePazientiConCAMin90.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMin90.Tag.ToString()) : 0;
                    risultatiDiabeteAuditBMI.NumeroPazientiMaschiCirconferenzaAddomeTra90e102 = labelPercentualePazientiConCAMag90Min102.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMag90Min102.Tag.ToString()) : 0;
                    risultatiDiabeteAuditBMI.NumeroPazientiMaschiCirconferenzaAddomeMag102 = labelPercentualePazientiConCAMag102.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMag102.Tag.ToString()) : 0;
                    risultatiDiabeteAuditBMI.NumeroPazientiFemmineCirconferenzaAddomeMin80 = labelPercentualePazientiConCAMin80.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMin80.Tag.ToString()) : 0;
                    risultatiDiabeteAuditBMI.NumeroPazientiFemmineCirconferenzaAddomeTra80e88 = labelPercentualePazientiConCAMag80Min88.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMag80Min88.Tag.ToString()) : 0;
                    risultatiDiabeteAuditBMI.NumeroPazientiFemmineCirconferenzaAddomeMag88 = labelPercentualePazientiConCAMag88.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMag88.Tag.ToString()) : 0;
                    // BMI is attached last in its block, after all ten band counts have been read.
                    risultatiDiabeteAudit.BMI = risultatiDiabeteAuditBMI;

                    // FattoriRischioPrimari
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiHbA1cMin65 = labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiHbA1cTra65e7 = labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiHbA1cTra7e75 = labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiHbA1cTra75e8 = labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiHbA1cTra8e9 = labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiHbA1cMag9 = labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Tag.ToString()) : 0;
                    // The systolic pressure counts begin with a combined PAS and PAD band,
                    // followed by five PAS bands from below 130 to above 160.
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiPASMag130PADMin80 = labelPercentualePazientiPAS130PAD80.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS130PAD80.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiPASMin130 = labelPercentualePazientiPAS130.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS130.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiPASTra131e140 = labelPercentualePazientiPAS131_140.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS131_140.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiPASTra141e150 = labelPercentualePazientiPAS141_150.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS141_150.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiPASTra151e160 = labelPercentualePazientiPAS151_160.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS151_160.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiPASMag160 = labelPercentualePazientiPAS160.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS160.Tag.ToString()) : 0;
                    // The LDL bands are read in descending order, from above 160 down to below 70,
                    // the reverse of the HbA1c block above. The property names and label names
                    // still pair up one to one.
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiColesteroloLDLMag160 = labelPercentualePazientiConCLDL160.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCLDL160.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiColesteroloLDLTra130e160 = labelPercentualePazientiConCLDL130_160.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCLDL130_160.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiColesteroloLDLTra100e129 = labelPercentualePazientiConCLDL100_129.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCLDL100_129.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiColesteroloLDLTra70e99 = labelPercentualePazientiConCLDL70_99.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCLDL70_99.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiColesteroloLDLMin70 = labelPercentualePazientiConCLDL70.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCLDL70.Tag.ToString()) : 0;
                    // The smoker and non-smoker counts close this section. They are separate from
                    // NumeroPazientiFumatori in FollowUp, which reads a different label.
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiDiabeteFumatori = labelPercentualePazientiDiabeteFumatori.Tag != null ? Convert.ToInt32(labelPercentualePazientiDiabeteFumatori.Tag.ToString()) : 0;
                    risultatiDiabeteAuditFRPrimari.NumeroPazientiDiabeteNonFumatori = labelPercentualePazientiDiabeteNonFumatori.Tag != null ? Convert.ToInt32(labelPercentualePazientiDiabeteNonFumatori.Tag.ToString()) : 0;
                    // FRPrimari carries twenty counts and is attached only when every one of them
                    // has parsed.
                    risultatiDiabeteAudit.FRPrimari = risultatiDiabeteAuditFRPrimari;

                    // FattoriRischioMultipli
                    risultatiDiabeteAuditRFMultipli.NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSi = labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRFMultipli.NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100 = labelPercentualePazientiHb1Ac7PAS130LDL100.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130LDL100.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRFMultipli.NumeroPazientiHbA1cMag7PASMag130FumoSi = labelPercentualePazientiHb1Ac7PAS130Fumo.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130Fumo.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRFMultipli.NumeroPazientiHbA1cMag7ColesteroloLDLMag100FumoSi = labelPercentualePazientiHb1Ac7LDL100Fumo.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7LDL100Fumo.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRFMultipli.NumeroPazientiHbA1cMag7ColesteroloLDLMag100 = labelPercentualePazientiHb1Ac7LDL100.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7LDL100.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRFMultipli.NumeroPazientiHbA1cMag7PASMag130 = labelPercentualePazientiHb1Ac7PAS130.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130.Tag.ToString()) : 0;
                    risultatiDiabeteAuditRFMultipli.NumeroPazientiHbA1cMag7FumoSi = labelPercentualePazientiHb1Ac7Fumo.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7Fumo.Tag.ToString()) : 0;
                    // FRMultipli goes onto the results object under its property name, whatever
                    // the name of the local variable.
                    risultatiDiabeteAudit.FRMultipli = risultatiDiabeteAuditRFMultipli;

                    // DannoOrgano
                    risultatiDiabeteAuditDannoOrgano.NumeroPazientiMicroalbuminuriaMag30 = labelPercentualePazientiMicroalbuminuriaMag30.Tag != null ? Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMag30.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDannoOrgano.NumeroPazientiMicroalbuminuriaMag30TrattatiACEInibitori = labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Tag != null ? Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDannoOrgano.NumeroPazientiMicroalbuminuriaMin30 = labelPercentualePazientiMicroalbuminuriaMin30.Tag != null ? Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMin30.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDannoOrgano.NumeroPazientiCockroftMag60 = labelPercentualePazientiCockroftMag60.Tag != null ? Convert.ToInt32(labelPercentualePazientiCockroftMag60.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDannoOrgano.NumeroPazientiCockroftMin60 = labelPercentualePazientiCockroftMin60.Tag != null ? Convert.ToInt32(labelPercentualePazientiCockroftMin60.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDannoOrgano.NumeroPazientiPlacchePresenti = labelPercentualePazientiPlacchePresenti.Tag != null ? Convert.ToInt32(labelPercentualePazientiPlacchePresenti.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDannoOrgano.NumeroPazientiPlaccheAssenti = labelPercentualePazientiPlaccheAssenti.Tag != null ? Convert.ToInt32(labelPercentualePazientiPlaccheAssenti.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDannoOrgano.NumeroPazientiRetinopatiaAssente = labelPercentualePazientiRetinopatiaAssente.Tag != null ? Convert.ToInt32(labelPercentualePazientiRetinopatiaAssente.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDannoOrgano.NumeroPazientiRetinopatiaNonProliferativa = labelPercentualePazientiRetinopatiaNonProliferativa.Tag != null ? Convert.ToInt32(labelPercentualePazientiRetinopatiaNonProliferativa.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDannoOrgano.NumeroPazientiRetinopatiaProliferativa = labelPercentualePazientiRetinopatiaProliferativa.Tag != null ? Convert.ToInt32(labelPercentualePazientiRetinopatiaProliferativa.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDannoOrgano.NumeroPazientiFERidotta = labelPercentualePazientiFERidotta.Tag != null ? Convert.ToInt32(labelPercentualePazientiFERidotta.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDannoOrgano.NumeroPazientiFENormale = labelPercentualePazientiFENormale.Tag != null ? Convert.ToInt32(labelPercentualePazientiFENormale.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDannoOrgano.NumeroPazientiECGFuoriNorma = labelPercentualePazientiECGFuoriNorma.Tag != null ? Convert.ToInt32(labelPercentualePazientiECGFuoriNorma.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDannoOrgano.NumeroPazientiECGNormale = labelPercentualePazientiECGNormale.Tag != null ? Convert.ToInt32(labelPercentualePazientiECGNormale.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDannoOrgano.NumeroPazientiNeuropatiaAssente = labelPercentualePazientiNeuropatiaAssente.Tag != null ? Convert.ToInt32(labelPercentualePazientiNeuropatiaAssente.Tag.ToString()) : 0;
                    risultatiDiabeteAuditDannoOrgano.NumeroPazientiNeuropatiaPresente = labelPercentualePazientiNeuropatiaPresente.Tag != null ? Convert.ToInt32(labelPercentualePazientiNeuropatiaPresente.Tag.ToString()) : 0;
                    // DannoOrgano is the eighth section attached. Only TerapiaInCorso remains
                    // before the body is built.
                    risultatiDiabeteAudit.DannoOrgano = risultatiDiabeteAuditDannoOrgano;

                    // terapia di fondo
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiAntidiabeticiOrali = labelPercentualePazientiTrattatiConAntidiabeticiOrali.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConAntidiabeticiOrali.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiInsulina = labelPercentualePazientiTrattatiConInsulina.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulina.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiAntidiabeticiOraliInsulina = labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiCombinazioneInsuline = labelPercentualePazientiTrattatiConCombinazioneInsuline.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConCombinazioneInsuline.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiMetformina = labelPercentualePazientiTrattatiConMetformina.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetformina.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiSulfaniluree = labelPercentualePazientiTrattatiConSulfaniluree.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConSulfaniluree.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiGlitazoni = labelPercentualePazientiTrattatiConGlitazoni.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConGlitazoni.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiRepaglinide = labelPercentualePazientiTrattatiConRepaglinide.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConRepaglinide.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiAcarbose = labelPercentualePazientiTrattatiConAcarbose.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConAcarbose.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiMetforminaSulfaniluree = labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiMetforminaGlitazoni = labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiSulfanilureeGlitazoni = labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiInsulinaIntermedia = labelPercentualePazientiTrattatiConInsulinaIntermedia.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaIntermedia.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiInsulinaLenta = labelPercentualePazientiTrattatiConInsulinaLenta.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaLenta.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiInsulinaRapida = labelPercentualePazientiTrattatiConInsulinaRapida.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaRapida.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiMetforminaInsulinaIntermediaSera = labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiMetforminaInsulina = labelPercentualePazientiTrattatiConMetforminaEInsulina.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaEInsulina.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiAltriIpoglicemizzanti = labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Tag.ToString()) : 0;
                    risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiAltreAssociazioniIpoglicemizzanti = labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Tag.ToString()) : 0;
                    // TerapiaInCorso is the last section attached. At this point every Convert
                    // call has succeeded, so only the request setup below can still fail before
                    // the send.
                    risultatiDiabeteAudit.TerapiaInCorso = risultatiDiabeteAuditTerapiaInCorso;

                    // The body is a list of items. Only the audit results object goes in it, and
                    // the message type in the header must match that object's type.
                    QuadeMex.MessaggioQuickBody requestBody = new QuadeMex.MessaggioQuickBody();
                    // The array holds exactly one element. The header's tipoMessaggioQuick must
                    // describe this object's type.
                    requestBody.Items = new object[] { risultatiDiabeteAudit };

                    // Turning off Expect100Continue makes the request go out in one step instead
                    // of first sending headers and waiting for a 100 Continue reply. The setting
                    // is on ServicePointManager, so it stays in force for every later HTTP request
                    // in the process, not only this one.
                    System.Net.ServicePointManager.Expect100Continue = false;

                    // The busy indicator is switched on just before the asynchronous call; from
                    // here on it has to be cleared by the completion handler, since this method
                    // returns at once.
                    processingControl.IsContentProcessing = true;
                    // The request starts on a background operation. Exceptions from the network
                    // arrive in the completion event and do not reach the catch below; only errors
                    // raised before the request starts are caught here.
                    client.inviaMessaggioAsync(requestHeader, requestBody);
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown while building or starting the send lands here. A format
                // error from one of the Convert calls or an empty date picker is reported as
                // invalid data; anything else as the server connection being unavailable.
                if (DatiNonValidi(ex))
                {
                    // An empty date picker also ends up here, because reading Value on an empty
                    // nullable throws InvalidOperationException. In this branch the stored
                    // credentials are kept, so the user can correct the data and send again.
                    MessageBox.Show("I dati inseriti non sono validi. (Dettaglio errore: " + ex.Message + ")", "Attenzione");
                }
                else
                {
                    // Every exception type not picked out by DatiNonValidi comes here, including
                    // errors raised while setting up the client before any network traffic.
                    MessageBox.Show("La connessione verso il server non è disponibile. (Dettaglio errore: " + ex.Message + ")", "Attenzione");
                    // Clearing the stored web service credentials means the next send attempt
                    // starts without the username and password held in wsCredentials.
                    wsCredentials.wsUsername = string.Empty;
                    // After both fields are cleared, a later send builds its NetworkCredential
                    // from empty strings unless wsCredentials is filled in again before
                    // InviaRisultatiAudit runs.
                    wsCredentials.wsPassword = string.Empty;
                }
                // The busy indicator is turned off here because the completion handler never runs
                // when the call was not started.
                processingControl.IsContentProcessing = false;
            }
        }
    }

}
