using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Linq;
using CarlosAg.ExcelXmlWriter;
using Forms = System.Windows.Forms;

namespace Quick_Diabete_2 
{
    /// <summary>
    /// Interaction logic for PrintPreview.xaml
    /// </summary>
    public partial class PrintPreview : Window
    {
        #region "Variables"

        /// <summary>
        /// Holds the sheet as an XML document. It stays null until something assigns it, so code
        /// that reads it must handle an empty sheet.
        /// </summary>
        private XDocument schedaDiabeteInput;
        /// <summary>
        /// A second XML document, kept separate from the single sheet above. It is null until
        /// assigned.
        /// </summary>
        private XDocument elencoSchede;

        /// <summary>
        /// The patient's name and tax code are kept as plain strings, apart from the XML. Nothing
        /// in the shown code keeps them in step with the sheet document or with labelPaziente, so
        /// any change to one must be copied to the others.
        /// </summary>
        private string paziente;
        private string codicefiscale;

        #endregion "Variables"

        #region "Controls"

        /// <summary>
        /// The five menu entries match the actions the sheet offers: save, load, export, export of
        /// consent to Excel, and print. The fields are internal, so other classes in the assembly
        /// can reach them.
        /// </summary>
        internal MenuItem menuItemSalva;
        internal MenuItem menuItemCarica;
        internal MenuItem menuItemEsportaInExcel;
        internal MenuItem menuItemConsensoInExcel;
        internal MenuItem menuItemStampa;
        /// <summary>
        /// The reader hosts flowDocumentSource. The labels and boxes below sit inside that
        /// document, which is why they print with it.
        /// </summary>
        internal FlowDocumentReader flowDocRdr;
        internal FlowDocument flowDocumentSource;
        internal Label labelPaziente;
        /// <summary>
        /// The numbered labels are declared out of numeric order. Their numbers carry no ordering
        /// that code can rely on.
        /// </summary>
        internal Label label8;
        internal Label label10;
        internal Label label2;
        internal Label label3;
        internal Label label4;
        internal Label label5;
        internal Label label6;
        internal Label label7;
        internal Label label47;
        internal Label label42;
        internal Label label43;
        internal Label label44;
        internal Label label45;
        internal Label label1;
        internal Label label12;
        internal Label label13;
        internal Label label14;
        internal Label label15;
        internal Label label16;
        internal Label label21;
        internal Label label17;
        internal Label label18;
        internal Label label19;
        internal Label label20;
        internal Label label46;
        internal Label label22;
        internal Label label23;
        internal Label label24;
        internal Label label25;
        internal Label label28;
        internal Label label29;
        internal Label label30;
        internal Label label39;
        internal Label label26;
        internal Label label27;
        internal Label label40;
        internal Label label31;
        internal Label label32;
        internal Label label41;
        internal Label label33;
        internal Label label34;
        internal Label label35;
        internal Label label36;
        internal Label label37;
        internal Label label38;
        internal TextBox textBoxDataCompilazione;
        internal TextBox textBoxDataConsenso;
        /// <summary>
        /// Rows with seven boxes cover the follow-up times 3, 6, 9, 12, 15, 18 and 24 months. Each
        /// reading has one box per time, and the suffix gives the month.
        /// </summary>
        internal TextBox textBoxFumo_3mesi;
        internal TextBox textBoxFumo_6mesi;
        internal TextBox textBoxFumo_9mesi;
        internal TextBox textBoxFumo_12mesi;
        internal TextBox textBoxFumo_15mesi;
        internal TextBox textBoxFumo_18mesi;
        internal TextBox textBoxFumo_24mesi;
        internal TextBox textBoxBMI_3mesi;
        internal TextBox textBoxBMI_6mesi;
        internal TextBox textBoxBMI_9mesi;
        internal TextBox textBoxBMI_12mesi;
        internal TextBox textBoxBMI_15mesi;
        internal TextBox textBoxBMI_18mesi;
        internal TextBox textBoxBMI_24mesi;
        internal TextBox textBoxCirconferenzaVita_3mesi;
        internal TextBox textBoxCirconferenzaVita_6mesi;
        internal TextBox textBoxCirconferenzaVita_9mesi;
        internal TextBox textBoxCirconferenzaVita_12mesi;
        internal TextBox textBoxCirconferenzaVita_15mesi;
        internal TextBox textBoxCirconferenzaVita_18mesi;
        internal TextBox textBoxCirconferenzaVita_24mesi;
        internal TextBox textBoxHbA1c_3mesi;
        internal TextBox textBoxHbA1c_6mesi;
        internal TextBox textBoxHbA1c_9mesi;
        internal TextBox textBoxHbA1c_12mesi;
        internal TextBox textBoxHbA1c_15mesi;
        internal TextBox textBoxHbA1c_18mesi;
        internal TextBox textBoxHbA1c_24mesi;
        internal TextBox textBoxPAS_3mesi;
        internal TextBox textBoxPAS_6mesi;
        internal TextBox textBoxPAS_9mesi;
        internal TextBox textBoxPAS_12mesi;
        internal TextBox textBoxPAS_15mesi;
        internal TextBox textBoxPAS_18mesi;
        internal TextBox textBoxPAS_24mesi;
        internal TextBox textBoxPAD_3mesi;
        internal TextBox textBoxPAD_6mesi;
        internal TextBox textBoxPAD_9mesi;
        internal TextBox textBoxPAD_12mesi;
        internal TextBox textBoxPAD_15mesi;
        internal TextBox textBoxPAD_18mesi;
        internal TextBox textBoxPAD_24mesi;
        internal TextBox textBoxGlicemia_3mesi;
        internal TextBox textBoxGlicemia_6mesi;
        internal TextBox textBoxGlicemia_9mesi;
        internal TextBox textBoxGlicemia_12mesi;
        internal TextBox textBoxGlicemia_15mesi;
        internal TextBox textBoxGlicemia_18mesi;
        internal TextBox textBoxGlicemia_24mesi;
        internal TextBox textBoxEsameUrine_3mesi;
        internal TextBox textBoxEsameUrine_6mesi;
        internal TextBox textBoxEsameUrine_9mesi;
        internal TextBox textBoxEsameUrine_12mesi;
        internal TextBox textBoxEsameUrine_15mesi;
        internal TextBox textBoxEsameUrine_18mesi;
        internal TextBox textBoxEsameUrine_24mesi;
        internal TextBox textBoxAutocontrolloGlicemico_3mesi;
        internal TextBox textBoxAutocontrolloGlicemico_6mesi;
        internal TextBox textBoxAutocontrolloGlicemico_9mesi;
        internal TextBox textBoxAutocontrolloGlicemico_12mesi;
        internal TextBox textBoxAutocontrolloGlicemico_15mesi;
        internal TextBox textBoxAutocontrolloGlicemico_18mesi;
        internal TextBox textBoxAutocontrolloGlicemico_24mesi;
        /// <summary>
        /// The counselling and compliance rows use the same seven columns as the readings above.
        /// Code that loops over months can treat all these rows alike.
        /// </summary>
        internal TextBox textBoxDisassuefazioneFumo_3mesi;
        internal TextBox textBoxDisassuefazioneFumo_6mesi;
        internal TextBox textBoxDisassuefazioneFumo_9mesi;
        internal TextBox textBoxDisassuefazioneFumo_12mesi;
        internal TextBox textBoxDisassuefazioneFumo_15mesi;
        internal TextBox textBoxDisassuefazioneFumo_18mesi;
        internal TextBox textBoxDisassuefazioneFumo_24mesi;
        internal TextBox textBoxPromozioneAttivitaFisica_3mesi;
        internal TextBox textBoxPromozioneAttivitaFisica_6mesi;
        internal TextBox textBoxPromozioneAttivitaFisica_9mesi;
        internal TextBox textBoxPromozioneAttivitaFisica_12mesi;
        internal TextBox textBoxPromozioneAttivitaFisica_15mesi;
        internal TextBox textBoxPromozioneAttivitaFisica_18mesi;
        internal TextBox textBoxPromozioneAttivitaFisica_24mesi;
        internal TextBox textBoxCorrettaAssunzioneAlcool_3mesi;
        internal TextBox textBoxCorrettaAssunzioneAlcool_6mesi;
        internal TextBox textBoxCorrettaAssunzioneAlcool_9mesi;
        internal TextBox textBoxCorrettaAssunzioneAlcool_12mesi;
        internal TextBox textBoxCorrettaAssunzioneAlcool_15mesi;
        internal TextBox textBoxCorrettaAssunzioneAlcool_18mesi;
        internal TextBox textBoxCorrettaAssunzioneAlcool_24mesi;
        internal TextBox textBoxConsigliAlimentari_3mesi;
        internal TextBox textBoxConsigliAlimentari_6mesi;
        internal TextBox textBoxConsigliAlimentari_9mesi;
        internal TextBox textBoxConsigliAlimentari_12mesi;
        internal TextBox textBoxConsigliAlimentari_15mesi;
        internal TextBox textBoxConsigliAlimentari_18mesi;
        internal TextBox textBoxConsigliAlimentari_24mesi;
        internal TextBox textBoxComplianceTerapia_3mesi;
        internal TextBox textBoxComplianceTerapia_6mesi;
        internal TextBox textBoxComplianceTerapia_9mesi;
        internal TextBox textBoxComplianceTerapia_12mesi;
        internal TextBox textBoxComplianceTerapia_15mesi;
        internal TextBox textBoxComplianceTerapia_18mesi;
        internal TextBox textBoxComplianceTerapia_24mesi;
        /// <summary>
        /// From here the rows have only four columns: 6, 12, 18 and 24 months. There are no 3, 9 or
        /// 15 month boxes for them, so a loop over all seven months must skip the missing ones.
        /// </summary>
        internal TextBox textBoxPiedeDiabetico_6mesi;
        internal TextBox textBoxPiedeDiabetico_12mesi;
        internal TextBox textBoxPiedeDiabetico_18mesi;
        internal TextBox textBoxPiedeDiabetico_24mesi;
        internal TextBox textBoxNeuropatia_6mesi;
        internal TextBox textBoxNeuropatia_12mesi;
        internal TextBox textBoxNeuropatia_18mesi;
        internal TextBox textBoxNeuropatia_24mesi;
        internal TextBox textBoxEOCardiovascolare_6mesi;
        internal TextBox textBoxEOCardiovascolare_12mesi;
        internal TextBox textBoxEOCardiovascolare_18mesi;
        internal TextBox textBoxEOCardiovascolare_24mesi;
        internal TextBox textBoxEONeurologico_6mesi;
        internal TextBox textBoxEONeurologico_12mesi;
        internal TextBox textBoxEONeurologico_18mesi;
        internal TextBox textBoxEONeurologico_24mesi;
        /// <summary>
        /// From here the rows have only two columns, 12 and 24 months. Code that fills or reads all
        /// months must check that a box exists before using it.
        /// </summary>
        internal TextBox textBoxColesteroloTotale_12mesi;
        internal TextBox textBoxColesteroloTotale_24mesi;
        internal TextBox textBoxColesteroloHDL_12mesi;
        internal TextBox textBoxColesteroloHDL_24mesi;
        internal TextBox textBoxTrigliceridi_12mesi;
        internal TextBox textBoxTrigliceridi_24mesi;
        internal TextBox textBoxColesteroloLDL_12mesi;
        internal TextBox textBoxColesteroloLDL_24mesi;
        internal TextBox textBoxMicroalbuminuria_12mesi;
        internal TextBox textBoxMicroalbuminuria_24mesi;
        internal TextBox textBoxCreatininemia_12mesi;
        internal TextBox textBoxCreatininemia_24mesi;
        internal TextBox textBoxCockroft_12mesi;
        internal TextBox textBoxCockroft_24mesi;
        internal TextBox textBoxUricemia_12mesi;
        internal TextBox textBoxUricemia_24mesi;
        internal TextBox textBoxECG_12mesi;
        internal TextBox textBoxECG_24mesi;
        internal TextBox textBoxWinsor_12mesi;
        internal TextBox textBoxWinsor_24mesi;
        internal TextBox textBoxAST_12mesi;
        internal TextBox textBoxAST_24mesi;
        internal TextBox textBoxALT_12mesi;
        internal TextBox textBoxALT_24mesi;
        internal TextBox textBoxGGT_12mesi;
        internal TextBox textBoxGGT_24mesi;
        internal TextBox textBoxEmocromo_12mesi;
        internal TextBox textBoxEmocromo_24mesi;
        internal TextBox textBoxCalcoloRCV_12mesi;
        internal TextBox textBoxCalcoloRCV_24mesi;
        internal TextBox textBoxTargetCLDL_12mesi;
        internal TextBox textBoxTargetCLDL_24mesi;
        internal TextBox textBoxFondoOculare_12mesi;
        internal TextBox textBoxFondoOculare_24mesi;
        internal TextBox textBoxEcocardiografia_12mesi;
        internal TextBox textBoxEcocardiografia_24mesi;
        internal TextBox textBoxEcodopplerPlacche_12mesi;
        internal TextBox textBoxEcodopplerPlacche_24mesi;
        /// <summary>
        /// This combo box stands apart from the month grid and holds one value for the whole sheet.
        /// </summary>
        internal ComboBox comboBoxInsorgenza;
        /// <summary>
        /// Ten numbered therapy slots. For each index N, textBoxTerapiaN, textBoxTerapiaNNumero and
        /// textBoxTerapiaNData belong together as the name, the count and the date. Adding an
        /// eleventh slot needs all three boxes.
        /// </summary>
        internal TextBox textBoxTerapia1;
        internal TextBox textBoxTerapia2;
        internal TextBox textBoxTerapia3;
        internal TextBox textBoxTerapia4;
        internal TextBox textBoxTerapia5;
        internal TextBox textBoxTerapia6;
        internal TextBox textBoxTerapia7;
        internal TextBox textBoxTerapia8;
        internal TextBox textBoxTerapia9;
        internal TextBox textBoxTerapia10;
        /// <summary>
        /// The count boxes are plain TextBoxes, so nothing here limits their input to numbers.
        /// </summary>
        internal TextBox textBoxTerapia1Numero;
        internal TextBox textBoxTerapia2Numero;
        internal TextBox textBoxTerapia3Numero;
        internal TextBox textBoxTerapia4Numero;
        internal TextBox textBoxTerapia5Numero;
        internal TextBox textBoxTerapia6Numero;
        internal TextBox textBoxTerapia7Numero;
        internal TextBox textBoxTerapia8Numero;
        internal TextBox textBoxTerapia9Numero;
        internal TextBox textBoxTerapia10Numero;
        /// <summary>
        /// The date boxes are plain TextBoxes too, so no date format is enforced here.
        /// </summary>
        internal TextBox textBoxTerapia1Data;
        internal TextBox textBoxTerapia2Data;
        internal TextBox textBoxTerapia3Data;
        internal TextBox textBoxTerapia4Data;
        internal TextBox textBoxTerapia5Data;
        internal TextBox textBoxTerapia6Data;
        internal TextBox textBoxTerapia7Data;
        internal TextBox textBoxTerapia8Data;
        internal TextBox textBoxTerapia9Data;
        internal TextBox textBoxTerapia10Data;
        internal TextBox textBoxNote;
        /// <summary>
        /// These contact boxes are free text with no format checks in this class.
        /// </summary>
        internal TextBox textBoxIndirizzo;
        internal TextBox textBoxEmail;
        internal TextBox textBoxTelefono;
        internal TextBox textBoxOrari;
        /// <summary>
        /// The two consent choices are combo boxes. Their values come from the XAML, so any code
        /// that reads or exports them depends on the items defined there.
        /// </summary>
        internal ComboBox comboBoxConsenso;
        internal ComboBox comboBoxTrattamentoDati;

        #endregion "Controls"
      
        #region "Loading/Unloading datas"

        /// <summary>
        /// InitializeComponent loads the XAML layout, so it must run before any of the control
        /// fields below are read or written.
        /// </summary>
        public PrintPreview()
        {
            // No data is loaded here. Until something assigns the sheet's fields, the preview
            // shows the layout with whatever values the XAML sets.
            InitializeComponent();
        }

        #endregion "Loading/Unloading datas"
    }
}
