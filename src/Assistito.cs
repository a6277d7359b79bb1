/*
 * Builds a read-only record of one diabetes patient from an XML element, turning each named child
 * element into a typed field with a fixed fallback when the element is missing or unreadable. The
 * constructor does all the work in one pass: text is copied as is, numbers are parsed with Italian
 * number rules, flags are parsed as true/false words, and the visit date is parsed after one time
 * suffix is removed. Get-only properties then expose the stored values, and the paired "String"
 * properties turn numbers and the date into display text, giving an empty string for a missing
 * value. Two optional nested sheets, when their elements are present, are built by their own
 * constructors from the matching child element.
 */
using System;
using System.Xml.Linq;
using System.Globalization;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Each instance is filled once by its constructor. Every property below is get-only, so after
    /// construction only the two public sheet fields can change.
    /// </summary>
    public class Assistito
    {
        #region DatiID

        /// <summary>
        /// All fields in this region get their value in the constructor. When the element is absent
        /// or its text can't be read, text fields fall back to string.Empty, numbers to double.NaN,
        /// flags to false and the visit date to DateTime.MinValue.
        /// </summary>
        private string autore;
        private string cognome;
        private string nome;
        /// <summary>
        /// Kept as a double, so a fractional age such as 72.5 is kept as given; NaN marks a missing
        /// age.
        /// </summary>
        private double eta;
        private string sesso;
        /// <summary>
        /// Filled from the "Fumo" element as a flag, separate from the free-text "Fumatore" element
        /// stored in fumatore.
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
        /// DateTime.MinValue here means the date was missing or couldn't be parsed;
        /// DataVisitaString relies on that value to return an empty string.
        /// </summary>
        private System.DateTime dataVisita;
        private string codicePaziente;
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
        /// Read from the same "LivelloCLDLpre" element as livelloCLDLpre, so the two fields always
        /// hold the same number.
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
        /// <summary>
        /// Read from the element "Tipoprescrizione" with a lower-case "p"; XML element names match
        /// case-sensitively, so "TipoPrescrizione" in the input would be ignored.
        /// </summary>
        private string tipoPrescrizione;
        private string motivazionePrescrittiva;
        private bool ischemia;
        private bool terapiaIpo;
        private string livelloRCV;
        private string ridCLDLTarget;
        private double glicemiaFPG;
        private double glicemiaPST;
        private double glicemiaRandom;
        private double livelloCLDLpre;
        private string report;
        private string codiceFiscale;
        /// <summary>
        /// The only field not read from the XML; the constructor sets it to the same fixed text for
        /// every record.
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
        /// Kept as raw text, with no date parsing, unlike dataVisita.
        /// </summary>
        private string dataArruolamento;
        private string consigliAlimentari;
        private string complianceTerapia;
        private bool dannoOrgano;
        private bool iperlipidemia;
        private bool ricovero;
        private bool terapiaIper;
        private string fumatore;
        /// <summary>
        /// numeroSigarette, anni and packYears are each read from their own element; packYears is
        /// not worked out from the other two anywhere in this class.
        /// </summary>
        private double numeroSigarette;
        private double anni;
        private double packYears;
        private string farmacoConsigliato1;
        private string farmacoConsigliato2;
        private string farmacoConsigliato3;
        private bool arruolatoELL;
        private bool arruolatoSpiga;
        #endregion
     
        #region SCHEDE
        /// <summary>
        /// Public fields that stay null when the matching element is absent, so callers must check
        /// for null before use.
        /// </summary>
        public StartUpSiciliaDiabete schedaSiciliaDiabete;
        public StartUpSiciliaScompenso schedaSiciliaScompenso;
        #endregion

        /// <summary>
        /// Reads every value from the children of the given element; only direct children are
        /// searched, because XElement.Element looks one level down.
        /// </summary>
        public Assistito(XElement xElement)
        {
            // Any exception stops the rest of the parsing and is passed on to the caller, so no
            // partly filled record is returned.
            try
            {
                //per convertire lo stringa con il il valore con virgola in un number
                System.Globalization.CultureInfo cinfo = new System.Globalization.CultureInfo("it-IT");
                // Only serves as the out target of Boolean.TryParse; its value is never read,
                // since each flag is parsed again with Convert.ToBoolean.
                Boolean valore = false;

                // Not taken from the input: every record built by this constructor gets the same
                // text.
                patologia = "Diabete";

                #region parametriID
                // Text pattern used for every string field: a missing element gives string.Empty,
                // and a present but empty element also gives an empty string. Value joins the text
                // of all descendants, so nested markup inside the element would be flattened into
                // one string.
                autore = xElement.Element("Autore") != null ? xElement.Element("Autore").Value : string.Empty;
                nome = xElement.Element("Nome") != null ? xElement.Element("Nome").Value : string.Empty;
                cognome = xElement.Element("Cognome") != null ? xElement.Element("Cognome").Value : string.Empty;
                // Number pattern used for every double field. Dots become commas before parsing
                // with the Italian format, so "72.5" becomes "72,5" and parses as 72.5, and "72,5"
                // parses unchanged. Text with both separators, such as "1.234,5", becomes
                // "1,234,5", which NumberStyles.Float rejects because it allows no group
                // separators, so the field ends up NaN. TryParse writes into the field through
                // out, but the conditional then overwrites it with NaN on failure.
                eta = xElement.Element("Eta") != null && double.TryParse(xElement.Element("Eta").Value.Replace(".",","), NumberStyles.Float, cinfo.NumberFormat, out eta) ? eta : double.NaN;
                // ToUpper follows the current culture, so "m" becomes "M"; the text is not
                // otherwise checked.
                sesso = xElement.Element("Sesso") != null ? xElement.Element("Sesso").Value.ToUpper() : string.Empty;
                // Flag pattern used for every bool field. Boolean.TryParse accepts "true" or
                // "false" in any letter case with surrounding spaces, so "True" gives true. "1",
                // "si" or an empty element give false, the same result as a missing element.
                // Convert.ToBoolean runs only after TryParse has succeeded on the same text, so it
                // doesn't throw here.
                fumo = xElement.Element("Fumo") != null && Boolean.TryParse(xElement.Element("Fumo").Value,out valore) ? System.Convert.ToBoolean(xElement.Element("Fumo").Value) : false;
                // The PAS and PAD elements use the same number pattern; either one alone can be
                // NaN without affecting the other.
                pas = xElement.Element("PAS") != null && double.TryParse(xElement.Element("PAS").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out pas) ? pas : double.NaN;
                pad = xElement.Element("PAD") != null && double.TryParse(xElement.Element("PAD").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out pad) ? pad : double.NaN;
                // BMI is taken as given from the input and is not computed from Peso and Altezza
                // in this class.
                bmi = xElement.Element("BMI") != null && double.TryParse(xElement.Element("BMI").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out bmi) ? bmi : double.NaN;
                colesteroloTotale = xElement.Element("ColesteroloTotale") != null && double.TryParse(xElement.Element("ColesteroloTotale").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out colesteroloTotale) ? colesteroloTotale : double.NaN;
                colesteroloHDL = xElement.Element("ColesteroloHDL") != null && double.TryParse(xElement.Element("ColesteroloHDL").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out colesteroloHDL) ? colesteroloHDL : double.NaN;
                trigliceridemia = xElement.Element("Trigliceridemia") != null && double.TryParse(xElement.Element("Trigliceridemia").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out trigliceridemia) ? trigliceridemia : double.NaN;
                colesteroloLDL = xElement.Element("ColesteroloLDL") != null && double.TryParse(xElement.Element("ColesteroloLDL").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out colesteroloLDL) ? colesteroloLDL : double.NaN;
                circonferenzaAddome = xElement.Element("CirconferenzaAddome") != null && double.TryParse(xElement.Element("CirconferenzaAddome").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out circonferenzaAddome) ? circonferenzaAddome : double.NaN;
                dataVisita = xElement.Element("DataVisita") != null && System.DateTime.TryParse(xElement.Element("DataVisita").Value.Replace("00.00.00.000",""), out dataVisita) ? dataVisita : System.DateTime.MinValue;
                codicePaziente = xElement.Element("CodicePaziente") != null ? xElement.Element("CodicePaziente").Value : string.Empty;
                // The element is "EmoglobinaGlicataHbA1c", while the value is exposed through the
                // properties HbA1c and EmoglobinaGlicataString.
                emoglobinaGlicata = xElement.Element("EmoglobinaGlicataHbA1c") != null && double.TryParse(xElement.Element("EmoglobinaGlicataHbA1c").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out emoglobinaGlicata) ? emoglobinaGlicata : double.NaN;
                microalbuminuria = xElement.Element("Microalbuminuria") != null && double.TryParse(xElement.Element("Microalbuminuria").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out microalbuminuria) ? microalbuminuria : double.NaN;
                placche = xElement.Element("PlaccheEcodoppler") != null ? xElement.Element("PlaccheEcodoppler").Value : string.Empty;
                retinopatia = xElement.Element("RetinopatiaDiabetica") != null ? xElement.Element("RetinopatiaDiabetica").Value : string.Empty;
                ecocardiografia = xElement.Element("Ecocardiografia") != null ? xElement.Element("Ecocardiografia").Value : string.Empty;
                ecg = xElement.Element("ECG") != null ? xElement.Element("ECG").Value : string.Empty;
                neuropatia = xElement.Element("NeuropatiaDiabetica") != null ? xElement.Element("NeuropatiaDiabetica").Value : string.Empty;
                terapiaInCorso = xElement.Element("TerapiaInCorso") != null ? xElement.Element("TerapiaInCorso").Value : string.Empty;
                diagnosiStadiazione = xElement.Element("DiagnosiStadiazione") != null ? xElement.Element("DiagnosiStadiazione").Value : string.Empty;
                winsor = xElement.Element("Winsor") != null && double.TryParse(xElement.Element("Winsor").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out winsor) ? winsor : double.NaN;
                // The clearance value comes from the input as a number; it is not calculated from
                // creatininemia, age or weight in this class.
                cockroft = xElement.Element("CreatininaClearanceCockroft") != null && double.TryParse(xElement.Element("CreatininaClearanceCockroft").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out cockroft) ? cockroft : double.NaN;
                promozioneAutomonitoraggio = xElement.Element("AutomonitoraggioDiabete") != null ? xElement.Element("AutomonitoraggioDiabete").Value : string.Empty;
                disassuefazioneFumo = xElement.Element("DisassuefazioneFumo") != null ? xElement.Element("DisassuefazioneFumo").Value : string.Empty;                
                attivitaFisica = xElement.Element("PromozioneAttivitaFisica") != null ? xElement.Element("PromozioneAttivitaFisica").Value : string.Empty;
                assunzioneAlcool = xElement.Element("CorrettaAssunzioneAlcool") != null ? xElement.Element("CorrettaAssunzioneAlcool").Value : string.Empty;
                // This element is read a second time further down for livelloCLDLpre, with the
                // same parsing, so both fields get the same result.
                colesteroloPre = xElement.Element("LivelloCLDLpre") != null && double.TryParse(xElement.Element("LivelloCLDLpre").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out colesteroloPre) ? colesteroloPre : double.NaN;
                targetCLDL = xElement.Element("TargetCLDL") != null && double.TryParse(xElement.Element("TargetCLDL").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out targetCLDL) ? targetCLDL : double.NaN;
                peso = xElement.Element("Peso") != null && double.TryParse(xElement.Element("Peso").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out peso) ? peso : double.NaN;
                altezza = xElement.Element("Altezza") != null && double.TryParse(xElement.Element("Altezza").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out altezza) ? altezza : double.NaN;
                creatininemia = xElement.Element("Creatininemia") != null && double.TryParse(xElement.Element("Creatininemia").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out creatininemia) ? creatininemia : double.NaN;
                uricemia = xElement.Element("Uricemia") != null && double.TryParse(xElement.Element("Uricemia").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out uricemia) ? uricemia : double.NaN;
                piedeDiabetico = xElement.Element("PiedeDiabetico") != null ? xElement.Element("PiedeDiabetico").Value : string.Empty;
                // Sintomi, Glicosuria and Diabete1aDiagnosi use the flag pattern, so an absent
                // element and the text "false" both end as false.
                sintomi = xElement.Element("Sintomi") != null && Boolean.TryParse(xElement.Element("Sintomi").Value, out valore) ? System.Convert.ToBoolean(xElement.Element("Sintomi").Value) : false;
                glicosuria = xElement.Element("Glicosuria") != null && Boolean.TryParse(xElement.Element("Glicosuria").Value, out valore) ? System.Convert.ToBoolean(xElement.Element("Glicosuria").Value) : false;
                diabete1a = xElement.Element("Diabete1aDiagnosi") != null && Boolean.TryParse(xElement.Element("Diabete1aDiagnosi").Value, out valore) ? System.Convert.ToBoolean(xElement.Element("Diabete1aDiagnosi").Value) : false;
                // Note the element name spelling "Tipoprescrizione"; the lookup is exact.
                tipoPrescrizione = xElement.Element("Tipoprescrizione") != null ? xElement.Element("Tipoprescrizione").Value : string.Empty;
                motivazionePrescrittiva = xElement.Element("MotivazionePrescrittiva") != null ? xElement.Element("MotivazionePrescrittiva").Value : string.Empty;
                // The element name "MCVIschemia" feeds the field ischemia and the property
                // Ischemia.
                ischemia = xElement.Element("MCVIschemia") != null && Boolean.TryParse(xElement.Element("MCVIschemia").Value, out valore) ? System.Convert.ToBoolean(xElement.Element("MCVIschemia").Value) : false;
                terapiaIpo = xElement.Element("TerapiaIpocolesterolemizzante") != null && Boolean.TryParse(xElement.Element("TerapiaIpocolesterolemizzante").Value, out valore) ? System.Convert.ToBoolean(xElement.Element("TerapiaIpocolesterolemizzante").Value) : false;
                // LivelloRCV and RidCLDLRaggTarget are kept as text, with no numeric parsing.
                livelloRCV = xElement.Element("LivelloRCV") != null ? xElement.Element("LivelloRCV").Value : string.Empty;
                ridCLDLTarget = xElement.Element("RidCLDLRaggTarget") != null ? xElement.Element("RidCLDLRaggTarget").Value : string.Empty;
                glicemiaFPG = xElement.Element("GlicemiaFPG") != null && double.TryParse(xElement.Element("GlicemiaFPG").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out glicemiaFPG) ? glicemiaFPG : double.NaN;
                // The element is "Glicemiapstcarico", exposed as GlicemiaPST.
                glicemiaPST = xElement.Element("Glicemiapstcarico") != null && double.TryParse(xElement.Element("Glicemiapstcarico").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out glicemiaPST) ? glicemiaPST : double.NaN;
                glicemiaRandom = xElement.Element("GlicemiaRandom") != null && double.TryParse(xElement.Element("GlicemiaRandom").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out glicemiaRandom) ? glicemiaRandom : double.NaN;
                // Same source and parsing as colesteroloPre above.
                livelloCLDLpre = xElement.Element("LivelloCLDLpre") != null && double.TryParse(xElement.Element("LivelloCLDLpre").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out livelloCLDLpre) ? livelloCLDLpre : double.NaN;
                report = xElement.Element("Report") != null ? xElement.Element("Report").Value : string.Empty;
                codiceFiscale = xElement.Element("CodiceFiscale") != null ? xElement.Element("CodiceFiscale").Value : string.Empty;
                // The consent text comes from the element "ConsensoGestioneIntegrata".
                consensoInformato = xElement.Element("ConsensoGestioneIntegrata") != null ? xElement.Element("ConsensoGestioneIntegrata").Value : string.Empty;
                note = xElement.Element("Note") != null ? xElement.Element("Note").Value : string.Empty;
                insorgenzaDiabete = xElement.Element("InsorgenzaDiabete") != null ? xElement.Element("InsorgenzaDiabete").Value : string.Empty;
                telefono = xElement.Element("Telefono") != null ? xElement.Element("Telefono").Value : string.Empty;
                esameUrine = xElement.Element("EsameUrine") != null ? xElement.Element("EsameUrine").Value : string.Empty;
                eoCardiovascolare = xElement.Element("EOCardiovascolare") != null ? xElement.Element("EOCardiovascolare").Value : string.Empty;
                eoNeurologico = xElement.Element("EONeurologico") != null ? xElement.Element("EONeurologico").Value : string.Empty;
                ast = xElement.Element("AST") != null && double.TryParse(xElement.Element("AST").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out ast) ? ast : double.NaN;
                alt = xElement.Element("ALT") != null && double.TryParse(xElement.Element("ALT").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out alt) ? alt : double.NaN;
                ggt = xElement.Element("GGT") != null && double.TryParse(xElement.Element("GGT").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out ggt) ? ggt : double.NaN;
                emocromo = xElement.Element("Emocromo") != null ? xElement.Element("Emocromo").Value : string.Empty;
                // Stored without parsing, so any date format in the input comes back unchanged
                // through DataArruolamento.
                dataArruolamento = xElement.Element("DataArruolamento") != null ? xElement.Element("DataArruolamento").Value : string.Empty;
                consigliAlimentari = xElement.Element("ConsigliAlimentari") != null ? xElement.Element("ConsigliAlimentari").Value : string.Empty;
                complianceTerapia = xElement.Element("ComplianceTerapia") != null ? xElement.Element("ComplianceTerapia").Value : string.Empty;
                dannoOrgano = xElement.Element("DannoOrgano") != null && Boolean.TryParse(xElement.Element("DannoOrgano").Value, out valore) ? System.Convert.ToBoolean(xElement.Element("DannoOrgano").Value) : false;
                // The element is "IperlipidemiaIRC"; the field drops the suffix, but the property
                // IperlipidemiaIRC keeps it.
                iperlipidemia = xElement.Element("IperlipidemiaIRC") != null && Boolean.TryParse(xElement.Element("IperlipidemiaIRC").Value, out valore) ? System.Convert.ToBoolean(xElement.Element("IperlipidemiaIRC").Value) : false;
                ricovero = xElement.Element("RicoveroOspedaliero") != null && Boolean.TryParse(xElement.Element("RicoveroOspedaliero").Value, out valore) ? System.Convert.ToBoolean(xElement.Element("RicoveroOspedaliero").Value) : false;
                // The element "TerapiaAntipertensiva" feeds the field terapiaIper.
                terapiaIper = xElement.Element("TerapiaAntipertensiva") != null && Boolean.TryParse(xElement.Element("TerapiaAntipertensiva").Value, out valore) ? System.Convert.ToBoolean(xElement.Element("TerapiaAntipertensiva").Value) : false;
                // Free text, independent of the fumo flag read from "Fumo"; the two can disagree.
                fumatore = xElement.Element("Fumatore") != null ? xElement.Element("Fumatore").Value : string.Empty ;
                numeroSigarette = xElement.Element("NumeroSigaretteDie") != null && double.TryParse(xElement.Element("NumeroSigaretteDie").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out numeroSigarette) ? numeroSigarette : double.NaN;
                anni = xElement.Element("Anni") != null && double.TryParse(xElement.Element("Anni").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out anni) ? anni : double.NaN;
                // Read as given; with 20 cigarettes a day over 10 years the input might carry 10,
                // but nothing here checks it against numeroSigarette and anni.
                packYears = xElement.Element("PackYears") != null && double.TryParse(xElement.Element("PackYears").Value.Replace(".", ","), NumberStyles.Float, cinfo.NumberFormat, out packYears) ? packYears : double.NaN;
                farmacoConsigliato1 = xElement.Element("FarmacoConsigliato1") != null ? xElement.Element("FarmacoConsigliato1").Value : string.Empty;
                farmacoConsigliato2 = xElement.Element("FarmacoConsigliato2") != null ? xElement.Element("FarmacoConsigliato2").Value : string.Empty;
                farmacoConsigliato3 = xElement.Element("FarmacoConsigliato3") != null ? xElement.Element("FarmacoConsigliato3").Value : string.Empty;
                // Both enrolment flags use the flag pattern and default to false.
                arruolatoELL = xElement.Element("ArruolatoELL") != null && Boolean.TryParse(xElement.Element("ArruolatoELL").Value, out valore) ? System.Convert.ToBoolean(xElement.Element("ArruolatoELL").Value) : false;
                arruolatoSpiga = xElement.Element("ArruolatoSpiga") != null && Boolean.TryParse(xElement.Element("ArruolatoSpiga").Value, out valore) ? System.Convert.ToBoolean(xElement.Element("ArruolatoSpiga").Value) : false;
                #endregion

                #region SCHEDE
                // Each sheet is built only when its element exists; otherwise its field stays
                // null. Exceptions from the sheet constructors leave this constructor through the
                // catch below.
                if (xElement.Element("StartUpSiciliaDiabete") != null) 
                { 
                    schedaSiciliaDiabete = new StartUpSiciliaDiabete(xElement.Element("StartUpSiciliaDiabete"));
                }
                if (xElement.Element("StartUpSiciliaScompenso") != null)
                {
                    schedaSiciliaScompenso = new StartUpSiciliaScompenso(xElement.Element("StartUpSiciliaScompenso"));
                }
                #endregion
            }
            catch
            {
                // throw without an operand keeps the original stack trace of the exception.
                throw;
            }
        }

        public string Autore
        {
            get
            {
                return autore;
            }
        }

        public string Cognome
        {
            get
            {
                return cognome;
            }
        }

        public string Nome
        {
            get
            {
                return nome;
            }
        }

        /// <summary>
        /// Returns the raw double, NaN included; use EtaString when text is needed.
        /// </summary>
        public double Età
        {
            get
            {
                return eta;
            }
        }

        /// <summary>
        /// Double.CompareTo treats NaN as equal to NaN, so this test finds a missing age, which an
        /// == comparison with NaN would never do. The number is turned into text with the current
        /// culture, so 72.5 shows as "72,5" under Italian settings and "72.5" under English ones.
        /// </summary>
        public string EtaString
        {
            get
            {
                if (eta.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(eta);
                }
            }
        }

        /// <summary>
        /// Already upper-cased by the constructor.
        /// </summary>
        public string Sesso
        {
            get
            {
                return sesso;
            }
        }

        /// <summary>
        /// False both when the input says false and when the element is missing or unreadable.
        /// </summary>
        public bool Fumo
        {
            get
            {
                return fumo;
            }
        }

        public double PAS
        {
            get
            {
                return pas;
            }
        }

        /// <summary>
        /// Display form of PAS: empty when the value is missing, otherwise written with the current
        /// culture's decimal separator.
        /// </summary>
        public string PASistolicaPrimaMisurazioneString
        {
            get
            {
                if (pas.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(pas);
                }
            }
        }

        /// <summary>
        /// Returns NaN when the diastolic value was missing or unreadable.
        /// </summary>
        public double PADiastolicaPrimaMisurazione
        {
            get
            {
                return pad;
            }
        }

        /// <summary>
        /// Same NaN test as the other String properties; 85 shows as "85".
        /// </summary>
        public string PADiastolicaPrimaMisurazioneString
        {
            get
            {
                if (pad.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(pad);
                }
            }
        }

        /// <summary>
        /// Value from the input, not derived from Peso and Altezza.
        /// </summary>
        public double BMI
        {
            get
            {
                return bmi;
            }
        }

        /// <summary>
        /// A BMI of 27.4 shows as "27,4" under Italian settings; a missing BMI gives an empty
        /// string.
        /// </summary>
        public string BMIString
        {
            get
            {
                if (bmi.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(bmi);
                }
            }
        }

        public double ColesteroloTotale
        {
            get
            {
                return colesteroloTotale;
            }
        }

        /// <summary>
        /// Empty for a missing total cholesterol, otherwise the number in current-culture text.
        /// </summary>
        public string ColesteroloTotaleString
        {
            get
            {
                if (colesteroloTotale.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(colesteroloTotale);
                }
            }
        }

        public double ColesteroloHDL
        {
            get
            {
                return colesteroloHDL;
            }
        }

        /// <summary>
        /// Same NaN-to-empty rule as the other String properties.
        /// </summary>
        public string ColesteroloHDLString
        {
            get
            {
                if (colesteroloHDL.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(colesteroloHDL);
                }
            }
        }

        public double Trigliceridemia
        {
            get
            {
                return trigliceridemia;
            }
        }

        /// <summary>
        /// A triglyceride value of 150 shows as "150"; NaN gives an empty string.
        /// </summary>
        public string TrigliceridemiaString
        {
            get
            {
                if (trigliceridemia.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(trigliceridemia);
                }
            }
        }

        public double ColesteroloLDL
        {
            get
            {
                return colesteroloLDL;
            }
        }

        /// <summary>
        /// Same rule: NaN becomes an empty string.
        /// </summary>
        public string ColesteroloLDLString
        {
            get
            {
                if (colesteroloLDL.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(colesteroloLDL);
                }
            }
        }

        public double CirconferenzaAddome
        {
            get
            {
                return System.Convert.ToDouble(circonferenzaAddome);
            }
        }

        /// <summary>
        /// Empty when the waist value is missing; 102.5 shows as "102,5" under Italian settings.
        /// </summary>
        public string CirconferenzaAddomeString
        {
            get
            {
                if (circonferenzaAddome.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(circonferenzaAddome);
                }
            }
        }

        /// <summary>
        /// DateTime.MinValue means the date was missing or couldn't be parsed.
        /// </summary>
        public System.DateTime DataVisita
        {
            get
            {
                return dataVisita;
            }
        }

        /// <summary>
        /// Compares with DateTime.MinValue, the constructor's fallback, to return an empty string;
        /// otherwise ToShortDateString formats the date with the current culture, so the same date
        /// can show in day-first or month-first order.
        /// </summary>
        public string DataVisitaString
        {
            get
            {
                if (dataVisita.CompareTo(System.DateTime.MinValue) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return dataVisita.ToShortDateString();
                }
            }
        }

        public string CodicePaziente
        {
            get
            {
                return codicePaziente;
            }
        }

        /// <summary>
        /// Exposes the emoglobinaGlicata field under a shorter name; NaN when missing.
        /// </summary>
        public double HbA1c
        {
            get
            {
                return emoglobinaGlicata;
            }
        }

        /// <summary>
        /// Display form of HbA1c: 7.2 shows as "7,2" under Italian settings.
        /// </summary>
        public string EmoglobinaGlicataString
        {
            get
            {
                if (emoglobinaGlicata.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(emoglobinaGlicata);
                }
            }
        }

        public double Microalbuminuria
        {
            get
            {
                return microalbuminuria;
            }
        }

        /// <summary>
        /// Same NaN-to-empty rule as the other String properties.
        /// </summary>
        public string MicroalbuminuriaString
        {
            get
            {
                if (microalbuminuria.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(microalbuminuria);
                }
            }
        }

        /// <summary>
        /// The placche through diagnosiStadiazione properties return text as read, or an empty
        /// string when the element was absent.
        /// </summary>
        public string Placche
        {
            get
            {
                return placche;
            }
        }

        public string Retinopatia
        {
            get
            {
                return retinopatia;
            }
        }

        public string Ecocardiografia
        {
            get
            {
                return ecocardiografia;
            }
        }

        public string ECG
        {
            get
            {
                return ecg;
            }
        }

        public string Neuropatia
        {
            get
            {
                return neuropatia;
            }
        }

        public string TerapiaInCorso
        {
            get
            {
                return terapiaInCorso;
            }
        }

        public string DiagnosiStadiazione
        {
            get
            {
                return diagnosiStadiazione;
            }
        }

        public double Winsor
        {
            get
            {
                return winsor;
            }
        }

        /// <summary>
        /// Empty when the "Winsor" element was missing or unreadable.
        /// </summary>
        public string WinsorString
        {
            get
            {
                if (winsor.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(winsor);
                }
            }
        }

        /// <summary>
        /// Returns the value parsed from "CreatininaClearanceCockroft"; nothing in this class
        /// computes it.
        /// </summary>
        public double Cockroft
        {
            get
            {
                return cockroft;
            }
        }

        /// <summary>
        /// Same NaN-to-empty rule as the other String properties.
        /// </summary>
        public string CockroftString
        {
            get
            {
                if (cockroft.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(cockroft);
                }
            }
        }

        public double Peso
        {
            get
            {
                return peso;
            }
        }

        /// <summary>
        /// A weight of 80.5 shows as "80,5" under Italian settings.
        /// </summary>
        public string PesoString
        {
            get
            {
                if (peso.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(peso);
                }
            }
        }

        public double Altezza
        {
            get
            {
                return altezza;
            }
        }

        /// <summary>
        /// Shown as given in the input, with no unit conversion.
        /// </summary>
        public string AltezzaString
        {
            get
            {
                if (altezza.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(altezza);
                }
            }
        }

        public double Uricemia
        {
            get
            {
                return uricemia;
            }
        }

        /// <summary>
        /// Same NaN-to-empty rule.
        /// </summary>
        public string UricemiaString
        {
            get
            {
                if (uricemia.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(uricemia);
                }
            }
        }

        public double Creatininemia
        {
            get
            {
                return creatininemia;
            }
        }

        /// <summary>
        /// Same NaN-to-empty rule; the value is read from "Creatininemia".
        /// </summary>
        public string CreatininemiaString
        {
            get
            {
                if (creatininemia.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(creatininemia);
                }
            }
        }
        
        /// <summary>
        /// Text from the element "AutomonitoraggioDiabete".
        /// </summary>
        public string PromozioneAutomonitoraggio
        {
            get
            {
                return promozioneAutomonitoraggio;
            }
        }

        public string DisassuefazioneFumo
        {
            get
            {
                return disassuefazioneFumo;
            }
        }
        
        /// <summary>
        /// Text from the element "CorrettaAssunzioneAlcool".
        /// </summary>
        public string AssunzioneAlcool
        {
            get
            {
                return assunzioneAlcool;
            }
        }       

        /// <summary>
        /// Text from the element "PromozioneAttivitaFisica".
        /// </summary>
        public string AttivitaFisica
        {
            get
            {
                return attivitaFisica;
            }
        }
        
        public string PiedeDiabetico
        {
            get
            {
                return piedeDiabetico;
            }
        }

        /// <summary>
        /// Same value as LivelloCLDLpre, since both fields are read from the same element.
        /// </summary>
        public double ColesteroloPre
        {
            get
            {
                return colesteroloPre;
            }
        }

        /// <summary>
        /// Gives the same text as LivelloCLDLpreString.
        /// </summary>
        public string ColesteroloPreString
        {
            get
            {
                if (colesteroloPre.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(colesteroloPre);
                }
            }
        }

        public double TargetCLDL
        {
            get
            {
                return targetCLDL;
            }
        }

        /// <summary>
        /// Same NaN-to-empty rule; 70 shows as "70".
        /// </summary>
        public string TargetCLDLString
        {
            get
            {
                if (targetCLDL.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(targetCLDL);
                }
            }
        }
        /// <summary>
        /// A false value can't be told apart from a missing or unreadable element.
        /// </summary>
        public bool Sintomi
        {
            get
            {
                return sintomi;
            }
        }
        public bool Glicosuria
        {
            get
            {
                return glicosuria;
            }
        }
        /// <summary>
        /// Read from "Diabete1aDiagnosi".
        /// </summary>
        public bool Diabete1a
        {
            get
            {
                return diabete1a;
            }
        }
        public string TipoPrescrizione
        {
            get
            {
                return tipoPrescrizione;
            }
        }
        public string MotivazionePrescrittiva
        {
            get
            {
                return motivazionePrescrittiva;
            }
        }
        public bool Ischemia
        {
            get
            {
                return ischemia;
            }
        }
        /// <summary>
        /// Read from "TerapiaIpocolesterolemizzante".
        /// </summary>
        public bool TerapiaIpo
        {
            get
            {
                return terapiaIpo;
            }
        }
        public string LivelloRCV
        {
            get
            {
                return livelloRCV;
            }
        }
        /// <summary>
        /// Text from "RidCLDLRaggTarget"; kept as text, with no numeric check.
        /// </summary>
        public string RidCLDLTarget
        {
            get
            {
                return ridCLDLTarget;
            }
        }
        public double GlicemiaFPG
        {
            get
            {
                return glicemiaFPG;
            }
        }

        /// <summary>
        /// Empty when the fasting value is missing; 126 shows as "126".
        /// </summary>
        public string GlicemiaFPGString
        {
            get
            {
                if (glicemiaFPG.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(glicemiaFPG);
                }
            }
        }

        public double GlicemiaPST
        {
            get
            {
                return glicemiaPST;
            }
        }

        /// <summary>
        /// Same NaN-to-empty rule, for the value read from "Glicemiapstcarico".
        /// </summary>
        public string GlicemiaPSTString
        {
            get
            {
                if (glicemiaPST.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(glicemiaPST);
                }
            }
        }

        public double GlicemiaRandom
        {
            get
            {
                return glicemiaRandom;
            }
        }

        /// <summary>
        /// Same NaN-to-empty rule.
        /// </summary>
        public string GlicemiaRandomString
        {
            get
            {
                if (glicemiaRandom.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(glicemiaRandom);
                }
            }
        }

        public double LivelloCLDLpre
        {
            get
            {
                return livelloCLDLpre;
            }
        }

        /// <summary>
        /// Gives the same text as ColesteroloPreString.
        /// </summary>
        public string LivelloCLDLpreString
        {
            get
            {
                if (livelloCLDLpre.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(livelloCLDLpre);
                }
            }
        }
        public string Report
        {
            get
            {
                return report;
            }
        }
        public string CodiceFiscale
        {
            get
            {
                return codiceFiscale;
            }
        }
        /// <summary>
        /// Always the fixed text set in the constructor, whatever the input holds.
        /// </summary>
        public string Patologia
        {
            get
            {
                return patologia;
            }
        }
        /// <summary>
        /// Text from "ConsensoGestioneIntegrata".
        /// </summary>
        public string ConsensoInformato
        {
            get
            {
                return consensoInformato;
            }
        }
        public string Note
        {
            get { return note; }
        }
        public string InsorgenzaDiabete
        {
            get
            {
                return insorgenzaDiabete;
            }
        }
        public string Telefono
        {
            get
            {
                return telefono;
            }
        }
        public string EsameUrine
        {
            get
            {
                return esameUrine;
            }
        }
        public string EOCardiovascolare
        {
            get
            {
                return eoCardiovascolare;
            }
        }
        public string EONeurologico
        {
            get
            {
                return eoNeurologico;
            }
        }
        public double AST
        {
            get
            {
                return ast;
            }
        }

        /// <summary>
        /// Same NaN-to-empty rule for the three liver values AST, ALT and GGT.
        /// </summary>
        public string ASTString
        {
            get
            {
                if (ast.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(ast);
                }
            }
        }

        public double ALT
        {
            get
            {
                return alt;
            }
        }

        public string ALTString
        {
            get
            {
                if (alt.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(alt);
                }
            }
        }

        public double GGT
        {
            get
            {
                return ggt;
            }
        }

        public string GGTString
        {
            get
            {
                if (ggt.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(ggt);
                }
            }
        }
        public string Emocromo
        {
            get
            {
                return emocromo;
            }
        }
        /// <summary>
        /// The raw text of the element, with no date parsing or formatting.
        /// </summary>
        public string DataArruolamento
        {
            get
            {
                return dataArruolamento;
            }
        }
        public string ConsigliAlimentari
        {
            get
            {
                return consigliAlimentari;
            }
        }
        public string ComplianceTerapia
        {
            get
            {
                return complianceTerapia;
            }
        }
        public bool DannoOrgano
        {
            get
            {
                return dannoOrgano;
            }
        }
        /// <summary>
        /// Backed by the field iperlipidemia, read from "IperlipidemiaIRC".
        /// </summary>
        public bool IperlipidemiaIRC
        {
            get
            {
                return iperlipidemia;
            }
        }
        public bool RicoveroOspedaliero
        {
            get
            {
                return ricovero;
            }
        }
        /// <summary>
        /// Backed by the field terapiaIper.
        /// </summary>
        public bool TerapiaAntipertensiva
        {
            get
            {
                return terapiaIper;
            }
        }
        /// <summary>
        /// Free text, separate from the Fumo flag.
        /// </summary>
        public string Fumatore
        {
            get
            {
                return fumatore;
            }
        }
        public double NumeroSigaretteDie
        {
            get
            {
                return numeroSigarette;
            }
        }

        /// <summary>
        /// A value of 20 shows as "20"; missing gives an empty string.
        /// </summary>
        public string NumeroSigaretteDieString
        {
            get
            {
                if (numeroSigarette.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(numeroSigarette);
                }
            }
        }

        public double Anni
        {
            get
            {
                return anni;
            }
        }

        /// <summary>
        /// Same NaN-to-empty rule.
        /// </summary>
        public string AnniString
        {
            get
            {
                if (anni.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(anni);
                }
            }
        }

        public double PackYears
        {
            get
            {
                return packYears;
            }
        }

        /// <summary>
        /// Shows the pack-years value as given in the input, or an empty string when it is missing.
        /// </summary>
        public string PackYearsString
        {
            get
            {
                if (packYears.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return System.Convert.ToString(packYears);
                }
            }
        }
        public string FarmacoConsigliato1
        {
            get
            {
                return farmacoConsigliato1;
            }
        }
        public string FarmacoConsigliato2
        {
            get
            {
                return farmacoConsigliato2;
            }
        }
        public string FarmacoConsigliato3
        {
            get
            {
                return farmacoConsigliato3;
            }
        }
        /// <summary>
        /// False when the element is missing or holds anything other than a true/false word.
        /// </summary>
        public bool ArruolatoELL
        {
            get
            {
                return arruolatoELL;
            }
        }
        public bool ArruolatoSpiga
        {
            get
            {
                return arruolatoSpiga;
            }
        }

        /// <summary>
        /// Returns the same object as the public field, null when the element was absent.
        /// </summary>
        public StartUpSiciliaDiabete SchedaSiciliaDiabete
        {
            get
            {
                return schedaSiciliaDiabete;
            }
        }

        /// <summary>
        /// Same as above for the second sheet: null unless the constructor found its element.
        /// </summary>
        public StartUpSiciliaScompenso SchedaSiciliaScompenso
        {
            get
            {
                return schedaSiciliaScompenso;
            }
        }
        

    }
}
