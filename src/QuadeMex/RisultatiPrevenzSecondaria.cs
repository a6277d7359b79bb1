namespace Quick_Diabete_2.QuadeMex {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.belrario.com/")]
    public class RisultatiPrevenzSecondaria {
        
        private RisultatiPrevenzSecondariaDiagnosi diagnosiField;
        
        private RisultatiPrevenzSecondariaEtaSesso etaSessoField;
        
        private RisultatiPrevenzSecondariaFollowUp followUpField;
        
        private RisultatiPrevenzSecondariaRegistrazioniAnno registrazioniAnnoField;
        
        private RisultatiPrevenzSecondariaBMI bMIField;
        
        private RisultatiPrevenzSecondariaFRPrimari fRPrimariField;
        
        private RisultatiPrevenzSecondariaFRMultipli fRMultipliField;
        
        private RisultatiPrevenzSecondariaDannoOrgano dannoOrganoField;
        
        private RisultatiPrevenzSecondariaTerapiaInCorso terapiaInCorsoField;
        
        private string versioneField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiPrevenzSecondariaDiagnosi Diagnosi {
            get {
                return this.diagnosiField;
            }
            set {
                this.diagnosiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiPrevenzSecondariaEtaSesso EtaSesso {
            get {
                return this.etaSessoField;
            }
            set {
                this.etaSessoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiPrevenzSecondariaFollowUp FollowUp {
            get {
                return this.followUpField;
            }
            set {
                this.followUpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiPrevenzSecondariaRegistrazioniAnno RegistrazioniAnno {
            get {
                return this.registrazioniAnnoField;
            }
            set {
                this.registrazioniAnnoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiPrevenzSecondariaBMI BMI {
            get {
                return this.bMIField;
            }
            set {
                this.bMIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiPrevenzSecondariaFRPrimari FRPrimari {
            get {
                return this.fRPrimariField;
            }
            set {
                this.fRPrimariField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiPrevenzSecondariaFRMultipli FRMultipli {
            get {
                return this.fRMultipliField;
            }
            set {
                this.fRMultipliField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiPrevenzSecondariaDannoOrgano DannoOrgano {
            get {
                return this.dannoOrganoField;
            }
            set {
                this.dannoOrganoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiPrevenzSecondariaTerapiaInCorso TerapiaInCorso {
            get {
                return this.terapiaInCorsoField;
            }
            set {
                this.terapiaInCorsoField = value;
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
