/*
 * Writes the audit results shown in the Audit window to an XML file that the user picks. When the
 * menu item is clicked, the handler reads the current value of each result control on the window,
 * builds an XDocument from those values in a fixed element order, and then opens a save dialog.
 * The document is written only if the user confirms a path. The only state shared with the rest of
 * the window is its controls: whatever they hold at the moment of the click is exported. A label
 * whose Tag is still null is written as 0, so nothing here needs the values to have been computed
 * first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using System.Xml.Linq;

namespace Quick_Diabete_2 {
	/// <summary>
	/// Logica di interazione per Audit.xaml
	/// </summary>
	public partial class Audit : Window {
		#region Metodi gestione eventi
		/// <summary>
		/// Handles the click on the menu item that saves the numeric results. It builds the whole
		/// XML tree in one nested constructor call. The root RisultatiDiabeteAudit carries a
		/// versione attribute of 1.0 and has nine section elements: Diagnosi, EtaSesso, FollowUp,
		/// RegistrazioniAnno, BMI, FRPrimari, FRMultipli, DannoOrgano and TerapiaInCorso. Children
		/// are written in the order they appear here, so reordering the arguments changes the file
		/// layout. TotaleAssistiti and TotaleAssistitiDiabetici copy their text boxes as typed.
		/// EtaMedia copies the label's Content untrimmed. Every other element takes its label's Tag
		/// with trailing percent signs stripped, so a Tag of "37%" becomes 37, "12%%" becomes 12,
		/// and null becomes 0.
		/// </summary>
		private void menuItemSalvaRisultatiNumerici_Click(object sender, RoutedEventArgs e) {
			// Delcaro array di caratteri dal quale eliminare
			Char[] charArrayDaEliminare = { '%' };

			// Creo oggetto XDocument
			XDocument salvaRisultatiNumericiXDocument = new XDocument(
				new XDeclaration("1.0", "utf-8", "yes"),
				new XElement("RisultatiDiabeteAudit",
					new XAttribute("versione", "1.0"),
					new XElement("Diagnosi",
						new XElement("TotalePazientiGestitiQuick", (labelRisultatoTotalePazienti.Tag != null) ? labelRisultatoTotalePazienti.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("TotaleAssistiti", textBoxTotaleAssistiti.Text),
						new XElement("TotaleAssistitiDiabetici", textBoxTotalePazientiDiabete.Text),
						new XElement("TotalePazientiDiabeticiQuick", (labelTotalePazientiDiabete.Tag != null) ? labelTotalePazientiDiabete.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("TotalePazientiRischioDiabeteQuick", (labelTotalePazientiRischioDiabete.Tag != null) ? labelTotalePazientiRischioDiabete.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("TotaleAlterataGlicemiaDigiuno", (labelTotalePazientiAlterataGlicemiaADigiuno.Tag != null) ? labelTotalePazientiAlterataGlicemiaADigiuno.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("TotaleRidottaTolleranzaGlucosio", (labelTotalePazientiRidottaTolleranzaAlGlucosio.Tag != null) ? labelTotalePazientiRidottaTolleranzaAlGlucosio.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiDiabeteMCVBaseIschemicaDocumentata", (labelPercentualePazientiConDiabeteEMCV.Tag != null) ? labelPercentualePazientiConDiabeteEMCV.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0")
					),

					new XElement("EtaSesso",
						new XElement("NumeroPazientiRilevazioneEta", (labelPercentualeRilevazioneEta.Tag != null) ? labelPercentualeRilevazioneEta.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("EtaMedia", (labelEtaMedia.Content != null) ? labelEtaMedia.Content.ToString() : "0"),
						new XElement("NumeroPazientiRilevazioneSesso", (labelPercentualeRilevazioneSesso.Tag != null) ? labelPercentualeRilevazioneSesso.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroFemmine", (labelPercentualeFemmine.Tag != null) ? labelPercentualeFemmine.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroMaschi", (labelPercentualeMaschi.Tag != null) ? labelPercentualeMaschi.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0")
					),

					new XElement("FollowUp",
						new XElement("NumeroPazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnno", (labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Tag != null) ? labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazioneBMIUltimoAnno", (labelPercentualePazientiUnaRegistrazioneBMI.Tag != null) ? labelPercentualePazientiUnaRegistrazioneBMI.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazioneCirconferenzaAddome", (labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Tag != null) ? labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiFumatori", (labelPercentualePazientiFumatori.Tag != null) ? labelPercentualePazientiFumatori.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiPromozioneAutomonitoraggio", (labelPercentualePazientiPromozioneAutomonitoraggio.Tag != null) ? labelPercentualePazientiPromozioneAutomonitoraggio.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiPromozioneAttivitàFisica", (labelPercentualePazientiPromozioneAttivitaFisica.Tag != null) ? labelPercentualePazientiPromozioneAttivitaFisica.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiPromozioneDisassuefazioneFumo", (labelPercentualePazientiPromozioneDisassuefazioneFumo.Tag != null) ? labelPercentualePazientiPromozioneDisassuefazioneFumo.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiCorrettaAssunzioneAlcool", (labelPercentualePazientiCorrettaAssunzioneAlcool.Tag != null) ? labelPercentualePazientiCorrettaAssunzioneAlcool.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0")
					),

					new XElement("RegistrazioniAnno",
						new XElement("NumeroPazientiAlmeno1RegistrazioneEmoglobinaGlicata", (labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Tag != null) ? labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazioneCreatininemia", (labelPercentualePazientiUnaRegistrazioneCreatininemia.Tag != null) ? labelPercentualePazientiUnaRegistrazioneCreatininemia.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazioneCreatinaClearanceCockroft", (labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Tag != null) ? labelPercentualePazientiUnaRegistrazioneCreatinaClearance.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazioneMicroalbuminuria", (labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Tag != null) ? labelPercentualePazientiUnaRegistrazioneMicroalbuminuria.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazioneRetinopatiaDiabetica", (labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Tag != null) ? labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazioneWinsor", (labelPercentualePazientiUnaRegistrazioneWinsor.Tag != null) ? labelPercentualePazientiUnaRegistrazioneWinsor.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazioneNeuropatiaDiabetica", (labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Tag != null) ? labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazioneEcocardiografiaUltimi3Anni", (labelPercentualePazientiUnaRegistrazioneEcocardiografia.Tag != null) ? labelPercentualePazientiUnaRegistrazioneEcocardiografia.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazioneECG", (labelPercentualePazientiUnaRegistrazioneECG.Tag != null) ? labelPercentualePazientiUnaRegistrazioneECG.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazioneEOPiedeDiabetico", (labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Tag != null) ? labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazionePAS", (labelPercentualePazientiPAS.Tag != null) ? labelPercentualePazientiPAS.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazionePAD", (labelPercentualePazientiPAD.Tag != null) ? labelPercentualePazientiPAD.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazioneColesteroloTotale", (labelPercentualePazientiColesteroloTotale.Tag != null) ? labelPercentualePazientiColesteroloTotale.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazioneColesteroloHDL", (labelPercentualePazientiColesteroloHDL.Tag != null) ? labelPercentualePazientiColesteroloHDL.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazioneTrigliceridemia", (labelPercentualePazientiTrigliceridemia.Tag != null) ? labelPercentualePazientiTrigliceridemia.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazioneColesteroloLDL", (labelPercentualePazientiColesteroloLDL.Tag != null) ? labelPercentualePazientiColesteroloLDL.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiAlmeno1RegistrazioneUricemia", (labelPercentualePazientiUricemia.Tag != null) ? labelPercentualePazientiUricemia.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0")
					),

					new XElement("BMI",
						new XElement("NumeroPazientiBMIMin25", (labelPercentualePazientiConBMIMin25.Tag != null) ? labelPercentualePazientiConBMIMin25.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiBMITra25e27", (labelPercentualePazientiConBMIFra25e27.Tag != null) ? labelPercentualePazientiConBMIFra25e27.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiBMITra27e30", (labelPercentualePazientiConBMIFra27e30.Tag != null) ? labelPercentualePazientiConBMIFra27e30.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiBMIMag30", (labelPercentualePazientiConBMIMag30.Tag != null) ? labelPercentualePazientiConBMIMag30.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiMaschiCirconferenzaAddomeMin90", (labelPercentualePazientiConCAMin90.Tag != null) ? labelPercentualePazientiConCAMin90.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiMaschiCirconferenzaAddomeTra90e102", (labelPercentualePazientiConCAMag90Min102.Tag != null) ? labelPercentualePazientiConCAMag90Min102.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiMaschiCirconferenzaAddomeMag102", (labelPercentualePazientiConCAMag102.Tag != null) ? labelPercentualePazientiConCAMag102.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiFemmineCirconferenzaAddomeMin80", (labelPercentualePazientiConCAMin80.Tag != null) ? labelPercentualePazientiConCAMin80.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiFemmineCirconferenzaAddomeTra80e88", (labelPercentualePazientiConCAMag80Min88.Tag != null) ? labelPercentualePazientiConCAMag80Min88.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiFemmineCirconferenzaAddomeMag88", (labelPercentualePazientiConCAMag88.Tag != null) ? labelPercentualePazientiConCAMag88.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0")
					),

					new XElement("FRPrimari",
						new XElement("NumeroPazientiHbA1cMin6.5", (labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Tag != null) ? labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiHbA1cTra6.5e7", (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Tag != null) ? labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiHbA1cTra7e7.5", (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Tag != null) ? labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiHbA1cTra7.5e8", (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Tag != null) ? labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiHbA1cTra8e9", (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Tag != null) ? labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiHbA1cMag9", (labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Tag != null) ? labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiPASMag130PADMin80", (labelPercentualePazientiPAS130PAD80.Tag != null) ? labelPercentualePazientiPAS130PAD80.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiPASMin130", (labelPercentualePazientiPAS130.Tag != null) ? labelPercentualePazientiPAS130.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiPASTra131e140", (labelPercentualePazientiPAS131_140.Tag != null) ? labelPercentualePazientiPAS131_140.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiPASTra141e150", (labelPercentualePazientiPAS141_150.Tag != null) ? labelPercentualePazientiPAS141_150.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiPASTra151e160", (labelPercentualePazientiPAS151_160.Tag != null) ? labelPercentualePazientiPAS151_160.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiPASMag160", (labelPercentualePazientiPAS160.Tag != null) ? labelPercentualePazientiPAS160.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiColesteroloLDLMag160", (labelPercentualePazientiConCLDL160.Tag != null) ? labelPercentualePazientiConCLDL160.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiColesteroloLDLTra130e160", (labelPercentualePazientiConCLDL130_160.Tag != null) ? labelPercentualePazientiConCLDL130_160.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiColesteroloLDLTra100e129", (labelPercentualePazientiConCLDL100_129.Tag != null) ? labelPercentualePazientiConCLDL100_129.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiColesteroloLDLTra70e99", (labelPercentualePazientiConCLDL70_99.Tag != null) ? labelPercentualePazientiConCLDL70_99.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiColesteroloLDLMin70", (labelPercentualePazientiConCLDL70.Tag != null) ? labelPercentualePazientiConCLDL70.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiDiabeteFumatori", (labelPercentualePazientiDiabeteFumatori.Tag != null) ? labelPercentualePazientiDiabeteFumatori.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiDiabeteNonFumatori", (labelPercentualePazientiDiabeteNonFumatori.Tag != null) ? labelPercentualePazientiDiabeteNonFumatori.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0")
					),

					new XElement("FRMultipli",
						new XElement("NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSi", (labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Tag != null) ? labelPercentualePazientiHb1Ac7PAS130LDL100Fumo.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100", (labelPercentualePazientiHb1Ac7PAS130LDL100.Tag != null) ? labelPercentualePazientiHb1Ac7PAS130LDL100.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiHbA1cMag7PASMag130FumoSi", (labelPercentualePazientiHb1Ac7PAS130Fumo.Tag != null) ? labelPercentualePazientiHb1Ac7PAS130Fumo.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiHbA1cMag7ColesteroloLDLMag100FumoSi", (labelPercentualePazientiHb1Ac7LDL100Fumo.Tag != null) ? labelPercentualePazientiHb1Ac7LDL100Fumo.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiHbA1cMag7ColesteroloLDLMag100", (labelPercentualePazientiHb1Ac7LDL100.Tag != null) ? labelPercentualePazientiHb1Ac7LDL100.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiHbA1cMag7PASMag130", (labelPercentualePazientiHb1Ac7PAS130.Tag != null) ? labelPercentualePazientiHb1Ac7PAS130.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiHbA1cMag7FumoSi", (labelPercentualePazientiHb1Ac7Fumo.Tag != null) ? labelPercentualePazientiHb1Ac7Fumo.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0")
					),

					new XElement("DannoOrgano",
						new XElement("NumeroPazientiMicroalbuminuriaMag30", (labelPercentualePazientiMicroalbuminuriaMag30.Tag != null) ? labelPercentualePazientiMicroalbuminuriaMag30.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiMicroalbuminuriaMag30TrattatiACEInibitori", (labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Tag != null) ? labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiMicroalbuminuriaMin30", (labelPercentualePazientiMicroalbuminuriaMin30.Tag != null) ? labelPercentualePazientiMicroalbuminuriaMin30.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiCockroftMag60", (labelPercentualePazientiCockroftMag60.Tag != null) ? labelPercentualePazientiCockroftMag60.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiCockroftMin60", (labelPercentualePazientiCockroftMin60.Tag != null) ? labelPercentualePazientiCockroftMin60.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiPlacchePresenti", (labelPercentualePazientiPlacchePresenti.Tag != null) ? labelPercentualePazientiPlacchePresenti.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiPlaccheAssenti", (labelPercentualePazientiPlaccheAssenti.Tag != null) ? labelPercentualePazientiPlaccheAssenti.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiRetinopatiaAssente", (labelPercentualePazientiRetinopatiaAssente.Tag != null) ? labelPercentualePazientiRetinopatiaAssente.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiRetinopatiaNonProliferativa", (labelPercentualePazientiRetinopatiaNonProliferativa.Tag != null) ? labelPercentualePazientiRetinopatiaNonProliferativa.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiRetinopatiaProliferativa", (labelPercentualePazientiRetinopatiaProliferativa.Tag != null) ? labelPercentualePazientiRetinopatiaProliferativa.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiFERidotta", (labelPercentualePazientiFERidotta.Tag != null) ? labelPercentualePazientiFERidotta.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiFENormale", (labelPercentualePazientiFENormale.Tag != null) ? labelPercentualePazientiFENormale.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiECGFuoriNorma", (labelPercentualePazientiECGFuoriNorma.Tag != null) ? labelPercentualePazientiECGFuoriNorma.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiECGNormale", (labelPercentualePazientiECGNormale.Tag != null) ? labelPercentualePazientiECGNormale.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiNeuropatiaAssente", (labelPercentualePazientiNeuropatiaAssente.Tag != null) ? labelPercentualePazientiNeuropatiaAssente.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiNeuropatiaPresente", (labelPercentualePazientiNeuropatiaPresente.Tag != null) ? labelPercentualePazientiNeuropatiaPresente.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0")
					),

					new XElement("TerapiaInCorso",
						new XElement("NumeroPazientiTrattatiAntidiabeticiOrali", (labelPercentualePazientiTrattatiConAntidiabeticiOrali.Tag != null) ? labelPercentualePazientiTrattatiConAntidiabeticiOrali.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiInsulina", (labelPercentualePazientiTrattatiConInsulina.Tag != null) ? labelPercentualePazientiTrattatiConInsulina.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiAntidiabeticiOraliInsulina", (labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Tag != null) ? labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiCombinazioneInsuline", (labelPercentualePazientiTrattatiConCombinazioneInsuline.Tag != null) ? labelPercentualePazientiTrattatiConCombinazioneInsuline.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiMetformina", (labelPercentualePazientiTrattatiConMetformina.Tag != null) ? labelPercentualePazientiTrattatiConMetformina.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiSulfaniluree", (labelPercentualePazientiTrattatiConSulfaniluree.Tag != null) ? labelPercentualePazientiTrattatiConSulfaniluree.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiGlitazoni", (labelPercentualePazientiTrattatiConGlitazoni.Tag != null) ? labelPercentualePazientiTrattatiConGlitazoni.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiRepaglinide", (labelPercentualePazientiTrattatiConRepaglinide.Tag != null) ? labelPercentualePazientiTrattatiConRepaglinide.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiAcarbose", (labelPercentualePazientiTrattatiConAcarbose.Tag != null) ? labelPercentualePazientiTrattatiConAcarbose.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiMetforminaSulfaniluree", (labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Tag != null) ? labelPercentualePazientiTrattatiConMetforminaESulfaniluree.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiMetforminaGlitazoni", (labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Tag != null) ? labelPercentualePazientiTrattatiConMetforminaEGlitazoni.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiSulfanilureeGlitazoni", (labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Tag != null) ? labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiInsulinaIntermedia", (labelPercentualePazientiTrattatiConInsulinaIntermedia.Tag != null) ? labelPercentualePazientiTrattatiConInsulinaIntermedia.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiInsulinaLenta", (labelPercentualePazientiTrattatiConInsulinaLenta.Tag != null) ? labelPercentualePazientiTrattatiConInsulinaLenta.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiInsulinaRapida", (labelPercentualePazientiTrattatiConInsulinaRapida.Tag != null) ? labelPercentualePazientiTrattatiConInsulinaRapida.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiMetforminaInsulinaIntermediaSera", (labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Tag != null) ? labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiMetforminaInsulina", (labelPercentualePazientiTrattatiConMetforminaEInsulina.Tag != null) ? labelPercentualePazientiTrattatiConMetforminaEInsulina.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiAltriIpoglicemizzanti", (labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Tag != null) ? labelPercentualePazientiTrattatiConAltriipoglicemizzanti.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0"),
						new XElement("NumeroPazientiTrattatiAltreAssociazioniIpoglicemizzanti", (labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Tag != null) ? labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti.Tag.ToString().TrimEnd(charArrayDaEliminare) : "0")
					)
				)
			);

			// The tree above is complete before the dialog opens, so the file holds the control
			// values from the moment of the click, not from when the dialog closes. If the user
			// cancels, the tree is simply discarded and the window is left unchanged.
			Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
			// The filter string has a display part before the pipe and a pattern after it, so only
			// files ending in .xml are listed. Adding another pair in the same
			// description-pipe-pattern form would offer a second choice in the dialog's type list.
			saveFileDialog.Filter = "Risultati Diabete (*.xml)|*.xml";
			// SpecialFolder.Personal resolves to the current user's Documents folder on Windows,
			// so the dialog opens there rather than in the process's working directory.
			saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			// Fills in a suggested name that matches the root element. The user can change it, and
			// the path that comes back in FileName is the one actually written.
			saveFileDialog.FileName = "RisultatiDiabeteAudit.xml";
			// ShowDialog on the WPF SaveFileDialog returns a nullable bool that is true only when
			// the user confirms a path, so Value is false on cancel or close and nothing is saved.
			// The call blocks until the dialog closes, which keeps the save below from running
			// before a file name is known.
			if (saveFileDialog.ShowDialog().Value) {
				// Only the write to disk is guarded. Building the tree happens earlier, outside
				// this block, so any exception thrown there is not turned into the warning below
				// and propagates out of the handler.
				try {
					// XDocument.Save writes the XDeclaration built above, so the file starts with
					// version 1.0, encoding utf-8 and standalone yes. The text is encoded as
					// UTF-8, which also covers the accented character in the
					// NumeroPazientiPromozioneAttivitàFisica element name. An existing file at the
					// chosen path is replaced.
					salvaRisultatiNumericiXDocument.Save(saveFileDialog.FileName);
				} catch (Exception exception) {
					// Any failure during the write, such as a denied or missing path, is reported
					// in a warning box captioned with the window's title and the exception's
					// message. Nothing is rethrown, so the handler returns normally and the Audit
					// window stays open for another attempt.
					MessageBox.Show("Non è possibile salvare il file: " + exception.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
				}
			}
		}
		#endregion
	}
}
