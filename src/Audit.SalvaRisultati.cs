/*
 * Exports the audit results shown in the window to an XML file the user chooses. A menu click
 * handler reads about a hundred result labels and two text boxes. It removes trailing percent
 * signs from the label text and stores each value in a named child element under one of nine
 * section elements. The sections go under a single RisultatiDiabeteAudit root in a fixed order,
 * and the save dialog opens only after the whole tree is built. Nothing is written if the dialog
 * is cancelled, and an error while writing is shown in a message box instead of being passed on.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using System.Windows.Controls;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Interaction logic for Audit.xaml
    /// </summary>
    public partial class Audit : Window
    {
        /// <summary>
        /// Uses neither the sender nor the event arguments. It copies whatever the result controls
        /// show at the moment of the click. If the audit has not been calculated yet, the file
        /// holds the labels' current default content, or "0" where a label's Content is null. The
        /// document is built completely in memory before the dialog appears, so cancelling the
        /// dialog throws the work away without any other effect.
        /// </summary>
        private void menuItemSalvaRisultati_Click(object sender, RoutedEventArgs e)
        {
            // The declaration states XML version 1.0, UTF-8 encoding and standalone="yes". At
            // least one element name below contains an accented letter, and UTF-8 writes it as a
            // multi-byte sequence without loss.
            XDocument xmlDoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));

            // Passed to TrimEnd for almost every label value. TrimEnd removes all trailing
            // occurrences of the listed characters, not just one, so "45,2%" and "45,2%%" both
            // become "45,2". A space is not in the set, so "45,2 %" keeps its trailing space in
            // the file.
            char[] chars = new char[] { '%' };

            // La radice
            XElement rootElement = new XElement("RisultatiDiabeteAudit");
            // The versione attribute is a literal. It does not change when element names or the
            // section order below are changed, so any such change has to be matched by hand if
            // readers rely on this value.
            rootElement.SetAttributeValue("versione", "1.0");

            // Diagnosi
            XElement diagnosiElement = new XElement("Diagnosi");
            // This is the pattern used for nearly every value. If the label's Content is null, the
            // element gets "0". Otherwise it gets Content.ToString() with trailing '%' removed.
            // Only null triggers the fallback, so Content that is an empty string produces an
            // empty element rather than "0". The number text keeps the formatting the label
            // displays, including its decimal separator.
            diagnosiElement.Add(new XElement("TotalePazientiGestitiQuick", this.labelRisultatoTotalePazienti.Content != null ? this.labelRisultatoTotalePazienti.Content.ToString().TrimEnd(chars) : "0"));
            // The two assisted-patient totals come from text boxes, not labels. Their Text is
            // written exactly as typed, with no "0" fallback and no percent trimming. An empty box
            // therefore produces an empty element, and any spaces or other characters the user
            // typed end up in the file. Characters that are special in XML are escaped by XElement
            // when it is saved.
            diagnosiElement.Add(new XElement("TotaleAssistiti", this.textBoxTotaleAssistiti.Text));
            diagnosiElement.Add(new XElement("TotaleAssistitiDiabetici", this.textBoxTotalePazientiDiabete.Text));
            // Counts read from labels go through the same trim as the percentages. When the label
            // shows no percent sign, TrimEnd returns the text unchanged, so "128" stays "128".
            diagnosiElement.Add(new XElement("TotalePazientiDiabeticiQuick", this.labelTotalePazientiDiabete.Content != null ? this.labelTotalePazientiDiabete.Content.ToString().TrimEnd(chars) : "0"));
            diagnosiElement.Add(new XElement("TotalePazientiRischioDiabeteQuick", this.labelTotalePazientiRischioDiabete.Content != null ? this.labelTotalePazientiRischioDiabete.Content.ToString().TrimEnd(chars) : "0"));
            diagnosiElement.Add(new XElement("TotaleAlterataGlicemiaDigiuno", this.labelTotalePazientiAlterataGlicemiaADigiuno.Content != null ? this.labelTotalePazientiAlterataGlicemiaADigiuno.Content.ToString().TrimEnd(chars) : "0"));
            diagnosiElement.Add(new XElement("TotaleRidottaTolleranzaGlucosio", this.labelTotalePazientiRidottaTolleranzaAlGlucosio.Content != null ? this.labelTotalePazientiRidottaTolleranzaAlGlucosio.Content.ToString().TrimEnd(chars) : "0"));
            // From here the Diagnosi children are percentages, stored as bare numbers. A label
            // showing "7,8%" is written as "7,8", so only the element name tells a reader that the
            // value is a percentage.
            diagnosiElement.Add(new XElement("PrevalenzaAssistitiDiabetici", this.labelPrevalenzaDiabetici.Content != null ? this.labelPrevalenzaDiabetici.Content.ToString().TrimEnd(chars) : "0"));
            diagnosiElement.Add(new XElement("PercentualeAlterataGlicemiaDigiuno", this.labelPrevalenzaAlterataGlicemiaADigiuno.Content != null ? this.labelPrevalenzaAlterataGlicemiaADigiuno.Content.ToString().TrimEnd(chars) : "0"));
            diagnosiElement.Add(new XElement("PercentualeRidottaTolleranzaGlucosio", this.labelPrevalenzaRidottaTolleranzaAlGlucosio.Content != null ? this.labelPrevalenzaRidottaTolleranzaAlGlucosio.Content.ToString().TrimEnd(chars) : "0"));
            // The element name here does not follow the label name word for word. The link between
            // each control and its element exists only in these pairs, so renaming either side
            // means editing the matching line here.
            diagnosiElement.Add(new XElement("PercentualePazientiDiabeteMCVBaseIschemicaDocumentata", this.labelPercentualePazientiConDiabeteEMCV.Content != null ? this.labelPercentualePazientiConDiabeteEMCV.Content.ToString().TrimEnd(chars) : "0"));
            
            // EtaSesso
            XElement etaSessoElement = new XElement("EtaSesso");
            // Each EtaSesso value is read on its own from its own label. Nothing checks that
            // related values agree, for example that the female and male percentages add up to
            // 100. The file reproduces whatever the labels display.
            etaSessoElement.Add(new XElement("PercentualePazientiRilevazioneEta", this.labelPercentualeRilevazioneEta.Content != null ? this.labelPercentualeRilevazioneEta.Content.ToString().TrimEnd(chars) : "0"));
            // EtaMedia is the only label value in the document that skips TrimEnd. Its text is
            // stored exactly as displayed, including any trailing characters the label contains.
            etaSessoElement.Add(new XElement("EtaMedia", this.labelEtaMedia.Content != null ? this.labelEtaMedia.Content.ToString() : "0"));
            etaSessoElement.Add(new XElement("PercentualePazientiRilevazioneSesso", this.labelPercentualeRilevazioneSesso.Content != null ? this.labelPercentualeRilevazioneSesso.Content.ToString().TrimEnd(chars) : "0"));
            etaSessoElement.Add(new XElement("PercentualeFemmine", this.labelPercentualeFemmine.Content != null ? this.labelPercentualeFemmine.Content.ToString().TrimEnd(chars) : "0"));
            etaSessoElement.Add(new XElement("PercentualeMaschi", this.labelPercentualeMaschi.Content != null ? this.labelPercentualeMaschi.Content.ToString().TrimEnd(chars) : "0"));
            
            // FollowUp
            XElement followUpElement = new XElement("FollowUp");
            // In FollowUp, as in every section, children are created and appended in the order of
            // these lines. XElement.Add keeps that order in the output, so moving a line here
            // moves the element in the saved file.
            followUpElement.Add(new XElement("PercentualePazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnno", this.labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Content != null ? this.labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Content.ToString().TrimEnd(chars) : "0"));
            followUpElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazioneBMIUltimoAnno", this.labelPercentualePazientiUnaRegistrazioneBMI.Content != null ? this.labelPercentualePazientiUnaRegistrazioneBMI.Content.ToString().TrimEnd(chars) : "0"));
            followUpElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazioneCirconferenzaAddome", this.labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Content != null ? this.labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Content.ToString().TrimEnd(chars) : "0"));
            followUpElement.Add(new XElement("PercentualePazientiFumatori", this.labelPercentualePazientiFumatori.Content != null ? this.labelPercentualePazientiFumatori.Content.ToString().TrimEnd(chars) : "0"));
            followUpElement.Add(new XElement("PercentualePazientiPromozioneAutomonitoraggio", this.labelPercentualePazientiPromozioneAutomonitoraggio.Content != null ? this.labelPercentualePazientiPromozioneAutomonitoraggio.Content.ToString().TrimEnd(chars) : "0"));
            // This element name contains the accented letter à, which is a legal XML name
            // character. The label it comes from is spelled without the accent. Any reader that
            // looks up elements by name has to use the accented spelling.
            followUpElement.Add(new XElement("PercentualePazientiPromozioneAttivitàFisica", this.labelPercentualePazientiPromozioneAttivitaFisica.Content != null ? this.labelPercentualePazientiPromozioneAttivitaFisica.Content.ToString().TrimEnd(chars) : "0"));
            followUpElement.Add(new XElement("PercentualePazientiPromozioneDisassuefazioneFumo", this.labelPercentualePazientiPromozioneDisassuefazioneFumo.Content != null ? this.labelPercentualePazientiPromozioneDisassuefazioneFumo.Content.ToString().TrimEnd(chars) : "0"));
            followUpElement.Add(new XElement("PercentualePazientiCorrettaAssunzioneAlcool", this.labelPercentualePazientiCorrettaAssunzioneAlcool.Content != null ? this.labelPercentualePazientiCorrettaAssunzioneAlcool.Content.ToString().TrimEnd(chars) : "0"));

            // RegistrazioniAnno
            XElement registrazioniAnnoElement = new XElement("RegistrazioniAnno");
            // RegistrazioniAnno has seventeen children. Each is read with the same null-to-"0" and
            // percent-trimming rule as the other label values.
            registrazioniAnnoElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazioneEmoglobinaGlicata", this.labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Content != null ? this.labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Content.ToString().TrimEnd(chars) : "0"));
            registrazioniAnnoElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazioneCreatininemia", this.labelPercentualePazientiUnaRegistrazioneCreatininemia.Content != null ? this.labelPercentualePazientiUnaRegistrazioneCreatininemia.Content.ToString().TrimEnd(chars) : "0"));
            registrazioniAnnoElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazioneCreatinaClearanceCockroft", this.labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Content != null ? this.labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Content.ToString().TrimEnd(chars) : "0"));
            registrazioniAnnoElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazioneMicroalbuminuria", this.labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Content != null ? this.labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Content.ToString().TrimEnd(chars) : "0"));
            registrazioniAnnoElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazioneRetinopatiaDiabetica", this.labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Content != null ? this.labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Content.ToString().TrimEnd(chars) : "0"));
            registrazioniAnnoElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazioneWinsor", this.labelPercentualePazientiUnaRegistrazioneWinsor.Content != null ? this.labelPercentualePazientiUnaRegistrazioneWinsor.Content.ToString().TrimEnd(chars) : "0"));
            registrazioniAnnoElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazioneNeuropatiaDiabetica", this.labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Content != null ? this.labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Content.ToString().TrimEnd(chars) : "0"));
            // Only this element name mentions a three-year period; the section name and the other
            // children state none. The method applies no period filtering of its own. The value is
            // exactly what the label shows.
            registrazioniAnnoElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazioneEcocardiografiaUltimi3Anni", this.labelPercentualePazientiUnaRegistrazioneEcocardiografia.Content != null ? this.labelPercentualePazientiUnaRegistrazioneEcocardiografia.Content.ToString().TrimEnd(chars) : "0"));
            registrazioniAnnoElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazioneECG", this.labelPercentualePazientiUnaRegistrazioneECG.Content != null ? this.labelPercentualePazientiUnaRegistrazioneECG.Content.ToString().TrimEnd(chars) : "0"));
            registrazioniAnnoElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazioneEOPiedeDiabetico", this.labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Content != null ? this.labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Content.ToString().TrimEnd(chars) : "0"));
            registrazioniAnnoElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazionePAS", this.labelPercentualePazientiPAS.Content != null ? this.labelPercentualePazientiPAS.Content.ToString().TrimEnd(chars) : "0"));
            registrazioniAnnoElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazionePAD", this.labelPercentualePazientiPAD.Content != null ? this.labelPercentualePazientiPAD.Content.ToString().TrimEnd(chars) : "0"));
            // The cholesterol and lipid values that follow are four separate elements, each taken
            // from its own label. A missing label value becomes "0" in the file rather than being
            // left out, so a zero cannot be told apart from a label that was never filled.
            registrazioniAnnoElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazioneColesteroloTotale", this.labelPercentualePazientiColesteroloTotale.Content != null ? this.labelPercentualePazientiColesteroloTotale.Content.ToString().TrimEnd(chars) : "0"));
            registrazioniAnnoElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazioneColesteroloHDL", this.labelPercentualePazientiColesteroloHDL.Content != null ? this.labelPercentualePazientiColesteroloHDL.Content.ToString().TrimEnd(chars) : "0"));
            registrazioniAnnoElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazioneTrigliceridemia", this.labelPercentualePazientiTrigliceridemia.Content != null ? this.labelPercentualePazientiTrigliceridemia.Content.ToString().TrimEnd(chars) : "0"));
            registrazioniAnnoElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazioneColesteroloLDL", this.labelPercentualePazientiColesteroloLDL.Content != null ? this.labelPercentualePazientiColesteroloLDL.Content.ToString().TrimEnd(chars) : "0"));
            registrazioniAnnoElement.Add(new XElement("PercentualePazientiAlmeno1RegistrazioneUricemia", this.labelPercentualePazientiUricemia.Content != null ? this.labelPercentualePazientiUricemia.Content.ToString().TrimEnd(chars) : "0"));
            
            // BMI
            XElement bmiElement = new XElement("BMI");
            // The BMI section holds both body-mass bands and abdominal-circumference bands. The
            // four BMI elements are named Min25, Tra25e27, Tra27e30 and Mag30. Whether a value of
            // exactly 25 or 27 falls in the lower or upper band is not decided here, because only
            // the displayed percentages are copied.
            bmiElement.Add(new XElement("PercentualePazientiBMIMin25", this.labelPercentualePazientiConBMIMin25.Content != null ? this.labelPercentualePazientiConBMIMin25.Content.ToString().TrimEnd(chars) : "0"));
            bmiElement.Add(new XElement("PercentualePazientiBMITra25e27", this.labelPercentualePazientiConBMIFra25e27.Content != null ? this.labelPercentualePazientiConBMIFra25e27.Content.ToString().TrimEnd(chars) : "0"));
            bmiElement.Add(new XElement("PercentualePazientiBMITra27e30", this.labelPercentualePazientiConBMIFra27e30.Content != null ? this.labelPercentualePazientiConBMIFra27e30.Content.ToString().TrimEnd(chars) : "0"));
            bmiElement.Add(new XElement("PercentualePazientiBMIMag30", this.labelPercentualePazientiConBMIMag30.Content != null ? this.labelPercentualePazientiConBMIMag30.Content.ToString().TrimEnd(chars) : "0"));
            // The circumference bands are split by sex, as the element names state. Males have
            // three bands: below 90, 90 to 102 and above 102. Females have three bands: below 80,
            // 80 to 88 and above 88. The control names use CAMag90Min102 and CAMag80Min88 for the
            // middle bands.
            bmiElement.Add(new XElement("PercentualePazientiMaschiCirconferenzaAddomeMin90", this.labelPercentualePazientiConCAMin90.Content != null ? this.labelPercentualePazientiConCAMin90.Content.ToString().TrimEnd(chars) : "0")); 
            bmiElement.Add(new XElement("PercentualePazientiMaschiCirconferenzaAddomeTra90e102", this.labelPercentualePazientiConCAMag90Min102.Content != null ? this.labelPercentualePazientiConCAMag90Min102.Content.ToString().TrimEnd(chars) : "0")); 
            bmiElement.Add(new XElement("PercentualePazientiMaschiCirconferenzaAddomeMag102", this.labelPercentualePazientiConCAMag102.Content != null ? this.labelPercentualePazientiConCAMag102.Content.ToString().TrimEnd(chars) : "0")); 
            bmiElement.Add(new XElement("PercentualePazientiFemmineCirconferenzaAddomeMin80", this.labelPercentualePazientiConCAMin80.Content != null ? this.labelPercentualePazientiConCAMin80.Content.ToString().TrimEnd(chars) : "0")); 
            bmiElement.Add(new XElement("PercentualePazientiFemmineCirconferenzaAddomeTra80e88", this.labelPercentualePazientiConCAMag80Min88.Content != null ? this.labelPercentualePazientiConCAMag80Min88.Content.ToString().TrimEnd(chars) : "0")); 
            bmiElement.Add(new XElement("PercentualePazientiFemmineCirconferenzaAddomeMag88", this.labelPercentualePazientiConCAMag88.Content != null ? this.labelPercentualePazientiConCAMag88.Content.ToString().TrimEnd(chars) : "0"));
            
            // FRPrimari
            XElement frPrimariElement = new XElement("FRPrimari");
            // In FRPrimari the HbA1c thresholds are written in element names with a dot, such as
            // Min6.5, while the control names use an underscore, such as Min6_5. A dot is allowed
            // anywhere in an XML name except as the first character, so these names are valid, and
            // readers must match them with the dot.
            frPrimariElement.Add(new XElement("PercentualePazientiHbA1cMin6.5", this.labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Content != null ? this.labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Content.ToString().TrimEnd(chars) : "0"));
            frPrimariElement.Add(new XElement("PercentualePazientiHbA1cTra6.5e7", this.labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Content != null ? this.labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Content.ToString().TrimEnd(chars) : "0"));
            frPrimariElement.Add(new XElement("PercentualePazientiHbA1cTra7e7.5", this.labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Content != null ? this.labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Content.ToString().TrimEnd(chars) : "0"));
            frPrimariElement.Add(new XElement("PercentualePazientiHbA1cTra7.5e8", this.labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Content != null ? this.labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Content.ToString().TrimEnd(chars) : "0"));
            frPrimariElement.Add(new XElement("PercentualePazientiHbA1cTra8e9", this.labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Content != null ? this.labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Content.ToString().TrimEnd(chars) : "0"));
            frPrimariElement.Add(new XElement("PercentualePazientiHbA1cMag9", this.labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Content != null ? this.labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Content.ToString().TrimEnd(chars) : "0"));
            // This element combines a systolic condition (Mag130) and a diastolic one (Min80) in a
            // single value. The five PAS elements that follow are single-pressure bands, from
            // Min130 up to Mag160.
            frPrimariElement.Add(new XElement("PercentualePazientiPASMag130PADMin80", this.labelPercentualePazientiPAS130PAD80.Content != null ? this.labelPercentualePazientiPAS130PAD80.Content.ToString().TrimEnd(chars) : "0"));
            frPrimariElement.Add(new XElement("PercentualePazientiPASMin130", this.labelPercentualePazientiPAS130.Content != null ? this.labelPercentualePazientiPAS130.Content.ToString().TrimEnd(chars) : "0"));
            frPrimariElement.Add(new XElement("PercentualePazientiPASTra131e140", this.labelPercentualePazientiPAS131_140.Content != null ? this.labelPercentualePazientiPAS131_140.Content.ToString().TrimEnd(chars) : "0"));
            frPrimariElement.Add(new XElement("PercentualePazientiPASTra141e150", this.labelPercentualePazientiPAS141_150.Content != null ? this.labelPercentualePazientiPAS141_150.Content.ToString().TrimEnd(chars) : "0"));
            frPrimariElement.Add(new XElement("PercentualePazientiPASTra151e160", this.labelPercentualePazientiPAS151_160.Content != null ? this.labelPercentualePazientiPAS151_160.Content.ToString().TrimEnd(chars) : "0"));
            frPrimariElement.Add(new XElement("PercentualePazientiPASMag160", this.labelPercentualePazientiPAS160.Content != null ? this.labelPercentualePazientiPAS160.Content.ToString().TrimEnd(chars) : "0"));
            // The LDL bands run from high to low, the reverse of the HbA1c and PAS bands above. A
            // reader that goes by position will see Mag160 first and Min70 last.
            frPrimariElement.Add(new XElement("PercentualePazientiColesteroloLDLMag160", this.labelPercentualePazientiConCLDL160.Content != null ? this.labelPercentualePazientiConCLDL160.Content.ToString().TrimEnd(chars) : "0"));
            frPrimariElement.Add(new XElement("PercentualePazientiColesteroloLDLTra130e160", this.labelPercentualePazientiConCLDL130_160.Content != null ? this.labelPercentualePazientiConCLDL130_160.Content.ToString().TrimEnd(chars) : "0"));
            frPrimariElement.Add(new XElement("PercentualePazientiColesteroloLDLTra100e129", this.labelPercentualePazientiConCLDL100_129.Content != null ? this.labelPercentualePazientiConCLDL100_129.Content.ToString().TrimEnd(chars) : "0"));
            frPrimariElement.Add(new XElement("PercentualePazientiColesteroloLDLTra70e99", this.labelPercentualePazientiConCLDL70_99.Content != null ? this.labelPercentualePazientiConCLDL70_99.Content.ToString().TrimEnd(chars) : "0"));
            frPrimariElement.Add(new XElement("PercentualePazientiColesteroloLDLMin70", this.labelPercentualePazientiConCLDL70.Content != null ? this.labelPercentualePazientiConCLDL70.Content.ToString().TrimEnd(chars) : "0"));
            // The smoker and non-smoker percentages come from two separate labels and are not
            // checked against each other. In the file they need not add up to 100.
            frPrimariElement.Add(new XElement("PercentualePazientiDiabeteFumatori", this.labelPercentualePazientiDiabeteFumatori.Content != null ? this.labelPercentualePazientiDiabeteFumatori.Content.ToString().TrimEnd(chars) : "0"));
            frPrimariElement.Add(new XElement("PercentualePazientiDiabeteNonFumatori", this.labelPercentualePazientiDiabeteNonFumatori.Content != null ? this.labelPercentualePazientiDiabeteNonFumatori.Content.ToString().TrimEnd(chars) : "0"));
            
            // FRMultipli
            XElement frMultipliElement = new XElement("FRMultipli");
            // FRMultipli lists seven combinations of risk factors, each built on HbA1c above 7.
            // They run from all four factors together down to HbA1c with smoking alone. The
            // control names spell the marker as Hb1Ac, while every element name uses HbA1c.
            frMultipliElement.Add(new XElement("PercentualePazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSi", this.labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Content != null ? this.labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Content.ToString().TrimEnd(chars) : "0"));
            frMultipliElement.Add(new XElement("PercentualePazientiHbA1cMag7PASMag130ColesteroloLDLMag100", this.labelPercentualePazientiHb1Ac7PAS130LDL100.Content != null ? this.labelPercentualePazientiHb1Ac7PAS130LDL100.Content.ToString().TrimEnd(chars) : "0"));
            frMultipliElement.Add(new XElement("PercentualePazientiHbA1cMag7PASMag130FumoSi", this.labelPercentualePazientiHb1Ac7PAS130Fumo.Content != null ? this.labelPercentualePazientiHb1Ac7PAS130Fumo.Content.ToString().TrimEnd(chars) : "0"));
            frMultipliElement.Add(new XElement("PercentualePazientiHbA1cMag7ColesteroloLDLMag100FumoSi", this.labelPercentualePazientiHb1Ac7LDL100Fumo.Content != null ? this.labelPercentualePazientiHb1Ac7LDL100Fumo.Content.ToString().TrimEnd(chars) : "0"));
            frMultipliElement.Add(new XElement("PercentualePazientiHbA1cMag7ColesteroloLDLMag100", this.labelPercentualePazientiHb1Ac7LDL100.Content != null ? this.labelPercentualePazientiHb1Ac7LDL100.Content.ToString().TrimEnd(chars) : "0"));
            frMultipliElement.Add(new XElement("PercentualePazientiHbA1cMag7PASMag130", this.labelPercentualePazientiHb1Ac7PAS130.Content != null ? this.labelPercentualePazientiHb1Ac7PAS130.Content.ToString().TrimEnd(chars) : "0"));
            frMultipliElement.Add(new XElement("PercentualePazientiHbA1cMag7FumoSi", this.labelPercentualePazientiHb1Ac7Fumo.Content != null ? this.labelPercentualePazientiHb1Ac7Fumo.Content.ToString().TrimEnd(chars) : "0"));
            
            // DannoOrgano
            XElement dannoOrganoElement = new XElement("DannoOrgano");
            // DannoOrgano stores paired findings, each from its own label. Examples are
            // microalbuminuria above and below 30, and Cockroft above and below 60. The one
            // treated subgroup, patients on ACE inhibitors, is written right after its parent
            // group and before the lower band.
            dannoOrganoElement.Add(new XElement("PercentualePazientiMicroalbuminuriaMag30", this.labelPercentualePazientiMicroalbuminuriaMag30.Content != null ? this.labelPercentualePazientiMicroalbuminuriaMag30.Content.ToString().TrimEnd(chars) : "0"));
            dannoOrganoElement.Add(new XElement("PercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori", this.labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Content != null ? this.labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Content.ToString().TrimEnd(chars) : "0"));
            dannoOrganoElement.Add(new XElement("PercentualePazientiMicroalbuminuriaMin30", this.labelPercentualePazientiMicroalbuminuriaMin30.Content != null ? this.labelPercentualePazientiMicroalbuminuriaMin30.Content.ToString().TrimEnd(chars) : "0"));
            dannoOrganoElement.Add(new XElement("PercentualePazientiCockroftMag60", this.labelPercentualePazientiCockroftMag60.Content != null ? this.labelPercentualePazientiCockroftMag60.Content.ToString().TrimEnd(chars) : "0"));
            dannoOrganoElement.Add(new XElement("PercentualePazientiCockroftMin60", this.labelPercentualePazientiCockroftMin60.Content != null ? this.labelPercentualePazientiCockroftMin60.Content.ToString().TrimEnd(chars) : "0"));
            dannoOrganoElement.Add(new XElement("PercentualePazientiPlacchePresenti", this.labelPercentualePazientiPlacchePresenti.Content != null ? this.labelPercentualePazientiPlacchePresenti.Content.ToString().TrimEnd(chars) : "0"));
            dannoOrganoElement.Add(new XElement("PercentualePazientiPlaccheAssenti", this.labelPercentualePazientiPlaccheAssenti.Content != null ? this.labelPercentualePazientiPlaccheAssenti.Content.ToString().TrimEnd(chars) : "0"));
            dannoOrganoElement.Add(new XElement("PercentualePazientiRetinopatiaAssente", this.labelPercentualePazientiRetinopatiaAssente.Content != null ? this.labelPercentualePazientiRetinopatiaAssente.Content.ToString().TrimEnd(chars) : "0"));
            dannoOrganoElement.Add(new XElement("PercentualePazientiRetinopatiaNonProliferativa", this.labelPercentualePazientiRetinopatiaNonProliferativa.Content != null ? this.labelPercentualePazientiRetinopatiaNonProliferativa.Content.ToString().TrimEnd(chars) : "0"));
            dannoOrganoElement.Add(new XElement("PercentualePazientiRetinopatiaProliferativa", this.labelPercentualePazientiRetinopatiaProliferativa.Content != null ? this.labelPercentualePazientiRetinopatiaProliferativa.Content.ToString().TrimEnd(chars) : "0"));
            // For ejection fraction and ECG, the reduced or abnormal case comes before the normal
            // one. For retinopathy and neuropathy, the absent case comes first. The order of these
            // lines is the order in the file.
            dannoOrganoElement.Add(new XElement("PercentualePazientiFERidotta", this.labelPercentualePazientiFERidotta.Content != null ? this.labelPercentualePazientiFERidotta.Content.ToString().TrimEnd(chars) : "0"));
            dannoOrganoElement.Add(new XElement("PercentualePazientiFENormale", this.labelPercentualePazientiFENormale.Content != null ? this.labelPercentualePazientiFENormale.Content.ToString().TrimEnd(chars) : "0"));
            dannoOrganoElement.Add(new XElement("PercentualePazientiECGFuoriNorma", this.labelPercentualePazientiECGFuoriNorma.Content != null ? this.labelPercentualePazientiECGFuoriNorma.Content.ToString().TrimEnd(chars) : "0"));
            dannoOrganoElement.Add(new XElement("PercentualePazientiECGNormale", this.labelPercentualePazientiECGNormale.Content != null ? this.labelPercentualePazientiECGNormale.Content.ToString().TrimEnd(chars) : "0"));
            dannoOrganoElement.Add(new XElement("PercentualePazientiNeuropatiaAssente", this.labelPercentualePazientiNeuropatiaAssente.Content != null ? this.labelPercentualePazientiNeuropatiaAssente.Content.ToString().TrimEnd(chars) : "0"));
            dannoOrganoElement.Add(new XElement("PercentualePazientiNeuropatiaPresente", this.labelPercentualePazientiNeuropatiaPresente.Content != null ? this.labelPercentualePazientiNeuropatiaPresente.Content.ToString().TrimEnd(chars) : "0"));
            
            // TerapiaInCorso
            XElement terapiaInCorsoElement = new XElement("TerapiaInCorso");
            // TerapiaInCorso has nineteen children. Broad treatment classes come first, then
            // single agents, then combinations of two oral agents. Insulin types and
            // metformin-with-insulin schemes follow, and two catch-all groups close the section.
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiAntidiabeticiOrali", this.labelPercentualePazientiTrattatiConAntidiabeticiOrali.Content != null ? this.labelPercentualePazientiTrattatiConAntidiabeticiOrali.Content.ToString().TrimEnd(chars) : "0"));
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiInsulina", this.labelPercentualePazientiTrattatiConInsulina.Content != null ? this.labelPercentualePazientiTrattatiConInsulina.Content.ToString().TrimEnd(chars) : "0"));
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiAntidiabeticiOraliInsulina", this.labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Content != null ? this.labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Content.ToString().TrimEnd(chars) : "0"));
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiCombinazioneInsuline", this.labelPercentualePazientiTrattatiConCombinazioneInsuline.Content != null ? this.labelPercentualePazientiTrattatiConCombinazioneInsuline.Content.ToString().TrimEnd(chars) : "0"));
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiMetformina", this.labelPercentualePazientiTrattatiConMetformina.Content != null ? this.labelPercentualePazientiTrattatiConMetformina.Content.ToString().TrimEnd(chars) : "0"));
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiSulfaniluree", this.labelPercentualePazientiTrattatiConSulfaniluree.Content != null ? this.labelPercentualePazientiTrattatiConSulfaniluree.Content.ToString().TrimEnd(chars) : "0"));
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiGlitazoni", this.labelPercentualePazientiTrattatiConGlitazoni.Content != null ? this.labelPercentualePazientiTrattatiConGlitazoni.Content.ToString().TrimEnd(chars) : "0"));
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiRepaglinide", this.labelPercentualePazientiTrattatiConRepaglinide.Content != null ? this.labelPercentualePazientiTrattatiConRepaglinide.Content.ToString().TrimEnd(chars) : "0"));
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiAcarbose", this.labelPercentualePazientiTrattatiConAcarbose.Content != null ? this.labelPercentualePazientiTrattatiConAcarbose.Content.ToString().TrimEnd(chars) : "0"));
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiMetforminaSulfaniluree", this.labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Content != null ? this.labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Content.ToString().TrimEnd(chars) : "0"));
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiMetforminaGlitazoni", this.labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Content != null ? this.labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Content.ToString().TrimEnd(chars) : "0"));
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiSulfanilureeGlitazoni", this.labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Content != null ? this.labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Content.ToString().TrimEnd(chars) : "0"));
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiInsulinaIntermedia", this.labelPercentualePazientiTrattatiConInsulinaIntermedia.Content != null ? this.labelPercentualePazientiTrattatiConInsulinaIntermedia.Content.ToString().TrimEnd(chars) : "0"));
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiInsulinaLenta", this.labelPercentualePazientiTrattatiConInsulinaLenta.Content != null ? this.labelPercentualePazientiTrattatiConInsulinaLenta.Content.ToString().TrimEnd(chars) : "0"));
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiInsulinaRapida", this.labelPercentualePazientiTrattatiConInsulinaRapida.Content != null ? this.labelPercentualePazientiTrattatiConInsulinaRapida.Content.ToString().TrimEnd(chars) : "0"));
            // This is the longest name in the section and the only one that names a time of dose.
            // The label behind it follows the same null and trimming rule as the rest.
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiMetforminaInsulinaIntermediaSera", this.labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Content != null ? this.labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Content.ToString().TrimEnd(chars) : "0"));
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiMetforminaInsulina", this.labelPercentualePazientiTrattatiConMetforminaEInsulina.Content != null ? this.labelPercentualePazientiTrattatiConMetforminaEInsulina.Content.ToString().TrimEnd(chars) : "0"));
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiAltriIpoglicemizzanti", this.labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Content != null ? this.labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Content.ToString().TrimEnd(chars) : "0"));
            // This is the last value read from the window. From here on the code only assembles
            // and writes the tree, so a control added to the window does not reach the file unless
            // its own line is added above.
            terapiaInCorsoElement.Add(new XElement("PercentualePazientiTrattatiAltreAssociazioniIpoglicemizzanti", this.labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Content != null ? this.labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Content.ToString().TrimEnd(chars) : "0"));
            
            
            // The sections are attached to the root only after all of them are filled. These nine
            // Add calls set the section order in the saved file, with Diagnosi first and
            // TerapiaInCorso last.
            rootElement.Add(diagnosiElement);
            rootElement.Add(etaSessoElement);
            rootElement.Add(followUpElement);
            rootElement.Add(registrazioniAnnoElement);
            rootElement.Add(bmiElement);
            rootElement.Add(frPrimariElement);
            rootElement.Add(frMultipliElement);
            rootElement.Add(dannoOrganoElement);
            rootElement.Add(terapiaInCorsoElement);

            // An XDocument accepts only one root element, and adding a second element at this
            // level would throw. That is why every section is placed under rootElement rather than
            // directly in the document.
            xmlDoc.Add(rootElement);
            
            // A new dialog is created on each click and is not kept between saves. This code does
            // not remember the previous folder or file name.
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
			// The filter string has the display text, a pipe, then the pattern. The dialog
			// therefore lists only .xml files under the caption Risultati Diabete.
			dlg.Filter = "Risultati Diabete (*.xml)|*.xml";
			// SpecialFolder.Personal resolves to the user's documents folder. The dialog opens
			// there on every save, wherever the previous file was written.
			dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			// This is only a suggested name. The user can change the name or the folder, and the
			// save uses whatever path the dialog returns.
			dlg.FileName = "RisultatiDiabeteAudit.xml";
			// ShowDialog returns a nullable bool, and the save runs only when it is true, meaning
			// the user confirmed a path. Cancel or closing the dialog gives false. The handler
			// then ends and the built document is dropped.
			if (dlg.ShowDialog().Value)
			{
                try
                {
                    // Save writes the declaration and the whole tree to the chosen path, creating
                    // the file or replacing an existing one. The bytes are UTF-8, as the
                    // declaration states.
                    xmlDoc.Save(dlg.FileName);
                }
                catch (Exception err)
                {
                    // Any exception from writing, such as a refused path or a file in use, is
                    // shown with its message in a warning box titled with the window's Title. The
                    // handler then returns normally. Exceptions thrown while the tree was being
                    // built happen outside this try block and are not caught here.
                    MessageBox.Show("Non è possibile salvare il file: " + err.Message, Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
			}
        }
    }
}
