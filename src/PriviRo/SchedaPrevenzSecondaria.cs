namespace Quick_Diabete_2.PriviRo {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quademex.it")]
    public class SchedaPrevenzSecondaria {
        
        private string diagnosiStadiazioneField;
        
        private decimal glicemiaFPGField;
        
        private decimal glicemiapstcaricoField;
        
        private bool sintomiField;
        
        private bool glicosuriaField;
        
        private decimal glicemiaRandomField;
        
        private bool diabete1aDiagnosiField;
        
        private string terapiaInCorsoField;
        
        private string tipoprescrizioneField;
        
        private string motivazionePrescrittivaField;
        
        private decimal circonferenzaAddomeField;
        
        private decimal bMIField;
        
        private decimal emoglobinaGlicataHbA1cField;
        
        private bool mCVIschemiaField;
        
        private string automonitoraggioDiabeteField;
        
        private string disassuefazioneFumoField;
        
        private string promozioneAttivitaFisicaField;
        
        private string correttaAssunzioneAlcoolField;
        
        private int pASField;
        
        private int pADField;
        
        private int colesteroloHDLField;
        
        private int colesteroloTotaleField;
        
        private int trigliceridemiaField;
        
        private decimal colesteroloLDLField;
        
        private decimal uricemiaField;
        
        private bool terapiaIpocolesterolemizzanteField;
        
        private string livelloRCVField;
        
        private int livelloCLDLpreField;
        
        private int targetCLDLField;
        
        private string ridCLDLRaggTargetField;
        
        private decimal creatininemiaField;
        
        private decimal creatininaClearanceCockroftField;
        
        private decimal microalbuminuriaField;
        
        private string retinopatiaDiabeticaField;
        
        private string placcheEcodopplerField;
        
        private decimal winsorField;
        
        private string neuropatiaDiabeticaField;
        
        private string ecocardiografiaField;
        
        private string eCGField;
        
        private string piedeDiabeticoField;
        
        private string cognomeField;
        
        private string nomeField;
        
        private int etaField;
        
        private string sessoField;
        
        private decimal pesoField;
        
        private int altezzaField;
        
        private bool fumoField;
        
        private string codicePazienteField;
        
        private string codiceFiscaleField;
        
        private System.DateTime dataVisitaField;
        
        private string autoreField;
        
        private string reportField;
        
        private bool dannoOrganoField;
        
        private bool iperlipidemiaIRCField;
        
        private bool ricoveroOspedalieroField;
        
        private bool terapiaAntipertensivaField;
        
        private string fumatoreField;
        
        private int numeroSigaretteDieField;
        
        private int anniField;
        
        private decimal packYearsField;
        
        private string consensoGestioneIntegrataField;
        
        private string farmacoConsigliato1Field;
        
        private string farmacoConsigliato2Field;
        
        private string farmacoConsigliato3Field;
        
        private string esameUrineField;
        
        private string eOCardiovascolareField;
        
        private string eONeurologicoField;
        
        private decimal aSTField;
        
        private decimal aLTField;
        
        private decimal gGTField;
        
        private string emocromoField;
        
        private string consigliAlimentariField;
        
        private string complianceTerapiaField;
        
        private System.DateTime dataArruolamentoField;
        
        private Farmaco[] farmacoField;
        
        private string noteField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Glicemiapstcarico {
            get {
                return this.glicemiapstcaricoField;
            }
            set {
                this.glicemiapstcaricoField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal BMI {
            get {
                return this.bMIField;
            }
            set {
                this.bMIField = value;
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
        public int PAS {
            get {
                return this.pASField;
            }
            set {
                this.pASField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int PAD {
            get {
                return this.pADField;
            }
            set {
                this.pADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ColesteroloHDL {
            get {
                return this.colesteroloHDLField;
            }
            set {
                this.colesteroloHDLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int ColesteroloTotale {
            get {
                return this.colesteroloTotaleField;
            }
            set {
                this.colesteroloTotaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Trigliceridemia {
            get {
                return this.trigliceridemiaField;
            }
            set {
                this.trigliceridemiaField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Uricemia {
            get {
                return this.uricemiaField;
            }
            set {
                this.uricemiaField = value;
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
        public int LivelloCLDLpre {
            get {
                return this.livelloCLDLpreField;
            }
            set {
                this.livelloCLDLpreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int TargetCLDL {
            get {
                return this.targetCLDLField;
            }
            set {
                this.targetCLDLField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal CreatininaClearanceCockroft {
            get {
                return this.creatininaClearanceCockroftField;
            }
            set {
                this.creatininaClearanceCockroftField = value;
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
        public int Eta {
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Altezza {
            get {
                return this.altezzaField;
            }
            set {
                this.altezzaField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool DannoOrgano {
            get {
                return this.dannoOrganoField;
            }
            set {
                this.dannoOrganoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool IperlipidemiaIRC {
            get {
                return this.iperlipidemiaIRCField;
            }
            set {
                this.iperlipidemiaIRCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool RicoveroOspedaliero {
            get {
                return this.ricoveroOspedalieroField;
            }
            set {
                this.ricoveroOspedalieroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool TerapiaAntipertensiva {
            get {
                return this.terapiaAntipertensivaField;
            }
            set {
                this.terapiaAntipertensivaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Fumatore {
            get {
                return this.fumatoreField;
            }
            set {
                this.fumatoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroSigaretteDie {
            get {
                return this.numeroSigaretteDieField;
            }
            set {
                this.numeroSigaretteDieField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Anni {
            get {
                return this.anniField;
            }
            set {
                this.anniField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal PackYears {
            get {
                return this.packYearsField;
            }
            set {
                this.packYearsField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FarmacoConsigliato1 {
            get {
                return this.farmacoConsigliato1Field;
            }
            set {
                this.farmacoConsigliato1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FarmacoConsigliato2 {
            get {
                return this.farmacoConsigliato2Field;
            }
            set {
                this.farmacoConsigliato2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string FarmacoConsigliato3 {
            get {
                return this.farmacoConsigliato3Field;
            }
            set {
                this.farmacoConsigliato3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EsameUrine {
            get {
                return this.esameUrineField;
            }
            set {
                this.esameUrineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EOCardiovascolare {
            get {
                return this.eOCardiovascolareField;
            }
            set {
                this.eOCardiovascolareField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EONeurologico {
            get {
                return this.eONeurologicoField;
            }
            set {
                this.eONeurologicoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal AST {
            get {
                return this.aSTField;
            }
            set {
                this.aSTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ALT {
            get {
                return this.aLTField;
            }
            set {
                this.aLTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal GGT {
            get {
                return this.gGTField;
            }
            set {
                this.gGTField = value;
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
        public string ConsigliAlimentari {
            get {
                return this.consigliAlimentariField;
            }
            set {
                this.consigliAlimentariField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ComplianceTerapia {
            get {
                return this.complianceTerapiaField;
            }
            set {
                this.complianceTerapiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date")]
        public System.DateTime DataArruolamento {
            get {
                return this.dataArruolamentoField;
            }
            set {
                this.dataArruolamentoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Farmaco", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Farmaco[] Farmaco {
            get {
                return this.farmacoField;
            }
            set {
                this.farmacoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
    }
}
