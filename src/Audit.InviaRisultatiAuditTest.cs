/*
 * Collects the diabetes audit figures shown in the audit window and, after a yes/no prompt, starts
 * an asynchronous send of them to a web service using basic credentials. Everything happens in one
 * method: the prompt, then a fresh service proxy with credentials and a completion handler, then a
 * header holding the message type and the period from two date pickers. Next come nine section
 * objects, each filled field by field and attached to a results object, which becomes the single
 * item of the message body. The send starts only at the very end, so any failure while reading the
 * window sends nothing and falls into one catch that shows a dialog and clears the busy indicator.
 * The state this method shares with the rest of the class is the wsCredentials user name and
 * password, read during setup and blanked on some failures, and the
 * processingControl.IsContentProcessing flag.
 */
#pragma warning disable 1591

namespace Quick_Diabete_2 {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// Audit
    /// </summary>
    public partial class Audit : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        /// <summary>
        /// This method asks the user to confirm, then builds the audit results message from the
        /// figures shown in the window and starts sending it asynchronously. Saying No sends
        /// nothing. Errors raised before the send starts are reported in a dialog, and unless the
        /// error is a value that did not parse the stored web-service credentials are cleared.
        /// </summary>
        private void InviaRisultatiAuditTest()
        {
            // Starts as No so that the Yes test below is the only path to a send; the answer is
            // not used outside the try block.
            MessageBoxResult dr = MessageBoxResult.No;
            try
            {
                // The dialog blocks until the user answers. Any answer but Yes skips the whole
                // block, and the method returns without touching the network, the credentials or
                // the busy indicator.
                dr = MessageBox.Show("Vuoi inviare anche i risultati dell'audit?", "Invio Risultati", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (dr == MessageBoxResult.Yes)
                {
                    // A fresh proxy is created on every call, so the completion handler attached
                    // below is bound only to this instance and repeated sends do not pile up
                    // handlers on a shared client.
                    QuadeMex_Test.QuickTest client = new QuadeMex_Test.QuickTest();
                    // The address is set first because the Uri built a few steps later is taken
                    // from client.Url; changing this assignment changes both the endpoint and the
                    // Uri passed to GetCredential.
                    client.Url = "https://quick-services.example/quick-test/services/Quick?wsdl";
                    // The user name and password are copied out of wsCredentials now, so changes
                    // made to those fields after this point do not affect this send.
                    System.Net.NetworkCredential nc = new System.Net.NetworkCredential(wsCredentials.wsUsername, wsCredentials.wsPassword);
                    Uri u = new Uri(client.Url);
                    // For a NetworkCredential, GetCredential returns the same credential whatever
                    // Uri and scheme are passed. The "Basic" argument therefore does not limit
                    // which authentication scheme the proxy may answer with.
                    System.Net.ICredentials credentials = nc.GetCredential(u, "Basic");
                    client.Credentials = credentials;
                    // Set on the proxy before the asynchronous call so that it applies to the
                    // request that call issues.
                    client.PreAuthenticate = true;
                    // The handler must be attached before inviaMessaggioAsync is called, or the
                    // completion would find no handler. Failures that occur during the
                    // asynchronous send never reach the catch of this method; they arrive in this
                    // handler through the Error of its event arguments.
                    client.inviaMessaggioCompleted += new QuadeMex_Test.inviaMessaggioCompletedEventHandler(client_inviaMessaggioRisultatiCompletedTest);
                    QuadeMex_Test.Header header = new QuadeMex_Test.Header();
                    // The literal matches the name of the results type placed in the body. Nothing
                    // in this method links the two, so they have to be kept in step by hand.
                    header.tipoMessaggioQuick = "RisultatiDiabeteAudit";
                    // Each picker's Value is cast straight to DateTime, so a picker with no date
                    // makes the cast throw here, before any network activity, and the catch
                    // reports it.
                    header.dataInizio = (DateTime)datePickerDataInizio.Value;
                    header.dataFine = (DateTime)datePickerDataFine.Value;
                    // Header and results each get their own version literal, set independently of
                    // each other.
                    header.versione = "1.0";
                    // The results object holds nine sections. Each is created here, filled from
                    // the window, then attached, and the whole object leaves the method only at
                    // the final asynchronous call.
                    QuadeMex_Test.RisultatiDiabeteAudit risultati = new QuadeMex_Test.RisultatiDiabeteAudit();
                    QuadeMex_Test.RisultatiDiabeteAuditDiagnosi Diagnosi = new QuadeMex_Test.RisultatiDiabeteAuditDiagnosi();
                    QuadeMex_Test.RisultatiDiabeteAuditEtaSesso EtaSesso = new QuadeMex_Test.RisultatiDiabeteAuditEtaSesso();
                    QuadeMex_Test.RisultatiDiabeteAuditFollowUp FollowUp = new QuadeMex_Test.RisultatiDiabeteAuditFollowUp();
                    QuadeMex_Test.RisultatiDiabeteAuditRegistrazioniAnno RegistrazioniAnno = new QuadeMex_Test.RisultatiDiabeteAuditRegistrazioniAnno();
                    QuadeMex_Test.RisultatiDiabeteAuditBMI BMI = new QuadeMex_Test.RisultatiDiabeteAuditBMI();
                    QuadeMex_Test.RisultatiDiabeteAuditFRPrimari FRPrimari = new QuadeMex_Test.RisultatiDiabeteAuditFRPrimari();
                    QuadeMex_Test.RisultatiDiabeteAuditFRMultipli FRMultipli = new QuadeMex_Test.RisultatiDiabeteAuditFRMultipli();
                    QuadeMex_Test.RisultatiDiabeteAuditDannoOrgano DannoOrgano = new QuadeMex_Test.RisultatiDiabeteAuditDannoOrgano();
                    QuadeMex_Test.RisultatiDiabeteAuditTerapiaInCorso TerapiaInCorso = new QuadeMex_Test.RisultatiDiabeteAuditTerapiaInCorso();
                    risultati.versione = "1.0";
                    // This pattern serves every label-backed count: a null Tag gives 0, and any
                    // other Tag is turned into text and parsed as Int32. For example, a Tag of 42
                    // gives "42" and then 42. A fractional Tag fails with FormatException and a
                    // value above Int32.MaxValue fails with OverflowException; either failure ends
                    // the build in the catch. Only the Tag is read, never the label's displayed
                    // Content.
                    Diagnosi.TotalePazientiGestitiQuick = (labelRisultatoTotalePazienti.Tag != null ? Convert.ToInt32(labelRisultatoTotalePazienti.Tag.ToString()) : 0);
                    // Text boxes are optional. An empty box leaves the field unset and its
                    // Specified flag false, which by the XmlSerializer convention for xxxSpecified
                    // members leaves the element out rather than sending 0. Any other text is
                    // parsed, and text made only of spaces or holding a decimal throws into the
                    // catch.
                    if (textBoxTotaleAssistiti.Text != string.Empty)
                    {
                        Diagnosi.TotaleAssistiti = Convert.ToInt32(textBoxTotaleAssistiti.Text);
                        // Without this flag the serializer would drop the value just assigned,
                        // even though it is set.
                        Diagnosi.TotaleAssistitiSpecified = true;
                    }
                    if (textBoxTotalePazientiDiabete.Text != string.Empty)
                    {
                        // Same optional handling as the overall assisted total. The two boxes are
                        // independent, so either can be sent without the other, and nothing checks
                        // that the diabetic total fits within the overall one.
                        Diagnosi.TotaleAssistitiDiabetici = Convert.ToInt32(textBoxTotalePazientiDiabete.Text);
                        Diagnosi.TotaleAssistitiDiabeticiSpecified = true;
                    }
                    // Unlike the two text-box totals, a label whose Tag is missing yields 0, so a
                    // count that was never computed is passed on exactly like a real zero.
                    Diagnosi.TotalePazientiDiabeticiQuick = (labelTotalePazientiDiabete.Tag != null ? Convert.ToInt32(labelTotalePazientiDiabete.Tag.ToString()) : 0);
                    Diagnosi.TotaleAlterataGlicemiaDigiuno = (labelTotalePazientiAlterataGlicemiaADigiuno.Tag != null ? Convert.ToInt32(labelTotalePazientiAlterataGlicemiaADigiuno.Tag.ToString()) : 0);
                    Diagnosi.TotaleRidottaTolleranzaGlucosio = (labelTotalePazientiRidottaTolleranzaAlGlucosio.Tag != null ? Convert.ToInt32(labelTotalePazientiRidottaTolleranzaAlGlucosio.Tag.ToString()) : 0);
                    // The label names speak of prevalence and percentages, but what is read is the
                    // integer in Tag. These labels must keep the raw count in Tag whatever text
                    // they show; a Tag holding a percentage would be sent as if it were a count.
                    Diagnosi.NumeroAlterataGlicemiaDigiuno = (labelPrevalenzaAlterataGlicemiaADigiuno.Tag != null ? Convert.ToInt32(labelPrevalenzaAlterataGlicemiaADigiuno.Tag.ToString()) : 0);
                    Diagnosi.NumeroRidottaTolleranzaGlucosio = (labelPrevalenzaRidottaTolleranzaAlGlucosio.Tag != null ? Convert.ToInt32(labelPrevalenzaRidottaTolleranzaAlGlucosio.Tag.ToString()) : 0);
                    Diagnosi.NumeroPazientiDiabeteMCVBaseIschemicaDocumentata = (labelPercentualePazientiConDiabeteEMCV.Tag != null ? Convert.ToInt32(labelPercentualePazientiConDiabeteEMCV.Tag.ToString()) : 0);
                    // The Diagnosi section is complete here, and from now on risultati holds a
                    // reference to it; it is not touched again.
                    risultati.Diagnosi = Diagnosi;
                    // Age and sex section: counts of patients whose age and sex were recorded,
                    // plus female and male counts, all taken from label Tags, with the mean age as
                    // the one decimal value.
                    EtaSesso.NumeroPazientiRilevazioneEta = (labelPercentualeRilevazioneEta.Tag != null ? Convert.ToInt32(labelPercentualeRilevazioneEta.Tag.ToString()) : 0);
                    // The mean age is the only figure read from a label's Content rather than its
                    // Tag, and Convert.ToDecimal parses it with the current culture. For example,
                    // "63,5" gives 63.5 under an Italian culture but 635 under a culture that
                    // treats the comma as a group separator. The label text and the thread culture
                    // must agree, and non-numeric content throws into the catch.
                    EtaSesso.EtaMedia = (labelEtaMedia.Content != null ? Convert.ToDecimal(labelEtaMedia.Content.ToString()) : 0);
                    EtaSesso.NumeroPazientiRilevazioneSesso = (labelPercentualeRilevazioneSesso.Tag != null ? Convert.ToInt32(labelPercentualeRilevazioneSesso.Tag.ToString()) : 0);
                    EtaSesso.NumeroFemmine = (labelPercentualeFemmine.Tag != null ? Convert.ToInt32(labelPercentualeFemmine.Tag.ToString()) : 0);
                    EtaSesso.NumeroMaschi = (labelPercentualeMaschi.Tag != null ? Convert.ToInt32(labelPercentualeMaschi.Tag.ToString()) : 0);
                    risultati.EtaSesso = EtaSesso;
                    // Follow-up and lifestyle section. The thresholds in the field names, such as
                    // at least three HbA1c readings in the last year, exist only in whatever
                    // filled the label Tags; this method sends the counts as it finds them.
                    FollowUp.NumeroPazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnno = (labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Tag != null ? Convert.ToInt32(labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Tag.ToString()) : 0);
                    FollowUp.NumeroPazientiAlmeno1RegistrazioneBMIUltimoAnno = (labelPercentualePazientiUnaRegistrazioneBMI.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneBMI.Tag.ToString()) : 0);
                    FollowUp.NumeroPazientiAlmeno1RegistrazioneCirconferenzaAddome = (labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Tag != null ? Convert.ToInt32(labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Tag.ToString()) : 0);
                    FollowUp.NumeroPazientiFumatori = (labelPercentualePazientiFumatori.Tag != null ? Convert.ToInt32(labelPercentualePazientiFumatori.Tag.ToString()) : 0);
                    FollowUp.NumeroPazientiPromozioneAutomonitoraggio = (labelPercentualePazientiPromozioneAutomonitoraggio.Tag != null ? Convert.ToInt32(labelPercentualePazientiPromozioneAutomonitoraggio.Tag.ToString()) : 0);
                    FollowUp.NumeroPazientiPromozioneAttivitaFisica = (labelPercentualePazientiPromozioneAttivitaFisica.Tag != null ? Convert.ToInt32(labelPercentualePazientiPromozioneAttivitaFisica.Tag.ToString()) : 0);
                    FollowUp.NumeroPazientiPromozioneDisassuefazioneFumo = (labelPercentualePazientiPromozioneDisassuefazioneFumo.Tag != null ? Convert.ToInt32(labelPercentualePazientiPromozioneDisassuefazioneFumo.Tag.ToString()) : 0);
                    FollowUp.NumeroPazientiCorrettaAssunzioneAlcool = (labelPercentualePazientiCorrettaAssunzioneAlcool.Tag != null ? Convert.ToInt32(labelPercentualePazientiCorrettaAssunzioneAlcool.Tag.ToString()) : 0);
                    risultati.FollowUp = FollowUp;
                    // Yearly recording counts, one per examination. The null-to-zero rule still
                    // applies, so a single label without a Tag sends 0 for that examination while
                    // the rest of the message is sent normally.
                    RegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEmoglobinaGlicata = (labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Tag.ToString()) : 0);
                    RegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneCreatininemia = (labelPercentualePazientiUnaRegistrazioneCreatininemia.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneCreatininemia.Tag.ToString()) : 0);
                    RegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneCreatinaClearanceCockroft = (labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Tag.ToString()) : 0);
                    RegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneMicroalbuminuria = (labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Tag.ToString()) : 0);
                    RegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneRetinopatiaDiabetica = (labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Tag.ToString()) : 0);
                    RegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneWinsor = (labelPercentualePazientiUnaRegistrazioneWinsor.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneWinsor.Tag.ToString()) : 0);
                    RegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneNeuropatiaDiabetica = (labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Tag.ToString()) : 0);
                    RegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEcocardiografiaUltimi3Anni = (labelPercentualePazientiUnaRegistrazioneEcocardiografia.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEcocardiografia.Tag.ToString()) : 0);
                    RegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneECG = (labelPercentualePazientiUnaRegistrazioneECG.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneECG.Tag.ToString()) : 0);
                    RegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEOPiedeDiabetico = (labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Tag.ToString()) : 0);
                    RegistrazioniAnno.NumeroPazientiAlmeno1RegistrazionePAS = (labelPercentualePazientiPAS.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS.Tag.ToString()) : 0);
                    RegistrazioniAnno.NumeroPazientiAlmeno1RegistrazionePAD = (labelPercentualePazientiPAD.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAD.Tag.ToString()) : 0);
                    RegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloTotale = (labelPercentualePazientiColesteroloTotale.Tag != null ? Convert.ToInt32(labelPercentualePazientiColesteroloTotale.Tag.ToString()) : 0);
                    RegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloHDL = (labelPercentualePazientiColesteroloHDL.Tag != null ? Convert.ToInt32(labelPercentualePazientiColesteroloHDL.Tag.ToString()) : 0);
                    RegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneTrigliceridemia = (labelPercentualePazientiTrigliceridemia.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrigliceridemia.Tag.ToString()) : 0);
                    RegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloLDL = (labelPercentualePazientiColesteroloLDL.Tag != null ? Convert.ToInt32(labelPercentualePazientiColesteroloLDL.Tag.ToString()) : 0);
                    RegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneUricemia = (labelPercentualePazientiUricemia.Tag != null ? Convert.ToInt32(labelPercentualePazientiUricemia.Tag.ToString()) : 0);
                    risultati.RegistrazioniAnno = RegistrazioniAnno;
                    // BMI bands and sex-specific waist bands are separate counts. Nothing ties the
                    // bands to each other or to a total, so each is sent exactly as read from its
                    // label.
                    BMI.NumeroPazientiBMIMin25 = (labelPercentualePazientiConBMIMin25.Tag != null ? Convert.ToInt32(labelPercentualePazientiConBMIMin25.Tag.ToString()) : 0);
                    BMI.NumeroPazientiBMITra25e27 = (labelPercentualePazientiConBMIFra25e27.Tag != null ? Convert.ToInt32(labelPercentualePazientiConBMIFra25e27.Tag.ToString()) : 0);
                    BMI.NumeroPazientiBMITra27e30 = (labelPercentualePazientiConBMIFra27e30.Tag != null ? Convert.ToInt32(labelPercentualePazientiConBMIFra27e30.Tag.ToString()) : 0);
                    BMI.NumeroPazientiBMIMag30 = (labelPercentualePazientiConBMIMag30.Tag != null ? Convert.ToInt32(labelPercentualePazientiConBMIMag30.Tag.ToString()) : 0);
                    // Waist bands use different edges for men and women. Which label feeds which
                    // band is fixed only by these assignments, so a new band needs both its field
                    // and its label chosen by hand.
                    BMI.NumeroPazientiMaschiCirconferenzaAddomeMin90 = (labelPercentualePazientiConCAMin90.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMin90.Tag.ToString()) : 0);
                    BMI.NumeroPazientiMaschiCirconferenzaAddomeTra90e102 = (labelPercentualePazientiConCAMag90Min102.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMag90Min102.Tag.ToString()) : 0);
                    BMI.NumeroPazientiMaschiCirconferenzaAddomeMag102 = (labelPercentualePazientiConCAMag102.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMag102.Tag.ToString()) : 0);
                    BMI.NumeroPazientiFemmineCirconferenzaAddomeMin80 = (labelPercentualePazientiConCAMin80.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMin80.Tag.ToString()) : 0);
                    BMI.NumeroPazientiFemmineCirconferenzaAddomeTra80e88 = (labelPercentualePazientiConCAMag80Min88.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMag80Min88.Tag.ToString()) : 0);
                    BMI.NumeroPazientiFemmineCirconferenzaAddomeMag88 = (labelPercentualePazientiConCAMag88.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMag88.Tag.ToString()) : 0);
                    risultati.BMI = BMI;
                    // Primary risk factors: HbA1c bands, blood pressure bands, LDL cholesterol
                    // bands and smoker counts. Label names and field names write the band edges
                    // differently (6_5 against 65), so each pairing has to be checked by eye when
                    // it is edited.
                    FRPrimari.NumeroPazientiHbA1cMin65 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Tag.ToString()) : 0);
                    FRPrimari.NumeroPazientiHbA1cTra65e7 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Tag.ToString()) : 0);
                    FRPrimari.NumeroPazientiHbA1cTra7e75 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Tag.ToString()) : 0);
                    FRPrimari.NumeroPazientiHbA1cTra75e8 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Tag.ToString()) : 0);
                    FRPrimari.NumeroPazientiHbA1cTra8e9 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Tag.ToString()) : 0);
                    FRPrimari.NumeroPazientiHbA1cMag9 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Tag.ToString()) : 0);
                    // This count covers a combined systolic and diastolic condition. It sits apart
                    // from the systolic-only bands that follow and is not one of their ranges.
                    FRPrimari.NumeroPazientiPASMag130PADMin80 = (labelPercentualePazientiPAS130PAD80.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS130PAD80.Tag.ToString()) : 0);
                    FRPrimari.NumeroPazientiPASMin130 = (labelPercentualePazientiPAS130.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS130.Tag.ToString()) : 0);
                    FRPrimari.NumeroPazientiPASTra131e140 = (labelPercentualePazientiPAS131_140.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS131_140.Tag.ToString()) : 0);
                    FRPrimari.NumeroPazientiPASTra141e150 = (labelPercentualePazientiPAS141_150.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS141_150.Tag.ToString()) : 0);
                    FRPrimari.NumeroPazientiPASTra151e160 = (labelPercentualePazientiPAS151_160.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS151_160.Tag.ToString()) : 0);
                    FRPrimari.NumeroPazientiPASMag160 = (labelPercentualePazientiPAS160.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS160.Tag.ToString()) : 0);
                    FRPrimari.NumeroPazientiColesteroloLDLMag160 = (labelPercentualePazientiConCLDL160.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCLDL160.Tag.ToString()) : 0);
                    FRPrimari.NumeroPazientiColesteroloLDLTra130e160 = (labelPercentualePazientiConCLDL130_160.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCLDL130_160.Tag.ToString()) : 0);
                    FRPrimari.NumeroPazientiColesteroloLDLTra100e129 = (labelPercentualePazientiConCLDL100_129.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCLDL100_129.Tag.ToString()) : 0);
                    FRPrimari.NumeroPazientiColesteroloLDLTra70e99 = (labelPercentualePazientiConCLDL70_99.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCLDL70_99.Tag.ToString()) : 0);
                    FRPrimari.NumeroPazientiColesteroloLDLMin70 = (labelPercentualePazientiConCLDL70.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCLDL70.Tag.ToString()) : 0);
                    FRPrimari.NumeroPazientiDiabeteFumatori = (labelPercentualePazientiDiabeteFumatori.Tag != null ? Convert.ToInt32(labelPercentualePazientiDiabeteFumatori.Tag.ToString()) : 0);
                    FRPrimari.NumeroPazientiDiabeteNonFumatori = (labelPercentualePazientiDiabeteNonFumatori.Tag != null ? Convert.ToInt32(labelPercentualePazientiDiabeteNonFumatori.Tag.ToString()) : 0);
                    risultati.FRPrimari = FRPrimari;
                    // Combined risk factor section: each field is filled from its own label, and
                    // no combination is derived here from another or from the primary factor
                    // counts.
                    FRMultipli.NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSi = (labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Tag.ToString()) : 0);
                    FRMultipli.NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100 = (labelPercentualePazientiHb1Ac7PAS130LDL100.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130LDL100.Tag.ToString()) : 0);
                    FRMultipli.NumeroPazientiHbA1cMag7PASMag130FumoSi = (labelPercentualePazientiHb1Ac7PAS130Fumo.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130Fumo.Tag.ToString()) : 0);
                    FRMultipli.NumeroPazientiHbA1cMag7ColesteroloLDLMag100FumoSi = (labelPercentualePazientiHb1Ac7LDL100Fumo.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7LDL100Fumo.Tag.ToString()) : 0);
                    FRMultipli.NumeroPazientiHbA1cMag7ColesteroloLDLMag100 = (labelPercentualePazientiHb1Ac7LDL100.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7LDL100.Tag.ToString()) : 0);
                    FRMultipli.NumeroPazientiHbA1cMag7PASMag130 = (labelPercentualePazientiHb1Ac7PAS130.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130.Tag.ToString()) : 0);
                    FRMultipli.NumeroPazientiHbA1cMag7FumoSi = (labelPercentualePazientiHb1Ac7Fumo.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7Fumo.Tag.ToString()) : 0);
                    risultati.FRMultipli = FRMultipli;
                    // Organ damage section. Most findings come as present/absent or
                    // normal/abnormal pairs, each half read from its own label, so no pair is
                    // checked against any total.
                    DannoOrgano.NumeroPazientiMicroalbuminuriaMag30 = (labelPercentualePazientiMicroalbuminuriaMag30.Tag != null ? Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMag30.Tag.ToString()) : 0);
                    DannoOrgano.NumeroPazientiMicroalbuminuriaMag30TrattatiACEInibitori = (labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Tag != null ? Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Tag.ToString()) : 0);
                    DannoOrgano.NumeroPazientiMicroalbuminuriaMin30 = (labelPercentualePazientiMicroalbuminuriaMin30.Tag != null ? Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMin30.Tag.ToString()) : 0);
                    DannoOrgano.NumeroPazientiCockroftMag60 = (labelPercentualePazientiCockroftMag60.Tag != null ? Convert.ToInt32(labelPercentualePazientiCockroftMag60.Tag.ToString()) : 0);
                    DannoOrgano.NumeroPazientiCockroftMin60 = (labelPercentualePazientiCockroftMin60.Tag != null ? Convert.ToInt32(labelPercentualePazientiCockroftMin60.Tag.ToString()) : 0);
                    DannoOrgano.NumeroPazientiPlacchePresenti = (labelPercentualePazientiPlacchePresenti.Tag != null ? Convert.ToInt32(labelPercentualePazientiPlacchePresenti.Tag.ToString()) : 0);
                    DannoOrgano.NumeroPazientiPlaccheAssenti = (labelPercentualePazientiPlaccheAssenti.Tag != null ? Convert.ToInt32(labelPercentualePazientiPlaccheAssenti.Tag.ToString()) : 0);
                    DannoOrgano.NumeroPazientiRetinopatiaAssente = (labelPercentualePazientiRetinopatiaAssente.Tag != null ? Convert.ToInt32(labelPercentualePazientiRetinopatiaAssente.Tag.ToString()) : 0);
                    DannoOrgano.NumeroPazientiRetinopatiaNonProliferativa = (labelPercentualePazientiRetinopatiaNonProliferativa.Tag != null ? Convert.ToInt32(labelPercentualePazientiRetinopatiaNonProliferativa.Tag.ToString()) : 0);
                    DannoOrgano.NumeroPazientiRetinopatiaProliferativa = (labelPercentualePazientiRetinopatiaProliferativa.Tag != null ? Convert.ToInt32(labelPercentualePazientiRetinopatiaProliferativa.Tag.ToString()) : 0);
                    DannoOrgano.NumeroPazientiFERidotta = (labelPercentualePazientiFERidotta.Tag != null ? Convert.ToInt32(labelPercentualePazientiFERidotta.Tag.ToString()) : 0);
                    DannoOrgano.NumeroPazientiFENormale = (labelPercentualePazientiFENormale.Tag != null ? Convert.ToInt32(labelPercentualePazientiFENormale.Tag.ToString()) : 0);
                    DannoOrgano.NumeroPazientiECGFuoriNorma = (labelPercentualePazientiECGFuoriNorma.Tag != null ? Convert.ToInt32(labelPercentualePazientiECGFuoriNorma.Tag.ToString()) : 0);
                    DannoOrgano.NumeroPazientiECGNormale = (labelPercentualePazientiECGNormale.Tag != null ? Convert.ToInt32(labelPercentualePazientiECGNormale.Tag.ToString()) : 0);
                    DannoOrgano.NumeroPazientiNeuropatiaAssente = (labelPercentualePazientiNeuropatiaAssente.Tag != null ? Convert.ToInt32(labelPercentualePazientiNeuropatiaAssente.Tag.ToString()) : 0);
                    DannoOrgano.NumeroPazientiNeuropatiaPresente = (labelPercentualePazientiNeuropatiaPresente.Tag != null ? Convert.ToInt32(labelPercentualePazientiNeuropatiaPresente.Tag.ToString()) : 0);
                    risultati.DannoOrgano = DannoOrgano;
                    // Current therapy section: counts per drug class and per combination. As in
                    // every section, each value is read on its own, and the first Tag that cannot
                    // be parsed stops the build before the send.
                    TerapiaInCorso.NumeroPazientiTrattatiAntidiabeticiOrali = (labelPercentualePazientiTrattatiConAntidiabeticiOrali.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConAntidiabeticiOrali.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiInsulina = (labelPercentualePazientiTrattatiConInsulina.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulina.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiAntidiabeticiOraliInsulina = (labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiCombinazioneInsuline = (labelPercentualePazientiTrattatiConCombinazioneInsuline.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConCombinazioneInsuline.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiMetformina = (labelPercentualePazientiTrattatiConMetformina.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetformina.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiSulfaniluree = (labelPercentualePazientiTrattatiConSulfaniluree.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConSulfaniluree.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiGlitazoni = (labelPercentualePazientiTrattatiConGlitazoni.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConGlitazoni.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiRepaglinide = (labelPercentualePazientiTrattatiConRepaglinide.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConRepaglinide.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiAcarbose = (labelPercentualePazientiTrattatiConAcarbose.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConAcarbose.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiMetforminaSulfaniluree = (labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiMetforminaGlitazoni = (labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiSulfanilureeGlitazoni = (labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiInsulinaIntermedia = (labelPercentualePazientiTrattatiConInsulinaIntermedia.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaIntermedia.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiInsulinaLenta = (labelPercentualePazientiTrattatiConInsulinaLenta.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaLenta.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiInsulinaRapida = (labelPercentualePazientiTrattatiConInsulinaRapida.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaRapida.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiMetforminaInsulinaIntermediaSera = (labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiMetforminaInsulina = (labelPercentualePazientiTrattatiConMetforminaEInsulina.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaEInsulina.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiAltriIpoglicemizzanti = (labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Tag.ToString()) : 0);
                    TerapiaInCorso.NumeroPazientiTrattatiAltreAssociazioniIpoglicemizzanti = (labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Tag.ToString()) : 0);
                    // This is the last section attached; after it the results object is complete.
                    risultati.TerapiaInCorso = TerapiaInCorso;
                    QuadeMex_Test.MessaggioQuickBody body = new QuadeMex_Test.MessaggioQuickBody();
                    // The body carries exactly one item, the results object, and the array is
                    // sized to one element before it is filled.
                    body.Items = new object[1];
                    body.Items[0] = risultati;
                    // ServicePointManager.Expect100Continue is process-wide. Setting it to false
                    // makes later POST requests send their body at once, instead of first sending
                    // an Expect: 100-continue header and waiting for the server's interim reply.
                    // It applies to service points created after the change and stays false for
                    // the rest of the process, including other requests the application makes.
                    System.Net.ServicePointManager.Expect100Continue = false;
                    // The busy indicator goes on just before the send starts. If
                    // inviaMessaggioAsync throws at once, the catch turns it off again; after a
                    // successful start nothing in this method turns it off.
                    processingControl.IsContentProcessing = true;
                    // Returns as soon as the request has been started, and the method then ends
                    // with no result of its own. Success or failure is reported through the
                    // inviaMessaggioCompleted event attached earlier.
                    client.inviaMessaggioAsync(header, body);
                }
            }
            catch (Exception exStatistiche)
            {
                // A count or a date that does not parse is reported as invalid data.
                if (DatiNonValidi(exStatistiche))
                {
                    // This branch leaves wsCredentials untouched, so the user can correct the
                    // figures and try again with the same login.
                    MessageBox.Show("I dati inseriti non sono validi. (Dettaglio errore: " + exStatistiche.Message + ")", "Attenzione");
                }
                else
                {
                    // Every exception that DatiNonValidi does not pick out is shown as a
                    // connection problem, whatever its type, with the exception text appended for
                    // detail.
                    MessageBox.Show("La connessione verso il server non è disponibile. (Dettaglio errore: " + exStatistiche.Message + ")", "Attenzione");
                    // After any other failure the user name and password stored in wsCredentials
                    // are blanked. A later call to this method builds its NetworkCredential from
                    // those blank values unless something sets them again.
                    wsCredentials.wsUsername = string.Empty;
                    wsCredentials.wsPassword = string.Empty;
                }
                // Runs after either branch. When the failure came before the indicator was turned
                // on, this sets it to false again, which simply leaves it off.
                processingControl.IsContentProcessing = false;
            }
        }
    }
}

#pragma warning restore 1591
