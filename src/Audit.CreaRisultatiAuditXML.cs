/*
 * Builds an in-memory XML report of a diabetes audit from the values currently shown in the Audit
 * window. The values come from two date pickers, two text boxes and a long series of labels. Each
 * becomes one child element under a single root element that carries a version attribute. Nothing
 * is computed, queried or saved here: the method only reads what the window already displays, so
 * it gives meaningful output only after the labels have been filled in. The finished document goes
 * back to the caller, which decides what to do with it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Data.SqlClient;
using System.Data.SQLite;

using CarlosAg.ExcelXmlWriter;

using System.Xml.XPath;
using System.Xml.Linq;
using System.Xml.Xsl;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Audit.xaml
    /// </summary>
    public partial class Audit : Window
    {
        /// <summary>
        /// Crea XML risultato audit
        /// </summary>
        /// <returns>XML del risultato audit</returns>
        private XDocument CreaRisultatiAuditXML()
        {
            // Shared by every label conversion below. TrimEnd with this array strips only trailing
            // space characters, so a label showing "12.5% " becomes "12.5%", while leading spaces,
            // tabs and other whitespace are left as they are.
            char[] trimChars = { ' ' };
            // Children are created in argument order, so the element order in the output matches
            // the order written here, and adding or moving an entry changes the layout readers
            // will see. Each date element holds the picker's short date text when a value is set
            // and is an empty element otherwise; ToShortDateString follows the current culture, so
            // the same date can be written differently on different machines. The two text box
            // values are copied exactly as typed, with no trimming or check, so an empty box gives
            // an empty element. Each label value is its Content converted with ToString and,
            // except for EtaMedia, trimmed with trimChars. A label whose Content is null is
            // written as "0%", including EtaMedia. For example, a null percentage label gives an
            // element containing 0%, and one showing "45% " gives an element containing 45%.
            XDocument xml = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                    new XElement("RisultatiDiabeteAudit",
                        new XAttribute("versione", "1.0"),
                        new XElement("DataInizioAudit", datePickerDataInizio.Value.HasValue ? datePickerDataInizio.Value.Value.ToShortDateString() : ""),
                        new XElement("DataFineAudit", datePickerDataFine.Value.HasValue ? datePickerDataFine.Value.Value.ToShortDateString() : ""),
                        new XElement("TotalePazientiGestitiQuick", labelRisultatoTotalePazienti.Content != null ? labelRisultatoTotalePazienti.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("TotaleAssistiti", textBoxTotaleAssistiti.Text),
                        new XElement("TotaleAssistitiDiabetici", textBoxTotalePazientiDiabete.Text),
                        new XElement("TotalePazientiDiabeticiQuick", labelTotalePazientiDiabete.Content != null ? labelTotalePazientiDiabete.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("TotalePazientiRischioDiabeteQuick", labelTotalePazientiRischioDiabete.Content != null ? labelTotalePazientiRischioDiabete.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("TotaleAlterataGlicemiaDigiuno", labelTotalePazientiAlterataGlicemiaADigiuno.Content != null ? labelTotalePazientiAlterataGlicemiaADigiuno.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("TotaleRidottaTolleranzaGlucosio", labelTotalePazientiRidottaTolleranzaAlGlucosio.Content != null ? labelTotalePazientiRidottaTolleranzaAlGlucosio.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PrevalenzaAssistitiDiabetici", labelPrevalenzaDiabetici.Content != null ? labelPrevalenzaDiabetici.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiDiabetici", labelPercentualePazientiDiabetici.Content != null ? labelPercentualePazientiDiabetici.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiRischioDiabete", labelPercentualePazientiRischioDiabete.Content != null ? labelPercentualePazientiRischioDiabete.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualeAlterataGlicemiaDigiuno", labelPrevalenzaAlterataGlicemiaADigiuno.Content != null ? labelPrevalenzaAlterataGlicemiaADigiuno.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualeRidottaTolleranzaGlucosio", labelPrevalenzaRidottaTolleranzaAlGlucosio.Content != null ? labelPrevalenzaRidottaTolleranzaAlGlucosio.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiDiabeteMCVBaseIschemicaDocumentata", labelPercentualePazientiConDiabeteEMCV.Content != null ? labelPercentualePazientiConDiabeteEMCV.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiRilevazioneEta", labelPercentualeRilevazioneEta.Content != null ? labelPercentualeRilevazioneEta.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("EtaMedia", labelEtaMedia.Content != null ? labelEtaMedia.Content.ToString() : "0%"),

                        new XElement("PercentualePazientiRilevazioneSesso", labelPercentualeRilevazioneSesso.Content != null ? labelPercentualeRilevazioneSesso.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualeFemmine", labelPercentualeFemmine.Content != null ? labelPercentualeFemmine.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualeMaschi", labelPercentualeMaschi.Content != null ? labelPercentualeMaschi.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnno", labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Content != null ? labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazioneBMIUltimoAnno", labelPercentualePazientiUnaRegistrazioneBMI.Content != null ? labelPercentualePazientiUnaRegistrazioneBMI.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazioneCirconferenzaAddome", labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Content != null ? labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiFumatori", labelPercentualePazientiFumatori.Content != null ? labelPercentualePazientiFumatori.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiPromozioneAutomonitoraggio", labelPercentualePazientiPromozioneAutomonitoraggio.Content != null ? labelPercentualePazientiPromozioneAutomonitoraggio.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiPromozioneAttivitàFisica", labelPercentualePazientiPromozioneAttivitaFisica.Content != null ? labelPercentualePazientiPromozioneAttivitaFisica.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiPromozioneDisassuefazioneFumo", labelPercentualePazientiPromozioneDisassuefazioneFumo.Content != null ? labelPercentualePazientiPromozioneDisassuefazioneFumo.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiCorrettaAssunzioneAlcool", labelPercentualePazientiCorrettaAssunzioneAlcool.Content != null ? labelPercentualePazientiCorrettaAssunzioneAlcool.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiAlmeno1RegistrazioneEmoglobinaGlicata", labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Content != null ? labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazioneCreatininemia", labelPercentualePazientiUnaRegistrazioneCreatininemia.Content != null ? labelPercentualePazientiUnaRegistrazioneCreatininemia.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazioneCreatinaClearanceCockroft", labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Content != null ? labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazioneMicroalbuminuria", labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Content != null ? labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazioneRetinopatiaDiabetica", labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Content != null ? labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazioneWinsor", labelPercentualePazientiUnaRegistrazioneWinsor.Content != null ? labelPercentualePazientiUnaRegistrazioneWinsor.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazioneNeuropatiaDiabetica", labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Content != null ? labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazioneEcocardiografiaUltimi3Anni", labelPercentualePazientiUnaRegistrazioneEcocardiografia.Content != null ? labelPercentualePazientiUnaRegistrazioneEcocardiografia.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazioneECG", labelPercentualePazientiUnaRegistrazioneECG.Content != null ? labelPercentualePazientiUnaRegistrazioneECG.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazioneEOPiedeDiabetico", labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Content != null ? labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazionePAS", labelPercentualePazientiPAS.Content != null ? labelPercentualePazientiPAS.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazionePAD", labelPercentualePazientiPAD.Content != null ? labelPercentualePazientiPAD.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazioneColesteroloTotale", labelPercentualePazientiColesteroloTotale.Content != null ? labelPercentualePazientiColesteroloTotale.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazioneColesteroloHDL", labelPercentualePazientiColesteroloHDL.Content != null ? labelPercentualePazientiColesteroloHDL.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazioneTrigliceridemia", labelPercentualePazientiTrigliceridemia.Content != null ? labelPercentualePazientiTrigliceridemia.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazioneColesteroloLDL", labelPercentualePazientiColesteroloLDL.Content != null ? labelPercentualePazientiColesteroloLDL.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiAlmeno1RegistrazioneUricemia", labelPercentualePazientiUricemia.Content != null ? labelPercentualePazientiUricemia.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiBMIMin25", labelPercentualePazientiConBMIMin25.Content != null ? labelPercentualePazientiConBMIMin25.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiBMITra25e27", labelPercentualePazientiConBMIFra25e27.Content != null ? labelPercentualePazientiConBMIFra25e27.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiBMITra27e30", labelPercentualePazientiConBMIFra27e30.Content != null ? labelPercentualePazientiConBMIFra27e30.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiBMIMag30", labelPercentualePazientiConBMIMag30.Content != null ? labelPercentualePazientiConBMIMag30.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiMaschiCirconferenzaAddomeMin90", labelPercentualePazientiConCAMin90.Content != null ? labelPercentualePazientiConCAMin90.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiMaschiCirconferenzaAddomeTra90e102", labelPercentualePazientiConCAMag90Min102.Content != null ? labelPercentualePazientiConCAMag90Min102.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiMaschiCirconferenzaAddomeMag102", labelPercentualePazientiConCAMag102.Content != null ? labelPercentualePazientiConCAMag102.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiFemmineCirconferenzaAddomeMin80", labelPercentualePazientiConCAMin80.Content != null ? labelPercentualePazientiConCAMin80.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiFemmineCirconferenzaAddomeTra80e88", labelPercentualePazientiConCAMag80Min88.Content != null ? labelPercentualePazientiConCAMag80Min88.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiFemmineCirconferenzaAddomeMag88", labelPercentualePazientiConCAMag88.Content != null ? labelPercentualePazientiConCAMag88.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiHbA1cMin6.5", labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Content != null ? labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiHbA1cTra6.5e7", labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Content != null ? labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiHbA1cTra7e7.5", labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Content != null ? labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiHbA1cTra7.5e8", labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Content != null ? labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiHbA1cTra8e9", labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Content != null ? labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiHbA1cMag9", labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Content != null ? labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiPASMag130PADMin80", labelPercentualePazientiPAS130PAD80.Content != null ? labelPercentualePazientiPAS130PAD80.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiPASMin130", labelPercentualePazientiPAS130.Content != null ? labelPercentualePazientiPAS130.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiPASTra131e140", labelPercentualePazientiPAS131_140.Content != null ? labelPercentualePazientiPAS131_140.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiPASTra141e150", labelPercentualePazientiPAS141_150.Content != null ? labelPercentualePazientiPAS141_150.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiPASTra151e160", labelPercentualePazientiPAS151_160.Content != null ? labelPercentualePazientiPAS151_160.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiPASMag160", labelPercentualePazientiPAS160.Content != null ? labelPercentualePazientiPAS160.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiColesteroloLDLMag160", labelPercentualePazientiConCLDL160.Content != null ? labelPercentualePazientiConCLDL160.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiColesteroloLDLTra130e160", labelPercentualePazientiConCLDL130_160.Content != null ? labelPercentualePazientiConCLDL130_160.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiColesteroloLDLTra100e129", labelPercentualePazientiConCLDL100_129.Content != null ? labelPercentualePazientiConCLDL100_129.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiColesteroloLDLTra70e99", labelPercentualePazientiConCLDL70_99.Content != null ? labelPercentualePazientiConCLDL70_99.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiColesteroloLDLMin70", labelPercentualePazientiConCLDL70.Content != null ? labelPercentualePazientiConCLDL70.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiDiabeteFumatori", labelPercentualePazientiDiabeteFumatori.Content != null ? labelPercentualePazientiDiabeteFumatori.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiDiabeteNonFumatori", labelPercentualePazientiDiabeteNonFumatori.Content != null ? labelPercentualePazientiDiabeteNonFumatori.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSi", labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Content != null ? labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiHbA1cMag7PASMag130ColesteroloLDLMag100", labelPercentualePazientiHb1Ac7PAS130LDL100.Content != null ? labelPercentualePazientiHb1Ac7PAS130LDL100.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiHbA1cMag7PASMag130FumoSi", labelPercentualePazientiHb1Ac7PAS130Fumo.Content != null ? labelPercentualePazientiHb1Ac7PAS130Fumo.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiHbA1cMag7ColesteroloLDLMag100FumoSi", labelPercentualePazientiHb1Ac7LDL100Fumo.Content != null ? labelPercentualePazientiHb1Ac7LDL100Fumo.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiHbA1cMag7ColesteroloLDLMag100", labelPercentualePazientiHb1Ac7LDL100.Content != null ? labelPercentualePazientiHb1Ac7LDL100.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiHbA1cMag7PASMag130", labelPercentualePazientiHb1Ac7PAS130.Content != null ? labelPercentualePazientiHb1Ac7PAS130.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiHbA1cMag7FumoSi", labelPercentualePazientiHb1Ac7Fumo.Content != null ? labelPercentualePazientiHb1Ac7Fumo.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiMicroalbuminuriaMag30", labelPercentualePazientiMicroalbuminuriaMag30.Content != null ? labelPercentualePazientiMicroalbuminuriaMag30.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori", labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Content != null ? labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiMicroalbuminuriaMin30", labelPercentualePazientiMicroalbuminuriaMin30.Content != null ? labelPercentualePazientiMicroalbuminuriaMin30.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiCockroftMag60", labelPercentualePazientiCockroftMag60.Content != null ? labelPercentualePazientiCockroftMag60.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiCockroftMin60", labelPercentualePazientiCockroftMin60.Content != null ? labelPercentualePazientiCockroftMin60.Content.ToString().TrimEnd(trimChars) : "0%"),
                        
                        new XElement("PercentualePazientiPlacchePresenti", labelPercentualePazientiPlacchePresenti.Content != null ? labelPercentualePazientiPlacchePresenti.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiPlaccheAssenti", labelPercentualePazientiPlaccheAssenti.Content != null ? labelPercentualePazientiPlaccheAssenti.Content.ToString().TrimEnd(trimChars) : "0%"),
                        
                        new XElement("PercentualePazientiRetinopatiaAssente", labelPercentualePazientiRetinopatiaAssente.Content != null ? labelPercentualePazientiRetinopatiaAssente.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiRetinopatiaNonProliferativa", labelPercentualePazientiRetinopatiaNonProliferativa.Content != null ? labelPercentualePazientiRetinopatiaNonProliferativa.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiRetinopatiaProliferativa", labelPercentualePazientiRetinopatiaProliferativa.Content != null ? labelPercentualePazientiRetinopatiaProliferativa.Content.ToString().TrimEnd(trimChars) : "0%"),
                        
                        new XElement("PercentualePazientiFERidotta", labelPercentualePazientiFERidotta.Content != null ? labelPercentualePazientiFERidotta.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiFENormale", labelPercentualePazientiFENormale.Content != null ? labelPercentualePazientiFENormale.Content.ToString().TrimEnd(trimChars) : "0%"),
                        
                        new XElement("PercentualePazientiECGFuoriNorma", labelPercentualePazientiECGFuoriNorma.Content != null ? labelPercentualePazientiECGFuoriNorma.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiECGNormale", labelPercentualePazientiECGNormale.Content != null ? labelPercentualePazientiECGNormale.Content.ToString().TrimEnd(trimChars) : "0%"),
                        
                        new XElement("PercentualePazientiNeuropatiaAssente", labelPercentualePazientiNeuropatiaAssente.Content != null ? labelPercentualePazientiNeuropatiaAssente.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiNeuropatiaPresente", labelPercentualePazientiNeuropatiaPresente.Content != null ? labelPercentualePazientiNeuropatiaPresente.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiTrattatiAntidiabeticiOrali", labelPercentualePazientiTrattatiConAntidiabeticiOrali.Content != null ? labelPercentualePazientiTrattatiConAntidiabeticiOrali.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiTrattatiInsulina", labelPercentualePazientiTrattatiConInsulina.Content != null ? labelPercentualePazientiTrattatiConInsulina.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiTrattatiAntidiabeticiOraliInsulina", labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Content != null ? labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiTrattatiCombinazioneInsuline", labelPercentualePazientiTrattatiConCombinazioneInsuline.Content != null ? labelPercentualePazientiTrattatiConCombinazioneInsuline.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiTrattatiMetformina", labelPercentualePazientiTrattatiConMetformina.Content != null ? labelPercentualePazientiTrattatiConMetformina.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiTrattatiSulfaniluree", labelPercentualePazientiTrattatiConSulfaniluree.Content != null ? labelPercentualePazientiTrattatiConSulfaniluree.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiTrattatiGlitazoni", labelPercentualePazientiTrattatiConGlitazoni.Content != null ? labelPercentualePazientiTrattatiConGlitazoni.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiTrattatiRepaglinide", labelPercentualePazientiTrattatiConRepaglinide.Content != null ? labelPercentualePazientiTrattatiConRepaglinide.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiTrattatiAcarbose", labelPercentualePazientiTrattatiConAcarbose.Content != null ? labelPercentualePazientiTrattatiConAcarbose.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiTrattatiMetforminaSulfaniluree", labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Content != null ? labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiTrattatiMetforminaGlitazoni", labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Content != null ? labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiTrattatiSulfanilureeGlitazoni", labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Content != null ? labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiTrattatiInsulinaIntermedia", labelPercentualePazientiTrattatiConInsulinaIntermedia.Content != null ? labelPercentualePazientiTrattatiConInsulinaIntermedia.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiTrattatiInsulinaLenta", labelPercentualePazientiTrattatiConInsulinaLenta.Content != null ? labelPercentualePazientiTrattatiConInsulinaLenta.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiTrattatiInsulinaRapida", labelPercentualePazientiTrattatiConInsulinaRapida.Content != null ? labelPercentualePazientiTrattatiConInsulinaRapida.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiTrattatiMetforminaInsulinaIntermediaSera", labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Content != null ? labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiTrattatiMetforminaInsulina", labelPercentualePazientiTrattatiConMetforminaEInsulina.Content != null ? labelPercentualePazientiTrattatiConMetforminaEInsulina.Content.ToString().TrimEnd(trimChars) : "0%"),

                        new XElement("PercentualePazientiTrattatiAltriIpoglicemizzanti", labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Content != null ? labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Content.ToString().TrimEnd(trimChars) : "0%"),
                        new XElement("PercentualePazientiTrattatiAltreAssociazioniIpoglicemizzanti", labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Content != null ? labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Content.ToString().TrimEnd(trimChars) : "0%")

                    )
                );
            // Returns the document without writing it anywhere. The XML declaration is stored on
            // the document and is written out by Save, but XDocument.ToString leaves it out, so a
            // caller that uses the string form gets only the root element.
            return xml;
        }
    }
}
