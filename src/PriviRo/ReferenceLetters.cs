/*
 * Holds two audit result records as plain XML-bound data: one for age and sex figures, one for
 * smoking figures. Each is a set of public properties over private fields, with no logic and no
 * checks. XmlSerializer reads and writes them through the attributes, so each property name
 * becomes a child element name.
 */
using System;

namespace Quick_Diabete_2.PriviRo
{
    /// <summary>
    /// AnonymousType marks this as an unnamed complex type in the schema, so it describes the
    /// content of an enclosing element rather than a type that can be referenced by name.
    /// </summary>
    [Serializable, System.Diagnostics.DebuggerStepThrough, System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.3053"), System.ComponentModel.DesignerCategory("code"), System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.audit-service.example/")]
    public class RisultatiAsmaAuditEtaSesso
    {

        private string numeroPazientiRilevazioneEtaField;
        private string numeroPazientiRilevazioneSessoField;
        private string numeroFemmineField;
        private string numeroMaschiField;
        /// <summary>
        /// Unlike the count fields, this is a value type, so it starts at 0. A record with no age
        /// data serializes the same as one whose average age is zero.
        /// </summary>
        private decimal etaMediaField;
        /// <summary>
        /// An xsd:integer has no size limit, so the count is kept as text. A null string is omitted
        /// from the XML instead of being written as an empty element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string NumeroPazientiRilevazioneEta
        {
            get
            {
                return this.numeroPazientiRilevazioneEtaField;
            }
            set
            {
                this.numeroPazientiRilevazioneEtaField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string NumeroPazientiRilevazioneSesso
        {
            get
            {
                return this.numeroPazientiRilevazioneSessoField;
            }
            set
            {
                this.numeroPazientiRilevazioneSessoField = value;
            }
        }

        /// <summary>
        /// Nothing ties NumeroFemmine plus NumeroMaschi to NumeroPazientiRilevazioneSesso, so the
        /// parts may not add up to the total.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string NumeroFemmine
        {
            get
            {
                return this.numeroFemmineField;
            }
            set
            {
                this.numeroFemmineField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string NumeroMaschi
        {
            get
            {
                return this.numeroMaschiField;
            }
            set
            {
                this.numeroMaschiField = value;
            }
        }

        /// <summary>
        /// The unqualified form puts each child element in no namespace, even though the type
        /// itself belongs to the audit namespace. The same holds for every property in both
        /// classes.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public decimal EtaMedia
        {
            get
            {
                return this.etaMediaField;
            }
            set
            {
                this.etaMediaField = value;
            }
        }
    }

    /// <summary>
    /// Same pattern as the age and sex record: there is no constructor, so every count starts null
    /// until it is set or read from XML.
    /// </summary>
    [Serializable, System.Diagnostics.DebuggerStepThrough, System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.3053"), System.ComponentModel.DesignerCategory("code"), System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.audit-service.example/")]
    public class RisultatiAsmaAuditFumo
    {

        private string numeroPazientiFumatoriField;
        private string numeroPazientiExFumatoriField;
        private string numeroFumatoriMaschiField;
        private string numeroFumatoriFemmineField;

        /// <summary>
        /// Smoker and former-smoker totals are stored independently of the male and female smoker
        /// counts. A record with 10 smokers, 4 male and 3 female, is accepted as is.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string NumeroPazientiFumatori
        {
            get
            {
                return this.numeroPazientiFumatoriField;
            }
            set
            {
                this.numeroPazientiFumatoriField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string NumeroPazientiExFumatori
        {
            get
            {
                return this.numeroPazientiExFumatoriField;
            }
            set
            {
                this.numeroPazientiExFumatoriField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string NumeroFumatoriMaschi
        {
            get
            {
                return this.numeroFumatoriMaschiField;
            }
            set
            {
                this.numeroFumatoriMaschiField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "integer")]
        public string NumeroFumatoriFemmine
        {
            get
            {
                return this.numeroFumatoriFemmineField;
            }
            set
            {
                this.numeroFumatoriFemmineField = value;
            }
        }
    }
}
