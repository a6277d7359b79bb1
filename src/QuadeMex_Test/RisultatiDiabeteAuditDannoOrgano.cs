namespace Quick_Diabete_2.QuadeMex_Test
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.clinicsvc.example/")]
    public class RisultatiDiabeteAuditDannoOrgano
    {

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
        public int NumeroPazientiMicroalbuminuriaMag30
        {
            get
            {
                return this.numeroPazientiMicroalbuminuriaMag30Field;
            }
            set
            {
                this.numeroPazientiMicroalbuminuriaMag30Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiMicroalbuminuriaMag30TrattatiACEInibitori
        {
            get
            {
                return this.numeroPazientiMicroalbuminuriaMag30TrattatiACEInibitoriField;
            }
            set
            {
                this.numeroPazientiMicroalbuminuriaMag30TrattatiACEInibitoriField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiMicroalbuminuriaMin30
        {
            get
            {
                return this.numeroPazientiMicroalbuminuriaMin30Field;
            }
            set
            {
                this.numeroPazientiMicroalbuminuriaMin30Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiCockroftMag60
        {
            get
            {
                return this.numeroPazientiCockroftMag60Field;
            }
            set
            {
                this.numeroPazientiCockroftMag60Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiCockroftMin60
        {
            get
            {
                return this.numeroPazientiCockroftMin60Field;
            }
            set
            {
                this.numeroPazientiCockroftMin60Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPlacchePresenti
        {
            get
            {
                return this.numeroPazientiPlacchePresentiField;
            }
            set
            {
                this.numeroPazientiPlacchePresentiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiPlaccheAssenti
        {
            get
            {
                return this.numeroPazientiPlaccheAssentiField;
            }
            set
            {
                this.numeroPazientiPlaccheAssentiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiRetinopatiaAssente
        {
            get
            {
                return this.numeroPazientiRetinopatiaAssenteField;
            }
            set
            {
                this.numeroPazientiRetinopatiaAssenteField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiRetinopatiaNonProliferativa
        {
            get
            {
                return this.numeroPazientiRetinopatiaNonProliferativaField;
            }
            set
            {
                this.numeroPazientiRetinopatiaNonProliferativaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiRetinopatiaProliferativa
        {
            get
            {
                return this.numeroPazientiRetinopatiaProliferativaField;
            }
            set
            {
                this.numeroPazientiRetinopatiaProliferativaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiFERidotta
        {
            get
            {
                return this.numeroPazientiFERidottaField;
            }
            set
            {
                this.numeroPazientiFERidottaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiFENormale
        {
            get
            {
                return this.numeroPazientiFENormaleField;
            }
            set
            {
                this.numeroPazientiFENormaleField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiECGFuoriNorma
        {
            get
            {
                return this.numeroPazientiECGFuoriNormaField;
            }
            set
            {
                this.numeroPazientiECGFuoriNormaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiECGNormale
        {
            get
            {
                return this.numeroPazientiECGNormaleField;
            }
            set
            {
                this.numeroPazientiECGNormaleField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiNeuropatiaAssente
        {
            get
            {
                return this.numeroPazientiNeuropatiaAssenteField;
            }
            set
            {
                this.numeroPazientiNeuropatiaAssenteField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NumeroPazientiNeuropatiaPresente
        {
            get
            {
                return this.numeroPazientiNeuropatiaPresenteField;
            }
            set
            {
                this.numeroPazientiNeuropatiaPresenteField = value;
            }
        }
    }
}
