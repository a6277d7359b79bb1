/*
 * Holds one heart-failure patient form as a flat set of raw strings, filled either empty or from
 * the child elements of an XML form element. The XML constructor reads each field from a child
 * element with a fixed name and stores an empty string when that element is missing. So a
 * default-built object and one built from a sparse XML element look the same to callers. The
 * public properties only read and write the fields, with no conversion or validation. Most
 * property names match their XML element names, but a few differ, and those are noted where they
 * occur.
 */
using System.Windows.Forms;
using System.Xml.Linq;
using System.Data.SQLite;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Every value, including years, dates and the ejection fraction, stays as unparsed text, so
    /// any numeric or date handling belongs to the caller.
    /// </summary>
    public class StartUpSiciliaScompenso
    {

        #region variabili private

		#region Dati del centro medico, paziente e dati anagrafici

		/// <summary>
		/// The doctor's code and name and the completion date of the form, read from the
		/// CodiceMedico, Medico and DataCompilazione elements.
		/// </summary>
		private string codiceMedico;
		private string medico;
		private string dataCompilazione;

		private string distretto; // il sistema sanitario regionale della Sicilia divide il territorio in distretti sanitari
		/// <summary>
		/// Exposed as Nascita but read from the DataNascita element, so the property name does not
		/// match the XML name.
		/// </summary>
		private string nascita;
		private string riferimento;

		#endregion

		#region Quadro clinico

		/// <summary>
		/// Exposed through the Stadio property but read from the StadiazioneScompenso element.
		/// </summary>
		private string stadio;
		/// <summary>
		/// Exposed and read under the name ClasseNYHA, although the field itself is called nyha.
		/// </summary>
		private string nyha;
		private string insorgenzaScompenso;
		private string causa;

		#endregion

		#region Condizioni della vita quotidiana

		/// <summary>
		/// Answers about daily living, read from the ViveSolo, Autonomo and Mobilita elements and
		/// stored as whatever text the form held.
		/// </summary>
		private string viveSolo;
		private string autonomo;
		private string mobilita;


		#endregion

		#region Fattori di rischio cardiovascolare e altre condizioni coesistenti

		/// <summary>
		/// Risk factors and coexisting conditions, each read from the element of the same name,
		/// except familiarita (FamiliaritaMCV) and tiroide (PatologieTiroidee).
		/// </summary>
		private string visitaCardiologica;
		private string fumo;
		private string ipertensione;
		private string consumoAlcool;
		private string diabete;
		private string dislipidemia;
		private string familiarita; // cardiovascular diseases
		private string tiroide; // thyroid illness
		private string ricoveri; //hospitalization 


		#endregion

		#region Dati obiettivi patologia cardiaca (cardiopatie)
		private string cardiopatia; // heart failure
		private string fibrillazioneAtriale; // atrial fibrillation
		private string valvulopatia; // valvular heart disease
		private string infarto; // ischemic heart disease
		private string cardiopatieCongenite; // congenital heart disease
		private string bpco; // chronic obstructive pulmonary
		/// <summary>
		/// The field name carries an extra "s". The property is TolleranzaSforzo and the XML
		/// element is RidottaTolleranzaSforzo, so a search by one name will not find the others.
		/// </summary>
		private string tolleranzasSforzo; // heart failure
		/// <summary>
		/// Read from and exposed as RitenzioneFluidi, not under the field's own name.
		/// </summary>
		private string ritenzioneIdrica; //Recurrent congestion

		/// <summary>
		/// The echocardiogram year, ejection fraction and ECG year are kept as strings. An absent
		/// element gives "", so callers that parse them must handle the empty case.
		/// </summary>
		private string annoEcocardio;
		private string frazioneEiezione;
		private string annoECG;


		#endregion

		#region Terapia farmacologica e invasiva

		/// <summary>
		/// Invasive procedures and devices. The pacemaker field is exposed as PaceMaker, with a
		/// capital M that the XML element name does not have.
		/// </summary>
		private string angioplastica;
		private string bypass;
		private string pacemaker; // Pacemaker or CRT-P
		private string icd; //Implantable cardioverter defibrillator
		private string resincronizzazione; // conventional pacemaker (CRT-P) or with defibrillator (CRT-D)
		private string chirurgiaValvolare; //valve replacement
		private string trapianto; // heart transplant

		/// <summary>
		/// Drug classes, each read from the element of the same name, for example AceInibitori or
		/// ARB.
		/// </summary>
		private string aceInibitori;
		private string betabloccanti;
		private string diuretici;
		private string antagonistiAldosterone;
		private string arb;
		private string digitale;
		private string nitrati;
		private string calcioAntagonisti;
		private string antiaritmici;


		private string anticoagulantiOrali; // Oral anticoagulants for stroke prevention
		private string antiaggreganti; // Antiplatelet therapy for coronary stent
		private string eritropoietina;
		private string statine; // Lipid-lowering therapy (statins) for atherosclerotic disease
		#endregion

		#region Dati sul paziente in relazione alla gestione della piattaforma telematica
		/// <summary>
		/// The learning obstacles and self-management ability are read from OstacoliApprendimento1,
		/// OstacoliApprendimento2 and CapacitaAutogestione.
		/// </summary>
		private string ostacoli1; //riferito.
		private string ostacoli2; // osservati dal medico
		private string autogestione; // secondo medico
		/// <summary>
		/// Read from and exposed under the same name, InserimentoGI. Nothing in this class gives it
		/// a meaning beyond raw text.
		/// </summary>
		private string inserimentoGI;
		#endregion


		#endregion

		#region costruttori e metodi
		/// <summary>
		/// Sets every field to "" rather than leaving it null. Getters on a fresh object then
		/// return the same empty value that the XML constructor stores for missing elements, and
		/// string operations on them do not throw.
		/// </summary>
		public StartUpSiciliaScompenso()
        {
			// dati generali
			codiceMedico = "";
			medico = "";
			dataCompilazione = "";

			// anagrafica
			distretto = ""; //il sistema sanitario regionale della Sicilia divide il territorio in distretti sanitari
			nascita = "";
			riferimento = "";


			//CARDIOMIOPATIA
			stadio = "";
			nyha = "";
			insorgenzaScompenso = "";
			causa = "";

			viveSolo = "";
			autonomo = "";
			mobilita = "";


			// FDR

			visitaCardiologica = "";
			fumo = "";
			ipertensione = "";
			consumoAlcool = "";
			diabete = "";
			dislipidemia = "";
			familiarita = ""; // cardiovascular diseases
			tiroide = ""; // thyroid illness
			ricoveri = ""; //hospitalization 



			//CARDIOPATIA
			cardiopatia = ""; // heart failure
			fibrillazioneAtriale = ""; // atrial fibrillation
			valvulopatia = ""; // valvular heart disease
			infarto = ""; // ischemic heart disease
			cardiopatieCongenite = ""; // congenital heart disease
			bpco = ""; // chronic obstructive pulmonary
			tolleranzasSforzo = ""; // heart failure

			ritenzioneIdrica = ""; //Recurrent congestion



			annoEcocardio = "";
			frazioneEiezione = "";
			annoECG = "";

			angioplastica = "";
			bypass = "";
			pacemaker = ""; // Pacemaker or CRT-P
			icd = ""; //Implantable cardioverter defibrillator
			resincronizzazione = ""; // conventional pacemaker (CRT-P) or with defibrillator (CRT-D)
			chirurgiaValvolare = ""; //valve replacement
			// Unlike its neighbours in this constructor, trapianto has no inline note, but it is
			// reset to "" the same way.
			trapianto = "";


			aceInibitori = "";
			betabloccanti = "";
			diuretici = "";
			antagonistiAldosterone = "";
			arb = "";
			digitale = "";
			nitrati = "";
			calcioAntagonisti = "";
			antiaritmici = "";


			anticoagulantiOrali = "";
			antiaggreganti = "";
			eritropoietina = "";
			statine = "";

			ostacoli1 = ""; //riferito
			ostacoli2 = ""; // osservati dal medico
			autogestione = ""; // secondo medico


			// Last field reset. If a new field is added, it must be set here and in the XML
			// constructor, or it stays null on one of the two paths.
			inserimentoGI = "";
        }

		/// <summary>
		/// Legge i dati della scheda da un elemento XML
		/// </summary>
		public StartUpSiciliaScompenso(XElement scheda)
        {

			// dati generali
			codiceMedico = scheda.Element("CodiceMedico") != null ? scheda.Element("CodiceMedico").Value : string.Empty;
			// Each line looks up a direct child by exact, case-sensitive element name, calling
			// Element twice: once for the null test and once for Value. If the element appears
			// more than once, only the first is used. Value joins all descendant text, so nested
			// markup is flattened. A null scheda makes the first lookup throw
			// NullReferenceException.
			medico = scheda.Element("Medico") != null ? scheda.Element("Medico").Value : string.Empty;
			dataCompilazione = scheda.Element("DataCompilazione") != null ? scheda.Element("DataCompilazione").Value : string.Empty;

			// anagrafica

			distretto = scheda.Element("Distretto") != null ? scheda.Element("Distretto").Value : string.Empty; //il sistema sanitario regionale della Sicilia divide il territorio in distretti sanitari
			// The element is DataNascita, but the field and the property are nascita and Nascita.
			// Example: <DataNascita>01/02/1950</DataNascita> gives Nascita == "01/02/1950" with no
			// date parsing.
			nascita = scheda.Element("DataNascita") != null ? scheda.Element("DataNascita").Value : string.Empty;
			riferimento = scheda.Element("Riferimento") != null ? scheda.Element("Riferimento").Value : string.Empty;


			//CARDIOMIOPATIA
			stadio = scheda.Element("StadiazioneScompenso") != null ? scheda.Element("StadiazioneScompenso").Value : string.Empty;
			// The line above fills stadio from StadiazioneScompenso, so renaming either XML
			// element breaks loading silently: the field just becomes "".
			nyha = scheda.Element("ClasseNYHA") != null ? scheda.Element("ClasseNYHA").Value : string.Empty;
			insorgenzaScompenso = scheda.Element("InsorgenzaScompenso") != null ? scheda.Element("InsorgenzaScompenso").Value : string.Empty;
			causa = scheda.Element("CausaScompenso") != null ? scheda.Element("CausaScompenso").Value : string.Empty;

			// A present but empty element, such as <ViveSolo/>, gives "" here too, so a missing
			// element and an empty answer cannot be told apart.
			viveSolo = scheda.Element("ViveSolo") != null ? scheda.Element("ViveSolo").Value : string.Empty;
			autonomo = scheda.Element("Autonomo") != null ? scheda.Element("Autonomo").Value : string.Empty;
			mobilita = scheda.Element("Mobilita") != null ? scheda.Element("Mobilita").Value : string.Empty;


			// FDR

			visitaCardiologica = scheda.Element("VisitaCardiologica") != null ? scheda.Element("VisitaCardiologica").Value : string.Empty;
			fumo = scheda.Element("Fumo") != null ? scheda.Element("Fumo").Value : string.Empty;
			ipertensione = scheda.Element("Ipertensione") != null ? scheda.Element("Ipertensione").Value : string.Empty;
			consumoAlcool = scheda.Element("ConsumoAlcool") != null ? scheda.Element("ConsumoAlcool").Value : string.Empty;
			diabete = scheda.Element("Diabete") != null ? scheda.Element("Diabete").Value : string.Empty;
			dislipidemia = scheda.Element("Dislipidemia") != null ? scheda.Element("Dislipidemia").Value : string.Empty;
			familiarita = scheda.Element("FamiliaritaMCV") != null ? scheda.Element("FamiliaritaMCV").Value : string.Empty; // cardiovascular diseases
			tiroide = scheda.Element("PatologieTiroidee") != null ? scheda.Element("PatologieTiroidee").Value : string.Empty; // thyroid illness
			ricoveri = scheda.Element("Ricoveri") != null ? scheda.Element("Ricoveri").Value : string.Empty; //hospitalization 



			//CARDIOPATIA
			cardiopatia = scheda.Element("Cardiopatia") != null ? scheda.Element("Cardiopatia").Value : string.Empty; // heart failure
			fibrillazioneAtriale = scheda.Element("FibrillazioneAtriale") != null ? scheda.Element("FibrillazioneAtriale").Value : string.Empty; // atrial fibrillation
			valvulopatia = scheda.Element("Valvulopatia") != null ? scheda.Element("Valvulopatia").Value : string.Empty; // valvular heart disease
			infarto = scheda.Element("Infarto") != null ? scheda.Element("Infarto").Value : string.Empty; // ischemic heart disease
			cardiopatieCongenite = scheda.Element("CardiopatieCongenite") != null ? scheda.Element("CardiopatieCongenite").Value : string.Empty; // congenital heart disease
			bpco = scheda.Element("BPCO") != null ? scheda.Element("BPCO").Value : string.Empty; // chronic obstructive pulmonary
			// The element name begins with "Ridotta", while the property TolleranzaSforzo does
			// not, so XML written from property names would not be read back here.
			tolleranzasSforzo = scheda.Element("RidottaTolleranzaSforzo") != null ? scheda.Element("RidottaTolleranzaSforzo").Value : string.Empty; // heart failure

			ritenzioneIdrica = scheda.Element("RitenzioneFluidi") != null ? scheda.Element("RitenzioneFluidi").Value : string.Empty; //Recurrent congestion



			// The element is AnnoEcocardiografia, while the property is AnnoEcocardio, and the
			// year comes through as raw text.
			annoEcocardio = scheda.Element("AnnoEcocardiografia") != null ? scheda.Element("AnnoEcocardiografia").Value : string.Empty;
			frazioneEiezione = scheda.Element("FrazioneEiezione") != null ? scheda.Element("FrazioneEiezione").Value : string.Empty;
			annoECG = scheda.Element("AnnoECG") != null ? scheda.Element("AnnoECG").Value : string.Empty;

			angioplastica = scheda.Element("Angioplastica") != null ? scheda.Element("Angioplastica").Value : string.Empty;
			bypass = scheda.Element("Bypass") != null ? scheda.Element("Bypass").Value : string.Empty;
			// The element is Pacemaker and the property is PaceMaker. Since the lookup is
			// case-sensitive, the element name must be written exactly as here.
			pacemaker = scheda.Element("Pacemaker") != null ? scheda.Element("Pacemaker").Value : string.Empty; // Pacemaker or CRT-P
			icd = scheda.Element("ICD") != null ? scheda.Element("ICD").Value : string.Empty; //Implantable cardioverter defibrillator
			resincronizzazione = scheda.Element("ResincronizzazioneCardiaca") != null ? scheda.Element("ResincronizzazioneCardiaca").Value : string.Empty; // conventional pacemaker (CRT-P) or with defibrillator (CRT-D)
			chirurgiaValvolare = scheda.Element("ChirurgiaValvolare") != null ? scheda.Element("ChirurgiaValvolare").Value : string.Empty; //valve replacement
			trapianto = scheda.Element("Trapianto") != null ? scheda.Element("Trapianto").Value : string.Empty; // heart transplant


			// The drug-class elements use the same names as their properties, so these lines map
			// one to one.
			aceInibitori = scheda.Element("AceInibitori") != null ? scheda.Element("AceInibitori").Value : string.Empty;
			betabloccanti = scheda.Element("Betabloccanti") != null ? scheda.Element("Betabloccanti").Value : string.Empty;
			diuretici = scheda.Element("Diuretici") != null ? scheda.Element("Diuretici").Value : string.Empty;
			antagonistiAldosterone = scheda.Element("AntagonistiAldosterone") != null ? scheda.Element("AntagonistiAldosterone").Value : string.Empty;
			arb = scheda.Element("ARB") != null ? scheda.Element("ARB").Value : string.Empty;
			digitale = scheda.Element("Digitale") != null ? scheda.Element("Digitale").Value : string.Empty;
			nitrati = scheda.Element("Nitrati") != null ? scheda.Element("Nitrati").Value : string.Empty;
			calcioAntagonisti = scheda.Element("CalcioAntagonisti") != null ? scheda.Element("CalcioAntagonisti").Value : string.Empty;
			antiaritmici = scheda.Element("Antiaritmici") != null ? scheda.Element("Antiaritmici").Value : string.Empty;


			anticoagulantiOrali = scheda.Element("AnticoagulantiOrali") != null ? scheda.Element("AnticoagulantiOrali").Value : string.Empty;
			antiaggreganti = scheda.Element("Antiaggreganti") != null ? scheda.Element("Antiaggreganti").Value : string.Empty;
			eritropoietina = scheda.Element("Eritropoietina") != null ? scheda.Element("Eritropoietina").Value : string.Empty;
			statine = scheda.Element("Statine") != null ? scheda.Element("Statine").Value : string.Empty;

			// The three learning and self-management fields come from elements whose names equal
			// their property names, so they round-trip directly.
			ostacoli1 = scheda.Element("OstacoliApprendimento1") != null ? scheda.Element("OstacoliApprendimento1").Value : string.Empty; //riferito
			ostacoli2 = scheda.Element("OstacoliApprendimento2") != null ? scheda.Element("OstacoliApprendimento2").Value : string.Empty; // osservati dal medico
			autogestione = scheda.Element("CapacitaAutogestione") != null ? scheda.Element("CapacitaAutogestione").Value : string.Empty; // secondo medico



			// Last element read. Any element in scheda not listed in this constructor is ignored.
			inserimentoGI = scheda.Element("InserimentoGI") != null ? scheda.Element("InserimentoGI").Value : string.Empty;
		}
		#endregion

		#region metodi pubblici 

		#region Dati del centro medico, paziente e dati anagrafici

		/// <summary>
		/// Each property below is a plain pass-through to its field. Setters store null or any text
		/// as given, so after construction a value can become null even though both constructors
		/// never leave one null.
		/// </summary>
		public string CodiceMedico
		{
			get { return codiceMedico; }
			set { codiceMedico = value; }
		}

		public string Medico
		{
			get { return medico; }
			set { medico = value; }
		}

		public string DataCompilazione
		{
			get { return dataCompilazione; }
			set { dataCompilazione = value; }
		}


		/// <summary>
		/// Gives the value read from the Distretto element, or "" if it was missing.
		/// </summary>
		public string Distretto
		{
			get { return distretto; }
			set { distretto = value; }
		}

		public string Nascita
		{
			get { return nascita; }
			set { nascita = value; }
		}

		public string Riferimento
		{
			get { return riferimento; }
			set { riferimento = value; }
		}

		#endregion 

		#region Quadro clinico

		/// <summary>
		/// The property is Stadio, while the XML element is StadiazioneScompenso.
		/// </summary>
		public string Stadio
		{
			get { return stadio; }
			set { stadio = value; }
		}

		/// <summary>
		/// The property name matches the XML element ClasseNYHA, not the field nyha.
		/// </summary>
		public string ClasseNYHA
		{
			get { return nyha; }
			set { nyha = value; }
		}

		public string InsorgenzaScompenso
		{
			get { return insorgenzaScompenso; }
			set { insorgenzaScompenso = value; }
		}

		public string CausaScompenso
		{
			get { return causa; }
			set { causa = value; }
		}

		#endregion

		#region Condizioni della vita quotidiana

		/// <summary>
		/// These properties return whatever text the form held, with no mapping to a yes or no
		/// value.
		/// </summary>
		public string ViveSolo
		{
			get { return viveSolo; }
			set { viveSolo = value; }
		}

		public string Autonomo
		{
			get { return autonomo; }
			set { autonomo = value; }
		}

		public string Mobilita
		{
			get { return mobilita; }
			set { mobilita = value; }
		}
		
		#endregion

		#region Fattori di rischio cardiovascolare e altre condizioni coesistenti

		/// <summary>
		/// Eight of these nine risk-factor properties share the XML element names. Ricoveri,
		/// FamiliaritaMCV and PatologieTiroidee match their elements, not their fields.
		/// </summary>
		public string VisitaCardiologica
		{
			get { return visitaCardiologica; }
			set { visitaCardiologica = value; }
		}

		public string Fumo
		{
			get { return fumo; }
			set { fumo = value; }
		}

		public string Ipertensione
		{
			get { return ipertensione; }
			set { ipertensione = value; }
		}

		public string ConsumoAlcool
		{
			get { return consumoAlcool; }
			set { consumoAlcool = value; }
		}

		public string Diabete
		{
			get { return diabete; }
			set { diabete = value; }
		}

		public string Dislipidemia
		{
			get { return dislipidemia; }
			set { dislipidemia = value; }
		}

		public string FamiliaritaMCV
		{
			get { return familiarita; }
			set { familiarita = value; }
		}

		public string PatologieTiroidee
		{
			get { return tiroide; }
			set { tiroide = value; }
		}

		public string Ricoveri
		{
			get { return ricoveri; }
			set { ricoveri = value; }
		}

		#endregion

		#region Dati obiettivi patologia cardiaca (cardiopatie)

		public string Cardiopatia // heart failure
		{
			get { return cardiopatia; }
			set { cardiopatia = value; }
		}

		public string FibrillazioneAtriale // atrial fibrillation
		{
			get { return fibrillazioneAtriale; }
			set { fibrillazioneAtriale = value; }
		}

		public string Valvulopatia // valvular heart disease
		{
			get { return valvulopatia; }
			set { valvulopatia = value; }
		}

		public string Infarto // ischemic heart disease
		{
			get { return infarto; }
			set { infarto = value; }
		}

		public string CardiopatieCongenite // congenital heart disease
		{
			get { return cardiopatieCongenite; }
			set { cardiopatieCongenite = value; }
		}

		public string BPCO // chronic obstructive pulmonary
		{
			get { return bpco; }
			set { bpco = value; }
		}

		/// <summary>
		/// The property drops both the extra "s" of the field and the "Ridotta" prefix of the XML
		/// element.
		/// </summary>
		public string TolleranzaSforzo // heart failure
		{
			get { return tolleranzasSforzo; }
			set { tolleranzasSforzo = value; }
		}

		/// <summary>
		/// The property and the element share the name RitenzioneFluidi, while the field is
		/// ritenzioneIdrica.
		/// </summary>
		public string RitenzioneFluidi //Recurrent congestion
		{
			get { return ritenzioneIdrica; }
			set { ritenzioneIdrica = value; }
		}

		/// <summary>
		/// The property is AnnoEcocardio, but the element read is AnnoEcocardiografia.
		/// </summary>
		public string AnnoEcocardio
		{
			get { return annoEcocardio; }
			set { annoEcocardio = value; }
		}

		/// <summary>
		/// Returns the ejection fraction as the raw string read, or "" if it was missing. No range
		/// or number check is made.
		/// </summary>
		public string FrazioneEiezione
		{
			get { return frazioneEiezione; }
			set { frazioneEiezione = value; }
		}

		public string AnnoECG
		{
			get { return annoECG; }
			set { annoECG = value; }
		}

		#endregion

		#region Terapia farmacologica e invasiva

		public string Angioplastica
		{
			get { return angioplastica; }
			set { angioplastica = value; }
		}

		public string Bypass
		{
			get { return bypass; }
			set { bypass = value; }
		}

		/// <summary>
		/// The property capitalises the M, while the field and the XML element Pacemaker do not.
		/// </summary>
		public string PaceMaker // Pacemaker or CRT-P
		{
			get { return pacemaker; }
			set { pacemaker = value; }
		}

		public string ICD //Implantable cardioverter defibrillator
		{
			get { return icd; }
			set { icd = value; }
		}

		public string ResincronizzazioneCardiaca // conventional pacemaker (CRT-P) or with defibrillator (CRT-D)
		{
			get { return resincronizzazione; }
			set { resincronizzazione = value; }
		}

		public string ChirurgiaValvolare //valve replacement
		{
			get { return chirurgiaValvolare; }
			set { chirurgiaValvolare = value; }
		}

		public string Trapianto // heart transplant
		{
			get { return trapianto; }
			set { trapianto = value; }
		}

		public string AceInibitori
		{
			get { return aceInibitori; }
			set { aceInibitori = value; }
		}

		public string Betabloccanti
		{
			get { return betabloccanti; }
			set { betabloccanti = value; }
		}

		public string Diuretici
		{
			get { return diuretici; }
			set { diuretici = value; }
		}

		public string AntagonistiAldosterone
		{
			get { return antagonistiAldosterone; }
			set { antagonistiAldosterone = value; }
		}

		public string ARB
		{
			get { return arb; }
			set { arb = value; }
		}

		public string Digitale
		{
			get { return digitale; }
			set { digitale = value; }
		}

		public string Nitrati
		{
			get { return nitrati; }
			set { nitrati = value; }
		}

		public string CalcioAntagonisti
		{
			get { return calcioAntagonisti; }
			set { calcioAntagonisti = value; }
		}

		public string Antiaritmici
		{
			get { return antiaritmici; }
			set { antiaritmici = value; }
		}

		/// <summary>
		/// Treatment properties, each returning the text read from the element of the same name.
		/// </summary>
		public string AnticoagulantiOrali // Oral anticoagulants for stroke prevention
		{
			get { return anticoagulantiOrali; }
			set { anticoagulantiOrali = value; }
		}

		public string Antiaggreganti // Antiplatelet therapy for coronary stent
		{
			get { return antiaggreganti; }
			set { antiaggreganti = value; }
		}

		public string Eritropoietina
		{
			get { return eritropoietina; }
			set { eritropoietina = value; }
		}

		public string Statine // Lipid-lowering therapy (statins) for atherosclerotic disease
		{
			get { return statine; }
			set { statine = value; }
		}

		#endregion

		#region Dati sul paziente in relazione alla gestione della piattaforma telematica

		/// <summary>
		/// The property names here match the XML elements, while the fields use the shorter names
		/// ostacoli1, ostacoli2 and autogestione.
		/// </summary>
		public string OstacoliApprendimento1 //riferito.
		{
			get { return ostacoli1; }
			set { ostacoli1 = value; }
		}

		public string OstacoliApprendimento2 // osservati dal medico
		{
			get { return ostacoli2; }
			set { ostacoli2 = value; }
		}

		public string CapacitaAutogestione // secondo medico
		{
			get { return autogestione; }
			set { autogestione = value; }
		}

		/// <summary>
		/// Last property. It mirrors the InserimentoGI element read at the end of the XML
		/// constructor.
		/// </summary>
		public string InserimentoGI
		{
			get { return inserimentoGI; }
			set { inserimentoGI = value; }
		}
		#endregion
		#endregion


	}
}
