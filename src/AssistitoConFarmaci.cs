/*
 * Builds a patient record from one XElement, reading each expected child element into a private
 * field in a single constructor pass. Numbers are parsed with Italian formatting after dots are
 * turned into commas. A missing or unreadable number becomes Double.NaN, a flag becomes false,
 * text becomes String.Empty and the visit date becomes DateTime.MinValue. Getter properties expose
 * the fields, and most numeric fields also have a *String property that turns the NaN marker back
 * into an empty string for display. The drug list and the two regional forms are built by handing
 * child elements to Farmaco, StartUpSiciliaDiabete and StartUpSiciliaScompenso.
 */
namespace Quick_Diabete_2 {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
using System.Globalization;

    /// <summary>
    /// classe di Assistito che include i farmaci assunti
    /// </summary>
    public class AssistitoConFarmaci {

        /// <summary>
        /// Text fields like this hold the child element's raw Value, or String.Empty when the
        /// element is absent. They stay null only if the constructor throws before reaching them.
        /// </summary>
        private string autore;
        /// <summary>
        /// Names are stored exactly as written in the XML, with no trimming or change of letter
        /// case, unlike sesso.
        /// </summary>
        private String cognome;
        private String nome;
        /// <summary>
        /// Numeric fields like this use Double.NaN to mean missing or unreadable, so a parsed 0
        /// remains a real reading. The *String properties rely on this marker to show blanks.
        /// </summary>
        private double eta;
        /// <summary>
        /// Upper-cased during construction, so it is the only text field whose letters are changed.
        /// </summary>
        private String sesso;
        /// <summary>
        /// Flag fields are true only when the element text is a .NET Boolean, that is "true" or
        /// "false" in any letter case. "1", "si" or an absent element all give false.
        /// </summary>
        private bool fumo;
        private double pas;
        private double pad;
        private double bmi;
        private double colesteroloTotale;
        private double colesteroloHDL;
        private double trigliceridemia;
        private double colesteroloLDL;
        private double circonferenzaAddome;
        /// <summary>
        /// DateTime.MinValue marks a missing or unparsable visit date. It is also the CLR default,
        /// so an interrupted constructor leaves the same marker.
        /// </summary>
        private DateTime dataVisita;
        private String codicePaziente;
        private double emoglobinaGlicata;
        private double microalbuminuria;
        private string placche;
        private string retinopatia;
        private string ecocardiografia;
        private string ecg;
        private string neuropatia;
        private string terapiaInCorso;
        private string diagnosiStadiazione;
        private double winsor;
        private double cockroft;
        private string promozioneAutomonitoraggio;
        private string piedeDiabetico;
        private string disassuefazioneFumo;
        private string attivitaFisica;
        private string assunzioneAlcool;
        /// <summary>
        /// Filled from the LivelloCLDLpre element, which is also read into livelloCLDLpre. After a
        /// full construction both fields hold the same number.
        /// </summary>
        private double colesteroloPre;
        private double targetCLDL;
        private double peso;
        private double altezza;
        private double creatininemia;
        private double uricemia;
        private bool sintomi;
        private bool glicosuria;
        private bool diabete1a;
        private string tipoPrescrizione;
        private string motivazionePrescrittiva;
        private bool ischemia;
        private bool terapiaIpo;
        private string livelloRCV;
        private string ridCLDLTarget;
        private double glicemiaFPG;
        private double glicemiaPST;
        private double glicemiaRandom;
        /// <summary>
        /// Parsed from the same LivelloCLDLpre element as colesteroloPre and exposed through its
        /// own pair of properties.
        /// </summary>
        private double livelloCLDLpre;
        /// <summary>
        /// Raw text of the Report element; nothing here builds or formats it.
        /// </summary>
        private string report;
        private string codiceFiscale;
        /// <summary>
        /// Not read from the XML: the constructor sets it to "Diabete" before reading anything
        /// else.
        /// </summary>
        private string patologia;
        private string consensoInformato;
        private string note;
        private string insorgenzaDiabete;
        private string telefono;
        private string esameUrine;
        private string eoCardiovascolare;
        private string eoNeurologico;
        private double ast;
        private double alt;
        private double ggt;
        private string emocromo;
        /// <summary>
        /// Kept as text, unlike dataVisita, so no date parsing and no MinValue marker apply to it.
        /// </summary>
        private string dataArruolamento;
        private string consigliAlimentari;
        private string complianceTerapia;
        private bool dannoOrgano;
        private bool iperlipidemia;
        private bool ricovero;
        private bool terapiaIper;
        /// <summary>
        /// Free text from the Fumatore element, read separately from the boolean fumo.
        /// </summary>
        private string fumatore;
        private double numeroSigarette;
        private double anni;
        /// <summary>
        /// Read as stored and not computed from numeroSigarette and anni.
        /// </summary>
        private double packYears;
        /// <summary>
        /// Recommended drug names are plain strings, separate from the Farmaco objects held in
        /// farmaci.
        /// </summary>
        private string farmacoConsigliato1;
        private string farmacoConsigliato2;
        private string farmacoConsigliato3;
        private bool arruolatoELL;
        private bool arruolatoSpiga;

        /// <summary>
        /// Public field behind the Farmaci property, so callers can replace or change the list
        /// directly. It holds one Farmaco per Farmaco element under Farmaci, in document order.
        /// </summary>
        public List<Farmaco> farmaci;
        /// <summary>
        /// Public like farmaci. It is built from the StartUpSiciliaDiabete child, which is passed
        /// as null when that child is absent.
        /// </summary>
        public StartUpSiciliaDiabete schedaSiciliaDiabete;
        public StartUpSiciliaScompenso schedaSiciliaScompenso;

        /// <summary>
        /// Costruttore assitito con farmaci
        /// </summary>
        /// <param name="xElement">la query xml da deserializzare</param>
        public AssistitoConFarmaci(XElement xElement) {
            // Every read sits inside one try with an empty catch. Any exception ends construction
            // silently and leaves the remaining fields at CLR defaults: null strings, 0 numbers
            // (not NaN), false flags and a null drug list. For example, a null xElement throws at
            // the Autore line after patologia is set, so patologia is the only field holding a
            // value.
            try {
                // Italian culture expects a comma as the decimal separator. Together with the
                // Replace(".", ",") calls, this lets "7.5" and "7,5" both parse as 7.5.
                // NumberStyles.Float allows a sign, an exponent and surrounding spaces but no
                // group separators, so "1.234,5" becomes "1,234,5", fails and gives NaN.
                CultureInfo ci = new CultureInfo("it-IT");
                // Discard target for Boolean.TryParse. The flag lines use only its success, then
                // parse the same text again with Convert.ToBoolean.
                bool parserBool = false;
                this.patologia = "Diabete";
                // Pattern for text fields: Element returns null for a missing child, so the check
                // selects String.Empty. A present but empty element also gives String.Empty
                // through Value.
                this.autore = xElement.Element("Autore") != null ? xElement.Element("Autore").Value : String.Empty;
                this.nome = xElement.Element("Nome") != null ? xElement.Element("Nome").Value : String.Empty;
                this.cognome = xElement.Element("Cognome") != null ? xElement.Element("Cognome").Value : String.Empty;
                // Pattern for numeric fields: TryParse writes straight into the field through out,
                // and the conditional then keeps that value or replaces it with NaN. A missing
                // element short-circuits the &&, so TryParse is not called. Example:
                // <Eta>64.5</Eta> becomes "64,5" and sets eta to 64.5, while <Eta>n.d.</Eta>
                // becomes "n,d,", fails and sets NaN.
                this.eta = xElement.Element("Eta") != null && Double.TryParse(xElement.Element("Eta").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.eta) ? this.eta : Double.NaN;
                // ToUpper uses the current culture, so "m" and "M" both end up as "M".
                this.sesso = xElement.Element("Sesso") != null ? xElement.Element("Sesso").Value.ToUpper() : String.Empty;
                // Pattern for flags: TryParse only checks the text, and Convert.ToBoolean reads it
                // again once it is known to be valid. So " True " gives true, while "1" or "yes"
                // gives false.
                this.fumo = xElement.Element("Fumo") != null && Boolean.TryParse(xElement.Element("Fumo").Value, out parserBool) ? Convert.ToBoolean(xElement.Element("Fumo").Value) : false;
                this.pas = xElement.Element("PAS") != null && Double.TryParse(xElement.Element("PAS").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.pas) ? this.pas : Double.NaN;
                this.pad = xElement.Element("PAD") != null && Double.TryParse(xElement.Element("PAD").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.pad) ? this.pad : Double.NaN;
                this.bmi = xElement.Element("BMI") != null && Double.TryParse(xElement.Element("BMI").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.bmi) ? this.bmi : Double.NaN;
                this.colesteroloTotale = xElement.Element("ColesteroloTotale") != null && Double.TryParse(xElement.Element("ColesteroloTotale").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.colesteroloTotale) ? this.colesteroloTotale : Double.NaN;
                this.colesteroloHDL = xElement.Element("ColesteroloHDL") != null && Double.TryParse(xElement.Element("ColesteroloHDL").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.colesteroloHDL) ? this.colesteroloHDL : Double.NaN;
                this.trigliceridemia = xElement.Element("Trigliceridemia") != null && Double.TryParse(xElement.Element("Trigliceridemia").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.trigliceridemia) ? this.trigliceridemia : Double.NaN;
                this.colesteroloLDL = xElement.Element("ColesteroloLDL") != null && Double.TryParse(xElement.Element("ColesteroloLDL").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.colesteroloLDL) ? this.colesteroloLDL : Double.NaN;
                this.circonferenzaAddome = xElement.Element("CirconferenzaAddome") != null && Double.TryParse(xElement.Element("CirconferenzaAddome").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.circonferenzaAddome) ? this.circonferenzaAddome : Double.NaN;
                this.dataVisita = xElement.Element("DataVisita") != null && DateTime.TryParse(xElement.Element("DataVisita").Value.Replace("00.00.00.000", ""), out this.dataVisita) ? this.dataVisita : DateTime.MinValue;
                this.codicePaziente = xElement.Element("CodicePaziente") != null ? xElement.Element("CodicePaziente").Value : String.Empty;
                this.emoglobinaGlicata = xElement.Element("EmoglobinaGlicataHbA1c") != null && Double.TryParse(xElement.Element("EmoglobinaGlicataHbA1c").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.emoglobinaGlicata) ? this.emoglobinaGlicata : Double.NaN;
                this.microalbuminuria = xElement.Element("Microalbuminuria") != null && Double.TryParse(xElement.Element("Microalbuminuria").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.microalbuminuria) ? this.microalbuminuria : Double.NaN;
                // XML names are matched case-sensitively and often differ from the field names.
                // Here the PlaccheEcodoppler element fills placche.
                this.placche = xElement.Element("PlaccheEcodoppler") != null ? xElement.Element("PlaccheEcodoppler").Value : String.Empty;
                this.retinopatia = xElement.Element("RetinopatiaDiabetica") != null ? xElement.Element("RetinopatiaDiabetica").Value : String.Empty;
                this.ecocardiografia = xElement.Element("Ecocardiografia") != null ? xElement.Element("Ecocardiografia").Value : String.Empty;
                this.ecg = xElement.Element("ECG") != null ? xElement.Element("ECG").Value : String.Empty;
                this.neuropatia = xElement.Element("NeuropatiaDiabetica") != null ? xElement.Element("NeuropatiaDiabetica").Value : String.Empty;
                this.terapiaInCorso = xElement.Element("TerapiaInCorso") != null ? xElement.Element("TerapiaInCorso").Value : String.Empty;
                this.diagnosiStadiazione = xElement.Element("DiagnosiStadiazione") != null ? xElement.Element("DiagnosiStadiazione").Value : String.Empty;
                this.winsor = xElement.Element("Winsor") != null && Double.TryParse(xElement.Element("Winsor").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.winsor) ? this.winsor : Double.NaN;
                // Stored as read from the XML. No clearance is calculated here from creatininemia,
                // eta or peso.
                this.cockroft = xElement.Element("CreatininaClearanceCockroft") != null && Double.TryParse(xElement.Element("CreatininaClearanceCockroft").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.cockroft) ? this.cockroft : Double.NaN;
                this.promozioneAutomonitoraggio = xElement.Element("AutomonitoraggioDiabete") != null ? xElement.Element("AutomonitoraggioDiabete").Value : String.Empty;
                this.disassuefazioneFumo = xElement.Element("DisassuefazioneFumo") != null ? xElement.Element("DisassuefazioneFumo").Value : String.Empty;
                this.attivitaFisica = xElement.Element("PromozioneAttivitaFisica") != null ? xElement.Element("PromozioneAttivitaFisica").Value : String.Empty;
                this.assunzioneAlcool = xElement.Element("CorrettaAssunzioneAlcool") != null ? xElement.Element("CorrettaAssunzioneAlcool").Value : String.Empty;
                // Reads LivelloCLDLpre; the same element is read again further down into
                // livelloCLDLpre.
                this.colesteroloPre = xElement.Element("LivelloCLDLpre") != null && Double.TryParse(xElement.Element("LivelloCLDLpre").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.colesteroloPre) ? this.colesteroloPre : Double.NaN;
                this.targetCLDL = xElement.Element("TargetCLDL") != null && Double.TryParse(xElement.Element("TargetCLDL").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.targetCLDL) ? this.targetCLDL : Double.NaN;
                this.peso = xElement.Element("Peso") != null && Double.TryParse(xElement.Element("Peso").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.peso) ? this.peso : Double.NaN;
                this.altezza = xElement.Element("Altezza") != null && Double.TryParse(xElement.Element("Altezza").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.altezza) ? this.altezza : Double.NaN;
                this.creatininemia = xElement.Element("Creatininemia") != null && Double.TryParse(xElement.Element("Creatininemia").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.creatininemia) ? this.creatininemia : Double.NaN;
                this.uricemia = xElement.Element("Uricemia") != null && Double.TryParse(xElement.Element("Uricemia").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.uricemia) ? this.uricemia : Double.NaN;
                this.piedeDiabetico = xElement.Element("PiedeDiabetico") != null ? xElement.Element("PiedeDiabetico").Value : String.Empty;
                this.sintomi = xElement.Element("Sintomi") != null && Boolean.TryParse(xElement.Element("Sintomi").Value, out parserBool) ? Convert.ToBoolean(xElement.Element("Sintomi").Value) : false;
                this.glicosuria = xElement.Element("Glicosuria") != null && Boolean.TryParse(xElement.Element("Glicosuria").Value, out parserBool) ? Convert.ToBoolean(xElement.Element("Glicosuria").Value) : false;
                this.diabete1a = xElement.Element("Diabete1aDiagnosi") != null && Boolean.TryParse(xElement.Element("Diabete1aDiagnosi").Value, out parserBool) ? Convert.ToBoolean(xElement.Element("Diabete1aDiagnosi").Value) : false;
                // The element name must match exactly, lowercase p included. A child spelled
                // TipoPrescrizione would not be found and the field would be String.Empty.
                this.tipoPrescrizione = xElement.Element("Tipoprescrizione") != null ? xElement.Element("Tipoprescrizione").Value : String.Empty;
                this.motivazionePrescrittiva = xElement.Element("MotivazionePrescrittiva") != null ? xElement.Element("MotivazionePrescrittiva").Value : String.Empty;
                this.ischemia = xElement.Element("MCVIschemia") != null && Boolean.TryParse(xElement.Element("MCVIschemia").Value, out parserBool) ? Convert.ToBoolean(xElement.Element("MCVIschemia").Value) : false;
                this.terapiaIpo = xElement.Element("TerapiaIpocolesterolemizzante") != null && Boolean.TryParse(xElement.Element("TerapiaIpocolesterolemizzante").Value, out parserBool) ? Convert.ToBoolean(xElement.Element("TerapiaIpocolesterolemizzante").Value) : false;
                this.livelloRCV = xElement.Element("LivelloRCV") != null ? xElement.Element("LivelloRCV").Value : string.Empty;
                this.ridCLDLTarget = xElement.Element("RidCLDLRaggTarget") != null ? xElement.Element("RidCLDLRaggTarget").Value : string.Empty;
                this.glicemiaFPG = xElement.Element("GlicemiaFPG") != null && Double.TryParse(xElement.Element("GlicemiaFPG").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.glicemiaFPG) ? this.glicemiaFPG : Double.NaN;
                // Element name Glicemiapstcarico is matched exactly as written, in lowercase after
                // the first letter.
                this.glicemiaPST = xElement.Element("Glicemiapstcarico") != null && Double.TryParse(xElement.Element("Glicemiapstcarico").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.glicemiaPST) ? this.glicemiaPST : Double.NaN;
                this.glicemiaRandom = xElement.Element("GlicemiaRandom") != null && Double.TryParse(xElement.Element("GlicemiaRandom").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.glicemiaRandom) ? this.glicemiaRandom : Double.NaN;
                // Second read of LivelloCLDLpre, with the same parsing as colesteroloPre above, so
                // both fields get identical results.
                this.livelloCLDLpre = xElement.Element("LivelloCLDLpre") != null && Double.TryParse(xElement.Element("LivelloCLDLpre").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.livelloCLDLpre) ? this.livelloCLDLpre : Double.NaN;
                this.report = xElement.Element("Report") != null ? xElement.Element("Report").Value : string.Empty;
                this.codiceFiscale = xElement.Element("CodiceFiscale") != null ? xElement.Element("CodiceFiscale").Value : String.Empty;
                this.consensoInformato = xElement.Element("ConsensoGestioneIntegrata") != null ? xElement.Element("ConsensoGestioneIntegrata").Value : String.Empty;
                this.note = xElement.Element("Note") != null ? xElement.Element("Note").Value : String.Empty;
                this.insorgenzaDiabete = xElement.Element("InsorgenzaDiabete") != null ? xElement.Element("InsorgenzaDiabete").Value : string.Empty;
                this.telefono = xElement.Element("Telefono") != null ? xElement.Element("Telefono").Value : string.Empty;
                this.esameUrine = xElement.Element("EsameUrine") != null ? xElement.Element("EsameUrine").Value : string.Empty;
                this.eoCardiovascolare = xElement.Element("EOCardiovascolare") != null ? xElement.Element("EOCardiovascolare").Value : string.Empty;
                this.eoNeurologico = xElement.Element("EONeurologico") != null ? xElement.Element("EONeurologico").Value : string.Empty;
                this.ast = xElement.Element("AST") != null && Double.TryParse(xElement.Element("AST").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.ast) ? this.ast : Double.NaN;
                this.alt = xElement.Element("ALT") != null && Double.TryParse(xElement.Element("ALT").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.alt) ? this.alt : Double.NaN;
                this.ggt = xElement.Element("GGT") != null && Double.TryParse(xElement.Element("GGT").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.ggt) ? this.ggt : Double.NaN;
                this.emocromo = xElement.Element("Emocromo") != null ? xElement.Element("Emocromo").Value : string.Empty;
                this.dataArruolamento = xElement.Element("DataArruolamento") != null ? xElement.Element("DataArruolamento").Value : string.Empty;
                this.consigliAlimentari = xElement.Element("ConsigliAlimentari") != null ? xElement.Element("ConsigliAlimentari").Value : string.Empty;
                this.complianceTerapia = xElement.Element("ComplianceTerapia") != null ? xElement.Element("ComplianceTerapia").Value : string.Empty;
                this.dannoOrgano = xElement.Element("DannoOrgano") != null && Boolean.TryParse(xElement.Element("DannoOrgano").Value, out parserBool) ? Convert.ToBoolean(xElement.Element("DannoOrgano").Value) : false;
                this.iperlipidemia = xElement.Element("IperlipidemiaIRC") != null && Boolean.TryParse(xElement.Element("IperlipidemiaIRC").Value, out parserBool) ? Convert.ToBoolean(xElement.Element("IperlipidemiaIRC").Value) : false;
                this.ricovero = xElement.Element("RicoveroOspedaliero") != null && Boolean.TryParse(xElement.Element("RicoveroOspedaliero").Value, out parserBool) ? Convert.ToBoolean(xElement.Element("RicoveroOspedaliero").Value) : false;
                this.terapiaIper = xElement.Element("TerapiaAntipertensiva") != null && Boolean.TryParse(xElement.Element("TerapiaAntipertensiva").Value, out parserBool) ? Convert.ToBoolean(xElement.Element("TerapiaAntipertensiva").Value) : false;
                this.fumatore = xElement.Element("Fumatore") != null ? xElement.Element("Fumatore").Value : string.Empty;
                this.numeroSigarette = xElement.Element("NumeroSigaretteDie") != null && Double.TryParse(xElement.Element("NumeroSigaretteDie").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.numeroSigarette) ? this.numeroSigarette : Double.NaN;
                this.anni = xElement.Element("Anni") != null && Double.TryParse(xElement.Element("Anni").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.anni) ? this.anni : Double.NaN;
                // PackYears is taken as written and not derived from NumeroSigaretteDie and Anni,
                // so the three can disagree.
                this.packYears = xElement.Element("PackYears") != null && Double.TryParse(xElement.Element("PackYears").Value.Replace(".", ","), NumberStyles.Float, ci.NumberFormat, out this.packYears) ? this.packYears : Double.NaN;
                this.farmacoConsigliato1 = xElement.Element("FarmacoConsigliato1") != null ? xElement.Element("FarmacoConsigliato1").Value : string.Empty;
                this.farmacoConsigliato2 = xElement.Element("FarmacoConsigliato2") != null ? xElement.Element("FarmacoConsigliato2").Value : string.Empty;
                this.farmacoConsigliato3 = xElement.Element("FarmacoConsigliato3") != null ? xElement.Element("FarmacoConsigliato3").Value : string.Empty;
                this.arruolatoELL = xElement.Element("ArruolatoELL") != null && Boolean.TryParse(xElement.Element("ArruolatoELL").Value, out parserBool) ? Convert.ToBoolean(xElement.Element("ArruolatoELL").Value) : false;
                this.arruolatoSpiga = xElement.Element("ArruolatoSpiga") != null && Boolean.TryParse(xElement.Element("ArruolatoSpiga").Value, out parserBool) ? Convert.ToBoolean(xElement.Element("ArruolatoSpiga").Value) : false;
                // A card without a Farmaci element, like an empty one, gives an empty list, and
                // the regional forms below are still read.
                this.farmaci = (from farmaco in xElement.Elements("Farmaci").Elements("Farmaco")
                                select new Farmaco(farmaco)).ToList();
                // Element returns null when the StartUpSiciliaDiabete child is absent, and that
                // null is passed on unchanged. An exception from this constructor is swallowed by
                // the catch, leaving both regional form fields null.
                this.schedaSiciliaDiabete = new StartUpSiciliaDiabete(xElement.Element("StartUpSiciliaDiabete"));
                // Built last, so an exception here leaves every other field filled and only this
                // one null.
                this.schedaSiciliaScompenso = new StartUpSiciliaScompenso(xElement.Element("StartUpSiciliaScompenso"));
            } catch {
            }
        }

        public string Autore {
            get {
                return autore;
            }
        }

        public string Cognome {
            get {
                return cognome;
            }
        }

        public string Nome {
            get {
                return nome;
            }
        }

        /// <summary>
        /// Raw age, or NaN when missing or unreadable. Test it with double.IsNaN, because Età ==
        /// Double.NaN is false even for NaN.
        /// </summary>
        public double Età {
            get {
                return eta;
            }
        }

        /// <summary>
        /// Pattern shared by the *String properties: NaN becomes an empty string, and any other
        /// value goes through Convert.ToString with the current thread culture. So 64.5 shows as
        /// "64,5" under Italian settings and as "64.5" under English ones.
        /// </summary>
        public string EtaString {
            get {
                // Double.CompareTo treats NaN as equal to NaN and returns 0, which is what lets
                // this check find the missing-value marker.
                if (eta.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    // A field left at 0 by an interrupted constructor reaches this branch and
                    // shows as "0", not as a blank.
                    return Convert.ToString(eta);
                }
            }
        }

        /// <summary>
        /// Upper-cased during construction; String.Empty when the Sesso element was absent.
        /// </summary>
        public string Sesso {
            get {
                return sesso;
            }
        }

        /// <summary>
        /// False both for an explicit false and for a missing or non-boolean Fumo element, so
        /// callers cannot tell those cases apart.
        /// </summary>
        public bool Fumo {
            get {
                return fumo;
            }
        }

        /// <summary>
        /// Value of the PAS element. Its display counterpart is PASistolicaPrimaMisurazioneString,
        /// not a property named PASString.
        /// </summary>
        public double PAS {
            get {
                return pas;
            }
        }

        public string PASistolicaPrimaMisurazioneString {
            get {
                if (pas.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(pas);
                }
            }
        }

        /// <summary>
        /// Backed by pad, which is read from the PAD element and is NaN when missing.
        /// </summary>
        public double PADiastolicaPrimaMisurazione {
            get {
                return pad;
            }
        }

        public string PADiastolicaPrimaMisurazioneString {
            get {
                if (pad.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(pad);
                }
            }
        }

        /// <summary>
        /// Taken as given from the BMI element; it is not computed from Peso and Altezza.
        /// </summary>
        public double BMI {
            get {
                return bmi;
            }
        }

        public string BMIString {
            get {
                if (bmi.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(bmi);
                }
            }
        }

        public double ColesteroloTotale {
            get {
                return colesteroloTotale;
            }
        }

        public string ColesteroloTotaleString {
            get {
                if (colesteroloTotale.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(colesteroloTotale);
                }
            }
        }

        public double ColesteroloHDL {
            get {
                return colesteroloHDL;
            }
        }

        public string ColesteroloHDLString {
            get {
                if (colesteroloHDL.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(colesteroloHDL);
                }
            }
        }

        public double Trigliceridemia {
            get {
                return trigliceridemia;
            }
        }

        public string TrigliceridemiaString {
            get {
                if (trigliceridemia.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(trigliceridemia);
                }
            }
        }

        public double ColesteroloLDL {
            get {
                return colesteroloLDL;
            }
        }

        public string ColesteroloLDLString {
            get {
                if (colesteroloLDL.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(colesteroloLDL);
                }
            }
        }

        public double CirconferenzaAddome {
            get {
                return Convert.ToDouble(circonferenzaAddome);
            }
        }

        public string CirconferenzaAddomeString {
            get {
                if (circonferenzaAddome.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(circonferenzaAddome);
                }
            }
        }

        /// <summary>
        /// DateTime.MinValue when the date was missing or unreadable, or when construction stopped
        /// before this field was set.
        /// </summary>
        public DateTime DataVisita {
            get {
                return dataVisita;
            }
        }

        public string DataVisitaString {
            get {
                // CompareTo returns 0 only for exactly MinValue, so any real date is shown, even
                // one at midnight.
                if (dataVisita.CompareTo(DateTime.MinValue) == 0) {
                    return String.Empty;
                } else {
                    // ToShortDateString uses the current culture's short date pattern and drops
                    // the time part.
                    return dataVisita.ToShortDateString();
                }
            }
        }

        public string CodicePaziente {
            get {
                return codicePaziente;
            }
        }

        /// <summary>
        /// Property name differs from both its field, emoglobinaGlicata, and its display partner,
        /// EmoglobinaGlicataString. All three refer to the EmoglobinaGlicataHbA1c element.
        /// </summary>
        public double HbA1c {
            get {
                return emoglobinaGlicata;
            }
        }

        public string EmoglobinaGlicataString {
            get {
                if (emoglobinaGlicata.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(emoglobinaGlicata);
                }
            }
        }

        public double Microalbuminuria {
            get {
                return microalbuminuria;
            }
        }

        public string MicroalbuminuriaString {
            get {
                if (microalbuminuria.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(microalbuminuria);
                }
            }
        }

        public string Placche {
            get {
                return placche;
            }
        }

        public string Retinopatia {
            get {
                return retinopatia;
            }
        }

        public string Ecocardiografia {
            get {
                return ecocardiografia;
            }
        }

        public string ECG {
            get {
                return ecg;
            }
        }

        public string Neuropatia {
            get {
                return neuropatia;
            }
        }

        public string TerapiaInCorso {
            get {
                return terapiaInCorso;
            }
        }

        public string DiagnosiStadiazione {
            get {
                return diagnosiStadiazione;
            }
        }

        public double Winsor {
            get {
                return winsor;
            }
        }

        public string WinsorString {
            get {
                if (winsor.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(winsor);
                }
            }
        }

        /// <summary>
        /// Value of the CreatininaClearanceCockroft element as stored; nothing here recalculates it
        /// from Creatininemia, Età or Peso.
        /// </summary>
        public double Cockroft {
            get {
                return cockroft;
            }
        }

        public string CockroftString {
            get {
                if (cockroft.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(cockroft);
                }
            }
        }

        public double Peso {
            get {
                return peso;
            }
        }

        public string PesoString {
            get {
                if (peso.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(peso);
                }
            }
        }

        public double Altezza {
            get {
                return altezza;
            }
        }

        public string AltezzaString {
            get {
                if (altezza.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(altezza);
                }
            }
        }

        public double Uricemia {
            get {
                return uricemia;
            }
        }

        public string UricemiaString {
            get {
                if (uricemia.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(uricemia);
                }
            }
        }

        public double Creatininemia {
            get {
                return creatininemia;
            }
        }

        public string CreatininemiaString {
            get {
                if (creatininemia.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(creatininemia);
                }
            }
        }

        public string PromozioneAutomonitoraggio {
            get {
                return promozioneAutomonitoraggio;
            }
        }

        public string DisassuefazioneFumo {
            get {
                return disassuefazioneFumo;
            }
        }

        public string AssunzioneAlcool {
            get {
                return assunzioneAlcool;
            }
        }

        public string AttivitaFisica {
            get {
                return attivitaFisica;
            }
        }

        public string PiedeDiabetico {
            get {
                return piedeDiabetico;
            }
        }

        /// <summary>
        /// Same number as LivelloCLDLpre, because both fields come from one element.
        /// </summary>
        public double ColesteroloPre {
            get {
                return colesteroloPre;
            }
        }

        public string ColesteroloPreString {
            get {
                if (colesteroloPre.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(colesteroloPre);
                }
            }
        }

        /// <summary>
        /// Read from the TargetCLDL element as stored; it is not derived from LivelloRCV or
        /// RidCLDLTarget here.
        /// </summary>
        public double TargetCLDL {
            get {
                return targetCLDL;
            }
        }

        public string TargetCLDLString {
            get {
                if (targetCLDL.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(targetCLDL);
                }
            }
        }

        public bool Sintomi {
            get {
                return sintomi;
            }
        }

        public bool Glicosuria {
            get {
                return glicosuria;
            }
        }

        public bool Diabete1a {
            get {
                return diabete1a;
            }
        }

        public string TipoPrescrizione {
            get {
                return tipoPrescrizione;
            }
        }

        public string MotivazionePrescrittiva {
            get {
                return motivazionePrescrittiva;
            }
        }

        public bool Ischemia {
            get {
                return ischemia;
            }
        }

        public bool TerapiaIpo {
            get {
                return terapiaIpo;
            }
        }

        /// <summary>
        /// Kept as raw text; no number or level is parsed from it.
        /// </summary>
        public string LivelloRCV {
            get {
                return livelloRCV;
            }
        }

        public string RidCLDLTarget {
            get {
                return ridCLDLTarget;
            }
        }

        public double GlicemiaFPG {
            get {
                return glicemiaFPG;
            }
        }

        public string GlicemiaFPGString {
            get {
                if (glicemiaFPG.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(glicemiaFPG);
                }
            }
        }

        public double GlicemiaPST {
            get {
                return glicemiaPST;
            }
        }

        public string GlicemiaPSTString {
            get {
                if (glicemiaPST.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(glicemiaPST);
                }
            }
        }

        public double GlicemiaRandom {
            get {
                return glicemiaRandom;
            }
        }

        public string GlicemiaRandomString {
            get {
                if (glicemiaRandom.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(glicemiaRandom);
                }
            }
        }

        /// <summary>
        /// Same value as ColesteroloPre after a full construction; both read the LivelloCLDLpre
        /// element.
        /// </summary>
        public double LivelloCLDLpre {
            get {
                return livelloCLDLpre;
            }
        }

        public string LivelloCLDLpreString {
            get {
                if (livelloCLDLpre.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(livelloCLDLpre);
                }
            }
        }

        public string Report {
            get {
                return report;
            }
        }

        public string CodiceFiscale {
            get {
                return codiceFiscale;
            }
        }

        /// <summary>
        /// Set to "Diabete" by the constructor; no XML element changes it.
        /// </summary>
        public string Patologia {
            get {
                return patologia;
            }
        }

        public string ConsensoInformato {
            get {
                return consensoInformato;
            }
        }

        public string Note {
            get {
                return note;
            }
        }

        public string InsorgenzaDiabete {
            get {
                return insorgenzaDiabete;
            }
        }

        public string Telefono {
            get {
                return telefono;
            }
        }

        public string EsameUrine {
            get {
                return esameUrine;
            }
        }

        public string EOCardiovascolare {
            get {
                return eoCardiovascolare;
            }
        }

        public string EONeurologico {
            get {
                return eoNeurologico;
            }
        }

        public double AST {
            get {
                return ast;
            }
        }

        public string ASTString {
            get {
                if (ast.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(ast);
                }
            }
        }

        public double ALT {
            get {
                return alt;
            }
        }

        public string ALTString {
            get {
                if (alt.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(alt);
                }
            }
        }

        public double GGT {
            get {
                return ggt;
            }
        }

        public string GGTString {
            get {
                if (ggt.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(ggt);
                }
            }
        }

        public string Emocromo {
            get {
                return emocromo;
            }
        }

        /// <summary>
        /// Raw text, not a DateTime, so callers have to parse it themselves if they need a date.
        /// </summary>
        public string DataArruolamento {
            get {
                return dataArruolamento;
            }
        }

        public string ConsigliAlimentari {
            get {
                return consigliAlimentari;
            }
        }

        public string ComplianceTerapia {
            get {
                return complianceTerapia;
            }
        }

        public bool DannoOrgano {
            get {
                return dannoOrgano;
            }
        }

        /// <summary>
        /// Backed by the iperlipidemia field, which is read from the IperlipidemiaIRC element.
        /// </summary>
        public bool IperlipidemiaIRC {
            get {
                return iperlipidemia;
            }
        }

        public bool RicoveroOspedaliero {
            get {
                return ricovero;
            }
        }

        /// <summary>
        /// Backed by terapiaIper, which is read from the TerapiaAntipertensiva element.
        /// </summary>
        public bool TerapiaAntipertensiva {
            get {
                return terapiaIper;
            }
        }

        /// <summary>
        /// Free text, read from a different element than the boolean Fumo, so the two can disagree.
        /// </summary>
        public string Fumatore {
            get {
                return fumatore;
            }
        }

        public double NumeroSigaretteDie {
            get {
                return numeroSigarette;
            }
        }

        /// <summary>
        /// Same NaN-to-empty rule as the other *String properties; a whole number such as 10 is
        /// shown as "10".
        /// </summary>
        public string NumeroSigaretteDieString {
            get {
                if (numeroSigarette.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(numeroSigarette);
                }
            }
        }

        public double Anni {
            get {
                return anni;
            }
        }

        public string AnniString {
            get {
                if (anni.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(anni);
                }
            }
        }

        /// <summary>
        /// Stored value; it is not recomputed from NumeroSigaretteDie and Anni.
        /// </summary>
        public double PackYears {
            get {
                return packYears;
            }
        }

        public string PackYearsString {
            get {
                if (packYears.CompareTo(Double.NaN) == 0) {
                    return String.Empty;
                } else {
                    return Convert.ToString(packYears);
                }
            }
        }

        /// <summary>
        /// Plain text from the FarmacoConsigliato1 element, not linked to any entry in Farmaci.
        /// </summary>
        public string FarmacoConsigliato1 {
            get {
                return farmacoConsigliato1;
            }
        }

        public string FarmacoConsigliato2 {
            get {
                return farmacoConsigliato2;
            }
        }

        public string FarmacoConsigliato3 {
            get {
                return farmacoConsigliato3;
            }
        }

        public bool ArruolatoELL {
            get {
                return arruolatoELL;
            }
        }

        public bool ArruolatoSpiga {
            get {
                return arruolatoSpiga;
            }
        }

        /// <summary>
        /// Returns the same list object as the public farmaci field, so a change made through
        /// either one is seen through both. It is null if construction stopped before the list was
        /// built.
        /// </summary>
        public List<Farmaco> Farmaci {
            get {
                return farmaci;
            }
        }

        /// <summary>
        /// Same object as the public schedaSiciliaDiabete field. It is null if construction stopped
        /// before it was built.
        /// </summary>
        public StartUpSiciliaDiabete SchedaSiciliaDiabete {
            get {
                return schedaSiciliaDiabete;
            }
        }

        /// <summary>
        /// Same object as the public schedaSiciliaScompenso field. It is null if construction
        /// failed at or before this step.
        /// </summary>
        public StartUpSiciliaScompenso SchedaSiciliaScompenso {
            get {
                return schedaSiciliaScompenso;
            }
        }
    }
}
