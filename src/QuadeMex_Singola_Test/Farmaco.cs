namespace Quick_Diabete_2.QuadeMex_Singola_Test {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quademex.it")]
    public class Farmaco {
        
        private System.DateTime data_prescrizioneField;
        
        private bool data_prescrizioneFieldSpecified;
        
        private string nome_prescrizioneField;
        
        private string nome_principio_attivoField;
        
        private string codice_atc_significativoField;
        
        private string farmaco_continuativoField;
        
        private string tipo_concessioneField;
        
        private decimal quantitaField;
        
        private decimal prezzoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date")]
        public System.DateTime data_prescrizione {
            get {
                return this.data_prescrizioneField;
            }
            set {
                this.data_prescrizioneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool data_prescrizioneSpecified {
            get {
                return this.data_prescrizioneFieldSpecified;
            }
            set {
                this.data_prescrizioneFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string nome_prescrizione {
            get {
                return this.nome_prescrizioneField;
            }
            set {
                this.nome_prescrizioneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string nome_principio_attivo {
            get {
                return this.nome_principio_attivoField;
            }
            set {
                this.nome_principio_attivoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string codice_atc_significativo {
            get {
                return this.codice_atc_significativoField;
            }
            set {
                this.codice_atc_significativoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string farmaco_continuativo {
            get {
                return this.farmaco_continuativoField;
            }
            set {
                this.farmaco_continuativoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tipo_concessione {
            get {
                return this.tipo_concessioneField;
            }
            set {
                this.tipo_concessioneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal quantita {
            get {
                return this.quantitaField;
            }
            set {
                this.quantitaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal prezzo {
            get {
                return this.prezzoField;
            }
            set {
                this.prezzoField = value;
            }
        }
    }
}
