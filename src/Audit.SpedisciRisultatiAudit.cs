#pragma warning disable 1591

using System;

namespace Quick_Diabete_2 {
    
    
    public partial class Audit : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        
        /// <summary>
        /// Handles a click on the send-results menu item. Nothing is sent unless three things hold:
        /// all three validation checks pass, the dialog returns true, and CheckConnection reports a
        /// connection. Each failed check shows its own message and returns without touching the
        /// processing flag or the stored credentials. Any exception raised while validating,
        /// converting label values or starting the call lands in the single catch at the end, which
        /// chooses between an invalid-data message and a server-error message.
        /// </summary>
        private void menuItemSpedisciRisultatiAudit_Click(object sender, System.Windows.RoutedEventArgs e) {
            
            // Mirrors the dialog outcome and is read only once, right after the dialog closes.
            Boolean confirmed=false;
            
            // The try covers validation, message building and the start of the asynchronous call,
            // but not the call's completion, which arrives through the handler subscribed below.
            try {
                // The checks run in a fixed order: totals, then dates, then the comparison. The
                // comparison on the next branch calls Convert.ToInt32 on both totals, so it must
                // stay after the empty-text check. Moving it earlier would turn a missing value
                // into a FormatException that the catch reports as invalid data. Text that is
                // present but not numeric still reaches that conversion and ends up in the catch.
                if (textBoxTotaleAssistiti.Text == string.Empty || textBoxTotalePazientiDiabete.Text == string.Empty)
                {System.Windows.MessageBox.Show("Non hai inserito il totale degli assistiti e/o il totale dei pazienti diabetici. Si prega di riportare tali valori come appaiono nel proprio gestionale.", "Attenzione", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);}
                else
                    if (datePickerDataInizio.Value.ToString() == string.Empty || datePickerDataFine.Value.ToString() == string.Empty)
                    {System.Windows.MessageBox.Show("Non hai inserito la data di inizio Audit e/o la data di fine Audit. Si prega di inserirli facendo attenzione che rispecchino le date di inizio e fine estrazione dati impostate nel gestionale.", "Attenzione", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);}
                    else
                    if (
Convert.ToInt32(textBoxTotalePazientiDiabete.Text) < 
                        Convert.ToInt32(labelTotalePazientiDiabete.Tag.ToString()))
                    {System.Windows.MessageBox.Show("Il numero di pazienti diabetici immesso risulta minore del numero di pazienti diabetici gestiti col Quick. Si prega di verificare nel proprio gestionale il numero in questione.", "Attenzione", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);}
                    else
                    {
                            // A fresh dialog is created on each click, and it is shown only after
                            // the totals and dates have passed every check above.
                            Credentials credentialsDialog = new Credentials();;
                            // ShowDialog blocks this handler until the dialog closes, so
                            // DialogResult is final when it is read on the next line.
                            credentialsDialog.ShowDialog();;
                            // DialogResult is a nullable bool, so comparing it with true treats a
                            // dialog closed without a result the same as a cancel.
                            if ((credentialsDialog.DialogResult == true))
                            {confirmed = true;}
                            else
                            {confirmed = false;}
                            // When the dialog is not confirmed, the method simply ends: no message
                            // is shown and no state changes.
                            if (confirmed)
                            {if (CheckConnection())
                            {
                            // A new proxy is built on every click, so the completion handler
                            // subscribed below is attached to this instance only and handlers do
                            // not pile up across repeated sends.
                            Quick_Diabete_2.QuadeMex.Quick client = new Quick_Diabete_2.QuadeMex.Quick();;
                            // The endpoint address is fixed here, and the Uri built two lines
                            // below comes from client.Url, so this assignment has to come first.
                            client.Url =  "https://services.example/quick/services/Quick?wsdl";;
                            
                            // Reads the username and password stored in wsCredentials at the
                            // moment of the click. The catch at the end empties both fields after
                            // any failure that is not classed as invalid data.
                            System.Net.NetworkCredential WsCredentials = new System.Net.NetworkCredential(wsCredentials.wsUsername, wsCredentials.wsPassword);
            
                            // Used only as the argument to GetCredential. A Url that is not a
                            // valid absolute URI would throw UriFormatException here and land in
                            // the catch.
                            System.Uri OtherUri = new Uri(client.Url);
            
                            // NetworkCredential.GetCredential hands back the credential itself
                            // whatever URI and scheme are passed, so TheseCredentials is simply
                            // WsCredentials typed as ICredentials.
                            System.Net.ICredentials TheseCredentials = WsCredentials.GetCredential(OtherUri, "Basic");
                            client.Credentials = TheseCredentials;
                             // Set together with Credentials so that the proxy may attach the
                             // authorization header to requests up front instead of always waiting
                             // for a server challenge first.
                             client.PreAuthenticate = true;;
                            // Subscribed before inviaMessaggioAsync is called so the handler is in
                            // place when the completion is raised. Errors that occur during the
                            // call itself are reported to that handler, not to the catch in this
                            // method.
                            client.inviaMessaggioCompleted += new Quick_Diabete_2.QuadeMex.inviaMessaggioCompletedEventHandler(client_inviaMessaggioRisultatiCompleted);
                            
                            // The header describes the message as a whole: a message-type label,
                            // the audit period taken from the two date pickers, and a version
                            // string.
                            Quick_Diabete_2.QuadeMex.Header header = new Quick_Diabete_2.QuadeMex.Header();;
                            header.tipoMessaggioQuick = "RisultatiDiabeteAudit";;
                            // If Value is a nullable DateTime, an unset date formats as empty text
                            // and is stopped by the date check above. By this point both casts
                            // therefore have a value to unwrap.
                            header.dataInizio = (System.DateTime)datePickerDataInizio.Value;;
                            header.dataFine = (System.DateTime)datePickerDataFine.Value;;
                            // The same version string is also set on the audit payload below; the
                            // two assignments are separate and nothing in the code ties them
                            // together.
                            header.versione = "1.0";;
                            
                            
                            // The payload is built section by section. Each section object is
                            // filled from the window's labels and then attached to audit, and
                            // audit goes into the message body only after every section has been
                            // attached.
                            Quick_Diabete_2.QuadeMex.RisultatiDiabeteAudit audit = new Quick_Diabete_2.QuadeMex.RisultatiDiabeteAudit();;
                            audit.versione = "1.0";;
                            // Diagnosi carries the population totals and is the only section that
                            // mixes typed text-box values with label Tags.
                            Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditDiagnosi diagnosi = new Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditDiagnosi();;
                            // Every label-based field follows this pattern: a null Tag sends 0;
                            // otherwise the Tag's text is parsed as an Int32. For example, a Tag
                            // of 42 sends 42, while a Tag holding "12.5" or an empty string throws
                            // FormatException. A value above Int32.MaxValue throws
                            // OverflowException. Either exception aborts the whole send through
                            // the catch, so one bad label stops every section.
                            diagnosi.TotalePazientiGestitiQuick = labelRisultatoTotalePazienti.Tag != null ? Convert.ToInt32(labelRisultatoTotalePazienti.Tag.ToString()) : 0;;
                            // Inside this branch both text boxes are already known to be
                            // non-empty, so these guards always pass. The Specified flag still has
                            // to be set, because under the XmlSerializer Specified convention a
                            // value field whose flag is false is left out of the message. This
                            // box's text is parsed for the first time here, so non-numeric text
                            // fails at this point.
                            if ((textBoxTotaleAssistiti.Text != string.Empty))
                            {diagnosi.TotaleAssistiti = Convert.ToInt32(textBoxTotaleAssistiti.Text);;
                            diagnosi.TotaleAssistitiSpecified = true;;
                            }
                            // This text was already converted once in the comparison above, so
                            // here the conversion succeeds and yields the same number.
                            if ((textBoxTotalePazientiDiabete.Text != string.Empty))
                            {diagnosi.TotaleAssistitiDiabetici = Convert.ToInt32(textBoxTotalePazientiDiabete.Text);;
                            diagnosi.TotaleAssistitiDiabeticiSpecified = true;;
                            }
                            // This Tag may hold a different figure from
                            // labelRisultatoTotalePazienti. That label feeds
                            // TotalePazientiGestitiQuick above, while this one is used in the
                            // earlier comparison.
                            diagnosi.TotalePazientiDiabeticiQuick = labelTotalePazientiDiabete.Tag != null ? Convert.ToInt32(labelTotalePazientiDiabete.Tag.ToString()) : 0;;
                            diagnosi.TotaleAlterataGlicemiaDigiuno = labelTotalePazientiAlterataGlicemiaADigiuno.Tag != null ? Convert.ToInt32(labelTotalePazientiAlterataGlicemiaADigiuno.Tag.ToString()) : 0;;
                            diagnosi.TotaleRidottaTolleranzaGlucosio = labelTotalePazientiRidottaTolleranzaAlGlucosio.Tag != null ? Convert.ToInt32(labelTotalePazientiRidottaTolleranzaAlGlucosio.Tag.ToString()) : 0;;
                            // These Numero values come from labels whose names say Prevalenza, and
                            // further down Percentuale. Whatever the names suggest, what is sent
                            // is the integer text held in each Tag, not the label's displayed
                            // Content.
                            diagnosi.NumeroAlterataGlicemiaDigiuno = labelPrevalenzaAlterataGlicemiaADigiuno.Tag != null ? Convert.ToInt32(labelPrevalenzaAlterataGlicemiaADigiuno.Tag.ToString()) : 0;;
                            diagnosi.NumeroRidottaTolleranzaGlucosio = labelPrevalenzaRidottaTolleranzaAlGlucosio.Tag != null ? Convert.ToInt32(labelPrevalenzaRidottaTolleranzaAlGlucosio.Tag.ToString()) : 0;;
                            diagnosi.NumeroPazientiDiabeteMCVBaseIschemicaDocumentata = labelPercentualePazientiConDiabeteEMCV.Tag != null ? Convert.ToInt32(labelPercentualePazientiConDiabeteEMCV.Tag.ToString()) : 0;;
                            audit.Diagnosi = diagnosi;;
                            // EtaSesso mixes two sources: the counts come from Tags as above,
                            // while the average age is the only field read from a label's Content.
                            Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditEtaSesso etaSesso = new Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditEtaSesso();;
                            etaSesso.NumeroPazientiRilevazioneEta = labelPercentualeRilevazioneEta.Tag != null ? Convert.ToInt32(labelPercentualeRilevazioneEta.Tag.ToString()) : 0;;
                            // Convert.ToDecimal parses with the current culture, so the Content
                            // text has to match it. Under an Italian culture, for example, "67,4"
                            // becomes 67.4, while "67.4" would not give 67.4. Non-numeric Content
                            // such as a dash throws FormatException and stops the send, and a null
                            // Content sends 0.
                            etaSesso.EtaMedia = labelEtaMedia.Content != null ? Convert.ToDecimal(labelEtaMedia.Content.ToString()) : 0;;
                            etaSesso.NumeroPazientiRilevazioneSesso = labelPercentualeRilevazioneSesso.Tag != null ? Convert.ToInt32(labelPercentualeRilevazioneSesso.Tag.ToString()) : 0;;
                            // NumeroFemmine and NumeroMaschi are read from two independent labels;
                            // nothing here makes them add up to the sex-recording count above.
                            etaSesso.NumeroFemmine = labelPercentualeFemmine.Tag != null ? Convert.ToInt32(labelPercentualeFemmine.Tag.ToString()) : 0;;
                            etaSesso.NumeroMaschi = labelPercentualeMaschi.Tag != null ? Convert.ToInt32(labelPercentualeMaschi.Tag.ToString()) : 0;;
                            audit.EtaSesso = etaSesso;;
                            // FollowUp is filled the same way. Each field maps one-to-one to a
                            // label, so adding a field means adding both a label and a line here.
                            Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditFollowUp followUp = new Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditFollowUp();;
                            followUp.NumeroPazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnno = labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Tag != null ? Convert.ToInt32(labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Tag.ToString()) : 0;;
                            followUp.NumeroPazientiAlmeno1RegistrazioneBMIUltimoAnno = labelPercentualePazientiUnaRegistrazioneBMI.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneBMI.Tag.ToString()) : 0;;
                            followUp.NumeroPazientiAlmeno1RegistrazioneCirconferenzaAddome = labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Tag != null ? Convert.ToInt32(labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Tag.ToString()) : 0;;
                            followUp.NumeroPazientiFumatori = labelPercentualePazientiFumatori.Tag != null ? Convert.ToInt32(labelPercentualePazientiFumatori.Tag.ToString()) : 0;;
                            followUp.NumeroPazientiPromozioneAutomonitoraggio = labelPercentualePazientiPromozioneAutomonitoraggio.Tag != null ? Convert.ToInt32(labelPercentualePazientiPromozioneAutomonitoraggio.Tag.ToString()) : 0;;
                            followUp.NumeroPazientiPromozioneAttivitaFisica = labelPercentualePazientiPromozioneAttivitaFisica.Tag != null ? Convert.ToInt32(labelPercentualePazientiPromozioneAttivitaFisica.Tag.ToString()) : 0;;
                            followUp.NumeroPazientiPromozioneDisassuefazioneFumo = labelPercentualePazientiPromozioneDisassuefazioneFumo.Tag != null ? Convert.ToInt32(labelPercentualePazientiPromozioneDisassuefazioneFumo.Tag.ToString()) : 0;;
                            followUp.NumeroPazientiCorrettaAssunzioneAlcool = labelPercentualePazientiCorrettaAssunzioneAlcool.Tag != null ? Convert.ToInt32(labelPercentualePazientiCorrettaAssunzioneAlcool.Tag.ToString()) : 0;;
                            audit.FollowUp = followUp;;
                            // Field names and label names do not always match. For example,
                            // NumeroPazientiAlmeno1RegistrazioneCreatinaClearanceCockroft is fed
                            // by labelPercentualePazientiUnaRegistrazioneCreatinaClearance, so
                            // check each pairing line by line when editing.
                            Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditRegistrazioniAnno registrazioniAnno = new Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditRegistrazioniAnno();;
                            registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEmoglobinaGlicata = labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Tag.ToString()) : 0;;
                            registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneCreatininemia = labelPercentualePazientiUnaRegistrazioneCreatininemia.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneCreatininemia.Tag.ToString()) : 0;;
                            registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneCreatinaClearanceCockroft = labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Tag.ToString()) : 0;;
                            registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneMicroalbuminuria = labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Tag.ToString()) : 0;;
                            registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneRetinopatiaDiabetica = labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Tag.ToString()) : 0;;
                            registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneWinsor = labelPercentualePazientiUnaRegistrazioneWinsor.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneWinsor.Tag.ToString()) : 0;;
                            registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneNeuropatiaDiabetica = labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Tag.ToString()) : 0;;
                            registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEcocardiografiaUltimi3Anni = labelPercentualePazientiUnaRegistrazioneEcocardiografia.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEcocardiografia.Tag.ToString()) : 0;;
                            registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneECG = labelPercentualePazientiUnaRegistrazioneECG.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneECG.Tag.ToString()) : 0;;
                            registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneEOPiedeDiabetico = labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Tag != null ? Convert.ToInt32(labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Tag.ToString()) : 0;;
                            // PAS and PAD are fed by labels without the UnaRegistrazione part that
                            // the labels on the lines above carry.
                            registrazioniAnno.NumeroPazientiAlmeno1RegistrazionePAS = labelPercentualePazientiPAS.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS.Tag.ToString()) : 0;;
                            registrazioniAnno.NumeroPazientiAlmeno1RegistrazionePAD = labelPercentualePazientiPAD.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAD.Tag.ToString()) : 0;;
                            registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloTotale = labelPercentualePazientiColesteroloTotale.Tag != null ? Convert.ToInt32(labelPercentualePazientiColesteroloTotale.Tag.ToString()) : 0;;
                            registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloHDL = labelPercentualePazientiColesteroloHDL.Tag != null ? Convert.ToInt32(labelPercentualePazientiColesteroloHDL.Tag.ToString()) : 0;;
                            registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneTrigliceridemia = labelPercentualePazientiTrigliceridemia.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrigliceridemia.Tag.ToString()) : 0;;
                            registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneColesteroloLDL = labelPercentualePazientiColesteroloLDL.Tag != null ? Convert.ToInt32(labelPercentualePazientiColesteroloLDL.Tag.ToString()) : 0;;
                            registrazioniAnno.NumeroPazientiAlmeno1RegistrazioneUricemia = labelPercentualePazientiUricemia.Tag != null ? Convert.ToInt32(labelPercentualePazientiUricemia.Tag.ToString()) : 0;;
                            audit.RegistrazioniAnno = registrazioniAnno;;
                            // The BMI section carries the four BMI bands and also the
                            // waist-circumference bands, three for each sex.
                            Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditBMI bmi = new Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditBMI();;
                            bmi.NumeroPazientiBMIMin25 = labelPercentualePazientiConBMIMin25.Tag != null ? Convert.ToInt32(labelPercentualePazientiConBMIMin25.Tag.ToString()) : 0;;
                            bmi.NumeroPazientiBMITra25e27 = labelPercentualePazientiConBMIFra25e27.Tag != null ? Convert.ToInt32(labelPercentualePazientiConBMIFra25e27.Tag.ToString()) : 0;;
                            bmi.NumeroPazientiBMITra27e30 = labelPercentualePazientiConBMIFra27e30.Tag != null ? Convert.ToInt32(labelPercentualePazientiConBMIFra27e30.Tag.ToString()) : 0;;
                            bmi.NumeroPazientiBMIMag30 = labelPercentualePazientiConBMIMag30.Tag != null ? Convert.ToInt32(labelPercentualePazientiConBMIMag30.Tag.ToString()) : 0;;
                            // The male waist bands use labels named by the Min90, Mag90Min102 and
                            // Mag102 thresholds; the female bands below use Min80, Mag80Min88 and
                            // Mag88.
                            bmi.NumeroPazientiMaschiCirconferenzaAddomeMin90 = labelPercentualePazientiConCAMin90.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMin90.Tag.ToString()) : 0;;
                            bmi.NumeroPazientiMaschiCirconferenzaAddomeTra90e102 = labelPercentualePazientiConCAMag90Min102.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMag90Min102.Tag.ToString()) : 0;;
                            bmi.NumeroPazientiMaschiCirconferenzaAddomeMag102 = labelPercentualePazientiConCAMag102.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMag102.Tag.ToString()) : 0;;
                            bmi.NumeroPazientiFemmineCirconferenzaAddomeMin80 = labelPercentualePazientiConCAMin80.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMin80.Tag.ToString()) : 0;;
                            bmi.NumeroPazientiFemmineCirconferenzaAddomeTra80e88 = labelPercentualePazientiConCAMag80Min88.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMag80Min88.Tag.ToString()) : 0;;
                            bmi.NumeroPazientiFemmineCirconferenzaAddomeMag88 = labelPercentualePazientiConCAMag88.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCAMag88.Tag.ToString()) : 0;;
                            audit.BMI = bmi;;
                            // FRPrimari gathers banded counts for HbA1c, PAS and LDL, plus the
                            // smoker and non-smoker split. Each band comes from a separate label
                            // and is sent as stored, without being summed or cross-checked here.
                            Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditFRPrimari frPrimari = new Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditFRPrimari();;
                            // Label names write the decimal point as an underscore, so
                            // labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5 feeds the
                            // HbA1cMin65 field.
                            frPrimari.NumeroPazientiHbA1cMin65 = labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Tag.ToString()) : 0;;
                            frPrimari.NumeroPazientiHbA1cTra65e7 = labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Tag.ToString()) : 0;;
                            frPrimari.NumeroPazientiHbA1cTra7e75 = labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Tag.ToString()) : 0;;
                            frPrimari.NumeroPazientiHbA1cTra75e8 = labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Tag.ToString()) : 0;;
                            frPrimari.NumeroPazientiHbA1cTra8e9 = labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Tag.ToString()) : 0;;
                            frPrimari.NumeroPazientiHbA1cMag9 = labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Tag != null ? Convert.ToInt32(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Tag.ToString()) : 0;;
                            // This field combines PAS and PAD, but its label name, PAS130PAD80,
                            // drops the Mag and Min qualifiers that the field name carries.
                            frPrimari.NumeroPazientiPASMag130PADMin80 = labelPercentualePazientiPAS130PAD80.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS130PAD80.Tag.ToString()) : 0;;
                            frPrimari.NumeroPazientiPASMin130 = labelPercentualePazientiPAS130.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS130.Tag.ToString()) : 0;;
                            frPrimari.NumeroPazientiPASTra131e140 = labelPercentualePazientiPAS131_140.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS131_140.Tag.ToString()) : 0;;
                            frPrimari.NumeroPazientiPASTra141e150 = labelPercentualePazientiPAS141_150.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS141_150.Tag.ToString()) : 0;;
                            frPrimari.NumeroPazientiPASTra151e160 = labelPercentualePazientiPAS151_160.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS151_160.Tag.ToString()) : 0;;
                            frPrimari.NumeroPazientiPASMag160 = labelPercentualePazientiPAS160.Tag != null ? Convert.ToInt32(labelPercentualePazientiPAS160.Tag.ToString()) : 0;;
                            // The LDL labels name their bands by bare numbers such as 160 or
                            // 130_160, while the fields spell out Mag, Tra and Min, so match them
                            // by threshold.
                            frPrimari.NumeroPazientiColesteroloLDLMag160 = labelPercentualePazientiConCLDL160.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCLDL160.Tag.ToString()) : 0;;
                            frPrimari.NumeroPazientiColesteroloLDLTra130e160 = labelPercentualePazientiConCLDL130_160.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCLDL130_160.Tag.ToString()) : 0;;
                            frPrimari.NumeroPazientiColesteroloLDLTra100e129 = labelPercentualePazientiConCLDL100_129.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCLDL100_129.Tag.ToString()) : 0;;
                            frPrimari.NumeroPazientiColesteroloLDLTra70e99 = labelPercentualePazientiConCLDL70_99.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCLDL70_99.Tag.ToString()) : 0;;
                            frPrimari.NumeroPazientiColesteroloLDLMin70 = labelPercentualePazientiConCLDL70.Tag != null ? Convert.ToInt32(labelPercentualePazientiConCLDL70.Tag.ToString()) : 0;;
                            frPrimari.NumeroPazientiDiabeteFumatori = labelPercentualePazientiDiabeteFumatori.Tag != null ? Convert.ToInt32(labelPercentualePazientiDiabeteFumatori.Tag.ToString()) : 0;;
                            frPrimari.NumeroPazientiDiabeteNonFumatori = labelPercentualePazientiDiabeteNonFumatori.Tag != null ? Convert.ToInt32(labelPercentualePazientiDiabeteNonFumatori.Tag.ToString()) : 0;;
                            audit.FRPrimari = frPrimari;;
                            // FRMultipli sends counts for combinations of risk factors. Each
                            // combination has its own label, and none of them is derived here from
                            // the single-factor counts in FRPrimari.
                            Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditFRMultipli frMultipli = new Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditFRMultipli();;
                            // The label names spell Hb1Ac where the field names say HbA1c, so
                            // search for the label spelling when tracing these values back to the
                            // window.
                            frMultipli.NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSi = labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Tag.ToString()) : 0;;
                            frMultipli.NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100 = labelPercentualePazientiHb1Ac7PAS130LDL100.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130LDL100.Tag.ToString()) : 0;;
                            frMultipli.NumeroPazientiHbA1cMag7PASMag130FumoSi = labelPercentualePazientiHb1Ac7PAS130Fumo.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130Fumo.Tag.ToString()) : 0;;
                            frMultipli.NumeroPazientiHbA1cMag7ColesteroloLDLMag100FumoSi = labelPercentualePazientiHb1Ac7LDL100Fumo.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7LDL100Fumo.Tag.ToString()) : 0;;
                            frMultipli.NumeroPazientiHbA1cMag7ColesteroloLDLMag100 = labelPercentualePazientiHb1Ac7LDL100.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7LDL100.Tag.ToString()) : 0;;
                            frMultipli.NumeroPazientiHbA1cMag7PASMag130 = labelPercentualePazientiHb1Ac7PAS130.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7PAS130.Tag.ToString()) : 0;;
                            frMultipli.NumeroPazientiHbA1cMag7FumoSi = labelPercentualePazientiHb1Ac7Fumo.Tag != null ? Convert.ToInt32(labelPercentualePazientiHb1Ac7Fumo.Tag.ToString()) : 0;;
                            audit.FRMultipli = frMultipli;;
                            // DannoOrgano sends paired counts such as present and absent, or
                            // normal and out of range. Each side of a pair comes from its own
                            // label, and the two are not reconciled here.
                            Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditDannoOrgano dannoOrgano = new Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditDannoOrgano();;
                            dannoOrgano.NumeroPazientiMicroalbuminuriaMag30 = labelPercentualePazientiMicroalbuminuriaMag30.Tag != null ? Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMag30.Tag.ToString()) : 0;;
                            dannoOrgano.NumeroPazientiMicroalbuminuriaMag30TrattatiACEInibitori = labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Tag != null ? Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Tag.ToString()) : 0;;
                            dannoOrgano.NumeroPazientiMicroalbuminuriaMin30 = labelPercentualePazientiMicroalbuminuriaMin30.Tag != null ? Convert.ToInt32(labelPercentualePazientiMicroalbuminuriaMin30.Tag.ToString()) : 0;;
                            dannoOrgano.NumeroPazientiCockroftMag60 = labelPercentualePazientiCockroftMag60.Tag != null ? Convert.ToInt32(labelPercentualePazientiCockroftMag60.Tag.ToString()) : 0;;
                            dannoOrgano.NumeroPazientiCockroftMin60 = labelPercentualePazientiCockroftMin60.Tag != null ? Convert.ToInt32(labelPercentualePazientiCockroftMin60.Tag.ToString()) : 0;;
                            dannoOrgano.NumeroPazientiPlacchePresenti = labelPercentualePazientiPlacchePresenti.Tag != null ? Convert.ToInt32(labelPercentualePazientiPlacchePresenti.Tag.ToString()) : 0;;
                            dannoOrgano.NumeroPazientiPlaccheAssenti = labelPercentualePazientiPlaccheAssenti.Tag != null ? Convert.ToInt32(labelPercentualePazientiPlaccheAssenti.Tag.ToString()) : 0;;
                            dannoOrgano.NumeroPazientiRetinopatiaAssente = labelPercentualePazientiRetinopatiaAssente.Tag != null ? Convert.ToInt32(labelPercentualePazientiRetinopatiaAssente.Tag.ToString()) : 0;;
                            dannoOrgano.NumeroPazientiRetinopatiaNonProliferativa = labelPercentualePazientiRetinopatiaNonProliferativa.Tag != null ? Convert.ToInt32(labelPercentualePazientiRetinopatiaNonProliferativa.Tag.ToString()) : 0;;
                            dannoOrgano.NumeroPazientiRetinopatiaProliferativa = labelPercentualePazientiRetinopatiaProliferativa.Tag != null ? Convert.ToInt32(labelPercentualePazientiRetinopatiaProliferativa.Tag.ToString()) : 0;;
                            dannoOrgano.NumeroPazientiFERidotta = labelPercentualePazientiFERidotta.Tag != null ? Convert.ToInt32(labelPercentualePazientiFERidotta.Tag.ToString()) : 0;;
                            dannoOrgano.NumeroPazientiFENormale = labelPercentualePazientiFENormale.Tag != null ? Convert.ToInt32(labelPercentualePazientiFENormale.Tag.ToString()) : 0;;
                            dannoOrgano.NumeroPazientiECGFuoriNorma = labelPercentualePazientiECGFuoriNorma.Tag != null ? Convert.ToInt32(labelPercentualePazientiECGFuoriNorma.Tag.ToString()) : 0;;
                            dannoOrgano.NumeroPazientiECGNormale = labelPercentualePazientiECGNormale.Tag != null ? Convert.ToInt32(labelPercentualePazientiECGNormale.Tag.ToString()) : 0;;
                            dannoOrgano.NumeroPazientiNeuropatiaAssente = labelPercentualePazientiNeuropatiaAssente.Tag != null ? Convert.ToInt32(labelPercentualePazientiNeuropatiaAssente.Tag.ToString()) : 0;;
                            dannoOrgano.NumeroPazientiNeuropatiaPresente = labelPercentualePazientiNeuropatiaPresente.Tag != null ? Convert.ToInt32(labelPercentualePazientiNeuropatiaPresente.Tag.ToString()) : 0;;
                            audit.DannoOrgano = dannoOrgano;;
                            // TerapiaInCorso holds one count per treatment or combination of
                            // treatments, and it is the last of the nine sections attached to
                            // audit.
                            Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditTerapiaInCorso terapia = new Quick_Diabete_2.QuadeMex.RisultatiDiabeteAuditTerapiaInCorso();;
                            terapia.NumeroPazientiTrattatiAntidiabeticiOrali = labelPercentualePazientiTrattatiConAntidiabeticiOrali.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConAntidiabeticiOrali.Tag.ToString()) : 0;;
                            terapia.NumeroPazientiTrattatiInsulina = labelPercentualePazientiTrattatiConInsulina.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulina.Tag.ToString()) : 0;;
                            terapia.NumeroPazientiTrattatiAntidiabeticiOraliInsulina = labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Tag.ToString()) : 0;;
                            terapia.NumeroPazientiTrattatiCombinazioneInsuline = labelPercentualePazientiTrattatiConCombinazioneInsuline.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConCombinazioneInsuline.Tag.ToString()) : 0;;
                            terapia.NumeroPazientiTrattatiMetformina = labelPercentualePazientiTrattatiConMetformina.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetformina.Tag.ToString()) : 0;;
                            terapia.NumeroPazientiTrattatiSulfaniluree = labelPercentualePazientiTrattatiConSulfaniluree.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConSulfaniluree.Tag.ToString()) : 0;;
                            terapia.NumeroPazientiTrattatiGlitazoni = labelPercentualePazientiTrattatiConGlitazoni.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConGlitazoni.Tag.ToString()) : 0;;
                            terapia.NumeroPazientiTrattatiRepaglinide = labelPercentualePazientiTrattatiConRepaglinide.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConRepaglinide.Tag.ToString()) : 0;;
                            terapia.NumeroPazientiTrattatiAcarbose = labelPercentualePazientiTrattatiConAcarbose.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConAcarbose.Tag.ToString()) : 0;;
                            terapia.NumeroPazientiTrattatiMetforminaSulfaniluree = labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Tag.ToString()) : 0;;
                            terapia.NumeroPazientiTrattatiMetforminaGlitazoni = labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Tag.ToString()) : 0;;
                            terapia.NumeroPazientiTrattatiSulfanilureeGlitazoni = labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Tag.ToString()) : 0;;
                            terapia.NumeroPazientiTrattatiInsulinaIntermedia = labelPercentualePazientiTrattatiConInsulinaIntermedia.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaIntermedia.Tag.ToString()) : 0;;
                            terapia.NumeroPazientiTrattatiInsulinaLenta = labelPercentualePazientiTrattatiConInsulinaLenta.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaLenta.Tag.ToString()) : 0;;
                            terapia.NumeroPazientiTrattatiInsulinaRapida = labelPercentualePazientiTrattatiConInsulinaRapida.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConInsulinaRapida.Tag.ToString()) : 0;;
                            terapia.NumeroPazientiTrattatiMetforminaInsulinaIntermediaSera = labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Tag.ToString()) : 0;;
                            terapia.NumeroPazientiTrattatiMetforminaInsulina = labelPercentualePazientiTrattatiConMetforminaEInsulina.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConMetforminaEInsulina.Tag.ToString()) : 0;;
                            // The label name writes Altriipoglicemizzanti with a lower-case i,
                            // while the field uses AltriIpoglicemizzanti.
                            terapia.NumeroPazientiTrattatiAltriIpoglicemizzanti = labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Tag.ToString()) : 0;;
                            terapia.NumeroPazientiTrattatiAltreAssociazioniIpoglicemizzanti = labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Tag != null ? Convert.ToInt32(labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Tag.ToString()) : 0;;
                            audit.TerapiaInCorso = terapia;;
                            // The body is built only after every label has been converted, so a
                            // conversion error anywhere above means no call is ever started.
                            Quick_Diabete_2.QuadeMex.MessaggioQuickBody body = new Quick_Diabete_2.QuadeMex.MessaggioQuickBody();;
                            // Items is an object array, and this message puts the audit in it as
                            // its single item.
                            body.Items = new object[] {audit};
                            
                            // This is a process-wide ServicePointManager setting. It stops
                            // requests made from now on from sending an Expect: 100-continue
                            // header and waiting for the interim reply, so the body goes out with
                            // the headers. It also applies to any other HTTP call the application
                            // makes after this point.
                            System.Net.ServicePointManager.Expect100Continue = false;;
                            // Raised just before the call so that, if starting the call throws,
                            // the catch lowers it again. When the call starts normally, this
                            // method leaves the flag raised.
                            processingControl.IsContentProcessing = true;;
                            // Returns as soon as the request has started. The result arrives later
                            // on client_inviaMessaggioRisultatiCompleted, so code placed after
                            // this line must not assume the server has answered.
                            client.inviaMessaggioAsync(header, body);
                            ;
                             }
                            else
                            {
                            // A failed connectivity check stops here without creating a client or
                            // changing the processing flag or the stored credentials.
                            System.Windows.MessageBox.Show("Impossibile accedere ad internet. Controllare le impostazioni internet e riprovare.", "Errore");
                            ;
                            }
                            }
                        }
                }
            catch(Exception ex)
            {
                // A count that does not parse is reported as invalid data. Otherwise the inner
                // exception's message is shown when one exists, because the outer one is often
                // only a wrapper.
                bool datiNonValidi = DatiNonValidi(ex);
                // datiNonValidi is computed once and used twice: to choose the message here and to
                // decide below whether the stored credentials are kept. That way both decisions
                // always agree.
                if (datiNonValidi)
                {System.Windows.MessageBox.Show("I dati inseriti non sono validi. (Dettaglio errore: " + ex.Message + ")", "Attenzione");}
                else if ((ex.InnerException != null))
                {System.Windows.MessageBox.Show("Si è verificato un errore durante l\'invio dei dati al server: " + ex.InnerException.Message + ")", "Attenzione");;}
                else
                {System.Windows.MessageBox.Show("Si è verificato un errore durante l\'invio dei dati al server: " + ex.Message + ")", "Attenzione");;}
                // Any other exception clears the stored username and password. The next attempt
                // has to go through the credentials dialog again with fresh values.
                if (!datiNonValidi)
                {wsCredentials.wsUsername = string.Empty;;
                wsCredentials.wsPassword = string.Empty;;
                }
                // Runs for every exception, whatever its type, so a failure after the flag was
                // raised never leaves the processing indicator on.
                processingControl.IsContentProcessing = false;;
            }
        }
    }
}

#pragma warning restore 1591
