namespace Quick_Diabete_2.QuadeMex_Singola_Test
{

using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.belrario.com/")]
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
}
