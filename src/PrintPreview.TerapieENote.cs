/*
 * Fills the print preview's therapy rows and notes box from two XML sources. CalcolaTerapie reads
 * drugs from schedaDiabeteInput prescribed within the last 90 days, orders them newest first and
 * writes name, quantity and date into numbered text box triples, one drug per row. CalcolaNote
 * scans elencoSchede for visits of the patient whose CodiceFiscale equals CF, made within 720 days
 * and carrying non-empty notes, and shows the longest note in textBoxNote. In both methods any
 * exception ends the method silently, so rows or text already written stay as they are.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Microsoft.Win32;

namespace Quick_Diabete_2
{
    public partial class PrintPreview : Window
    {
        private void CalcolaTerapie()
        {
            try
            {
                int i = 0;

                // resultTryDateTime is written by TryParse and read by the day-count check in the
                // same where clause, so each element's age is measured from its own parsed date.
                DateTime resultTryDateTime = DateTime.MinValue;
                //Caricamento da scheda
                var farmaci = from farmaco in schedaDiabeteInput.Elements("SchedaDiabete").Elements("Farmaci").Elements("Farmaco")
                              where farmaco.Element("data_prescrizione") != null &&
                              DateTime.TryParse(farmaco.Element("data_prescrizione").Value, out resultTryDateTime) &&
                              DateTime.Now.Subtract(resultTryDateTime).TotalDays <= 90
                              select new Farmaco(farmaco);
                // The LINQ query is deferred and first runs here at ToList, so exceptions from the
                // Farmaco constructor are raised inside the try. Descending order puts the most
                // recent prescription in row 1.
                foreach (Farmaco farmaco in farmaci.OrderByDescending(farmaco => farmaco.DataPrescrizioneDateTime).ToList())
                {
                    // i is the 1-based row number. Drugs past the tenth match no case and are
                    // skipped; for example, with 12 recent drugs the ten newest fill rows 1 to 10
                    // and the two oldest are not shown. Rows never reached keep their previous
                    // text.
                    i += 1;
                    switch (i)
                    {
                        case 1:
                            textBoxTerapia1.Text = farmaco.NomePrescrizione;
                            textBoxTerapia1Numero.Text = farmaco.Quantita.ToString();
                            textBoxTerapia1Data.Text = farmaco.DataPrescrizioneString;
                            break;
                        case 2:
                            textBoxTerapia2.Text = farmaco.NomePrescrizione;
                            textBoxTerapia2Numero.Text = farmaco.Quantita.ToString();
                            textBoxTerapia2Data.Text = farmaco.DataPrescrizioneString;
                            break;
                        case 3:
                            textBoxTerapia3.Text = farmaco.NomePrescrizione;
                            textBoxTerapia3Numero.Text = farmaco.Quantita.ToString();
                            textBoxTerapia3Data.Text = farmaco.DataPrescrizioneString;
                            break;
                        case 4:
                            textBoxTerapia4.Text = farmaco.NomePrescrizione;
                            textBoxTerapia4Numero.Text = farmaco.Quantita.ToString();
                            textBoxTerapia4Data.Text = farmaco.DataPrescrizioneString;
                            break;
                        case 5:
                            textBoxTerapia5.Text = farmaco.NomePrescrizione;
                            textBoxTerapia5Numero.Text = farmaco.Quantita.ToString();
                            textBoxTerapia5Data.Text = farmaco.DataPrescrizioneString;
                            break;
                        case 6:
                            textBoxTerapia6.Text = farmaco.NomePrescrizione;
                            textBoxTerapia6Numero.Text = farmaco.Quantita.ToString();
                            textBoxTerapia6Data.Text = farmaco.DataPrescrizioneString;
                            break;
                        case 7:
                            textBoxTerapia7.Text = farmaco.NomePrescrizione;
                            textBoxTerapia7Numero.Text = farmaco.Quantita.ToString();
                            textBoxTerapia7Data.Text = farmaco.DataPrescrizioneString;
                            break;
                        case 8:
                            textBoxTerapia8.Text = farmaco.NomePrescrizione;
                            textBoxTerapia8Numero.Text = farmaco.Quantita.ToString();
                            textBoxTerapia8Data.Text = farmaco.DataPrescrizioneString;
                            break;
                        case 9:
                            textBoxTerapia9.Text = farmaco.NomePrescrizione;
                            textBoxTerapia9Numero.Text = farmaco.Quantita.ToString();
                            textBoxTerapia9Data.Text = farmaco.DataPrescrizioneString;
                            break;
                        case 10:
                            textBoxTerapia10.Text = farmaco.NomePrescrizione;
                            textBoxTerapia10Numero.Text = farmaco.Quantita.ToString();
                            textBoxTerapia10Data.Text = farmaco.DataPrescrizioneString;
                            break;

                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void CalcolaNote()
        {
            try
            {
                // Starts empty, so any qualifying note is longer and is taken on the first pass;
                // if none qualifies, textBoxNote is cleared.
                String NoteSalvate = "";
                //Caricamento da scheda
                DateTime resultTryDateTime = DateTime.MinValue;
                // A visit is kept only if it has a non-empty Note, a parseable DataVisita no more
                // than 720 days old, and a CodiceFiscale equal to CF; missing elements exclude it.
                var schede = from scheda in elencoSchede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                             where scheda.Element("Note") != null &&
                             scheda.Element("Note").Value != String.Empty &&
                             scheda.Element("DataVisita") != null &&
                             DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                             DateTime.Now.Subtract(resultTryDateTime).TotalDays <= 720 &&
                             scheda.Element("CodiceFiscale")!=null &&
                             scheda.Element("CodiceFiscale").Value == CF
                             select new Assistito(scheda);
                foreach (Assistito scheda in schede.OrderByDescending(scheda=>scheda.DataVisita).ToList())
                {
                    // Keeps the longest note, not the newest. The comparison uses the saved text
                    // including its appended newline, so a later note must be at least two
                    // characters longer to replace it: after saving "abc\n" (length 4), a
                    // 4-character note is ignored and a 5-character one wins. On ties the earlier,
                    // more recent visit stays.
                    if(scheda.Note.Length>NoteSalvate.Length)
                        NoteSalvate = scheda.Note+"\n";

                }
                textBoxNote.Text = NoteSalvate;
            }
            catch (Exception ex)
            {

            }
        }
    }
}
