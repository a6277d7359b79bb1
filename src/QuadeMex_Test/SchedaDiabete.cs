namespace Quick_Diabete_2.QuadeMex_Test {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quademex.it")]
    public class SchedaDiabete {
        
        private string diagnosiStadiazioneField;
        
        private decimal glicemiaFPGField;
        
        private bool glicemiaFPGFieldSpecified;
        
        private decimal glicemiapstcaricoField;
        
        private bool glicemiapstcaricoFieldSpecified;
        
        private bool sintomiField;
        
        private bool glicosuriaField;
        
        private decimal glicemiaRandomField;
        
        private bool glicemiaRandomFieldSpecified;
        
        private bool diabete1aDiagnosiField;
        
        private string terapiaInCorsoField;
        
        private string tipoprescrizioneField;
        
        private string motivazionePrescrittivaField;
        
        private decimal circonferenzaAddomeField;
        
        private bool circonferenzaAddomeFieldSpecified;
        
        private decimal bMIField;
        
        private bool bMIFieldSpecified;
        
        private decimal emoglobinaGlicataHbA1cField;
        
        private bool emoglobinaGlicataHbA1cFieldSpecified;
        
        private bool mCVIschemiaField;
        
        private string automonitoraggioDiabeteField;
        
        private string disassuefazioneFumoField;
        
        private string promozioneAttivitaFisicaField;
        
        private string correttaAssunzioneAlcoolField;
        
        private decimal pASField;
        
        private bool pASFieldSpecified;
        
        private decimal pADField;
        
        private bool pADFieldSpecified;
        
        private decimal colesteroloHDLField;
        
        private bool colesteroloHDLFieldSpecified;
        
        private decimal colesteroloTotaleField;
        
        private bool colesteroloTotaleFieldSpecified;
        
        private decimal trigliceridemiaField;
        
        private bool trigliceridemiaFieldSpecified;
        
        private decimal colesteroloLDLField;
        
        private bool colesteroloLDLFieldSpecified;
        
        private decimal uricemiaField;
        
        private bool uricemiaFieldSpecified;
        
        private bool terapiaIpocolesterolemizzanteField;
        
        private string livelloRCVField;
        
        private decimal livelloCLDLpreField;
        
        private bool livelloCLDLpreFieldSpecified;
        
        private decimal targetCLDLField;
        
        private bool targetCLDLFieldSpecified;
        
        private string ridCLDLRaggTargetField;
        
        private decimal creatininemiaField;
        
        private bool creatininemiaFieldSpecified;
        
        private decimal creatininaClearanceCockroftField;
        
        private bool creatininaClearanceCockroftFieldSpecified;
        
        private decimal microalbuminuriaField;
        
        private bool microalbuminuriaFieldSpecified;
        
        private string retinopatiaDiabeticaField;
        
        private string placcheEcodopplerField;
        
        private decimal winsorField;
        
        private bool winsorFieldSpecified;
        
        private string neuropatiaDiabeticaField;
        
        private string ecocardiografiaField;
        
        private string eCGField;
        
        private string piedeDiabeticoField;
        
        private string cognomeField;
        
        private string nomeField;
        
        private decimal etaField;
        
        private bool etaFieldSpecified;
        
        private string sessoField;
        
        private decimal pesoField;
        
        private bool pesoFieldSpecified;
        
        private decimal altezzaField;
        
        private bool altezzaFieldSpecified;
        
        private bool fumoField;
        
        private string codicePazienteField;
        
        private string codiceFiscaleField;
        
        private System.DateTime dataVisitaField;
        
        private string autoreField;
        
        private string reportField;
        
        private string versioneField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DiagnosiStadiazione {
            get {
                return this.diagnosiStadiazioneField;
            }
            set {
                this.diagnosiStadiazioneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal GlicemiaFPG {
            get {
                return this.glicemiaFPGField;
            }
            set {
                this.glicemiaFPGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GlicemiaFPGSpecified {
            get {
                return this.glicemiaFPGFieldSpecified;
            }
            set {
                this.glicemiaFPGFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Glicemiapstcarico {
            get {
                return this.glicemiapstcaricoField;
            }
            set {
                this.glicemiapstcaricoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GlicemiapstcaricoSpecified {
            get {
                return this.glicemiapstcaricoFieldSpecified;
            }
            set {
                this.glicemiapstcaricoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool Sintomi {
            get {
                return this.sintomiField;
            }
            set {
                this.sintomiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool Glicosuria {
            get {
                return this.glicosuriaField;
            }
            set {
                this.glicosuriaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal GlicemiaRandom {
            get {
                return this.glicemiaRandomField;
            }
            set {
                this.glicemiaRandomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GlicemiaRandomSpecified {
            get {
                return this.glicemiaRandomFieldSpecified;
            }
            set {
                this.glicemiaRandomFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool Diabete1aDiagnosi {
            get {
                return this.diabete1aDiagnosiField;
            }
            set {
                this.diabete1aDiagnosiField = value;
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
        public string Tipoprescrizione {
            get {
                return this.tipoprescrizioneField;
            }
            set {
                this.tipoprescrizioneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MotivazionePrescrittiva {
            get {
                return this.motivazionePrescrittivaField;
            }
            set {
                this.motivazionePrescrittivaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal CirconferenzaAddome {
            get {
                return this.circonferenzaAddomeField;
            }
            set {
                this.circonferenzaAddomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CirconferenzaAddomeSpecified {
            get {
                return this.circonferenzaAddomeFieldSpecified;
            }
            set {
                this.circonferenzaAddomeFieldSpecified = value;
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
        public bool MCVIschemia {
            get {
                return this.mCVIschemiaField;
            }
            set {
                this.mCVIschemiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AutomonitoraggioDiabete {
            get {
                return this.automonitoraggioDiabeteField;
            }
            set {
                this.automonitoraggioDiabeteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DisassuefazioneFumo {
            get {
                return this.disassuefazioneFumoField;
            }
            set {
                this.disassuefazioneFumoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PromozioneAttivitaFisica {
            get {
                return this.promozioneAttivitaFisicaField;
            }
            set {
                this.promozioneAttivitaFisicaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CorrettaAssunzioneAlcool {
            get {
                return this.correttaAssunzioneAlcoolField;
            }
            set {
                this.correttaAssunzioneAlcoolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal PAS {
            get {
                return this.pASField;
            }
            set {
                this.pASField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PASSpecified {
            get {
                return this.pASFieldSpecified;
            }
            set {
                this.pASFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal PAD {
            get {
                return this.pADField;
            }
            set {
                this.pADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PADSpecified {
            get {
                return this.pADFieldSpecified;
            }
            set {
                this.pADFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ColesteroloHDL {
            get {
                return this.colesteroloHDLField;
            }
            set {
                this.colesteroloHDLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColesteroloHDLSpecified {
            get {
                return this.colesteroloHDLFieldSpecified;
            }
            set {
                this.colesteroloHDLFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ColesteroloTotale {
            get {
                return this.colesteroloTotaleField;
            }
            set {
                this.colesteroloTotaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColesteroloTotaleSpecified {
            get {
                return this.colesteroloTotaleFieldSpecified;
            }
            set {
                this.colesteroloTotaleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Trigliceridemia {
            get {
                return this.trigliceridemiaField;
            }
            set {
                this.trigliceridemiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TrigliceridemiaSpecified {
            get {
                return this.trigliceridemiaFieldSpecified;
            }
            set {
                this.trigliceridemiaFieldSpecified = value;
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
        public bool TerapiaIpocolesterolemizzante {
            get {
                return this.terapiaIpocolesterolemizzanteField;
            }
            set {
                this.terapiaIpocolesterolemizzanteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LivelloRCV {
            get {
                return this.livelloRCVField;
            }
            set {
                this.livelloRCVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal LivelloCLDLpre {
            get {
                return this.livelloCLDLpreField;
            }
            set {
                this.livelloCLDLpreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LivelloCLDLpreSpecified {
            get {
                return this.livelloCLDLpreFieldSpecified;
            }
            set {
                this.livelloCLDLpreFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal TargetCLDL {
            get {
                return this.targetCLDLField;
            }
            set {
                this.targetCLDLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TargetCLDLSpecified {
            get {
                return this.targetCLDLFieldSpecified;
            }
            set {
                this.targetCLDLFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string RidCLDLRaggTarget {
            get {
                return this.ridCLDLRaggTargetField;
            }
            set {
                this.ridCLDLRaggTargetField = value;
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
        public string RetinopatiaDiabetica {
            get {
                return this.retinopatiaDiabeticaField;
            }
            set {
                this.retinopatiaDiabeticaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PlaccheEcodoppler {
            get {
                return this.placcheEcodopplerField;
            }
            set {
                this.placcheEcodopplerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Winsor {
            get {
                return this.winsorField;
            }
            set {
                this.winsorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WinsorSpecified {
            get {
                return this.winsorFieldSpecified;
            }
            set {
                this.winsorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NeuropatiaDiabetica {
            get {
                return this.neuropatiaDiabeticaField;
            }
            set {
                this.neuropatiaDiabeticaField = value;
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
        public string PiedeDiabetico {
            get {
                return this.piedeDiabeticoField;
            }
            set {
                this.piedeDiabeticoField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Eta {
            get {
                return this.etaField;
            }
            set {
                this.etaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EtaSpecified {
            get {
                return this.etaFieldSpecified;
            }
            set {
                this.etaFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Altezza {
            get {
                return this.altezzaField;
            }
            set {
                this.altezzaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AltezzaSpecified {
            get {
                return this.altezzaFieldSpecified;
            }
            set {
                this.altezzaFieldSpecified = value;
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
        public string CodiceFiscale {
            get {
                return this.codiceFiscaleField;
            }
            set {
                this.codiceFiscaleField = value;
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
        public string Autore {
            get {
                return this.autoreField;
            }
            set {
                this.autoreField = value;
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
