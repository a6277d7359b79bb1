namespace Quick_Diabete_2.PriviRo {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quademex.it")]
    public class risultatoRichiestaSchedeSchede {
        
        private object[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("schedaASMA", typeof(SchedaASMA))]
        [System.Xml.Serialization.XmlElementAttribute("schedaDiabete", typeof(SchedaDiabete))]
        [System.Xml.Serialization.XmlElementAttribute("schedaBPCO", typeof(SchedaBPCO))]
        [System.Xml.Serialization.XmlElementAttribute("schedaDislipidemie", typeof(SchedaDislipidemie))]
        [System.Xml.Serialization.XmlElementAttribute("schedaIpertensione", typeof(SchedaIpertensione))]
        [System.Xml.Serialization.XmlElementAttribute("schedaPrevenzSecondaria", typeof(SchedaPrevenzSecondaria))]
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
