/*
 * Fills the follow-up sheet from a saved XML file, and prints the window's flow document. The load
 * handler lets the user pick a file and passes its name through ClearUpXML. It then reads the
 * root's child elements by name and copies each value as text into its control, in blocks for
 * visits at 3, 6, 9, 12, 15, 18 and 24 months, then therapies, notes, contacts and consents. It
 * shares the paziente and codicefiscale fields with the rest of the window. The print handler fits
 * the flow document to the chosen printer, sends it and closes the window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Linq;
using Microsoft.Win32;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per PrintPreview.xaml
    /// </summary>
    public partial class PrintPreview : Window
    {
        /// <summary>
        /// This loads a saved follow-up form from XML into the controls. It warns first when the
        /// file's patient name differs from the sheet's own patient.
        /// </summary>
        private void menuItemCarica_Click(object sender, RoutedEventArgs e)
        {
            // Starts as Yes so that a file for the same patient loads without a prompt. Only a
            // name mismatch can change it, through the Yes/No box below.
            MessageBoxResult result = MessageBoxResult.Yes;
            // The dialog shows only .xml files and refuses a path that does not exist. After it
            // closes, RestoreDirectory puts the process's current directory back as it was before
            // browsing.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Scheda Follow-up Diabete (*.xml)|*.xml";
            openFileDialog.CheckFileExists = true;
            openFileDialog.RestoreDirectory = true;

            // The sheet's own patient, "Cognome Nome" as CalcolaInformazioni set it for CF (or as
            // an earlier load left it).
            String assistitoCorrente = paziente;
 
                        
            // ShowDialog returns a nullable bool. Cancel gives false, and the method then ends
            // without touching any control or field.
            if ((bool)openFileDialog.ShowDialog())
            {
                // One try block covers the parse and every element read below. Element returns
                // null for a child name that is not in the file, and reading Value on it throws a
                // NullReferenceException, which lands in the catch like a parse error.
                try
                {
                    // The chosen file name goes through ClearUpXML first, and its result is what
                    // XDocument.Load parses. Malformed XML throws here, before any control or
                    // field has changed.
                    XDocument xmlFile = XDocument.Load(ClearUpXML(openFileDialog.FileName));
                    // Every lookup below is a direct child of this root, matched by exact,
                    // case-sensitive element name. Element takes only the first child with a given
                    // name, so a duplicated element after the first is ignored.
                    XElement em = xmlFile.Root;

                    // paziente is overwritten before the check so that, on the Yes path, it
                    // already holds the loaded patient. On the No path the else branch below
                    // copies assistitoCorrente back, so the sheet keeps its own patient.
                    paziente = em.Element("Paziente").Value;

                    // This is an exact, case-sensitive comparison with the "Cognome Nome" string
                    // kept above, joined by one space. A file holding "Rossi  Mario" or "ROSSI
                    // MARIO" still counts as another patient and brings up the prompt.
                    if (paziente != assistitoCorrente)
                        result = MessageBox.Show("Stai caricando la scheda follow-up di un altro paziente. Vuoi proseguire?",
                                    "Attenzione", MessageBoxButton.YesNo, MessageBoxImage.Question);

                    // Yes here means either the names matched (the default above) or the user
                    // confirmed the other patient. On No, no control and not codicefiscale is
                    // touched; only paziente is restored.
                    if (result == MessageBoxResult.Yes)
                    {
                        // The header joins the label text, two spaces, the patient name and the
                        // fiscal code in parentheses. For example, Paziente "A B" and
                        // CodiceFiscale "X" give "Scheda di Follow-up  A B (X)". Both values are
                        // read from the file again rather than taken from paziente.
                        labelPaziente.Content = "Scheda di Follow-up  " + em.Element("Paziente").Value
                                                            + " (" + em.Element("CodiceFiscale").Value + ")";

                        // From here on the sheet's codicefiscale is the one from the file, even
                        // when it belonged to another patient and the user chose to go on.
                        codicefiscale = em.Element("CodiceFiscale").Value;

                        // The value is assigned as text, not as a selected index, so the file
                        // stores the shown label of the choice.
                        comboBoxInsorgenza.Text = em.Element("InsorgenzaDiabete").Value;
                        
                        // Dates are copied as plain strings without parsing, so whatever format
                        // the file holds is shown unchanged and never rejected here.
                        textBoxDataCompilazione.Text = em.Element("DataCompilazione").Value;
                        textBoxDataConsenso.Text = em.Element("DataConsenso").Value;

                        // The 3-month block has 12 values. Each element name is the control name
                        // without "textBox" and the underscore, for example textBoxHbA1c_3mesi
                        // reads HbA1c3mesi. The 9- and 15-month blocks use the same 12 measures.
                        textBoxBMI_3mesi.Text = em.Element("BMI3mesi").Value;
                        textBoxCirconferenzaVita_3mesi.Text = em.Element("CirconferenzaVita3mesi").Value;
                        textBoxHbA1c_3mesi.Text = em.Element("HbA1c3mesi").Value;
                        textBoxPAS_3mesi.Text = em.Element("PAS3mesi").Value;
                        textBoxPAD_3mesi.Text = em.Element("PAD3mesi").Value;
                        textBoxGlicemia_3mesi.Text = em.Element("Glicemia3mesi").Value;
                        textBoxEsameUrine_3mesi.Text = em.Element("EsameUrine3mesi").Value;
                        textBoxAutocontrolloGlicemico_3mesi.Text = em.Element("AutocontrolloGlicemico3mesi").Value;
                        textBoxDisassuefazioneFumo_3mesi.Text = em.Element("DisassuefazioneFumo3mesi").Value;
                        textBoxPromozioneAttivitaFisica_3mesi.Text = em.Element("PromozioneAttivitaFisica3mesi").Value;
                        textBoxCorrettaAssunzioneAlcool_3mesi.Text = em.Element("CorrettaAssunzioneAlcool3mesi").Value;
                        textBoxFumo_3mesi.Text = em.Element("Fumo3mesi").Value;

                        // The 6-month block repeats the 12 measures of the 3-month block and adds
                        // four examination fields, 16 in all. The 18-month block has the same 16.
                        textBoxBMI_6mesi.Text = em.Element("BMI6mesi").Value;
                        textBoxCirconferenzaVita_6mesi.Text = em.Element("CirconferenzaVita6mesi").Value;
                        textBoxHbA1c_6mesi.Text = em.Element("HbA1c6mesi").Value;
                        textBoxPAS_6mesi.Text = em.Element("PAS6mesi").Value;
                        textBoxPAD_6mesi.Text = em.Element("PAD6mesi").Value;
                        textBoxGlicemia_6mesi.Text = em.Element("Glicemia6mesi").Value;
                        textBoxEsameUrine_6mesi.Text = em.Element("EsameUrine6mesi").Value;
                        textBoxAutocontrolloGlicemico_6mesi.Text = em.Element("AutocontrolloGlicemico6mesi").Value;
                        textBoxDisassuefazioneFumo_6mesi.Text = em.Element("DisassuefazioneFumo6mesi").Value;
                        textBoxPromozioneAttivitaFisica_6mesi.Text = em.Element("PromozioneAttivitaFisica6mesi").Value;
                        textBoxCorrettaAssunzioneAlcool_6mesi.Text = em.Element("CorrettaAssunzioneAlcool6mesi").Value;
                        textBoxFumo_6mesi.Text = em.Element("Fumo6mesi").Value;
                        textBoxPiedeDiabetico_6mesi.Text = em.Element("PiedeDiabetico6mesi").Value;
                        textBoxNeuropatia_6mesi.Text = em.Element("Neuropatia6mesi").Value;
                        textBoxEOCardiovascolare_6mesi.Text = em.Element("EOCardiovascolare6mesi").Value;
                        textBoxEONeurologico_6mesi.Text = em.Element("EONeurologico6mesi").Value;

                        // The 9-month block has the same 12 fields as the 3-month block, with the
                        // suffix 9mesi.
                        textBoxBMI_9mesi.Text = em.Element("BMI9mesi").Value;
                        textBoxCirconferenzaVita_9mesi.Text = em.Element("CirconferenzaVita9mesi").Value;
                        textBoxHbA1c_9mesi.Text = em.Element("HbA1c9mesi").Value;
                        textBoxPAS_9mesi.Text = em.Element("PAS9mesi").Value;
                        textBoxPAD_9mesi.Text = em.Element("PAD9mesi").Value;
                        textBoxGlicemia_9mesi.Text = em.Element("Glicemia9mesi").Value;
                        textBoxEsameUrine_9mesi.Text = em.Element("EsameUrine9mesi").Value;
                        textBoxAutocontrolloGlicemico_9mesi.Text = em.Element("AutocontrolloGlicemico9mesi").Value;
                        textBoxDisassuefazioneFumo_9mesi.Text = em.Element("DisassuefazioneFumo9mesi").Value;
                        textBoxPromozioneAttivitaFisica_9mesi.Text = em.Element("PromozioneAttivitaFisica9mesi").Value;
                        textBoxCorrettaAssunzioneAlcool_9mesi.Text = em.Element("CorrettaAssunzioneAlcool9mesi").Value;
                        textBoxFumo_9mesi.Text = em.Element("Fumo9mesi").Value;

                        // The 12-month block is the largest, with 32 fields: the 16 of the 6-month
                        // block plus 16 lab and instrumental values. The 24-month block has the
                        // same 32 under the suffix 24mesi.
                        textBoxBMI_12mesi.Text = em.Element("BMI12mesi").Value;
                        textBoxCirconferenzaVita_12mesi.Text = em.Element("CirconferenzaVita12mesi").Value;
                        textBoxHbA1c_12mesi.Text = em.Element("HbA1c12mesi").Value;
                        textBoxPAS_12mesi.Text = em.Element("PAS12mesi").Value;
                        textBoxPAD_12mesi.Text = em.Element("PAD12mesi").Value;
                        textBoxGlicemia_12mesi.Text = em.Element("Glicemia12mesi").Value;
                        textBoxEsameUrine_12mesi.Text = em.Element("EsameUrine12mesi").Value;
                        textBoxAutocontrolloGlicemico_12mesi.Text = em.Element("AutocontrolloGlicemico12mesi").Value;
                        textBoxDisassuefazioneFumo_12mesi.Text = em.Element("DisassuefazioneFumo12mesi").Value;
                        textBoxPromozioneAttivitaFisica_12mesi.Text = em.Element("PromozioneAttivitaFisica12mesi").Value;
                        textBoxCorrettaAssunzioneAlcool_12mesi.Text = em.Element("CorrettaAssunzioneAlcool12mesi").Value;
                        textBoxFumo_12mesi.Text = em.Element("Fumo12mesi").Value;
                        textBoxPiedeDiabetico_12mesi.Text = em.Element("PiedeDiabetico12mesi").Value;
                        textBoxNeuropatia_12mesi.Text = em.Element("Neuropatia12mesi").Value;
                        textBoxEOCardiovascolare_12mesi.Text = em.Element("EOCardiovascolare12mesi").Value;
                        textBoxEONeurologico_12mesi.Text = em.Element("EONeurologico12mesi").Value;
                        textBoxColesteroloTotale_12mesi.Text = em.Element("ColesteroloTotale12mesi").Value;
                        textBoxColesteroloHDL_12mesi.Text = em.Element("ColesteroloHDL12mesi").Value;
                        textBoxTrigliceridi_12mesi.Text = em.Element("Trigliceridi12mesi").Value;
                        textBoxColesteroloLDL_12mesi.Text = em.Element("ColesteroloLDL12mesi").Value;
                        textBoxMicroalbuminuria_12mesi.Text = em.Element("Microalbuminuria12mesi").Value;
                        textBoxCreatininemia_12mesi.Text = em.Element("Creatininemia12mesi").Value;
                        textBoxCockroft_12mesi.Text = em.Element("Cockroft12mesi").Value;
                        textBoxUricemia_12mesi.Text = em.Element("Uricemia12mesi").Value;
                        textBoxECG_12mesi.Text = em.Element("ECG12mesi").Value;
                        textBoxWinsor_12mesi.Text = em.Element("Winsor12mesi").Value;
                        // Here the element name does not follow the control name: textBoxAST reads
                        // ASTALTGGT12mesi, and on the next line textBoxEmocromo reads
                        // EmocromoF12mesi. Renaming either the control or the XML element needs
                        // the other side to match.
                        textBoxAST_12mesi.Text = em.Element("ASTALTGGT12mesi").Value;
                        textBoxEmocromo_12mesi.Text = em.Element("EmocromoF12mesi").Value;
                        textBoxCalcoloRCV_12mesi.Text = em.Element("CalcoloRCV12mesi").Value;
                        textBoxEcodopplerPlacche_12mesi.Text = em.Element("EcodopplerPlacche12mesi").Value;
                        textBoxEcocardiografia_12mesi.Text = em.Element("Ecocardiografia12mesi").Value;
                        textBoxFondoOculare_12mesi.Text = em.Element("FondoOculare12mesi").Value;

                        // The 15-month block has the same 12 fields as the 3-month block, with the
                        // suffix 15mesi.
                        textBoxBMI_15mesi.Text = em.Element("BMI15mesi").Value;
                        textBoxCirconferenzaVita_15mesi.Text = em.Element("CirconferenzaVita15mesi").Value;
                        textBoxHbA1c_15mesi.Text = em.Element("HbA1c15mesi").Value;
                        textBoxPAS_15mesi.Text = em.Element("PAS15mesi").Value;
                        textBoxPAD_15mesi.Text = em.Element("PAD15mesi").Value;
                        textBoxGlicemia_15mesi.Text = em.Element("Glicemia15mesi").Value;
                        textBoxEsameUrine_15mesi.Text = em.Element("EsameUrine15mesi").Value;
                        textBoxAutocontrolloGlicemico_15mesi.Text = em.Element("AutocontrolloGlicemico15mesi").Value;
                        textBoxDisassuefazioneFumo_15mesi.Text = em.Element("DisassuefazioneFumo15mesi").Value;
                        textBoxPromozioneAttivitaFisica_15mesi.Text = em.Element("PromozioneAttivitaFisica15mesi").Value;
                        textBoxCorrettaAssunzioneAlcool_15mesi.Text = em.Element("CorrettaAssunzioneAlcool15mesi").Value;
                        textBoxFumo_15mesi.Text = em.Element("Fumo15mesi").Value;

                        // The 18-month block has the same 16 fields as the 6-month block, with the
                        // suffix 18mesi.
                        textBoxBMI_18mesi.Text = em.Element("BMI18mesi").Value;
                        textBoxCirconferenzaVita_18mesi.Text = em.Element("CirconferenzaVita18mesi").Value;
                        textBoxHbA1c_18mesi.Text = em.Element("HbA1c18mesi").Value;
                        textBoxPAS_18mesi.Text = em.Element("PAS18mesi").Value;
                        textBoxPAD_18mesi.Text = em.Element("PAD18mesi").Value;
                        textBoxGlicemia_18mesi.Text = em.Element("Glicemia18mesi").Value;
                        textBoxEsameUrine_18mesi.Text = em.Element("EsameUrine18mesi").Value;
                        textBoxAutocontrolloGlicemico_18mesi.Text = em.Element("AutocontrolloGlicemico18mesi").Value;
                        textBoxDisassuefazioneFumo_18mesi.Text = em.Element("DisassuefazioneFumo18mesi").Value;
                        textBoxPromozioneAttivitaFisica_18mesi.Text = em.Element("PromozioneAttivitaFisica18mesi").Value;
                        textBoxCorrettaAssunzioneAlcool_18mesi.Text = em.Element("CorrettaAssunzioneAlcool18mesi").Value;
                        textBoxFumo_18mesi.Text = em.Element("Fumo18mesi").Value;
                        textBoxPiedeDiabetico_18mesi.Text = em.Element("PiedeDiabetico18mesi").Value;
                        textBoxNeuropatia_18mesi.Text = em.Element("Neuropatia18mesi").Value;
                        textBoxEOCardiovascolare_18mesi.Text = em.Element("EOCardiovascolare18mesi").Value;
                        textBoxEONeurologico_18mesi.Text = em.Element("EONeurologico18mesi").Value;

                        // The 24-month block mirrors the 12-month block, including the
                        // ASTALTGGT24mesi and EmocromoF24mesi names read by textBoxAST_24mesi and
                        // textBoxEmocromo_24mesi.
                        textBoxBMI_24mesi.Text = em.Element("BMI24mesi").Value;
                        textBoxCirconferenzaVita_24mesi.Text = em.Element("CirconferenzaVita24mesi").Value;
                        textBoxHbA1c_24mesi.Text = em.Element("HbA1c24mesi").Value;
                        textBoxPAS_24mesi.Text = em.Element("PAS24mesi").Value;
                        textBoxPAD_24mesi.Text = em.Element("PAD24mesi").Value;
                        textBoxGlicemia_24mesi.Text = em.Element("Glicemia24mesi").Value;
                        textBoxEsameUrine_24mesi.Text = em.Element("EsameUrine24mesi").Value;
                        textBoxAutocontrolloGlicemico_24mesi.Text = em.Element("AutocontrolloGlicemico24mesi").Value;
                        textBoxDisassuefazioneFumo_24mesi.Text = em.Element("DisassuefazioneFumo24mesi").Value;
                        textBoxPromozioneAttivitaFisica_24mesi.Text = em.Element("PromozioneAttivitaFisica24mesi").Value;
                        textBoxCorrettaAssunzioneAlcool_24mesi.Text = em.Element("CorrettaAssunzioneAlcool24mesi").Value;
                        textBoxFumo_24mesi.Text = em.Element("Fumo24mesi").Value;
                        textBoxPiedeDiabetico_24mesi.Text = em.Element("PiedeDiabetico24mesi").Value;
                        textBoxNeuropatia_24mesi.Text = em.Element("Neuropatia24mesi").Value;
                        textBoxEOCardiovascolare_24mesi.Text = em.Element("EOCardiovascolare24mesi").Value;
                        textBoxEONeurologico_24mesi.Text = em.Element("EONeurologico24mesi").Value;
                        textBoxColesteroloTotale_24mesi.Text = em.Element("ColesteroloTotale24mesi").Value;
                        textBoxColesteroloHDL_24mesi.Text = em.Element("ColesteroloHDL24mesi").Value;
                        textBoxTrigliceridi_24mesi.Text = em.Element("Trigliceridi24mesi").Value;
                        textBoxColesteroloLDL_24mesi.Text = em.Element("ColesteroloLDL24mesi").Value;
                        textBoxMicroalbuminuria_24mesi.Text = em.Element("Microalbuminuria24mesi").Value;
                        textBoxCreatininemia_24mesi.Text = em.Element("Creatininemia24mesi").Value;
                        textBoxCockroft_24mesi.Text = em.Element("Cockroft24mesi").Value;
                        textBoxUricemia_24mesi.Text = em.Element("Uricemia24mesi").Value;
                        textBoxECG_24mesi.Text = em.Element("ECG24mesi").Value;
                        textBoxWinsor_24mesi.Text = em.Element("Winsor24mesi").Value;
                        textBoxAST_24mesi.Text = em.Element("ASTALTGGT24mesi").Value;
                        textBoxEmocromo_24mesi.Text = em.Element("EmocromoF24mesi").Value;
                        textBoxCalcoloRCV_24mesi.Text = em.Element("CalcoloRCV24mesi").Value;
                        textBoxEcodopplerPlacche_24mesi.Text = em.Element("EcodopplerPlacche24mesi").Value;
                        textBoxEcocardiografia_24mesi.Text = em.Element("Ecocardiografia24mesi").Value;
                        textBoxFondoOculare_24mesi.Text = em.Element("FondoOculare24mesi").Value;

                        // Ten therapy rows are stored as three elements each, Terapia{n},
                        // Terapia{n}Numero and Terapia{n}Data for n from 1 to 10, 30 in all. They
                        // are read column by column: the names first, then the numbers, then the
                        // dates.
                        textBoxTerapia1.Text = em.Element("Terapia1").Value;
                        textBoxTerapia2.Text = em.Element("Terapia2").Value;
                        textBoxTerapia3.Text = em.Element("Terapia3").Value;
                        textBoxTerapia4.Text = em.Element("Terapia4").Value;
                        textBoxTerapia5.Text = em.Element("Terapia5").Value;
                        textBoxTerapia6.Text = em.Element("Terapia6").Value;
                        textBoxTerapia7.Text = em.Element("Terapia7").Value;
                        textBoxTerapia8.Text = em.Element("Terapia8").Value;
                        textBoxTerapia9.Text = em.Element("Terapia9").Value;
                        textBoxTerapia10.Text = em.Element("Terapia10").Value;

                        textBoxTerapia1Numero.Text = em.Element("Terapia1Numero").Value;
                        textBoxTerapia2Numero.Text = em.Element("Terapia2Numero").Value;
                        textBoxTerapia3Numero.Text = em.Element("Terapia3Numero").Value;
                        textBoxTerapia4Numero.Text = em.Element("Terapia4Numero").Value;
                        textBoxTerapia5Numero.Text = em.Element("Terapia5Numero").Value;
                        textBoxTerapia6Numero.Text = em.Element("Terapia6Numero").Value;
                        textBoxTerapia7Numero.Text = em.Element("Terapia7Numero").Value;
                        textBoxTerapia8Numero.Text = em.Element("Terapia8Numero").Value;
                        textBoxTerapia9Numero.Text = em.Element("Terapia9Numero").Value;
                        textBoxTerapia10Numero.Text = em.Element("Terapia10Numero").Value;

                        textBoxTerapia1Data.Text = em.Element("Terapia1Data").Value;
                        textBoxTerapia2Data.Text = em.Element("Terapia2Data").Value;
                        textBoxTerapia3Data.Text = em.Element("Terapia3Data").Value;
                        textBoxTerapia4Data.Text = em.Element("Terapia4Data").Value;
                        textBoxTerapia5Data.Text = em.Element("Terapia5Data").Value;
                        textBoxTerapia6Data.Text = em.Element("Terapia6Data").Value;
                        textBoxTerapia7Data.Text = em.Element("Terapia7Data").Value;
                        textBoxTerapia8Data.Text = em.Element("Terapia8Data").Value;
                        textBoxTerapia9Data.Text = em.Element("Terapia9Data").Value;
                        textBoxTerapia10Data.Text = em.Element("Terapia10Data").Value;

                        // Notes come in as one string. Any line breaks stored inside the element
                        // text reach the TextBox unchanged.
                        textBoxNote.Text = em.Element("Note").Value;

                        // The contact fields (address, phone, e-mail, hours) come from the file
                        // too, so the loaded sheet shows the file's values in place of the current
                        // ones.
                        textBoxIndirizzo.Text = em.Element("Indirizzo").Value;
                        textBoxTelefono.Text = em.Element("Telefono").Value;
                        textBoxEmail.Text = em.Element("Email").Value;
                        textBoxOrari.Text = em.Element("Orari").Value;

                        // Both consent choices are set through Text like comboBoxInsorgenza. They
                        // are the last values read, so a file missing either one throws only after
                        // every other control has been filled.
                        comboBoxConsenso.Text = em.Element("ConsensoGestioneIntegrata").Value;
                        comboBoxTrattamentoDati.Text = em.Element("ConsensoTrattamentoDati").Value;

                    }
                    else
                        paziente = assistitoCorrente;
                    
                }
                catch (Exception e1)
                {
                    // The box shows the exception message after a fixed prefix, titled with the
                    // window's title. Controls filled before a failing element keep their new
                    // values, and paziente keeps the name read from the file if the failure came
                    // after it.
                    MessageBox.Show("Non è possibile caricare il file: " + e1.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

        /// <summary>
        /// Prints the flow document shown in flowDocRdr, sized to the printer the user picks, and
        /// then closes the preview window.
        /// </summary>
        private void menuItemStampa_Click(object sender, RoutedEventArgs e)
        {
            // WPF's PrintDialog from System.Windows.Controls. It supplies both the printable area
            // and the PrintDocument call used below.
            PrintDialog printDialog = new PrintDialog();

            // ShowDialog returns a nullable bool, and comparing with true treats both Cancel and
            // null as no print. In that case the document's layout is left unchanged and the
            // window stays open.
            if (printDialog.ShowDialog() == true)
            {               
                // Setting the column width to the full printable width makes the FlowDocument lay
                // out one column per page. Otherwise it could split a wide page into several
                // narrow columns.
                flowDocRdr.Document.ColumnWidth = printDialog.PrintableAreaWidth;
                // The page width and height follow the printer, for example about 794 by 1123
                // units (1/96 inch each) on A4 portrait.
                flowDocRdr.Document.PageWidth = printDialog.PrintableAreaWidth;
                // These values change the same document the reader displays, so its on-screen
                // layout follows the printer's page size until the window closes.
                flowDocRdr.Document.PageHeight = printDialog.PrintableAreaHeight;
                // Fifty units on each side are taken from the content width.
                flowDocRdr.Document.PagePadding = new Thickness(50);

                // A FlowDocument is an IDocumentPaginatorSource, and its paginator cuts the
                // content into pages using the width, height and padding set just above. The text
                // argument is the name the job has in the print queue.
                printDialog.PrintDocument(((IDocumentPaginatorSource)flowDocRdr.Document).DocumentPaginator, "Stampa Follow-up Diabete");
                // The window closes only after a job has been sent. Cancelling the dialog leaves
                // it open for another try.
                this.Close();
            }
        }
    }
}
