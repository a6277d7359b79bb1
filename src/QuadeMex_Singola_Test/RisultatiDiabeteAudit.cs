using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Quick_Diabete_2.QuadeMex_Singola_Test {
	
	[GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.belrario.com/")]
	public  class RisultatiDiabeteAudit {
		
		private RisultatiDiabeteAuditDiagnosi diagnosiField;
		
		private RisultatiDiabeteAuditEtaSesso etaSessoField;
		
		private RisultatiDiabeteAuditFollowUp followUpField;
		
		private RisultatiDiabeteAuditRegistrazioniAnno registrazioniAnnoField;
		
		private RisultatiDiabeteAuditBMI bMIField;
		
		private RisultatiDiabeteAuditFRPrimari fRPrimariField;
		
		private RisultatiDiabeteAuditFRMultipli fRMultipliField;
		
		private RisultatiDiabeteAuditDannoOrgano dannoOrganoField;
		
		private RisultatiDiabeteAuditTerapiaInCorso terapiaInCorsoField;
		
		private string versioneField;
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public RisultatiDiabeteAuditDiagnosi Diagnosi {
			get {
				return this.diagnosiField;
			}
			set {
				this.diagnosiField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public RisultatiDiabeteAuditEtaSesso EtaSesso {
			get {
				return this.etaSessoField;
			}
			set {
				this.etaSessoField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public RisultatiDiabeteAuditFollowUp FollowUp {
			get {
				return this.followUpField;
			}
			set {
				this.followUpField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public RisultatiDiabeteAuditRegistrazioniAnno RegistrazioniAnno {
			get {
				return this.registrazioniAnnoField;
			}
			set {
				this.registrazioniAnnoField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public RisultatiDiabeteAuditBMI BMI {
			get {
				return this.bMIField;
			}
			set {
				this.bMIField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public RisultatiDiabeteAuditFRPrimari FRPrimari {
			get {
				return this.fRPrimariField;
			}
			set {
				this.fRPrimariField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public RisultatiDiabeteAuditFRMultipli FRMultipli {
			get {
				return this.fRMultipliField;
			}
			set {
				this.fRMultipliField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public RisultatiDiabeteAuditDannoOrgano DannoOrgano {
			get {
				return this.dannoOrganoField;
			}
			set {
				this.dannoOrganoField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public RisultatiDiabeteAuditTerapiaInCorso TerapiaInCorso {
			get {
				return this.terapiaInCorsoField;
			}
			set {
				this.terapiaInCorsoField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string versione {
			get {
				return this.versioneField;
			}
			set {
				this.versioneField = value;
			}
		}
	}

	[GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.belrario.com/")]
	public  class RisultatiDiabeteAuditDiagnosi {
		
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
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int TotalePazientiGestitiQuick {
			get {
				return this.totalePazientiGestitiQuickField;
			}
			set {
				this.totalePazientiGestitiQuickField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int TotaleAssistiti {
			get {
				return this.totaleAssistitiField;
			}
			set {
				this.totaleAssistitiField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool TotaleAssistitiSpecified {
			get {
				return this.totaleAssistitiFieldSpecified;
			}
			set {
				this.totaleAssistitiFieldSpecified = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int TotaleAssistitiDiabetici {
			get {
				return this.totaleAssistitiDiabeticiField;
			}
			set {
				this.totaleAssistitiDiabeticiField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool TotaleAssistitiDiabeticiSpecified {
			get {
				return this.totaleAssistitiDiabeticiFieldSpecified;
			}
			set {
				this.totaleAssistitiDiabeticiFieldSpecified = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int TotalePazientiDiabeticiQuick {
			get {
				return this.totalePazientiDiabeticiQuickField;
			}
			set {
				this.totalePazientiDiabeticiQuickField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int TotaleAlterataGlicemiaDigiuno {
			get {
				return this.totaleAlterataGlicemiaDigiunoField;
			}
			set {
				this.totaleAlterataGlicemiaDigiunoField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int TotaleRidottaTolleranzaGlucosio {
			get {
				return this.totaleRidottaTolleranzaGlucosioField;
			}
			set {
				this.totaleRidottaTolleranzaGlucosioField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int NumeroAlterataGlicemiaDigiuno {
			get {
				return this.numeroAlterataGlicemiaDigiunoField;
			}
			set {
				this.numeroAlterataGlicemiaDigiunoField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int NumeroRidottaTolleranzaGlucosio {
			get {
				return this.numeroRidottaTolleranzaGlucosioField;
			}
			set {
				this.numeroRidottaTolleranzaGlucosioField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int NumeroPazientiDiabeteMCVBaseIschemicaDocumentata {
			get {
				return this.numeroPazientiDiabeteMCVBaseIschemicaDocumentataField;
			}
			set {
				this.numeroPazientiDiabeteMCVBaseIschemicaDocumentataField = value;
			}
		}
	}

	[GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.belrario.com/")]
	public  class RisultatiDiabeteAuditEtaSesso {
		
		private int numeroPazientiRilevazioneEtaField;
		
		private decimal etaMediaField;
		
		private int numeroPazientiRilevazioneSessoField;
		
		private int numeroFemmineField;
		
		private int numeroMaschiField;
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int NumeroPazientiRilevazioneEta {
			get {
				return this.numeroPazientiRilevazioneEtaField;
			}
			set {
				this.numeroPazientiRilevazioneEtaField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public decimal EtaMedia {
			get {
				return this.etaMediaField;
			}
			set {
				this.etaMediaField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int NumeroPazientiRilevazioneSesso {
			get {
				return this.numeroPazientiRilevazioneSessoField;
			}
			set {
				this.numeroPazientiRilevazioneSessoField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int NumeroFemmine {
			get {
				return this.numeroFemmineField;
			}
			set {
				this.numeroFemmineField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int NumeroMaschi {
			get {
				return this.numeroMaschiField;
			}
			set {
				this.numeroMaschiField = value;
			}
		}
	}


	[GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
	[SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.belrario.com/")]
	public  class RisultatiDiabeteAuditFollowUp {
		
		private int numeroPazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnnoField;
		
		private int numeroPazientiAlmeno1RegistrazioneBMIUltimoAnnoField;
		
		private int numeroPazientiAlmeno1RegistrazioneCirconferenzaAddomeField;
		
		private int numeroPazientiFumatoriField;
		
		private int numeroPazientiPromozioneAutomonitoraggioField;
		
		private int numeroPazientiPromozioneAttivitaFisicaField;
		
		private int numeroPazientiPromozioneDisassuefazioneFumoField;
		
		private int numeroPazientiCorrettaAssunzioneAlcoolField;
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int NumeroPazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnno {
			get {
				return this.numeroPazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnnoField;
			}
			set {
				this.numeroPazientiAlmeno3RegistrazioniEmoglobinaGlicataUltimoAnnoField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int NumeroPazientiAlmeno1RegistrazioneBMIUltimoAnno {
			get {
				return this.numeroPazientiAlmeno1RegistrazioneBMIUltimoAnnoField;
			}
			set {
				this.numeroPazientiAlmeno1RegistrazioneBMIUltimoAnnoField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int NumeroPazientiAlmeno1RegistrazioneCirconferenzaAddome {
			get {
				return this.numeroPazientiAlmeno1RegistrazioneCirconferenzaAddomeField;
			}
			set {
				this.numeroPazientiAlmeno1RegistrazioneCirconferenzaAddomeField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int NumeroPazientiFumatori {
			get {
				return this.numeroPazientiFumatoriField;
			}
			set {
				this.numeroPazientiFumatoriField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int NumeroPazientiPromozioneAutomonitoraggio {
			get {
				return this.numeroPazientiPromozioneAutomonitoraggioField;
			}
			set {
				this.numeroPazientiPromozioneAutomonitoraggioField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int NumeroPazientiPromozioneAttivitaFisica {
			get {
				return this.numeroPazientiPromozioneAttivitaFisicaField;
			}
			set {
				this.numeroPazientiPromozioneAttivitaFisicaField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int NumeroPazientiPromozioneDisassuefazioneFumo {
			get {
				return this.numeroPazientiPromozioneDisassuefazioneFumoField;
			}
			set {
				this.numeroPazientiPromozioneDisassuefazioneFumoField = value;
			}
		}
		
		[XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int NumeroPazientiCorrettaAssunzioneAlcool {
			get {
				return this.numeroPazientiCorrettaAssunzioneAlcoolField;
			}
			set {
				this.numeroPazientiCorrettaAssunzioneAlcoolField = value;
			}
		}
	}
}
