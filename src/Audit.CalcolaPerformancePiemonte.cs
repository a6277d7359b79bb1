/*
 * Computes a Piemonte performance score from the diabetes records held in elencoPazientiMedico and
 * writes every indicator, its points and the totals to labels of the Audit window. Two totals
 * typed into text boxes act as inputs: their ratio gives a prevalence, and the diabetic total is
 * the denominator of every other percentage. For each indicator a deferred LINQ query selects
 * matching SchedaDiabete elements, wraps them as Assistito objects, sorts them newest first and
 * reduces them with AssistitiComparer. Each count is shown as a percentage, compared with a fixed
 * threshold and, when reached, adds a fixed weight to a total of at most 1000. When either input
 * fails to parse, the else branch resets every label to zero.
 */
using System;
using System.Linq;
using System.Windows;
using System.Net.Mail;
using System.Data;
using System.Windows.Markup;
using System.Collections.Generic;
using System.Printing;
using CarlosAg.ExcelXmlWriter;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Data.SQLite;


namespace Quick_Diabete_2
{
    public partial class Audit : Window
    {
        /// <summary>
        /// Reads text boxes and writes label Content and Tag directly, so it must run on the WPF UI
        /// thread; it returns nothing and its only results are those labels.
        /// </summary>
        void CalcolaPerformancePiemonte()
        {
            // Running sum of awarded points: 150 for prevalence plus ten indicators worth 50 or
            // 100 each, so it ends between 0 and 1000.
            double punteggioTotale = 0;
            // Only a sink for TryParse output; the predicates below capture it and overwrite it
            // every time they are evaluated, and its value is never read.
            double resultTryDouble;
            // Captured by every where clause. Each predicate writes it through DateTime.TryParse
            // and reads it right after for the age test; this works only because && runs left to
            // right and stops when the parse fails.
            DateTime resultTryDateTime = DateTime.MinValue;

            // Both totals must parse, using the current culture, before anything is computed; if
            // either fails, the else branch below zeroes every label.
            if (double.TryParse(textBoxTotaleAssistitiPiemonte.Text, out resultTryDouble) && double.TryParse(textBoxTotalePazientiDiabetePiemonte.Text, out resultTryDouble))
            {

                // Both totals must be positive, so every division below has a non-zero
                // denominator; when either is zero or negative, neither branch runs and the labels
                // keep their previous content.
                if (Convert.ToDouble(textBoxTotaleAssistitiPiemonte.Text) > 0 && Convert.ToDouble(textBoxTotalePazientiDiabetePiemonte.Text) > 0)
                {
                    // Prevalence is diabetics over all assisted patients. With 45 diabetics and
                    // 1500 assisted the ratio is 0.03, which "P2" multiplies by 100 and shows as
                    // 3.00 with the culture's percent sign.
                    labelPrevalenzaDiabeticiPerformancePiemonte.Content = (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text) / double.Parse(textBoxTotaleAssistitiPiemonte.Text)).ToString("P2");

                    // A prevalence of at least 3% earns 150 points, the largest single weight; 44
                    // out of 1500 (about 2.93%) earns nothing.
                    if (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text) / double.Parse(textBoxTotaleAssistitiPiemonte.Text) >= 0.030)
                    {
                        labelPrevalenzaDiabeticiPerformancePiemontePunteggio.Content = 150.ToString();
                        punteggioTotale = punteggioTotale + 150;
                    }
                    else
                    {
                        labelPrevalenzaDiabeticiPerformancePiemontePunteggio.Content = 0.ToString();
                    }

                    // A record counts for BMI registration when BMI parses as a number and
                    // DataVisita parses as a date less than 365 days before now, measured down to
                    // the time of day. The query is deferred, so each Count() below runs it again
                    // with a new DateTime.Now.
                    IEnumerable<Assistito> listAssistitiRegistrazioneBMIPiemonte = from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                           where (scheda.Element("BMI") != null && double.TryParse(scheda.Element("BMI").Value, out resultTryDouble))
                                                                           && ((scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime)) && DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365)
                                                                           select new Assistito
                                                                           (
                                                                               scheda
                                                                           );
                    // The sort must come before Distinct. Distinct yields the first element of
                    // each group that AssistitiComparer treats as equal, so ordering newest first
                    // makes that element the most recent visit; otherwise document order would
                    // decide.
                    listAssistitiRegistrazioneBMIPiemonte = listAssistitiRegistrazioneBMIPiemonte.OrderByDescending(scheda => scheda.DataVisita).Distinct(new AssistitiComparer());

                    // Same shape as the BMI query, but it requires a parsable CirconferenzaAddome;
                    // the other registration queries below differ only in the element they test.
                    IEnumerable<Assistito> listAssistitiRegistrazioneCirconferenzaAddome = from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                                           where (scheda.Element("CirconferenzaAddome") != null && double.TryParse(scheda.Element("CirconferenzaAddome").Value, out resultTryDouble))
                                                                                           && ((scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime)) && DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365)
                                                                                           select new Assistito
                                                                                           (
                                                                                               scheda
                                                                                           );
                    listAssistitiRegistrazioneCirconferenzaAddome = listAssistitiRegistrazioneCirconferenzaAddome.OrderByDescending(scheda => scheda.DataVisita).Distinct(new AssistitiComparer());

                    // Registration query for EmoglobinaGlicataHbA1c, limited to the last 365 days;
                    // listaAssistitiEmoglobinaGlicata further down reads the same element with no
                    // date limit, for a different indicator.
                    IEnumerable<Assistito> listAssistitiRegistrazioneEmoglobinaGlicata = from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                                         where (scheda.Element("EmoglobinaGlicataHbA1c") != null && double.TryParse(scheda.Element("EmoglobinaGlicataHbA1c").Value, out resultTryDouble))
                                                                                         && ((scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime)) && DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365)
                                                                                         select new Assistito
                                                                                         (
                                                                                             scheda
                                                                                         );
                    listAssistitiRegistrazioneEmoglobinaGlicata = listAssistitiRegistrazioneEmoglobinaGlicata.OrderByDescending(scheda => scheda.DataVisita).Distinct(new AssistitiComparer());

                    // Requires a parsable Creatininemia and a DataVisita within the last 365 days.
                    IEnumerable<Assistito> listAssistitiRegistrazioneCreatininemia = from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                                    where (scheda.Element("Creatininemia") != null && double.TryParse(scheda.Element("Creatininemia").Value, out resultTryDouble))
                                                                                    && ((scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime)) && DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365)
                                                                                    select new Assistito
                                                                                    (
                                                                                        scheda
                                                                                    );
                    listAssistitiRegistrazioneCreatininemia = listAssistitiRegistrazioneCreatininemia.OrderByDescending(scheda => scheda.DataVisita).Distinct(new AssistitiComparer());

                    // Requires a parsable Microalbuminuria and a DataVisita within the last 365
                    // days.
                    IEnumerable<Assistito> listAssistitiRegistrazioneMicroalbuminuria = from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                                        where (scheda.Element("Microalbuminuria") != null && double.TryParse(scheda.Element("Microalbuminuria").Value, out resultTryDouble))
                                                                                        && ((scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime)) && DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365)
                                                                                        select new Assistito
                                                                                        (
                                                                                            scheda
                                                                                        );
                    listAssistitiRegistrazioneMicroalbuminuria = listAssistitiRegistrazioneMicroalbuminuria.OrderByDescending(scheda => scheda.DataVisita).Distinct(new AssistitiComparer());

                    // A blood pressure record counts only when both PAS and PAD parse and
                    // DataVisita falls within the last 365 days; a record holding only one of the
                    // two pressures is excluded.
                    IEnumerable<Assistito> listaAssistitiMisurazionePressione = from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                                where (scheda.Element("PAS") != null && double.TryParse(scheda.Element("PAS").Value, out resultTryDouble) && scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime))
                                                                                && (DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                                                && (scheda.Element("PAD") != null && double.TryParse(scheda.Element("PAD").Value, out resultTryDouble))
                                                                                && (scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime)) && DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365)
                                                                                select new Assistito
                                                                                (
                                                                                    scheda
                                                                                );
                    // Keeps one record for each group that AssistitiComparer treats as equal, the
                    // one with the newest DataVisita, as with the BMI list.
                    listaAssistitiMisurazionePressione = listaAssistitiMisurazionePressione.OrderByDescending(scheda => scheda.DataVisita).Distinct(new AssistitiComparer());

                    // Requires a parsable ColesteroloLDL and a DataVisita within the last 365
                    // days.
                    IEnumerable<Assistito> listAssistitiRegistrazioneColesterolo = from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                                   where (scheda.Element("ColesteroloLDL") != null && double.TryParse(scheda.Element("ColesteroloLDL").Value, out resultTryDouble))
                                                                                   && ((scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime)) && DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365)
                                                                                   select new Assistito
                                                                                   (
                                                                                       scheda
                                                                                   );
                    listAssistitiRegistrazioneColesterolo = listAssistitiRegistrazioneColesterolo.OrderByDescending(scheda => scheda.DataVisita).Distinct(new AssistitiComparer());

                    // The outcome sequences have no date filter: every record with a parsable
                    // HbA1c qualifies, and after the dedup below each kept record is later tested
                    // against the 7.5 limit.
                    IEnumerable<Assistito> listaAssistitiEmoglobinaGlicata = from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                             where (scheda.Element("EmoglobinaGlicataHbA1c") != null && double.TryParse(scheda.Element("EmoglobinaGlicataHbA1c").Value, out resultTryDouble))
                                                                             select new Assistito
                                                                             (
                                                                                   scheda
                                                                             );
                    // Ordering by the Assistito's DataVisita before Distinct keeps the newest
                    // record of each group, so an older in-range value is not counted when a newer
                    // one is out of range.
                    listaAssistitiEmoglobinaGlicata = listaAssistitiEmoglobinaGlicata.OrderByDescending(scheda => scheda.DataVisita).Distinct(new AssistitiComparer());

                    // Needs both PAS and PAD to parse, at any date; the values are tested against
                    // 130/80 only when counted below.
                    IEnumerable<Assistito> listaAssistitiPressione = from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                     where (scheda.Element("PAS") != null && double.TryParse(scheda.Element("PAS").Value, out resultTryDouble)
                                                                     && (scheda.Element("PAD") != null && double.TryParse(scheda.Element("PAD").Value, out resultTryDouble)))
                                                                     select new Assistito
                                                                    (
                                                                         scheda
                                                                    );
                    listaAssistitiPressione = listaAssistitiPressione.OrderByDescending(scheda => scheda.DataVisita).Distinct(new AssistitiComparer());

                    // Any record with a parsable ColesteroloLDL, at any date, reduced below to the
                    // newest per group.
                    IEnumerable<Assistito> listaAssistitiColesterolo = from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                       where (scheda.Element("ColesteroloLDL") != null && double.TryParse(scheda.Element("ColesteroloLDL").Value, out resultTryDouble))
                                                                       select new Assistito
                                                                (
                                                                    scheda
                                                                );
                    listaAssistitiColesterolo = listaAssistitiColesterolo.OrderByDescending(scheda => scheda.DataVisita).Distinct(new AssistitiComparer());


                    // Every percentage divides by the typed diabetic total, not by the number of
                    // records found, so the ratio can exceed 100% if more records qualify than the
                    // typed total; 80 qualifying records out of 100 show as 80.00%.
                    labelPercentualePazientiUnaRegistrazioneBMIPerformancePiemonte.Content = (Convert.ToDouble(listAssistitiRegistrazioneBMIPiemonte.Count()) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text))).ToString("P2");
                    labelPercentualePazientiUnaRegistrazioneBMIPerformancePiemonte.Tag = listAssistitiRegistrazioneBMI.Count().ToString();
                    // Each count is recomputed by re-running the deferred query. At least 70%
                    // earns 50 points: 70 of 100 gives 0.7, equal to the literal, and scores; 69
                    // does not.
                    if (Convert.ToDouble(listAssistitiRegistrazioneBMIPiemonte.Count()) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text)) >= 0.7)
                    {
                        labelPercentualePazientiUnaRegistrazioneBMIPerformancePiemontePunteggio.Content = 50.ToString();
                        punteggioTotale = punteggioTotale + 50;
                    }
                    else
                    {
                        labelPercentualePazientiUnaRegistrazioneBMIPerformancePiemontePunteggio.Content = 0.ToString();
                    }

                    // Tag holds the raw qualifying count as text while Content holds the formatted
                    // percentage. At least 70% earns 50 points.
                    labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformancePiemonte.Content = (Convert.ToDouble(listAssistitiRegistrazioneCirconferenzaAddome.Count()) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text))).ToString("P2");
                    labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformancePiemonte.Tag = (listAssistitiRegistrazioneCirconferenzaAddome.Count()).ToString();
                    if (Convert.ToDouble(listAssistitiRegistrazioneCirconferenzaAddome.Count()) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text)) >= 0.7)
                    {
                        labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformancePiemontePunteggio.Content = 50.ToString();
                        punteggioTotale = punteggioTotale + 50;
                    }
                    else
                    {
                        labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformancePiemontePunteggio.Content = 0.ToString();
                    }

                    // HbA1c registration uses the same 0.7 threshold as BMI but is worth 100
                    // points.
                    labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformancePiemonte.Content = (Convert.ToDouble(listAssistitiRegistrazioneEmoglobinaGlicata.Count()) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text))).ToString("P2");
                    labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformancePiemonte.Tag = (listAssistitiRegistrazioneEmoglobinaGlicata.Count()).ToString();
                    if (Convert.ToDouble(listAssistitiRegistrazioneEmoglobinaGlicata.Count()) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text)) >= 0.7)
                    {
                        labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformancePiemontePunteggio.Content = 100.ToString();
                        punteggioTotale = punteggioTotale + 100;
                    }
                    else
                    {
                        labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformancePiemontePunteggio.Content = 0.ToString();
                    }

                    labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformancePiemonte.Content = (Convert.ToDouble(listAssistitiRegistrazioneCreatininemia.Count()) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text))).ToString("P2");
                    labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformancePiemonte.Tag = (listAssistitiRegistrazioneCreatininemia.Count()).ToString();
                    // The creatininemia threshold is 60% and the weight 50; 60 of 100 reaches it
                    // exactly.
                    if (Convert.ToDouble(listAssistitiRegistrazioneCreatininemia.Count()) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text)) >= 0.6)
                    {
                        labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformancePiemontePunteggio.Content = 50.ToString();
                        punteggioTotale = punteggioTotale + 50;
                    }
                    else
                    {
                        labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformancePiemontePunteggio.Content = 0.ToString();
                    }

                    labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformancePiemonte.Content = (Convert.ToDouble(listAssistitiRegistrazioneMicroalbuminuria.Count()) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text))).ToString("P2");
                    labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformancePiemonte.Tag = listAssistitiRegistrazioneMicroalbuminuria.Count().ToString();
                    // Microalbuminuria needs only 50% for 100 points; 50 registrations out of 100
                    // diabetics scores.
                    if (Convert.ToDouble(listAssistitiRegistrazioneMicroalbuminuria.Count()) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text)) >= 0.5)
                    {
                        labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformancePiemontePunteggio.Content = 100.ToString();
                        punteggioTotale = punteggioTotale + 100;
                    }
                    else
                    {
                        labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformancePiemontePunteggio.Content = 0.ToString();
                    }

                    // Uses the query that requires both PAS and PAD, so a record with only one of
                    // them does not count here.
                    labelPercentualePazientiPASPADPiemonte.Content = (Convert.ToDouble(listaAssistitiMisurazionePressione.Count()) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text))).ToString("P2");
                    labelPercentualePazientiPASPADPiemonte.Tag = listaAssistitiMisurazionePressione.Count().ToString();
                    // Blood pressure registration has the highest threshold, 90%, for 100 points;
                    // 89 out of 100 scores nothing.
                    if (Convert.ToDouble(listaAssistitiMisurazionePressione.Count()) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text)) >= 0.9)
                    {
                        labelPercentualePazientiPASPADPiemontePunteggio.Content = 100.ToString();
                        punteggioTotale = punteggioTotale + 100;
                    }
                    else
                    {
                        labelPercentualePazientiPASPADPiemontePunteggio.Content = 0.ToString();
                    }

                    // LDL registration within the last year; reaching 60% earns 100 points.
                    labelPercentualePazientiColesteroloLDLPerformancePiemonte.Content = (Convert.ToDouble(listAssistitiRegistrazioneColesterolo.Count()) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text))).ToString("P2");
                    labelPercentualePazientiColesteroloLDLPerformancePiemonte.Tag = listAssistitiRegistrazioneColesterolo.Count().ToString();
                    if (Convert.ToDouble(listAssistitiRegistrazioneColesterolo.Count()) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text)) >= 0.6)
                    {
                        labelPercentualePazientiColesteroloLDLPerformancePiemontePunteggio.Content = 100.ToString();
                        punteggioTotale = punteggioTotale + 100;
                    }
                    else
                    {
                        labelPercentualePazientiColesteroloLDLPerformancePiemontePunteggio.Content = 0.ToString();
                    }

                    // Counts kept records whose HbA1c value is at most 7.5, inclusive, so exactly
                    // 7.5 counts. The Count predicate and the whole query run again on each of the
                    // three uses.
                    labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7_5Piemonte.Content = (Convert.ToDouble(listaAssistitiEmoglobinaGlicata.Count(scheda => scheda.HbA1c <= 7.5)) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text))).ToString("P2");
                    labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7_5Piemonte.Tag = listaAssistitiEmoglobinaGlicata.Count(scheda => scheda.HbA1c <= 7.5).ToString();
                    // At least 25% of the typed diabetic total earns 100 points; 25 of 100 scores.
                    if (Convert.ToDouble(listaAssistitiEmoglobinaGlicata.Count(scheda => scheda.HbA1c <= 7.5)) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text)) >= 0.25)
                    {
                        labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7_5PiemontePunteggio.Content = 100.ToString();
                        punteggioTotale = punteggioTotale + 100;
                    }
                    else
                    {
                        labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7_5PiemontePunteggio.Content = 0.ToString();
                    }

                    // Both limits are inclusive and both must hold: 130/80 counts, while 131/80 or
                    // 130/81 does not. The diastolic value is read from the Assistito's
                    // PADiastolicaPrimaMisurazione property.
                    labelPercentualePazientiPAS130PAD80PerformancePiemonte.Content = (Convert.ToDouble(listaAssistitiPressione.Count(scheda => scheda.PAS <= 130 && scheda.PADiastolicaPrimaMisurazione <= 80)) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text))).ToString("P2");
                    labelPercentualePazientiPAS130PAD80PerformancePiemonte.Tag = listaAssistitiPressione.Count(scheda => scheda.PAS <= 130 && scheda.PADiastolicaPrimaMisurazione <= 80).ToString();
                    // At least 20% earns 100 points; with 100 diabetics, 20 patients at or under
                    // 130/80 are enough.
                    if (Convert.ToDouble(listaAssistitiPressione.Count(scheda => scheda.PAS <= 130 && scheda.PADiastolicaPrimaMisurazione <= 80)) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text)) >= 0.2)
                    {
                        labelPercentualePazientiPAS130PAD80PerformancePiemontePunteggio.Content = 100.ToString();
                        punteggioTotale = punteggioTotale + 100;
                    }
                    else
                    {
                        labelPercentualePazientiPAS130PAD80PerformancePiemontePunteggio.Content = 0.ToString();
                    }

                    // Unlike the limits above, this one is strict: an LDL of exactly 130 is not
                    // counted.
                    labelPercentualePazientiConCLDL130Piemonte.Content = (Convert.ToDouble(listaAssistitiColesterolo.Count(scheda => scheda.ColesteroloLDL < 130)) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text))).ToString("P2");
                    labelPercentualePazientiConCLDL130Piemonte.Tag = listaAssistitiColesterolo.Count(scheda => scheda.ColesteroloLDL < 130).ToString();
                    // At least 20% earns 100 points, the last weight added to punteggioTotale.
                    if (Convert.ToDouble(listaAssistitiColesterolo.Count(scheda => scheda.ColesteroloLDL < 130)) / (double.Parse(textBoxTotalePazientiDiabetePiemonte.Text)) >= 0.2)
                    {
                        labelPercentualePazientiConCLDL130PiemontePunteggio.Content = 100.ToString();
                        punteggioTotale = punteggioTotale + 100;
                    }
                    else
                    {
                        labelPercentualePazientiConCLDL130PiemontePunteggio.Content = 0.ToString();
                    }

                    // Shows the plain sum; with every indicator passed it reads 1000, with none it
                    // reads 0.
                    labelPerformancePiemontePunteggioTotale.Content = punteggioTotale.ToString();


                    // The three managed-patient labels copy labelRisultatoTotalePazienti.Content
                    // as is; this method never sets that label.
                    labelPerformancePiemontePunteggioPazientiGestiti1.Content = labelRisultatoTotalePazienti.Content;
                    labelPerformancePiemontePunteggioPazientiGestiti2.Content = labelRisultatoTotalePazienti.Content;
                    labelPerformancePiemontePunteggioPazientiGestiti3.Content = labelRisultatoTotalePazienti.Content;
                    labePerformancePiemontePunteggioIncentivo1.Content = (Convert.ToDouble(labelRisultatoTotalePazienti.Content) * 13.55).ToString();
                    // The second rate is 10 higher than the first, so for 40 patients the
                    // incentive rises by 400.
                    labePerformancePiemontePunteggioIncentivo2.Content = (Convert.ToDouble(labelRisultatoTotalePazienti.Content) * 23.55).ToString();
                    // The third rate is 20 higher than the first.
                    labePerformancePiemontePunteggioIncentivo3.Content = (Convert.ToDouble(labelRisultatoTotalePazienti.Content) * 33.55).ToString();
                }
            }
            else
            {
                // Reached only when a total fails to parse: each indicator is reset to 0 percent
                // and 0 points, so results from an earlier run don't linger.
                labelPrevalenzaDiabeticiPerformancePiemonte.Content = 0.ToString("P2");
                labelPrevalenzaDiabeticiPerformancePiemontePunteggio.Content = 0.ToString();

                labelPercentualePazientiUnaRegistrazioneBMIPerformancePiemonte.Content = 0.ToString("P2");
                // In this branch Tag receives a formatted zero percentage, while the branch above
                // stores the raw count in most of these Tags, so code reading Tag can get either
                // form.
                labelPercentualePazientiUnaRegistrazioneBMIPerformancePiemonte.Tag = 0.ToString("P2"); ;
                labelPercentualePazientiUnaRegistrazioneBMIPerformancePiemontePunteggio.Content = 0.ToString();

                labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformancePiemonte.Content = 0.ToString("P2");
                labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformancePiemonte.Tag = 0.ToString("P2");
                labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformancePiemontePunteggio.Content = 0.ToString();

                labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformancePiemonte.Content = 0.ToString("P2");
                labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformancePiemonte.Tag = 0.ToString("P2");
                labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformancePiemontePunteggio.Content = 0.ToString();

                labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformancePiemonte.Content = 0.ToString("P2");
                labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformancePiemonte.Tag = 0.ToString("P2");
                labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformancePiemontePunteggio.Content = 0.ToString();

                labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformancePiemonte.Content = 0.ToString("P2");
                labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformancePiemonte.Tag = 0.ToString("P2");
                labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformancePiemontePunteggio.Content = 0.ToString();

                labelPercentualePazientiPASPADPiemonte.Content = 0.ToString("P2");
                labelPercentualePazientiPASPADPiemonte.Tag = 0.ToString("P2");
                labelPercentualePazientiPASPADPiemontePunteggio.Content = 0.ToString();

                labelPercentualePazientiColesteroloLDLPerformancePiemonte.Content = 0.ToString("P2");
                labelPercentualePazientiColesteroloLDLPerformancePiemonte.Tag = 0.ToString("P2");
                labelPercentualePazientiColesteroloLDLPerformancePiemontePunteggio.Content = 0.ToString();

                labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7_5Piemonte.Content = 0.ToString("P2");
                labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7_5Piemonte.Tag = 0.ToString("P2");
                labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7_5PiemontePunteggio.Content = 0.ToString();

                labelPercentualePazientiPAS130PAD80PerformancePiemonte.Content = 0.ToString("P2");
                labelPercentualePazientiPAS130PAD80PerformancePiemonte.Tag = 0.ToString("P2");
                labelPercentualePazientiPAS130PAD80PerformancePiemontePunteggio.Content = 0.ToString();

                labelPercentualePazientiConCLDL130Piemonte.Content = 0.ToString("P2");
                labelPercentualePazientiConCLDL130Piemonte.Tag = 0.ToString("P2");
                labelPercentualePazientiConCLDL130PiemontePunteggio.Content = 0.ToString();

                // The total is reset to 0, matching the eleven zeroed indicators above.
                labelPerformancePiemontePunteggioTotale.Content = 0.ToString();


                // The managed-patient labels are still copied here, so they stay current even when
                // the score can't be computed.
                labelPerformancePiemontePunteggioPazientiGestiti1.Content = labelRisultatoTotalePazienti.Content;
                labelPerformancePiemontePunteggioPazientiGestiti2.Content = labelRisultatoTotalePazienti.Content;
                labelPerformancePiemontePunteggioPazientiGestiti3.Content = labelRisultatoTotalePazienti.Content;
                labePerformancePiemontePunteggioIncentivo1.Content = 0.ToString();
                labePerformancePiemontePunteggioIncentivo2.Content = 0.ToString();
                labePerformancePiemontePunteggioIncentivo3.Content = 0.ToString();
            }
        }
    }
}
