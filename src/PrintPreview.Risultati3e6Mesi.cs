/*
 * Fills the 3-month and 6-month result text boxes of this window from diabetes records held as
 * XML, turning each record element into an Assistito and copying one value per box.
 * CalcolaRisultati3Mesi reads every SchedaDiabete element of schedaDiabeteInput.
 * CalcolaRisultati6Mesi keeps only those records of elencoSchede whose CodiceFiscale equals CF and
 * whose DataVisita lies more than 90 and at most 180 days before now, newest first; it also takes
 * two values from schedaDiabeteInput. For each box the value is the first non-empty one in
 * sequence order. Both methods swallow every exception, so a failure leaves the remaining boxes as
 * they were.
 */
using System;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Print_Preview.xaml
    /// </summary>
    public partial class PrintPreview : Window
    {
        /// <summary>
        /// Sets the fourteen _3mesi boxes. Each gets the value from the first record, in document
        /// order of schedaDiabeteInput, whose field is non-empty. When no record has one, the box
        /// gets empty text, or "No" for smoking.
        /// </summary>
        private void CalcolaRisultati3Mesi(System.Xml.Linq.XDocument elencoSchede)
        {
            // Any exception raised in this block is caught and discarded, so boxes assigned before
            // it keep their new text and later ones keep their old text.
            try
            {
                // The query is lazy, so every Count, Where and First below enumerates the elements
                // again and builds fresh Assistito objects.
                var schede = schedaDiabeteInput.Elements("SchedaDiabete")
                    .Select(scheda => new Assistito(scheda));

                // With no records the boxes are not touched at all, so they keep whatever text
                // they had before.
                if (schede.Count() > 0)
                {
                    // Smoking is chosen from the text of Fumo. The first record whose lower-cased
                    // text is not "false" wins, and that text is lower-cased with "true" turned
                    // into "Sì", so "True" gives "Sì" while any other text stays lower-cased as
                    // is. If every record reads "false", the box shows "No".
                    this.textBoxFumo_3mesi.Text = schede
                        .Where(scheda => scheda.Fumo.ToString().ToLower() != "false").ToList().Count == 0 ? "No" :
                        schede.Where(scheda => scheda.Fumo.ToString().ToLower() != "false").First().Fumo.ToString().ToLower().Replace("true", "Sì");
                    
                    // Same pattern as every field below: the Where runs once to see whether any
                    // record has a non-empty BMIString and again to take the first one, so records
                    // with "", "27,4" and "25" give "27,4".
                    this.textBoxBMI_3mesi.Text = schede
                        .Where(scheda => scheda.BMIString != string.Empty).ToList().Count == 0 ? string.Empty :
                        schede.Where(scheda => scheda.BMIString != string.Empty).First().BMIString;
                   
                    this.textBoxCirconferenzaVita_3mesi.Text = schede
                        .Where(scheda => scheda.CirconferenzaAddomeString != string.Empty).ToList().Count == 0 ? string.Empty :
                        schede.Where(scheda => scheda.CirconferenzaAddomeString != string.Empty).First().CirconferenzaAddomeString;

                    this.textBoxHbA1c_3mesi.Text = schede
                        .Where(scheda => scheda.EmoglobinaGlicataString != string.Empty).ToList().Count == 0 ? string.Empty :
                        schede.Where(scheda => scheda.EmoglobinaGlicataString != string.Empty).First().EmoglobinaGlicataString;
                   
                    this.textBoxPAS_3mesi.Text = schede
                        .Where(scheda => scheda.PASistolicaPrimaMisurazioneString != string.Empty).ToList().Count == 0 ? string.Empty :
                        schede.Where(scheda => scheda.PASistolicaPrimaMisurazioneString != string.Empty).First().PASistolicaPrimaMisurazioneString;
                     
                    this.textBoxPAD_3mesi.Text = schede
                        .Where(scheda => scheda.PADiastolicaPrimaMisurazioneString != string.Empty).ToList().Count == 0 ? string.Empty :
                        schede.Where(scheda => scheda.PADiastolicaPrimaMisurazioneString != string.Empty).First().PADiastolicaPrimaMisurazioneString;
 
                    this.textBoxGlicemia_3mesi.Text = schede
                        .Where(scheda => scheda.GlicemiaFPGString != string.Empty).ToList().Count == 0 ? string.Empty :
                        schede.Where(scheda => scheda.GlicemiaFPGString != string.Empty).First().GlicemiaFPGString;
                  
                    this.textBoxEsameUrine_3mesi.Text = schede
                        .Where(scheda => scheda.EsameUrine != string.Empty).ToList().Count == 0 ? string.Empty :
                        schede.Where(scheda => scheda.EsameUrine != string.Empty).First().EsameUrine;

                    this.textBoxAutocontrolloGlicemico_3mesi.Text = schede
                        .Where(scheda => scheda.PromozioneAutomonitoraggio != string.Empty).ToList().Count == 0 ? string.Empty :
                        schede.Where(scheda => scheda.PromozioneAutomonitoraggio != string.Empty).First().PromozioneAutomonitoraggio;

                    this.textBoxDisassuefazioneFumo_3mesi.Text = schede
                        .Where(scheda => scheda.DisassuefazioneFumo != string.Empty).ToList().Count == 0 ? string.Empty :
                        schede.Where(scheda => scheda.DisassuefazioneFumo != string.Empty).First().DisassuefazioneFumo;

                    this.textBoxPromozioneAttivitaFisica_3mesi.Text = schede
                        .Where(scheda => scheda.AttivitaFisica != string.Empty).ToList().Count == 0 ? string.Empty :
                        schede.Where(scheda => scheda.AttivitaFisica != string.Empty).First().AttivitaFisica;

                    this.textBoxCorrettaAssunzioneAlcool_3mesi.Text = schede
                        .Where(scheda => scheda.AssunzioneAlcool != string.Empty).ToList().Count == 0 ? string.Empty :
                        schede.Where(scheda => scheda.AssunzioneAlcool != string.Empty).First().AssunzioneAlcool;

                    this.textBoxConsigliAlimentari_3mesi.Text = schede
                        .Where(scheda => scheda.ConsigliAlimentari != string.Empty).ToList().Count == 0 ? string.Empty :
                        schede.Where(scheda => scheda.ConsigliAlimentari != string.Empty).First().ConsigliAlimentari;

                    this.textBoxComplianceTerapia_3mesi.Text = schede
                        .Where(scheda => scheda.ComplianceTerapia != string.Empty).ToList().Count == 0 ? string.Empty :
                        schede.Where(scheda => scheda.ComplianceTerapia != string.Empty).First().ComplianceTerapia;
                }                
            }
            catch (System.Exception)
            {
            }

        }

        /// <summary>
        /// Sets the fourteen _6mesi boxes from records inside the 90–180 day window, and the
        /// PiedeDiabetico and Neuropatia boxes from schedaDiabeteInput. The two groups are filled
        /// independently, so either may be updated without the other.
        /// </summary>
        private void CalcolaRisultati6Mesi(System.Xml.Linq.XDocument elencoPazienti)
        {
            try
            {
                // Shared by every evaluation of the Where predicate. TryParse writes it and the
                // two Subtract calls read it straight after in the same && chain, so the null
                // check and the parse must stay ahead of the day comparisons.
                System.DateTime tempSchedaDate = System.DateTime.MinValue;
                // A record qualifies when its visit is over 90 and no more than 180 fractional
                // days before DateTime.Now: a visit 120 days ago qualifies, while ones exactly
                // 90.0 or 180.5 days ago do not. Elements lacking DataVisita or CodiceFiscale, or
                // with a date TryParse cannot read in the current culture, are skipped. Sorting on
                // DataVisita descending puts the latest visit first, and since the query is lazy,
                // Now is read again on each enumeration below.
                var schedeDiabete = elencoSchede.Elements("SchedeDiabete")
                            .Elements("SchedaDiabete")
                            .Where(scheda => scheda.Element("DataVisita") != null && System.DateTime.TryParse(scheda.Element("DataVisita").Value, out tempSchedaDate)
                                        && System.DateTime.Now.Subtract(tempSchedaDate).TotalDays > 90
                                        && System.DateTime.Now.Subtract(tempSchedaDate).TotalDays <= 180
                                        && scheda.Element("CodiceFiscale") != null && scheda.Element("CodiceFiscale").Value == CF)
                            .Select(scheda => new Assistito(scheda))
                            .OrderByDescending(scheda => scheda.DataVisita);

                // These unfiltered input records, not the window ones, supply the PiedeDiabetico
                // and Neuropatia boxes.
                var schede = schedaDiabeteInput.Elements("SchedaDiabete")
                    .Select(scheda => new Assistito(scheda));

                // If no record falls in the window, the fourteen _6mesi boxes stay unchanged, but
                // the later block can still run.
                if (schedeDiabete.Count() > 0)
                {
                    // Same selection as the 3-month smoking box. Because the list is newest first,
                    // it reports the latest visit not reading "false", and "No" only when every
                    // visit in the window reads "false".
                    this.textBoxFumo_6mesi.Text = schedeDiabete
                        .Where(scheda => scheda.Fumo.ToString().ToLower() != "false").ToList().Count == 0 ? "No" :
                        schedeDiabete.Where(scheda => scheda.Fumo.ToString().ToLower() != "false").First().Fumo.ToString().ToLower().Replace("true", "Sì");
                    
                    // For example, visits 100, 130 and 170 days old with BMIString "", "28" and
                    // "30" give "28", the newest non-empty value.
                    this.textBoxBMI_6mesi.Text = schedeDiabete
                        .Where(scheda => scheda.BMIString != string.Empty).ToList().Count == 0 ? string.Empty :
                        schedeDiabete.Where(scheda => scheda.BMIString != string.Empty).First().BMIString;
                   
                    this.textBoxCirconferenzaVita_6mesi.Text = schedeDiabete
                        .Where(scheda => scheda.CirconferenzaAddomeString != string.Empty).ToList().Count == 0 ? string.Empty :
                        schedeDiabete.Where(scheda => scheda.CirconferenzaAddomeString != string.Empty).First().CirconferenzaAddomeString;

                    this.textBoxHbA1c_6mesi.Text = schedeDiabete
                        .Where(scheda => scheda.EmoglobinaGlicataString != string.Empty).ToList().Count == 0 ? string.Empty :
                        schedeDiabete.Where(scheda => scheda.EmoglobinaGlicataString != string.Empty).First().EmoglobinaGlicataString;
                   
                    this.textBoxPAS_6mesi.Text = schedeDiabete
                        .Where(scheda => scheda.PASistolicaPrimaMisurazioneString != string.Empty).ToList().Count == 0 ? string.Empty :
                        schedeDiabete.Where(scheda => scheda.PASistolicaPrimaMisurazioneString != string.Empty).First().PASistolicaPrimaMisurazioneString;
                     
                    this.textBoxPAD_6mesi.Text = schedeDiabete
                        .Where(scheda => scheda.PADiastolicaPrimaMisurazioneString != string.Empty).ToList().Count == 0 ? string.Empty :
                        schedeDiabete.Where(scheda => scheda.PADiastolicaPrimaMisurazioneString != string.Empty).First().PADiastolicaPrimaMisurazioneString;
 
                    this.textBoxGlicemia_6mesi.Text = schedeDiabete
                        .Where(scheda => scheda.GlicemiaFPGString != string.Empty).ToList().Count == 0 ? string.Empty :
                        schedeDiabete.Where(scheda => scheda.GlicemiaFPGString != string.Empty).First().GlicemiaFPGString;
                  
                    this.textBoxEsameUrine_6mesi.Text = schedeDiabete
                        .Where(scheda => scheda.EsameUrine != string.Empty).ToList().Count == 0 ? string.Empty :
                        schedeDiabete.Where(scheda => scheda.EsameUrine != string.Empty).First().EsameUrine;

                    this.textBoxAutocontrolloGlicemico_6mesi.Text = schedeDiabete
                        .Where(scheda => scheda.PromozioneAutomonitoraggio != string.Empty).ToList().Count == 0 ? string.Empty :
                        schedeDiabete.Where(scheda => scheda.PromozioneAutomonitoraggio != string.Empty).First().PromozioneAutomonitoraggio;

                    this.textBoxDisassuefazioneFumo_6mesi.Text = schedeDiabete
                        .Where(scheda => scheda.DisassuefazioneFumo != string.Empty).ToList().Count == 0 ? string.Empty :
                        schedeDiabete.Where(scheda => scheda.DisassuefazioneFumo != string.Empty).First().DisassuefazioneFumo;

                    this.textBoxPromozioneAttivitaFisica_6mesi.Text = schedeDiabete
                        .Where(scheda => scheda.AttivitaFisica != string.Empty).ToList().Count == 0 ? string.Empty :
                        schedeDiabete.Where(scheda => scheda.AttivitaFisica != string.Empty).First().AttivitaFisica;

                    this.textBoxCorrettaAssunzioneAlcool_6mesi.Text = schedeDiabete
                        .Where(scheda => scheda.AssunzioneAlcool != string.Empty).ToList().Count == 0 ? string.Empty :
                        schedeDiabete.Where(scheda => scheda.AssunzioneAlcool != string.Empty).First().AssunzioneAlcool;

                    this.textBoxConsigliAlimentari_6mesi.Text = schedeDiabete
                        .Where(scheda => scheda.ConsigliAlimentari != string.Empty).ToList().Count == 0 ? string.Empty :
                        schedeDiabete.Where(scheda => scheda.ConsigliAlimentari != string.Empty).First().ConsigliAlimentari;

                    this.textBoxComplianceTerapia_6mesi.Text = schedeDiabete
                        .Where(scheda => scheda.ComplianceTerapia != string.Empty).ToList().Count == 0 ? string.Empty :
                        schedeDiabete.Where(scheda => scheda.ComplianceTerapia != string.Empty).First().ComplianceTerapia;
                }
                // Checked on its own, so these two boxes are filled even when no record lies in
                // the window.
                if (schede.Count() > 0)
                {
                    // Takes the first non-empty value in document order of schedaDiabeteInput,
                    // with no date or CodiceFiscale filter.
                    this.textBoxPiedeDiabetico_6mesi.Text = schede
                        .Where(scheda => scheda.PiedeDiabetico != string.Empty).ToList().Count == 0 ? string.Empty :
                        schede.Where(scheda => scheda.PiedeDiabetico != string.Empty).First().PiedeDiabetico;

                    this.textBoxNeuropatia_6mesi.Text = schede
                        .Where(scheda => scheda.Neuropatia != string.Empty).ToList().Count == 0 ? string.Empty :
                        schede.Where(scheda => scheda.Neuropatia != string.Empty).First().Neuropatia;
                }
            }
            catch (System.Exception)
            {
            }
        }

    }
}
