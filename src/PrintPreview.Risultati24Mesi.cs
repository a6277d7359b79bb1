/*
 * Fills the print preview's "_24mesi" text boxes from the SchedaDiabete cards in elencoSchede that
 * belong to the patient whose CodiceFiscale equals CF. Two deferred queries select that patient's
 * cards by the age of the visit. One takes cards more than 540 and up to 720 days old; the other,
 * which feeds the lab and instrumental boxes, takes cards more than 360 and up to 720 days old.
 * Both wrap each card in an Assistito and sort newest first. Each box then gets its value from the
 * newest card in its window where that value is not empty. Both elencoSchede and CF are read from
 * the instance rather than passed in.
 */
using System;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per PrintPreview.xaml
    /// </summary>
    public partial class PrintPreview : Window
    {

        private void CalcolaRisultati24Mesi(XDocument elencoPazienti)
        {

            // Out variable shared by both where clauses; each TryParse overwrites it just before
            // the two Subtract calls read it, so the comparisons always use the date of the card
            // under test.
            DateTime dateScheda;
            // An exception anywhere ends the filling at that box. Boxes already written keep their
            // new text, the rest keep their old text, and the empty catch reports nothing.
            try
            {
                // A card 600 days old passes (600 > 540 and 600 <= 720); one exactly 540 or 721
                // days old does not. TotalDays keeps the fraction of a day, so 540 days plus a few
                // hours passes. Cards without DataVisita or CodiceFiscale, or with a date TryParse
                // cannot read in the current culture, are skipped instead of throwing. The query
                // is deferred, so every Count, Where and First below runs it again and reads
                // DateTime.Now anew.
                IOrderedEnumerable<Assistito> elencoPazientiVisitati2anni = (from scheda in elencoSchede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                             where
                                                                             (scheda.Element("DataVisita") != null &&
                                                                             DateTime.TryParse(scheda.Element("DataVisita").Value, out dateScheda) &&
                                                                             DateTime.Now.Subtract(dateScheda).TotalDays > 540 &&
                                                                             DateTime.Now.Subtract(dateScheda).TotalDays <= 720 &&
                                                                             scheda.Element("CodiceFiscale") != null &&
                                                                             scheda.Element("CodiceFiscale").Value == CF)
                                                                             select new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);


                // Same filter with a lower bound of 360 days, so a card 400 days old appears only
                // in this list while one 600 days old appears in both.
                IOrderedEnumerable<Assistito> elencoPazientiESAMIVisitati2anni = (from scheda in elencoSchede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                                  where
                                                                                  (scheda.Element("DataVisita") != null &&
                                                                                  DateTime.TryParse(scheda.Element("DataVisita").Value, out dateScheda) &&
                                                                                  DateTime.Now.Subtract(dateScheda).TotalDays > 360 &&
                                                                                  DateTime.Now.Subtract(dateScheda).TotalDays <= 720 &&
                                                                                  scheda.Element("CodiceFiscale") != null &&
                                                                                  scheda.Element("CodiceFiscale").Value == CF)
                                                                                  select new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);

                // With no card in the window, none of these boxes is written, so they keep
                // whatever text they already had.
                if (elencoPazientiVisitati2anni.Count() > 0)
                {
                    // Takes the newest card whose Fumo, as lowercase text, is not "false",
                    // lowercases that value and replaces "true" with "Sì". So True shows "Sì", and
                    // any other non-false text is shown lowercased as it is. When every card's
                    // Fumo reads false, the box shows "No".
                    textBoxFumo_24mesi.Text = elencoPazientiVisitati2anni.Where(scheda => scheda.Fumo.ToString().ToLower() != "false").ToList().Count != 0 ? (Convert.ToString(elencoPazientiVisitati2anni.Where(scheda => scheda.Fumo.ToString().ToLower() != "false").First().Fumo)).ToLower().Replace("true", "Sì") : "No";

                    // Every following line uses the same rule. The newest card in the window whose
                    // field is not empty supplies the value, so a field left blank at the latest
                    // visit falls back to an older visit in the same window. If all are empty, the
                    // box is cleared. Example: BMI blank at 560 days and "27" at 700 days shows
                    // "27". A null field is not equal to string.Empty, so it counts as present.
                    textBoxBMI_24mesi.Text = elencoPazientiVisitati2anni.Where(scheda => scheda.BMIString != string.Empty).ToList().Count != 0 ? elencoPazientiVisitati2anni.Where(scheda => scheda.BMIString != string.Empty).First().BMIString : string.Empty;
                    textBoxCirconferenzaVita_24mesi.Text = elencoPazientiVisitati2anni.Where(scheda => scheda.CirconferenzaAddomeString != string.Empty).ToList().Count != 0 ? elencoPazientiVisitati2anni.Where(scheda => scheda.CirconferenzaAddomeString != string.Empty).First().CirconferenzaAddomeString : string.Empty;
                    textBoxHbA1c_24mesi.Text = elencoPazientiVisitati2anni.Where(scheda => scheda.EmoglobinaGlicataString != string.Empty).ToList().Count != 0 ? elencoPazientiVisitati2anni.Where(scheda => scheda.EmoglobinaGlicataString != string.Empty).First().EmoglobinaGlicataString : string.Empty;
                    // Systolic and diastolic are chosen independently, so the two boxes can come
                    // from different visits if one value was left blank.
                    textBoxPAS_24mesi.Text = elencoPazientiVisitati2anni.Where(scheda => scheda.PASistolicaPrimaMisurazioneString != string.Empty).ToList().Count != 0 ? elencoPazientiVisitati2anni.Where(scheda => scheda.PASistolicaPrimaMisurazioneString != string.Empty).First().PASistolicaPrimaMisurazioneString : string.Empty;
                    textBoxPAD_24mesi.Text = elencoPazientiVisitati2anni.Where(scheda => scheda.PADiastolicaPrimaMisurazioneString != string.Empty).ToList().Count != 0 ? elencoPazientiVisitati2anni.Where(scheda => scheda.PADiastolicaPrimaMisurazioneString != string.Empty).First().PADiastolicaPrimaMisurazioneString : string.Empty;
                    textBoxGlicemia_24mesi.Text = elencoPazientiVisitati2anni.Where(scheda => scheda.GlicemiaFPGString != string.Empty).ToList().Count != 0 ? elencoPazientiVisitati2anni.Where(scheda => scheda.GlicemiaFPGString != string.Empty).First().GlicemiaFPGString : string.Empty;
                    // Text fields such as urine test and the counselling entries are compared
                    // against string.Empty only, so a value of spaces counts as filled in.
                    textBoxEsameUrine_24mesi.Text = elencoPazientiVisitati2anni.Where(scheda => scheda.EsameUrine != string.Empty).ToList().Count != 0 ? elencoPazientiVisitati2anni.Where(scheda => scheda.EsameUrine != string.Empty).First().EsameUrine : string.Empty;
                    textBoxAutocontrolloGlicemico_24mesi.Text = elencoPazientiVisitati2anni.Where(scheda => scheda.PromozioneAutomonitoraggio != string.Empty).ToList().Count != 0 ? elencoPazientiVisitati2anni.Where(scheda => scheda.PromozioneAutomonitoraggio != string.Empty).First().PromozioneAutomonitoraggio : string.Empty;
                    textBoxDisassuefazioneFumo_24mesi.Text = elencoPazientiVisitati2anni.Where(scheda => scheda.DisassuefazioneFumo != string.Empty).ToList().Count != 0 ? elencoPazientiVisitati2anni.Where(scheda => scheda.DisassuefazioneFumo != string.Empty).First().DisassuefazioneFumo : string.Empty;
                    textBoxPromozioneAttivitaFisica_24mesi.Text = elencoPazientiVisitati2anni.Where(scheda => scheda.AttivitaFisica != string.Empty).ToList().Count != 0 ? elencoPazientiVisitati2anni.Where(scheda => scheda.AttivitaFisica != string.Empty).First().AttivitaFisica : string.Empty;
                    textBoxCorrettaAssunzioneAlcool_24mesi.Text = elencoPazientiVisitati2anni.Where(scheda => scheda.AssunzioneAlcool != string.Empty).ToList().Count != 0 ? elencoPazientiVisitati2anni.Where(scheda => scheda.AssunzioneAlcool != string.Empty).First().AssunzioneAlcool : string.Empty;
                    textBoxConsigliAlimentari_24mesi.Text = elencoPazientiVisitati2anni.Where(scheda => scheda.ConsigliAlimentari != string.Empty).ToList().Count != 0 ? elencoPazientiVisitati2anni.Where(scheda => scheda.ConsigliAlimentari != string.Empty).First().ConsigliAlimentari : string.Empty;
                    textBoxComplianceTerapia_24mesi.Text = elencoPazientiVisitati2anni.Where(scheda => scheda.ComplianceTerapia != string.Empty).ToList().Count != 0 ? elencoPazientiVisitati2anni.Where(scheda => scheda.ComplianceTerapia != string.Empty).First().ComplianceTerapia : string.Empty;
                    textBoxPiedeDiabetico_24mesi.Text = elencoPazientiVisitati2anni.Where(scheda => scheda.PiedeDiabetico != string.Empty).ToList().Count != 0 ? elencoPazientiVisitati2anni.Where(scheda => scheda.PiedeDiabetico != string.Empty).First().PiedeDiabetico : string.Empty;
                    textBoxNeuropatia_24mesi.Text = elencoPazientiVisitati2anni.Where(scheda => scheda.Neuropatia != string.Empty).ToList().Count != 0 ? elencoPazientiVisitati2anni.Where(scheda => scheda.Neuropatia != string.Empty).First().Neuropatia : string.Empty;
                }

                // Exam results use the wider window, so a result from 361 to 720 days back
                // qualifies. As above, an empty window leaves these boxes untouched.
                if (elencoPazientiESAMIVisitati2anni.Count() > 0)
                {

                    // Each lipid box takes its own newest non-empty value, so total, HDL,
                    // triglycerides and LDL may come from different visits.
                    textBoxColesteroloTotale_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.ColesteroloTotaleString != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.ColesteroloTotaleString != string.Empty).First().ColesteroloTotaleString : string.Empty;
                    textBoxColesteroloHDL_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.ColesteroloHDLString != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.ColesteroloHDLString != string.Empty).First().ColesteroloHDLString : string.Empty;
                    textBoxTrigliceridi_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.TrigliceridemiaString != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.TrigliceridemiaString != string.Empty).First().TrigliceridemiaString : string.Empty;
                    textBoxColesteroloLDL_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.ColesteroloLDLString != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.ColesteroloLDLString != string.Empty).First().ColesteroloLDLString : string.Empty;
                    textBoxMicroalbuminuria_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.MicroalbuminuriaString != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.MicroalbuminuriaString != string.Empty).First().MicroalbuminuriaString : string.Empty;
                    // Creatinine and the Cockroft value are picked separately; the shown value
                    // need not come from the same card as the creatinine beside it.
                    textBoxCreatininemia_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.CreatininemiaString != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.CreatininemiaString != string.Empty).First().CreatininemiaString : string.Empty;
                    textBoxCockroft_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.CockroftString != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.CockroftString != string.Empty).First().CockroftString : string.Empty;
                    textBoxUricemia_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.UricemiaString != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.UricemiaString != string.Empty).First().UricemiaString : string.Empty;
                    textBoxECG_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.ECG != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.ECG != string.Empty).First().ECG : string.Empty;
                    textBoxWinsor_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.WinsorString != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.WinsorString != string.Empty).First().WinsorString : string.Empty;
                    textBoxAST_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.ASTString != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.ASTString != string.Empty).First().ASTString : string.Empty;
                    textBoxALT_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.ALTString != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.ALTString != string.Empty).First().ALTString : string.Empty;
                    textBoxGGT_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.GGTString != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.GGTString != string.Empty).First().GGTString : string.Empty;
                    textBoxEmocromo_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.Emocromo != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.Emocromo != string.Empty).First().Emocromo : string.Empty;

                    // The risk level and the LDL target are read as stored on the Assistito and
                    // are not recalculated in this method.
                    textBoxCalcoloRCV_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.LivelloRCV != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.LivelloRCV != string.Empty).First().LivelloRCV : string.Empty;
                    textBoxTargetCLDL_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.TargetCLDLString != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.TargetCLDLString != string.Empty).First().TargetCLDLString : string.Empty;
                    textBoxEcodopplerPlacche_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.Placche != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.Placche != string.Empty).First().Placche : string.Empty;
                    textBoxEcocardiografia_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.Ecocardiografia != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.Ecocardiografia != string.Empty).First().Ecocardiografia : string.Empty;
                    // The fundus box is filled from the Retinopatia field. This is the last box,
                    // so an exception raised by any earlier line leaves it with its previous text.
                    textBoxFondoOculare_24mesi.Text = elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.Retinopatia != string.Empty).ToList().Count != 0 ? elencoPazientiESAMIVisitati2anni.Where(scheda => scheda.Retinopatia != string.Empty).First().Retinopatia : string.Empty;
                }

            }
            catch (Exception) { }

        }
    }
}
