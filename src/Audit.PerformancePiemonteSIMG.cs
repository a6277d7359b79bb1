/*
 * Works out diabetes-care audit indicators for the Audit window and saves the Piemonte ones as
 * XML. The SIMG calculation reads the SchedaDiabete records under elencoPazientiMedico. For each
 * indicator it keeps one record per patient as judged by AssistitiComparer and divides the count
 * by the diabetic total typed into the SIMG box. It shows the percentage in a label's Content and
 * the raw count in its Tag. The text-change handlers keep the general and SIMG totals in step and
 * recalculate the Piemonte figures. The save handler reads the Tags of the Piemonte labels, so
 * those labels must be filled before saving, or each figure is stored as "0".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Windows.Documents;
using ZedGraph;
using Microsoft.Win32;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Interaction logic for Audit.xaml
    /// </summary>
    public partial class Audit : Window
    {
        private void menuItemSalvaRisultatiPerformancePiemonte_Click(object sender, RoutedEventArgs e)
        {
            // Only '%' characters at the end of a Tag's text are stripped, so a Tag of "12" is
            // saved as "12" and a null Tag as "0".
            char[] percentualeTrimEnd = new Char[] { '%' };
            // Both pickers hold nullable dates; the XML needs both period bounds, so a missing one
            // stops here with a warning and no file is built.
            if (!datePickerDataInizio.Value.HasValue || !datePickerDataFine.Value.HasValue)
            {
                MessageBox.Show("Selezionare la data di inizio e di fine periodo.", this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // The document is built in memory before the dialog opens, so cancelling the dialog
            // discards it. The two dates use ToShortDateString, whose format follows the current
            // culture. Each figure comes from a label's Tag, not from its displayed Content.
            XDocument risultatiPerformancePiemonte = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("RisultatiPerformancePiemonteDiabete",
                    new XElement("DataInizioPeriodo", datePickerDataInizio.Value.Value.ToShortDateString()),
                    new XElement("DataFinePeriodo", datePickerDataFine.Value.Value.ToShortDateString()),
                    new XElement("TotaleAssistiti", textBoxTotaleAssistitiPiemonte.Text),
                    new XElement("TotaleAssistitiDiabetici", textBoxTotalePazientiDiabetePiemonte.Text),
                    new XElement("PazientiConUnaRegistrazioneBMI", labelPercentualePazientiUnaRegistrazioneBMIPerformancePiemonte.Tag != null ? labelPercentualePazientiUnaRegistrazioneBMIPerformancePiemonte.Tag.ToString().TrimEnd(percentualeTrimEnd) : "0"),
                    new XElement("PazientiConUnaRegistrazioneCirconferenzaAddome", labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformancePiemonte.Tag != null ? labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformancePiemonte.Tag.ToString().TrimEnd(percentualeTrimEnd) : "0"),
                    new XElement("PazientiConUnaRegistrazioneEmoglobinaGlicata", labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformancePiemonte.Tag != null ? labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformancePiemonte.Tag.ToString().TrimEnd(percentualeTrimEnd) : "0"),
                    new XElement("PazientiConUnaRegistrazioneCreatininemia", labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformancePiemonte.Tag != null ? labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformancePiemonte.Tag.ToString().TrimEnd(percentualeTrimEnd) : "0"),
                    new XElement("PazientiConUnaRegistrazioneMicroalbuminuria", labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformancePiemonte.Tag != null ? labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformancePiemonte.Tag.ToString().TrimEnd(percentualeTrimEnd) : "0"),
                    new XElement("PazientiConUnaRegistrazionePASPAD", labelPercentualePazientiPASPADPiemonte.Tag != null ? labelPercentualePazientiPASPADPiemonte.Tag.ToString().TrimEnd(percentualeTrimEnd) : "0"),
                    new XElement("PazientiConUnaRegistrazioneCLDL", labelPercentualePazientiColesteroloLDLPerformancePiemonte.Tag != null ? labelPercentualePazientiColesteroloLDLPerformancePiemonte.Tag.ToString().TrimEnd(percentualeTrimEnd) : "0"),
                    new XElement("PazientiConEmoglobinaGlicataMin7_5", labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7_5Piemonte.Tag != null ? labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7_5Piemonte.Tag.ToString().TrimEnd(percentualeTrimEnd) : "0"),
                    new XElement("PazientiConPASMin130PADMin80", labelPercentualePazientiPAS130PAD80PerformancePiemonte.Tag != null ? labelPercentualePazientiPAS130PAD80PerformancePiemonte.Tag.ToString().TrimEnd(percentualeTrimEnd) : "0"),
                    new XElement("PazientiConCLDLMin130", labelPercentualePazientiConCLDL130Piemonte.Tag != null ? labelPercentualePazientiConCLDL130Piemonte.Tag.ToString().TrimEnd(percentualeTrimEnd) : "0")
                )
            );

            // This is the Win32 save dialog from Microsoft.Win32, not a WPF control, which is why
            // it is fully qualified.
            Microsoft.Win32.SaveFileDialog savefile = new Microsoft.Win32.SaveFileDialog();

            // Set filter for file extension and default file extension
            savefile.Filter = "Risultati Performance Piemonte (*.xml)|*.xml";
            // The dialog opens in the user's Personal (Documents) folder, with a fixed file name
            // the user can change.
            savefile.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            savefile.FileName = "RisultatiPerformancePiemonte.xml";

            // The dialog returns a nullable bool, and only an explicit confirmation leads to
            // writing.
            if (savefile.ShowDialog().Value)
            {
                // Write errors such as a denied path or a locked file are caught, so a failed save
                // never closes the window.
                try
                {
                    risultatiPerformancePiemonte.Save(savefile.FileName);
                }
                catch (Exception ex)
                {
                    // The exception message is shown to the user, and the in-memory document is
                    // not kept for a retry.
                    MessageBox.Show("Non è possibile salvare il file: " + ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        /// <summary>
        /// Recomputes every SIMG indicator. Both totals must parse as numbers and be greater than
        /// zero before any label is touched. If they parse but one is zero or negative, the labels
        /// keep whatever they showed before. Each query is deferred, so it runs again at every
        /// Count call below.
        /// </summary>
        private void CalcolaPerformanceSIMG()
        {
            // resultTryDouble only receives the TryParse output, and only the returned bools are
            // used. resultTryDateTime is captured by every query lambda below and serves only as
            // the out target of the date checks.
            double resultTryDouble;
            DateTime resultTryDateTime = DateTime.MinValue;
            // With the non-short-circuit &, both TryParse calls always run. Text that fails either
            // parse sends control to the else branch, which zeroes all labels.
            if (double.TryParse(textBoxTotaleAssistitiSIMG.Text, out resultTryDouble) & double.TryParse(textBoxTotalePazientiDiabeteSIMG.Text, out resultTryDouble))
            {
                if (Convert.ToDouble(textBoxTotaleAssistitiSIMG.Text) > 0 & Convert.ToDouble(textBoxTotalePazientiDiabeteSIMG.Text) > 0)
                {
                    // Prevalence is diabetics divided by assisted patients. For example, 150 /
                    // 1500 = 0.1 is shown as 10.00% in the current culture's percent format.
                    labelPrevalenzaDiabeticiPerformanceSIMG.Content = (double.Parse(textBoxTotalePazientiDiabeteSIMG.Text) / double.Parse(textBoxTotaleAssistitiSIMG.Text)).ToString("P2");

                    //Calcoli Registrazione BMI
                    var assistitiConBMIRegistrati = (from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                     where scheda.Element("DataEsecuzione") != null ? DateTime.TryParse(scheda.Element("DataEsecuzione").Value, out resultTryDateTime) : false
                                                     select new Assistito(scheda) into scheda
                                                     orderby scheda.DataVisita descending
                                                     select scheda);



                    // The query above keeps each record whose DataEsecuzione exists and parses as
                    // a date. It wraps each one in an Assistito and sorts by DataVisita, newest
                    // first. Because Distinct passes items through in order, the record kept for
                    // each patient the comparer treats as equal is the most recent visit.
                    var patientsWithUniqueName = assistitiConBMIRegistrati.Distinct(new AssistitiComparer());

                    // The numerator is the number of distinct patients, and the denominator is the
                    // SIMG diabetic total. For example, 90 patients out of 150 diabetics gives
                    // 0.6, shown as 60.00%.
                    labelPercentualePazientiUnaRegistrazioneBMIPerformanceSIMG.Content = (Convert.ToDouble(patientsWithUniqueName.Count()) / double.Parse(textBoxTotalePazientiDiabeteSIMG.Text)).ToString("P2");
                    labelPercentualePazientiUnaRegistrazioneBMIPerformanceSIMG.Tag = (listAssistitiRegistrazioneBMI.Count()).ToString();

                    //Calcoli Registrazione Circonferenza
                    var assistitiConCircRegistrata = (from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                      where scheda.Element("DataEsecuzione") != null ? DateTime.TryParse(scheda.Element("DataEsecuzione").Value, out resultTryDateTime) : false
                                                      select new Assistito(scheda) into scheda
                                                      orderby scheda.DataVisita descending
                                                      select scheda);



                    // Selection again rests on a parsable DataEsecuzione, the same test the BMI
                    // block uses, so both figures are drawn from the same records.
                    var patientsWithUniqueName2 = assistitiConCircRegistrata.Distinct(new AssistitiComparer());

                    labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformanceSIMG.Content = (Convert.ToDouble(patientsWithUniqueName2.Count()) / double.Parse(textBoxTotalePazientiDiabeteSIMG.Text)).ToString("P2");
                    // Calling Count a second time runs the whole query and sort again; the Tag
                    // gets the plain count, not a percentage.
                    labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformanceSIMG.Tag = patientsWithUniqueName2.Count().ToString();

                    //Calcoli Registrazione Emoglobina Glicata
                    var assistitiConEmglicataRegistrata = (from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                           where scheda.Element("DataEsameEmoglobina") != null ? DateTime.TryParse(scheda.Element("DataEsameEmoglobina").Value, out resultTryDateTime) : false
                                                           group scheda by new { nome = scheda.Element("Nome").Value, cognome = scheda.Element("Cognome").Value, codicePaziente = scheda.Element("CodicePaziente").Value } //Controllata Raggruppabilità per nome, cognome, codice Paziente
                                                               into assistito
                                                           select new { assistito.Key.nome, assistito.Key.cognome, assistito.Key.codicePaziente, count = assistito.Count() });

                    // The list is rebuilt on every call, so repeated recalculations never add to
                    // earlier counts. It is local: the window's list of the same name is the one
                    // the three-HbA1c-records button shows.
                    List<Assistito> listAssistitiRegistrazioniEmoglobinaGlicata = new List<Assistito>();
                    // The grouped query above takes the records with a parsable
                    // DataEsameEmoglobina and forms one group per Nome, Cognome and CodicePaziente
                    // triple. Each group then triggers a fresh search of all records for that
                    // patient.
                    foreach (var scheda in assistitiConEmglicataRegistrata)
                    {
                        // A group formed by group-by always holds at least one record, so this
                        // test passes for every patient listed.
                        if (scheda.count >= 1)
                        {
                            // A record counts only when name, surname and patient code all match
                            // the group and the HbA1c value is neither "0" nor empty. Its exam
                            // date must also parse. For example, records with values "7.1", "0"
                            // and "" leave only the first. With the non-short-circuit &, every
                            // condition is evaluated for every record.
                            var assistiti = (from assistito in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete") //Se la rilevazione dell'emoglobina glicata è a 0 non va considerata come registrazione
                                             where assistito.Element("Nome").Value == scheda.nome & 
                                                   assistito.Element("Cognome").Value == scheda.cognome & 
                                                   assistito.Element("CodicePaziente").Value == scheda.codicePaziente &
                                                   (assistito.Element("ValoreEsameEmoglobina").Value != "0" && assistito.Element("ValoreEsameEmoglobina").Value != "") &
                                                   (assistito.Element("DataEsameEmoglobina") != null ? DateTime.TryParse(assistito.Element("DataEsameEmoglobina").Value, out resultTryDateTime) : false)
                                             select new Assistito(assistito) into assistito
                                             orderby assistito.DataVisita descending
                                             select assistito);

                            // The patient's matching records, newest visit first, are reduced by
                            // the same comparer used by the other indicators.
                            var patientsWithUniqueName3 = assistiti.Distinct(new AssistitiComparer());

                            // ToList runs the query at this point, so the list stores Assistito
                            // objects rather than deferred queries.
                            listAssistitiRegistrazioniEmoglobinaGlicata.AddRange(patientsWithUniqueName3.ToList());
                        }
                    }

                    // The HbA1c percentage is the size of the list assembled patient by patient
                    // above, over the SIMG diabetic total.
                    labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformanceSIMG.Content = (Convert.ToDouble(listAssistitiRegistrazioniEmoglobinaGlicata.Count()) / double.Parse(textBoxTotalePazientiDiabeteSIMG.Text)).ToString("P2");
                    labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformanceSIMG.Tag = listAssistitiRegistrazioniEmoglobinaGlicata.Count().ToString();

                    //Calcoli Registrazione Creatininemia
                    var assistitiConCreatinemiaRegistrata = (from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                             where scheda.Element("DataEsameCreatinemia") != null ? DateTime.TryParse(scheda.Element("DataEsameCreatinemia").Value, out resultTryDateTime) : false
                                                             select new Assistito(scheda) into scheda
                                                             orderby scheda.DataVisita descending
                                                             select scheda);



                    // Creatinine uses DataEsameCreatinemia as its only test, so any record with a
                    // parsable date counts, whatever its value.
                    var patientsWithUniqueName4 = assistitiConCreatinemiaRegistrata.Distinct(new AssistitiComparer());

                    // For example, 75 distinct patients over 150 diabetics gives 0.5, shown as
                    // 50.00%.
                    labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformanceSIMG.Content = (Convert.ToDouble(patientsWithUniqueName4.Count()) / double.Parse(textBoxTotalePazientiDiabeteSIMG.Text)).ToString("P2");
                    labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformanceSIMG.Tag = patientsWithUniqueName4.Count().ToString();

                    //Calcoli Registrazione Microalbuminuria
                    var assistitiConMicroalbuminuriaRegistrata = (from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                  where scheda.Element("DataEsameMicroalbuminuria") != null ? DateTime.TryParse(scheda.Element("DataEsameMicroalbuminuria").Value, out resultTryDateTime) : false
                                                                  select new Assistito(scheda) into scheda
                                                                  orderby scheda.DataVisita descending
                                                                  select scheda);



                    // Microalbuminuria follows the same pattern and is selected only by a parsable
                    // DataEsameMicroalbuminuria.
                    var patientsWithUniqueName5 = assistitiConMicroalbuminuriaRegistrata.Distinct(new AssistitiComparer());

                    // The percentage and the Tag count each run the deferred query separately.
                    labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformanceSIMG.Content = (Convert.ToDouble(patientsWithUniqueName5.Count()) / double.Parse(textBoxTotalePazientiDiabeteSIMG.Text)).ToString("P2");
                    labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformanceSIMG.Tag = patientsWithUniqueName5.Count().ToString();

                    //Calcoli Registrazione PA
                    var assistitiConPARegistrata = (from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                    where scheda.Element("DataPressionePrimaMisurazione") != null ? DateTime.TryParse(scheda.Element("DataPressionePrimaMisurazione").Value, out resultTryDateTime) : false
                                                    select new Assistito(scheda) into scheda
                                                    orderby scheda.DataVisita descending
                                                    select scheda);



                    // Blood pressure counts as recorded when DataPressionePrimaMisurazione parses;
                    // the measured values are not checked in this block.
                    var patientsWithUniqueName6 = assistitiConPARegistrata.Distinct(new AssistitiComparer());

                    // The label uses the PASPAD naming without the Performance infix; its Content
                    // and Tag follow the same rules as the other labels.
                    labelPercentualePazientiPASPADSIMG.Content = (Convert.ToDouble(patientsWithUniqueName6.Count()) / double.Parse(textBoxTotalePazientiDiabeteSIMG.Text)).ToString("P2");
                    labelPercentualePazientiPASPADSIMG.Tag = patientsWithUniqueName6.Count().ToString();

                    //Calcoli Registrazione Colesterolo LDL
                    var assistitiConColesteroloRegistrata = (from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                             where scheda.Element("DataColesteroloLDL") != null ? DateTime.TryParse(scheda.Element("DataColesteroloLDL").Value, out resultTryDateTime) : false
                                                             select new Assistito(scheda) into scheda
                                                             orderby scheda.DataVisita descending
                                                             select scheda);



                    // LDL cholesterol is selected by a parsable DataColesteroloLDL alone.
                    var patientsWithUniqueName7 = assistitiConColesteroloRegistrata.Distinct(new AssistitiComparer());

                    labelPercentualePazientiColesteroloLDLPerformanceSIMG.Content = (Convert.ToDouble(patientsWithUniqueName7.Count()) / double.Parse(textBoxTotalePazientiDiabeteSIMG.Text)).ToString("P2");
                    labelPercentualePazientiColesteroloLDLPerformanceSIMG.Tag = patientsWithUniqueName7.Count().ToString();

                    //Calcolo Pazienti con HbA1c <=7
                    var assistitiConHbA1cMin7 = (from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                 where scheda.Element("DataEsameEmoglobina") != null ? DateTime.TryParse(scheda.Element("DataEsameEmoglobina").Value, out resultTryDateTime) : false
                                                 select new Assistito(scheda) into scheda
                                                 orderby scheda.DataVisita descending
                                                 select scheda);



                    // Only the exam date filters the records here. The HbA1c threshold is applied
                    // afterwards, in the Count predicate, to each distinct patient's kept record.
                    var patientsWithUniqueName8 = assistitiConHbA1cMin7.Distinct(new AssistitiComparer());

                    // Patients are counted when HbA1c is at most 7, inclusive. For example, 45 of
                    // 150 diabetics gives 0.3, shown as 30.00%. The Tag repeats the same count,
                    // running the query once more.
                    labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7SIMG.Content = (Convert.ToDouble(patientsWithUniqueName8.Count(scheda => scheda.HbA1c <= 7)) / double.Parse(textBoxTotalePazientiDiabeteSIMG.Text)).ToString("P2");
                    labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7SIMG.Tag = patientsWithUniqueName8.Count(scheda => scheda.HbA1c <= 7).ToString();

                    //Calcolo Pazienti con PA<=130/80
                    var assistitiConPAMin130_80 = (from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                   where scheda.Element("DataPressionePrimaMisurazione") != null ? DateTime.TryParse(scheda.Element("DataPressionePrimaMisurazione").Value, out resultTryDateTime) : false
                                                   select new Assistito(scheda) into scheda
                                                   orderby scheda.DataVisita descending
                                                   select scheda);



                    // The records here are the ones the blood-pressure-recorded block selects,
                    // reduced the same way to one per patient.
                    var patientsWithUniqueName9 = assistitiConPAMin130_80.Distinct(new AssistitiComparer());

                    // Both limits must hold, PAS at most 130 and PADiastolicaPrimaMisurazione at
                    // most 80. For example, 128/82 is excluded because the diastolic value exceeds
                    // 80.
                    labelPercentualePazientiPAS130PAD80PerformanceSIMG.Content = (Convert.ToDouble(patientsWithUniqueName9.Count(scheda => scheda.PAS <= 130 && scheda.PADiastolicaPrimaMisurazione <= 80)) / double.Parse(textBoxTotalePazientiDiabeteSIMG.Text)).ToString("P2");
                    labelPercentualePazientiPAS130PAD80PerformanceSIMG.Tag = patientsWithUniqueName9.Count(scheda => scheda.PAS <= 130 && scheda.PADiastolicaPrimaMisurazione <= 80).ToString();

                    //Calcolo Pazienti con Colesterolo<100
                    var assistitiConColesterolo130 = (from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                      where scheda.Element("DataColesteroloLDL") != null ? DateTime.TryParse(scheda.Element("DataColesteroloLDL").Value, out resultTryDateTime) : false
                                                      select new Assistito(scheda) into scheda
                                                      orderby scheda.DataVisita descending
                                                      select scheda);



                    // The records here are the ones the LDL-recorded block selects, so the target
                    // below is measured against the same patients.
                    var patientsWithUniqueName10 = assistitiConColesterolo130.Distinct(new AssistitiComparer());

                    // The LDL test is strict, so a value of exactly 100 is not counted. For
                    // example, 60 of 150 diabetics below 100 gives 40.00%.
                    labelPercentualePazientiConCLDL100SIMG.Content = (Convert.ToDouble(patientsWithUniqueName10.Count(scheda => scheda.ColesteroloLDL < 100)) / double.Parse(textBoxTotalePazientiDiabeteSIMG.Text)).ToString("P2");
                    labelPercentualePazientiConCLDL100SIMG.Tag = patientsWithUniqueName10.Count(scheda => scheda.ColesteroloLDL < 100).ToString();
                }
            }
            else
            {
                // Reached when either total fails to parse. Every SIMG label's Content and Tag get
                // a formatted zero percentage, whereas the branch above stores bare counts in the
                // Tags.
                labelPrevalenzaDiabeticiPerformanceSIMG.Content = 0.ToString("P2");

                labelPercentualePazientiUnaRegistrazioneBMIPerformanceSIMG.Content = 0.ToString("P2");
                labelPercentualePazientiUnaRegistrazioneBMIPerformanceSIMG.Tag = 0.ToString("P2");

                labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformanceSIMG.Content = 0.ToString("P2");
                labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformanceSIMG.Tag = 0.ToString("P2");

                labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformanceSIMG.Content = 0.ToString("P2");
                labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformanceSIMG.Tag = 0.ToString("P2");

                labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformanceSIMG.Content = 0.ToString("P2");
                labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformanceSIMG.Tag = 0.ToString("P2");

                labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformanceSIMG.Content = 0.ToString("P2");
                labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformanceSIMG.Tag = 0.ToString("P2");

                labelPercentualePazientiPASPADSIMG.Content = 0.ToString("P2");
                labelPercentualePazientiPASPADSIMG.Tag = 0.ToString("P2");

                labelPercentualePazientiColesteroloLDLPerformanceSIMG.Content = 0.ToString("P2");
                labelPercentualePazientiColesteroloLDLPerformanceSIMG.Tag = 0.ToString("P2");

                labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7SIMG.Content = 0.ToString("P2");
                labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7SIMG.Tag = 0.ToString("P2");

                labelPercentualePazientiPAS130PAD80PerformanceSIMG.Content = 0.ToString("P2");
                labelPercentualePazientiPAS130PAD80PerformanceSIMG.Tag = 0.ToString("P2");

                labelPercentualePazientiConCLDL100SIMG.Content = 0.ToString("P2");
                labelPercentualePazientiConCLDL100SIMG.Tag = 0.ToString("P2");
            }
        }

        //Quando le istanze vengono cambiate aggiornare il dato del SIMG
        private void textBoxTotalePazientiDiabete_TextChanged(object sender, EventArgs e)
        {
            // Any exception is discarded, so a failure while typing leaves the labels as they were
            // instead of interrupting the user.
            try
            {
                double resultTryDouble;
                // Both boxes must parse, and both TryParse calls run because & does not
                // short-circuit.
                if (double.TryParse(textBoxTotaleAssistiti.Text, out resultTryDouble) & double.TryParse(textBoxTotalePazientiDiabete.Text, out resultTryDouble))
                {
                    // Only the assisted total must be positive. A zero or negative total with
                    // valid numbers leaves the label and the SIMG boxes unchanged.
                    if (Convert.ToDouble(textBoxTotaleAssistiti.Text) > 0)
                    {
                        // For example, 120 diabetics among 1500 assisted patients gives 0.08,
                        // shown as 8.00%.
                        labelPrevalenzaDiabetici.Content = (double.Parse(textBoxTotalePazientiDiabete.Text) / double.Parse(textBoxTotaleAssistiti.Text)).ToString("P2");
                        // Both totals are copied to the SIMG boxes, so the SIMG section divides by
                        // the same figures as the general section.
                        textBoxTotaleAssistitiSIMG.Text = textBoxTotaleAssistiti.Text;
                        textBoxTotalePazientiDiabeteSIMG.Text = textBoxTotalePazientiDiabete.Text;
                    }
                }
                else
                {
                    // Text that does not parse resets the prevalence to zero and writes "0" into
                    // both SIMG boxes.
                    labelPrevalenzaDiabetici.Content = 0.ToString("P2");
                    textBoxTotaleAssistitiSIMG.Text = "0";
                    textBoxTotalePazientiDiabeteSIMG.Text = "0";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Carries out the same steps as the diabetic-total handler, so editing either box
        /// recomputes the prevalence and updates the SIMG totals.
        /// </summary>
        private void textBoxTotaleAssistiti_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double resultTryDouble;
                if (double.TryParse(textBoxTotaleAssistiti.Text, out resultTryDouble) & double.TryParse(textBoxTotalePazientiDiabete.Text, out resultTryDouble))
                {

                    // As in the other handler, a non-positive assisted total skips the update and
                    // leaves the previous values shown.
                    if (Convert.ToDouble(textBoxTotaleAssistiti.Text) > 0)
                    {
                        labelPrevalenzaDiabetici.Content = (double.Parse(textBoxTotalePazientiDiabete.Text) / double.Parse(textBoxTotaleAssistiti.Text)).ToString("P2");
                        textBoxTotaleAssistitiSIMG.Text = textBoxTotaleAssistiti.Text;
                        textBoxTotalePazientiDiabeteSIMG.Text = textBoxTotalePazientiDiabete.Text;
                    }
                }
                else
                {
                    // Text that does not parse zeroes the general prevalence and the copied SIMG
                    // totals.
                    labelPrevalenzaDiabetici.Content = 0.ToString("P2");
                    textBoxTotaleAssistitiSIMG.Text = "0";
                    textBoxTotalePazientiDiabeteSIMG.Text = "0";
                }
            }
            catch
            {
            }
        }

        //Piemonte
        private void textBoxTotalePazientiDiabetePiemonte_TextChanged(object sender, EventArgs e)
        {
            // The Piemonte recalculation runs on every keystroke, and anything it throws is
            // swallowed, so a partial entry never interrupts typing.
            try
            {
                // This calculation fills the Piemonte label Tags that the save handler later
                // writes to the XML.
                CalcolaPerformancePiemonte();
            }
            catch
            {

            }

        }

        /// <summary>
        /// Edits to the assisted total trigger the same Piemonte recalculation as edits to the
        /// diabetic total.
        /// </summary>
        private void textBoxTotaleAssistitiPiemonte_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Errors are discarded here too, so the Piemonte labels keep their last values if
                // the calculation fails.
                CalcolaPerformancePiemonte();
            }
            catch
            {

            }

        }
    }
}
