namespace Quick_Diabete_2.QuadeMex_Singola_Test
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.servizi-diabete.example/")]
    public class RisultatiPrevenzSecondariaRegistrazioniAnno {
        
        private int numeroPazientiAlmeno1RegistrazioneEmoglobinaGlicataField;
        
        private int numeroPazientiAlmeno1RegistrazioneCreatininemiaField;

        private int numeroPazientiAlmeno1RegistrazioneCreatinaClearanceCockroftField;

        private int numeroPazientiAlmeno1RegistrazioneMicroalbuminuriaField;

        private int numeroPazientiAlmeno1RegistrazioneRetinopatiaDiabeticaField;

        private int numeroPazientiAlmeno1RegistrazioneWinsorField;

        private int numeroPazientiAlmeno1RegistrazioneNeuropatiaDiabeticaField;

        private int numeroPazientiAlmeno1RegistrazioneEcocardiografiaUltimi3AnniField;

        private int numeroPazientiAlmeno1RegistrazioneECGField;

        private int numeroPazientiAlmeno1RegistrazioneEOPiedeDiabeticoField;

        private int numeroPazientiAlmeno1RegistrazionePASField;

        private int numeroPazientiAlmeno1RegistrazionePADField;

        private int numeroPazientiAlmeno1RegistrazioneColesteroloTotaleField;

        private int numeroPazientiAlmeno1RegistrazioneColesteroloHDLField;

        private int numeroPazientiAlmeno1RegistrazioneTrigliceridemiaField;

        private int numeroPazientiAlmeno1RegistrazioneColesteroloLDLField;

        private int numeroPazientiAlmeno1RegistrazioneUricemiaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneEmoglobinaGlicata {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneEmoglobinaGlicataField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneEmoglobinaGlicataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneCreatininemia {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneCreatininemiaField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneCreatininemiaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneCreatinaClearanceCockroft
        {
            get
            {
                return this.numeroPazientiAlmeno1RegistrazioneCreatinaClearanceCockroftField;
            }
            set
            {
                this.numeroPazientiAlmeno1RegistrazioneCreatinaClearanceCockroftField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneMicroalbuminuria
        {
            get
            {
                return this.numeroPazientiAlmeno1RegistrazioneMicroalbuminuriaField;
            }
            set
            {
                this.numeroPazientiAlmeno1RegistrazioneMicroalbuminuriaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneRetinopatiaDiabetica
        {
            get
            {
                return this.numeroPazientiAlmeno1RegistrazioneRetinopatiaDiabeticaField;
            }
            set
            {
                this.numeroPazientiAlmeno1RegistrazioneRetinopatiaDiabeticaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneWinsor
        {
            get
            {
                return this.numeroPazientiAlmeno1RegistrazioneWinsorField;
            }
            set
            {
                this.numeroPazientiAlmeno1RegistrazioneWinsorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneNeuropatiaDiabetica
        {
            get
            {
                return this.numeroPazientiAlmeno1RegistrazioneNeuropatiaDiabeticaField;
            }
            set
            {
                this.numeroPazientiAlmeno1RegistrazioneNeuropatiaDiabeticaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneEcocardiografiaUltimi3Anni
        {
            get
            {
                return this.numeroPazientiAlmeno1RegistrazioneEcocardiografiaUltimi3AnniField;
            }
            set
            {
                this.numeroPazientiAlmeno1RegistrazioneEcocardiografiaUltimi3AnniField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneECG
        {
            get
            {
                return this.numeroPazientiAlmeno1RegistrazioneECGField;
            }
            set
            {
                this.numeroPazientiAlmeno1RegistrazioneECGField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneEOPiedeDiabetico
        {
            get
            {
                return this.numeroPazientiAlmeno1RegistrazioneEOPiedeDiabeticoField;
            }
            set
            {
                this.numeroPazientiAlmeno1RegistrazioneEOPiedeDiabeticoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazionePAS
        {
            get
            {
                return this.numeroPazientiAlmeno1RegistrazionePASField;
            }
            set
            {
                this.numeroPazientiAlmeno1RegistrazionePASField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazionePAD
        {
            get
            {
                return this.numeroPazientiAlmeno1RegistrazionePADField;
            }
            set
            {
                this.numeroPazientiAlmeno1RegistrazionePADField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneColesteroloTotale
        {
            get
            {
                return this.numeroPazientiAlmeno1RegistrazioneColesteroloTotaleField;
            }
            set
            {
                this.numeroPazientiAlmeno1RegistrazioneColesteroloTotaleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneColesteroloHDL
        {
            get
            {
                return this.numeroPazientiAlmeno1RegistrazioneColesteroloHDLField;
            }
            set
            {
                this.numeroPazientiAlmeno1RegistrazioneColesteroloHDLField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneTrigliceridemia
        {
            get
            {
                return this.numeroPazientiAlmeno1RegistrazioneTrigliceridemiaField;
            }
            set
            {
                this.numeroPazientiAlmeno1RegistrazioneTrigliceridemiaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneColesteroloLDL
        {
            get
            {
                return this.numeroPazientiAlmeno1RegistrazioneColesteroloLDLField;
            }
            set
            {
                this.numeroPazientiAlmeno1RegistrazioneColesteroloLDLField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneUricemia
        {
            get
            {
                return this.numeroPazientiAlmeno1RegistrazioneUricemiaField;
            }
            set
            {
                this.numeroPazientiAlmeno1RegistrazioneUricemiaField = value;
            }
        }
    }
}
