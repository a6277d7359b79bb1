namespace Quick_Diabete_2.QuadeMex
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.openetica.com/")]
    public partial class RisultatiDiabeteAuditFollowUp {
        
        private int numeroPazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnnoField;
        
        private int numeroPazientiAlmeno1RegistrazioneBMIUltimoAnnoField;
        
        private int numeroPazientiAlmeno1RegistrazioneCirconferenzaAddomeField;
        
        private int numeroPazientiFumatoriField;
        
        private int numeroPazientiPromozioneAutomonitoraggioField;
        
        private int numeroPazientiPromozioneAttivitaFisicaField;
        
        private int numeroPazientiPromozioneDisassuefazioneFumoField;
        
        private int numeroPazientiCorrettaAssunzioneAlcoolField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnno {
            get {
                return this.numeroPazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnnoField;
            }
            set {
                this.numeroPazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnnoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneBMIUltimoAnno {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneBMIUltimoAnnoField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneBMIUltimoAnnoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneCirconferenzaAddome {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneCirconferenzaAddomeField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneCirconferenzaAddomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiFumatori {
            get {
                return this.numeroPazientiFumatoriField;
            }
            set {
                this.numeroPazientiFumatoriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPromozioneAutomonitoraggio {
            get {
                return this.numeroPazientiPromozioneAutomonitoraggioField;
            }
            set {
                this.numeroPazientiPromozioneAutomonitoraggioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPromozioneAttivitaFisica {
            get {
                return this.numeroPazientiPromozioneAttivitaFisicaField;
            }
            set {
                this.numeroPazientiPromozioneAttivitaFisicaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPromozioneDisassuefazioneFumo {
            get {
                return this.numeroPazientiPromozioneDisassuefazioneFumoField;
            }
            set {
                this.numeroPazientiPromozioneDisassuefazioneFumoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiCorrettaAssunzioneAlcool {
            get {
                return this.numeroPazientiCorrettaAssunzioneAlcoolField;
            }
            set {
                this.numeroPazientiCorrettaAssunzioneAlcoolField = value;
            }
        }
    }
}
