namespace Quick_Diabete_2.QuadeMex {
    using System.Xml.Serialization;
    using System;
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.openetica.com/")]
    public class RisultatiPrevenzSecondariaDiagnosi {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.openetica.com/")]
    public class RisultatiPrevenzSecondariaEtaSesso {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.openetica.com/")]
    public class RisultatiPrevenzSecondariaFollowUp {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.openetica.com/")]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneEmoglobinaGlicata {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneEmoglobinaGlicataField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneEmoglobinaGlicataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneCreatininemia {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneCreatininemiaField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneCreatininemiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneCreatinaClearanceCockroft {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneCreatinaClearanceCockroftField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneCreatinaClearanceCockroftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneMicroalbuminuria {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneMicroalbuminuriaField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneMicroalbuminuriaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneRetinopatiaDiabetica {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneRetinopatiaDiabeticaField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneRetinopatiaDiabeticaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneWinsor {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneWinsorField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneWinsorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneNeuropatiaDiabetica {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneNeuropatiaDiabeticaField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneNeuropatiaDiabeticaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneEcocardiografiaUltimi3Anni {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneEcocardiografiaUltimi3AnniField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneEcocardiografiaUltimi3AnniField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneECG {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneECGField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneECGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneEOPiedeDiabetico {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneEOPiedeDiabeticoField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneEOPiedeDiabeticoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazionePAS {
            get {
                return this.numeroPazientiAlmeno1RegistrazionePASField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazionePASField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazionePAD {
            get {
                return this.numeroPazientiAlmeno1RegistrazionePADField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazionePADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneColesteroloTotale {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneColesteroloTotaleField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneColesteroloTotaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneColesteroloHDL {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneColesteroloHDLField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneColesteroloHDLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneTrigliceridemia {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneTrigliceridemiaField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneTrigliceridemiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneColesteroloLDL {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneColesteroloLDLField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneColesteroloLDLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneUricemia {
            get {
                return this.numeroPazientiAlmeno1RegistrazioneUricemiaField;
            }
            set {
                this.numeroPazientiAlmeno1RegistrazioneUricemiaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.openetica.com/")]
    public class RisultatiPrevenzSecondariaBMI {
        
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
