namespace Quick_Diabete_2.QuadeMex_Singola_Test {

    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.belrario.com/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RisultatiDiabeteAuditTerapiaInCorso {
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiAntidiabeticiOrali {
            get {
                return this.numeroPazientiTrattatiAntidiabeticiOraliField;
            }
            set {
                this.numeroPazientiTrattatiAntidiabeticiOraliField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiInsulina {
            get {
                return this.numeroPazientiTrattatiInsulinaField;
            }
            set {
                this.numeroPazientiTrattatiInsulinaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiAntidiabeticiOraliInsulina {
            get {
                return this.numeroPazientiTrattatiAntidiabeticiOraliInsulinaField;
            }
            set {
                this.numeroPazientiTrattatiAntidiabeticiOraliInsulinaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiCombinazioneInsuline {
            get {
                return this.numeroPazientiTrattatiCombinazioneInsulineField;
            }
            set {
                this.numeroPazientiTrattatiCombinazioneInsulineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiMetformina {
            get {
                return this.numeroPazientiTrattatiMetforminaField;
            }
            set {
                this.numeroPazientiTrattatiMetforminaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiSulfaniluree {
            get {
                return this.numeroPazientiTrattatiSulfanilureeField;
            }
            set {
                this.numeroPazientiTrattatiSulfanilureeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiGlitazoni {
            get {
                return this.numeroPazientiTrattatiGlitazoniField;
            }
            set {
                this.numeroPazientiTrattatiGlitazoniField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiRepaglinide {
            get {
                return this.numeroPazientiTrattatiRepaglinideField;
            }
            set {
                this.numeroPazientiTrattatiRepaglinideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiAcarbose {
            get {
                return this.numeroPazientiTrattatiAcarboseField;
            }
            set {
                this.numeroPazientiTrattatiAcarboseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiMetforminaSulfaniluree {
            get {
                return this.numeroPazientiTrattatiMetforminaSulfanilureeField;
            }
            set {
                this.numeroPazientiTrattatiMetforminaSulfanilureeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiMetforminaGlitazoni {
            get {
                return this.numeroPazientiTrattatiMetforminaGlitazoniField;
            }
            set {
                this.numeroPazientiTrattatiMetforminaGlitazoniField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiSulfanilureeGlitazoni {
            get {
                return this.numeroPazientiTrattatiSulfanilureeGlitazoniField;
            }
            set {
                this.numeroPazientiTrattatiSulfanilureeGlitazoniField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiInsulinaIntermedia {
            get {
                return this.numeroPazientiTrattatiInsulinaIntermediaField;
            }
            set {
                this.numeroPazientiTrattatiInsulinaIntermediaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiInsulinaLenta {
            get {
                return this.numeroPazientiTrattatiInsulinaLentaField;
            }
            set {
                this.numeroPazientiTrattatiInsulinaLentaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiInsulinaRapida {
            get {
                return this.numeroPazientiTrattatiInsulinaRapidaField;
            }
            set {
                this.numeroPazientiTrattatiInsulinaRapidaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiMetforminaInsulinaIntermediaSera {
            get {
                return this.numeroPazientiTrattatiMetforminaInsulinaIntermediaSeraField;
            }
            set {
                this.numeroPazientiTrattatiMetforminaInsulinaIntermediaSeraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiMetforminaInsulina {
            get {
                return this.numeroPazientiTrattatiMetforminaInsulinaField;
            }
            set {
                this.numeroPazientiTrattatiMetforminaInsulinaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiAltriIpoglicemizzanti {
            get {
                return this.numeroPazientiTrattatiAltriIpoglicemizzantiField;
            }
            set {
                this.numeroPazientiTrattatiAltriIpoglicemizzantiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiAltreAssociazioniIpoglicemizzanti {
            get {
                return this.numeroPazientiTrattatiAltreAssociazioniIpoglicemizzantiField;
            }
            set {
                this.numeroPazientiTrattatiAltreAssociazioniIpoglicemizzantiField = value;
            }
        }
    }
    
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.belrario.com/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RisultatiDiabeteAuditDannoOrgano {
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiMicroalbuminuriaMag30 {
            get {
                return this.numeroPazientiMicroalbuminuriaMag30Field;
            }
            set {
                this.numeroPazientiMicroalbuminuriaMag30Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiMicroalbuminuriaMag30TrattatiACEInibitori {
            get {
                return this.numeroPazientiMicroalbuminuriaMag30TrattatiACEInibitoriField;
            }
            set {
                this.numeroPazientiMicroalbuminuriaMag30TrattatiACEInibitoriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiMicroalbuminuriaMin30 {
            get {
                return this.numeroPazientiMicroalbuminuriaMin30Field;
            }
            set {
                this.numeroPazientiMicroalbuminuriaMin30Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiCockroftMag60 {
            get {
                return this.numeroPazientiCockroftMag60Field;
            }
            set {
                this.numeroPazientiCockroftMag60Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiCockroftMin60 {
            get {
                return this.numeroPazientiCockroftMin60Field;
            }
            set {
                this.numeroPazientiCockroftMin60Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPlacchePresenti {
            get {
                return this.numeroPazientiPlacchePresentiField;
            }
            set {
                this.numeroPazientiPlacchePresentiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPlaccheAssenti {
            get {
                return this.numeroPazientiPlaccheAssentiField;
            }
            set {
                this.numeroPazientiPlaccheAssentiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiRetinopatiaAssente {
            get {
                return this.numeroPazientiRetinopatiaAssenteField;
            }
            set {
                this.numeroPazientiRetinopatiaAssenteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiRetinopatiaNonProliferativa {
            get {
                return this.numeroPazientiRetinopatiaNonProliferativaField;
            }
            set {
                this.numeroPazientiRetinopatiaNonProliferativaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiRetinopatiaProliferativa {
            get {
                return this.numeroPazientiRetinopatiaProliferativaField;
            }
            set {
                this.numeroPazientiRetinopatiaProliferativaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiFERidotta {
            get {
                return this.numeroPazientiFERidottaField;
            }
            set {
                this.numeroPazientiFERidottaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiFENormale {
            get {
                return this.numeroPazientiFENormaleField;
            }
            set {
                this.numeroPazientiFENormaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiECGFuoriNorma {
            get {
                return this.numeroPazientiECGFuoriNormaField;
            }
            set {
                this.numeroPazientiECGFuoriNormaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiECGNormale {
            get {
                return this.numeroPazientiECGNormaleField;
            }
            set {
                this.numeroPazientiECGNormaleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiNeuropatiaAssente {
            get {
                return this.numeroPazientiNeuropatiaAssenteField;
            }
            set {
                this.numeroPazientiNeuropatiaAssenteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiNeuropatiaPresente {
            get {
                return this.numeroPazientiNeuropatiaPresenteField;
            }
            set {
                this.numeroPazientiNeuropatiaPresenteField = value;
            }
        }
    }
}
