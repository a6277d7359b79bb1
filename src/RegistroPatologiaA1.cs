/*
 * Holds one patient's registry record as private fields behind plain get/set properties, with no
 * validation and no value derived from another. Measurements are doubles, yes/no findings are
 * bools, and notes, codes and lifestyle items are free text. Every double has a read-only
 * companion ending in String that turns it into display text. That companion gives an empty string
 * when the value is NaN, so a missing measurement shows blank; the visit date does the same for
 * DateTime.MinValue. A measurement reads as missing only once NaN has been assigned; left unset it
 * reads 0.
 */
using System;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Mutable record with no equality override, so two instances holding the same CodicePaziente
    /// are still unequal under Equals.
    /// </summary>
    public class RegistroPatologiaA1
    {
        #region Fields
        private string cognome;
        private string nome;
        /// <summary>
        /// Age is held as a double; assigning NaN makes EtaString return an empty string, while
        /// fractional ages print with their decimals.
        /// </summary>
        private double eta;
        private string sesso;
        private double bmi;
        private double circonferenzaAddome;
        /// <summary>
        /// DataVisitaString compares this against DateTime.MinValue, which is also the value an
        /// unassigned DateTime holds.
        /// </summary>
        private DateTime dataVisita;
        /// <summary>
        /// The enrolment date is held as raw text, unlike dataVisita, so it is neither parsed nor
        /// checked and is shown exactly as stored.
        /// </summary>
        private string dataArruolamento;
        private string codicePaziente;
        private double emoglobinaGlicata;
        /// <summary>
        /// Stored separately from emoglobinaGlicata; no property in this class computes one from
        /// the other.
        /// </summary>
        private double emoglobinaGlicata7_5;
        private string terapiaInCorso;
        private string diagnosiStadiazione;
        /// <summary>
        /// Both bool findings default to false, so an unrecorded finding cannot be told apart from
        /// a negative one.
        /// </summary>
        private bool sintomi;
        private bool glicosuria;
        private double glicemiaFPG;
        private double glicemiaPST;
        private double glicemiaRandom;
        private string codiceFiscale;
        private string telefono;
        private string consenso;
        private bool fumo;
        private double pas;
        private double pad;
        private double pasAll;
        private double padAll;
        private double colesteroloTotale;
        private double colesteroloHDL;
        private double trigliceridemia;
        private double colesteroloLDL;
        private double colesteroloLDL130;
        private double microalbuminuria;
        private string placche;
        private string ecg;
        private string neuropatia;
        private double winsor;
        private double cockroft;
        private string promozioneAutomonitoraggio;
        private string piedeDiabetico;
        private string disassuefazioneFumo;
        private string attivitaFisica;
        private string assunzioneAlcool;
        private double colesteroloPre;
        private double targetCLDL;
        private double uricemia;
        private double creatininemia;
        #endregion

        /// <summary>
        /// Sets nothing, so a new record starts with null strings, false flags, DateTime.MinValue
        /// and 0 in every double; the String companions then show "0" rather than blank until NaN
        /// is assigned.
        /// </summary>
        public RegistroPatologiaA1()
        {

        }

        #region Properties
        public string Cognome
        {
            get { return cognome; }
            set { cognome = value; }
        }
        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }
        /// <summary>
        /// The public name has an accented letter, unlike the field eta and the companion
        /// EtaString, so bindings and callers must spell it Età.
        /// </summary>
        public double Età
        {
            get { return eta; }
            set { eta = value; }
        }
        public string EtaString
        {
            get 
            { 
                // CompareTo is used because eta == double.NaN is always false, whereas
                // Double.CompareTo treats two NaN values as equal and returns 0.
                if(eta.CompareTo(double.NaN) == 0)
                { 
                    return string.Empty; 
                }
                // Example: 67 gives "67"; 67.5 gives "67.5" or "67,5" depending on the current
                // culture, because Convert.ToString(double) formats with it.
                return System.Convert.ToString(eta); 
            }
        }
        public string Sesso
        {
            get { return sesso; }
            set { sesso = value; }
        }
        public double BMI
        {
            get { return bmi; }
            set { bmi = value; }
        }
        public string BMIString
        {
            get
            {
                // Same NaN test as EtaString; infinities are not caught and print as the culture's
                // infinity symbol.
                if (bmi.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                // No rounding happens here, so a value computed as 80 / 3.24 prints with many
                // decimal digits.
                return System.Convert.ToString(bmi);
            }
        }
        public double CirconferenzaAddome
        { 
            get { return System.Convert.ToDouble(circonferenzaAddome); }
            set { circonferenzaAddome = value; }
        }
        public string CirconferenzaAddomeString
        {
            get
            {
                if (circonferenzaAddome.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(circonferenzaAddome);
            }
        }
        public DateTime DataVisita 
        {
            get { return dataVisita; }
            set { dataVisita = value; }
        }
        public string DataVisitaString
        {
            get 
            { 
                // An unset visit date equals DateTime.MinValue and shows blank, unlike unset
                // numbers, which show "0".
                if(dataVisita.CompareTo(DateTime.MinValue) == 0)
                { 
                    return string.Empty; 
                } 
                // ToShortDateString uses the current culture's short date pattern, so the text
                // differs between machines with different regional settings.
                return dataVisita.ToShortDateString(); 
            }
        }
        public string DataArruolamento
        { 
            get { return dataArruolamento; }
            set { dataArruolamento = value; }
        }
        public string DataArruolamentoString
        {
            // Returns the stored text unchanged, null included; no blanking rule applies here,
            // unlike the numeric and visit-date strings.
            get { return dataArruolamento; }
        }
        public string CodicePaziente
        {
            get { return codicePaziente; }
            set { codicePaziente = value; }
        }
        /// <summary>
        /// Exposed as HbA1c, while its field is emoglobinaGlicata and its text form is
        /// EmoglobinaGlicataString; search for all three names when renaming.
        /// </summary>
        public double HbA1c 
        {
            get { return emoglobinaGlicata; }
            set { emoglobinaGlicata = value; }
        }
        public string EmoglobinaGlicataString
        {
            get
            {
                if (emoglobinaGlicata.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(emoglobinaGlicata);
            }
        }
        /// <summary>
        /// HbA1c7_5 is an independent value with its own setter; changing HbA1c does not update it.
        /// </summary>
        public double HbA1c7_5 
        {
            get { return emoglobinaGlicata7_5; }
            set { emoglobinaGlicata7_5 = value; }
        }
        public string EmoglobinaGlicata7_5String
        {
            get
            {
                if (emoglobinaGlicata7_5.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(emoglobinaGlicata7_5);
            }
        }
        public string TerapiaInCorso
        {
            get { return terapiaInCorso; }
            set { terapiaInCorso = value; }
        }
        public string DiagnosiStadiazione
        { 
            get { return diagnosiStadiazione; }
            set { diagnosiStadiazione = value; }
        }
        public bool Sintomi
        {
            get { return sintomi; }
            set { sintomi = value; }
        }
        public bool Glicosuria
        {
            get { return glicosuria; }
            set { glicosuria = value; }
        }
        /// <summary>
        /// GlicemiaFPG, GlicemiaPST and GlicemiaRandom are three unrelated values, each with its
        /// own NaN-to-blank text property.
        /// </summary>
        public double GlicemiaFPG
        {
            get { return glicemiaFPG; }
            set { glicemiaFPG = value; }
        }
        public string GlicemiaFPGString
        {
            get
            {
                if (glicemiaFPG.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(glicemiaFPG);
            }
        }
        public double GlicemiaPST 
        {
            get { return glicemiaPST; }
            set { glicemiaPST = value; }
        }
        public string GlicemiaPSTString
        {
            get
            {
                if (glicemiaPST.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(glicemiaPST);
            }
        }
        public double GlicemiaRandom
        { 
            get { return glicemiaRandom; }
            set { glicemiaRandom = value; }
        }
        public string GlicemiaRandomString
        {
            get
            {
                if (glicemiaRandom.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(glicemiaRandom);
            }
        }
        /// <summary>
        /// CodiceFiscale, Telefono and Consenso are stored as given, with no format or length
        /// check.
        /// </summary>
        public string CodiceFiscale
        { 
            get { return codiceFiscale; }
            set { codiceFiscale = value; }
        }
        public string Telefono
        {
            get { return telefono; }
            set { telefono = value; }
        }
        public string Consenso
        {
            get { return consenso; }
            set { consenso = value; }
        }
        /// <summary>
        /// Fumo is a bool, separate from the free-text DisassuefazioneFumo; neither is set from the
        /// other.
        /// </summary>
        public bool Fumo 
        {
            get { return fumo; }
            set { fumo = value; }
        }
        public double PAS
        {
            get { return pas; }
            set { pas = value; }
        }
        /// <summary>
        /// The text form of PAS is named PASistolicaPrimaMisurazioneString rather than PASString,
        /// so the pair cannot be matched by name alone.
        /// </summary>
        public string PASistolicaPrimaMisurazioneString
        {
            get
            {
                if (pas.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(pas);
            }
        }
        /// <summary>
        /// PASAll and PADAll are held apart from PAS and PAD; nothing here copies or compares them.
        /// </summary>
        public double PASAll
        { 
            get { return pasAll; }
            set { pasAll = value; }
        }
        public string PASAllString
        {
            get
            {
                if (pasAll.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(pasAll);
            }
        }
        public double PAD
        {
            get { return pad; }
            set { pad = value; }
        }
        /// <summary>
        /// Likewise, the text form of PAD is PADiastolicaPrimaMisurazioneString.
        /// </summary>
        public string PADiastolicaPrimaMisurazioneString
        {
            get
            {
                if (pad.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(pad);
            }
        }
        public double PADAll
        { 
            get { return padAll; }
            set { padAll = value; }
        }
        public string PADAllString
        {
            get
            {
                if (padAll.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(padAll);
            }
        }
        /// <summary>
        /// The cholesterol values follow the same double-plus-text pattern; assigning NaN is the
        /// only way for their text forms to come out empty.
        /// </summary>
        public double ColesteroloTotale
        {
            get { return colesteroloTotale; }
            set { colesteroloTotale = value; }
        }
        public string ColesteroloTotaleString
        {
            get
            {
                if (colesteroloTotale.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(colesteroloTotale);
            }
        }
        public double ColesteroloHDL
        {
            get { return colesteroloHDL; }
            set { colesteroloHDL = value; }
        }
        public string ColesteroloHDLString
        {
            get
            {
                if (colesteroloHDL.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(colesteroloHDL);
            }
        }
        public double Trigliceridemia 
        { 
            get { return trigliceridemia; }
            set { trigliceridemia = value; }
        }
        public string TrigliceridemiaString
        {
            get
            {
                if (trigliceridemia.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(trigliceridemia);
            }
        }
        /// <summary>
        /// Stored as given: this class does not derive LDL from ColesteroloTotale, ColesteroloHDL
        /// and Trigliceridemia.
        /// </summary>
        public double ColesteroloLDL
        {
            get { return colesteroloLDL; }
            set { colesteroloLDL = value; }
        }
        public string ColesteroloLDLString
        {
            get
            {
                if (colesteroloLDL.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(colesteroloLDL);
            }
        }
        /// <summary>
        /// ColesteroloLDL130, ColesteroloPre and TargetCLDL are each set independently; none is
        /// computed from ColesteroloLDL.
        /// </summary>
        public double ColesteroloLDL130
        { 
            get { return colesteroloLDL130; }
            set { colesteroloLDL130 = value; }
        }
        public string ColesteroloLDL130String
        {
            get
            {
                if (colesteroloLDL130.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(colesteroloLDL130);
            }
        }
        /// <summary>
        /// Microalbuminuria is printed as stored, with no unit attached to the text.
        /// </summary>
        public double Microalbuminuria
        {
            get { return microalbuminuria; }
            set { microalbuminuria = value; }
        }
        public string MicroalbuminuriaString
        {
            get
            {
                if (microalbuminuria.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(microalbuminuria);
            }
        }
        /// <summary>
        /// Placche, ECG and Neuropatia are free text with no String companion.
        /// </summary>
        public string Placche
        { 
            get { return placche; }
            set { placche = value; }
        }
        public string ECG
        {
            get { return ecg; }
            set { ecg = value; }
        }
        public string Neuropatia
        { 
            get { return neuropatia; }
            set { neuropatia = value; }
        }
        /// <summary>
        /// Winsor and Cockroft are stored values; nothing in this class calculates them from age,
        /// sex or Creatininemia.
        /// </summary>
        public double Winsor
        { 
            get { return winsor; }
            set { winsor = value; }
        }
        public string WinsorString
        {
            get
            {
                if (winsor.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(winsor);
            }
        }
        public double Cockroft 
        {
            get { return cockroft; }
            set { cockroft = value; }
        }
        public string CockroftString
        {
            get
            {
                if (cockroft.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(cockroft);
            }
        }
        /// <summary>
        /// Declared here, out of field order, but it follows the same NaN-to-blank pattern as the
        /// other measurements.
        /// </summary>
        public double Uricemia
        {
            get { return uricemia; }
            set { uricemia = value; }
        }
        public string UricemiaString
        {
            get
            {
                if (uricemia.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(uricemia);
            }
        }
        /// <summary>
        /// The lifestyle and care items are plain strings with no String companion and no
        /// blank-for-missing rule; a null simply stays null.
        /// </summary>
        public string PromozioneAutomonitoraggio
        {
            get { return promozioneAutomonitoraggio; }
            set { promozioneAutomonitoraggio = value; }
        }
        public string DisassuefazioneFumo
        {
            get { return disassuefazioneFumo; }
            set { disassuefazioneFumo = value; }
        }
        public string AssunzioneAlcool
        {
            get { return assunzioneAlcool; }
            set { assunzioneAlcool = value; }
        }
        public string AttivitaFisica
        {
            get { return attivitaFisica; }
            set { attivitaFisica = value; }
        }
        public string PiedeDiabetico
        {
            get { return piedeDiabetico; }
            set { piedeDiabetico = value; }
        }
        public double ColesteroloPre
        { 
            get { return colesteroloPre; }
            set { colesteroloPre = value; }
        }
        public string ColesteroloPreString
        {
            get
            {
                if (colesteroloPre.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(colesteroloPre);
            }
        }
        public double TargetCLDL 
        {
            get { return targetCLDL; }
            set { targetCLDL = value; }
        }
        public string TargetCLDLString
        {
            get
            {
                if (targetCLDL.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(targetCLDL);
            }
        }
        public double Creatininemia 
        { 
            get { return creatininemia; }
            set { creatininemia = value; } 
        }
        public string CreatininemiaString
        {
            get
            {
                // Last of the text properties: a NaN creatinine reading becomes "", and any other
                // value uses current-culture formatting.
                if (creatininemia.CompareTo(double.NaN) == 0)
                {
                    return string.Empty;
                }
                return System.Convert.ToString(creatininemia);
            }
        }
        #endregion
    }
}
