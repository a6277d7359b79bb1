namespace Quick_Diabete_2.PriviRo {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.belrario.com/")]
    public class SchedaIpertensione {
        
        private string pASistolicaField;
        
        private string pADiastolicaField;
        
        private string tipoMisurazionePressioneField;
        
        private string calcoloRCVESHESCField;
        
        private string terapiaInCorsoField;
        
        private string risultatoTerapiaField;
        
        private string calcoloRCVIndividualeCuoreISSField;
        
        private string fattoriDiRischioField;
        
        private bool sindromeMetabolicaField;
        
        private bool sindromeMetabolicaFieldSpecified;
        
        private bool diabeteField;
        
        private bool diabeteFieldSpecified;
        
        private bool dannoOrganoField;
        
        private bool dannoOrganoFieldSpecified;
        
        private bool patologieAssociateField;
        
        private bool patologieAssociateFieldSpecified;
        
        private decimal colesteroloLDLField;
        
        private bool colesteroloLDLFieldSpecified;
        
        private string colesteroloHDLField;
        
        private string colesteroloTotaleField;
        
        private string trigliceridemiaField;
        
        private decimal creatininemiaField;
        
        private bool creatininemiaFieldSpecified;
        
        private decimal creatininaClearanceCockroftField;
        
        private bool creatininaClearanceCockroftFieldSpecified;
        
        private decimal emoglobinaGlicataHbA1cField;
        
        private bool emoglobinaGlicataHbA1cFieldSpecified;
        
        private decimal potassiemiaField;
        
        private bool potassiemiaFieldSpecified;
        
        private string emocromoField;
        
        private decimal uricemiaField;
        
        private bool uricemiaFieldSpecified;
        
        private string urineField;
        
        private string retinopatiaIpertensivaFundusField;
        
        private bool insufficienzaRenaleCronicaField;
        
        private bool insufficienzaRenaleCronicaFieldSpecified;
        
        private decimal microalbuminuriaField;
        
        private bool microalbuminuriaFieldSpecified;
        
        private string arteriopatiaField;
        
        private string ecocardiografiaField;
        
        private string eCGField;
        
        private string cognomeField;
        
        private string nomeField;
        
        private string etaField;
        
        private string sessoField;
        
        private decimal pesoField;
        
        private bool pesoFieldSpecified;
        
        private string altezzaField;
        
        private decimal bMIField;
        
        private bool bMIFieldSpecified;
        
        private bool fumoField;
        
        private bool fumoFieldSpecified;
        
        private string reportField;
        
        private System.DateTime dataVisitaField;
        
        private string codiceFiscaleField;
        
        private string codicePazienteField;
        
        private string autoreField;
        
        private string consensoGestioneIntegrataField;
        
        private string versioneField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string PASistolica {
            get {
                return this.pASistolicaField;
            }
            set {
                this.pASistolicaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string PADiastolica {
            get {
                return this.pADiastolicaField;
            }
            set {
                this.pADiastolicaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TipoMisurazionePressione {
            get {
                return this.tipoMisurazionePressioneField;
            }
            set {
                this.tipoMisurazionePressioneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CalcoloRCVESHESC {
            get {
                return this.calcoloRCVESHESCField;
            }
            set {
                this.calcoloRCVESHESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TerapiaInCorso {
            get {
                return this.terapiaInCorsoField;
            }
            set {
                this.terapiaInCorsoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RisultatoTerapia {
            get {
                return this.risultatoTerapiaField;
            }
            set {
                this.risultatoTerapiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CalcoloRCVIndividualeCuoreISS {
            get {
                return this.calcoloRCVIndividualeCuoreISSField;
            }
            set {
                this.calcoloRCVIndividualeCuoreISSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FattoriDiRischio {
            get {
                return this.fattoriDiRischioField;
            }
            set {
                this.fattoriDiRischioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool SindromeMetabolica {
            get {
                return this.sindromeMetabolicaField;
            }
            set {
                this.sindromeMetabolicaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SindromeMetabolicaSpecified {
            get {
                return this.sindromeMetabolicaFieldSpecified;
            }
            set {
                this.sindromeMetabolicaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool Diabete {
            get {
                return this.diabeteField;
            }
            set {
                this.diabeteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiabeteSpecified {
            get {
                return this.diabeteFieldSpecified;
            }
            set {
                this.diabeteFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool DannoOrgano {
            get {
                return this.dannoOrganoField;
            }
            set {
                this.dannoOrganoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DannoOrganoSpecified {
            get {
                return this.dannoOrganoFieldSpecified;
            }
            set {
                this.dannoOrganoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool PatologieAssociate {
            get {
                return this.patologieAssociateField;
            }
            set {
                this.patologieAssociateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PatologieAssociateSpecified {
            get {
                return this.patologieAssociateFieldSpecified;
            }
            set {
                this.patologieAssociateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ColesteroloLDL {
            get {
                return this.colesteroloLDLField;
            }
            set {
                this.colesteroloLDLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColesteroloLDLSpecified {
            get {
                return this.colesteroloLDLFieldSpecified;
            }
            set {
                this.colesteroloLDLFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string ColesteroloHDL {
            get {
                return this.colesteroloHDLField;
            }
            set {
                this.colesteroloHDLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string ColesteroloTotale {
            get {
                return this.colesteroloTotaleField;
            }
            set {
                this.colesteroloTotaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Trigliceridemia {
            get {
                return this.trigliceridemiaField;
            }
            set {
                this.trigliceridemiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Creatininemia {
            get {
                return this.creatininemiaField;
            }
            set {
                this.creatininemiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreatininemiaSpecified {
            get {
                return this.creatininemiaFieldSpecified;
            }
            set {
                this.creatininemiaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal CreatininaClearanceCockroft {
            get {
                return this.creatininaClearanceCockroftField;
            }
            set {
                this.creatininaClearanceCockroftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreatininaClearanceCockroftSpecified {
            get {
                return this.creatininaClearanceCockroftFieldSpecified;
            }
            set {
                this.creatininaClearanceCockroftFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal EmoglobinaGlicataHbA1c {
            get {
                return this.emoglobinaGlicataHbA1cField;
            }
            set {
                this.emoglobinaGlicataHbA1cField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmoglobinaGlicataHbA1cSpecified {
            get {
                return this.emoglobinaGlicataHbA1cFieldSpecified;
            }
            set {
                this.emoglobinaGlicataHbA1cFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Potassiemia {
            get {
                return this.potassiemiaField;
            }
            set {
                this.potassiemiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PotassiemiaSpecified {
            get {
                return this.potassiemiaFieldSpecified;
            }
            set {
                this.potassiemiaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Emocromo {
            get {
                return this.emocromoField;
            }
            set {
                this.emocromoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Uricemia {
            get {
                return this.uricemiaField;
            }
            set {
                this.uricemiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UricemiaSpecified {
            get {
                return this.uricemiaFieldSpecified;
            }
            set {
                this.uricemiaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Urine {
            get {
                return this.urineField;
            }
            set {
                this.urineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RetinopatiaIpertensivaFundus {
            get {
                return this.retinopatiaIpertensivaFundusField;
            }
            set {
                this.retinopatiaIpertensivaFundusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool InsufficienzaRenaleCronica {
            get {
                return this.insufficienzaRenaleCronicaField;
            }
            set {
                this.insufficienzaRenaleCronicaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InsufficienzaRenaleCronicaSpecified {
            get {
                return this.insufficienzaRenaleCronicaFieldSpecified;
            }
            set {
                this.insufficienzaRenaleCronicaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Microalbuminuria {
            get {
                return this.microalbuminuriaField;
            }
            set {
                this.microalbuminuriaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MicroalbuminuriaSpecified {
            get {
                return this.microalbuminuriaFieldSpecified;
            }
            set {
                this.microalbuminuriaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Arteriopatia {
            get {
                return this.arteriopatiaField;
            }
            set {
                this.arteriopatiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Ecocardiografia {
            get {
                return this.ecocardiografiaField;
            }
            set {
                this.ecocardiografiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ECG {
            get {
                return this.eCGField;
            }
            set {
                this.eCGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Cognome {
            get {
                return this.cognomeField;
            }
            set {
                this.cognomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Nome {
            get {
                return this.nomeField;
            }
            set {
                this.nomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Eta {
            get {
                return this.etaField;
            }
            set {
                this.etaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Sesso {
            get {
                return this.sessoField;
            }
            set {
                this.sessoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Peso {
            get {
                return this.pesoField;
            }
            set {
                this.pesoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PesoSpecified {
            get {
                return this.pesoFieldSpecified;
            }
            set {
                this.pesoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Altezza {
            get {
                return this.altezzaField;
            }
            set {
                this.altezzaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal BMI {
            get {
                return this.bMIField;
            }
            set {
                this.bMIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BMISpecified {
            get {
                return this.bMIFieldSpecified;
            }
            set {
                this.bMIFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool Fumo {
            get {
                return this.fumoField;
            }
            set {
                this.fumoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FumoSpecified {
            get {
                return this.fumoFieldSpecified;
            }
            set {
                this.fumoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Report {
            get {
                return this.reportField;
            }
            set {
                this.reportField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date")]
        public System.DateTime DataVisita {
            get {
                return this.dataVisitaField;
            }
            set {
                this.dataVisitaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CodiceFiscale {
            get {
                return this.codiceFiscaleField;
            }
            set {
                this.codiceFiscaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CodicePaziente {
            get {
                return this.codicePazienteField;
            }
            set {
                this.codicePazienteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Autore {
            get {
                return this.autoreField;
            }
            set {
                this.autoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ConsensoGestioneIntegrata {
            get {
                return this.consensoGestioneIntegrataField;
            }
            set {
                this.consensoGestioneIntegrataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string versione {
            get {
                return this.versioneField;
            }
            set {
                this.versioneField = value;
            }
        }
    }
}
