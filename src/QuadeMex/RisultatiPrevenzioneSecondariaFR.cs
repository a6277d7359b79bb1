using System;
using System.Xml.Serialization;

namespace Quick_Diabete_2.QuadeMex {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.auditclinico.example/")]
    public class RisultatiPrevenzSecondariaFRPrimari {
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("NumeroPazientiHbA1cMin6.5", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMin65 {
            get {
                return this.numeroPazientiHbA1cMin65Field;
            }
            set {
                this.numeroPazientiHbA1cMin65Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NumeroPazientiHbA1cTra6.5e7", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cTra65e7 {
            get {
                return this.numeroPazientiHbA1cTra65e7Field;
            }
            set {
                this.numeroPazientiHbA1cTra65e7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NumeroPazientiHbA1cTra7e7.5", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cTra7e75 {
            get {
                return this.numeroPazientiHbA1cTra7e75Field;
            }
            set {
                this.numeroPazientiHbA1cTra7e75Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NumeroPazientiHbA1cTra7.5e8", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cTra75e8 {
            get {
                return this.numeroPazientiHbA1cTra75e8Field;
            }
            set {
                this.numeroPazientiHbA1cTra75e8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cTra8e9 {
            get {
                return this.numeroPazientiHbA1cTra8e9Field;
            }
            set {
                this.numeroPazientiHbA1cTra8e9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMag9 {
            get {
                return this.numeroPazientiHbA1cMag9Field;
            }
            set {
                this.numeroPazientiHbA1cMag9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPASMag130PADMin80 {
            get {
                return this.numeroPazientiPASMag130PADMin80Field;
            }
            set {
                this.numeroPazientiPASMag130PADMin80Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPASMin130 {
            get {
                return this.numeroPazientiPASMin130Field;
            }
            set {
                this.numeroPazientiPASMin130Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPASTra131e140 {
            get {
                return this.numeroPazientiPASTra131e140Field;
            }
            set {
                this.numeroPazientiPASTra131e140Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPASTra141e150 {
            get {
                return this.numeroPazientiPASTra141e150Field;
            }
            set {
                this.numeroPazientiPASTra141e150Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPASTra151e160 {
            get {
                return this.numeroPazientiPASTra151e160Field;
            }
            set {
                this.numeroPazientiPASTra151e160Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPASMag160 {
            get {
                return this.numeroPazientiPASMag160Field;
            }
            set {
                this.numeroPazientiPASMag160Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiColesteroloLDLMag160 {
            get {
                return this.numeroPazientiColesteroloLDLMag160Field;
            }
            set {
                this.numeroPazientiColesteroloLDLMag160Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiColesteroloLDLTra130e160 {
            get {
                return this.numeroPazientiColesteroloLDLTra130e160Field;
            }
            set {
                this.numeroPazientiColesteroloLDLTra130e160Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiColesteroloLDLTra100e129 {
            get {
                return this.numeroPazientiColesteroloLDLTra100e129Field;
            }
            set {
                this.numeroPazientiColesteroloLDLTra100e129Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiColesteroloLDLTra70e99 {
            get {
                return this.numeroPazientiColesteroloLDLTra70e99Field;
            }
            set {
                this.numeroPazientiColesteroloLDLTra70e99Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiColesteroloLDLMin70 {
            get {
                return this.numeroPazientiColesteroloLDLMin70Field;
            }
            set {
                this.numeroPazientiColesteroloLDLMin70Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiDiabeteFumatori {
            get {
                return this.numeroPazientiDiabeteFumatoriField;
            }
            set {
                this.numeroPazientiDiabeteFumatoriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiDiabeteNonFumatori {
            get {
                return this.numeroPazientiDiabeteNonFumatoriField;
            }
            set {
                this.numeroPazientiDiabeteNonFumatoriField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.auditclinico.example/")]
    public class RisultatiPrevenzSecondariaFRMultipli {
        
        private int numeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSiField;
        
        private int numeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100Field;
        
        private int numeroPazientiHbA1cMag7PASMag130FumoSiField;
        
        private int numeroPazientiHbA1cMag7ColesteroloLDLMag100FumoSiField;
        
        private int numeroPazientiHbA1cMag7ColesteroloLDLMag100Field;
        
        private int numeroPazientiHbA1cMag7PASMag130Field;
        
        private int numeroPazientiHbA1cMag7FumoSiField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSi {
            get {
                return this.numeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSiField;
            }
            set {
                this.numeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100FumoSiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100 {
            get {
                return this.numeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100Field;
            }
            set {
                this.numeroPazientiHbA1cMag7PASMag130ColesteroloLDLMag100Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMag7PASMag130FumoSi {
            get {
                return this.numeroPazientiHbA1cMag7PASMag130FumoSiField;
            }
            set {
                this.numeroPazientiHbA1cMag7PASMag130FumoSiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMag7ColesteroloLDLMag100FumoSi {
            get {
                return this.numeroPazientiHbA1cMag7ColesteroloLDLMag100FumoSiField;
            }
            set {
                this.numeroPazientiHbA1cMag7ColesteroloLDLMag100FumoSiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMag7ColesteroloLDLMag100 {
            get {
                return this.numeroPazientiHbA1cMag7ColesteroloLDLMag100Field;
            }
            set {
                this.numeroPazientiHbA1cMag7ColesteroloLDLMag100Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMag7PASMag130 {
            get {
                return this.numeroPazientiHbA1cMag7PASMag130Field;
            }
            set {
                this.numeroPazientiHbA1cMag7PASMag130Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiHbA1cMag7FumoSi {
            get {
                return this.numeroPazientiHbA1cMag7FumoSiField;
            }
            set {
                this.numeroPazientiHbA1cMag7FumoSiField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.auditclinico.example/")]
    public class RisultatiPrevenzSecondariaDannoOrgano {

        private int numeroPazientiMicroalbuminuriaMag30Field;

        private int numeroPazientiMicroalbuminuriaMag30TrattatiACEInibitoriField;

        private int numeroPazientiMicroalbuminuriaMin30Field;

        private int numeroPazientiCockroftMag60Field;

        private int numeroPazientiCockroftMin60Field;

        private int numeroPazientiPlacchePresentiField;

        private int numeroPazientiPlaccheAssentiField;

        private int numeroPazientiRetinopatiaAssenteField;

        private int numeroPazientiRetinopatiaNonProliferativaField;

        private int numeroPazientiRetinopatiaProliferativaField;

        private int numeroPazientiFERidottaField;

        private int numeroPazientiFENormaleField;

        private int numeroPazientiECGFuoriNormaField;

        private int numeroPazientiECGNormaleField;

        private int numeroPazientiNeuropatiaAssenteField;

        private int numeroPazientiNeuropatiaPresenteField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiMicroalbuminuriaMag30 {
            get {
                return this.numeroPazientiMicroalbuminuriaMag30Field;
            }
            set {
                this.numeroPazientiMicroalbuminuriaMag30Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiMicroalbuminuriaMag30TrattatiACEInibitori {
            get {
                return this.numeroPazientiMicroalbuminuriaMag30TrattatiACEInibitoriField;
            }
            set {
                this.numeroPazientiMicroalbuminuriaMag30TrattatiACEInibitoriField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiMicroalbuminuriaMin30 {
            get {
                return this.numeroPazientiMicroalbuminuriaMin30Field;
            }
            set {
                this.numeroPazientiMicroalbuminuriaMin30Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiCockroftMag60 {
            get {
                return this.numeroPazientiCockroftMag60Field;
            }
            set {
                this.numeroPazientiCockroftMag60Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiCockroftMin60 {
            get {
                return this.numeroPazientiCockroftMin60Field;
            }
            set {
                this.numeroPazientiCockroftMin60Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPlacchePresenti {
            get {
                return this.numeroPazientiPlacchePresentiField;
            }
            set {
                this.numeroPazientiPlacchePresentiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPlaccheAssenti {
            get {
                return this.numeroPazientiPlaccheAssentiField;
            }
            set {
                this.numeroPazientiPlaccheAssentiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiRetinopatiaAssente {
            get {
                return this.numeroPazientiRetinopatiaAssenteField;
            }
            set {
                this.numeroPazientiRetinopatiaAssenteField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiRetinopatiaNonProliferativa {
            get {
                return this.numeroPazientiRetinopatiaNonProliferativaField;
            }
            set {
                this.numeroPazientiRetinopatiaNonProliferativaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiRetinopatiaProliferativa {
            get {
                return this.numeroPazientiRetinopatiaProliferativaField;
            }
            set {
                this.numeroPazientiRetinopatiaProliferativaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiFERidotta {
            get {
                return this.numeroPazientiFERidottaField;
            }
            set {
                this.numeroPazientiFERidottaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiFENormale {
            get {
                return this.numeroPazientiFENormaleField;
            }
            set {
                this.numeroPazientiFENormaleField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiECGFuoriNorma {
            get {
                return this.numeroPazientiECGFuoriNormaField;
            }
            set {
                this.numeroPazientiECGFuoriNormaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiECGNormale {
            get {
                return this.numeroPazientiECGNormaleField;
            }
            set {
                this.numeroPazientiECGNormaleField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiNeuropatiaAssente {
            get {
                return this.numeroPazientiNeuropatiaAssenteField;
            }
            set {
                this.numeroPazientiNeuropatiaAssenteField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiNeuropatiaPresente {
            get {
                return this.numeroPazientiNeuropatiaPresenteField;
            }
            set {
                this.numeroPazientiNeuropatiaPresenteField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.auditclinico.example/")]
    public class RisultatiPrevenzSecondariaTerapiaInCorso {

        private int numeroPazientiTrattatiAntidiabeticiOraliField;

        private int numeroPazientiTrattatiInsulinaField;

        private int numeroPazientiTrattatiAntidiabeticiOraliInsulinaField;

        private int numeroPazientiTrattatiCombinazioneInsulineField;

        private int numeroPazientiTrattatiMetforminaField;

        private int numeroPazientiTrattatiSulfanilureeField;

        private int numeroPazientiTrattatiGlitazoniField;

        private int numeroPazientiTrattatiRepaglinideField;

        private int numeroPazientiTrattatiAcarboseField;

        private int numeroPazientiTrattatiMetforminaSulfanilureeField;

        private int numeroPazientiTrattatiMetforminaGlitazoniField;

        private int numeroPazientiTrattatiSulfanilureeGlitazoniField;

        private int numeroPazientiTrattatiInsulinaIntermediaField;

        private int numeroPazientiTrattatiInsulinaLentaField;

        private int numeroPazientiTrattatiInsulinaRapidaField;

        private int numeroPazientiTrattatiMetforminaInsulinaIntermediaSeraField;

        private int numeroPazientiTrattatiMetforminaInsulinaField;

        private int numeroPazientiTrattatiAltriIpoglicemizzantiField;

        private int numeroPazientiTrattatiAltreAssociazioniIpoglicemizzantiField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiAntidiabeticiOrali {
            get {
                return this.numeroPazientiTrattatiAntidiabeticiOraliField;
            }
            set {
                this.numeroPazientiTrattatiAntidiabeticiOraliField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiInsulina {
            get {
                return this.numeroPazientiTrattatiInsulinaField;
            }
            set {
                this.numeroPazientiTrattatiInsulinaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiAntidiabeticiOraliInsulina {
            get {
                return this.numeroPazientiTrattatiAntidiabeticiOraliInsulinaField;
            }
            set {
                this.numeroPazientiTrattatiAntidiabeticiOraliInsulinaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiCombinazioneInsuline {
            get {
                return this.numeroPazientiTrattatiCombinazioneInsulineField;
            }
            set {
                this.numeroPazientiTrattatiCombinazioneInsulineField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiMetformina {
            get {
                return this.numeroPazientiTrattatiMetforminaField;
            }
            set {
                this.numeroPazientiTrattatiMetforminaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiSulfaniluree {
            get {
                return this.numeroPazientiTrattatiSulfanilureeField;
            }
            set {
                this.numeroPazientiTrattatiSulfanilureeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiGlitazoni {
            get {
                return this.numeroPazientiTrattatiGlitazoniField;
            }
            set {
                this.numeroPazientiTrattatiGlitazoniField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiRepaglinide {
            get {
                return this.numeroPazientiTrattatiRepaglinideField;
            }
            set {
                this.numeroPazientiTrattatiRepaglinideField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiAcarbose {
            get {
                return this.numeroPazientiTrattatiAcarboseField;
            }
            set {
                this.numeroPazientiTrattatiAcarboseField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiMetforminaSulfaniluree {
            get {
                return this.numeroPazientiTrattatiMetforminaSulfanilureeField;
            }
            set {
                this.numeroPazientiTrattatiMetforminaSulfanilureeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiMetforminaGlitazoni {
            get {
                return this.numeroPazientiTrattatiMetforminaGlitazoniField;
            }
            set {
                this.numeroPazientiTrattatiMetforminaGlitazoniField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiSulfanilureeGlitazoni {
            get {
                return this.numeroPazientiTrattatiSulfanilureeGlitazoniField;
            }
            set {
                this.numeroPazientiTrattatiSulfanilureeGlitazoniField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiInsulinaIntermedia {
            get {
                return this.numeroPazientiTrattatiInsulinaIntermediaField;
            }
            set {
                this.numeroPazientiTrattatiInsulinaIntermediaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiInsulinaLenta {
            get {
                return this.numeroPazientiTrattatiInsulinaLentaField;
            }
            set {
                this.numeroPazientiTrattatiInsulinaLentaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiInsulinaRapida {
            get {
                return this.numeroPazientiTrattatiInsulinaRapidaField;
            }
            set {
                this.numeroPazientiTrattatiInsulinaRapidaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiMetforminaInsulinaIntermediaSera {
            get {
                return this.numeroPazientiTrattatiMetforminaInsulinaIntermediaSeraField;
            }
            set {
                this.numeroPazientiTrattatiMetforminaInsulinaIntermediaSeraField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiMetforminaInsulina {
            get {
                return this.numeroPazientiTrattatiMetforminaInsulinaField;
            }
            set {
                this.numeroPazientiTrattatiMetforminaInsulinaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiAltriIpoglicemizzanti {
            get {
                return this.numeroPazientiTrattatiAltriIpoglicemizzantiField;
            }
            set {
                this.numeroPazientiTrattatiAltriIpoglicemizzantiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiAltreAssociazioniIpoglicemizzanti {
            get {
                return this.numeroPazientiTrattatiAltreAssociazioniIpoglicemizzantiField;
            }
            set {
                this.numeroPazientiTrattatiAltreAssociazioniIpoglicemizzantiField = value;
            }
        }
    }
}
