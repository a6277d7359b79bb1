/*
 * Validates the audit form in an Audit window, then gathers every indicator shown on screen into
 * one RisultatiDiabeteAudit message and starts sending it through a QuickTest client. Control runs
 * through three exclusive input checks, a modal credentials dialog and a connectivity test. Only
 * when all of them pass are a Header and nine section objects filled, each field from a label's
 * Tag or a text box, and then wrapped in a MessaggioQuickBody. The completion handler is
 * subscribed before the asynchronous call, and the busy indicator is switched on only at the very
 * end. The state shared with the rest of the class is wsCredentials, which is read for the request
 * and cleared after some failures, and processingControl, whose busy flag this method sets and the
 * catch clears.
 */
using System;
using System.Data.SQLite;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Quick_Diabete_2.QuadeMex_Test;

namespace Quick_Diabete_2;

/// <summary>
///     Logica di interazione per Audit.xaml
/// </summary>
public partial class Audit : Window
{
	/// <summary>
	/// Checks the entered totals and audit dates, asks for credentials, copies every indicator on
	/// screen into one RisultatiDiabeteAudit message and starts an asynchronous send. The reply is
	/// handled in client_inviaMessaggioRisultatiCompletedTest, not here.
	/// </summary>
	private void menuItemSpedisciRisultatiAuditTest_Click(object sender, RoutedEventArgs e)
    {
        // flag stays false on every validation failure, so only a confirmed credentials dialog can
        // reach the sending code.
        var flag = false; 
        // One catch covers everything below, from the parsing inside the third check to the start
        // of the send. Any exception therefore ends the method with a message box instead of
        // escaping the click handler, and nothing is rethrown.
        try
        {
            // Only emptiness is checked here. Text such as "abc" or "1.200" passes this test and
            // fails later in Convert.ToInt32, which ends in the catch.
            if (textBoxTotaleAssistiti.Text == string.Empty || textBoxTotalePazientiDiabete.Text == string.Empty)
            {
                // The three checks are exclusive and run in order, so only the first failing one
                // is reported. For example, with an empty total and an empty start date, only this
                // message appears, and the dates are checked only on a later click after the total
                // is filled in.
                MessageBox.Show("Non hai inserito il totale degli assistiti e/o il totale dei pazienti diabetici. Si prega di riportare tali valori come appaiono nel proprio gestionale.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else if (datePickerDataInizio.Value.ToString() == string.Empty || datePickerDataFine.Value.ToString() == string.Empty)
            {
                // A date counts as missing only when the text form of its Value is empty. The
                // later (DateTime) casts rely on this check having passed.
                MessageBox.Show("Non hai inserito la data di inizio Audit e/o la data di fine Audit. Si prega di inserirli facendo attenzione che rispecchino le date di inizio e fine estrazione dati impostate nel gestionale.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else if (Convert.ToInt32(textBoxTotalePazientiDiabete.Text) < Convert.ToInt32(labelTotalePazientiDiabete.Tag.ToString()))
            {
                // Example: 40 typed against a Tag of "45" gives 40 < 45 and blocks the send, while
                // 45 or more passes. This check reads Tag without the null test used for the
                // fields below, so a null Tag here raises an exception that lands in the catch
                // rather than counting as 0.
                MessageBox.Show("Il numero di pazienti diabetici immesso risulta minore del numero di pazienti diabetici gestiti col Quick. Si prega di verificare nel proprio gestionale il numero in questione.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                // The dialog is modal, so nothing below runs until the user closes it. Only a
                // DialogResult of true lets the send go ahead; cancelling or closing the window
                // ends the method without a message.
                var credentials = new Credentials();
                // The return value of ShowDialog is not used. The outcome is read from the
                // DialogResult property right after the dialog closes.
                credentials.ShowDialog();

                // The is true pattern matches only a DialogResult of true, so a null result is
                // handled the same way as false.
                if (credentials.DialogResult is true)
                {
                    flag = true;
                }
                else
                {
                    // flag already starts false, so this branch only restates it. Because flag is
                    // local, every click starts again from false.
                    flag = false;
                }

                // wsCredentials is read only after this point, so whatever values it holds once
                // the dialog has closed are the ones sent with the request.
                if (flag == true)
                {
	                // Connectivity is tested before any of the message is built. When it fails,
	                // only a message box is shown and the stored credentials are kept.
	                if (CheckConnection())
	                {
		                // A fresh client is created on every confirmed click. The completion
		                // handler subscribed below therefore belongs to this instance only, and
		                // handlers never pile up across repeated sends.
		                var quickTest = new QuickTest()
		                {
			                Url = "https://quick-audit.example/quick-test/services/Quick?wsdl"
		                };
		                // The user name and password come from wsCredentials, which the catch
		                // below clears after a failure.
		                var networkCredential = new System.Net.NetworkCredential(wsCredentials.wsUsername, wsCredentials.wsPassword);
		                // The Uri is built from the Url property just assigned, so the credential
		                // lookup below uses exactly the address the request goes to.
		                var uri = new System.Uri(quickTest.Url);
		                // The credential is taken for this exact service URI with the "Basic"
		                // scheme, so it is tied to the address set just above.
		                var credential = networkCredential.GetCredential(uri, "Basic");
		                // The user name and password strings are captured in the credential object
		                // at this point. Clearing wsCredentials later, as the catch does, does not
		                // change what this client already holds.
		                quickTest.Credentials = credential;
		                // Asks the client to send the Authorization header with requests instead
		                // of waiting for a challenge where it can.
		                quickTest.PreAuthenticate = true;

		                // The header carries the message type, the audit period and the version.
		                // It is filled after the handler is attached, which does not matter
		                // because nothing is sent until inviaMessaggioAsync is called.
		                var header = new Header();
		                // The handler is attached before inviaMessaggioAsync is called, so the
		                // completion event cannot fire before anyone is listening.
		                quickTest.inviaMessaggioCompleted +=
			                new inviaMessaggioCompletedEventHandler(client_inviaMessaggioRisultatiCompletedTest);

		                // This message type string and the "1.0" version identify the payload to
		                // the service. The body carries its own version on the
		                // RisultatiDiabeteAudit object as well.
		                header.tipoMessaggioQuick = "RisultatiDiabeteAudit";
		                // The casts assume both dates are present, which the checks at the top
		                // enforce.
		                header.dataInizio = (DateTime)datePickerDataInizio.Value;
		                // The two dates are not compared, so an end date earlier than the start
		                // date is sent exactly as entered. Both are taken straight from the
		                // pickers.
		                header.dataFine = (DateTime)datePickerDataFine.Value;
		                header.versione = "1.0";

		                // The root object and its nine section objects are all created before any
		                // field is read. Each section is filled from top to bottom and then
		                // assigned to its property on risultatiDiabeteAudit, in the order
		                // Diagnosi, EtaSesso, FollowUp, RegistrazioniAnno, BMI, FRPrimari,
		                // FRMultipli, DannoOrgano, TerapiaInCorso.
		                var risultatiDiabeteAudit = new RisultatiDiabeteAudit();
		                var risultatiDiabeteAuditDiagnosi = new RisultatiDiabeteAuditDiagnosi();
		                var risultatiDiabeteAuditEtaSesso = new RisultatiDiabeteAuditEtaSesso();
		                var risultatiDiabeteAuditFollowUp = new RisultatiDiabeteAuditFollowUp();
		                var risultatiDiabeteAuditRegistrazioniAnno = new RisultatiDiabeteAuditRegistrazioniAnno();
		                var risultatiDiabeteAuditBMI = new RisultatiDiabeteAuditBMI();
		                var risultatiDiabeteAuditFRPrimari = new RisultatiDiabeteAuditFRPrimari();
		                var risultatiDiabeteAuditFRMultipli = new RisultatiDiabeteAuditFRMultipli();
		                var risultatiDiabeteAuditDannoOrgano = new RisultatiDiabeteAuditDannoOrgano();
		                var risultatiDiabeteAuditTerapiaInCorso = new RisultatiDiabeteAuditTerapiaInCorso();

		                // Kept in line with header.versione above.
		                risultatiDiabeteAudit.versione = "1.0";

		                //DIAGNOSI
		                risultatiDiabeteAuditDiagnosi.TotalePazientiGestitiQuick =bool.Equals(labelRisultatoTotalePazienti.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelRisultatoTotalePazienti.Tag.ToString());

		                // The XML serializer writes an optional value-type element only when its
		                // matching ...Specified flag is true. Without the flag the entered total
		                // would be left out of the message even though the property is set.
		                if (textBoxTotaleAssistiti.Text != string.Empty)
		                {
			                // The validation above rejects an empty box, so this branch is always
			                // taken here. This is the first time the total of assisted patients is
			                // parsed, so text such as "abc" passes the checks and the credentials
			                // prompt and fails only at this point.
			                risultatiDiabeteAuditDiagnosi.TotaleAssistiti = Convert.ToInt32(textBoxTotaleAssistiti.Text);
			                risultatiDiabeteAuditDiagnosi.TotaleAssistitiSpecified = true;
		                }

		                // The same ...Specified rule applies here. The Quick-derived counts below
		                // have no such flag and are always sent, with 0 when their label is empty.
		                if (textBoxTotalePazientiDiabete.Text != string.Empty)
		                {
			                // This text was already parsed by the third check, so the same
			                // conversion succeeds here and gives the value that was compared
			                // there.
			                risultatiDiabeteAuditDiagnosi.TotaleAssistitiDiabetici =
				                Convert.ToInt32(textBoxTotalePazientiDiabete.Text);
			                // Both values of the pair come from the text box and label Tag used in
			                // that comparison. Example: 45 entered with a Tag of "40" sends 45
			                // here and 40 as TotalePazientiDiabeticiQuick.
			                risultatiDiabeteAuditDiagnosi.TotaleAssistitiDiabeticiSpecified = true;
		                }

		                // This count is read from a different label than
		                // TotalePazientiGestitiQuick above, so the two values can differ.
		                risultatiDiabeteAuditDiagnosi.TotalePazientiDiabeticiQuick = bool.Equals(labelTotalePazientiDiabete.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelTotalePazientiDiabete.Tag.ToString());

		                // bool.Equals(x, null) resolves to the static object.Equals(object,
		                // object), which is true only when Tag is null. Example: a null Tag sends
		                // 0, a Tag of "12" or a boxed 12 sends 12, and an empty-string Tag is not
		                // null, so it reaches Convert.ToInt32 and throws FormatException into the
		                // catch.
		                risultatiDiabeteAuditDiagnosi.TotaleAlterataGlicemiaDigiuno = bool.Equals(labelTotalePazientiAlterataGlicemiaADigiuno.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelTotalePazientiAlterataGlicemiaADigiuno.Tag.ToString());

		                // Each Totale and Numero value in this section is read from its own label.
		                // None is computed from another, so any consistency between them depends
		                // only on what was stored in the Tags.
		                risultatiDiabeteAuditDiagnosi.TotaleRidottaTolleranzaGlucosio = bool.Equals(labelTotalePazientiRidottaTolleranzaAlGlucosio.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelTotalePazientiRidottaTolleranzaAlGlucosio.Tag.ToString());

		                // Although the label is named as a prevalence, the value sent is an
		                // integer parsed from its Tag. A Tag such as "12.5" throws FormatException
		                // instead of being rounded.
		                risultatiDiabeteAuditDiagnosi.NumeroAlterataGlicemiaDigiuno = bool.Equals(labelPrevalenzaAlterataGlicemiaADigiuno.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPrevalenzaAlterataGlicemiaADigiuno.Tag.ToString());

		                risultatiDiabeteAuditDiagnosi.NumeroRidottaTolleranzaGlucosio = bool.Equals(labelPrevalenzaRidottaTolleranzaAlGlucosio.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPrevalenzaRidottaTolleranzaAlGlucosio.Tag.ToString());

		                // This is the last field of the Diagnosi section. Like the others, it
		                // comes from a single integer Tag.
		                risultatiDiabeteAuditDiagnosi.NumeroPazientiDiabeteMCVBaseIschemicaDocumentata = bool.Equals(labelPercentualePazientiConDiabeteEMCV.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConDiabeteEMCV.Tag.ToString());

		                // Each section object is attached to the audit only after all of its
		                // fields are filled. An exception in any field skips the attachment and
		                // the send.
		                risultatiDiabeteAudit.Diagnosi = risultatiDiabeteAuditDiagnosi;

		                //ETA'-SESSO
		                risultatiDiabeteAuditEtaSesso.NumeroPazientiRilevazioneEta = bool.Equals(labelPercentualeRilevazioneEta.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualeRilevazioneEta.Tag.ToString());

		                // Mean age is read from the label's Content, unlike the other fields,
		                // which use Tag. Convert.ToDecimal parses with the current culture, so
		                // "67,5" becomes 67.5 under an Italian culture, and a text the culture
		                // cannot parse throws FormatException into the catch.
		                risultatiDiabeteAuditEtaSesso.EtaMedia = bool.Equals(labelEtaMedia.Content, null)
			                ? System.Convert.ToDecimal(0)
			                : System.Convert.ToDecimal(labelEtaMedia.Content.ToString());

		                // Like the other counts, this reads Tag rather than Content, so the text
		                // shown on the label is not the source of the value sent.
		                risultatiDiabeteAuditEtaSesso.NumeroPazientiRilevazioneSesso = bool.Equals(labelPercentualeRilevazioneSesso.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualeRilevazioneSesso.Tag.ToString());

		                // NumeroFemmine and NumeroMaschi are read separately. Nothing checks that
		                // they add up to NumeroPazientiRilevazioneSesso.
		                risultatiDiabeteAuditEtaSesso.NumeroFemmine = bool.Equals(labelPercentualeFemmine.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualeFemmine.Tag.ToString());

		                risultatiDiabeteAuditEtaSesso.NumeroMaschi = bool.Equals(labelPercentualeMaschi.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualeMaschi.Tag.ToString());

		                // Age and sex fields are sent as counts read from Tag, even though the
		                // labels are named as percentages.
		                risultatiDiabeteAudit.EtaSesso = risultatiDiabeteAuditEtaSesso;

		                //FOLLOW UP
		                risultatiDiabeteAuditFollowUp.NumeroPazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnno = bool.Equals(labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Tag.ToString());

		                risultatiDiabeteAuditFollowUp.NumeroPazientiAlmeno1RegistrazioneBMIUltimoAnno = bool.Equals(labelPercentualePazientiUnaRegistrazioneBMI.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneBMI.Tag.ToString());

		                risultatiDiabeteAuditFollowUp.NumeroPazientiAlmeno1RegistrazioneCirconferenzaAddome = bool.Equals(labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Tag.ToString());

		                // This smokers count comes from labelPercentualePazientiFumatori, while
		                // the FRPrimari section later reads
		                // labelPercentualePazientiDiabeteFumatori, so the message can carry two
		                // different smoker counts.
		                risultatiDiabeteAuditFollowUp.NumeroPazientiFumatori = bool.Equals(labelPercentualePazientiFumatori.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiFumatori.Tag.ToString());

		                // The three promotion counts that follow are independent fields, each read
		                // from its own label.
		                risultatiDiabeteAuditFollowUp.NumeroPazientiPromozioneAutomonitoraggio = bool.Equals(labelPercentualePazientiPromozioneAutomonitoraggio.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiPromozioneAutomonitoraggio.Tag.ToString());

		                risultatiDiabeteAuditFollowUp.NumeroPazientiPromozioneAttivitaFisica = bool.Equals(labelPercentualePazientiPromozioneAttivitaFisica.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiPromozioneAttivitaFisica.Tag.ToString());

		                risultatiDiabeteAuditFollowUp.NumeroPazientiPromozioneDisassuefazioneFumo = bool.Equals(labelPercentualePazientiPromozioneDisassuefazioneFumo.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiPromozioneDisassuefazioneFumo.Tag.ToString());

		                risultatiDiabeteAuditFollowUp.NumeroPazientiCorrettaAssunzioneAlcool = bool.Equals(labelPercentualePazientiCorrettaAssunzioneAlcool.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiCorrettaAssunzioneAlcool.Tag.ToString());

		                // Follow-up counts are attached here. The yearly registration counts below
		                // go in a separate section.
		                risultatiDiabeteAudit.FollowUp = risultatiDiabeteAuditFollowUp;

		                //REGISTRAZIONI ANNO
		                risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEmoglobinaGlicata = bool.Equals(labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Tag.ToString());

		                // A null Tag in any one of these registration labels sends 0 for that
		                // field only. The other fields in the section are unaffected.
		                risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneCreatininemia = bool.Equals(labelPercentualePazientiUnaRegistrazioneCreatininemia.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneCreatininemia.Tag.ToString());

		                risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneCreatinaClearanceCockroft = bool.Equals(labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Tag.ToString());

		                risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneMicroalbuminuria = bool.Equals(labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Tag.ToString());

		                risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneRetinopatiaDiabetica = bool.Equals(labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Tag.ToString());

		                risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneWinsor = bool.Equals(labelPercentualePazientiUnaRegistrazioneWinsor.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneWinsor.Tag.ToString());

		                risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneNeuropatiaDiabetica = bool.Equals(labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Tag.ToString());

		                // The property name marks this count as covering the last three years, but
		                // it is read the same way as the yearly counts around it and sent in the
		                // same section.
		                risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEcocardiografiaUltimi3Anni = bool.Equals(labelPercentualePazientiUnaRegistrazioneEcocardiografia.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEcocardiografia.Tag.ToString());

		                risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneECG = bool.Equals(labelPercentualePazientiUnaRegistrazioneECG.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneECG.Tag.ToString());

		                risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEOPiedeDiabetico = bool.Equals(labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Tag.ToString());

		                // The systolic and diastolic registration counts come from
		                // labelPercentualePazientiPAS and labelPercentualePazientiPAD. These are
		                // separate from the PAS band labels read in FRPrimari.
		                risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazionePAS = bool.Equals(labelPercentualePazientiPAS.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiPAS.Tag.ToString());

		                risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazionePAD = bool.Equals(labelPercentualePazientiPAD.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiPAD.Tag.ToString());

		                risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloTotale = bool.Equals(labelPercentualePazientiColesteroloTotale.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiColesteroloTotale.Tag.ToString());

		                risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloHDL = bool.Equals(labelPercentualePazientiColesteroloHDL.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiColesteroloHDL.Tag.ToString());

		                risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneTrigliceridemia = bool.Equals(labelPercentualePazientiTrigliceridemia.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrigliceridemia.Tag.ToString());

		                risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloLDL = bool.Equals(labelPercentualePazientiColesteroloLDL.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiColesteroloLDL.Tag.ToString());

		                risultatiDiabeteAuditRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneUricemia = bool.Equals(labelPercentualePazientiUricemia.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiUricemia.Tag.ToString());

		                // All yearly registration counts are attached in one step.
		                risultatiDiabeteAudit.RegistrazioniAnno = risultatiDiabeteAuditRegistrazioniAnno;

		                //BMI
		                risultatiDiabeteAuditBMI.NumeroPazientiBMIMin25 = Equals(labelPercentualePazientiConBMIMin25.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConBMIMin25.Tag.ToString());

		                // The line above calls Equals without the bool prefix. Inside a Window
		                // this resolves to the same static object.Equals(object, object), so it
		                // behaves exactly like the bool.Equals calls.
		                risultatiDiabeteAuditBMI.NumeroPazientiBMITra25e27 = bool.Equals(labelPercentualePazientiConBMIFra25e27.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConBMIFra25e27.Tag.ToString());

		                risultatiDiabeteAuditBMI.NumeroPazientiBMITra27e30 = bool.Equals(labelPercentualePazientiConBMIFra27e30.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConBMIFra27e30.Tag.ToString());

		                risultatiDiabeteAuditBMI.NumeroPazientiBMIMag30 = bool.Equals(labelPercentualePazientiConBMIMag30.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConBMIMag30.Tag.ToString());

		                // The waist bands are split by sex. Following the property names, the
		                // three male bands use the cut-offs 90 and 102, and the three female bands
		                // further down use 80 and 88.
		                risultatiDiabeteAuditBMI.NumeroPazientiMaschiCirconferenzaAddomeMin90 = bool.Equals(labelPercentualePazientiConCAMin90.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConCAMin90.Tag.ToString());

		                risultatiDiabeteAuditBMI.NumeroPazientiMaschiCirconferenzaAddomeTra90e102 = bool.Equals(labelPercentualePazientiConCAMag90Min102.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConCAMag90Min102.Tag.ToString());

		                risultatiDiabeteAuditBMI.NumeroPazientiMaschiCirconferenzaAddomeMag102 = bool.Equals(labelPercentualePazientiConCAMag102.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConCAMag102.Tag.ToString());

		                // The female waist bands start here. They are read from the CA Min80,
		                // Mag80Min88 and Mag88 labels, with no link to the male counts above.
		                risultatiDiabeteAuditBMI.NumeroPazientiFemmineCirconferenzaAddomeMin80 = bool.Equals(labelPercentualePazientiConCAMin80.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConCAMin80.Tag.ToString());

		                risultatiDiabeteAuditBMI.NumeroPazientiFemmineCirconferenzaAddomeTra80e88 = bool.Equals(labelPercentualePazientiConCAMag80Min88.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConCAMag80Min88.Tag.ToString());

		                risultatiDiabeteAuditBMI.NumeroPazientiFemmineCirconferenzaAddomeMag88 = bool.Equals(labelPercentualePazientiConCAMag88.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConCAMag88.Tag.ToString());

		                // BMI bands and the male and female waist bands are sent as separate
		                // counts. The code does not check that they add up to any total.
		                risultatiDiabeteAudit.BMI = risultatiDiabeteAuditBMI;

		                //FR PRIMARI
		                risultatiDiabeteAuditFRPrimari.NumeroPazientiHbA1cMin65 = bool.Equals(labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Tag.ToString());

		                // The HbA1c bands are sent in ascending order. The label names use an
		                // underscore where the property names drop the decimal point, so
		                // Mag6_5Min7 feeds Tra65e7.
		                risultatiDiabeteAuditFRPrimari.NumeroPazientiHbA1cTra65e7 = bool.Equals(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Tag.ToString());

		                risultatiDiabeteAuditFRPrimari.NumeroPazientiHbA1cTra7e75 = bool.Equals(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Tag.ToString());

		                risultatiDiabeteAuditFRPrimari.NumeroPazientiHbA1cTra75e8 = bool.Equals(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Tag.ToString());

		                risultatiDiabeteAuditFRPrimari.NumeroPazientiHbA1cTra8e9 = bool.Equals(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Tag.ToString());

		                // The HbA1c bands are filled one by one from their own labels, and no band
		                // is derived from another.
		                risultatiDiabeteAuditFRPrimari.NumeroPazientiHbA1cMag9 = bool.Equals(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Tag.ToString());

		                // This combined pressure count is read from its own label and does not
		                // depend on the systolic bands that follow.
		                risultatiDiabeteAuditFRPrimari.NumeroPazientiPASMag130PADMin80 = bool.Equals(labelPercentualePazientiPAS130PAD80.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiPAS130PAD80.Tag.ToString());

		                // The systolic bands are Min130, then 131-140, 141-150, 151-160 and
		                // Mag160, each filled from its own label.
		                risultatiDiabeteAuditFRPrimari.NumeroPazientiPASMin130 = bool.Equals(labelPercentualePazientiPAS130.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiPAS130.Tag.ToString());

		                risultatiDiabeteAuditFRPrimari.NumeroPazientiPASTra131e140 = bool.Equals(labelPercentualePazientiPAS131_140.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiPAS131_140.Tag.ToString());

		                risultatiDiabeteAuditFRPrimari.NumeroPazientiPASTra141e150 = bool.Equals(labelPercentualePazientiPAS141_150.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiPAS141_150.Tag.ToString());

		                risultatiDiabeteAuditFRPrimari.NumeroPazientiPASTra151e160 = bool.Equals(labelPercentualePazientiPAS151_160.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiPAS151_160.Tag.ToString());

		                risultatiDiabeteAuditFRPrimari.NumeroPazientiPASMag160 = bool.Equals(labelPercentualePazientiPAS160.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiPAS160.Tag.ToString());

		                // The LDL bands are filled from the highest band down to Min70, each from
		                // a label whose suffix gives the range.
		                risultatiDiabeteAuditFRPrimari.NumeroPazientiColesteroloLDLMag160 = bool.Equals(labelPercentualePazientiConCLDL160.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConCLDL160.Tag.ToString());

		                risultatiDiabeteAuditFRPrimari.NumeroPazientiColesteroloLDLTra130e160 = bool.Equals(labelPercentualePazientiConCLDL130_160.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConCLDL130_160.Tag.ToString());

		                risultatiDiabeteAuditFRPrimari.NumeroPazientiColesteroloLDLTra100e129 = bool.Equals(labelPercentualePazientiConCLDL100_129.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConCLDL100_129.Tag.ToString());

		                risultatiDiabeteAuditFRPrimari.NumeroPazientiColesteroloLDLTra70e99 = bool.Equals(labelPercentualePazientiConCLDL70_99.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConCLDL70_99.Tag.ToString());

		                risultatiDiabeteAuditFRPrimari.NumeroPazientiColesteroloLDLMin70 = bool.Equals(labelPercentualePazientiConCLDL70.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiConCLDL70.Tag.ToString());

		                // Smokers and non-smokers are read separately, and nothing checks that the
		                // two add up to any total.
		                risultatiDiabeteAuditFRPrimari.NumeroPazientiDiabeteFumatori = bool.Equals(labelPercentualePazientiDiabeteFumatori.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiDiabeteFumatori.Tag.ToString());

		                risultatiDiabeteAuditFRPrimari.NumeroPazientiDiabeteNonFumatori = bool.Equals(labelPercentualePazientiDiabeteNonFumatori.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiDiabeteNonFumatori.Tag.ToString());

		                // Primary risk-factor counts, including smokers and non-smokers, are
		                // attached here.
		                risultatiDiabeteAudit.FRPrimari = risultatiDiabeteAuditFRPrimari;

		                //FR MULTIPLI
		                risultatiDiabeteAuditFRMultipli.NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSi = bool.Equals(labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Tag, null)
			                ? 0
			                : System.Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Tag.ToString());

		                // The line above writes System.Convert.ToInt32 in full. It is the same
		                // method used everywhere else, so every FRMultipli field is parsed the
		                // same way.
		                risultatiDiabeteAuditFRMultipli.NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100 = bool.Equals(labelPercentualePazientiHb1Ac7PAS130LDL100.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130LDL100.Tag.ToString());

		                risultatiDiabeteAuditFRMultipli.NumeroPazientiHbA1cMag7PASMag130FumoSi = bool.Equals(labelPercentualePazientiHb1Ac7PAS130Fumo.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130Fumo.Tag.ToString());

		                risultatiDiabeteAuditFRMultipli.NumeroPazientiHbA1cMag7ColesteroloLDLMag100FumoSi = bool.Equals(labelPercentualePazientiHb1Ac7LDL100Fumo.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiHb1Ac7LDL100Fumo.Tag.ToString());

		                risultatiDiabeteAuditFRMultipli.NumeroPazientiHbA1cMag7ColesteroloLDLMag100 = bool.Equals(labelPercentualePazientiHb1Ac7LDL100.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiHb1Ac7LDL100.Tag.ToString());

		                risultatiDiabeteAuditFRMultipli.NumeroPazientiHbA1cMag7PASMag130 = bool.Equals(labelPercentualePazientiHb1Ac7PAS130.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130.Tag.ToString());

		                risultatiDiabeteAuditFRMultipli.NumeroPazientiHbA1cMag7FumoSi = bool.Equals(labelPercentualePazientiHb1Ac7Fumo.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiHb1Ac7Fumo.Tag.ToString());

		                // Each combination of risk factors is sent as its own count. The code does
		                // not compute one from another.
		                risultatiDiabeteAudit.FRMultipli = risultatiDiabeteAuditFRMultipli;

		                //DANNO D'ORGANO
		                risultatiDiabeteAuditDannoOrgano.NumeroPazientiMicroalbuminuriaMag30 = bool.Equals(labelPercentualePazientiMicroalbuminuriaMag30.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMag30.Tag.ToString());

		                // The ACE inhibitor count is read from its own label and is not checked
		                // against the Mag30 count above.
		                risultatiDiabeteAuditDannoOrgano.NumeroPazientiMicroalbuminuriaMag30TrattatiACEInibitori = bool.Equals(labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Tag.ToString());

		                risultatiDiabeteAuditDannoOrgano.NumeroPazientiMicroalbuminuriaMin30 = bool.Equals(labelPercentualePazientiMicroalbuminuriaMin30.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMin30.Tag.ToString());

		                // The Cockroft values are sent as two counts split at 60, Mag60 and Min60.
		                risultatiDiabeteAuditDannoOrgano.NumeroPazientiCockroftMag60 = bool.Equals(labelPercentualePazientiCockroftMag60.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiCockroftMag60.Tag.ToString());

		                risultatiDiabeteAuditDannoOrgano.NumeroPazientiCockroftMin60 = bool.Equals(labelPercentualePazientiCockroftMin60.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiCockroftMin60.Tag.ToString());

		                risultatiDiabeteAuditDannoOrgano.NumeroPazientiPlacchePresenti = bool.Equals(labelPercentualePazientiPlacchePresenti.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiPlacchePresenti.Tag.ToString());

		                risultatiDiabeteAuditDannoOrgano.NumeroPazientiPlaccheAssenti = bool.Equals(labelPercentualePazientiPlaccheAssenti.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiPlaccheAssenti.Tag.ToString());

		                // Retinopathy is sent as three counts, absent, non-proliferative and
		                // proliferative, each from its own label.
		                risultatiDiabeteAuditDannoOrgano.NumeroPazientiRetinopatiaAssente = bool.Equals(labelPercentualePazientiRetinopatiaAssente.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiRetinopatiaAssente.Tag.ToString());

		                risultatiDiabeteAuditDannoOrgano.NumeroPazientiRetinopatiaNonProliferativa = bool.Equals(labelPercentualePazientiRetinopatiaNonProliferativa.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiRetinopatiaNonProliferativa.Tag.ToString());

		                risultatiDiabeteAuditDannoOrgano.NumeroPazientiRetinopatiaProliferativa = bool.Equals(labelPercentualePazientiRetinopatiaProliferativa.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiRetinopatiaProliferativa.Tag.ToString());

		                // Ejection fraction and ECG are each sent as a pair of counts, reduced or
		                // out of range and normal. Nothing checks the pairs against each other.
		                risultatiDiabeteAuditDannoOrgano.NumeroPazientiFERidotta = bool.Equals(labelPercentualePazientiFERidotta.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiFERidotta.Tag.ToString());

		                risultatiDiabeteAuditDannoOrgano.NumeroPazientiFENormale = bool.Equals(labelPercentualePazientiFENormale.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiFENormale.Tag.ToString());

		                risultatiDiabeteAuditDannoOrgano.NumeroPazientiECGFuoriNorma = bool.Equals(labelPercentualePazientiECGFuoriNorma.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiECGFuoriNorma.Tag.ToString());

		                risultatiDiabeteAuditDannoOrgano.NumeroPazientiECGNormale = bool.Equals(labelPercentualePazientiECGNormale.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiECGNormale.Tag.ToString());

		                risultatiDiabeteAuditDannoOrgano.NumeroPazientiNeuropatiaAssente = bool.Equals(labelPercentualePazientiNeuropatiaAssente.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiNeuropatiaAssente.Tag.ToString());

		                risultatiDiabeteAuditDannoOrgano.NumeroPazientiNeuropatiaPresente = bool.Equals(labelPercentualePazientiNeuropatiaPresente.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiNeuropatiaPresente.Tag.ToString());

		                // Organ-damage counts, present and absent for each finding, are attached
		                // together.
		                risultatiDiabeteAudit.DannoOrgano = risultatiDiabeteAuditDannoOrgano;

		                //TERAPIA IN CORSO
		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiAntidiabeticiOrali = bool.Equals(labelPercentualePazientiTrattatiConAntidiabeticiOrali.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConAntidiabeticiOrali.Tag.ToString());

		                // The therapy counts follow the same Tag rule. Single drugs and
		                // combinations, such as metformin with insulin, are separate fields, and
		                // no total is derived from them.
		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiInsulina = bool.Equals(labelPercentualePazientiTrattatiConInsulina.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConInsulina.Tag.ToString());

		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiAntidiabeticiOraliInsulina = bool.Equals(labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Tag.ToString());

		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiCombinazioneInsuline = bool.Equals(labelPercentualePazientiTrattatiConCombinazioneInsuline.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConCombinazioneInsuline.Tag.ToString());

		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiMetformina = bool.Equals(labelPercentualePazientiTrattatiConMetformina.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConMetformina.Tag.ToString());

		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiSulfaniluree = bool.Equals(labelPercentualePazientiTrattatiConSulfaniluree.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConSulfaniluree.Tag.ToString());

		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiGlitazoni = bool.Equals(labelPercentualePazientiTrattatiConGlitazoni.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConGlitazoni.Tag.ToString());

		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiRepaglinide = bool.Equals(labelPercentualePazientiTrattatiConRepaglinide.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConRepaglinide.Tag.ToString());

		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiAcarbose = bool.Equals(labelPercentualePazientiTrattatiConAcarbose.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConAcarbose.Tag.ToString());

		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiMetforminaSulfaniluree = bool.Equals(labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Tag.ToString());

		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiMetforminaGlitazoni = bool.Equals(labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Tag.ToString());

		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiSulfanilureeGlitazoni = bool.Equals(labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Tag.ToString());

		                // Intermediate, slow and rapid insulin are sent as three separate counts.
		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiInsulinaIntermedia = bool.Equals(labelPercentualePazientiTrattatiConInsulinaIntermedia.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaIntermedia.Tag.ToString());

		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiInsulinaLenta = bool.Equals(labelPercentualePazientiTrattatiConInsulinaLenta.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaLenta.Tag.ToString());

		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiInsulinaRapida = bool.Equals(labelPercentualePazientiTrattatiConInsulinaRapida.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaRapida.Tag.ToString());

		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiMetforminaInsulinaIntermediaSera = bool.Equals(labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Tag.ToString());

		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiMetforminaInsulina = bool.Equals(labelPercentualePazientiTrattatiConMetforminaEInsulina.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaEInsulina.Tag.ToString());

		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiAltriIpoglicemizzanti = bool.Equals(labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Tag.ToString());

		                risultatiDiabeteAuditTerapiaInCorso.NumeroPazientiTrattatiAltreAssociazioniIpoglicemizzanti = bool.Equals(labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Tag, null)
			                ? 0
			                : Convert.ToInt32(labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Tag.ToString());

		                // TerapiaInCorso is the last section attached before the body is built.
		                risultatiDiabeteAudit.TerapiaInCorso = risultatiDiabeteAuditTerapiaInCorso;


		                // The body carries exactly one item, the audit object, in an object array
		                // as the generated proxy type requires.
		                var messaggioQuickBody = new MessaggioQuickBody
		                {
			                Items = new object[]
			                {
				                risultatiDiabeteAudit
			                }
		                };

		                // This is a process-wide setting, so every later HTTP request from this
		                // application also stops sending "Expect: 100-continue" and no longer
		                // waits for the interim response before sending the body.
		                System.Net.ServicePointManager.Expect100Continue = false;
		                // The busy indicator is switched on only after the whole message has been
		                // built. A failure while building therefore never leaves it spinning, and
		                // the catch turns it off for errors raised in this method.
		                processingControl.IsContentProcessing = true;

		                // The call returns at once. Transport or server errors reach the
		                // completion handler, not the catch below, so the busy indicator and
		                // credentials are reset here only for exceptions raised while the message
		                // is built.
		                quickTest.inviaMessaggioAsync(header, messaggioQuickBody);
	                }
	                else
	                {
		                // The busy indicator has not been switched on in this path, so nothing
		                // needs to be reset. The next click asks for credentials again through the
		                // dialog.
		                MessageBox.Show("Impossibile accedere ad internet. Controllare le impostazioni internet e riprovare.", "Errore");
	                }
                }
            }
        }
        catch (Exception exception)
        {
	        // A count that does not parse is reported as invalid data. Otherwise the inner
	        // exception's message is shown when there is one, since it usually holds the
	        // underlying cause of the failure.
	        bool datiNonValidi = DatiNonValidi(exception);
	        // The result is computed once and used twice. It chooses the message below and decides
	        // whether the stored credentials are cleared.
	        if (datiNonValidi)
	        {
		        // When DatiNonValidi returns true, the exception's own message is added to the
		        // text, for example the message of a FormatException from a count that does not
		        // parse.
		        MessageBox.Show("I dati inseriti non sono validi. (Dettaglio errore: " + exception.Message + ")", "Attenzione");
	        }
	        else if (!Equals(exception.InnerException, null))
	        {
		        // Only one level of InnerException is unwrapped here. A cause nested deeper is not
		        // shown.
		        MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + exception.InnerException.Message + ")", "Attenzione");
	        }
	        else
	        {
		        // This message is used when the exception has no inner exception, for example one
		        // thrown directly by the code of this method.
		        MessageBox.Show("Si è verificato un errore durante l'invio dei dati al server: " + exception.Message + ")", "Attenzione");
	        }
			// The stored credentials are cleared after any other failure here, so a later attempt
			// does not reuse the same values unless they are entered again.
			if (!datiNonValidi)
			{
				// The client built above keeps its own credential object, so clearing these fields
				// affects only the next attempt.
				wsCredentials.wsUsername = string.Empty;
				wsCredentials.wsPassword = string.Empty;
			}
	        // The indicator is set to false even when the failure came before it was switched on.
	        // Example: a FormatException from the total of assisted patients is raised before
	        // IsContentProcessing becomes true, and this line leaves it false.
	        processingControl.IsContentProcessing = false;
        }
    }
}
