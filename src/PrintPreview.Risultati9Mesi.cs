/*
 * Fills the nine-month results column of the print preview for one patient. It keeps the diabetes
 * forms whose CodiceFiscale equals CF and whose visit lies 180 to 270 days back, wraps each in an
 * Assistito and sorts them newest first. Each text box then takes its value from the newest of
 * those forms that has that field filled, so boxes can come from different visits.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Xml.Linq;
using System.Security.Principal;
using System.Data.SQLite;
using System.Data;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per PrintPreview.xaml
    /// </summary>
   
    public partial class PrintPreview : Window
    {

               /// <summary>
               /// Reads the forms from the elencoSchede field and matches them against the CF
               /// field, so both must be set before the call.
               /// </summary>
               private void CalcolaRisultati9Mesi(XDocument elencoPazienti)
        {
            // Any exception, such as one raised while building an Assistito, is swallowed: boxes
            // assigned before it keep their new text and the rest keep what they held.
            try
            {
                // The query is deferred, so every Count, Where and First below runs the filter,
                // the Assistito construction and the sort again, reading DateTime.Now each time.
                IOrderedEnumerable<Assistito> elencoPazienti9mesi = elencoSchede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda =>
                {
                    DateTime visita;
                    // The window is open at 180 days and closed at 270, in fractional days: a
                    // visit 180.5 days ago matches, one exactly 180 days ago does not, one exactly
                    // 270 days ago does. Forms lacking DataVisita or CodiceFiscale, or with an
                    // unparseable date, drop out first.
                    return (((scheda.Element("DataVisita") != null) && (DateTime.TryParse(scheda.Element("DataVisita").Value, out visita))) && ((DateTime.Now.Subtract(visita).TotalDays > 180) && (DateTime.Now.Subtract(visita).TotalDays <= 270)) && (scheda.Element("CodiceFiscale") != null)) && scheda.Element("CodiceFiscale").Value == CF == true;
                }).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);

                // With no matching form no box is touched, so they keep their earlier text.
                if (elencoPazienti9mesi.Count() > 0)
                {
                    // Smoking takes the newest form whose lowercased Fumo text is not "false",
                    // with "true" replaced, so "True" shows "Sì"; if every form lowercases to
                    // "false", the box shows "No".
                    this.textBoxFumo_9mesi.Text = elencoPazienti9mesi.Where(scheda => scheda.Fumo.ToString().ToLower() != "false").ToList().Count == 0 ? "No" : elencoPazienti9mesi.Where(scheda => scheda.Fumo.ToString().ToLower() != "false").First().Fumo.ToString().ToLower().Replace("true", "Sì");
                    // The remaining boxes share one rule: the newest non-empty value wins, and the
                    // box is emptied when none exists. With forms 190 and 250 days old where only
                    // the older has a BMI, the box shows that older BMI.
                    this.textBoxBMI_9mesi.Text = elencoPazienti9mesi.Where(scheda => scheda.BMIString != string.Empty).ToList().Count == 0 ? string.Empty : elencoPazienti9mesi.Where(scheda => scheda.BMIString != string.Empty).First().BMIString;
                    this.textBoxCirconferenzaVita_9mesi.Text = elencoPazienti9mesi.Where(scheda => scheda.CirconferenzaAddomeString != string.Empty).ToList().Count == 0 ? string.Empty : elencoPazienti9mesi.Where(scheda => scheda.CirconferenzaAddomeString != string.Empty).First().CirconferenzaAddomeString;
                    this.textBoxHbA1c_9mesi.Text = elencoPazienti9mesi.Where(scheda => scheda.EmoglobinaGlicataString != string.Empty).ToList().Count == 0 ? string.Empty : elencoPazienti9mesi.Where(scheda => scheda.EmoglobinaGlicataString != string.Empty).First().EmoglobinaGlicataString;
                    this.textBoxPAS_9mesi.Text = elencoPazienti9mesi.Where(scheda => scheda.PASistolicaPrimaMisurazioneString != string.Empty).ToList().Count == 0 ? string.Empty : elencoPazienti9mesi.Where(scheda => scheda.PASistolicaPrimaMisurazioneString != string.Empty).First().PASistolicaPrimaMisurazioneString;
                    this.textBoxPAD_9mesi.Text = elencoPazienti9mesi.Where(scheda => scheda.PADiastolicaPrimaMisurazioneString != string.Empty).ToList().Count == 0 ? string.Empty : elencoPazienti9mesi.Where(scheda => scheda.PADiastolicaPrimaMisurazioneString != string.Empty).First().PADiastolicaPrimaMisurazioneString;
                    this.textBoxGlicemia_9mesi.Text = elencoPazienti9mesi.Where(scheda => scheda.GlicemiaFPGString != string.Empty).ToList().Count == 0 ? string.Empty : elencoPazienti9mesi.Where(scheda => scheda.GlicemiaFPGString != string.Empty).First().GlicemiaFPGString;
                    this.textBoxEsameUrine_9mesi.Text = elencoPazienti9mesi.Where(scheda => scheda.EsameUrine != string.Empty).ToList().Count == 0 ? string.Empty : elencoPazienti9mesi.Where(scheda => scheda.EsameUrine != string.Empty).First().EsameUrine;
                    this.textBoxAutocontrolloGlicemico_9mesi.Text = elencoPazienti9mesi.Where(scheda => scheda.PromozioneAutomonitoraggio != string.Empty).ToList().Count == 0 ? string.Empty : elencoPazienti9mesi.Where(scheda => scheda.PromozioneAutomonitoraggio != string.Empty).First().PromozioneAutomonitoraggio;
                    this.textBoxDisassuefazioneFumo_9mesi.Text = elencoPazienti9mesi.Where(scheda => scheda.DisassuefazioneFumo != string.Empty).ToList().Count == 0 ? string.Empty : elencoPazienti9mesi.Where(scheda => scheda.DisassuefazioneFumo != string.Empty).First().DisassuefazioneFumo;
                    this.textBoxPromozioneAttivitaFisica_9mesi.Text = elencoPazienti9mesi.Where(scheda => scheda.AttivitaFisica != string.Empty).ToList().Count == 0 ? string.Empty : elencoPazienti9mesi.Where(scheda => scheda.AttivitaFisica != string.Empty).First().AttivitaFisica;
                    this.textBoxCorrettaAssunzioneAlcool_9mesi.Text = elencoPazienti9mesi.Where(scheda => scheda.AssunzioneAlcool != string.Empty).ToList().Count == 0 ? string.Empty : elencoPazienti9mesi.Where(scheda => scheda.AssunzioneAlcool != string.Empty).First().AssunzioneAlcool;
                    this.textBoxConsigliAlimentari_9mesi.Text = elencoPazienti9mesi.Where(scheda => scheda.ConsigliAlimentari != string.Empty).ToList().Count == 0 ? string.Empty : elencoPazienti9mesi.Where(scheda => scheda.ConsigliAlimentari != string.Empty).First().ConsigliAlimentari;
                    this.textBoxComplianceTerapia_9mesi.Text = elencoPazienti9mesi.Where(scheda => scheda.ComplianceTerapia != string.Empty).ToList().Count == 0 ? string.Empty : elencoPazienti9mesi.Where(scheda => scheda.ComplianceTerapia != string.Empty).First().ComplianceTerapia;
                }
            }
            catch (Exception) { }
        }
    }
}
