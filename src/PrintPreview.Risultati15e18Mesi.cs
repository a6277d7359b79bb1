/*
 * Fills the 15- and 18-month result boxes of the print preview from the stored diabetes visit
 * records of the current patient. Both methods read the SchedaDiabete elements under
 * this.elencoSchede. They keep those whose CodiceFiscale equals this.CF and whose DataVisita falls
 * within a window of days before now, wrap each in an Assistito and sort them newest first. Each
 * text box then takes its value from the most recent record in the window where that field is
 * filled in, or gets an empty string ("No" for smoking) when none is. The two methods write
 * different controls (_15mesi versus _18mesi), so neither depends on the other having run.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    public partial class PrintPreview : Window
    {
        /// <summary>
        /// Covers visits made more than 360 and at most 450 days before now. If no visit falls in
        /// that window, the 15-month boxes keep whatever text they already had.
        /// </summary>
        private void CalcolaRisultati15Mesi(XDocument elencoPazienti)
        {
            // Any exception is caught and discarded below, so boxes already set before the failure
            // keep their new text and the later ones stay as they were.
            try
            {
                // Shared with the query lambda: TryParse writes each visit date here, and the two
                // Subtract calls later in the same && chain read it. They must stay after
                // TryParse. A record whose date doesn't parse is dropped before any subtraction
                // runs.
                DateTime dateTime = DateTime.MinValue;
                // TotalDays is fractional, so the bounds are exact. A visit 400 days ago is kept,
                // and one exactly 450 days ago is kept here and not in the 18-month window. One
                // 450.5 days ago belongs to 18 months. DateTime.TryParse reads the date with the
                // current culture. The descending order on DataVisita puts the latest visit first,
                // which every First call below relies on.
                IOrderedEnumerable<Assistito> source = from scheda in (from scheda in this.elencoSchede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                       where scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out dateTime) && DateTime.Now.Subtract(dateTime).TotalDays > 360.0 && DateTime.Now.Subtract(dateTime).TotalDays <= 450.0 && scheda.Element("CodiceFiscale") != null
                                                                       where scheda.Element("CodiceFiscale").Value == this.CF
                                                                       select new Assistito(scheda))
                                                                       orderby scheda.DataVisita descending
                                                                       select scheda;
                // The query is deferred: this Count runs it, and each later Where, ToList and
                // First runs it again, re-reading the XML, re-evaluating DateTime.Now and building
                // new Assistito objects. With no matching visit the method returns here.
                if (Enumerable.Count(source) <= 0)
                    return;
                // Takes the newest record whose Fumo text, lowercased, isn't "false" and shows
                // that text with "true" turned into "Sì". For example, with visits newest first
                // holding False then True, the older one is chosen and the box reads "Sì". With no
                // such record the box reads "No".
                this.textBoxFumo_15mesi.Text = (Enumerable.ToList(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.Fumo.ToString().ToLower() != "false"))).Count == 0 ? "No" : Enumerable.First(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.Fumo.ToString().ToLower() != "false"))).Fumo.ToString().ToLower().Replace("true", "Sì"));
                // The remaining boxes follow one pattern: ToList().Count only checks whether any
                // record has the field non-empty, then First takes it from the newest such record.
                // So each box may come from a different visit. For example, if the newest visit
                // has an empty BMI and an older one has "27.5", the box shows "27.5". If no record
                // has it, the box is cleared.
                this.textBoxBMI_15mesi.Text = (Enumerable.ToList(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.BMIString != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.BMIString != string.Empty))).BMIString);
                this.textBoxCirconferenzaVita_15mesi.Text = (Enumerable.ToList(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.CirconferenzaAddomeString != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.CirconferenzaAddomeString != string.Empty))).CirconferenzaAddomeString);
                this.textBoxHbA1c_15mesi.Text = (Enumerable.ToList(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.EmoglobinaGlicataString != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.EmoglobinaGlicataString != string.Empty))).EmoglobinaGlicataString);
                this.textBoxPAS_15mesi.Text = (Enumerable.ToList(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.PASistolicaPrimaMisurazioneString != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.PASistolicaPrimaMisurazioneString != string.Empty))).PASistolicaPrimaMisurazioneString);
                this.textBoxPAD_15mesi.Text = (Enumerable.ToList(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.PADiastolicaPrimaMisurazioneString != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.PADiastolicaPrimaMisurazioneString != string.Empty))).PADiastolicaPrimaMisurazioneString);
                this.textBoxGlicemia_15mesi.Text = (Enumerable.ToList(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.GlicemiaFPGString != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.GlicemiaFPGString != string.Empty))).GlicemiaFPGString);
                // From here on the fields are compared as they stand rather than through a
                // ...String property, but the same newest-non-empty rule applies.
                this.textBoxEsameUrine_15mesi.Text = (Enumerable.ToList(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.EsameUrine != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.EsameUrine != string.Empty))).EsameUrine);
                this.textBoxAutocontrolloGlicemico_15mesi.Text = (Enumerable.ToList(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.PromozioneAutomonitoraggio != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.PromozioneAutomonitoraggio != string.Empty))).PromozioneAutomonitoraggio);
                this.textBoxDisassuefazioneFumo_15mesi.Text = (Enumerable.ToList(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.DisassuefazioneFumo != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.DisassuefazioneFumo != string.Empty))).DisassuefazioneFumo);
                this.textBoxPromozioneAttivitaFisica_15mesi.Text = (Enumerable.ToList(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.AttivitaFisica != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.AttivitaFisica != string.Empty))).AttivitaFisica);
                this.textBoxCorrettaAssunzioneAlcool_15mesi.Text = (Enumerable.ToList(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.AssunzioneAlcool != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.AssunzioneAlcool != string.Empty))).AssunzioneAlcool);
                this.textBoxConsigliAlimentari_15mesi.Text = (Enumerable.ToList(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.ConsigliAlimentari != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.ConsigliAlimentari != string.Empty))).ConsigliAlimentari);
                // Last box of the 15-month set; an exception in any earlier line skips this one
                // too.
                this.textBoxComplianceTerapia_15mesi.Text = (Enumerable.ToList(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.ComplianceTerapia != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source, (Func<Assistito, bool>)(scheda => scheda.ComplianceTerapia != string.Empty))).ComplianceTerapia);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Covers visits more than 450 and at most 540 days before now for most 18-month boxes, and
        /// the wider window of 360 to 540 days for the diabetic foot and neuropathy boxes.
        /// </summary>
        private void CalcolaRisultati18Mesi(XDocument elencoPazienti)
        {
            // As in the 15-month method, any exception is swallowed. Boxes filled before it keep
            // their text, and the rest, including the two fed by source2, are left untouched.
            try
            {
                // Reused by both queries. Each query writes it only while being enumerated, and
                // the enumerations happen one after another, so the TryParse-then-Subtract order
                // within each element still holds.
                DateTime dateTime = DateTime.MinValue;
                // The lower bound is strict, so a visit exactly 450 days ago belongs to the
                // 15-month window and not here, while one exactly 540 days ago is included.
                IOrderedEnumerable<Assistito> source1 = from scheda in (from scheda in this.elencoSchede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                        where scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out dateTime) && DateTime.Now.Subtract(dateTime).TotalDays > 450.0 && DateTime.Now.Subtract(dateTime).TotalDays <= 540.0 && scheda.Element("CodiceFiscale") != null
                                                                        where scheda.Element("CodiceFiscale").Value == this.CF
                                                                        select new Assistito(scheda))
                                                                        orderby scheda.DataVisita descending
                                                                        select scheda;
                // This window spans both the 15- and 18-month ranges. Because it is sorted newest
                // first, a visit 400 days ago wins over one 500 days ago when both have the field
                // filled, so these two boxes can show a value from the 15-month period.
                IOrderedEnumerable<Assistito> source2 = from scheda in (from scheda in this.elencoSchede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                        where scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out dateTime) && DateTime.Now.Subtract(dateTime).TotalDays > 360.0 && DateTime.Now.Subtract(dateTime).TotalDays <= 540.0 && scheda.Element("CodiceFiscale") != null
                                                                        where scheda.Element("CodiceFiscale").Value == this.CF
                                                                        select new Assistito(scheda))
                                                                        orderby scheda.DataVisita descending
                                                                        select scheda;
                // Unlike the 15-month method, this does not return on an empty window. When
                // source1 is empty, the boxes in this block keep their prior text, and the foot
                // and neuropathy boxes are still filled from source2.
                if (Enumerable.Count(source1) > 0)
                {
                    // Same smoking rule as the 15-month box: the newest record whose Fumo isn't
                    // "false" sets the text with "true" shown as "Sì", otherwise the box reads
                    // "No".
                    this.textBoxFumo_18mesi.Text = (Enumerable.ToList(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.Fumo.ToString().ToLower() != "false"))).Count == 0 ? "No" : Enumerable.First(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.Fumo.ToString().ToLower() != "false"))).Fumo.ToString().ToLower().Replace("true", "Sì"));
                    // Each box takes its field from the newest record in source1 where it's
                    // non-empty, running the query once for the test and again for First.
                    this.textBoxBMI_18mesi.Text = (Enumerable.ToList(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.BMIString != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.BMIString != string.Empty))).BMIString);
                    this.textBoxCirconferenzaVita_18mesi.Text = (Enumerable.ToList(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.CirconferenzaAddomeString != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.CirconferenzaAddomeString != string.Empty))).CirconferenzaAddomeString);
                    this.textBoxHbA1c_18mesi.Text = (Enumerable.ToList(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.EmoglobinaGlicataString != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.EmoglobinaGlicataString != string.Empty))).EmoglobinaGlicataString);
                    this.textBoxPAS_18mesi.Text = (Enumerable.ToList(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.PASistolicaPrimaMisurazioneString != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.PASistolicaPrimaMisurazioneString != string.Empty))).PASistolicaPrimaMisurazioneString);
                    this.textBoxPAD_18mesi.Text = (Enumerable.ToList(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.PADiastolicaPrimaMisurazioneString != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.PADiastolicaPrimaMisurazioneString != string.Empty))).PADiastolicaPrimaMisurazioneString);
                    this.textBoxGlicemia_18mesi.Text = (Enumerable.ToList(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.GlicemiaFPGString != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.GlicemiaFPGString != string.Empty))).GlicemiaFPGString);
                    this.textBoxEsameUrine_18mesi.Text = (Enumerable.ToList(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.EsameUrine != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.EsameUrine != string.Empty))).EsameUrine);
                    this.textBoxAutocontrolloGlicemico_18mesi.Text = (Enumerable.ToList(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.PromozioneAutomonitoraggio != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.PromozioneAutomonitoraggio != string.Empty))).PromozioneAutomonitoraggio);
                    this.textBoxDisassuefazioneFumo_18mesi.Text = (Enumerable.ToList(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.DisassuefazioneFumo != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.DisassuefazioneFumo != string.Empty))).DisassuefazioneFumo);
                    this.textBoxPromozioneAttivitaFisica_18mesi.Text = (Enumerable.ToList(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.AttivitaFisica != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.AttivitaFisica != string.Empty))).AttivitaFisica);
                    this.textBoxCorrettaAssunzioneAlcool_18mesi.Text = (Enumerable.ToList(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.AssunzioneAlcool != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.AssunzioneAlcool != string.Empty))).AssunzioneAlcool);
                    this.textBoxConsigliAlimentari_18mesi.Text = (Enumerable.ToList(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.ConsigliAlimentari != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.ConsigliAlimentari != string.Empty))).ConsigliAlimentari);
                    // Last field fed by the 450–540 day window; the two below use the wider one.
                    this.textBoxComplianceTerapia_18mesi.Text = (Enumerable.ToList(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.ComplianceTerapia != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source1, (Func<Assistito, bool>)(scheda => scheda.ComplianceTerapia != string.Empty))).ComplianceTerapia);
                }
                // An empty wider window leaves the two boxes below unchanged. Since source2's
                // window contains source1's, this case arises when source1 was empty as well.
                if (Enumerable.Count(source2) <= 0)
                    return;
                // Shows the newest visit within 360–540 days that has PiedeDiabetico filled, or
                // clears the box if none has.
                this.textBoxPiedeDiabetico_18mesi.Text = (Enumerable.ToList(Enumerable.Where(source2, (Func<Assistito, bool>)(scheda => scheda.PiedeDiabetico != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source2, (Func<Assistito, bool>)(scheda => scheda.PiedeDiabetico != string.Empty))).PiedeDiabetico);
                // Same rule for Neuropatia, so it may come from a different visit than the foot
                // value above.
                this.textBoxNeuropatia_18mesi.Text = (Enumerable.ToList(Enumerable.Where(source2, (Func<Assistito, bool>)(scheda => scheda.Neuropatia != string.Empty))).Count == 0 ? string.Empty : Enumerable.First(Enumerable.Where(source2, (Func<Assistito, bool>)(scheda => scheda.Neuropatia != string.Empty))).Neuropatia);
            }
            catch (Exception)
            {
            }
        }
    }
}
