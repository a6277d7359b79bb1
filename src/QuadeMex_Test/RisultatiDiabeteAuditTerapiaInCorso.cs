namespace Quick_Diabete_2.QuadeMex_Test
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.clinicsvc.example/")]
    public class RisultatiDiabeteAuditTerapiaInCorso
    {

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
        public int NumeroPazientiTrattatiAntidiabeticiOrali
        {
            get
            {
                return this.numeroPazientiTrattatiAntidiabeticiOraliField;
            }
            set
            {
                this.numeroPazientiTrattatiAntidiabeticiOraliField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiInsulina
        {
            get
            {
                return this.numeroPazientiTrattatiInsulinaField;
            }
            set
            {
                this.numeroPazientiTrattatiInsulinaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiAntidiabeticiOraliInsulina
        {
            get
            {
                return this.numeroPazientiTrattatiAntidiabeticiOraliInsulinaField;
            }
            set
            {
                this.numeroPazientiTrattatiAntidiabeticiOraliInsulinaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiCombinazioneInsuline
        {
            get
            {
                return this.numeroPazientiTrattatiCombinazioneInsulineField;
            }
            set
            {
                this.numeroPazientiTrattatiCombinazioneInsulineField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiMetformina
        {
            get
            {
                return this.numeroPazientiTrattatiMetforminaField;
            }
            set
            {
                this.numeroPazientiTrattatiMetforminaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiSulfaniluree
        {
            get
            {
                return this.numeroPazientiTrattatiSulfanilureeField;
            }
            set
            {
                this.numeroPazientiTrattatiSulfanilureeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiGlitazoni
        {
            get
            {
                return this.numeroPazientiTrattatiGlitazoniField;
            }
            set
            {
                this.numeroPazientiTrattatiGlitazoniField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiRepaglinide
        {
            get
            {
                return this.numeroPazientiTrattatiRepaglinideField;
            }
            set
            {
                this.numeroPazientiTrattatiRepaglinideField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiAcarbose
        {
            get
            {
                return this.numeroPazientiTrattatiAcarboseField;
            }
            set
            {
                this.numeroPazientiTrattatiAcarboseField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiMetforminaSulfaniluree
        {
            get
            {
                return this.numeroPazientiTrattatiMetforminaSulfanilureeField;
            }
            set
            {
                this.numeroPazientiTrattatiMetforminaSulfanilureeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiMetforminaGlitazoni
        {
            get
            {
                return this.numeroPazientiTrattatiMetforminaGlitazoniField;
            }
            set
            {
                this.numeroPazientiTrattatiMetforminaGlitazoniField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiSulfanilureeGlitazoni
        {
            get
            {
                return this.numeroPazientiTrattatiSulfanilureeGlitazoniField;
            }
            set
            {
                this.numeroPazientiTrattatiSulfanilureeGlitazoniField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiInsulinaIntermedia
        {
            get
            {
                return this.numeroPazientiTrattatiInsulinaIntermediaField;
            }
            set
            {
                this.numeroPazientiTrattatiInsulinaIntermediaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiInsulinaLenta
        {
            get
            {
                return this.numeroPazientiTrattatiInsulinaLentaField;
            }
            set
            {
                this.numeroPazientiTrattatiInsulinaLentaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiInsulinaRapida
        {
            get
            {
                return this.numeroPazientiTrattatiInsulinaRapidaField;
            }
            set
            {
                this.numeroPazientiTrattatiInsulinaRapidaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiMetforminaInsulinaIntermediaSera
        {
            get
            {
                return this.numeroPazientiTrattatiMetforminaInsulinaIntermediaSeraField;
            }
            set
            {
                this.numeroPazientiTrattatiMetforminaInsulinaIntermediaSeraField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiMetforminaInsulina
        {
            get
            {
                return this.numeroPazientiTrattatiMetforminaInsulinaField;
            }
            set
            {
                this.numeroPazientiTrattatiMetforminaInsulinaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiAltriIpoglicemizzanti
        {
            get
            {
                return this.numeroPazientiTrattatiAltriIpoglicemizzantiField;
            }
            set
            {
                this.numeroPazientiTrattatiAltriIpoglicemizzantiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiTrattatiAltreAssociazioniIpoglicemizzanti
        {
            get
            {
                return this.numeroPazientiTrattatiAltreAssociazioniIpoglicemizzantiField;
            }
            set
            {
                this.numeroPazientiTrattatiAltreAssociazioniIpoglicemizzantiField = value;
            }
        }
    }
}
