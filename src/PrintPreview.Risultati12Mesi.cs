/*
 * Fills the twelve-month result boxes of the print preview with the most recent value recorded for
 * each clinical measure of the patient whose CodiceFiscale matches CF. Records come from two
 * sources. SchedaDiabete elements under elencoSchede are filtered by visit age into two windows
 * and sorted newest first. SchedaDiabete elements of schedaDiabeteInput are taken in document
 * order. Each box receives the first non-empty value of its field from the matching sequence, or
 * an empty string. A sequence with no records leaves its boxes untouched.
 */
using System;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    public partial class PrintPreview : Window
    {
        /// <summary>
        /// Builds every query lazily, so each Count, Where and First below enumerates the XML
        /// again. Each enumeration re-parses the dates, re-reads DateTime.Now and constructs new
        /// Assistito objects.
        /// </summary>
        private void CalcolaRisultati12Mesi(XDocument elencoPazienti)
        {
            // Any exception ends the fill at that point. Boxes assigned before it keep their new
            // text, and later boxes keep whatever they held, because the catch discards the error.
            try
            {
                // Shared by both filter lambdas as the TryParse output. This works only because
                // each lambda writes it and then reads it within one evaluation.
                DateTime result;
                // Selects records whose visit is between 270 (exclusive) and 360 (inclusive) days
                // old and belongs to CF, newest DataVisita first. For example, a visit 300 days
                // ago qualifies, while one 200 or 365 days ago does not. TotalDays is fractional,
                // so exactly 270.0 days is excluded and 360.0 is included.
                var elencoAssistitiVisita = elencoSchede.Elements("SchedeDiabete")
                    .Elements("SchedaDiabete").Where((scheda =>
                    {
                        // Records with no DataVisita element, or a value DateTime.TryParse cannot
                        // read with the current culture, are dropped rather than raising an
                        // exception.
                        if (scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out result))
                        {
                            // A record that passes the date window but has no CodiceFiscale
                            // element falls through to the false below.
                            if (DateTime.Now.Subtract(result).TotalDays > 270 &&
                                DateTime.Now.Subtract(result).TotalDays <= 360 && scheda.Element("CodiceFiscale") != null)
                                return scheda.Element("CodiceFiscale").Value == CF;
                        }
                        return false;
                    })).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                // Same filter with a wider lower bound of 180 days. A visit 200 days ago lands
                // here but not in the list above, while a visit 300 days ago lands in both.
                var elencoAssistitiPA = elencoSchede.Elements("SchedeDiabete")
                    .Elements("SchedaDiabete").Where((scheda =>
                    {
                        // Without braces, the inner if binds to this if, so every failed check
                        // reaches the return false.
                        if (scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out result))
                            if (DateTime.Now.Subtract(result).TotalDays > 180 &&
                                DateTime.Now.Subtract(result).TotalDays <= 360 && scheda.Element("CodiceFiscale") != null)
                                return scheda.Element("CodiceFiscale").Value == CF;
                        return false;
                    })).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);

                // No date or CodiceFiscale filter and no sort here, so "first" below means first
                // in the input document's order.
                var elencoAssistitiExtra = schedaDiabeteInput.Elements("SchedaDiabete").Select(scheda => new Assistito(scheda));
                // Count walks the whole filtered sequence once just to decide whether any field
                // box is touched.
                if (elencoAssistitiVisita.Count() > 0)
                {
                    // Shows the first record whose Fumo text is not "false". The text is
                    // lowercased, so "true" becomes "Sì" and any other value appears in lowercase.
                    // When every record reads "false", the box shows "No" instead of an empty
                    // string. Fumo.ToString throws if Fumo is null, which ends the fill through
                    // the catch.
                    this.textBoxFumo_12mesi.Text = elencoAssistitiVisita.Where(scheda => scheda.Fumo.ToString().ToLower() != "false").ToList().Count != 0
                        ? elencoAssistitiVisita.Where(scheda => scheda.Fumo.ToString().ToLower() != "false").First().Fumo.ToString().ToLower().Replace("true", "Sì") : "No";
                    // Each field follows the same pattern: skip records whose string is empty,
                    // then take the newest remaining one. For example, if the latest visit has no
                    // BMI but an older one in the window does, the older BMI is shown. A null
                    // string is not equal to string.Empty, so a null counts as a value here.
                    this.textBoxBMI_12mesi.Text = elencoAssistitiVisita.Where(scheda => scheda.BMIString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiVisita.Where(scheda => scheda.BMIString != string.Empty).First().BMIString : string.Empty;
                    this.textBoxCirconferenzaVita_12mesi.Text = elencoAssistitiVisita.Where(scheda => scheda.CirconferenzaAddomeString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiVisita.Where(scheda => scheda.CirconferenzaAddomeString != string.Empty).First().CirconferenzaAddomeString : string.Empty;
                    this.textBoxHbA1c_12mesi.Text = elencoAssistitiVisita.Where(scheda => scheda.EmoglobinaGlicataString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiVisita.Where(scheda => scheda.EmoglobinaGlicataString != string.Empty).First().EmoglobinaGlicataString : string.Empty;
                    this.textBoxPAS_12mesi.Text = elencoAssistitiVisita.Where(scheda => scheda.PASistolicaPrimaMisurazioneString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiVisita.Where(scheda => scheda.PASistolicaPrimaMisurazioneString != string.Empty).First().PASistolicaPrimaMisurazioneString : string.Empty;
                    this.textBoxPAD_12mesi.Text = elencoAssistitiVisita.Where(scheda => scheda.PADiastolicaPrimaMisurazioneString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiVisita.Where(scheda => scheda.PADiastolicaPrimaMisurazioneString != string.Empty).First().PADiastolicaPrimaMisurazioneString : string.Empty;
                    this.textBoxGlicemia_12mesi.Text = elencoAssistitiVisita.Where(scheda => scheda.GlicemiaFPGString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiVisita.Where(scheda => scheda.GlicemiaFPGString != string.Empty).First().GlicemiaFPGString : string.Empty;
                    // From here to the end of this block the values are plain strings from
                    // Assistito, copied as they are.
                    this.textBoxEsameUrine_12mesi.Text = elencoAssistitiVisita.Where(scheda => scheda.EsameUrine != string.Empty).ToList().Count != 0
                        ? elencoAssistitiVisita.Where(scheda => scheda.EsameUrine != string.Empty).First().EsameUrine : string.Empty;
                    this.textBoxAutocontrolloGlicemico_12mesi.Text = elencoAssistitiVisita.Where(scheda => scheda.PromozioneAutomonitoraggio != string.Empty).ToList().Count != 0
                        ? elencoAssistitiVisita.Where(scheda => scheda.PromozioneAutomonitoraggio != string.Empty).First().PromozioneAutomonitoraggio : string.Empty;
                    this.textBoxDisassuefazioneFumo_12mesi.Text = elencoAssistitiVisita.Where(scheda => scheda.DisassuefazioneFumo != string.Empty).ToList().Count != 0
                        ? elencoAssistitiVisita.Where(scheda => scheda.DisassuefazioneFumo != string.Empty).First().DisassuefazioneFumo : string.Empty;
                    this.textBoxPromozioneAttivitaFisica_12mesi.Text = elencoAssistitiVisita.Where(scheda => scheda.AttivitaFisica != string.Empty).ToList().Count != 0
                        ? elencoAssistitiVisita.Where(scheda => scheda.AttivitaFisica != string.Empty).First().AttivitaFisica : string.Empty;
                    this.textBoxCorrettaAssunzioneAlcool_12mesi.Text = elencoAssistitiVisita.Where(scheda => scheda.AssunzioneAlcool != string.Empty).ToList().Count != 0
                        ? elencoAssistitiVisita.Where(scheda => scheda.AssunzioneAlcool != string.Empty).First().AssunzioneAlcool : string.Empty;
                    this.textBoxConsigliAlimentari_12mesi.Text = elencoAssistitiVisita.Where(scheda => scheda.ConsigliAlimentari != string.Empty).ToList().Count != 0
                        ? elencoAssistitiVisita.Where(scheda => scheda.ConsigliAlimentari != string.Empty).First().ConsigliAlimentari : string.Empty;
                    this.textBoxComplianceTerapia_12mesi.Text = elencoAssistitiVisita.Where(scheda => scheda.ComplianceTerapia != string.Empty).ToList().Count != 0
                        ? elencoAssistitiVisita.Where(scheda => scheda.ComplianceTerapia != string.Empty).First().ComplianceTerapia : string.Empty;
                }
                // Only foot and neuropathy findings use the wider 180-to-360-day window, so they
                // can come from an earlier visit than the fields above.
                if (elencoAssistitiPA.Count() > 0)
                {
                    // The newest non-empty PiedeDiabetico among visits 180 to 360 days old is
                    // used.
                    this.textBoxPiedeDiabetico_12mesi.Text = elencoAssistitiPA.Where(scheda => scheda.PiedeDiabetico != string.Empty).ToList().Count != 0
                        ? elencoAssistitiPA.Where(scheda => scheda.PiedeDiabetico != string.Empty).First().PiedeDiabetico : string.Empty;
                    this.textBoxNeuropatia_12mesi.Text = elencoAssistitiPA.Where(scheda => scheda.Neuropatia != string.Empty).ToList().Count != 0
                        ? elencoAssistitiPA.Where(scheda => scheda.Neuropatia != string.Empty).First().Neuropatia : string.Empty;
                }
                // Laboratory and instrumental fields come only from schedaDiabeteInput, so the
                // visit-age windows do not limit them.
                if (elencoAssistitiExtra.Count() > 0)
                {
                    // Takes the first record in document order with a non-empty total cholesterol.
                    // If the first record lacks it and the second has it, the second record's
                    // value is shown.
                    this.textBoxColesteroloTotale_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.ColesteroloTotaleString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.ColesteroloTotaleString != string.Empty).First().ColesteroloTotaleString : string.Empty;
                    this.textBoxColesteroloHDL_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.ColesteroloHDLString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.ColesteroloHDLString != string.Empty).First().ColesteroloHDLString : string.Empty;
                    this.textBoxTrigliceridi_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.TrigliceridemiaString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.TrigliceridemiaString != string.Empty).First().TrigliceridemiaString : string.Empty;
                    this.textBoxColesteroloLDL_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.ColesteroloLDLString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.ColesteroloLDLString != string.Empty).First().ColesteroloLDLString : string.Empty;
                    this.textBoxMicroalbuminuria_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.MicroalbuminuriaString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.MicroalbuminuriaString != string.Empty).First().MicroalbuminuriaString : string.Empty;
                    this.textBoxCreatininemia_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.CreatininemiaString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.CreatininemiaString != string.Empty).First().CreatininemiaString : string.Empty;
                    this.textBoxCockroft_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.CockroftString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.CockroftString != string.Empty).First().CockroftString : string.Empty;
                    this.textBoxUricemia_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.UricemiaString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.UricemiaString != string.Empty).First().UricemiaString : string.Empty;
                    this.textBoxECG_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.ECG != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.ECG != string.Empty).First().ECG : string.Empty;
                    this.textBoxWinsor_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.WinsorString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.WinsorString != string.Empty).First().WinsorString : string.Empty;
                    this.textBoxAST_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.ASTString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.ASTString != string.Empty).First().ASTString : string.Empty;
                    this.textBoxALT_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.ALTString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.ALTString != string.Empty).First().ALTString : string.Empty;
                    this.textBoxGGT_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.GGTString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.GGTString != string.Empty).First().GGTString : string.Empty;
                    this.textBoxEmocromo_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.Emocromo != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.Emocromo != string.Empty).First().Emocromo : string.Empty;
                    // LivelloRCV and TargetCLDLString are read as stored and are not recalculated
                    // from the cholesterol values filled above.
                    this.textBoxCalcoloRCV_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.LivelloRCV != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.LivelloRCV != string.Empty).First().LivelloRCV : string.Empty;
                    this.textBoxTargetCLDL_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.TargetCLDLString != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.TargetCLDLString != string.Empty).First().TargetCLDLString : string.Empty;
                    this.textBoxEcodopplerPlacche_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.Placche != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.Placche != string.Empty).First().Placche : string.Empty;
                    this.textBoxEcocardiografia_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.Ecocardiografia != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.Ecocardiografia != string.Empty).First().Ecocardiografia : string.Empty;
                    // Retinopatia feeds the fundus box, so the field and box names differ. This is
                    // the last box filled before the method returns.
                    this.textBoxFondoOculare_12mesi.Text = elencoAssistitiExtra.Where(scheda => scheda.Retinopatia != string.Empty).ToList().Count != 0
                        ? elencoAssistitiExtra.Where(scheda => scheda.Retinopatia != string.Empty).First().Retinopatia : string.Empty;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
