namespace Quick_Diabete_2.QuadeMex
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.openetica.com/")]
    public partial class RisultatiDiabeteAuditBMI {
        
        private int numeroPazientiBMIMin25Field;
        
        private int numeroPazientiBMITra25e27Field;
        
        private int numeroPazientiBMITra27e30Field;
        
        private int numeroPazientiBMIMag30Field;
        
        private int numeroPazientiMaschiCirconferenzaAddomeMin90Field;
        
        private int numeroPazientiMaschiCirconferenzaAddomeTra90e102Field;
        
        private int numeroPazientiMaschiCirconferenzaAddomeMag102Field;
        
        private int numeroPazientiFemmineCirconferenzaAddomeMin80Field;
        
        private int numeroPazientiFemmineCirconferenzaAddomeTra80e88Field;
        
        private int numeroPazientiFemmineCirconferenzaAddomeMag88Field;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiBMIMin25 {
            get {
                return this.numeroPazientiBMIMin25Field;
            }
            set {
                this.numeroPazientiBMIMin25Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiBMITra25e27 {
            get {
                return this.numeroPazientiBMITra25e27Field;
            }
            set {
                this.numeroPazientiBMITra25e27Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiBMITra27e30 {
            get {
                return this.numeroPazientiBMITra27e30Field;
            }
            set {
                this.numeroPazientiBMITra27e30Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiBMIMag30 {
            get {
                return this.numeroPazientiBMIMag30Field;
            }
            set {
                this.numeroPazientiBMIMag30Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiMaschiCirconferenzaAddomeMin90 {
            get {
                return this.numeroPazientiMaschiCirconferenzaAddomeMin90Field;
            }
            set {
                this.numeroPazientiMaschiCirconferenzaAddomeMin90Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiMaschiCirconferenzaAddomeTra90e102 {
            get {
                return this.numeroPazientiMaschiCirconferenzaAddomeTra90e102Field;
            }
            set {
                this.numeroPazientiMaschiCirconferenzaAddomeTra90e102Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiMaschiCirconferenzaAddomeMag102 {
            get {
                return this.numeroPazientiMaschiCirconferenzaAddomeMag102Field;
            }
            set {
                this.numeroPazientiMaschiCirconferenzaAddomeMag102Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiFemmineCirconferenzaAddomeMin80 {
            get {
                return this.numeroPazientiFemmineCirconferenzaAddomeMin80Field;
            }
            set {
                this.numeroPazientiFemmineCirconferenzaAddomeMin80Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiFemmineCirconferenzaAddomeTra80e88 {
            get {
                return this.numeroPazientiFemmineCirconferenzaAddomeTra80e88Field;
            }
            set {
                this.numeroPazientiFemmineCirconferenzaAddomeTra80e88Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiFemmineCirconferenzaAddomeMag88 {
            get {
                return this.numeroPazientiFemmineCirconferenzaAddomeMag88Field;
            }
            set {
                this.numeroPazientiFemmineCirconferenzaAddomeMag88Field = value;
            }
        }
    }
}
