using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Data.SQLite;
using System.Net.NetworkInformation;
using System.Windows.Interop;
using ZedGraph;
using System.Timers;
using System.Xml.Serialization;
using System.Net.Mail;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per MainWindow.xaml
    /// </summary>

    public partial class QuickDiabeteForm : Window
    {
        /// <summary>
        /// Holds a reference to this same window. It is set at the start of ConnectLayoutEvents, so
        /// it stays null until that method has run.
        /// </summary>
        internal QuickDiabeteForm quickDiabeteForm;

        /// <summary>
        /// The toolbar and every control below are created in field initializers, before the
        /// constructor body runs. They exist, unconnected, until ConnectLayoutEvents wires their
        /// events.
        /// </summary>
        internal System.Windows.Controls.ToolBar toolBar1 = new System.Windows.Controls.ToolBar();

        internal System.Windows.Controls.MenuItem MenuItemCaricaSchedaDiabete = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem SalvaSchedaDiabete = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem SalvaSchedaDiabeteAnonima = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem EsportaScheda = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem StampaScheda = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabeteAbruzzoELL = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabeteAbruzzoELL = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabeteAbruzzoCesi = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabeteAbruzzoCesi = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabeteAbruzzoChieti = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabeteAbruzzoChieti = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabeteAbruzzoGovernoClinico = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabeteAbruzzoGovernoClinico = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabeteAbruzzoGovernoIGEA = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabeteAbruzzoGovernoIGEA = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabeteAbruzzoMagic = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabeteAbruzzoMagic = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabeteBasilicata = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabeteBasilicata = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabeteCampaniaComegen = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabeteCampaniaComegen = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabeteCampaniaIGEA = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabeteCampaniaIGEA = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabeteLazio = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabeteLazio = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabeteMarcheMagic = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabeteMarcheMagic = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabeteMarcheSenigallia = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabeteMarcheSenigallia = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabeteMolise = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabeteMolise = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabetePiemonte = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabetePiemonte = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabeteValtaviaTest = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabeteValtaviaTest = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabetePuglia = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabetePuglia = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabeteVeneto = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabeteVeneto = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaDiabeteTest = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaDiabeteTest = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemSpedisciSchedaPrevenzSecondariaTest = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRiceviSchedaPrevenzSecondariaTest = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRegistro = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRegistroAbruzzo = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRegistroA1 = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRegistroStartUpSiciliaDiabete = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemRegistroStartUpSiciliaScompenso = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemFollowUp = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemGriglia = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemReport = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemQuickLightCeSI = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemQuickLightPiemonte = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemQuickLight = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemStartUpSiciliaDiabete = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemStartUpSiciliaScompenso = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemPiedeDiabetico = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem MenuItemOpzioni = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem MenuItemOpenetica = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem menuItemAppropriatezza = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem MenuItemAggiorna = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem MenuItemVersione = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem MenuItemSvuotaCampi = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem MenuItemSvuotaCampiAnagrafica = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem MenuItemStabilOGraph = new System.Windows.Controls.MenuItem();
        internal System.Windows.Controls.MenuItem MenuItemELI10 = new System.Windows.Controls.MenuItem();

        /// <summary>
        /// These three are declared as Buttons, unlike the MenuItems above, so code that walks the
        /// menu items will not find them.
        /// </summary>
        internal System.Windows.Controls.Button menuItemAudit = new System.Windows.Controls.Button();
        internal System.Windows.Controls.Button menuItemEsci = new System.Windows.Controls.Button();
        internal System.Windows.Controls.Button menuItemAggiornaPost = new System.Windows.Controls.Button();
        internal System.Windows.Controls.Image imageAggiornamento = new System.Windows.Controls.Image();
        internal System.Windows.Controls.Label labelAggiornamento = new System.Windows.Controls.Label();
        /// <summary>
        /// This is the control shown while a long operation runs. It is created here with the other
        /// fields and has no event wired in this method.
        /// </summary>
        internal ProcessingContentControl processingControl = new ProcessingContentControl();
        internal System.Windows.Controls.Grid grigliaCampi = new System.Windows.Controls.Grid();

        /// <summary>
        /// Diagnosis inputs follow. Checkboxes here get no change handler in this method, so
        /// toggling one does not by itself recompute anything.
        /// </summary>
        internal System.Windows.Controls.CheckBox checkBoxDiabete1aDiagnosi = new System.Windows.Controls.CheckBox();
        internal System.Windows.Controls.TextBox textBoxGlicemiaFPG = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBox textBoxGlicemiapstcarico = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.CheckBox checkBoxSintomi = new System.Windows.Controls.CheckBox();
        internal System.Windows.Controls.CheckBox checkBoxGlicosuria = new System.Windows.Controls.CheckBox();
        internal System.Windows.Controls.TextBox textBoxGlicemiaRandom = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.ComboBox comboBoxTerapiaInCorso = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.TextBox textBoxCirconferenzaAddome = new System.Windows.Controls.TextBox();
        /// <summary>
        /// BMI, LDL, cardiovascular risk level, LDL target and clearance are TextBlocks. They are
        /// outputs only and are never typed into.
        /// </summary>
        internal System.Windows.Controls.TextBlock textBlockBMI = new System.Windows.Controls.TextBlock();
        internal System.Windows.Controls.TextBox textBoxEmoglobinaGlicataHbA1c = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.CheckBox checkBoxMCVIschemia = new System.Windows.Controls.CheckBox();
        internal System.Windows.Controls.ComboBox comboBoxAutomonitoraggioDiabete = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.ComboBox comboBoxDisassuefazioneFumo = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.ComboBox comboBoxPromozioneAttivitaFisica = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.ComboBox comboBoxCorrettaAssunzioneAlcool = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.TextBox textBoxPAS = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBox textBoxPAD = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBox textBoxColesteroloHDL = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBox textBoxColesteroloTotale = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBox textBoxTrigliceridemia = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBlock textBlockColesteroloLDL = new System.Windows.Controls.TextBlock();
        internal System.Windows.Controls.TextBox textBoxUricemia = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.CheckBox checkBoxTerapiaIpocolesterolemizzante = new System.Windows.Controls.CheckBox();
        internal System.Windows.Controls.TextBlock textBlockLivelloRCV = new System.Windows.Controls.TextBlock();
        internal System.Windows.Controls.TextBox textBoxLivelloCLDLpre = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBlock textBlockTargetCLDL = new System.Windows.Controls.TextBlock();
        internal System.Windows.Documents.Hyperlink hyperlinkRiduzioneCLDL = new System.Windows.Documents.Hyperlink();
        internal System.Windows.Controls.TextBlock textBlockRidCLDLRaggTarget = new System.Windows.Controls.TextBlock();
        internal System.Windows.Controls.ComboBox comboBoxTerzoFarmacoConsigliato = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.TextBox textBoxCreatininemia = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBlock textBlockCreatininaClearanceCockroft = new System.Windows.Controls.TextBlock();
        internal System.Windows.Controls.TextBox textBoxMicroalbuminuria = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.ComboBox comboBoxRetinopatiaDiabetica = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.ComboBox comboBoxPlaccheEcodoppler = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.TextBox textBoxWinsor = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.ComboBox comboBoxNeuropatiaDiabetica = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.ComboBox comboBoxEcocardiografia = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.ComboBox comboBoxECG = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.ComboBox comboBoxPiedeDiabetico = new System.Windows.Controls.ComboBox();

        /// <summary>
        /// Identity fields follow. The surname, name, fiscal code and telephone boxes get no
        /// handlers here, so editing them triggers no recalculation.
        /// </summary>
        internal System.Windows.Controls.TextBox textBoxCognome = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBox textBoxNome = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBox textBoxEta = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.ComboBox comboBoxSesso = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.TextBox textBoxPeso = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBox textBoxAltezza = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.CheckBox checkBoxFumo = new System.Windows.Controls.CheckBox();
        internal System.Windows.Controls.TextBox textBoxCodicePaziente = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBox textBoxCodiceFiscale = new System.Windows.Controls.TextBox();
        /// <summary>
        /// The visit date is a DatePicker, while the enrolment date is a plain TextBox, so that
        /// value arrives as free text and has no date checking from the control.
        /// </summary>
        internal System.Windows.Controls.DatePicker datePickerDataVisita = new System.Windows.Controls.DatePicker();
        internal System.Windows.Controls.TextBox textBoxDataArruolamento = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBox textBoxTelefono = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBox textBoxAutore = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.ComboBox comboBoxGestioneIntegrata = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.ComboBox comboBoxInsorgenza = new System.Windows.Controls.ComboBox();

        internal System.Windows.Controls.Border riquadroDiagnosi = new System.Windows.Controls.Border();
        internal System.Windows.Controls.TextBlock textBlockDiagnosiTitolo = new System.Windows.Controls.TextBlock();
        internal System.Windows.Controls.TextBlock textBlockDiagnosi = new System.Windows.Controls.TextBlock();
        internal System.Windows.Controls.Border riquadroTerapia = new System.Windows.Controls.Border();
        internal System.Windows.Controls.TextBlock textBlockTerapia = new System.Windows.Controls.TextBlock();
        /// <summary>
        /// The drug list has three columns: drug, quantity and date. Its rows are filled by code
        /// elsewhere.
        /// </summary>
        internal System.Windows.Controls.ListView listFarmaci = new System.Windows.Controls.ListView();
        internal System.Windows.Controls.GridViewColumn columnFarmaco = new System.Windows.Controls.GridViewColumn();
        internal System.Windows.Controls.GridViewColumn columnQuantita = new System.Windows.Controls.GridViewColumn();
        internal System.Windows.Controls.GridViewColumn columnData = new System.Windows.Controls.GridViewColumn();
        internal System.Windows.Controls.ComboBox comboBoxPrimoFarmacoConsigliato = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.ComboBox comboBoxSecondoFarmacoConsigliato = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.ComboBox comboBoxTipoPrescrizioneFarmaco = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.ComboBox comboBoxMotPrescrittivaFarmaco = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.TextBox textBoxNote = new System.Windows.Controls.TextBox();

        internal System.Windows.Controls.Button buttonAltriEsami = new System.Windows.Controls.Button();
        internal System.Windows.Controls.ComboBox comboBoxEsameUrine = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.ComboBox comboBoxEOCardiovascolare = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.ComboBox comboBoxEONeurologico = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.TextBox textBoxAST = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBox textBoxALT = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBox textBoxGGT = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.ComboBox comboBoxEmocromo = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.ComboBox comboBoxConsigliAlimentari = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.ComboBox comboBoxComplianceTerapia = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.ComboBox comboBoxFumo = new System.Windows.Controls.ComboBox();
        internal System.Windows.Controls.TextBox textBoxNumeroSigaretteDie = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBox textBoxAnni = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.TextBox textBoxPackYears = new System.Windows.Controls.TextBox();
        internal System.Windows.Controls.CheckBox checkBoxDiabete = new System.Windows.Controls.CheckBox();
        internal System.Windows.Controls.CheckBox checkBoxDannoOrgano = new System.Windows.Controls.CheckBox();
        internal System.Windows.Controls.CheckBox checkBoxIperlipidemiaIRC = new System.Windows.Controls.CheckBox();
        internal System.Windows.Controls.CheckBox checkBoxRicoveroOspedaliero = new System.Windows.Controls.CheckBox();
        internal System.Windows.Controls.CheckBox checkBoxTerapiaAntipertensiva = new System.Windows.Controls.CheckBox();
        internal System.Windows.Controls.CheckBox checkBoxArruolatoELL = new System.Windows.Controls.CheckBox();
        internal System.Windows.Controls.CheckBox checkBoxArruolatoSpiga = new System.Windows.Controls.CheckBox();

        /// <summary>
        /// Subscribes every menu, button and input handler. Each += adds one more subscription, so
        /// this must run exactly once per window; a second call would make every click and
        /// keystroke run its handler twice.
        /// </summary>
        private void ConnectLayoutEvents()
        {
            // Must come before the three window-event subscriptions below, which go through this
            // field rather than through this.
            quickDiabeteForm = this;
            // SourceInitialized is raised once the native window handle exists and before the
            // window is shown. Work that needs the handle belongs there, not in the constructor.
            quickDiabeteForm.SourceInitialized += quickDiabeteForm_SourceInitialized;
            // ContentRendered is raised after the first render, so work started there runs only
            // once the form is already visible.
            quickDiabeteForm.ContentRendered += quickDiabeteForm_ContentRendered;
            // Closing can be cancelled through its CancelEventArgs, which lets the handler stop
            // the window from closing.
            quickDiabeteForm.Closing += quickDiabeteForm_Closing;

            MenuItemCaricaSchedaDiabete.Click += MenuItemCaricaSchedaDiabete_Click;
            SalvaSchedaDiabete.Click += SalvaSchedaDiabete_Click;
            SalvaSchedaDiabeteAnonima.Click += SalvaSchedaDiabeteAnonima_Click;
            // The generic export item is bound to the Excel export handler, so every export from
            // this menu goes through that path.
            EsportaScheda.Click += EsportaSchedaExcel_Click;
            StampaScheda.Click += StampaScheda_Click;
            // The Abruzzo ELL pair goes to the PrevenzSecondaria send and receive handlers. It
            // does not use the shared diabetes handlers the other regions use, so it follows the
            // secondary-prevention path.
            menuItemSpedisciSchedaDiabeteAbruzzoELL.Click += menuItemSpedisciSchedaPrevenzSecondaria_Click;
            menuItemRiceviSchedaDiabeteAbruzzoELL.Click += menuItemRiceviSchedaPrevenzSecondaria_Click;
            // From here on, most regional send items share menuItemSpedisciSchedaDiabete_Click and
            // most receive items share menuItemRiceviSchedaDiabete_Click. The shared handler gets
            // the clicked MenuItem as sender, and that is the only way it can tell which programme
            // was chosen. A region added here with this handler needs a matching case there.
            menuItemSpedisciSchedaDiabeteAbruzzoCesi.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteAbruzzoCesi.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteAbruzzoChieti.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteAbruzzoChieti.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteAbruzzoGovernoClinico.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteAbruzzoGovernoClinico.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteAbruzzoGovernoIGEA.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteAbruzzoGovernoIGEA.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteAbruzzoMagic.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteAbruzzoMagic.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteBasilicata.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteBasilicata.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteCampaniaComegen.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteCampaniaComegen.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteCampaniaIGEA.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteCampaniaIGEA.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteLazio.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteLazio.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteMarcheMagic.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteMarcheMagic.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteMarcheSenigallia.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteMarcheSenigallia.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteMolise.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteMolise.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabetePiemonte.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabetePiemonte.Click += menuItemRiceviSchedaDiabete_Click;
            // Valtavia test has its own send and receive handlers instead of the shared ones, so
            // changes to the shared pair do not reach it.
            menuItemSpedisciSchedaDiabeteValtaviaTest.Click += menuItemSpedisciSchedaDiabeteValtavia_Click;
            menuItemRiceviSchedaDiabeteValtaviaTest.Click += menuItemRiceviSchedaValtavia_Click;
            menuItemSpedisciSchedaDiabetePuglia.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabetePuglia.Click += menuItemRiceviSchedaDiabete_Click;
            menuItemSpedisciSchedaDiabeteVeneto.Click += menuItemSpedisciSchedaDiabete_Click;
            menuItemRiceviSchedaDiabeteVeneto.Click += menuItemRiceviSchedaDiabete_Click;
            // The test items for diabetes and for secondary prevention each have dedicated
            // handlers. They stay apart from the production regional handlers above.
            menuItemSpedisciSchedaDiabeteTest.Click += menuItemSpedisciSchedaDiabeteTest_Click;
            menuItemRiceviSchedaDiabeteTest.Click += menuItemRiceviSchedaDiabeteTest_Click;
            menuItemSpedisciSchedaPrevenzSecondariaTest.Click += menuItemSpedisciSchedaPrevenzSecondariaTest_Click;
            menuItemRiceviSchedaPrevenzSecondariaTest.Click += menuItemRiceviSchedaPrevenzSecondariaTest_Click;
            menuItemRegistro.Click += menuItemRegistro_Click;
            menuItemRegistroAbruzzo.Click += menuItemRegistroAbruzzo_Click;
            menuItemRegistroA1.Click += menuItemRegistroA1_Click;
            menuItemRegistroStartUpSiciliaDiabete.Click += menuItemRegistroStartUpSiciliaDiabete_Click;
            menuItemRegistroStartUpSiciliaScompenso.Click += menuItemRegistroStartUpSiciliaScompenso_Click;
            menuItemFollowUp.Click += menuItemFollowUp_Click;
            menuItemGriglia.Click += menuItemGriglia_Click;
            menuItemReport.Click += menuItemReport_Click;
            // The CeSI Quick Light item goes to menuItemCeSI_Click, not to a QuickLight-named
            // handler.
            menuItemQuickLightCeSI.Click += menuItemCeSI_Click;
            // Each of these two Quick Light items is bound to the handler named after the other
            // one. Check the handler bodies before renaming or rewiring either item.
            menuItemQuickLightPiemonte.Click += menuItemQuickLight_Click;
            menuItemQuickLight.Click += menuItemQuickLightPiemonte_Click;
            menuItemStartUpSiciliaDiabete.Click += menuItemStartUpSiciliaDiabete_Click;
            menuItemStartUpSiciliaScompenso.Click += menuItemStartUpSiciliaScompenso_Click;
            menuItemPiedeDiabetico.Click += menuItemPiedeDiabetico_Click;
            MenuItemOpzioni.Click += MenuItemOpzioni_Click;
            MenuItemOpenetica.Click += MenuItemOpenetica_Click;
            menuItemAppropriatezza.Click += menuItemAppropriatezza_Click;
            MenuItemAggiorna.Click += MenuItemAggiorna_Click;
            // The version item opens menuItemInformazioni_Click. The field name and the handler
            // name differ.
            MenuItemVersione.Click += menuItemInformazioni_Click;
            MenuItemSvuotaCampi.Click += menuItemSvuotaCampi_Click;
            MenuItemSvuotaCampiAnagrafica.Click += menuItemSvuotaCampiAnagrafica_Click;
            MenuItemStabilOGraph.Click += MenuItemStabilOGraph_Click;
            MenuItemELI10.Click += MenuItemELI10_Click;

            // Audit, exit and post-update are Buttons, not MenuItems, although their names start
            // with menuItem. Their Click is the ButtonBase event.
            menuItemAudit.Click += menuItemAudit_Click;
            menuItemEsci.Click += menuItemEsci_Click;
            // The toolbar update button and the update menu item share MenuItemAggiorna_Click. Any
            // change to that handler affects both entry points.
            menuItemAggiornaPost.Click += MenuItemAggiorna_Click;

            // TextChanged is raised on every keystroke and also whenever code assigns Text, for
            // example while a card is loaded or fields are cleared. These handlers therefore run
            // on partial input such as "1" on the way to "120", and on empty strings, and must
            // tolerate both.
            textBoxGlicemiaFPG.TextChanged += textBoxGlicemiaFPG_TextChanged;
            textBoxGlicemiapstcarico.TextChanged += textBoxGlicemiapstcarico_TextChanged;
            textBoxGlicemiaRandom.TextChanged += textBoxGlicemiaRandom_TextChanged;
            textBoxCirconferenzaAddome.TextChanged += textBoxCirconferenzaAddome_TextChanged;
            textBoxEmoglobinaGlicataHbA1c.TextChanged += textBoxEmoglobinaGlicataHbA1c_TextChanged;
            // Systolic and diastolic pressure each have their own handler. If one is edited while
            // the other is still empty, its handler runs with only half of the pair present.
            textBoxPAS.TextChanged += textBoxPAS_TextChanged;
            textBoxPAD.TextChanged += textBoxPAD_TextChanged;
            // HDL, total cholesterol and triglycerides all feed the LDL text block. While a card
            // is being filled, any one of them can change while the others are empty or stale.
            textBoxColesteroloHDL.TextChanged += textBoxColesteroloHDL_TextChanged;
            textBoxColesteroloTotale.TextChanged += textBoxColesteroloTotale_TextChanged;
            textBoxTrigliceridemia.TextChanged += textBoxTrigliceridemia_TextChanged;
            textBoxUricemia.TextChanged += textBoxUricemia_TextChanged;
            // Only the pre-treatment LDL box is an input here. The target and reduction fields are
            // TextBlocks with no handlers, so they change only when code writes them.
            textBoxLivelloCLDLpre.TextChanged += textBoxLivelloCLDLpre_TextChanged;
            // Hyperlink lives in System.Windows.Documents and raises Click as a content element,
            // not as a control.
            hyperlinkRiduzioneCLDL.Click += HyperlinkRiduzioneCLDL_Click;
            // This hooks DropDownOpened rather than SelectionChanged, so any work done by the
            // handler runs each time the list is opened, not when a value is picked.
            comboBoxTerzoFarmacoConsigliato.DropDownOpened += comboBoxTerzoFarmacoConsigliato_DropDownOpened;
            // Creatinine is one input to the Cockcroft clearance text block. Age, sex and weight
            // are the others, so their handlers below can also change that result.
            textBoxCreatininemia.TextChanged += textBoxCreatininemia_TextChanged;
            textBoxMicroalbuminuria.TextChanged += textBoxMicroalbuminuria_TextChanged;
            textBoxWinsor.TextChanged += textBoxWinsor_TextChanged;

            // Age, sex, weight and height are anagraphic inputs that derived values read. The
            // weight and height handlers can update BMI, and any of the four can change the
            // clearance.
            textBoxEta.TextChanged += textBoxEta_TextChanged;
            // Sex is a ComboBox, so it reacts to SelectionChanged. This fires with an empty
            // selection when the box is cleared, and also when code sets SelectedIndex.
            comboBoxSesso.SelectionChanged += comboBoxSesso_SelectionChanged;
            // Weight and height change one at a time. A BMI computed from them must handle a
            // missing height, which is a divide-by-zero in kg / m², for example 80 / (1.75 × 1.75)
            // ≈ 26.1.
            textBoxPeso.TextChanged += textBoxPeso_TextChanged;
            textBoxAltezza.TextChanged += textBoxAltezza_TextChanged;

            // The extra-exams button is the only control in the clinical area wired to Click. The
            // checkboxes and most ComboBoxes declared above get no handlers in this method.
            buttonAltriEsami.Click += buttonAltriEsami_Click;
        }
    }
}
