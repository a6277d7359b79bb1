namespace Quick_Diabete_2.QuadeMex_Test {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.belrario.com/")]
    public class RisultatiDiabeteAuditEtaSesso {
        
        private int numeroPazientiRilevazioneEtaField;
        
        private decimal etaMediaField;
        
        private int numeroPazientiRilevazioneSessoField;
        
        private int numeroFemmineField;
        
        private int numeroMaschiField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiRilevazioneEta {
            get {
                return this.numeroPazientiRilevazioneEtaField;
            }
            set {
                this.numeroPazientiRilevazioneEtaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal EtaMedia {
            get {
                return this.etaMediaField;
            }
            set {
                this.etaMediaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiRilevazioneSesso {
            get {
                return this.numeroPazientiRilevazioneSessoField;
            }
            set {
                this.numeroPazientiRilevazioneSessoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroFemmine {
            get {
                return this.numeroFemmineField;
            }
            set {
                this.numeroFemmineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroMaschi {
            get {
                return this.numeroMaschiField;
            }
            set {
                this.numeroMaschiField = value;
            }
        }
    }
}
