/*
 * Builds the follow-up form window entirely in code. A menu is docked at the top, and a
 * FlowDocumentReader shows a document made of one StackPanel of WrapPanel rows holding labels,
 * text boxes and combo boxes. Each helper creates one control, appends it to the panel it is given
 * and returns it. InitializeComponent stores each returned control in a field, so the order of the
 * calls is also the on-screen and printed layout. The five menu items are wired to their Click
 * handlers as they are created.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Printing;
using System.Windows.Controls.Primitives;

namespace Quick_Diabete_2
{
    public partial class PrintPreview : Window
    {
        /// <summary>
        /// The menu items are created and wired to their Click handlers only in
        /// InitializeComponent, so they stay null until the constructor has run.
        /// </summary>
        internal MenuItem menuItemSalva;
        internal MenuItem menuItemCarica;
        internal MenuItem menuItemEsportaInExcel;
        internal MenuItem menuItemConsensoInExcel;
        internal MenuItem menuItemStampa;

        /// <summary>
        /// The reader shows flowDocumentSource. All the fields below live inside one
        /// BlockUIContainer of that document, so the form is laid out as a single block rather than
        /// as flowing text.
        /// </summary>
        internal FlowDocumentReader flowDocRdr;
        /// <summary>
        /// InitializeComponent sets ColumnWidth to 1000, which fits a seven-box row: the 200-wide
        /// caption plus 7 × 90 = 830. A ten-box therapy row needs 200 + 10 × 90 = 1100, so in a
        /// column about 1000 wide only eight boxes fit (200 + 8 × 90 = 920). Boxes 9 and 10 then
        /// move to a second line, and this happens the same way in all three therapy rows.
        /// </summary>
        internal FlowDocument flowDocumentSource;

        /// <summary>
        /// Holds the form title, alone on the first row. Because it is that row's first child, it
        /// gets the 200 minimum width of a caption.
        /// </summary>
        internal Label labelPaziente;
        /// <summary>
        /// Label field numbers do not match on-screen order. Position comes from the order of the
        /// AddLabel calls in InitializeComponent, not from the number in the name.
        /// </summary>
        internal Label label1, label2, label3, label4, label5, label6, label7, label8, label10;
        /// <summary>
        /// label2 to label7 and label47 are the seven headings of the first month row. The later
        /// month-heading rows, the Ecodoppler caption and every caption from "Epoca Insorgenza
        /// Diabete" down are created without a field, so code cannot reach them.
        /// </summary>
        internal Label label12, label13, label14, label15, label16, label17, label18, label19, label20;
        internal Label label21, label22, label23, label24, label25, label26, label27, label28, label29, label30;
        internal Label label31, label32, label33, label34, label35, label36, label37, label38, label39, label40;
        internal Label label41, label42, label43, label44, label45, label46, label47;

        /// <summary>
        /// Both date boxes are plain TextBox controls, so any text is accepted. No date format is
        /// enforced here.
        /// </summary>
        internal TextBox textBoxDataCompilazione;
        internal TextBox textBoxDataConsenso;

        /// <summary>
        /// Each row from here to line 49 holds seven follow-up columns: 3, 6, 9, 12, 15, 18 and 24
        /// months. There is no 21-month column.
        /// </summary>
        internal TextBox textBoxFumo_3mesi, textBoxFumo_6mesi, textBoxFumo_9mesi, textBoxFumo_12mesi, textBoxFumo_15mesi, textBoxFumo_18mesi, textBoxFumo_24mesi;
        /// <summary>
        /// Each box sits under the heading with the same month because every heading row starts
        /// with an empty label. That label, as first child, takes the same 200 width as a row
        /// caption, and after it each heading and each box is at least 90 wide.
        /// </summary>
        internal TextBox textBoxBMI_3mesi, textBoxBMI_6mesi, textBoxBMI_9mesi, textBoxBMI_12mesi, textBoxBMI_15mesi, textBoxBMI_18mesi, textBoxBMI_24mesi;
        internal TextBox textBoxCirconferenzaVita_3mesi, textBoxCirconferenzaVita_6mesi, textBoxCirconferenzaVita_9mesi, textBoxCirconferenzaVita_12mesi, textBoxCirconferenzaVita_15mesi, textBoxCirconferenzaVita_18mesi, textBoxCirconferenzaVita_24mesi;
        internal TextBox textBoxHbA1c_3mesi, textBoxHbA1c_6mesi, textBoxHbA1c_9mesi, textBoxHbA1c_12mesi, textBoxHbA1c_15mesi, textBoxHbA1c_18mesi, textBoxHbA1c_24mesi;
        internal TextBox textBoxPAS_3mesi, textBoxPAS_6mesi, textBoxPAS_9mesi, textBoxPAS_12mesi, textBoxPAS_15mesi, textBoxPAS_18mesi, textBoxPAS_24mesi;
        internal TextBox textBoxPAD_3mesi, textBoxPAD_6mesi, textBoxPAD_9mesi, textBoxPAD_12mesi, textBoxPAD_15mesi, textBoxPAD_18mesi, textBoxPAD_24mesi;
        internal TextBox textBoxGlicemia_3mesi, textBoxGlicemia_6mesi, textBoxGlicemia_9mesi, textBoxGlicemia_12mesi, textBoxGlicemia_15mesi, textBoxGlicemia_18mesi, textBoxGlicemia_24mesi;
        internal TextBox textBoxEsameUrine_3mesi, textBoxEsameUrine_6mesi, textBoxEsameUrine_9mesi, textBoxEsameUrine_12mesi, textBoxEsameUrine_15mesi, textBoxEsameUrine_18mesi, textBoxEsameUrine_24mesi;
        internal TextBox textBoxAutocontrolloGlicemico_3mesi, textBoxAutocontrolloGlicemico_6mesi, textBoxAutocontrolloGlicemico_9mesi, textBoxAutocontrolloGlicemico_12mesi, textBoxAutocontrolloGlicemico_15mesi, textBoxAutocontrolloGlicemico_18mesi, textBoxAutocontrolloGlicemico_24mesi;
        internal TextBox textBoxDisassuefazioneFumo_3mesi, textBoxDisassuefazioneFumo_6mesi, textBoxDisassuefazioneFumo_9mesi, textBoxDisassuefazioneFumo_12mesi, textBoxDisassuefazioneFumo_15mesi, textBoxDisassuefazioneFumo_18mesi, textBoxDisassuefazioneFumo_24mesi;
        internal TextBox textBoxPromozioneAttivitaFisica_3mesi, textBoxPromozioneAttivitaFisica_6mesi, textBoxPromozioneAttivitaFisica_9mesi, textBoxPromozioneAttivitaFisica_12mesi, textBoxPromozioneAttivitaFisica_15mesi, textBoxPromozioneAttivitaFisica_18mesi, textBoxPromozioneAttivitaFisica_24mesi;
        internal TextBox textBoxCorrettaAssunzioneAlcool_3mesi, textBoxCorrettaAssunzioneAlcool_6mesi, textBoxCorrettaAssunzioneAlcool_9mesi, textBoxCorrettaAssunzioneAlcool_12mesi, textBoxCorrettaAssunzioneAlcool_15mesi, textBoxCorrettaAssunzioneAlcool_18mesi, textBoxCorrettaAssunzioneAlcool_24mesi;
        internal TextBox textBoxConsigliAlimentari_3mesi, textBoxConsigliAlimentari_6mesi, textBoxConsigliAlimentari_9mesi, textBoxConsigliAlimentari_12mesi, textBoxConsigliAlimentari_15mesi, textBoxConsigliAlimentari_18mesi, textBoxConsigliAlimentari_24mesi;
        internal TextBox textBoxComplianceTerapia_3mesi, textBoxComplianceTerapia_6mesi, textBoxComplianceTerapia_9mesi, textBoxComplianceTerapia_12mesi, textBoxComplianceTerapia_15mesi, textBoxComplianceTerapia_18mesi, textBoxComplianceTerapia_24mesi;

        /// <summary>
        /// These rows hold only the 6-, 12-, 18- and 24-month checks, so they have four boxes
        /// instead of seven.
        /// </summary>
        internal TextBox textBoxPiedeDiabetico_6mesi, textBoxPiedeDiabetico_12mesi, textBoxPiedeDiabetico_18mesi, textBoxPiedeDiabetico_24mesi;
        /// <summary>
        /// These four-box rows come after their own heading row of four month labels, so their
        /// columns line up with that heading, not with the seven-column heading above.
        /// </summary>
        internal TextBox textBoxNeuropatia_6mesi, textBoxNeuropatia_12mesi, textBoxNeuropatia_18mesi, textBoxNeuropatia_24mesi;
        internal TextBox textBoxEOCardiovascolare_6mesi, textBoxEOCardiovascolare_12mesi, textBoxEOCardiovascolare_18mesi, textBoxEOCardiovascolare_24mesi;
        internal TextBox textBoxEONeurologico_6mesi, textBoxEONeurologico_12mesi, textBoxEONeurologico_18mesi, textBoxEONeurologico_24mesi;

        /// <summary>
        /// These rows hold only the yearly checks at 12 and 24 months, with two boxes each.
        /// </summary>
        internal TextBox textBoxColesteroloTotale_12mesi, textBoxColesteroloTotale_24mesi;
        /// <summary>
        /// These two-box rows sit under a heading row of just "12 mesi" and "24 mesi".
        /// </summary>
        internal TextBox textBoxColesteroloHDL_12mesi, textBoxColesteroloHDL_24mesi;
        internal TextBox textBoxTrigliceridi_12mesi, textBoxTrigliceridi_24mesi;
        internal TextBox textBoxColesteroloLDL_12mesi, textBoxColesteroloLDL_24mesi;
        internal TextBox textBoxMicroalbuminuria_12mesi, textBoxMicroalbuminuria_24mesi;
        internal TextBox textBoxCreatininemia_12mesi, textBoxCreatininemia_24mesi;
        /// <summary>
        /// The Cockroft boxes sit on the row captioned "Creatinina Clearance", held by label26.
        /// </summary>
        internal TextBox textBoxCockroft_12mesi, textBoxCockroft_24mesi;
        internal TextBox textBoxUricemia_12mesi, textBoxUricemia_24mesi;
        internal TextBox textBoxECG_12mesi, textBoxECG_24mesi;
        internal TextBox textBoxWinsor_12mesi, textBoxWinsor_24mesi;
        internal TextBox textBoxAST_12mesi, textBoxAST_24mesi;
        internal TextBox textBoxALT_12mesi, textBoxALT_24mesi;
        internal TextBox textBoxGGT_12mesi, textBoxGGT_24mesi;
        internal TextBox textBoxEmocromo_12mesi, textBoxEmocromo_24mesi;
        internal TextBox textBoxCalcoloRCV_12mesi, textBoxCalcoloRCV_24mesi;
        internal TextBox textBoxTargetCLDL_12mesi, textBoxTargetCLDL_24mesi;
        internal TextBox textBoxFondoOculare_12mesi, textBoxFondoOculare_24mesi;
        internal TextBox textBoxEcocardiografia_12mesi, textBoxEcocardiografia_24mesi;
        /// <summary>
        /// The caption of this row is added without a field, unlike the rows above it.
        /// </summary>
        internal TextBox textBoxEcodopplerPlacche_12mesi, textBoxEcodopplerPlacche_24mesi;

        /// <summary>
        /// It is created with no choices, so the list is empty. Because AddComboBox makes it
        /// editable, its value can only be typed or set from code.
        /// </summary>
        internal ComboBox comboBoxInsorgenza;

        /// <summary>
        /// The three therapy groups are matched by index. TerapiaN, TerapiaNNumero and TerapiaNData
        /// together describe therapy line N, for N from 1 to 10.
        /// </summary>
        internal TextBox textBoxTerapia1, textBoxTerapia2, textBoxTerapia3, textBoxTerapia4, textBoxTerapia5, textBoxTerapia6, textBoxTerapia7, textBoxTerapia8, textBoxTerapia9, textBoxTerapia10;
        /// <summary>
        /// Each of the three rows begins with its own caption ("Terapie in corso", "n." and
        /// "prescritta il"). The N-th box of every row therefore lands in the same horizontal
        /// position.
        /// </summary>
        internal TextBox textBoxTerapia1Numero, textBoxTerapia2Numero, textBoxTerapia3Numero, textBoxTerapia4Numero, textBoxTerapia5Numero, textBoxTerapia6Numero, textBoxTerapia7Numero, textBoxTerapia8Numero, textBoxTerapia9Numero, textBoxTerapia10Numero;
        internal TextBox textBoxTerapia1Data, textBoxTerapia2Data, textBoxTerapia3Data, textBoxTerapia4Data, textBoxTerapia5Data, textBoxTerapia6Data, textBoxTerapia7Data, textBoxTerapia8Data, textBoxTerapia9Data, textBoxTerapia10Data;

        /// <summary>
        /// Note, Indirizzo, E-mail, Telefono and Orario share one row. Only the "Note" caption is
        /// that row's first child, so it gets 200, and the four captions after it get 90.
        /// </summary>
        internal TextBox textBoxNote;
        internal TextBox textBoxIndirizzo;
        internal TextBox textBoxEmail;
        internal TextBox textBoxTelefono;
        internal TextBox textBoxOrari;

        /// <summary>
        /// Both combo boxes offer "Sì" and "No" and share one row. Being editable, they also keep
        /// any other text that is typed or set.
        /// </summary>
        internal ComboBox comboBoxConsenso;
        internal ComboBox comboBoxTrattamentoDati;

        /// <summary>
        /// Every field declared above is assigned inside InitializeComponent, so no control can be
        /// used before this call returns.
        /// </summary>
        public PrintPreview()
        {
            // Sets Title, creates and stores every control, and only then assigns Content.
            InitializeComponent();
        }

        /// <summary>
        /// Builds the whole visual tree in code. Each AddRow call appends a new WrapPanel under
        /// content, so the call order here is the top-to-bottom order on screen. Reordering
        /// statements moves the fields in the preview and in anything printed from it. Content is
        /// assigned last, after every field has been created.
        /// </summary>
        private void InitializeComponent()
        {
            Title = "Scheda di Follow-up";
            var root = new DockPanel();

            var menu = new Menu();
            DockPanel.SetDock(menu, Dock.Top);
            menuItemSalva = AddMenuItem(menu, "Salva");
            menuItemSalva.Click += menuItemSalva_Click;
            menuItemCarica = AddMenuItem(menu, "Carica");
            menuItemCarica.Click += menuItemCarica_Click;
            menuItemEsportaInExcel = AddMenuItem(menu, "Esporta in Excel");
            menuItemEsportaInExcel.Click += menuItemEsportaInExcel_Click;
            menuItemConsensoInExcel = AddMenuItem(menu, "Consenso in Excel");
            menuItemConsensoInExcel.Click += menuItemConsensoInExcel_Click;
            menuItemStampa = AddMenuItem(menu, "Stampa");
            menuItemStampa.Click += menuItemStampa_Click;
            root.Children.Add(menu);

            var content = new StackPanel();
            flowDocumentSource = new FlowDocument();
            flowDocumentSource.ColumnWidth = 1000;
            flowDocumentSource.Blocks.Add(new BlockUIContainer(content));
            flowDocRdr = new FlowDocumentReader();
            flowDocRdr.Document = flowDocumentSource;
            root.Children.Add(flowDocRdr);

            var labels = AddRow(content);
            labelPaziente = AddLabel(labels, "Scheda di Follow-up");

            var dates = AddRow(content);
            label8 = AddLabel(dates, "Data Compilazione");
            textBoxDataCompilazione = AddTextBox(dates);
            label10 = AddLabel(dates, "Data Consenso G.I. e Tratt. dati");
            textBoxDataConsenso = AddTextBox(dates);

            var mesi = AddRow(content);
            AddLabel(mesi, string.Empty);
            label2 = AddLabel(mesi, "3 mesi");
            label3 = AddLabel(mesi, "6 mesi");
            label4 = AddLabel(mesi, "9 mesi");
            label5 = AddLabel(mesi, "12 mesi");
            label6 = AddLabel(mesi, "15 mesi");
            label7 = AddLabel(mesi, "18 mesi");
            label47 = AddLabel(mesi, "24 mesi");

            var row = AddRow(content);
            label42 = AddLabel(row, "Fumo");
            textBoxFumo_3mesi = AddTextBox(row);
            textBoxFumo_6mesi = AddTextBox(row);
            textBoxFumo_9mesi = AddTextBox(row);
            textBoxFumo_12mesi = AddTextBox(row);
            textBoxFumo_15mesi = AddTextBox(row);
            textBoxFumo_18mesi = AddTextBox(row);
            textBoxFumo_24mesi = AddTextBox(row);

            row = AddRow(content);
            label43 = AddLabel(row, "BMI");
            textBoxBMI_3mesi = AddTextBox(row);
            textBoxBMI_6mesi = AddTextBox(row);
            textBoxBMI_9mesi = AddTextBox(row);
            textBoxBMI_12mesi = AddTextBox(row);
            textBoxBMI_15mesi = AddTextBox(row);
            textBoxBMI_18mesi = AddTextBox(row);
            textBoxBMI_24mesi = AddTextBox(row);

            row = AddRow(content);
            label44 = AddLabel(row, "Circonferenza Vita");
            textBoxCirconferenzaVita_3mesi = AddTextBox(row);
            textBoxCirconferenzaVita_6mesi = AddTextBox(row);
            textBoxCirconferenzaVita_9mesi = AddTextBox(row);
            textBoxCirconferenzaVita_12mesi = AddTextBox(row);
            textBoxCirconferenzaVita_15mesi = AddTextBox(row);
            textBoxCirconferenzaVita_18mesi = AddTextBox(row);
            textBoxCirconferenzaVita_24mesi = AddTextBox(row);

            row = AddRow(content);
            label45 = AddLabel(row, "HbA1c");
            textBoxHbA1c_3mesi = AddTextBox(row);
            textBoxHbA1c_6mesi = AddTextBox(row);
            textBoxHbA1c_9mesi = AddTextBox(row);
            textBoxHbA1c_12mesi = AddTextBox(row);
            textBoxHbA1c_15mesi = AddTextBox(row);
            textBoxHbA1c_18mesi = AddTextBox(row);
            textBoxHbA1c_24mesi = AddTextBox(row);

            row = AddRow(content);
            label1 = AddLabel(row, "Pressione Sistolica");
            textBoxPAS_3mesi = AddTextBox(row);
            textBoxPAS_6mesi = AddTextBox(row);
            textBoxPAS_9mesi = AddTextBox(row);
            textBoxPAS_12mesi = AddTextBox(row);
            textBoxPAS_15mesi = AddTextBox(row);
            textBoxPAS_18mesi = AddTextBox(row);
            textBoxPAS_24mesi = AddTextBox(row);

            row = AddRow(content);
            label12 = AddLabel(row, "Pressione Diastolica");
            textBoxPAD_3mesi = AddTextBox(row);
            textBoxPAD_6mesi = AddTextBox(row);
            textBoxPAD_9mesi = AddTextBox(row);
            textBoxPAD_12mesi = AddTextBox(row);
            textBoxPAD_15mesi = AddTextBox(row);
            textBoxPAD_18mesi = AddTextBox(row);
            textBoxPAD_24mesi = AddTextBox(row);

            row = AddRow(content);
            label13 = AddLabel(row, "Glicemia");
            textBoxGlicemia_3mesi = AddTextBox(row);
            textBoxGlicemia_6mesi = AddTextBox(row);
            textBoxGlicemia_9mesi = AddTextBox(row);
            textBoxGlicemia_12mesi = AddTextBox(row);
            textBoxGlicemia_15mesi = AddTextBox(row);
            textBoxGlicemia_18mesi = AddTextBox(row);
            textBoxGlicemia_24mesi = AddTextBox(row);

            row = AddRow(content);
            label14 = AddLabel(row, "Esame Urine");
            textBoxEsameUrine_3mesi = AddTextBox(row);
            textBoxEsameUrine_6mesi = AddTextBox(row);
            textBoxEsameUrine_9mesi = AddTextBox(row);
            textBoxEsameUrine_12mesi = AddTextBox(row);
            textBoxEsameUrine_15mesi = AddTextBox(row);
            textBoxEsameUrine_18mesi = AddTextBox(row);
            textBoxEsameUrine_24mesi = AddTextBox(row);

            row = AddRow(content);
            label15 = AddLabel(row, "Autocontrollo Glicemico");
            textBoxAutocontrolloGlicemico_3mesi = AddTextBox(row);
            textBoxAutocontrolloGlicemico_6mesi = AddTextBox(row);
            textBoxAutocontrolloGlicemico_9mesi = AddTextBox(row);
            textBoxAutocontrolloGlicemico_12mesi = AddTextBox(row);
            textBoxAutocontrolloGlicemico_15mesi = AddTextBox(row);
            textBoxAutocontrolloGlicemico_18mesi = AddTextBox(row);
            textBoxAutocontrolloGlicemico_24mesi = AddTextBox(row);

            row = AddRow(content);
            label16 = AddLabel(row, "Disassuefazione Fumo");
            textBoxDisassuefazioneFumo_3mesi = AddTextBox(row);
            textBoxDisassuefazioneFumo_6mesi = AddTextBox(row);
            textBoxDisassuefazioneFumo_9mesi = AddTextBox(row);
            textBoxDisassuefazioneFumo_12mesi = AddTextBox(row);
            textBoxDisassuefazioneFumo_15mesi = AddTextBox(row);
            textBoxDisassuefazioneFumo_18mesi = AddTextBox(row);
            textBoxDisassuefazioneFumo_24mesi = AddTextBox(row);

            row = AddRow(content);
            label21 = AddLabel(row, "Promoz. Attività Fisica");
            textBoxPromozioneAttivitaFisica_3mesi = AddTextBox(row);
            textBoxPromozioneAttivitaFisica_6mesi = AddTextBox(row);
            textBoxPromozioneAttivitaFisica_9mesi = AddTextBox(row);
            textBoxPromozioneAttivitaFisica_12mesi = AddTextBox(row);
            textBoxPromozioneAttivitaFisica_15mesi = AddTextBox(row);
            textBoxPromozioneAttivitaFisica_18mesi = AddTextBox(row);
            textBoxPromozioneAttivitaFisica_24mesi = AddTextBox(row);

            row = AddRow(content);
            label17 = AddLabel(row, "Corretta Assunz. Alcool");
            textBoxCorrettaAssunzioneAlcool_3mesi = AddTextBox(row);
            textBoxCorrettaAssunzioneAlcool_6mesi = AddTextBox(row);
            textBoxCorrettaAssunzioneAlcool_9mesi = AddTextBox(row);
            textBoxCorrettaAssunzioneAlcool_12mesi = AddTextBox(row);
            textBoxCorrettaAssunzioneAlcool_15mesi = AddTextBox(row);
            textBoxCorrettaAssunzioneAlcool_18mesi = AddTextBox(row);
            textBoxCorrettaAssunzioneAlcool_24mesi = AddTextBox(row);

            row = AddRow(content);
            label18 = AddLabel(row, "Consigli Alimentari");
            textBoxConsigliAlimentari_3mesi = AddTextBox(row);
            textBoxConsigliAlimentari_6mesi = AddTextBox(row);
            textBoxConsigliAlimentari_9mesi = AddTextBox(row);
            textBoxConsigliAlimentari_12mesi = AddTextBox(row);
            textBoxConsigliAlimentari_15mesi = AddTextBox(row);
            textBoxConsigliAlimentari_18mesi = AddTextBox(row);
            textBoxConsigliAlimentari_24mesi = AddTextBox(row);

            row = AddRow(content);
            label19 = AddLabel(row, "Compliance Terapia");
            textBoxComplianceTerapia_3mesi = AddTextBox(row);
            textBoxComplianceTerapia_6mesi = AddTextBox(row);
            textBoxComplianceTerapia_9mesi = AddTextBox(row);
            textBoxComplianceTerapia_12mesi = AddTextBox(row);
            textBoxComplianceTerapia_15mesi = AddTextBox(row);
            textBoxComplianceTerapia_18mesi = AddTextBox(row);
            textBoxComplianceTerapia_24mesi = AddTextBox(row);

            mesi = AddRow(content);
            AddLabel(mesi, string.Empty);
            AddLabel(mesi, "6 mesi");
            AddLabel(mesi, "12 mesi");
            AddLabel(mesi, "18 mesi");
            AddLabel(mesi, "24 mesi");

            row = AddRow(content);
            label20 = AddLabel(row, "Piede Diabetico");
            textBoxPiedeDiabetico_6mesi = AddTextBox(row);
            textBoxPiedeDiabetico_12mesi = AddTextBox(row);
            textBoxPiedeDiabetico_18mesi = AddTextBox(row);
            textBoxPiedeDiabetico_24mesi = AddTextBox(row);

            row = AddRow(content);
            label46 = AddLabel(row, "Neuropatia Diabetica");
            textBoxNeuropatia_6mesi = AddTextBox(row);
            textBoxNeuropatia_12mesi = AddTextBox(row);
            textBoxNeuropatia_18mesi = AddTextBox(row);
            textBoxNeuropatia_24mesi = AddTextBox(row);

            row = AddRow(content);
            label22 = AddLabel(row, "EO Cardiovascolare");
            textBoxEOCardiovascolare_6mesi = AddTextBox(row);
            textBoxEOCardiovascolare_12mesi = AddTextBox(row);
            textBoxEOCardiovascolare_18mesi = AddTextBox(row);
            textBoxEOCardiovascolare_24mesi = AddTextBox(row);

            row = AddRow(content);
            label23 = AddLabel(row, "EO Neurologico");
            textBoxEONeurologico_6mesi = AddTextBox(row);
            textBoxEONeurologico_12mesi = AddTextBox(row);
            textBoxEONeurologico_18mesi = AddTextBox(row);
            textBoxEONeurologico_24mesi = AddTextBox(row);

            mesi = AddRow(content);
            AddLabel(mesi, string.Empty);
            AddLabel(mesi, "12 mesi");
            AddLabel(mesi, "24 mesi");

            row = AddRow(content);
            label24 = AddLabel(row, "Colesterolo Totale");
            textBoxColesteroloTotale_12mesi = AddTextBox(row);
            textBoxColesteroloTotale_24mesi = AddTextBox(row);

            row = AddRow(content);
            label25 = AddLabel(row, "Colesterolo HDL");
            textBoxColesteroloHDL_12mesi = AddTextBox(row);
            textBoxColesteroloHDL_24mesi = AddTextBox(row);

            row = AddRow(content);
            label28 = AddLabel(row, "Trigliceridi");
            textBoxTrigliceridi_12mesi = AddTextBox(row);
            textBoxTrigliceridi_24mesi = AddTextBox(row);

            row = AddRow(content);
            label29 = AddLabel(row, "Colesterolo LDL");
            textBoxColesteroloLDL_12mesi = AddTextBox(row);
            textBoxColesteroloLDL_24mesi = AddTextBox(row);

            row = AddRow(content);
            label30 = AddLabel(row, "Microalbuminuria");
            textBoxMicroalbuminuria_12mesi = AddTextBox(row);
            textBoxMicroalbuminuria_24mesi = AddTextBox(row);

            row = AddRow(content);
            label39 = AddLabel(row, "Creatininemia");
            textBoxCreatininemia_12mesi = AddTextBox(row);
            textBoxCreatininemia_24mesi = AddTextBox(row);

            row = AddRow(content);
            label26 = AddLabel(row, "Creatinina Clearance");
            textBoxCockroft_12mesi = AddTextBox(row);
            textBoxCockroft_24mesi = AddTextBox(row);

            row = AddRow(content);
            label27 = AddLabel(row, "Uricemia");
            textBoxUricemia_12mesi = AddTextBox(row);
            textBoxUricemia_24mesi = AddTextBox(row);

            row = AddRow(content);
            label40 = AddLabel(row, "ECG");
            textBoxECG_12mesi = AddTextBox(row);
            textBoxECG_24mesi = AddTextBox(row);

            row = AddRow(content);
            label31 = AddLabel(row, "Winsor");
            textBoxWinsor_12mesi = AddTextBox(row);
            textBoxWinsor_24mesi = AddTextBox(row);

            row = AddRow(content);
            label32 = AddLabel(row, "AST");
            textBoxAST_12mesi = AddTextBox(row);
            textBoxAST_24mesi = AddTextBox(row);

            row = AddRow(content);
            label41 = AddLabel(row, "ALT");
            textBoxALT_12mesi = AddTextBox(row);
            textBoxALT_24mesi = AddTextBox(row);

            row = AddRow(content);
            label33 = AddLabel(row, "GGT");
            textBoxGGT_12mesi = AddTextBox(row);
            textBoxGGT_24mesi = AddTextBox(row);

            row = AddRow(content);
            label34 = AddLabel(row, "Emocromo + F");
            textBoxEmocromo_12mesi = AddTextBox(row);
            textBoxEmocromo_24mesi = AddTextBox(row);

            row = AddRow(content);
            label35 = AddLabel(row, "Calcolo Rischio CV");
            textBoxCalcoloRCV_12mesi = AddTextBox(row);
            textBoxCalcoloRCV_24mesi = AddTextBox(row);

            row = AddRow(content);
            label36 = AddLabel(row, "Target C-LDL");
            textBoxTargetCLDL_12mesi = AddTextBox(row);
            textBoxTargetCLDL_24mesi = AddTextBox(row);

            row = AddRow(content);
            label37 = AddLabel(row, "Fondo Oculare");
            textBoxFondoOculare_12mesi = AddTextBox(row);
            textBoxFondoOculare_24mesi = AddTextBox(row);

            row = AddRow(content);
            label38 = AddLabel(row, "Ecocardiografia");
            textBoxEcocardiografia_12mesi = AddTextBox(row);
            textBoxEcocardiografia_24mesi = AddTextBox(row);

            row = AddRow(content);
            AddLabel(row, "Ecodoppler Placche");
            textBoxEcodopplerPlacche_12mesi = AddTextBox(row);
            textBoxEcodopplerPlacche_24mesi = AddTextBox(row);

            row = AddRow(content);
            AddLabel(row, "Epoca Insorgenza Diabete");
            comboBoxInsorgenza = AddComboBox(row);

            row = AddRow(content);
            AddLabel(row, "Terapie in corso");
            textBoxTerapia1 = AddTextBox(row);
            textBoxTerapia2 = AddTextBox(row);
            textBoxTerapia3 = AddTextBox(row);
            textBoxTerapia4 = AddTextBox(row);
            textBoxTerapia5 = AddTextBox(row);
            textBoxTerapia6 = AddTextBox(row);
            textBoxTerapia7 = AddTextBox(row);
            textBoxTerapia8 = AddTextBox(row);
            textBoxTerapia9 = AddTextBox(row);
            textBoxTerapia10 = AddTextBox(row);

            row = AddRow(content);
            AddLabel(row, "n.");
            textBoxTerapia1Numero = AddTextBox(row);
            textBoxTerapia2Numero = AddTextBox(row);
            textBoxTerapia3Numero = AddTextBox(row);
            textBoxTerapia4Numero = AddTextBox(row);
            textBoxTerapia5Numero = AddTextBox(row);
            textBoxTerapia6Numero = AddTextBox(row);
            textBoxTerapia7Numero = AddTextBox(row);
            textBoxTerapia8Numero = AddTextBox(row);
            textBoxTerapia9Numero = AddTextBox(row);
            textBoxTerapia10Numero = AddTextBox(row);

            row = AddRow(content);
            AddLabel(row, "prescritta il");
            textBoxTerapia1Data = AddTextBox(row);
            textBoxTerapia2Data = AddTextBox(row);
            textBoxTerapia3Data = AddTextBox(row);
            textBoxTerapia4Data = AddTextBox(row);
            textBoxTerapia5Data = AddTextBox(row);
            textBoxTerapia6Data = AddTextBox(row);
            textBoxTerapia7Data = AddTextBox(row);
            textBoxTerapia8Data = AddTextBox(row);
            textBoxTerapia9Data = AddTextBox(row);
            textBoxTerapia10Data = AddTextBox(row);

            row = AddRow(content);
            AddLabel(row, "Note");
            textBoxNote = AddTextBox(row);
            AddLabel(row, "Indirizzo");
            textBoxIndirizzo = AddTextBox(row);
            AddLabel(row, "E-mail");
            textBoxEmail = AddTextBox(row);
            AddLabel(row, "Telefono");
            textBoxTelefono = AddTextBox(row);
            AddLabel(row, "Orario");
            textBoxOrari = AddTextBox(row);

            row = AddRow(content);
            AddLabel(row, "Consenso informato alla gestione integrata");
            comboBoxConsenso = AddComboBox(row, "Sì", "No");
            AddLabel(row, "Autorizzazione al trattamento dei dati");
            comboBoxTrattamentoDati = AddComboBox(row, "Sì", "No");

            Content = root;
        }

        /// <summary>
        /// Appends a top-level item to the menu in call order, so the menu shows items in the order
        /// they are added. The item is returned so the caller can attach its Click handler.
        /// </summary>
        private static MenuItem AddMenuItem(Menu menu, string header)
        {
            // The header is the visible caption. No command or shortcut is attached here; the
            // caller attaches the only behaviour, a Click handler.
            var item = new MenuItem();
            item.Header = header;
            // Items.Add appends at the end, so the first item added is the leftmost in the menu.
            menu.Items.Add(item);
            return item;
        }

        /// <summary>
        /// Each row is a WrapPanel, so boxes that do not fit the available width move onto the next
        /// line instead of being clipped.
        /// </summary>
        private static WrapPanel AddRow(Panel parent)
        {
            // A WrapPanel lays its children out horizontally by default, so one row reads left to
            // right. Rows themselves stack vertically in the StackPanel they are added to.
            var row = new WrapPanel();
            parent.Children.Add(row);
            return row;
        }

        /// <summary>
        /// Creates the label with its caption. The first label of a row is the row's caption and is
        /// wider; the following ones are at least as wide as a box, so the month headings line up
        /// with the boxes below them.
        /// </summary>
        private static Label AddLabel(Panel parent, string caption)
        {
            var label = new Label();
            label.Content = caption;
            // Children.Count is read before the label is added, so a count of 0 means this label
            // is the row's first cell and gets 200; any later label gets 90. In the dates row,
            // "Data Compilazione" gets 200, while "Data Consenso…" finds a label and a box already
            // there (count 2) and gets 90. Adding the label before this line would make every
            // label 90.
            label.MinWidth = parent.Children.Count == 0 ? 200 : 90;
            // The padding is 5 on the left and right and 2 on the top and bottom.
            label.Padding = new Thickness(5, 2, 5, 2);
            parent.Children.Add(label);
            return label;
        }

        /// <summary>
        /// Appends to parent, so the order of calls on the same row sets the left-to-right order of
        /// the boxes.
        /// </summary>
        private static TextBox AddTextBox(Panel parent)
        {
            var textBox = new TextBox();
            // The 90 equals the minimum width of non-first labels, so each box keeps the width of
            // the month heading above it.
            textBox.MinWidth = 90;
            parent.Children.Add(textBox);
            return textBox;
        }

        /// <summary>
        /// The combo box is editable, so a value set in code or loaded from a file shows even when
        /// it is not one of the choices.
        /// </summary>
        private static ComboBox AddComboBox(Panel parent, params string[] choices)
        {
            var comboBox = new ComboBox();
            comboBox.IsEditable = true;
            comboBox.MinWidth = 90;
            // With no choices passed, params gives an empty array and no items are added.
            foreach (var choice in choices) comboBox.Items.Add(choice);
            parent.Children.Add(comboBox);
            return comboBox;
        }
    }
}
