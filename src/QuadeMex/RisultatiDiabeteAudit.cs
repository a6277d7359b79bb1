using System;
using System.Xml.Serialization;

namespace Quick_Diabete_2.QuadeMex {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.auditclinico.example/")]
    public class RisultatiDiabeteAudit {

        private RisultatiDiabeteAuditDiagnosi diagnosiField;

        private RisultatiDiabeteAuditEtaSesso etaSessoField;

        private RisultatiDiabeteAuditFollowUp followUpField;

        private RisultatiDiabeteAuditRegistrazioniAnno registrazioniAnnoField;

        private RisultatiDiabeteAuditBMI bMIField;

        private RisultatiDiabeteAuditFRPrimari fRPrimariField;

        private RisultatiDiabeteAuditFRMultipli fRMultipliField;

        private RisultatiDiabeteAuditDannoOrgano dannoOrganoField;

        private RisultatiDiabeteAuditTerapiaInCorso terapiaInCorsoField;

        private string versioneField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiDiabeteAuditDiagnosi Diagnosi {
            get {
                return this.diagnosiField;
            }
            set {
                this.diagnosiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiDiabeteAuditEtaSesso EtaSesso {
            get {
                return this.etaSessoField;
            }
            set {
                this.etaSessoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiDiabeteAuditFollowUp FollowUp {
            get {
                return this.followUpField;
            }
            set {
                this.followUpField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiDiabeteAuditRegistrazioniAnno RegistrazioniAnno {
            get {
                return this.registrazioniAnnoField;
            }
            set {
                this.registrazioniAnnoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiDiabeteAuditBMI BMI {
            get {
                return this.bMIField;
            }
            set {
                this.bMIField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiDiabeteAuditFRPrimari FRPrimari {
            get {
                return this.fRPrimariField;
            }
            set {
                this.fRPrimariField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiDiabeteAuditFRMultipli FRMultipli {
            get {
                return this.fRMultipliField;
            }
            set {
                this.fRMultipliField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiDiabeteAuditDannoOrgano DannoOrgano {
            get {
                return this.dannoOrganoField;
            }
            set {
                this.dannoOrganoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RisultatiDiabeteAuditTerapiaInCorso TerapiaInCorso {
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
