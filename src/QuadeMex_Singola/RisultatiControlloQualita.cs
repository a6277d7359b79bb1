using System;
using System.Windows;
using System.Web.Services.Description;
using System.Xml.Serialization;

namespace Quick_Diabete_2.QuadeMex_Singola
{
    #region Classi di supporto

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.clinicalws.example/")]
    public class RisultatiPrevenzSecondariaRegistrazioniAnno
    {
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneEmoglobinaGlicata
        {
            get
            {
                return this.numeroPazientiAlmeno1RegistrazioneEmoglobinaGlicataField;
            }
            set
            {
                this.numeroPazientiAlmeno1RegistrazioneEmoglobinaGlicataField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiAlmeno1RegistrazioneCreatininemia
        {
            get
            {
                return this.numeroPazientiAlmeno1RegistrazioneCreatininemiaField;
            }
            set
            {
                this.numeroPazientiAlmeno1RegistrazioneCreatininemiaField = value;
            }
        }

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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.clinicalws.example/")]
    public class RisultatiPrevenzSecondariaBMI
    {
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

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiBMIMin25
        {
            get
            {
                return this.numeroPazientiBMIMin25Field;
            }
            set
            {
                this.numeroPazientiBMIMin25Field = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiBMITra25e27
        {
            get
            {
                return this.numeroPazientiBMITra25e27Field;
            }
            set
            {
                this.numeroPazientiBMITra25e27Field = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiBMITra27e30
        {
            get
            {
                return this.numeroPazientiBMITra27e30Field;
            }
            set
            {
                this.numeroPazientiBMITra27e30Field = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiBMIMag30
        {
            get
            {
                return this.numeroPazientiBMIMag30Field;
            }
            set
            {
                this.numeroPazientiBMIMag30Field = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiMaschiCirconferenzaAddomeMin90
        {
            get
            {
                return this.numeroPazientiMaschiCirconferenzaAddomeMin90Field;
            }
            set
            {
                this.numeroPazientiMaschiCirconferenzaAddomeMin90Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiMaschiCirconferenzaAddomeTra90e102
        {
            get
            {
                return this.numeroPazientiMaschiCirconferenzaAddomeTra90e102Field;
            }
            set
            {
                this.numeroPazientiMaschiCirconferenzaAddomeTra90e102Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiMaschiCirconferenzaAddomeMag102
        {
            get
            {
                return this.numeroPazientiMaschiCirconferenzaAddomeMag102Field;
            }
            set
            {
                this.numeroPazientiMaschiCirconferenzaAddomeMag102Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiFemmineCirconferenzaAddomeMin80
        {
            get
            {
                return this.numeroPazientiFemmineCirconferenzaAddomeMin80Field;
            }
            set
            {
                this.numeroPazientiFemmineCirconferenzaAddomeMin80Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiFemmineCirconferenzaAddomeTra80e88
        {
            get
            {
                return this.numeroPazientiFemmineCirconferenzaAddomeTra80e88Field;
            }
            set
            {
                this.numeroPazientiFemmineCirconferenzaAddomeTra80e88Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiFemmineCirconferenzaAddomeMag88
        {
            get
            {
                return this.numeroPazientiFemmineCirconferenzaAddomeMag88Field;
            }
            set
            {
                this.numeroPazientiFemmineCirconferenzaAddomeMag88Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.clinicalws.example/")]
    public class RisultatiPrevenzSecondariaFRPrimari
    {
        private int numeroPazientiHbA1cMin65Field;

        private int numeroPazientiHbA1cTra65e7Field;

        private int numeroPazientiHbA1cTra7e75Field;

        private int numeroPazientiHbA1cTra75e8Field;

        private int numeroPazientiHbA1cTra8e9Field;

        private int numeroPazientiHbA1cMag9Field;

        private int numeroPazientiPASMag130PADMin80Field;

        private int numeroPazientiPASMin130Field;

        private int numeroPazientiPASTra131e140Field;

        private int numeroPazientiPASTra141e150Field;

        private int numeroPazientiPASTra151e160Field;

        private int numeroPazientiPASMag160Field;

        private int numeroPazientiColesteroloLDLMag160Field;

        private int numeroPazientiColesteroloLDLTra130e160Field;

        private int numeroPazientiColesteroloLDLTra100e129Field;

        private int numeroPazientiColesteroloLDLTra70e99Field;

        private int numeroPazientiColesteroloLDLMin70Field;

        private int numeroPazientiDiabeteFumatoriField;

        private int numeroPazientiDiabeteNonFumatoriField;
        [System.Xml.Serialization.XmlElementAttribute("NumeroPazientiHbA1cMin6.5", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMin65
        {
            get
            {
                return this.numeroPazientiHbA1cMin65Field;
            }
            set
            {
                this.numeroPazientiHbA1cMin65Field = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("NumeroPazientiHbA1cTra6.5e7", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cTra65e7
        {
            get
            {
                return this.numeroPazientiHbA1cTra65e7Field;
            }
            set
            {
                this.numeroPazientiHbA1cTra65e7Field = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("NumeroPazientiHbA1cTra7e7.5", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cTra7e75
        {
            get
            {
                return this.numeroPazientiHbA1cTra7e75Field;
            }
            set
            {
                this.numeroPazientiHbA1cTra7e75Field = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("NumeroPazientiHbA1cTra7.5e8", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cTra75e8
        {
            get
            {
                return this.numeroPazientiHbA1cTra75e8Field;
            }
            set
            {
                this.numeroPazientiHbA1cTra75e8Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cTra8e9
        {
            get
            {
                return this.numeroPazientiHbA1cTra8e9Field;
            }
            set
            {
                this.numeroPazientiHbA1cTra8e9Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMag9
        {
            get
            {
                return this.numeroPazientiHbA1cMag9Field;
            }
            set
            {
                this.numeroPazientiHbA1cMag9Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPASMag130PADMin80
        {
            get
            {
                return this.numeroPazientiPASMag130PADMin80Field;
            }
            set
            {
                this.numeroPazientiPASMag130PADMin80Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPASMin130
        {
            get
            {
                return this.numeroPazientiPASMin130Field;
            }
            set
            {
                this.numeroPazientiPASMin130Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPASTra131e140
        {
            get
            {
                return this.numeroPazientiPASTra131e140Field;
            }
            set
            {
                this.numeroPazientiPASTra131e140Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPASTra141e150
        {
            get
            {
                return this.numeroPazientiPASTra141e150Field;
            }
            set
            {
                this.numeroPazientiPASTra141e150Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPASTra151e160
        {
            get
            {
                return this.numeroPazientiPASTra151e160Field;
            }
            set
            {
                this.numeroPazientiPASTra151e160Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPASMag160
        {
            get
            {
                return this.numeroPazientiPASMag160Field;
            }
            set
            {
                this.numeroPazientiPASMag160Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiColesteroloLDLMag160
        {
            get
            {
                return this.numeroPazientiColesteroloLDLMag160Field;
            }
            set
            {
                this.numeroPazientiColesteroloLDLMag160Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiColesteroloLDLTra130e160
        {
            get
            {
                return this.numeroPazientiColesteroloLDLTra130e160Field;
            }
            set
            {
                this.numeroPazientiColesteroloLDLTra130e160Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiColesteroloLDLTra100e129
        {
            get
            {
                return this.numeroPazientiColesteroloLDLTra100e129Field;
            }
            set
            {
                this.numeroPazientiColesteroloLDLTra100e129Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiColesteroloLDLTra70e99
        {
            get
            {
                return this.numeroPazientiColesteroloLDLTra70e99Field;
            }
            set
            {
                this.numeroPazientiColesteroloLDLTra70e99Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiColesteroloLDLMin70
        {
            get
            {
                return this.numeroPazientiColesteroloLDLMin70Field;
            }
            set
            {
                this.numeroPazientiColesteroloLDLMin70Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiDiabeteFumatori
        {
            get
            {
                return this.numeroPazientiDiabeteFumatoriField;
            }
            set
            {
                this.numeroPazientiDiabeteFumatoriField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiDiabeteNonFumatori
        {
            get
            {
                return this.numeroPazientiDiabeteNonFumatoriField;
            }
            set
            {
                this.numeroPazientiDiabeteNonFumatoriField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.clinicalws.example/")]
    public class RisultatiPrevenzSecondariaFRMultipli
    {
        private int numeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSiField;

        private int numeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100Field;

        private int numeroPazientiHbA1cMag7PASMag130FumoSiField;

        private int numeroPazientiHbA1cMag7ColesteroloLDLMag100FumoSiField;

        private int numeroPazientiHbA1cMag7ColesteroloLDLMag100Field;

        private int numeroPazientiHbA1cMag7PASMag130Field;

        private int numeroPazientiHbA1cMag7FumoSiField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSi
        {
            get
            {
                return this.numeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSiField;
            }
            set
            {
                this.numeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100
        {
            get
            {
                return this.numeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100Field;
            }
            set
            {
                this.numeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMag7PASMag130FumoSi
        {
            get
            {
                return this.numeroPazientiHbA1cMag7PASMag130FumoSiField;
            }
            set
            {
                this.numeroPazientiHbA1cMag7PASMag130FumoSiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMag7ColesteroloLDLMag100FumoSi
        {
            get
            {
                return this.numeroPazientiHbA1cMag7ColesteroloLDLMag100FumoSiField;
            }
            set
            {
                this.numeroPazientiHbA1cMag7ColesteroloLDLMag100FumoSiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMag7ColesteroloLDLMag100
        {
            get
            {
                return this.numeroPazientiHbA1cMag7ColesteroloLDLMag100Field;
            }
            set
            {
                this.numeroPazientiHbA1cMag7ColesteroloLDLMag100Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMag7PASMag130
        {
            get
            {
                return this.numeroPazientiHbA1cMag7PASMag130Field;
            }
            set
            {
                this.numeroPazientiHbA1cMag7PASMag130Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMag7FumoSi
        {
            get
            {
                return this.numeroPazientiHbA1cMag7FumoSiField;
            }
            set
            {
                this.numeroPazientiHbA1cMag7FumoSiField = value;
            }
        }
    }
    #endregion Classi di supporto
}
