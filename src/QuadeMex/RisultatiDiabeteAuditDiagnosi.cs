namespace Quick_Diabete_2.QuadeMex
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.openetica.com/")]
    public partial class RisultatiDiabeteAuditDiagnosi {
        
        private int totalePazientiGestitiQuickField;
        
        private int totaleAssistitiField;
        
        private bool totaleAssistitiFieldSpecified;
        
        private int totaleAssistitiDiabeticiField;
        
        private bool totaleAssistitiDiabeticiFieldSpecified;
        
        private int totalePazientiDiabeticiQuickField;
        
        private int totaleAlterataGlicemiaDigiunoField;
        
        private int totaleRidottaTolleranzaGlucosioField;
        
        private int numeroAlterataGlicemiaDigiunoField;
        
        private int numeroRidottaTolleranzaGlucosioField;
        
        private int numeroPazientiDiabeteMCVBaseIschemicaDocumentataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int TotalePazientiGestitiQuick {
            get {
                return this.totalePazientiGestitiQuickField;
            }
            set {
                this.totalePazientiGestitiQuickField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int TotaleAssistiti {
            get {
                return this.totaleAssistitiField;
            }
            set {
                this.totaleAssistitiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotaleAssistitiSpecified {
            get {
                return this.totaleAssistitiFieldSpecified;
            }
            set {
                this.totaleAssistitiFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int TotaleAssistitiDiabetici {
            get {
                return this.totaleAssistitiDiabeticiField;
            }
            set {
                this.totaleAssistitiDiabeticiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotaleAssistitiDiabeticiSpecified {
            get {
                return this.totaleAssistitiDiabeticiFieldSpecified;
            }
            set {
                this.totaleAssistitiDiabeticiFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int TotalePazientiDiabeticiQuick {
            get {
                return this.totalePazientiDiabeticiQuickField;
            }
            set {
                this.totalePazientiDiabeticiQuickField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int TotaleAlterataGlicemiaDigiuno {
            get {
                return this.totaleAlterataGlicemiaDigiunoField;
            }
            set {
                this.totaleAlterataGlicemiaDigiunoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int TotaleRidottaTolleranzaGlucosio {
            get {
                return this.totaleRidottaTolleranzaGlucosioField;
            }
            set {
                this.totaleRidottaTolleranzaGlucosioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroAlterataGlicemiaDigiuno {
            get {
                return this.numeroAlterataGlicemiaDigiunoField;
            }
            set {
                this.numeroAlterataGlicemiaDigiunoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroRidottaTolleranzaGlucosio {
            get {
                return this.numeroRidottaTolleranzaGlucosioField;
            }
            set {
                this.numeroRidottaTolleranzaGlucosioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiDiabeteMCVBaseIschemicaDocumentata {
            get {
                return this.numeroPazientiDiabeteMCVBaseIschemicaDocumentataField;
            }
            set {
                this.numeroPazientiDiabeteMCVBaseIschemicaDocumentataField = value;
            }
        }
    }
}
