namespace Quick_Diabete_2.QuadeMex {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quademex.it")]
    public class Header {
        
        private string tipoMessaggioQuickField;
        
        private System.DateTime dataInizioField;
        
        private System.DateTime dataFineField;
        
        private string versioneField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tipoMessaggioQuick {
            get {
                return this.tipoMessaggioQuickField;
            }
            set {
                this.tipoMessaggioQuickField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date")]
        public System.DateTime dataInizio {
            get {
                return this.dataInizioField;
            }
            set {
                this.dataInizioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date")]
        public System.DateTime dataFine {
            get {
                return this.dataFineField;
            }
            set {
                this.dataFineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string versione {
            get {
                return this.versioneField;
            }
            set {
                this.versioneField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quademex.it")]
    public class MessaggioQuickBody {
        
        private object[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("schedaDiabete", typeof(SchedaDiabete))]
        [System.Xml.Serialization.XmlElementAttribute("schedaPrevenzSecondaria", typeof(SchedaPrevenzSecondaria))]
        [System.Xml.Serialization.XmlElementAttribute("risultatiDiabeteAudit", typeof(RisultatiDiabeteAudit))]
        [System.Xml.Serialization.XmlElementAttribute("risultatiPrevenzSecondaria", typeof(RisultatiPrevenzSecondaria))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
