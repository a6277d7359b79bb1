/*
 * Collects the secondary-prevention audit figures already shown in the Audit window and, if the
 * user agrees, sends them to a remote service through the QuadeMex.Quick client. A Header carries
 * the message type, the date range from the two date pickers and a version string. Nine section
 * objects are filled from the Tag (or, for average age, the Content) of the window's labels and
 * from two text boxes, then hung on one RisultatiPrevenzSecondaria body. That body is wrapped in a
 * MessaggioQuickBody and sent with inviaMessaggioAsync, and the reply is handed to
 * client_inviaMessaggioRisultatiCompleted. The method shares wsCredentials and processingControl
 * with the rest of the class: the first supplies the Basic login and is emptied on a failure that
 * is not an input error, and the second shows the busy state while a send is in flight.
 */
using System.Windows.Resources;
using Quick_Diabete_2.QuadeMex;
using System;
using System.Net;
using System.Windows;
using System.Security.Permissions;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Windows.Controls;
using System.Data.SQLite;

namespace Quick_Diabete_2
{
    public partial class Audit : Window
    {
        #region Audit - Prevenzione Secondaria
        /// <summary>
        /// Runs entirely on the caller's thread up to the asynchronous send, so all label and text
        /// box reads happen before any network traffic. Nothing is sent unless every value
        /// converts, because a single bad label value throws before inviaMessaggioAsync is reached
        /// and lands in the catch. The method returns as soon as the send has started. Whether it
        /// succeeded is learned only in the completion handler. A user who answers No simply gets
        /// an immediate return with no side effects.
        /// </summary>
        private void InviaRisultatiAuditPrevenzSecondaria()
        {
            // Starts at No so that, if MessageBox.Show itself throws, the value still means
            // nothing was confirmed. Any such exception is handled by the catch below.
            MessageBoxResult dlgResult = MessageBoxResult.No;

            try
            {
                // This Yes/No question is the only gate before the send. Answering No, or closing
                // the box, skips the whole block, so no proxy is created and no state changes.
                dlgResult = MessageBox.Show("Vuoi inviare anche i risultati dell'audit?", "Invio Risultati", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (dlgResult == MessageBoxResult.Yes)
                {
                    //Implementazione WS di Invio            
                    QuadeMex.Quick qckPrimario = new QuadeMex.Quick();
                    // The proxy posts its SOAP request to whatever Url holds at call time. This
                    // assignment overrides any address the generated client carries, and the Uri
                    // built below for the credentials is taken from the same string.
                    qckPrimario.Url = "https://www.audit-service.example/services/Quick?wsdl";

                    // Specify the credentials.
                    System.Net.NetworkCredential myNetworkCredential = new System.Net.NetworkCredential(wsCredentials.wsUsername, wsCredentials.wsPassword);
                    // The same Uri is passed to GetCredential so that the credential lookup is
                    // keyed on the exact address the request goes to. With a NetworkCredential,
                    // GetCredential returns that same credential object.
                    Uri uri = new Uri(qckPrimario.Url);
                    ICredentials credentials = myNetworkCredential.GetCredential(uri, "Basic");
                    // The credentials come from wsCredentials. If those fields are empty strings,
                    // for example after a failed attempt below cleared them, the request still
                    // goes out, just with empty user name and password.
                    qckPrimario.Credentials = credentials;
                    // PreAuthenticate lets the HTTP layer send the Authorization header on later
                    // requests to the same address without first waiting for a 401 challenge.
                    qckPrimario.PreAuthenticate = true;
                    // The handler is attached to a fresh local proxy on every call. Repeated sends
                    // therefore never stack handlers on one instance, and each reply reaches
                    // client_inviaMessaggioRisultatiCompleted exactly once per proxy.
                    qckPrimario.inviaMessaggioCompleted += new inviaMessaggioCompletedEventHandler(client_inviaMessaggioRisultatiCompleted);

                    QuadeMex.Header head = new QuadeMex.Header();
                    // The message type string tells the service which body shape to expect. It has
                    // to match the RisultatiPrevenzSecondaria object put in Items below.
                    head.tipoMessaggioQuick = "RisultatiPrevenzSecondaria";
                    // .Value.Value throws InvalidOperationException when no date is picked. The
                    // catch below then reports it as invalid input and keeps the stored
                    // credentials.
                    head.dataInizio = datePickerDataInizio.Value.Value;
                    // The end date is read the same way as the start date. Nothing here checks
                    // that it falls after dataInizio, so a reversed range is sent as entered.
                    head.dataFine = datePickerDataFine.Value.Value;
                    // Header and body each carry their own version field, and both are set to the
                    // same literal here and at the body below.
                    head.versione = "1.0";

                    // One object per section is created up front. Each one is filled in its own
                    // block and then assigned to the matching property of body, so a section only
                    // appears in the message after its block has run without throwing.
                    QuadeMex.RisultatiPrevenzSecondaria body = new QuadeMex.RisultatiPrevenzSecondaria();
                    QuadeMex.RisultatiPrevenzSecondariaDiagnosi risDiagnosi = new QuadeMex.RisultatiPrevenzSecondariaDiagnosi(); 
                    QuadeMex.RisultatiPrevenzSecondariaEtaSesso risEtaSesso = new QuadeMex.RisultatiPrevenzSecondariaEtaSesso();
                    QuadeMex.RisultatiPrevenzSecondariaFollowUp risFollowUp = new QuadeMex.RisultatiPrevenzSecondariaFollowUp();
                    QuadeMex.RisultatiPrevenzSecondariaRegistrazioniAnno risRegistrazioniAnno = new QuadeMex.RisultatiPrevenzSecondariaRegistrazioniAnno(); 
                    QuadeMex.RisultatiPrevenzSecondariaBMI risBMI = new QuadeMex.RisultatiPrevenzSecondariaBMI();
                    QuadeMex.RisultatiPrevenzSecondariaFRPrimari risFRPrimari = new QuadeMex.RisultatiPrevenzSecondariaFRPrimari();
                    QuadeMex.RisultatiPrevenzSecondariaFRMultipli risFRMultipli = new QuadeMex.RisultatiPrevenzSecondariaFRMultipli();
                    QuadeMex.RisultatiPrevenzSecondariaDannoOrgano risDannoOrgano = new QuadeMex.RisultatiPrevenzSecondariaDannoOrgano();
                    QuadeMex.RisultatiPrevenzSecondariaTerapiaInCorso risTerapiaInCorso = new QuadeMex.RisultatiPrevenzSecondariaTerapiaInCorso();

                    // Body version is set independently of head.versione. Changing one does not
                    // change the other.
                    body.versione = "1.0";
                    
                    //RISULTATI DIAGNOSI -INIZIO-
                    risDiagnosi.TotalePazientiGestitiQuick = (labelRisultatoTotalePazienti.Tag != null) ? Convert.ToInt32(labelRisultatoTotalePazienti.Tag.ToString()) : 0;
                    
                    // The two text box fields are optional. Their Specified flags follow the
                    // XmlSerializer convention: left false, the element is left out of the XML
                    // entirely rather than sent as 0. An empty box therefore omits the value,
                    // while a box holding only spaces is not empty and reaches Convert.ToInt32,
                    // which throws.
                    if (textBoxTotaleAssistiti.Text != string.Empty)
                    {
                        // Convert.ToInt32 on user text throws FormatException for non-digits (for
                        // example "12a") and OverflowException above 2147483647. Either exception
                        // goes to the catch, so nothing is sent.
                        risDiagnosi.TotaleAssistiti = Convert.ToInt32(textBoxTotaleAssistiti.Text);
                        risDiagnosi.TotaleAssistitiSpecified = true;
                    }

                    // Same optional pattern as the total above. An empty box leaves
                    // TotaleAssistitiDiabeticiSpecified false and the element absent from the
                    // message.
                    if (textBoxTotalePazientiDiabete.Text != string.Empty)
                    {
                        // The flag is set only after the conversion succeeds. A failed parse
                        // therefore never leaves Specified true with a stale value.
                        risDiagnosi.TotaleAssistitiDiabetici = Convert.ToInt32(textBoxTotalePazientiDiabete.Text);
                        risDiagnosi.TotaleAssistitiDiabeticiSpecified = true;
                    }

                    // Every label-based field follows this pattern. A null Tag becomes 0, while a
                    // non-null Tag is turned to a string and parsed as an integer. A Tag of 37 or
                    // "37" yields 37, a missing Tag yields 0, and a Tag such as "37.5" or ""
                    // throws FormatException and aborts the whole send. Unlike the text box
                    // fields, these always appear in the message, with 0 standing in for both
                    // "none" and "not computed".
                    risDiagnosi.TotalePazientiDiabeticiQuick = (labelTotalePazientiDiabete.Tag != null) ? Convert.ToInt32(labelTotalePazientiDiabete.Tag.ToString()) : 0;
                    risDiagnosi.TotaleAlterataGlicemiaDigiuno = (labelTotalePazientiAlterataGlicemiaADigiuno.Tag != null) ? Convert.ToInt32(labelTotalePazientiAlterataGlicemiaADigiuno.Tag.ToString()) : 0;                
                    risDiagnosi.TotaleRidottaTolleranzaGlucosio = (labelTotalePazientiRidottaTolleranzaAlGlucosio.Tag != null) ? Convert.ToInt32(labelTotalePazientiRidottaTolleranzaAlGlucosio.Tag.ToString()) : 0;
                    // These Numero fields are read from labels whose names say Percentuale. The
                    // value sent is whatever integer sits in the Tag, not the label's displayed
                    // text.
                    risDiagnosi.NumeroAlterataGlicemiaDigiuno = (labelPrevalenzaAlterataGlicemiaADigiuno.Tag != null) ? Convert.ToInt32(labelPrevalenzaAlterataGlicemiaADigiuno.Tag.ToString()) : 0;
                    risDiagnosi.NumeroRidottaTolleranzaGlucosio = (labelPrevalenzaRidottaTolleranzaAlGlucosio.Tag != null) ? Convert.ToInt32(labelPrevalenzaRidottaTolleranzaAlGlucosio.Tag.ToString()) : 0;
                    // As with the other label fields, the Tag here must hold a whole-number
                    // string, because Convert.ToInt32 accepts no decimals.
                    risDiagnosi.NumeroPazientiDiabeteMCVBaseIschemicaDocumentata = (labelPercentualePazientiConDiabeteEMCV.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConDiabeteEMCV.Tag.ToString()) : 0;

                    // Attaching the diagnosis section only after all its fields are set keeps a
                    // partly filled section out of body if a conversion above throws.
                    body.Diagnosi = risDiagnosi;

                    risEtaSesso.NumeroPazientiRilevazioneEta = (labelPercentualeRilevazioneEta.Tag != null) ? Convert.ToInt32(labelPercentualeRilevazioneEta.Tag.ToString()) : 0;
                    // Average age is the one value read from Content rather than Tag, and it is
                    // parsed as decimal. Convert.ToDecimal uses the current culture, so under an
                    // Italian culture "54,3" parses to 54.3 while "54.3" is read differently or
                    // rejected. The text the label displays must therefore be in the machine's
                    // number format. A null Content sends 0.00.
                    risEtaSesso.EtaMedia = (labelEtaMedia.Content != null) ? Convert.ToDecimal(labelEtaMedia.Content.ToString()) : 0.00M;
                    risEtaSesso.NumeroPazientiRilevazioneSesso = (labelPercentualeRilevazioneSesso.Tag != null) ? Convert.ToInt32(labelPercentualeRilevazioneSesso.Tag.ToString()) : 0;
                    risEtaSesso.NumeroFemmine = (labelPercentualeFemmine.Tag != null) ? Convert.ToInt32(labelPercentualeFemmine.Tag.ToString()) : 0;
                    risEtaSesso.NumeroMaschi = (labelPercentualeMaschi.Tag != null) ? Convert.ToInt32(labelPercentualeMaschi.Tag.ToString()) : 0;

                    // Age and sex counts go into their own section object, separate from Diagnosi,
                    // even though both sit under the diagnosis heading.
                    body.EtaSesso = risEtaSesso;
                    //RISULTATI DIAGNOSI -FINE-


                    //RISULTATI FOLLOW UP -INIZIO-
                    risFollowUp.NumeroPazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnno = (labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Tag.ToString()) : 0;
                    // Follow-up counts use the same null-to-zero Tag conversion. Each label must
                    // carry an integer Tag once the audit has been computed, or the default of 0
                    // is sent.
                    risFollowUp.NumeroPazientiAlmeno1RegistrazioneBMIUltimoAnno = (labelPercentualePazientiUnaRegistrazioneBMI.Tag != null) ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneBMI.Tag.ToString()) : 0;
                    risFollowUp.NumeroPazientiAlmeno1RegistrazioneCirconferenzaAddome = (labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Tag.ToString()) : 0;
                    risFollowUp.NumeroPazientiFumatori = (labelPercentualePazientiFumatori.Tag != null) ? Convert.ToInt32(labelPercentualePazientiFumatori.Tag.ToString()) : 0;
                    risFollowUp.NumeroPazientiPromozioneAutomonitoraggio= (labelPercentualePazientiPromozioneAutomonitoraggio.Tag != null) ? Convert.ToInt32(labelPercentualePazientiPromozioneAutomonitoraggio.Tag.ToString()) : 0;
                    risFollowUp.NumeroPazientiPromozioneAttivitaFisica = (labelPercentualePazientiPromozioneAttivitaFisica.Tag != null) ? Convert.ToInt32(labelPercentualePazientiPromozioneAttivitaFisica.Tag.ToString()) : 0;
                    risFollowUp.NumeroPazientiPromozioneDisassuefazioneFumo = (labelPercentualePazientiPromozioneDisassuefazioneFumo.Tag != null) ? Convert.ToInt32(labelPercentualePazientiPromozioneDisassuefazioneFumo.Tag.ToString()) : 0;
                    risFollowUp.NumeroPazientiCorrettaAssunzioneAlcool = (labelPercentualePazientiCorrettaAssunzioneAlcool.Tag != null) ? Convert.ToInt32(labelPercentualePazientiCorrettaAssunzioneAlcool.Tag.ToString()) : 0;

                    // The follow-up section becomes part of the body only once all eight follow-up
                    // fields have converted.
                    body.FollowUp = risFollowUp;
                    //RISULTATI FOLLOW UP -FINE-


                    //RISULTATI REGISTRAZIONI -INIZIO-
                    risRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEmoglobinaGlicata = (labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Tag != null) ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Tag.ToString()) : 0;
                    // The yearly record counts are one field per exam, each from its own label.
                    // Adding an exam means adding a label read here and a matching property on
                    // RisultatiPrevenzSecondariaRegistrazioniAnno.
                    risRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneCreatininemia = (labelPercentualePazientiUnaRegistrazioneCreatininemia.Tag != null) ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneCreatininemia.Tag.ToString()) : 0;
                    risRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneCreatinaClearanceCockroft = (labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Tag != null) ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Tag.ToString()) : 0;
                    risRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneMicroalbuminuria = (labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Tag != null) ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Tag.ToString()) : 0;
                    risRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneRetinopatiaDiabetica = (labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Tag != null) ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Tag.ToString()) : 0;
                    risRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneWinsor = (labelPercentualePazientiUnaRegistrazioneWinsor.Tag != null) ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneWinsor.Tag.ToString()) : 0;
                    risRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneNeuropatiaDiabetica = (labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Tag != null) ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Tag.ToString()) : 0;
                    risRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEcocardiografiaUltimi3Anni = (labelPercentualePazientiUnaRegistrazioneEcocardiografia.Tag != null) ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEcocardiografia.Tag.ToString()) : 0;
                    risRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneECG = (labelPercentualePazientiUnaRegistrazioneECG.Tag != null) ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneECG.Tag.ToString()) : 0;
                    risRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEOPiedeDiabetico = (labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Tag != null) ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Tag.ToString()) : 0;
                    // Systolic and diastolic pressure are counted separately here, each from its
                    // own label. The combined threshold count is sent later in FRPrimari.
                    risRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazionePAS = (labelPercentualePazientiPAS.Tag != null) ? Convert.ToInt32(labelPercentualePazientiPAS.Tag.ToString()) : 0;
                    risRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazionePAD = (labelPercentualePazientiPAD.Tag != null) ? Convert.ToInt32(labelPercentualePazientiPAD.Tag.ToString()) : 0;
                    risRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloTotale = (labelPercentualePazientiColesteroloTotale.Tag != null) ? Convert.ToInt32(labelPercentualePazientiColesteroloTotale.Tag.ToString()) : 0;
                    risRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloHDL = (labelPercentualePazientiColesteroloHDL.Tag != null) ? Convert.ToInt32(labelPercentualePazientiColesteroloHDL.Tag.ToString()) : 0;
                    risRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneTrigliceridemia = (labelPercentualePazientiTrigliceridemia.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrigliceridemia.Tag.ToString()) : 0;
                    risRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloLDL = (labelPercentualePazientiColesteroloLDL.Tag != null) ? Convert.ToInt32(labelPercentualePazientiColesteroloLDL.Tag.ToString()) : 0;                
                    risRegistrazioniAnno.NumeroPazientiAlmeno1RegistrazioneUricemia = (labelPercentualePazientiUricemia.Tag != null) ? Convert.ToInt32(labelPercentualePazientiUricemia.Tag.ToString()) : 0;

                    // Seventeen record counts are attached together. Any single bad Tag above
                    // stops the body from getting this section and ends the send.
                    body.RegistrazioniAnno = risRegistrazioniAnno;
                    //RISULTATI REGISTRAZIONI -FINE-


                    //RISULTATI BMI -INIZIO-
                    risBMI.NumeroPazientiBMIMin25 = (labelPercentualePazientiConBMIMin25.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConBMIMin25.Tag.ToString()) : 0;
                    // BMI bands and waist bands are all read independently. Nothing here checks
                    // that the bands add up to a total, so inconsistent label values are sent
                    // unchanged.
                    risBMI.NumeroPazientiBMITra25e27 = (labelPercentualePazientiConBMIFra25e27.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConBMIFra25e27.Tag.ToString()) : 0;
                    risBMI.NumeroPazientiBMITra27e30 = (labelPercentualePazientiConBMIFra27e30.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConBMIFra27e30.Tag.ToString()) : 0;
                    risBMI.NumeroPazientiBMIMag30 = (labelPercentualePazientiConBMIMag30.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConBMIMag30.Tag.ToString()) : 0;
                    // Waist circumference is split by sex, with three male bands here and three
                    // female bands below, each from its own label.
                    risBMI.NumeroPazientiMaschiCirconferenzaAddomeMin90 = (labelPercentualePazientiConCAMin90.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConCAMin90.Tag.ToString()) : 0;
                    risBMI.NumeroPazientiMaschiCirconferenzaAddomeTra90e102 = (labelPercentualePazientiConCAMag90Min102.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConCAMag90Min102.Tag.ToString()) : 0;
                    risBMI.NumeroPazientiMaschiCirconferenzaAddomeMag102 = (labelPercentualePazientiConCAMag102.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConCAMag102.Tag.ToString()) : 0;
                    risBMI.NumeroPazientiFemmineCirconferenzaAddomeMin80 = (labelPercentualePazientiConCAMin80.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConCAMin80.Tag.ToString()) : 0;
                    risBMI.NumeroPazientiFemmineCirconferenzaAddomeTra80e88 = (labelPercentualePazientiConCAMag80Min88.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConCAMag80Min88.Tag.ToString()) : 0;
                    risBMI.NumeroPazientiFemmineCirconferenzaAddomeMag88 = (labelPercentualePazientiConCAMag88.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConCAMag88.Tag.ToString()) : 0;

                    // BMI and waist counts share one section object. Both are attached only when
                    // all ten fields convert.
                    body.BMI = risBMI;
                    //RISULTATI BMI -FINE-


                    //RISULTATI FATTORI DI RISCHIO PRIMARI -INIZIO-
                    risFRPrimari.NumeroPazientiHbA1cMin65 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Tag.ToString()) : 0;
                    // HbA1c bands map one-to-one onto six labels whose names spell the thresholds
                    // with underscores, for example 6_5. The property names drop the separator
                    // entirely, as in Tra65e7.
                    risFRPrimari.NumeroPazientiHbA1cTra65e7 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Tag.ToString()) : 0;
                    risFRPrimari.NumeroPazientiHbA1cTra7e75 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Tag.ToString()) : 0;
                    risFRPrimari.NumeroPazientiHbA1cTra75e8 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Tag.ToString()) : 0;
                    risFRPrimari.NumeroPazientiHbA1cTra8e9 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Tag.ToString()) : 0;
                    risFRPrimari.NumeroPazientiHbA1cMag9 = (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Tag.ToString()) : 0;
                    // The combined systolic and diastolic count comes from its own label and is
                    // not derived from the systolic bands that follow.
                    risFRPrimari.NumeroPazientiPASMag130PADMin80 = (labelPercentualePazientiPAS130PAD80.Tag != null) ? Convert.ToInt32(labelPercentualePazientiPAS130PAD80.Tag.ToString()) : 0;
                    risFRPrimari.NumeroPazientiPASMin130 = (labelPercentualePazientiPAS130.Tag != null) ? Convert.ToInt32(labelPercentualePazientiPAS130.Tag.ToString()) : 0;
                    risFRPrimari.NumeroPazientiPASTra131e140 = (labelPercentualePazientiPAS131_140.Tag != null) ? Convert.ToInt32(labelPercentualePazientiPAS131_140.Tag.ToString()) : 0;
                    risFRPrimari.NumeroPazientiPASTra141e150 = (labelPercentualePazientiPAS141_150.Tag != null) ? Convert.ToInt32(labelPercentualePazientiPAS141_150.Tag.ToString()) : 0;
                    risFRPrimari.NumeroPazientiPASTra151e160 = (labelPercentualePazientiPAS151_160.Tag != null) ? Convert.ToInt32(labelPercentualePazientiPAS151_160.Tag.ToString()) : 0;
                    risFRPrimari.NumeroPazientiPASMag160 = (labelPercentualePazientiPAS160.Tag != null) ? Convert.ToInt32(labelPercentualePazientiPAS160.Tag.ToString()) : 0;                
                    // LDL bands are listed from highest to lowest, the reverse of the HbA1c order.
                    // Each still reads from a separate label, so the order here only affects
                    // readability.
                    risFRPrimari.NumeroPazientiColesteroloLDLMag160 = (labelPercentualePazientiConCLDL160.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConCLDL160.Tag.ToString()) : 0;
                    risFRPrimari.NumeroPazientiColesteroloLDLTra130e160 = (labelPercentualePazientiConCLDL130_160.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConCLDL130_160.Tag.ToString()) : 0;
                    risFRPrimari.NumeroPazientiColesteroloLDLTra100e129 = (labelPercentualePazientiConCLDL100_129.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConCLDL100_129.Tag.ToString()) : 0;
                    risFRPrimari.NumeroPazientiColesteroloLDLTra70e99 = (labelPercentualePazientiConCLDL70_99.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConCLDL70_99.Tag.ToString()) : 0;
                    risFRPrimari.NumeroPazientiColesteroloLDLMin70 = (labelPercentualePazientiConCLDL70.Tag != null) ? Convert.ToInt32(labelPercentualePazientiConCLDL70.Tag.ToString()) : 0;
                    // Smoker and non-smoker counts are sent as two independent values, not as one
                    // count and its complement.
                    risFRPrimari.NumeroPazientiDiabeteFumatori = (labelPercentualePazientiDiabeteFumatori.Tag != null) ? Convert.ToInt32(labelPercentualePazientiDiabeteFumatori.Tag.ToString()) : 0;
                    risFRPrimari.NumeroPazientiDiabeteNonFumatori = (labelPercentualePazientiDiabeteNonFumatori.Tag != null) ? Convert.ToInt32(labelPercentualePazientiDiabeteNonFumatori.Tag.ToString()) : 0;

                    // Nineteen primary risk factor fields are attached at once. The section is
                    // missing from body only if an exception already left the try block.
                    body.FRPrimari = risFRPrimari;
                    //RISULTATI FATTORI DI RISCHIO PRIMARI -FINE-


                    //RISULTATI FATTORI DI RISCHIO MULTIPLI -INIZIO-
                    risFRMultipli.NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSi = (labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Tag != null) ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Tag.ToString()) : 0;
                    // Each multiple risk factor field reads a label named after the same
                    // combination, with Hb1Ac in the label name and HbA1c in the property.
                    // Renaming one side requires renaming the other by hand.
                    risFRMultipli.NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100 = (labelPercentualePazientiHb1Ac7PAS130LDL100.Tag != null) ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130LDL100.Tag.ToString()) : 0;
                    risFRMultipli.NumeroPazientiHbA1cMag7PASMag130FumoSi = (labelPercentualePazientiHb1Ac7PAS130Fumo.Tag != null) ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130Fumo.Tag.ToString()) : 0;
                    risFRMultipli.NumeroPazientiHbA1cMag7ColesteroloLDLMag100FumoSi = (labelPercentualePazientiHb1Ac7LDL100Fumo.Tag != null) ? Convert.ToInt32(labelPercentualePazientiHb1Ac7LDL100Fumo.Tag.ToString()) : 0;
                    risFRMultipli.NumeroPazientiHbA1cMag7ColesteroloLDLMag100 = (labelPercentualePazientiHb1Ac7LDL100.Tag != null) ? Convert.ToInt32(labelPercentualePazientiHb1Ac7LDL100.Tag.ToString()) : 0;
                    risFRMultipli.NumeroPazientiHbA1cMag7PASMag130 = (labelPercentualePazientiHb1Ac7PAS130.Tag != null) ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130.Tag.ToString()) : 0;
                    risFRMultipli.NumeroPazientiHbA1cMag7FumoSi = (labelPercentualePazientiHb1Ac7Fumo.Tag != null) ? Convert.ToInt32(labelPercentualePazientiHb1Ac7Fumo.Tag.ToString()) : 0;

                    // Seven combination counts make up the multiple risk factor section, attached
                    // here after all have converted.
                    body.FRMultipli = risFRMultipli;
                    //RISULTATI FATTORI DI RISCHIO MULTIPLI -FINE-


                    //RISULTATI DANNO ORGANO -INIZIO-
                    risDannoOrgano.NumeroPazientiMicroalbuminuriaMag30 = (labelPercentualePazientiMicroalbuminuriaMag30.Tag != null) ? Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMag30.Tag.ToString()) : 0;
                    // The ACE inhibitor count sits between the above-30 and below-30
                    // microalbuminuria counts. Like every field here it is read on its own and not
                    // computed from its neighbours.
                    risDannoOrgano.NumeroPazientiMicroalbuminuriaMag30TrattatiACEInibitori = (labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Tag != null) ? Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Tag.ToString()) : 0;
                    risDannoOrgano.NumeroPazientiMicroalbuminuriaMin30= (labelPercentualePazientiMicroalbuminuriaMin30.Tag != null) ? Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMin30.Tag.ToString()) : 0;                
                    risDannoOrgano.NumeroPazientiCockroftMag60 = (labelPercentualePazientiCockroftMag60.Tag != null) ? Convert.ToInt32(labelPercentualePazientiCockroftMag60.Tag.ToString()) : 0;
                    risDannoOrgano.NumeroPazientiCockroftMin60 = (labelPercentualePazientiCockroftMin60.Tag != null) ? Convert.ToInt32(labelPercentualePazientiCockroftMin60.Tag.ToString()) : 0;
                    risDannoOrgano.NumeroPazientiPlacchePresenti = (labelPercentualePazientiPlacchePresenti.Tag != null) ? Convert.ToInt32(labelPercentualePazientiPlacchePresenti.Tag.ToString()) : 0;
                    risDannoOrgano.NumeroPazientiPlaccheAssenti = (labelPercentualePazientiPlaccheAssenti.Tag != null) ? Convert.ToInt32(labelPercentualePazientiPlaccheAssenti.Tag.ToString()) : 0;
                    risDannoOrgano.NumeroPazientiRetinopatiaAssente = (labelPercentualePazientiRetinopatiaAssente.Tag != null) ? Convert.ToInt32(labelPercentualePazientiRetinopatiaAssente.Tag.ToString()) : 0;
                    risDannoOrgano.NumeroPazientiRetinopatiaNonProliferativa = (labelPercentualePazientiRetinopatiaNonProliferativa.Tag != null) ? Convert.ToInt32(labelPercentualePazientiRetinopatiaNonProliferativa.Tag.ToString()) : 0;
                    risDannoOrgano.NumeroPazientiRetinopatiaProliferativa = (labelPercentualePazientiRetinopatiaProliferativa.Tag != null) ? Convert.ToInt32(labelPercentualePazientiRetinopatiaProliferativa.Tag.ToString()) : 0;
                    // The organ damage fields come in present and absent or normal and reduced
                    // pairs. Each value of a pair is read from its own label, so the two need not
                    // add up to any total.
                    risDannoOrgano.NumeroPazientiFERidotta = (labelPercentualePazientiFERidotta.Tag != null) ? Convert.ToInt32(labelPercentualePazientiFERidotta.Tag.ToString()) : 0;
                    risDannoOrgano.NumeroPazientiFENormale = (labelPercentualePazientiFENormale.Tag != null) ? Convert.ToInt32(labelPercentualePazientiFENormale.Tag.ToString()) : 0;
                    risDannoOrgano.NumeroPazientiECGFuoriNorma = (labelPercentualePazientiECGFuoriNorma.Tag != null) ? Convert.ToInt32(labelPercentualePazientiECGFuoriNorma.Tag.ToString()) : 0;
                    risDannoOrgano.NumeroPazientiECGNormale = (labelPercentualePazientiECGNormale.Tag != null) ? Convert.ToInt32(labelPercentualePazientiECGNormale.Tag.ToString()) : 0;
                    risDannoOrgano.NumeroPazientiNeuropatiaAssente = (labelPercentualePazientiNeuropatiaAssente.Tag != null) ? Convert.ToInt32(labelPercentualePazientiNeuropatiaAssente.Tag.ToString()) : 0;
                    risDannoOrgano.NumeroPazientiNeuropatiaPresente = (labelPercentualePazientiNeuropatiaPresente.Tag != null) ? Convert.ToInt32(labelPercentualePazientiNeuropatiaPresente.Tag.ToString()) : 0;

                    // The organ damage section is attached once all sixteen values have converted.
                    body.DannoOrgano = risDannoOrgano;
                    //RISULTATI DANNO ORGANO -FINE-


                    //RISULTATI PRESCRIZIONI IN ATTO -INIZIO-
                    risTerapiaInCorso.NumeroPazientiTrattatiAntidiabeticiOrali = (labelPercentualePazientiTrattatiConAntidiabeticiOrali.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConAntidiabeticiOrali.Tag.ToString()) : 0;
                    // The first four therapy counts cover broad treatment classes. The blank line
                    // before the next group separates them from the per-drug and per-combination
                    // counts.
                    risTerapiaInCorso.NumeroPazientiTrattatiInsulina = (labelPercentualePazientiTrattatiConInsulina.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulina.Tag.ToString()) : 0;
                    risTerapiaInCorso.NumeroPazientiTrattatiAntidiabeticiOraliInsulina = (labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Tag.ToString()) : 0;
                    risTerapiaInCorso.NumeroPazientiTrattatiCombinazioneInsuline = (labelPercentualePazientiTrattatiConCombinazioneInsuline.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConCombinazioneInsuline.Tag.ToString()) : 0;

                    // Per-drug and per-combination counts follow, each from a dedicated label. The
                    // same conversion means a missing Tag sends 0 for that therapy.
                    risTerapiaInCorso.NumeroPazientiTrattatiMetformina = (labelPercentualePazientiTrattatiConMetformina.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetformina.Tag.ToString()) : 0;
                    risTerapiaInCorso.NumeroPazientiTrattatiSulfaniluree = (labelPercentualePazientiTrattatiConSulfaniluree.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConSulfaniluree.Tag.ToString()) : 0;
                    risTerapiaInCorso.NumeroPazientiTrattatiGlitazoni = (labelPercentualePazientiTrattatiConGlitazoni.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConGlitazoni.Tag.ToString()) : 0;
                    risTerapiaInCorso.NumeroPazientiTrattatiRepaglinide = (labelPercentualePazientiTrattatiConRepaglinide.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConRepaglinide.Tag.ToString()) : 0;
                    risTerapiaInCorso.NumeroPazientiTrattatiAcarbose = (labelPercentualePazientiTrattatiConAcarbose.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConAcarbose.Tag.ToString()) : 0;
                    risTerapiaInCorso.NumeroPazientiTrattatiMetforminaSulfaniluree = (labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Tag.ToString()) : 0;
                    risTerapiaInCorso.NumeroPazientiTrattatiMetforminaGlitazoni = (labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Tag.ToString()) : 0;
                    risTerapiaInCorso.NumeroPazientiTrattatiSulfanilureeGlitazoni = (labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Tag.ToString()) : 0;
                    risTerapiaInCorso.NumeroPazientiTrattatiInsulinaIntermedia = (labelPercentualePazientiTrattatiConInsulinaIntermedia.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaIntermedia.Tag.ToString()) : 0;
                    risTerapiaInCorso.NumeroPazientiTrattatiInsulinaLenta = (labelPercentualePazientiTrattatiConInsulinaLenta.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaLenta.Tag.ToString()) : 0;
                    risTerapiaInCorso.NumeroPazientiTrattatiInsulinaRapida = (labelPercentualePazientiTrattatiConInsulinaRapida.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaRapida.Tag.ToString()) : 0;
                    risTerapiaInCorso.NumeroPazientiTrattatiMetforminaInsulinaIntermediaSera = (labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Tag.ToString()) : 0;
                    risTerapiaInCorso.NumeroPazientiTrattatiMetforminaInsulina = (labelPercentualePazientiTrattatiConMetforminaEInsulina.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaEInsulina.Tag.ToString()) : 0;
                    // The last two fields collect the remaining single agents and the remaining
                    // associations, from their own labels.
                    risTerapiaInCorso.NumeroPazientiTrattatiAltriIpoglicemizzanti = (labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Tag.ToString()) : 0;
                    risTerapiaInCorso.NumeroPazientiTrattatiAltreAssociazioniIpoglicemizzanti = (labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Tag != null) ? Convert.ToInt32(labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Tag.ToString()) : 0;

                    // Therapy is the last section attached. After this, body holds all nine
                    // sections.
                    body.TerapiaInCorso = risTerapiaInCorso;
                    //RISULTATI PRESCRIZIONI IN ATTO -FINE-


                    QuadeMex.MessaggioQuickBody mqb = new QuadeMex.MessaggioQuickBody();
                    // Items is an object array. The runtime type of its single element,
                    // RisultatiPrevenzSecondaria, decides which XML element the serializer writes,
                    // and it has to agree with tipoMessaggioQuick set in the header.
                    mqb.Items = new object[] { body };

                    // This is a process-wide ServicePointManager setting, not one limited to this
                    // proxy. It makes later POSTs send the body at once instead of first waiting
                    // for an HTTP 100 Continue reply, and it affects every other web request the
                    // application makes afterwards.
                    System.Net.ServicePointManager.Expect100Continue = false;

                    // The busy flag is raised just before the send. If inviaMessaggioAsync throws
                    // while starting, the catch below lowers it again. On a normal start this
                    // method leaves it raised.
                    processingControl.IsContentProcessing = true;
                    // The call returns as soon as the request is queued. The outcome, success or
                    // error, is reported only through the inviaMessaggioCompleted event wired
                    // above.
                    qckPrimario.inviaMessaggioAsync(head, mqb);
                }
            }
            catch (Exception ex)
            {
                // Any exception in the build or start-up ends up here, including a parse error or
                // an empty date picker. Those local input errors are reported as invalid data;
                // anything else is shown to the user as the server connection being unavailable.
                if (DatiNonValidi(ex))
                {
                    // Invalid data is reported with the exception text, and the stored credentials
                    // are left untouched, so the user can correct the value and send again without
                    // logging in.
                    MessageBox.Show("I dati inseriti non sono validi. (Dettaglio errore: " + ex.Message + ")", "Attenzione");
                }
                else
                {
                    // Every exception that DatiNonValidi does not accept takes this branch,
                    // including errors raised while showing the dialog or building the proxy. All
                    // of them are reported as the server being unreachable.
                    MessageBox.Show("La connessione verso il server non è disponibile. (Dettaglio errore: " + ex.Message + ")", "Attenzione");
                    // Both stored credential fields are reset to empty strings after any other
                    // failure here.
                    wsCredentials.wsUsername = string.Empty;
                    // With both fields empty, the next attempt sends empty Basic credentials
                    // unless other code fills wsCredentials again first.
                    wsCredentials.wsPassword = string.Empty;
                }
                // The flag is lowered in both branches of the catch. Without this line, a failure
                // while starting the send would leave the window showing the busy state with no
                // request in flight.
                processingControl.IsContentProcessing = false;
            }
        }
        #endregion
    }
}
