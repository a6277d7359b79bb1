namespace Quick_Diabete_2.PriviRo
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.belrario.com/")]
    public class SchedaDislipidemie
    {
        
        private string pASistolicaPrimaMisurazioneField;
        
        private string pASistolicaSecondaMisurazioneField;
        
        private string pADiastolicaPrimaMisurazioneField;
        
        private string pADiastolicaSecondaMisurazioneField;
        
        private bool terapiaAntipertensivaInCorsoField;

        private bool terapiaAntipertensivaInCorsoFieldSpecified;

        private bool precedentiEventiCardiovascolariField;
        
        private bool precedentiEventiCardiovascolariFieldSpecified;
        
        private string calcoloRCVIndividualeCuoreISSField;
        
        private string calcoloRCVCartaCuoreISSField;
        
        private bool diabeteField;

        private bool diabeteFieldSpecified;
        
        private bool terapiaIpocolesterolemizzanteField;

        private bool terapiaIpocolesterolemizzanteFieldSpecified;
        
        private bool eventiCVNota13Field;

        private bool eventiCVNota13FieldSpecified;
        
        private decimal colesteroloLDLField;

        private bool colesteroloLDLFieldSpecified;
        
        private decimal colesteroloHDLField;

        private bool colesteroloHDLFieldSpecified;
        
        private decimal trigliceridemiaField;

        private bool trigliceridemiaFieldSpecified;
        
        private decimal colesteroloTotaleField;

        private bool colesteroloTotaleFieldSpecified;
        
        private string livelloRCVPreTrattamentoField;
        
        private string livelloLDLPreTrattamentoField;
        
        private string targetLDLField;
        
        private decimal riduzioneLDLTargetField;

        private bool riduzioneLDLTargetFieldSpecified;

        private bool pregressoInfartoField;

        private bool pregressoInfartoFieldSpecified;

        private bool dislipidemiaFamiliareField;

        private bool dislipidemiaFamiliareFieldSpecified;

        private bool iperlipidemiaFarmacologicaField;

        private bool iperlipidemiaFarmacologicaFieldSpecified;

        private bool iperlipidemiaIRCField;

        private bool iperlipidemiaIRCFieldSpecified;
        
        private string cognomeField;
        
        private string nomeField;
        
        private string etaField;
        
        private string sessoField;

        private decimal pesoField;

        private bool pesoFieldSpecified;
        
        private string altezzaField;
        
        private decimal bMIField;

        private bool bMIFieldSpecified;

        private decimal circonferenzaAddomeField;

        private bool circonferenzaAddomeFieldSpecified;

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
        public string PASistolicaPrimaMisurazione
        {
            get
            {
                return this.pASistolicaPrimaMisurazioneField;
            }
            set
            {
                this.pASistolicaPrimaMisurazioneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string PASistolicaSecondaMisurazione
        {
            get
            {
                return this.pASistolicaSecondaMisurazioneField;
            }
            set
            {
                this.pASistolicaSecondaMisurazioneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string PADiastolicaPrimaMisurazione
        {
            get
            {
                return this.pADiastolicaPrimaMisurazioneField;
            }
            set
            {
                this.pADiastolicaPrimaMisurazioneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string PADiastolicaSecondaMisurazione
        {
            get
            {
                return this.pADiastolicaSecondaMisurazioneField;
            }
            set
            {
                this.pADiastolicaSecondaMisurazioneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool TerapiaAntipertensivaInCorso
        {
            get
            {
                return this.terapiaAntipertensivaInCorsoField;
            }
            set
            {
                this.terapiaAntipertensivaInCorsoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TerapiaAntipertensivaInCorsoSpecified
        {
            get
            {
                return this.terapiaAntipertensivaInCorsoFieldSpecified;
            }
            set
            {
                this.terapiaAntipertensivaInCorsoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool PrecedentiEventiCardiovascolari
        {
            get
            {
                return this.precedentiEventiCardiovascolariField;
            }
            set
            {
                this.precedentiEventiCardiovascolariField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrecedentiEventiCardiovascolariSpecified
        {
            get
            {
                return this.precedentiEventiCardiovascolariFieldSpecified;
            }
            set
            {
                this.precedentiEventiCardiovascolariFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CalcoloRCVIndividualeCuoreISS
        {
            get
            {
                return this.calcoloRCVIndividualeCuoreISSField;
            }
            set
            {
                this.calcoloRCVIndividualeCuoreISSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CalcoloRCVCartaCuoreISS
        {
            get
            {
                return this.calcoloRCVCartaCuoreISSField;
            }
            set
            {
                this.calcoloRCVCartaCuoreISSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool Diabete
        {
            get
            {
                return this.diabeteField;
            }
            set
            {
                this.diabeteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiabeteSpecified
        {
            get
            {
                return this.diabeteFieldSpecified;
            }
            set
            {
                this.diabeteFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool TerapiaIpocolesterolemizzante
        {
            get
            {
                return this.terapiaIpocolesterolemizzanteField;
            }
            set
            {
                this.terapiaIpocolesterolemizzanteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TerapiaIpocolesterolemizzanteSpecified
        {
            get
            {
                return this.terapiaIpocolesterolemizzanteFieldSpecified;
            }
            set
            {
                this.terapiaIpocolesterolemizzanteFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool EventiCVNota13
        {
            get
            {
                return this.eventiCVNota13Field;
            }
            set
            {
                this.eventiCVNota13Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventiCVNota13Specified
        {
            get
            {
                return this.eventiCVNota13FieldSpecified;
            }
            set
            {
                this.eventiCVNota13FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ColesteroloLDL
        {
            get
            {
                return this.colesteroloLDLField;
            }
            set
            {
                this.colesteroloLDLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColesteroloLDLSpecified
        {
            get
            {
                return this.colesteroloLDLFieldSpecified;
            }
            set
            {
                this.colesteroloLDLFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ColesteroloHDL
        {
            get
            {
                return this.colesteroloHDLField;
            }
            set
            {
                this.colesteroloHDLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColesteroloHDLSpecified
        {
            get
            {
                return this.colesteroloHDLFieldSpecified;
            }
            set
            {
                this.colesteroloHDLFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Trigliceridemia
        {
            get
            {
                return this.trigliceridemiaField;
            }
            set
            {
                this.trigliceridemiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TrigliceridemiaSpecified
        {
            get
            {
                return this.trigliceridemiaFieldSpecified;
            }
            set
            {
                this.trigliceridemiaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal ColesteroloTotale
        {
            get
            {
                return this.colesteroloTotaleField;
            }
            set
            {
                this.colesteroloTotaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColesteroloTotaleSpecified
        {
            get
            {
                return this.colesteroloTotaleFieldSpecified;
            }
            set
            {
                this.colesteroloTotaleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LivelloRCVPreTrattamento
        {
            get
            {
                return this.livelloRCVPreTrattamentoField;
            }
            set
            {
                this.livelloRCVPreTrattamentoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string LivelloLDLPreTrattamento
        {
            get
            {
                return this.livelloLDLPreTrattamentoField;
            }
            set
            {
                this.livelloLDLPreTrattamentoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string TargetLDL
        {
            get
            {
                return this.targetLDLField;
            }
            set
            {
                this.targetLDLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal RiduzioneLDLTarget
        {
            get
            {
                return this.riduzioneLDLTargetField;
            }
            set
            {
                this.riduzioneLDLTargetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RiduzioneLDLTargetSpecified
        {
            get
            {
                return this.riduzioneLDLTargetFieldSpecified;
            }
            set
            {
                this.riduzioneLDLTargetFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool PregressoInfarto
        {
            get
            {
                return this.pregressoInfartoField;
            }
            set
            {
                this.pregressoInfartoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PregressoInfartoSpecified
        {
            get
            {
                return this.pregressoInfartoFieldSpecified;
            }
            set
            {
                this.pregressoInfartoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool DislipidemiaFamiliare
        {
            get
            {
                return this.dislipidemiaFamiliareField;
            }
            set
            {
                this.dislipidemiaFamiliareField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DislipidemiaFamiliareSpecified
        {
            get
            {
                return this.dislipidemiaFamiliareFieldSpecified;
            }
            set
            {
                this.dislipidemiaFamiliareFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool IperlipidemiaFarmacologica
        {
            get
            {
                return this.iperlipidemiaFarmacologicaField;
            }
            set
            {
                this.iperlipidemiaFarmacologicaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IperlipidemiaFarmacologicaSpecified
        {
            get
            {
                return this.iperlipidemiaFarmacologicaFieldSpecified;
            }
            set
            {
                this.iperlipidemiaFarmacologicaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool IperlipidemiaIRC
        {
            get
            {
                return this.iperlipidemiaIRCField;
            }
            set
            {
                this.iperlipidemiaIRCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IperlipidemiaIRCSpecified
        {
            get
            {
                return this.iperlipidemiaIRCFieldSpecified;
            }
            set
            {
                this.iperlipidemiaIRCFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Cognome
        {
            get
            {
                return this.cognomeField;
            }
            set
            {
                this.cognomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Nome
        {
            get
            {
                return this.nomeField;
            }
            set
            {
                this.nomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Eta
        {
            get
            {
                return this.etaField;
            }
            set
            {
                this.etaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Sesso
        {
            get
            {
                return this.sessoField;
            }
            set
            {
                this.sessoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal Peso
        {
            get
            {
                return this.pesoField;
            }
            set
            {
                this.pesoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PesoSpecified
        {
            get
            {
                return this.pesoFieldSpecified;
            }
            set
            {
                this.pesoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="integer")]
        public string Altezza
        {
            get
            {
                return this.altezzaField;
            }
            set
            {
                this.altezzaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal BMI
        {
            get
            {
                return this.bMIField;
            }
            set
            {
                this.bMIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BMISpecified
        {
            get
            {
                return this.bMIFieldSpecified;
            }
            set
            {
                this.bMIFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal CirconferenzaAddome
        {
            get
            {
                return this.circonferenzaAddomeField;
            }
            set
            {
                this.circonferenzaAddomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CirconferenzaAddomeSpecified
        {
            get
            {
                return this.circonferenzaAddomeFieldSpecified;
            }
            set
            {
                this.circonferenzaAddomeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool Fumo
        {
            get
            {
                return this.fumoField;
            }
            set
            {
                this.fumoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FumoSpecified
        {
            get
            {
                return this.fumoFieldSpecified;
            }
            set
            {
                this.fumoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Report
        {
            get
            {
                return this.reportField;
            }
            set
            {
                this.reportField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date")]
        public System.DateTime DataVisita
        {
            get
            {
                return this.dataVisitaField;
            }
            set
            {
                this.dataVisitaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CodiceFiscale
        {
            get
            {
                return this.codiceFiscaleField;
            }
            set
            {
                this.codiceFiscaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CodicePaziente
        {
            get
            {
                return this.codicePazienteField;
            }
            set
            {
                this.codicePazienteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Autore
        {
            get
            {
                return this.autoreField;
            }
            set
            {
                this.autoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ConsensoGestioneIntegrata
        {
            get
            {
                return this.consensoGestioneIntegrataField;
            }
            set
            {
                this.consensoGestioneIntegrataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string versione
        {
            get
            {
                return this.versioneField;
            }
            set
            {
                this.versioneField = value;
            }
        }
    }
}
