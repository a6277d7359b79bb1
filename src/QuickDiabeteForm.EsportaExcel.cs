/*
 * Exports the patient's form to a two-sheet spreadsheet and handles the download events of an
 * update. EsportaSchedaExcel_Click asks for a file name and builds a workbook. Its "Paziente"
 * sheet holds one header row and one value row read from the form's controls, its "Farmaci" sheet
 * lists every Farmaco in listFarmaci, and the workbook is then saved. DownloadProgress and
 * DownloadFileCompleted match the WebClient download event signatures: the first moves
 * progressWindow's bar, and the second closes that window. On success it writes update.dat from
 * the saved settings, starts processFile and closes this window. Both update handlers reset
 * LastCheckForUpdate to DateTime.MinValue when they fail.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Xml.Linq;
using CarlosAg.ExcelXmlWriter;
using Microsoft.Win32;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per QuickDiabeteForm.xaml
    /// </summary>
    public partial class QuickDiabeteForm : Window
    {

        /// <summary>
        /// Every step, from creating the folder to writing the file, sits in one try block. Any
        /// failure therefore ends in the same warning message and leaves the form unchanged.
        /// </summary>
        private void EsportaSchedaExcel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // SpecialFolder.Personal is the user's Documents folder.
                DirectoryInfo savePath = new System.IO.DirectoryInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                // CreateSubdirectory creates both nested folders in one call and does not fail if
                // they already exist.
                savePath.CreateSubdirectory(@"belraRio\QuickDiabete 2");
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "Scheda Diabete (*.xls)|*.xls";
                sfd.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // Nome and Cognome are joined with no separator: Nome "A" and Cognome "B" give
                // "SchedaDiabete_AB.xls". With both empty, the name is "SchedaDiabete_.xls".
                sfd.FileName = "SchedaDiabete_" + textBoxNome.Text + textBoxCognome.Text + ".xls";
                // ShowDialog returns a nullable bool that is false when the user cancels. In that
                // case no workbook is built and nothing is written.
                if (sfd.ShowDialog().Value)
                {
                    // The workbook is built in memory and written to disk only by the Save call at
                    // the end.
                    Workbook book = new Workbook();

                    // The style names are keys. Each cell below passes "HeaderStyle" or "Default"
                    // as its second argument, so those strings must match these exactly.
                    WorksheetStyle worksheetStyle1 = book.Styles.Add("HeaderStyle");
                    worksheetStyle1.Font.FontName = "Tahoma";
                    worksheetStyle1.Font.Size = 11;
                    worksheetStyle1.Font.Bold = true;
                    worksheetStyle1.Alignment.Horizontal = StyleHorizontalAlignment.Center;

                    WorksheetStyle worksheetStyle2 = book.Styles.Add("Default");
                    worksheetStyle2.Font.FontName = "Tahoma";
                    worksheetStyle2.Font.Size = 10;

                    // This sheet always has exactly two rows: the headers and one row of the
                    // current form values.
                    Worksheet ws1 = book.Worksheets.Add("Paziente");

                    // Columns are matched only by position. The k-th header describes the k-th
                    // cell of the value row, so adding, removing or moving a header needs the same
                    // change in the value row. The three "Farmaco Consigliato" headers pair, in
                    // order, with the first, second and third suggested-drug combo boxes.
                    WorksheetRow wsr = ws1.Table.Rows.Add();
                    wsr.Cells.Add(new WorksheetCell("Data Visita", "HeaderStyle"));
                    wsr.Cells.Add(new WorksheetCell("Autore", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Cognome", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Nome", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Codice Fiscale", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Codice Paziente", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Telefono", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Insorgenza Disl.", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Consenso GI", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Diagnosi", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Età", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Sesso", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Peso", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Altezza", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("BMI", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Circ. Addome", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Fumo", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Glicemia FPG", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Glicemia PST", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Sintomi", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Glicosuria", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Glicemia Random", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Diabete 1a Diagnosi", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("HbA1c", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("MCV Ischemia", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Automonitoraggio", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Disassuef. Fumo", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Attività Fisica", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Assunzione Alcool", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("PAS", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("PAD", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Terapia Ipocolesterol.", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Terapia in Corso", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Col. LDL", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Col. HDL", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Trig.", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Col. Totale", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Uricemia", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Lv RCV", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Lv LDL Pre", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Target LDL", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Rid. LDL Target", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Creatininemia", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Cockroft", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Microalbuminuria", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Retinopatia", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Placche", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Winsor", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Neuropatia", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Ecocardiografia", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("RCG", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Piede Diabetico", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Data Arruolamento", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Esame Urine", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("EO Cardiovascolare", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("EO Neurologico", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("AST", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("ALT", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("GGT", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Emocromo", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Consigli Alimentari", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Compliance Terapia", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Fumatore", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Anni Fumo", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Sigarette/Die", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Pack Years", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Farmaco Consigliato", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Farmaco Consigliato", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Farmaco Consigliato", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Tipo Prescrizione", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Motivazione", "HeaderStyle"));
            wsr.Cells.Add(new WorksheetCell("Note", "HeaderStyle"));

            // Cells are read straight from the controls' current Text. Each one must stay in the
            // same order as its header.
            WorksheetRow wsrr = ws1.Table.Rows.Add();
            // A visit date with no value gives an empty cell rather than an exception. In a
            // "dd/MM/yyyy" format, "/" is replaced by the current culture's date separator.
            wsrr.Cells.Add(new WorksheetCell(datePickerDataVisita.Value.HasValue ? datePickerDataVisita.Value.Value.ToString("dd/MM/yyyy") : string.Empty, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxAutore.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxCognome.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxNome.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxCodiceFiscale.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxCodicePaziente.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxTelefono.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxInsorgenza.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxGestioneIntegrata.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBlockDiagnosiTitolo.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxEta.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxSesso.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxPeso.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxAltezza.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBlockBMI.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxCirconferenzaAddome.Text, "Default"));
            // IsChecked is a nullable bool. Its ToString gives "True" or "False", which are
            // lowered so the case-sensitive Replace calls turn them into "Sì" or "No". An unset
            // (null) state gives an empty string and so an empty cell. The other check boxes below
            // use the same chain.
            wsrr.Cells.Add(new WorksheetCell(checkBoxFumo.IsChecked.ToString().ToLower().Replace("true", "Sì").Replace("false", "No") , "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxGlicemiaFPG.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxGlicemiapstcarico.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(checkBoxSintomi.IsChecked.ToString().ToLower().Replace("true", "Sì").Replace("false", "No"), "Default" ));
            wsrr.Cells.Add(new WorksheetCell(checkBoxGlicosuria.IsChecked.ToString().ToLower().Replace("true", "Sì").Replace("false", "No"), "Default" ));
            wsrr.Cells.Add(new WorksheetCell(textBoxGlicemiaRandom.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(checkBoxDiabete1aDiagnosi.IsChecked.ToString().ToLower().Replace("true", "Sì").Replace("false", "No"), "Default" ));
            wsrr.Cells.Add(new WorksheetCell(textBoxEmoglobinaGlicataHbA1c.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(checkBoxMCVIschemia.IsChecked.ToString().ToLower().Replace("true", "Sì").Replace("false", "No"), "Default" ));
            wsrr.Cells.Add(new WorksheetCell(comboBoxAutomonitoraggioDiabete.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxDisassuefazioneFumo.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxPromozioneAttivitaFisica.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxCorrettaAssunzioneAlcool.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxPAS.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxPAD.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(checkBoxTerapiaIpocolesterolemizzante.IsChecked.ToString().ToLower().Replace("true", "Sì").Replace("false", "No"), "Default" ));
            wsrr.Cells.Add(new WorksheetCell(comboBoxTerapiaInCorso.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBlockColesteroloLDL.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxColesteroloHDL.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxTrigliceridemia.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxColesteroloTotale.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxUricemia.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBlockLivelloRCV.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxLivelloCLDLpre.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBlockTargetCLDL.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBlockRidCLDLRaggTarget.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxCreatininemia.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBlockCreatininaClearanceCockroft.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxMicroalbuminuria.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxRetinopatiaDiabetica.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxPlaccheEcodoppler.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxWinsor.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxNeuropatiaDiabetica.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxEcocardiografia.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxECG.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxPiedeDiabetico.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxDataArruolamento.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxEsameUrine.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxEOCardiovascolare.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxEONeurologico.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxAST.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxALT.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxGGT.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxEmocromo.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxConsigliAlimentari.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxComplianceTerapia.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxFumo.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxAnni.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxNumeroSigaretteDie.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxPackYears.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxPrimoFarmacoConsigliato.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxSecondoFarmacoConsigliato.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxTerzoFarmacoConsigliato.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxTipoPrescrizioneFarmaco.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(comboBoxMotPrescrittivaFarmaco.Text, "Default"));
            wsrr.Cells.Add(new WorksheetCell(textBoxNote.Text, "Default"));

            // This sheet has one header row plus one row for each Farmaco found in the list.
            Worksheet ws2 = book.Worksheets.Add("Farmaci");

            WorksheetRow wsr2 = ws2.Table.Rows.Add();
            wsr2.Cells.Add(new WorksheetCell("Data", "HeaderStyle"));
            wsr2.Cells.Add(new WorksheetCell("Nome Prescrizione", "HeaderStyle"));
            wsr2.Cells.Add(new WorksheetCell("Principio attivo", "HeaderStyle"));
            wsr2.Cells.Add(new WorksheetCell("Codice ATC", "HeaderStyle"));
            wsr2.Cells.Add(new WorksheetCell("Continuativo", "HeaderStyle"));
            wsr2.Cells.Add(new WorksheetCell("Concessione", "HeaderStyle"));
            wsr2.Cells.Add(new WorksheetCell("Quantità", "HeaderStyle"));
            wsr2.Cells.Add(new WorksheetCell("Prezzo", "HeaderStyle"));

            // Entries that are not Farmaco, including null ones, fail the is test and are skipped
            // without leaving a blank row.
            foreach (var item in listFarmaci.Items)
            {
                if (item is Farmaco)
                {
                    WorksheetRow wsrr2 = ws2.Table.Rows.Add();
                    // The prescription date uses the same format as the visit date on the first
                    // sheet.
                    wsrr2.Cells.Add(new WorksheetCell((item as Farmaco).DataPrescrizioneDateTime.ToString("dd/MM/yyyy"), "Default"));
                    wsrr2.Cells.Add(new WorksheetCell((item as Farmaco).NomePrescrizione, "Default"));
                    wsrr2.Cells.Add(new WorksheetCell((item as Farmaco).NomePrincipioAttivo, "Default"));
                    wsrr2.Cells.Add(new WorksheetCell((item as Farmaco).CodiceATCSignificativo, "Default"));
                    // Uses the same lower-then-replace chain as the check boxes, so true and false
                    // become "Sì" and "No".
                    wsrr2.Cells.Add(new WorksheetCell((item as Farmaco).FarmacoContinuativo.ToString().ToLower().Replace("true", "Sì").Replace("false", "No"), "Default"));
                    wsrr2.Cells.Add(new WorksheetCell((item as Farmaco).TipoConcessione, "Default"));
                    wsrr2.Cells.Add(new WorksheetCell((item as Farmaco).Quantita.ToString(), "Default"));
                    wsrr2.Cells.Add(new WorksheetCell((item as Farmaco).Prezzo, "Default"));
                }
            }


                    

                    // Writes to the path picked in the dialog. If it throws, the catch below
                    // reports the error.
                    book.Save(sfd.FileName);
                }
            }
            catch (System.Exception ex)
            {
                // The message shows the exception text and uses the window's title as its caption.
                MessageBox.Show("Non è possibile salvare il file: " +  ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private bool CheckConnection()
        {
            bool esito = true;
            return esito;
        }

        /// <summary>
        /// Runs for each progress report of the download. Minimum and Maximum are set on every
        /// call, so the bar follows the latest total size.
        /// </summary>
        private void DownloadProgress(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                progressWindow.progressBar.Minimum = 0;
                progressWindow.progressBar.Maximum = e.TotalBytesToReceive;
                // Adding BytesReceived minus the current Value simply sets Value to BytesReceived:
                // with Value 300 and 800 bytes received, 300 + (800 − 300) = 800.
                progressWindow.progressBar.Value += e.BytesReceived - progressWindow.progressBar.Value;
            }
            catch
            {
                // Any failure while updating the bar resets the last-check time to the earliest
                // DateTime and saves it. The bar is left as it was.
                Quick_Diabete_2.Properties.Settings.Default.LastCheckForUpdate = DateTime.MinValue;
                Quick_Diabete_2.Properties.Settings.Default.Save();
            }
        }
        /// <summary>
        /// Runs once when the download ends. The progress window is closed first, whether the
        /// download failed or not.
        /// </summary>
        private void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The flag is set before Close, so its value is already in place when the progress
            // window closes.
            progressWindow.exitFromIcon = false;
            progressWindow.Close();

            // On a download error, the user is told to retry later. IsContentProcessing is
            // switched off and the method returns before any file is written or any setting is
            // changed.
            if (e.Error != null)
            {
                MessageBox.Show("Errore durante l'operazione di aggiornamento (" + e.Error.Message + "). Si prega di riprovare in un secondo momento.", "Errore", MessageBoxButton.OK, MessageBoxImage.Error);
                processingControl.IsContentProcessing = false;
                return;
            }
            // The success message is modal, so the steps below start only after the user dismisses
            // it.
            MessageBox.Show("Aggiornamento scaricato. Verrà avviata la procedura di installazione.");
            try
            {
                XDocument doc;
                String path = String.Empty;

                // ProgramFile and InstallDir are built by plain concatenation. ProgramFile is
                // correct only if BaseDirectory ends with a path separator.
                path = AppDomain.CurrentDomain.BaseDirectory;
                // Copies the stored settings into a Settings element, one child per value, plus
                // the program path and install folder. Expiration is written with
                // ToShortDateString, so its format follows the current culture.
                doc = new XDocument(
                  new XDeclaration("1.0", "utf-8", "yes"),
                  new XElement("Settings",
                   new XElement("Address", Quick_Diabete_2.Properties.Settings.Default.Address),
                       new XElement("Availability", Quick_Diabete_2.Properties.Settings.Default.Availability),
                       new XElement("Surname", Quick_Diabete_2.Properties.Settings.Default.Surname),
                       new XElement("Email", Quick_Diabete_2.Properties.Settings.Default.Email),
                       new XElement("Expiration", Quick_Diabete_2.Properties.Settings.Default.Expiration.ToShortDateString()),
                       new XElement("Phone", Quick_Diabete_2.Properties.Settings.Default.Phone),
                       new XElement("RegionalCode", Quick_Diabete_2.Properties.Settings.Default.RegionalCode),
                       new XElement("Serial", Quick_Diabete_2.Properties.Settings.Default.Serial),
                       new XElement("Name", Quick_Diabete_2.Properties.Settings.Default.Name),
                       new XElement("Password", Quick_Diabete_2.Properties.Settings.Default.Password),
                       new XElement("PasswordTO3", Quick_Diabete_2.Properties.Settings.Default.PasswordTO3),
                       new XElement("ProgramFile", path + "Quick_Diabete_2.exe"),
                       new XElement("InstallDir", path)
                      )
                  );
               // The separator check avoids a doubled or missing backslash. A Documents path
               // without a trailing "\" gets "\" plus the relative path, and one that ends in "\"
               // gets the relative path directly. XDocument.Save does not create folders, so the
               // Updates folder must already exist or this throws into the catch below.
               doc.Save(Environment.GetFolderPath(Environment.SpecialFolder.Personal).EndsWith(@"\")? Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"belraRio\QuickDiabete 2\Updates\update.dat": Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\belraRio\QuickDiabete 2\Updates\update.dat");
                // The update time is stored only after update.dat has been written. A failure on
                // the way there leaves it untouched until the catch resets it.
                Quick_Diabete_2.Properties.Settings.Default.LastCheckForUpdate = DateTime.Now;
                Quick_Diabete_2.Properties.Settings.Default.Save();
                Process execProcess = new Process();

                // The installer path comes from processFile. Start launches it as a separate
                // process, and this method does not wait for it.
                execProcess.StartInfo.FileName = processFile;
                execProcess.Start();
                // The flag is set before Close, so its value is already in place when this window
                // closes.
                this.exitFromMenu = true;
                this.Close();
            }
            catch (System.Exception ex)
            {
                // Any failure after the success message ends here: the error text is shown and the
                // last-check time is reset to the earliest DateTime and saved, as DownloadProgress
                // does on failure. IsContentProcessing is turned off, as in the download-error
                // path above.
                MessageBox.Show("Errore durante l'operazione di aggiornamento (" + ex.Message + "). Contattare il supporto tecnico di belraRio.", "Errore", MessageBoxButton.OK, MessageBoxImage.Hand);
                Quick_Diabete_2.Properties.Settings.Default.LastCheckForUpdate = DateTime.MinValue;
                Quick_Diabete_2.Properties.Settings.Default.Save();
                processingControl.IsContentProcessing = false;
                return;
            }
        }

    }
}
