using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Quick_Diabete_2.PriviRo
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.openetica.com/")]
    public class SchedaASMA
    {
        private string numeroSigaretteDieField;
        private string diagnosiStadiazioneField;
        private string fumoField;
        private decimal anniField;
        private bool anniFieldSpecified;
        private string sintomiDiurniField;
        private string sintomiNotturniField;
        private bool riniteField;
        private bool riniteFieldSpecified;
        private bool familiaritaASMAField;
        private bool familiaritaASMAFieldSpecified;
        private decimal packyearsField;
        private bool packyearsFieldSpecified;
        private string riacutizzazioniASMAField;
        private string terapiaInCorsoASMAField;
        private decimal fEV1FEV1teorField;
        private bool fEV1FEV1teorFieldSpecified;
        private decimal fEV1PEFField;
        private bool fEV1PEFFieldSpecified;
        private string disassuefazioneTabagicaField;
        private string riacutizzazioniPerAnnoField;
        private string cicliSteroidiPerAnnoField;
        private string cicliATBPerAnnoField;
        private string visitePneumPerAnnoField;
        private string accessiPSPerAnnoField;
        private string ricoveriPerAnnoField;
        private bool vaccinazioneAntiinfluenzaleField;
        private bool vaccinazioneAntiinfluenzaleFieldSpecified;
        private string sintomiDiurniGradoControlloField;
        private string sintomiNotturniGradoControlloField;
        private string limitazioneAttivitaField;
        private string necessitaFarmacoAlBisognoField;
        private decimal fEV1FEV1teorGradoControlloField;
        private bool fEV1FEV1teorGradoControlloFieldSpecified;
        private string riacutizzazioniAsmaGradoControlloField;
        private string gradoControlloField;
        private string cognomeField;
        private string nomeField;
        private string etaField;
        private string sessoField;
        private decimal pesoField;
        private bool pesoFieldSpecified;
        private string altezzaField;
        private decimal bMIField;
        private bool bMIFieldSpecified;
        private string codicePazienteField;
        private string codiceFiscaleField;
        private System.DateTime dataVisitaField;
        private string autoreField;
        private string reportField;
        private string consensoGestioneIntegrataField;
        private string versioneField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string NumeroSigaretteDie
        {
            get { return this.numeroSigaretteDieField; }
            set { this.numeroSigaretteDieField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DiagnosiStadiazione
        {
            get { return this.diagnosiStadiazioneField; }
            set { this.diagnosiStadiazioneField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Fumo
        {
            get { return this.fumoField; }
            set { this.fumoField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Anni
        {
            get { return this.anniField; }
            set { this.anniField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnniSpecified
        {
            get { return this.anniFieldSpecified; }
            set { this.anniFieldSpecified = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SintomiDiurni
        {
            get { return this.sintomiDiurniField; }
            set { this.sintomiDiurniField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SintomiNotturni
        {
            get { return this.sintomiNotturniField; }
            set { this.sintomiNotturniField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool Rinite
        {
            get { return this.riniteField; }
            set { this.riniteField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RiniteSpecified
        {
            get { return this.riniteFieldSpecified; }
            set { this.riniteFieldSpecified = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool FamiliaritaASMA
        {
            get { return this.familiaritaASMAField; }
            set { this.familiaritaASMAField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FamiliaritaASMASpecified
        {
            get { return this.familiaritaASMAFieldSpecified; }
            set { this.familiaritaASMAFieldSpecified = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Packyears
        {
            get { return this.packyearsField; }
            set { this.packyearsField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PackyearsSpecified
        {
            get { return this.packyearsFieldSpecified; }
            set { this.packyearsFieldSpecified = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RiacutizzazioniASMA
        {
            get { return this.riacutizzazioniASMAField; }
            set { this.riacutizzazioniASMAField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TerapiaInCorsoASMA
        {
            get { return this.terapiaInCorsoASMAField; }
            set { this.terapiaInCorsoASMAField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal FEV1FEV1teor
        {
            get { return this.fEV1FEV1teorField; }
            set { this.fEV1FEV1teorField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FEV1FEV1teorSpecified
        {
            get { return this.fEV1FEV1teorFieldSpecified; }
            set { this.fEV1FEV1teorFieldSpecified = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal FEV1PEF
        {
            get { return this.fEV1PEFField; }
            set { this.fEV1PEFField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FEV1PEFSpecified
        {
            get { return this.fEV1PEFFieldSpecified; }
            set { this.fEV1PEFFieldSpecified = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DisassuefazioneTabagica
        {
            get { return this.disassuefazioneTabagicaField; }
            set { this.disassuefazioneTabagicaField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string RiacutizzazioniPerAnno
        {
            get { return this.riacutizzazioniPerAnnoField; }
            set { this.riacutizzazioniPerAnnoField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string CicliSteroidiPerAnno
        {
            get { return this.cicliSteroidiPerAnnoField; }
            set { this.cicliSteroidiPerAnnoField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string CicliATBPerAnno
        {
            get { return this.cicliATBPerAnnoField; }
            set { this.cicliATBPerAnnoField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string VisitePneumPerAnno
        {
            get { return this.visitePneumPerAnnoField; }
            set { this.visitePneumPerAnnoField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string AccessiPSPerAnno
        {
            get { return this.accessiPSPerAnnoField; }
            set { this.accessiPSPerAnnoField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string RicoveriPerAnno
        {
            get { return this.ricoveriPerAnnoField; }
            set { this.ricoveriPerAnnoField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool VaccinazioneAntiinfluenzale
        {
            get { return this.vaccinazioneAntiinfluenzaleField; }
            set { this.vaccinazioneAntiinfluenzaleField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VaccinazioneAntiinfluenzaleSpecified
        {
            get { return this.vaccinazioneAntiinfluenzaleFieldSpecified; }
            set { this.vaccinazioneAntiinfluenzaleFieldSpecified = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SintomiDiurniGradoControllo
        {
            get { return this.sintomiDiurniGradoControlloField; }
            set { this.sintomiDiurniGradoControlloField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SintomiNotturniGradoControllo
        {
            get { return this.sintomiNotturniGradoControlloField; }
            set { this.sintomiNotturniGradoControlloField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LimitazioneAttivita
        {
            get { return this.limitazioneAttivitaField; }
            set { this.limitazioneAttivitaField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NecessitaFarmacoAlBisogno
        {
            get { return this.necessitaFarmacoAlBisognoField; }
            set { this.necessitaFarmacoAlBisognoField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal FEV1FEV1teorGradoControllo
        {
            get { return this.fEV1FEV1teorGradoControlloField; }
            set { this.fEV1FEV1teorGradoControlloField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FEV1FEV1teorGradoControlloSpecified
        {
            get { return this.fEV1FEV1teorGradoControlloFieldSpecified; }
            set { this.fEV1FEV1teorGradoControlloFieldSpecified = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RiacutizzazioniAsmaGradoControllo
        {
            get { return this.riacutizzazioniAsmaGradoControlloField; }
            set { this.riacutizzazioniAsmaGradoControlloField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string GradoControllo
        {
            get { return this.gradoControlloField; }
            set { this.gradoControlloField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Cognome
        {
            get { return this.cognomeField; }
            set { this.cognomeField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Nome
        {
            get { return this.nomeField; }
            set { this.nomeField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string Eta
        {
            get { return this.etaField; }
            set { this.etaField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Sesso
        {
            get { return this.sessoField; }
            set { this.sessoField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Peso
        {
            get { return this.pesoField; }
            set { this.pesoField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PesoSpecified
        {
            get { return this.pesoFieldSpecified; }
            set { this.pesoFieldSpecified = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string Altezza
        {
            get { return this.altezzaField; }
            set { this.altezzaField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal BMI
        {
            get { return this.bMIField; }
            set { this.bMIField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BMISpecified
        {
            get { return this.bMIFieldSpecified; }
            set { this.bMIFieldSpecified = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CodicePaziente
        {
            get { return this.codicePazienteField; }
            set { this.codicePazienteField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CodiceFiscale
        {
            get { return this.codiceFiscaleField; }
            set { this.codiceFiscaleField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "date")]
        public System.DateTime DataVisita
        {
            get { return this.dataVisitaField; }
            set { this.dataVisitaField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Autore
        {
            get { return this.autoreField; }
            set { this.autoreField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Report
        {
            get { return this.reportField; }
            set { this.reportField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ConsensoGestioneIntegrata
        {
            get { return this.consensoGestioneIntegrataField; }
            set { this.consensoGestioneIntegrataField = value; }
        }

        /// <remarks/>
        [XmlAttribute()]
        public string versione
        {
            get { return this.versioneField; }
            set { this.versioneField = value; }
        }
    }
}
