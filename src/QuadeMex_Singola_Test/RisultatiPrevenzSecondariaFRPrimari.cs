namespace Quick_Diabete_2.QuadeMex_Singola_Test
{

using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.belrario.com/")]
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

    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
}
