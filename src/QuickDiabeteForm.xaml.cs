using AxAcroPDFLib;
using LumenWorks.Framework.IO.Csv;
using Microsoft.Win32;
using Quick_Diabete_2.PriviRo;
using QuickStartUpSiciliaDiabete.I_Campi;
using QuickStartUpSiciliaDiabete.Private_Class;
using QuickStartUpSiciliaMMGG;
using QuickStartUpSiciliaMMGG.MainMenu;
using QuickStartUpSiciliaMMGG.StartUpSiciliaDiabete;
using QuickStartUpSiciliaMMGG.StartUpSiciliaScompenso;
using QuickStartUpSiciliaMMGG_Quick_Diabete.FACTORY_IMPORT_EXPORT;
using SQLite_ATI;
using SQLite_ATI.lib;
using SQLite_ATI.Tutti_i_Campi.I_Campi;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Markup;
using System.Windows.Shell;
using System.Xml.Serialization;
using TelemedicinaUCP_Desktop.Quick_Diabete_2.Classes;
using TelemedicinaUCP_Desktop.Quick_Diabete_2.QuickOptions.Face;
using TelemedicinaUCP_Desktop.Quick_Diabete_2.Utils;
using TelemedicinaUCP_v2;
using USL_auth3;
using Button = System.Windows.Controls.Button;
using CheckBox = System.Windows.Controls.CheckBox;
using ListView = System.Windows.Controls.ListView;
using MenuItem = System.Windows.Controls.MenuItem;
using TextBox = System.Windows.Controls.TextBox;
using ToolBar = System.Windows.Controls.ToolBar;
using Window = System.Windows.Window;

namespace Quick_Diabete_2
{
	public partial class QuickDiabeteForm : Window, IComponentConnector, IStyleConnector
	{
		/// <summary>
		/// Kept as a field rather than a local so the mutex object is not lost while the form is
		/// alive.
		/// </summary>
		private Mutex _m;

		/// <summary>
		/// Paired with _m. In the Mutex constructor overload with an out flag, this reports whether
		/// this process created the named mutex or opened one that already existed.
		/// </summary>
		private bool createdNew;

		private bool exitFromMenu;

		private StartUpSiciliaDiabete tagStartUpSiciliaDiabete;

		private StartUpSiciliaScompenso tagStartUpSiciliaScompenso;

		/// <summary>
		/// Static, so a single progress window is shared by every instance of this form rather than
		/// each form owning its own.
		/// </summary>
		private static ProgressWindow progressWindow;

		public PiedeDiabetico eoPiede;

		/// <summary>
		/// Public and mutable, so other classes may replace or edit this list. Code that reads it
		/// should not assume it keeps the same contents between calls, or that it is never null.
		/// </summary>
		public List<PAMeas> listPADomiciliare;

		/// <summary>
		/// The named fields from here on are assigned by IComponentConnector.Connect when the XAML
		/// loads. They stay null until InitializeComponent has run, so they must not be read in
		/// code that executes before it. Renaming one here needs the matching x:Name in the markup,
		/// or Connect will no longer fill it. This first one names the window's own root element,
		/// so it refers to the same instance as this.
		/// </summary>
		internal QuickDiabeteForm quickDiabeteForm;

		internal ToolBar toolBar1;

		internal MenuItem MenuItemCaricaSchedaDiabete;

		internal MenuItem SalvaSchedaDiabete;

		internal MenuItem SalvaSchedaDiabeteAnonima;

		internal MenuItem EsportaScheda;

		internal MenuItem StampaScheda;

		/// <summary>
		/// The send and receive items below come in pairs, one pair for each regional registry or
		/// test endpoint. Adding a registry means declaring both fields and giving both items
		/// matching names in the markup.
		/// </summary>
		internal MenuItem menuItemSpedisciSchedaDiabeteAbruzzoELL;

		internal MenuItem menuItemRiceviSchedaDiabeteAbruzzoELL;

		internal MenuItem menuItemSpedisciSchedaDiabeteAbruzzoCesi;

		internal MenuItem menuItemRiceviSchedaDiabeteAbruzzoCesi;

		internal MenuItem menuItemSpedisciSchedaDiabeteAbruzzoChieti;

		internal MenuItem menuItemRiceviSchedaDiabeteAbruzzoChieti;

		internal MenuItem menuItemSpedisciSchedaDiabeteAbruzzoGovernoClinico;

		internal MenuItem menuItemRiceviSchedaDiabeteAbruzzoGovernoClinico;

		internal MenuItem menuItemSpedisciSchedaDiabeteAbruzzoGovernoIGEA;

		internal MenuItem menuItemRiceviSchedaDiabeteAbruzzoGovernoIGEA;

		internal MenuItem menuItemSpedisciSchedaDiabeteAbruzzoMagic;

		internal MenuItem menuItemRiceviSchedaDiabeteAbruzzoMagic;

		internal MenuItem menuItemSpedisciSchedaDiabeteBasilicata;

		internal MenuItem menuItemRiceviSchedaDiabeteBasilicata;

		internal MenuItem menuItemSpedisciSchedaDiabeteCampaniaSynorel;

		internal MenuItem menuItemRiceviSchedaDiabeteCampaniaSynorel;

		internal MenuItem menuItemSpedisciSchedaDiabeteCampaniaIGEA;

		internal MenuItem menuItemRiceviSchedaDiabeteCampaniaIGEA;

		internal MenuItem menuItemSpedisciSchedaDiabeteLazio;

		internal MenuItem menuItemRiceviSchedaDiabeteLazio;

		internal MenuItem menuItemSpedisciSchedaDiabeteMarcheMagic;

		internal MenuItem menuItemRiceviSchedaDiabeteMarcheMagic;

		internal MenuItem menuItemSpedisciSchedaDiabeteMarcheSenigallia;

		internal MenuItem menuItemRiceviSchedaDiabeteMarcheSenigallia;

		internal MenuItem menuItemSpedisciSchedaDiabeteMolise;

		internal MenuItem menuItemRiceviSchedaDiabeteMolise;

		internal MenuItem menuItemSpedisciSchedaDiabetePiemonte;

		internal MenuItem menuItemRiceviSchedaDiabetePiemonte;

		internal MenuItem menuItemSpedisciSchedaDiabeteValtaviaTest;

		internal MenuItem menuItemRiceviSchedaDiabeteValtaviaTest;

		internal MenuItem menuItemSpedisciSchedaDiabetePuglia;

		internal MenuItem menuItemRiceviSchedaDiabetePuglia;

		internal MenuItem menuItemSpedisciSchedaDiabeteVeneto;

		internal MenuItem menuItemRiceviSchedaDiabeteVeneto;

		internal MenuItem menuItemSpedisciSchedaDiabeteTest;

		internal MenuItem menuItemRiceviSchedaDiabeteTest;

		internal MenuItem menuItemSpedisciSchedaPrevenzSecondariaTest;

		internal MenuItem menuItemRiceviSchedaPrevenzSecondariaTest;

		internal MenuItem menuItemRegistro;

		internal MenuItem menuItemRegistroAbruzzo;

		internal MenuItem menuItemRegistroA1;

		internal MenuItem menuItemRegistroStartUpSiciliaDiabete;

		internal MenuItem menuItemRegistroStartUpSiciliaScompenso;

		internal MenuItem menuItemFollowUp;

		internal MenuItem menuItemGriglia;

		internal MenuItem menuItemReport;

		internal MenuItem menuItemQuickLightCeSI;

		internal MenuItem menuItemQuickLightPiemonte;

		internal MenuItem menuItemQuickLight;

		internal MenuItem menuItemStartUpSiciliaDiabete;

		internal MenuItem menuItemStartUpSiciliaScompenso;

		internal MenuItem menuItemPiedeDiabetico;

		internal MenuItem MenuItemOpzioni;

		internal MenuItem MenuItemBelrario;

		internal MenuItem menuItemAppropriatezza;

		internal MenuItem MenuItemAggiorna;

		internal MenuItem MenuItemVersione;

		internal MenuItem MenuItemSvuotaCampi;

		internal MenuItem MenuItemSvuotaCampiAnagrafica;

		internal MenuItem MenuItemStabilOGraph;

		internal MenuItem MenuItemELI10;

		internal Button menuItemAudit;

		internal Button menuItemEsci;

		internal Button menuItemAggiornaPost;

		internal System.Windows.Controls.Image imageAggiornamento;

		internal System.Windows.Controls.Label labelAggiornamento;

		internal ProcessingContentControl processingControl;

		internal Grid grigliaCampi;

		internal CheckBox checkBoxDiabete1aDiagnosi;

		internal TextBox textBoxGlicemiaFPG;

		internal TextBox textBoxGlicemiapstcarico;

		internal CheckBox checkBoxSintomi;

		internal CheckBox checkBoxGlicosuria;

		internal TextBox textBoxGlicemiaRandom;

		internal System.Windows.Controls.ComboBox comboBoxTerapiaInCorso;

		internal TextBox textBoxCirconferenzaAddome;

		/// <summary>
		/// BMI, LDL cholesterol, cardiovascular risk level, LDL target, the reduction needed to
		/// reach that target, and creatinine clearance are shown in TextBlocks rather than
		/// TextBoxes. The user cannot type into them, so they only display values set from code.
		/// </summary>
		internal System.Windows.Controls.TextBlock textBlockBMI;

		internal TextBox textBoxEmoglobinaGlicataHbA1c;

		internal CheckBox checkBoxMCVIschemia;

		internal System.Windows.Controls.ComboBox comboBoxAutomonitoraggioDiabete;

		internal System.Windows.Controls.ComboBox comboBoxDisassuefazioneFumo;

		internal System.Windows.Controls.ComboBox comboBoxPromozioneAttivitaFisica;

		internal System.Windows.Controls.ComboBox comboBoxCorrettaAssunzioneAlcool;

		internal TextBox textBoxPAS;

		internal TextBox textBoxPAD;

		internal TextBox textBoxColesteroloHDL;

		internal TextBox textBoxColesteroloTotale;

		internal TextBox textBoxTrigliceridemia;

		internal System.Windows.Controls.TextBlock textBlockColesteroloLDL;

		internal TextBox textBoxUricemia;

		internal CheckBox checkBoxTerapiaIpocolesterolemizzante;

		internal System.Windows.Controls.TextBlock textBlockLivelloRCV;

		internal TextBox textBoxLivelloCLDLpre;

		internal System.Windows.Controls.TextBlock textBlockTargetCLDL;

		internal System.Windows.Controls.TextBlock textBlockRidCLDLRaggTarget;

		internal System.Windows.Controls.ComboBox comboBoxTerzoFarmacoConsigliato;

		internal TextBox textBoxCreatininemia;

		internal System.Windows.Controls.TextBlock textBlockCreatininaClearanceCockroft;

		internal TextBox textBoxMicroalbuminuria;

		internal System.Windows.Controls.ComboBox comboBoxRetinopatiaDiabetica;

		internal System.Windows.Controls.ComboBox comboBoxPlaccheEcodoppler;

		internal TextBox textBoxWinsor;

		internal System.Windows.Controls.ComboBox comboBoxNeuropatiaDiabetica;

		internal System.Windows.Controls.ComboBox comboBoxEcocardiografia;

		internal System.Windows.Controls.ComboBox comboBoxECG;

		internal System.Windows.Controls.ComboBox comboBoxPiedeDiabetico;

		internal TextBox textBoxCognome;

		internal TextBox textBoxNome;

		internal TextBox textBoxEta;

		internal System.Windows.Controls.ComboBox comboBoxSesso;

		internal TextBox textBoxPeso;

		internal TextBox textBoxAltezza;

		internal CheckBox checkBoxFumo;

		internal TextBox textBoxCodicePaziente;

		internal TextBox textBoxCodiceFiscale;

		internal DatePicker datePickerDataVisita;

		internal TextBox textBoxDataArruolamento;

		internal TextBox textBoxTelefono;

		internal TextBox textBoxAutore;

		internal System.Windows.Controls.ComboBox comboBoxGestioneIntegrata;

		internal System.Windows.Controls.ComboBox comboBoxInsorgenza;

		internal Border riquadroDiagnosi;

		internal System.Windows.Controls.TextBlock textBlockDiagnosiTitolo;

		internal System.Windows.Controls.TextBlock textBlockDiagnosi;

		internal Border riquadroTerapia;

		internal System.Windows.Controls.TextBlock textBlockTerapia;

		internal ListView listFarmaci;

		internal GridViewColumn columnFarmaco;

		internal GridViewColumn columnQuantita;

		internal GridViewColumn columnData;

		internal System.Windows.Controls.ComboBox comboBoxPrimoFarmacoConsigliato;

		internal System.Windows.Controls.ComboBox comboBoxSecondoFarmacoConsigliato;

		internal System.Windows.Controls.ComboBox comboBoxTipoPrescrizioneFarmaco;

		internal System.Windows.Controls.ComboBox comboBoxMotPrescrittivaFarmaco;

		internal TextBox textBoxNote;

		internal System.Windows.Controls.Button buttonAltriEsami;

		internal System.Windows.Controls.ComboBox comboBoxEsameUrine;

		internal System.Windows.Controls.ComboBox comboBoxEOCardiovascolare;

		internal System.Windows.Controls.ComboBox comboBoxEONeurologico;

		internal TextBox textBoxAST;

		internal TextBox textBoxALT;

		internal TextBox textBoxGGT;

		internal System.Windows.Controls.ComboBox comboBoxEmocromo;

		internal System.Windows.Controls.ComboBox comboBoxConsigliAlimentari;

		internal System.Windows.Controls.ComboBox comboBoxComplianceTerapia;

		internal System.Windows.Controls.ComboBox comboBoxFumo;

		internal TextBox textBoxNumeroSigaretteDie;

		internal TextBox textBoxAnni;

		/// <summary>
		/// Pack-years sits beside cigarettes per day and years of smoking, but the link between
		/// these three fields is not set here.
		/// </summary>
		internal TextBox textBoxPackYears;

		internal CheckBox checkBoxDiabete;

		internal CheckBox checkBoxDannoOrgano;

		internal CheckBox checkBoxIperlipidemiaIRC;

		internal CheckBox checkBoxRicoveroOspedaliero;

		internal CheckBox checkBoxTerapiaAntipertensiva;

		internal CheckBox checkBoxArruolatoELL;

		internal CheckBox checkBoxArruolatoSpiga;

		/// <summary>
		/// Set by InitializeComponent the first time it runs so that the XAML markup is loaded only
		/// once for this window; later calls return without reconnecting the named elements.
		/// </summary>
		private bool _contentLoaded;

		/// <summary>
		/// Sends a Win32 message straight to a native window handle and waits until that window has
		/// processed it. The returned int is whatever that window's procedure answers, so its
		/// meaning depends on the message sent.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
	}
}
