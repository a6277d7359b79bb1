/*
 * Click handlers for the Audit window, each of which picks one patient subgroup and passes it to
 * RefreshGridAssistiti along with the clicked button. Every handler reads one of the window's
 * shared list fields, which are filled elsewhere in the partial class. It either passes that list
 * whole or narrows it with a LINQ Where on a numeric threshold or an uppercased text value, then
 * copies the result with ToList. The numeric handlers of one family split the same source list
 * into bands, and each band's boundaries are described at its handler. All but one handler wrap
 * the work in try/catch and, on any exception, call RefreshGridAssistiti again with null in place
 * of a list.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Audit.xaml
    /// </summary>
    public partial class Audit : Window
    {
        /// <summary>
        /// Systolic band above 130 up to and including 140. A PAS of 140 lands here, 141 goes to
        /// the next handler, and 130 matches none of the four PAS buttons. The lower bound is
        /// exclusive and the upper inclusive, the same pattern used by the other PAS and PAD bands.
        /// </summary>
        private void btnFiltraPercentualePazientiPAS131_140_Click(object sender, RoutedEventArgs e)
        {
            // The try covers both the filtering and the grid refresh. A null
            // listAssistitiPASDiabete makes Where throw ArgumentNullException, and an exception
            // thrown by RefreshGridAssistiti itself also ends up in the catch.
            try
            {
                // ToList copies the matches into a new list, so later changes to
                // listAssistitiPASDiabete do not alter what was passed.
                RefreshGridAssistiti(sender, listAssistitiPASDiabete.Where(scheda => scheda.PAS > 130 && scheda.PAS <= 140).ToList());
            }
            catch
            {
                // On any failure the same sender is passed with null instead of a list. If this
                // second call throws, the exception leaves the handler uncaught.
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Band (140, 150]. For example, PAS 150 is included here and PAS 151 falls to the 151_160
        /// button.
        /// </summary>
        private void btnFiltraPercentualePazientiPAS141_150_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiPASDiabete.Where(scheda => scheda.PAS > 140 && scheda.PAS <= 150).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Band (150, 160]. A PAS of exactly 160 is counted here, not by the open-ended button that
        /// follows.
        /// </summary>
        private void btnFiltraPercentualePazientiPAS151_160_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiPASDiabete.Where(scheda => scheda.PAS > 150 && scheda.PAS <= 160).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Open-ended top band, strictly above 160, so it never overlaps the (150, 160] band even
        /// though its name ends in 160.
        /// </summary>
        private void btnFiltraPercentualePazientiPAS160_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiPASDiabete.Where(scheda => scheda.PAS > 160).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Diastolic bands read PADiastolicaPrimaMisurazione from listAssistitiPADDiabete, a
        /// different list field than the systolic bands use. This lowest band is inclusive at 80,
        /// so 80 is here and 81 is in the next band.
        /// </summary>
        private void btnFiltraPercentualePazientiPAD80_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiPADDiabete.Where(scheda => scheda.PADiastolicaPrimaMisurazione <= 80).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Band (80, 85]. Together with the neighbouring PAD handlers, the five conditions cover
        /// every value with no gap or overlap.
        /// </summary>
        private void btnFiltraPercentualePazientiPAD81_85_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiPADDiabete.Where(scheda => scheda.PADiastolicaPrimaMisurazione > 80 && scheda.PADiastolicaPrimaMisurazione <= 85).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Band (85, 90]. Both 86 and 90 match here.
        /// </summary>
        private void btnFiltraPercentualePazientiPAD86_90_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiPADDiabete.Where(scheda => scheda.PADiastolicaPrimaMisurazione > 85 && scheda.PADiastolicaPrimaMisurazione <= 90).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Band (90, 100]. A diastolic value of exactly 100 belongs here.
        /// </summary>
        private void btnFiltraPercentualePazientiPAD91_100_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiPADDiabete.Where(scheda => scheda.PADiastolicaPrimaMisurazione > 90 && scheda.PADiastolicaPrimaMisurazione <= 100).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Strictly above 100, so despite the name a value of exactly 100 is in the 91_100 band,
        /// not this one.
        /// </summary>
        private void btnFiltraPercentualePazientiPAD100_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiPADDiabete.Where(scheda => scheda.PADiastolicaPrimaMisurazione > 100).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// LDL bands run the opposite way from the pressure bands: the lower bound is inclusive and
        /// the upper exclusive. This top band takes 160 and above.
        /// </summary>
        private void btnFiltraPercentualePazientiConCLDL160_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiColesteroloLDLDiabete.Where(scheda => scheda.ColesteroloLDL >= 160).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Band [130, 160). A value of 130 is included here, while 160 is left to the top band.
        /// </summary>
        private void btnFiltraPercentualePazientiConCLDL130_160_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiColesteroloLDLDiabete.Where(scheda => scheda.ColesteroloLDL >= 130 && scheda.ColesteroloLDL < 160).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Band [100, 130). A value of 129 lands here and 130 moves up.
        /// </summary>
        private void btnFiltraPercentualePazientiConCLDL100_129_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiColesteroloLDLDiabete.Where(scheda => scheda.ColesteroloLDL >= 100 && scheda.ColesteroloLDL < 130).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Band [70, 100). Values of 70 and 99 are counted here, and 100 is in the next band.
        /// </summary>
        private void btnFiltraPercentualePazientiConCLDL70_99_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiColesteroloLDLDiabete.Where(scheda => scheda.ColesteroloLDL >= 70 && scheda.ColesteroloLDL < 100).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Values below 70 only, the complement of the 70_99 lower bound, completing five
        /// contiguous LDL bands.
        /// </summary>
        private void btnFiltraPercentualePazientiConCLDL70_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiColesteroloLDLDiabete.Where(scheda => scheda.ColesteroloLDL < 70).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Passes the smokers list field itself, unfiltered and without a ToList copy, so the try
        /// only guards the refresh call.
        /// </summary>
        private void btnFiltraPercentualePazientiDiabeteFumatori_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiFumatoriDiabete);
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Counterpart of the smokers handler, also passing its list field unfiltered.
        /// </summary>
        private void btnFiltraPercentualePazientiDiabeteNonFumatori_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiNonFumatoriDiabete);
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Shows the whole listAssistitiGestitiConQuick list. The TerapiaInCorso and BMI total
        /// buttons pass the same list field.
        /// </summary>
        private void btnFiltraTotalePazientiFRMultipli_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiGestitiConQuick);
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// The threshold of 30 is inclusive here: a Microalbuminuria of 30 counts in this group.
        /// The Min30 handler uses &lt; 30, so the two split
        /// listAssistitiRegistrazioneMicroalbuminuriaUltima with no overlap.
        /// </summary>
        private void btnFiltraPercentualePazientiMicroalbuminuriaMag30_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneMicroalbuminuriaUltima.Where(scheda => scheda.Microalbuminuria >= 30).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Uses the same &gt;= 30 test but reads listAssistitiMicroalbuminuriaTrattati, a different
        /// list field from the plain Mag30 button.
        /// </summary>
        private void btnFiltraPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiMicroalbuminuriaTrattati.Where(scheda => scheda.Microalbuminuria >= 30).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Strictly below 30, the complement of the Mag30 filter on the same list.
        /// </summary>
        private void btnFiltraPercentualePazientiMicroalbuminuriaMin30_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneMicroalbuminuriaUltima.Where(scheda => scheda.Microalbuminuria < 30).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// A Cockroft value of exactly 60 falls here, since this test is &gt;= 60 and the Min60 one
        /// is &lt; 60.
        /// </summary>
        private void btnFiltraPercentualePazientiCockroftMag60_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneCreatinaClearanceCockroftUltima.Where(scheda => scheda.Cockroft >= 60).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Values below 60 only. With the Mag60 handler it splits
        /// listAssistitiRegistrazioneCreatinaClearanceCockroftUltima in two.
        /// </summary>
        private void btnFiltraPercentualePazientiCockroftMin60_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneCreatinaClearanceCockroftUltima.Where(scheda => scheda.Cockroft < 60).ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Text filters uppercase the stored value with the current culture before comparing it
        /// with an uppercase literal, so "Presenti" and "presenti" both match. The rest must be
        /// identical, so extra spaces or the singular "PRESENTE" do not match. A record with a null
        /// Placche makes ToUpper throw NullReferenceException, which sends the whole handler to the
        /// catch and the null call.
        /// </summary>
        private void btnFiltraPercentualePazientiPlacchePresenti_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiPlacche.Where(scheda => (scheda.Placche).ToUpper() == "PRESENTI").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Matches the plural "ASSENTI". Values stored under any other wording appear in neither
        /// Placche button.
        /// </summary>
        private void btnFiltraPercentualePazientiPlaccheAssenti_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiPlacche.Where(scheda => (scheda.Placche).ToUpper() == "ASSENTI").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Retinopathy uses the singular "ASSENTE", unlike the plural used for Placche.
        /// </summary>
        private void btnFiltraPercentualePazientiRetinopatiaAssente_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRetinopatia.Where(scheda => (scheda.Retinopatia).ToUpper() == "ASSENTE").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// The test is equality, not Contains: "Non proliferativa" uppercases to "NON
        /// PROLIFERATIVA" and matches here only.
        /// </summary>
        private void btnFiltraPercentualePazientiRetinopatiaNonProliferativa_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRetinopatia.Where(scheda => (scheda.Retinopatia).ToUpper() == "NON PROLIFERATIVA").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Because the comparison is exact, a value of "NON PROLIFERATIVA" does not match
        /// "PROLIFERATIVA" even though it contains it.
        /// </summary>
        private void btnFiltraPercentualePazientiRetinopatiaProliferativa_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRetinopatia.Where(scheda => (scheda.Retinopatia).ToUpper() == "PROLIFERATIVA").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Reads Ecocardiografia from the latest-echo list and keeps values equal to "FUORI NORMA",
        /// the same literal the ECG out-of-range handler uses.
        /// </summary>
        private void btnFiltraPercentualePazientiFERidotta_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneEcocardiografiaUltima.Where(scheda => (scheda.Ecocardiografia).ToUpper() == "FUORI NORMA").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// The literal "F.E.NORM." must match with its dots and without spaces, so "F.E. NORM."
        /// would not match.
        /// </summary>
        private void btnFiltraPercentualePazientiFENormale_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneEcocardiografiaUltima.Where(scheda => (scheda.Ecocardiografia).ToUpper() == "F.E.NORM.").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Uses the ECG field of listAssistitiRegistrazioneECGUltima with the same literal as the
        /// echo out-of-range handler.
        /// </summary>
        private void btnFiltraPercentualePazientiECGFuoriNorma_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneECGUltima.Where(scheda => (scheda.ECG).ToUpper() == "FUORI NORMA").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Matches "NORMALE". Any ECG wording other than the two literals is left out of both ECG
        /// buttons.
        /// </summary>
        private void btnFiltraPercentualePazientiECGNormale_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneECGUltima.Where(scheda => (scheda.ECG).ToUpper() == "NORMALE").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Uses the singular "ASSENTE" and "PRESENTE" here, unlike Placche.
        /// </summary>
        private void btnFiltraPercentualePazientiNeuropatiaAssente_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneNeuropatiaDiabeticaUltima.Where(scheda => (scheda.Neuropatia).ToUpper() == "ASSENTE").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Counterpart of the Assente filter on the same list.
        /// </summary>
        private void btnFiltraPercentualePazientiNeuropatiaPresente_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneNeuropatiaDiabeticaUltima.Where(scheda => (scheda.Neuropatia).ToUpper() == "PRESENTE").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// This handler has no try/catch, so an exception from RefreshGridAssistiti propagates to
        /// the caller instead of triggering the null call.
        /// </summary>
        private void btnFiltraTotalePazientiTerapiaInCorso_Click(object sender, RoutedEventArgs e)
        {
            RefreshGridAssistiti(sender, listAssistitiGestitiConQuick);
        }

        /// <summary>
        /// Therapy filters compare the whole TerapiaInCorso value, so each combination is its own
        /// category. A patient recorded as "Metformina + Insulina" is counted under the combination
        /// button, not here.
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConMetformina_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "METFORMINA").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Exact match on "ANTIDIABETICI ORALI". The value "ANTIDIABETICI ORALI + INSULINA" is
        /// handled by its own button.
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConAntidiabeticiOrali_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "ANTIDIABETICI ORALI").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Matches "INSULINA" alone. The intermediate, slow and rapid insulin values and the
        /// insulin combinations each have a separate literal and do not match this one.
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConInsulina_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "INSULINA").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// The " + " separator, with a space on each side, is part of the literal and must match
        /// exactly.
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConAntidiabeticiOraliInsulina_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "ANTIDIABETICI ORALI + INSULINA").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// The literal uses the plural "INSULINE", which differs from every "INSULINA" value.
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConCombinazioneInsuline_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "COMBINAZIONE INSULINE").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }
        /// <summary>
        /// The literal is the singular "SULFANILUREA" even though the handler name is plural.
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConSulfaniluree_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "SULFANILUREA").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// The literal is the singular "GLITAZONE", again unlike the plural handler name.
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConGlitazoni_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "GLITAZONE").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Single-drug filter on listAssistitiTerapiaInCorso using an exact uppercase match.
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConRepaglinide_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "REPAGLINIDE").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Single-drug filter with the same exact-match rule as the other therapy handlers.
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConAcarbose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "ACARBOSE").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }
        /// <summary>
        /// Two-drug value in which order matters, so "SULFANILUREA + METFORMINA" would not match.
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConMetforminaESulfaniluree_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "METFORMINA + SULFANILUREA").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Metformin is listed first and glitazone second, and only that order matches.
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConMetforminaEGlitazoni_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "METFORMINA + GLITAZONE").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Combination literal with sulfonylurea first. It is separate from both single-drug
        /// literals.
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConSulfanilureeEGlitazoni_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "SULFANILUREA + GLITAZONE").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Uses "INSULINA INTERMEDIA" in full. The abbreviated "INTERM." form appears only in the
        /// metformin combination literal below.
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConInsulinaIntermedia_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "INSULINA INTERMEDIA").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Exact match on "INSULINA LENTA".
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConInsulinaLenta_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "INSULINA LENTA").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Exact match on "INSULINA RAPIDA".
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConInsulinaRapida_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "INSULINA RAPIDA").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// The literal includes the abbreviation "INTERM." with its period and the word "SERA", so
        /// the spelled-out "INTERMEDIA" would not match.
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "METFORMINA + INSULINA INTERM. SERA").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Generic "METFORMINA + INSULINA". The "INTERM. SERA" combination is a separate value and
        /// is not counted here.
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConMetforminaEInsulina_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "METFORMINA + INSULINA").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Exact match on the catch-all wording "ALTRI IPOGLICEMIZZANTI".
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConAltriipoglicemizzanti_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "ALTRI IPOGLICEMIZZANTI").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }


        /// <summary>
        /// The abbreviated literal "ALTRE ASSOCIAZ. IPOGLICEM." must match including both periods.
        /// </summary>
        private void btnFiltraPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTerapiaInCorso.Where(scheda => (scheda.TerapiaInCorso).ToUpper() == "ALTRE ASSOCIAZ. IPOGLICEM.").ToList());
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Uses listAssistitiFumatori, a different list field from the listAssistitiFumatoriDiabete
        /// read by the earlier smokers button.
        /// </summary>
        private void btnFiltraPercentualePazientiFumatori_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiFumatori);
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Like the FRMultipli handler, this shows listAssistitiGestitiConQuick unfiltered, but it
        /// keeps the try/catch that the TerapiaInCorso total button lacks.
        /// </summary>
        private void btnFiltraTotalePazientiBMI_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiGestitiConQuick);
            }
            catch
            {
                RefreshGridAssistiti(sender, null);
            }
        }
    }
}
