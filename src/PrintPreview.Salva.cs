/*
 * Turns the current follow-up form into an XML document and writes it to a file the user picks.
 * The single click handler reads every text box and combo box of the preview window, plus the two
 * values paziente and codicefiscale held by the partial class, into one XDocument. It then
 * proposes a file name built from paziente and the compilation date, and saves only if the user
 * confirms the dialog. The tree is built in memory before the dialog opens, so cancelling discards
 * it and leaves nothing on disk. A failed write is reported to the user in a message box instead
 * of ending the handler with an exception.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Forms = System.Windows.Forms;  //use this to avoid conflict...


using System.Xml.Linq;
using System.Xml.XPath;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per PrintPreview.xaml
    /// </summary>
    public partial class PrintPreview : Window
    {
        /// <summary>
        /// Runs when the save menu item is clicked and reads the controls at that moment, so the
        /// file records exactly what the form shows when the dialog opens. Every value is taken as
        /// plain text through the Text property, with no parsing or validation. A number typed as
        /// "7,2" is therefore stored as the string "7,2". Empty boxes still produce elements, so
        /// the file always has the same set of tags whatever the user has filled in.
        /// </summary>
        private void menuItemSalva_Click(object sender, RoutedEventArgs e)
        {
            #region Scrittura di un file "elementi nested in elementi"
            //Si salvano le textboxes della scheda in un file XML
            XDocument xDoc = new XDocument();
            // An XDocument may hold only one root element. AddFirst on the new, empty document
            // makes SchedaFollowUp that root, and every saved field will hang under it.
            xDoc.AddFirst(new XElement("SchedaFollowUp"));

            // Root gives back the element added just above. Without that earlier step Root would
            // be null and the Add call below would throw.
            XElement xRoot = xDoc.Root;

            xRoot.Add(
                  new XElement("Paziente", paziente),
                    new XElement("CodiceFiscale", codicefiscale),
                    new XElement("InsorgenzaDiabete", comboBoxInsorgenza.Text),

            //// Data compilazione e data di consenso ////
                    new XElement("DataCompilazione", textBoxDataCompilazione.Text),
                    new XElement("DataConsenso", textBoxDataConsenso.Text),

            ////  3 mesi  ////
                    new XElement("BMI3mesi", textBoxBMI_3mesi.Text),
                    new XElement("CirconferenzaVita3mesi", textBoxCirconferenzaVita_3mesi.Text),
                    new XElement("HbA1c3mesi", textBoxHbA1c_3mesi.Text),
                    new XElement("PAS3mesi", textBoxPAS_3mesi.Text),
                    new XElement("PAD3mesi", textBoxPAD_3mesi.Text),
                    new XElement("Glicemia3mesi", textBoxGlicemia_3mesi.Text),
                    new XElement("EsameUrine3mesi", textBoxEsameUrine_3mesi.Text),

                    new XElement("AutocontrolloGlicemico3mesi", textBoxAutocontrolloGlicemico_3mesi.Text),
                    new XElement("DisassuefazioneFumo3mesi", textBoxDisassuefazioneFumo_3mesi.Text),
                    new XElement("PromozioneAttivitaFisica3mesi", textBoxPromozioneAttivitaFisica_3mesi.Text),
                    new XElement("CorrettaAssunzioneAlcool3mesi", textBoxCorrettaAssunzioneAlcool_3mesi.Text),
                    new XElement("Fumo3mesi", textBoxFumo_3mesi.Text),

            ////  6 mesi  ////
                    new XElement("BMI6mesi", textBoxBMI_6mesi.Text),
                    new XElement("CirconferenzaVita6mesi", textBoxCirconferenzaVita_6mesi.Text),
                    new XElement("HbA1c6mesi", textBoxHbA1c_6mesi.Text),
                    new XElement("PAS6mesi", textBoxPAS_6mesi.Text),
                    new XElement("PAD6mesi", textBoxPAD_6mesi.Text),
                    new XElement("Glicemia6mesi", textBoxGlicemia_6mesi.Text),
                    new XElement("EsameUrine6mesi", textBoxEsameUrine_6mesi.Text),

                    new XElement("AutocontrolloGlicemico6mesi", textBoxAutocontrolloGlicemico_6mesi.Text),
                    new XElement("DisassuefazioneFumo6mesi", textBoxDisassuefazioneFumo_6mesi.Text),
                    new XElement("PromozioneAttivitaFisica6mesi", textBoxPromozioneAttivitaFisica_6mesi.Text),
                    new XElement("CorrettaAssunzioneAlcool6mesi", textBoxCorrettaAssunzioneAlcool_6mesi.Text),
                    new XElement("Fumo6mesi", textBoxFumo_6mesi.Text),

                    new XElement("PiedeDiabetico6mesi", textBoxPiedeDiabetico_6mesi.Text),
                    new XElement("Neuropatia6mesi", textBoxNeuropatia_6mesi.Text),
                    new XElement("EOCardiovascolare6mesi", textBoxEOCardiovascolare_6mesi.Text),
                    new XElement("EONeurologico6mesi", textBoxEONeurologico_6mesi.Text),

            ////  9 mesi  ////
                    new XElement("BMI9mesi", textBoxBMI_9mesi.Text),
                    new XElement("CirconferenzaVita9mesi", textBoxCirconferenzaVita_9mesi.Text),
                    new XElement("HbA1c9mesi", textBoxHbA1c_9mesi.Text),
                    new XElement("PAS9mesi", textBoxPAS_9mesi.Text),
                    new XElement("PAD9mesi", textBoxPAD_9mesi.Text),
                    new XElement("Glicemia9mesi", textBoxGlicemia_9mesi.Text),
                    new XElement("EsameUrine9mesi", textBoxEsameUrine_9mesi.Text),

                    new XElement("AutocontrolloGlicemico9mesi", textBoxAutocontrolloGlicemico_9mesi.Text),
                    new XElement("DisassuefazioneFumo9mesi", textBoxDisassuefazioneFumo_9mesi.Text),
                    new XElement("PromozioneAttivitaFisica9mesi", textBoxPromozioneAttivitaFisica_9mesi.Text),
                    new XElement("CorrettaAssunzioneAlcool9mesi", textBoxCorrettaAssunzioneAlcool_9mesi.Text),
                    new XElement("Fumo9mesi", textBoxFumo_9mesi.Text),

            ////  12 mesi  ////
                    new XElement("BMI12mesi", textBoxBMI_12mesi.Text),
                    new XElement("CirconferenzaVita12mesi", textBoxCirconferenzaVita_12mesi.Text),
                    new XElement("HbA1c12mesi", textBoxHbA1c_12mesi.Text),
                    new XElement("PAS12mesi", textBoxPAS_12mesi.Text),
                    new XElement("PAD12mesi", textBoxPAD_12mesi.Text),
                    new XElement("Glicemia12mesi", textBoxGlicemia_12mesi.Text),
                    new XElement("EsameUrine12mesi", textBoxEsameUrine_12mesi.Text),

                    new XElement("AutocontrolloGlicemico12mesi", textBoxAutocontrolloGlicemico_12mesi.Text),
                    new XElement("DisassuefazioneFumo12mesi", textBoxDisassuefazioneFumo_12mesi.Text),
                    new XElement("PromozioneAttivitaFisica12mesi", textBoxPromozioneAttivitaFisica_12mesi.Text),
                    new XElement("CorrettaAssunzioneAlcool12mesi", textBoxCorrettaAssunzioneAlcool_12mesi.Text),
                    new XElement("Fumo12mesi", textBoxFumo_12mesi.Text),

                    new XElement("PiedeDiabetico12mesi", textBoxPiedeDiabetico_12mesi.Text),
                    new XElement("Neuropatia12mesi", textBoxNeuropatia_12mesi.Text),
                    new XElement("EOCardiovascolare12mesi", textBoxEOCardiovascolare_12mesi.Text),
                    new XElement("EONeurologico12mesi", textBoxEONeurologico_12mesi.Text),

                    new XElement("ColesteroloTotale12mesi", textBoxColesteroloTotale_12mesi.Text),
                    new XElement("ColesteroloHDL12mesi", textBoxColesteroloHDL_12mesi.Text),
                    new XElement("Trigliceridi12mesi", textBoxTrigliceridi_12mesi.Text),
                    new XElement("ColesteroloLDL12mesi", textBoxColesteroloLDL_12mesi.Text),
                    new XElement("Microalbuminuria12mesi", textBoxMicroalbuminuria_12mesi.Text),
                    new XElement("Creatininemia12mesi", textBoxCreatininemia_12mesi.Text),
                    new XElement("Cockroft12mesi", textBoxCockroft_12mesi.Text),
                    new XElement("Uricemia12mesi", textBoxUricemia_12mesi.Text),
                    new XElement("ECG12mesi", textBoxECG_12mesi.Text),
                    new XElement("Winsor12mesi", textBoxWinsor_12mesi.Text),
                    new XElement("ASTALTGGT12mesi", textBoxAST_12mesi.Text),
                    new XElement("EmocromoF12mesi", textBoxEmocromo_12mesi.Text),
                    new XElement("CalcoloRCV12mesi", textBoxCalcoloRCV_12mesi.Text),
                    new XElement("EcodopplerPlacche12mesi", textBoxEcodopplerPlacche_12mesi.Text),
                    new XElement("Ecocardiografia12mesi", textBoxEcocardiografia_12mesi.Text),
                    new XElement("FondoOculare12mesi", textBoxFondoOculare_12mesi.Text),

            ////  15 mesi  ////
                    new XElement("BMI15mesi", textBoxBMI_15mesi.Text),
                    new XElement("CirconferenzaVita15mesi", textBoxCirconferenzaVita_15mesi.Text),
                    new XElement("HbA1c15mesi", textBoxHbA1c_15mesi.Text),
                    new XElement("PAS15mesi", textBoxPAS_15mesi.Text),
                    new XElement("PAD15mesi", textBoxPAD_15mesi.Text),
                    new XElement("Glicemia15mesi", textBoxGlicemia_15mesi.Text),
                    new XElement("EsameUrine15mesi", textBoxEsameUrine_15mesi.Text),

                    new XElement("AutocontrolloGlicemico15mesi", textBoxAutocontrolloGlicemico_15mesi.Text),
                    new XElement("DisassuefazioneFumo15mesi", textBoxDisassuefazioneFumo_15mesi.Text),
                    new XElement("PromozioneAttivitaFisica15mesi", textBoxPromozioneAttivitaFisica_15mesi.Text),
                    new XElement("CorrettaAssunzioneAlcool15mesi", textBoxCorrettaAssunzioneAlcool_15mesi.Text),
                    new XElement("Fumo15mesi", textBoxFumo_15mesi.Text),

            ////  18 mesi  ////
                    new XElement("BMI18mesi", textBoxBMI_18mesi.Text),
                    new XElement("CirconferenzaVita18mesi", textBoxCirconferenzaVita_18mesi.Text),
                    new XElement("HbA1c18mesi", textBoxHbA1c_18mesi.Text),
                    new XElement("PAS18mesi", textBoxPAS_18mesi.Text),
                    new XElement("PAD18mesi", textBoxPAD_18mesi.Text),
                    new XElement("Glicemia18mesi", textBoxGlicemia_18mesi.Text),
                    new XElement("EsameUrine18mesi", textBoxEsameUrine_18mesi.Text),

                    new XElement("AutocontrolloGlicemico18mesi", textBoxAutocontrolloGlicemico_18mesi.Text),
                    new XElement("DisassuefazioneFumo18mesi", textBoxDisassuefazioneFumo_18mesi.Text),
                    new XElement("PromozioneAttivitaFisica18mesi", textBoxPromozioneAttivitaFisica_18mesi.Text),
                    new XElement("CorrettaAssunzioneAlcool18mesi", textBoxCorrettaAssunzioneAlcool_18mesi.Text),
                    new XElement("Fumo18mesi", textBoxFumo_18mesi.Text),

                    new XElement("PiedeDiabetico18mesi", textBoxPiedeDiabetico_18mesi.Text),
                    new XElement("Neuropatia18mesi", textBoxNeuropatia_18mesi.Text),
                    new XElement("EOCardiovascolare18mesi", textBoxEOCardiovascolare_18mesi.Text),
                    new XElement("EONeurologico18mesi", textBoxEONeurologico_18mesi.Text),

            ////  24 mesi  ////
                    new XElement("BMI24mesi", textBoxBMI_24mesi.Text),
                    new XElement("CirconferenzaVita24mesi", textBoxCirconferenzaVita_24mesi.Text),
                    new XElement("HbA1c24mesi", textBoxHbA1c_24mesi.Text),
                    new XElement("PAS24mesi", textBoxPAS_24mesi.Text),
                    new XElement("PAD24mesi", textBoxPAD_24mesi.Text),
                    new XElement("Glicemia24mesi", textBoxGlicemia_24mesi.Text),
                    new XElement("EsameUrine24mesi", textBoxEsameUrine_24mesi.Text),

                    new XElement("AutocontrolloGlicemico24mesi", textBoxAutocontrolloGlicemico_24mesi.Text),
                    new XElement("DisassuefazioneFumo24mesi", textBoxDisassuefazioneFumo_24mesi.Text),
                    new XElement("PromozioneAttivitaFisica24mesi", textBoxPromozioneAttivitaFisica_24mesi.Text),
                    new XElement("CorrettaAssunzioneAlcool24mesi", textBoxCorrettaAssunzioneAlcool_24mesi.Text),
                    new XElement("Fumo24mesi", textBoxFumo_24mesi.Text),

                    new XElement("PiedeDiabetico24mesi", textBoxPiedeDiabetico_24mesi.Text),
                    new XElement("Neuropatia24mesi", textBoxNeuropatia_24mesi.Text),
                    new XElement("EOCardiovascolare24mesi", textBoxEOCardiovascolare_24mesi.Text),
                    new XElement("EONeurologico24mesi", textBoxEONeurologico_24mesi.Text),

                    new XElement("ColesteroloTotale24mesi", textBoxColesteroloTotale_24mesi.Text),
                    new XElement("ColesteroloHDL24mesi", textBoxColesteroloHDL_24mesi.Text),
                    new XElement("Trigliceridi24mesi", textBoxTrigliceridi_24mesi.Text),
                    new XElement("ColesteroloLDL24mesi", textBoxColesteroloLDL_24mesi.Text),
                    new XElement("Microalbuminuria24mesi", textBoxMicroalbuminuria_24mesi.Text),
                    new XElement("Creatininemia24mesi", textBoxCreatininemia_24mesi.Text),
                    new XElement("Cockroft24mesi", textBoxCockroft_24mesi.Text),
                    new XElement("Uricemia24mesi", textBoxUricemia_24mesi.Text),
                    new XElement("ECG24mesi", textBoxECG_24mesi.Text),
                    new XElement("Winsor24mesi", textBoxWinsor_24mesi.Text),
                    new XElement("ASTALTGGT24mesi", textBoxAST_24mesi.Text),
                    new XElement("EmocromoF24mesi", textBoxEmocromo_24mesi.Text),
                    new XElement("CalcoloRCV24mesi", textBoxCalcoloRCV_24mesi.Text),
                    new XElement("EcodopplerPlacche24mesi", textBoxEcodopplerPlacche_24mesi.Text),
                    new XElement("Ecocardiografia24mesi", textBoxEcocardiografia_24mesi.Text),
                    new XElement("FondoOculare24mesi", textBoxFondoOculare_24mesi.Text),

            ////  Terapia / Note / Recapiti / Consensi ////
                    new XElement("Terapia1", textBoxTerapia1.Text),
                    new XElement("Terapia2", textBoxTerapia2.Text),
                    new XElement("Terapia3", textBoxTerapia3.Text),
                    new XElement("Terapia4", textBoxTerapia4.Text),
                    new XElement("Terapia5", textBoxTerapia5.Text),
                    new XElement("Terapia6", textBoxTerapia6.Text),
                    new XElement("Terapia7", textBoxTerapia7.Text),
                    new XElement("Terapia8", textBoxTerapia8.Text),
                    new XElement("Terapia9", textBoxTerapia9.Text),
                    new XElement("Terapia10", textBoxTerapia10.Text),
                    new XElement("Terapia1Numero", textBoxTerapia1Numero.Text),
                    new XElement("Terapia2Numero", textBoxTerapia2Numero.Text),
                    new XElement("Terapia3Numero", textBoxTerapia3Numero.Text),
                    new XElement("Terapia4Numero", textBoxTerapia4Numero.Text),
                    new XElement("Terapia5Numero", textBoxTerapia5Numero.Text),
                    new XElement("Terapia6Numero", textBoxTerapia6Numero.Text),
                    new XElement("Terapia7Numero", textBoxTerapia7Numero.Text),
                    new XElement("Terapia8Numero", textBoxTerapia8Numero.Text),
                    new XElement("Terapia9Numero", textBoxTerapia9Numero.Text),
                    new XElement("Terapia10Numero", textBoxTerapia10Numero.Text),
                    new XElement("Terapia1Data", textBoxTerapia1Data.Text),
                    new XElement("Terapia2Data", textBoxTerapia2Data.Text),
                    new XElement("Terapia3Data", textBoxTerapia3Data.Text),
                    new XElement("Terapia4Data", textBoxTerapia4Data.Text),
                    new XElement("Terapia5Data", textBoxTerapia5Data.Text),
                    new XElement("Terapia6Data", textBoxTerapia6Data.Text),
                    new XElement("Terapia7Data", textBoxTerapia7Data.Text),
                    new XElement("Terapia8Data", textBoxTerapia8Data.Text),
                    new XElement("Terapia9Data", textBoxTerapia9Data.Text),
                    new XElement("Terapia10Data", textBoxTerapia10Data.Text),
                    new XElement("Note", textBoxNote.Text),

                    new XElement("Indirizzo", textBoxIndirizzo.Text),
                    new XElement("Telefono", textBoxTelefono.Text),
                    new XElement("Email", textBoxEmail.Text),
                    new XElement("Orari", textBoxOrari.Text),
                    new XElement("ConsensoGestioneIntegrata", comboBoxConsenso.Text),
                    new XElement("ConsensoTrattamentoDati", comboBoxTrattamentoDati.Text)
                    );

            #region SaveFileDialog
            // The dialog comes from Microsoft.Win32, the WPF one, not from the Forms alias
            // imported above. Its ShowDialog therefore returns a nullable bool rather than a
            // DialogResult, which is why the check below compares against true.
            SaveFileDialog sfd = new SaveFileDialog();

            // Filtri e nome del file con paziente e data di compilazione
            sfd.Filter = "Scheda Follow-up (*.xml)|*.xml";
            // SpecialFolder.Personal resolves to the user's Documents folder on Windows. The
            // dialog opens there the first time. Only the xml filter is offered, so the proposed
            // name and the filter agree on the extension.
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The date box is copied into the file name after replacing every "/" with "-".
            // Windows treats "/" as a path separator, so a date typed with slashes would otherwise
            // be read as folders that do not exist. For example, a compilation text "a/b/c" for
            // patient P yields "SchedaFollowUpDiabete P a-b-c.xml". Only the slash is replaced:
            // the patient value and any other characters in the date are used as they are. This is
            // only the suggested name, and the user can change it in the dialog before saving.
            sfd.FileName = "SchedaFollowUpDiabete " + paziente + " " + textBoxDataCompilazione.Text.Replace("/", "-") + ".xml";

            //L'utente ha scelto una posizione per il file report  
            if (sfd.ShowDialog() == true)
            {
                // Only the write is guarded. Building the tree above reads controls in memory and
                // does not touch the disk, so the write is where I/O or permission errors can
                // arise.
                try
                {
                    // Save writes the whole tree to the path the dialog returned. A file already
                    // at that path is replaced. Nothing is written if the dialog was cancelled,
                    // because this line is reached only when ShowDialog returned true.
                    xDoc.Save(sfd.FileName);
                }
                catch (Exception firstex)
                {
                    // Any exception from the write ends up here. The user sees its message behind
                    // a fixed prefix, in a box titled with this window's title. The handler then
                    // returns normally, so the form and its data stay open and the user can try
                    // again with another path.
                    MessageBox.Show("Non è possibile salvare il file: " + firstex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }

            }
            #endregion
            #endregion

        }
    }
}
