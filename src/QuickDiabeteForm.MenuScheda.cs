/*
 * Menu and field handlers for the diabetes patient-card window, all working on the form's own
 * controls. Loading reads an XML card, binds it as the window's DataContext, fills the drug list
 * newest-first and puts the patient in the title. Saving builds an XML card from the controls,
 * either full or anonymous, and writes it wherever the user picks. The exit commands write to a
 * fixed output file under the user's Documents folder and then close the window, and the clear
 * commands reset the controls. The two report builders turn the current control values into text,
 * showing checkbox states as Sì or No.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using System.Xml.Linq;
using System.Windows.Interop;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per QuickDiabete2.xaml
    /// </summary>
    public partial class QuickDiabeteForm : Window
    {
        #region private methods

        /// <summary>
        /// Runs on every edit of the height box. The text goes through ReplacePuntoVirgola before
        /// isNumeric checks it, so the check sees the adjusted text and not the raw keystrokes.
        /// </summary>
        private void textBoxAltezza_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);
            if (isNumeric(sender))
            {
                // For a numeric value the text goes back to white, then UpdateControlStyle gets
                // the two height bounds from Config as doubles. It also gets three brushes (red,
                // CadetBlue, red) and a second pair of CadetBlue brushes.
                UpdateContentColor(sender,Brushes.White);
                UpdateControlStyle(sender, System.TypeCode.Double, new ArrayList() {Config.MIN_VALUE_ALTEZZA, Config.MAX_VALUE_ALTEZZA}, new ArrayList(){Brushes.Red, Brushes.CadetBlue,Brushes.Red}, 
                    new ArrayList(){Brushes.CadetBlue,Brushes.CadetBlue});
            }
            else
            {
                // For text that is not numeric, only the content colour changes to red and no
                // range styling is applied.
                UpdateContentColor(sender,Brushes.Red);
            }
        }

        /// <summary>
        /// Loads a saved card chosen by the user and spreads it over the form. Part of this goes
        /// through data binding and part is set directly on the drug list and the title.
        /// </summary>
        private void MenuItemCaricaSchedaDiabete_Click(object sender, RoutedEventArgs e)
        {
            XDocument scheda;
            // creo un oggetto di tipo OpenFileDialog che uso per caricare il file XML da Esplora Risorse
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // filtro il tipo di file e imposto la cartella da dove lo devo leggere
            openFileDialog.Filter = "Scheda Paziente Diabete (*.xml)|*.xml";
            // The dialog only accepts paths that exist. RestoreDirectory puts the process's
            // current directory back once the dialog closes.
            openFileDialog.CheckFileExists = true;
            openFileDialog.RestoreDirectory = true;

            // ShowDialog returns a nullable bool. The body runs only when the user confirmed a
            // file, and cancelling does nothing.
            if ((bool)openFileDialog.ShowDialog())
            {
                // Every step below is inside the try: the ClearUpXML preprocessing, parsing,
                // building each Farmaco, a missing Nome, Cognome or DataVisita element (Element
                // returns null, so .Value throws) and date conversion. Any failure among them ends
                // up in the catch.
                try
                {
                    // carico il file XML
                    scheda = XDocument.Load(ClearUpXML(openFileDialog.FileName));

                    // Bindings on the form read their values from this XDocument. The binding is
                    // set before the drug list and title are built, so if a later step throws, the
                    // form shows the new document while the list and title keep their earlier
                    // values.
                    this.quickDiabeteForm.DataContext = scheda;

                    // Walks SchedaDiabete/Farmaci/Farmaco from the document node. It builds one
                    // Farmaco per element and sorts by prescription date, latest first. The query
                    // is lazy, so nothing is built yet.
                    IOrderedEnumerable<Farmaco> farmaci = scheda

                        .Elements("SchedaDiabete")
                        .Elements("Farmaci")
                        .Elements("Farmaco")
                        .Select(farmaco => new Farmaco(farmaco))
                        .OrderByDescending(farmaco => farmaco.DataPrescrizioneDateTime);


                    // ToList runs the query at this point, inside the try, so any Farmaco
                    // construction error is caught. The list also no longer depends on later
                    // changes to the document.
                    listFarmaci.ItemsSource = (from farmaco in farmaci select farmaco).ToList();

                    var xaSchedaDiabete = scheda.Root;
                    var nome = xaSchedaDiabete.Element("Nome").Value;
                    var cognome = xaSchedaDiabete.Element("Cognome").Value;
                    // Convert.ToDateTime parses with the current culture, so the stored date must
                    // match the machine's date format or a FormatException reaches the catch.
                    var dataVisita = Convert.ToDateTime(xaSchedaDiabete.Element("DataVisita").Value);
                    var dataVisitaString = dataVisita.ToShortDateString();

                    // The title becomes "Quick Diabete 2 - " followed by name, surname and the
                    // short date, separated by single spaces. The clear-all command sets it back
                    // to a fixed title.
                    quickDiabeteForm.Title = "Quick Diabete 2 - " + nome + " " + cognome + " " + dataVisitaString;

                }
                catch (Exception ex)
                {
                    // inserisco una pop-up di messaggio di errore
                    if (validationResult)
                    {
                        // The warning appears only while validationResult is true. When it is
                        // false, a failed load gives no message and the form stays as the partial
                        // load left it.
                        MessageBox.Show("Non è possibile caricare il file: " + ex.Message,
                       this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }


                }
            }
        }

        /// <summary>
        /// Builds the full card with the non-anonymous flag before the dialog opens, so the
        /// document is built even if the user then cancels.
        /// </summary>
        private void SalvaSchedaDiabete_Click(object sender, RoutedEventArgs e)
        {
            XDocument scheda = this.CreaSchedaDiabeteCompletaXML(false);

            // creo un oggetto di tipo SaveFileDialog che uso per salvare il file XML
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            // filtro il tipo di file e imposto la cartella da dove lo devo salvare
            saveFileDialog.Filter = "Scheda Paziente Diabete (*.xml)|*.xml";
            // Personal resolves to the current user's Documents folder, which is the dialog's
            // starting location.
            saveFileDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            saveFileDialog.FileName = "SchedaDiabete.xml";

            // Nothing is written unless the user confirms a file name.
            if ((bool)saveFileDialog.ShowDialog())
            {
                // Save writes the whole document to the chosen path. Any I/O or permission error
                // turns into a warning box, and the window stays open.
                try
                {
                    // salvo su file XML il documento alla specifica locazione
                    scheda.Save(saveFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    // inserisco una pop-up di messaggio di errore
                    MessageBox.Show("Non è possibile salvare il file: " + ex.Message,
                                       this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                }

            }
        }

        /// <summary>
        /// Same flow as the full save, but the card is built with the anonymous flag set to true
        /// and the filter text and default file name differ.
        /// </summary>
        private void SalvaSchedaDiabeteAnonima_Click(object sender, RoutedEventArgs e)
        {
            XDocument scheda = this.CreaSchedaDiabeteCompletaXML(true);

            // creo un oggetto di tipo SaveFileDialog che uso per salvare il file XML
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            // filtro il tipo di file e imposto la cartella da dove lo devo salvare

            saveFileDialog.Filter = "Scheda Paziente Diabete Anonima (*.xml)|*.xml";

            saveFileDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            saveFileDialog.FileName = "SchedaDiabeteAnonima.xml";
            


            if ((bool)saveFileDialog.ShowDialog())
            {
                try
                {
                    // salvo su file XML il documento alla specifica locazione
                    scheda.Save(saveFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    // inserisco una pop-up di messaggio di errore
                    MessageBox.Show("Non è possibile salvare il file: " + ex.Message,
                                       this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                }

            }
        }

        /// <summary>
        /// Resets every listed control of the card, the identity fields included, empties the drug
        /// list and sets the title back. The window's DataContext is left untouched, so the last
        /// loaded XDocument is still bound.
        /// </summary>
        private void menuItemSvuotaCampi_Click(object sender, RoutedEventArgs e)
        {
            this.textBoxAltezza.Text = string.Empty;
            this.textBoxAutore.Text = string.Empty;
            this.textBoxTelefono.Text = string.Empty;
            this.comboBoxGestioneIntegrata.Text = string.Empty;
            this.comboBoxInsorgenza.Text = string.Empty;
            this.textBoxCirconferenzaAddome.Text = string.Empty;
            this.textBoxCodiceFiscale.Text = string.Empty;
            this.textBoxCodicePaziente.Text = string.Empty;
            this.textBoxCognome.Text = string.Empty;
            this.textBoxColesteroloHDL.Text = string.Empty;
            this.textBoxColesteroloTotale.Text = string.Empty;
            this.textBoxCreatininemia.Text = string.Empty;
            // The visit date goes back to today and is not left empty.
            this.datePickerDataVisita.Value = DateTime.Today;
            this.textBoxEmoglobinaGlicataHbA1c.Text = string.Empty;
            this.textBoxEta.Text = string.Empty;
            this.textBoxGlicemiaFPG.Text = string.Empty;
            this.textBoxGlicemiapstcarico.Text = string.Empty;
            this.textBoxGlicemiaRandom.Text = string.Empty;
            this.checkBoxDiabete1aDiagnosi.IsChecked = false;
            this.textBoxMicroalbuminuria.Text = string.Empty;
            this.textBoxNome.Text = string.Empty;
            this.textBoxPAD.Text = string.Empty;
            this.textBoxPAS.Text = string.Empty;
            this.textBoxPeso.Text = string.Empty;
            this.textBoxTrigliceridemia.Text = string.Empty;
            this.textBoxUricemia.Text = string.Empty;
            this.textBoxWinsor.Text = string.Empty;
            this.comboBoxAutomonitoraggioDiabete.Text = string.Empty;
            this.comboBoxCorrettaAssunzioneAlcool.Text = string.Empty;
            this.comboBoxDisassuefazioneFumo.Text = string.Empty;
            this.checkBoxTerapiaIpocolesterolemizzante.IsChecked = false;
            this.textBoxLivelloCLDLpre.Text = string.Empty;
            this.checkBoxFumo.IsChecked = false;
            this.checkBoxGlicosuria.IsChecked = false;
            this.checkBoxMCVIschemia.IsChecked = false;
            this.comboBoxPiedeDiabetico.Text = string.Empty;
            this.comboBoxPlaccheEcodoppler.Text = string.Empty;
            this.comboBoxPromozioneAttivitaFisica.Text = string.Empty;
            this.checkBoxSintomi.IsChecked = false;
            // These combo boxes are reset through SelectedValue instead of Text. What they show
            // afterwards depends on whether one of their items has an empty value.
            this.comboBoxECG.SelectedValue = string.Empty;
            this.comboBoxEcocardiografia.SelectedValue = string.Empty;
            this.comboBoxNeuropatiaDiabetica.SelectedValue = string.Empty;
            this.comboBoxRetinopatiaDiabetica.SelectedValue = string.Empty;
            this.comboBoxSesso.SelectedValue = string.Empty;
            this.comboBoxTerapiaInCorso.SelectedValue = string.Empty;
            // Setting ItemsSource to null removes all drug rows from the list.
            this.listFarmaci.ItemsSource = null;
            this.comboBoxPrimoFarmacoConsigliato.SelectedValue = string.Empty;
            this.comboBoxSecondoFarmacoConsigliato.SelectedValue = string.Empty;
            this.comboBoxTerzoFarmacoConsigliato.SelectedValue = string.Empty;
            this.comboBoxTipoPrescrizioneFarmaco.SelectedValue = string.Empty;
            this.comboBoxMotPrescrittivaFarmaco.SelectedValue = string.Empty;
            this.textBoxNote.Text = string.Empty;
            this.textBoxDataArruolamento.Text = string.Empty;
            this.comboBoxEsameUrine.Text = string.Empty;
            this.comboBoxEOCardiovascolare.Text = string.Empty;
            this.comboBoxEONeurologico.Text = string.Empty;
            this.textBoxAST.Text = string.Empty;
            this.textBoxALT.Text = string.Empty;
            this.textBoxGGT.Text = string.Empty;
            this.comboBoxEmocromo.Text = string.Empty;
            this.comboBoxConsigliAlimentari.Text = string.Empty;
            this.comboBoxComplianceTerapia.Text = string.Empty;
            this.checkBoxArruolatoSpiga.IsChecked = false;
            this.comboBoxFumo.Text = string.Empty;
            this.textBoxAnni.Text = string.Empty;
            this.textBoxNumeroSigaretteDie.Text = string.Empty;
            this.textBoxPackYears.Text = string.Empty;
            this.checkBoxArruolatoELL.IsChecked = false;
            this.checkBoxDannoOrgano.IsChecked = false;
            this.checkBoxIperlipidemiaIRC.IsChecked = false;
            this.checkBoxRicoveroOspedaliero.IsChecked = false;
            this.checkBoxTerapiaAntipertensiva.IsChecked = false;

            // Undoes the patient-specific title set when a card is loaded.
            this.quickDiabeteForm.Title = "QuickDiabete 2";

        }

        /// <summary>
        /// Clears the clinical data but keeps the patient's identity and enrolment. Nome, Cognome,
        /// CodiceFiscale, CodicePaziente, Telefono, Età, Sesso, GestioneIntegrata, Insorgenza,
        /// DataArruolamento and both Arruolato checkboxes keep their values, and the title stays
        /// the same. Height and author are cleared.
        /// </summary>
        private void menuItemSvuotaCampiAnagrafica_Click(object sender, RoutedEventArgs e)
        {
            this.textBoxAltezza.Text = string.Empty;
            this.textBoxAutore.Text = string.Empty;
            this.textBoxCirconferenzaAddome.Text = string.Empty;
            this.textBoxColesteroloHDL.Text = string.Empty;
            this.textBoxColesteroloTotale.Text = string.Empty;
            this.textBoxCreatininemia.Text = string.Empty;
            this.datePickerDataVisita.Value = DateTime.Today;
            this.textBoxEmoglobinaGlicataHbA1c.Text = string.Empty;
            this.textBoxGlicemiaFPG.Text = string.Empty;
            this.textBoxGlicemiapstcarico.Text = string.Empty;
            this.textBoxGlicemiaRandom.Text = string.Empty;
            this.checkBoxDiabete1aDiagnosi.IsChecked = false;
            this.textBoxMicroalbuminuria.Text = string.Empty;
            this.textBoxPAD.Text = string.Empty;
            this.textBoxPAS.Text = string.Empty;
            this.textBoxPeso.Text = string.Empty;
            this.textBoxTrigliceridemia.Text = string.Empty;
            this.textBoxUricemia.Text = string.Empty;
            this.textBoxWinsor.Text = string.Empty;
            this.comboBoxAutomonitoraggioDiabete.Text = string.Empty;
            this.comboBoxCorrettaAssunzioneAlcool.Text = string.Empty;
            this.comboBoxDisassuefazioneFumo.Text = string.Empty;
            this.checkBoxTerapiaIpocolesterolemizzante.IsChecked = false;
            this.textBoxLivelloCLDLpre.Text = string.Empty;
            this.checkBoxFumo.IsChecked = false;
            this.checkBoxGlicosuria.IsChecked = false;
            this.checkBoxMCVIschemia.IsChecked = false;
            this.comboBoxPiedeDiabetico.Text = string.Empty;
            this.comboBoxPlaccheEcodoppler.Text = string.Empty;
            this.comboBoxPromozioneAttivitaFisica.Text = string.Empty;
            this.checkBoxSintomi.IsChecked = false;
            this.comboBoxECG.SelectedValue = string.Empty;
            this.comboBoxEcocardiografia.SelectedValue = string.Empty;
            this.comboBoxNeuropatiaDiabetica.SelectedValue = string.Empty;
            this.comboBoxRetinopatiaDiabetica.SelectedValue = string.Empty;
            this.comboBoxTerapiaInCorso.SelectedValue = string.Empty;
            this.listFarmaci.ItemsSource = null;
            this.comboBoxPrimoFarmacoConsigliato.SelectedValue = string.Empty;
            this.comboBoxSecondoFarmacoConsigliato.SelectedValue = string.Empty;
            this.comboBoxTerzoFarmacoConsigliato.SelectedValue = string.Empty;
            this.comboBoxTipoPrescrizioneFarmaco.SelectedValue = string.Empty;
            this.comboBoxMotPrescrittivaFarmaco.SelectedValue = string.Empty;
            this.textBoxNote.Text = string.Empty;
            this.comboBoxEsameUrine.Text = string.Empty;
            this.comboBoxEOCardiovascolare.Text = string.Empty;
            this.comboBoxEONeurologico.Text = string.Empty;
            this.textBoxAST.Text = string.Empty;
            this.textBoxALT.Text = string.Empty;
            this.textBoxGGT.Text = string.Empty;
            this.comboBoxEmocromo.Text = string.Empty;
            this.comboBoxConsigliAlimentari.Text = string.Empty;
            this.comboBoxComplianceTerapia.Text = string.Empty;
            this.comboBoxFumo.Text = string.Empty;
            this.textBoxAnni.Text = string.Empty;
            this.textBoxNumeroSigaretteDie.Text = string.Empty;
            this.textBoxPackYears.Text = string.Empty;
            this.checkBoxDannoOrgano.IsChecked = false;
            this.checkBoxIperlipidemiaIRC.IsChecked = false;
            this.checkBoxRicoveroOspedaliero.IsChecked = false;
            this.checkBoxTerapiaAntipertensiva.IsChecked = false;
        }


        /// <summary>
        /// Writes the current card to the fixed output file and closes the window. If the identity
        /// fields differ from the stored first values, the user is asked to confirm first.
        /// </summary>
        private void menuItemSalvaEsci_Click(object sender, RoutedEventArgs e)
        {
            string nome = string.Empty;
            string cognome = string.Empty;
            string codiceFiscale = string.Empty;
            MessageBoxResult result;
            Boolean continueConnection = false;

            // The flag is set before anything else, so it is already true when Close runs. It also
            // stays true if the user declines and the window stays open.
            this.exitFromMenu = true;

            // Uses CreaSchedaDiabeteXML, not the full-card builder the save-as command uses, with
            // the anonymous flag off.
            XDocument schedaPaziente = this.CreaSchedaDiabeteXML(false);

            XElement xaSchedaDiabete = schedaPaziente.Root;

            nome = xaSchedaDiabete.Element("Nome").Value;
            cognome = xaSchedaDiabete.Element("Cognome").Value;
            codiceFiscale = xaSchedaDiabete.Element("CodiceFiscale").Value;

            // Any difference in name, surname or fiscal code from the stored first values triggers
            // the confirmation. If all three match, saving goes ahead without asking.
            if (this.firstNome != nome || this.firstCognome != cognome || this.firstCodiceFiscale != codiceFiscale)
            {
                // Example: current values Anna / Bianchi against stored Marco / Verdi produce
                // "Salvare la scheda di Anna Bianchi (C.F. …) su quella di Marco Verdi (C.F. …)
                // ?".
                result = MessageBox.Show("Salvare la scheda di " + nome + " " + cognome + " (C.F. " + codiceFiscale + ") su quella di " + this.firstNome+" "+this.firstCognome + " (C.F. " + this.firstCodiceFiscale + ") ?", "Attenzione", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

                // Only Yes continues. No and Cancel both stop the save and the close, and the
                // window stays open.
                if (result == MessageBoxResult.Yes)
                {
                    continueConnection = true;
                }
                else
                {
                    continueConnection = false;
                }
            }
            else
            {
                continueConnection = true;
            }

            if (continueConnection)
            {
                try
                {
                    // inserisco un blocco try catch caso mai non fosse possibile creare direttamente la cartella

                    DirectoryInfo myDir = new DirectoryInfo(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));
                    // CreateSubdirectory builds the whole nested path in one call and does not
                    // fail if it already exists.
                    myDir.CreateSubdirectory("belraRio\\QuickDiabete 2");

                    // The output always goes to the same file name, so each save replaces the
                    // previous output.
                    schedaPaziente.Save(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\SchedaDiabeteOutput.xml");
                    // schedaSalvata becomes true only when the write succeeded, because a thrown
                    // exception skips this line.
                    this.schedaSalvata = true;
                }
                catch (Exception ex)
                {
                    // inserisco una pop-up di messaggio di errore
                    MessageBox.Show("Non è possibile salvare il file: " + ex.Message,
                                       this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                }

                // Once the user has confirmed, the window closes whether or not the write
                // succeeded. The only sign of a failed save is the warning box shown just before.
                Close();
            }
            
        }

        /// <summary>
        /// Exits without the form's data but still writes: an empty card from
        /// CreaSchedaDiabeteXMLVuota replaces the fixed output file. The window then closes even if
        /// that write failed.
        /// </summary>
        private void menuItemEsciSenzaSalvare_Click(object sender, RoutedEventArgs e)
        {
            this.exitFromMenu = true;

            XDocument schedaPaziente = this.CreaSchedaDiabeteXMLVuota();

            try
            {
                // inserisco un blocco try catch caso mai non fosse possibile creare direttamente la cartella

                DirectoryInfo myDir = new DirectoryInfo(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));
                myDir.CreateSubdirectory("belraRio\\QuickDiabete 2");

                schedaPaziente.Save(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\SchedaDiabeteOutput.xml");
            }
            catch (Exception ex)
            {
                // inserisco una pop-up di messaggio di errore
                MessageBox.Show("Non è possibile salvare il file: " + ex.Message,
                                   this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }        

            Close();
        }

        /// <summary>
        /// Closes without setting exitFromMenu and without writing any file, unlike the other two
        /// exit commands.
        /// </summary>
        private void menuItemEsci_Click(object sender, RoutedEventArgs e)
        {           
            Close();
        }

        /// <summary>
        /// The full report is "Nome: … - Cognome: … - " followed by the whole anonymous report, so
        /// identity appears only as this prefix.
        /// </summary>
        private string CreaReport()
        {
            string report = "Nome: " + this.textBoxNome.Text + " - Cognome: " + this.textBoxCognome.Text + " - ";
           
            report += CreaReportAnonimo();

            return report;   
        }

        /// <summary>
        /// Builds a single line of "label: value" pairs joined by " - " from text boxes, combo
        /// texts, computed text blocks and checkbox states. IsChecked is a nullable bool, so it
        /// becomes "True", "False" or an empty string when unset.
        /// </summary>
        private string CreaReportAnonimo()
        {
            var report = "Diagnosi: " + textBlockDiagnosiTitolo.Text +
                        " - Epoca Insorgenza Diabete: " + comboBoxInsorgenza.Text +
                        " - Terapia in corso: " + comboBoxTerapiaInCorso.Text +
                        " - HbA1C: " + textBoxEmoglobinaGlicataHbA1c.Text +
                        " - BMI: " + textBlockBMI.Text +
                        " - Circ. Addome: " + textBoxCirconferenzaAddome.Text +
                        " - Corr. Assunz. Alcool: " + comboBoxCorrettaAssunzioneAlcool.Text +
                        " - Disassuef. Fumo: " + comboBoxDisassuefazioneFumo.Text +
                        " - Promoz. Att. Fisica: " + comboBoxPromozioneAttivitaFisica.Text +
                        " - Automon. Diabete: " + comboBoxAutomonitoraggioDiabete.Text +
                        " - MCV Isch.: " + checkBoxMCVIschemia.IsChecked +
                        " - PA Sist.: " + textBoxPAS.Text +
                        " - PA Diast.: " + textBoxPAD.Text +
                        " - Liv. C-LDL Pre Tratt.: " + textBoxLivelloCLDLpre.Text +
                        " - Target C-LDL: " + textBlockTargetCLDL.Text +
                        " - Rid. C-LDL Target: " + textBlockRidCLDLRaggTarget.Text +
                        " - Liv. RCV: " + textBlockLivelloRCV.Text +
                        " - C-LDL: " + textBlockColesteroloLDL.Text +
                        " - Col. Totale: " + textBoxColesteroloTotale.Text +
                        " - Col. HDL: " + textBoxColesteroloHDL.Text +
                        " - Trigliceridemia: " + textBoxTrigliceridemia.Text +
                        " - Terapia Ipocolester.: " + checkBoxTerapiaIpocolesterolemizzante.IsChecked +
                        " - Uricemia: " + textBoxUricemia.Text +
                        " - Glic. Random: " + textBoxGlicemiaRandom.Text +
                        " - FPG: " + textBoxGlicemiaFPG.Text +
                        " - OGTT: " + textBoxGlicemiapstcarico.Text +
                        " - Sintomi: " + checkBoxSintomi.IsChecked +
                        " - Glicosuria: " + checkBoxGlicosuria.IsChecked +
                        " - Piede Diab.: " + comboBoxPiedeDiabetico.Text +
                        " - ECG: " + comboBoxECG.Text +
                        " - Ecocardiografia: " + comboBoxEcocardiografia.Text +
                        " - Neurop. Diab.: " + comboBoxNeuropatiaDiabetica.Text +
                        " - Winsor: " + textBoxWinsor.Text +
                        " - Placche: " + comboBoxPlaccheEcodoppler.Text +
                        " - Retinop. Diab.: " + comboBoxRetinopatiaDiabetica.Text +
                        " - Microalbuminuria: " + textBoxMicroalbuminuria.Text +
                        " - Creatininemia: " + textBoxCreatininemia.Text +
                        " - Cockroft: " + textBlockCreatininaClearanceCockroft.Text +
                        " - Primo Farmaco Consigliato: " + comboBoxPrimoFarmacoConsigliato.Text +
                        " - Secondo Farmaco Consigliato: " + comboBoxSecondoFarmacoConsigliato.Text +
                        " - Terzo Farmaco consigliato: " + comboBoxTerzoFarmacoConsigliato.Text +
                        " - Tipo Prescrizione: " + comboBoxTipoPrescrizioneFarmaco.Text +
                        " - Motivazione Prescrittiva: " + comboBoxMotPrescrittivaFarmaco.Text +
                        " - Note: " + textBoxNote.Text +
                        " - Età: " + textBoxEta.Text +
                        " - Sesso: " + comboBoxSesso.Text +
                        " - Fumo: " + checkBoxFumo.IsChecked;

            // Turns every true/false in either casing into Sì/No, for example "MCV Isch.: True"
            // becomes "MCV Isch.: Sì". The replacement works on the whole string, so it applies to
            // free text such as Note as well as to checkbox values.
            report = report.Replace("true", "Sì");
            report = report.Replace("false", "No");
            report = report.Replace("True", "Sì");
            report = report.Replace("False", "No");


            return report;
        }

        /// <summary>
        /// Builds a multi-line summary with one "label: value" per line, each ending in "\n".
        /// Unlike the anonymous report it starts with patient code, visit date, author and
        /// integrated-care consent, and it leaves out Note. It carries no name or surname.
        /// </summary>
        private string RiassuntoDatiValtavia()
        {
            var riassunto = string.Empty;

            riassunto = "Codice Paziente: " + textBoxCodicePaziente.Text + "\n" +
            "Data Visita: " + datePickerDataVisita.Text + "\n" +
            "Autore: " + textBoxAutore.Text + "\n" +
            "Consenso Gestione Integrata: " + comboBoxGestioneIntegrata.Text + "\n" +
            "Epoca Insorgenza Diabete: " + comboBoxInsorgenza.Text + "\n" +
            "Terapia in corso: " + comboBoxTerapiaInCorso.Text + "\n" +
            "HbA1C: " + textBoxEmoglobinaGlicataHbA1c.Text + "\n" +
            "BMI: " + textBlockBMI.Text + "\n" +
            "Circ. Addome: " + textBoxCirconferenzaAddome.Text + "\n" +
            "Corr. Assunz. Alcool: " + comboBoxCorrettaAssunzioneAlcool.Text + "\n" +
            "Disassuef. Fumo: " + comboBoxDisassuefazioneFumo.Text + "\n" +
            "Promoz. Att. Fisica: " + comboBoxPromozioneAttivitaFisica.Text + "\n" +
            "Automon. Diabete: " + comboBoxAutomonitoraggioDiabete.Text + "\n" +
            "MCV Isch.: " + checkBoxMCVIschemia.IsChecked + "\n" +
            "PA Sist.: " + textBoxPAS.Text + "\n" +
            "PA Diast.: " + textBoxPAD.Text + "\n" +
            "Liv. C-LDL Pre Tratt.: " + textBoxLivelloCLDLpre.Text + "\n" +
            "Target C-LDL: " + textBlockTargetCLDL.Text + "\n" +
            "Rid. C-LDL Target: " + textBlockRidCLDLRaggTarget.Text + "\n" +
            "Liv. RCV: " + textBlockLivelloRCV.Text + "\n" +
            "C-LDL: " + textBlockColesteroloLDL.Text + "\n" +
            "Col. Totale: " + textBoxColesteroloTotale.Text + "\n" +
            "Col. HDL: " + textBoxColesteroloHDL.Text + "\n" +
            "Trigliceridemia: " + textBoxTrigliceridemia.Text + "\n" +
            "Terapia Ipocolester.: " + checkBoxTerapiaIpocolesterolemizzante.IsChecked + "\n" +
            "Uricemia: " + textBoxUricemia.Text + "\n" +
            "Glic. Random: " + textBoxGlicemiaRandom.Text + "\n" +
            "FPG: " + textBoxGlicemiaFPG.Text + "\n" +
            "OGTT: " + textBoxGlicemiapstcarico.Text + "\n" +
            "Sintomi: " + checkBoxSintomi.IsChecked + "\n" +
            "Glicosuria: " + checkBoxGlicosuria.IsChecked + "\n" +
            "Piede Diab.: " + comboBoxPiedeDiabetico.Text + "\n" +
            "ECG: " + comboBoxECG.Text + "\n" +
            "Ecocardiografia: " + comboBoxEcocardiografia.Text + "\n" +
            "Neurop. Diab.: " + comboBoxNeuropatiaDiabetica.Text + "\n" +
            "Winsor: " + textBoxWinsor.Text + "\n" +
            "Placche: " + comboBoxPlaccheEcodoppler.Text + "\n" +
            "Retinop. Diab.: " + comboBoxRetinopatiaDiabetica.Text + "\n" +
            "Microalbuminuria: " + textBoxMicroalbuminuria.Text + "\n" +
            "Creatininemia: " + textBoxCreatininemia.Text + "\n" +
            "Cockroft: " + textBlockCreatininaClearanceCockroft.Text + "\n" +
            "Primo Farmaco Consigliato: " + comboBoxPrimoFarmacoConsigliato.Text + "\n" +
            "Secondo Farmaco Consigliato: " + comboBoxSecondoFarmacoConsigliato.Text + "\n" +
            "Terzo Farmaco consigliato: " + comboBoxTerzoFarmacoConsigliato.Text + "\n" +
            "Tipo Prescrizione: " + comboBoxTipoPrescrizioneFarmaco.Text + "\n" +
            "Motivazione Prescrittiva: " + comboBoxMotPrescrittivaFarmaco.Text + "\n" +            
            "Età: " + textBoxEta.Text + "\n" +
            "Sesso: " + comboBoxSesso.Text + "\n" +
            "Fumo: " + checkBoxFumo.IsChecked + "\n";

            // Checkbox states become Sì/No here in the same way as in the anonymous report, so an
            // unset checkbox leaves an empty value after its label.
            riassunto = riassunto.Replace("true", "Sì");
            riassunto = riassunto.Replace("false", "No");
            riassunto = riassunto.Replace("True", "Sì");
            riassunto = riassunto.Replace("False", "No");

            return riassunto;
        }

        #endregion
    }
}
