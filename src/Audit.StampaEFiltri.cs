/*
 * Wires the Audit window's print buttons and patient-filter buttons to their actions. The two
 * print handlers open a report window owned by this one, or bring an already open one back to the
 * front. Each filter handler takes one of the patient lists held in fields of this partial class
 * and passes it to RefreshGridAssistiti together with the clicked button, after narrowing it with
 * a Where predicate when the button stands for a range of values. The lists are only read here, so
 * what a button shows depends on what the rest of the class last stored in that field. If building
 * the list or refreshing the grid throws, the handlers catch the exception and call
 * RefreshGridAssistiti again with null.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;
using ZedGraph;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Audit.xaml
    /// </summary>
    public partial class Audit : Window
    {
        /// <summary>
        /// Opens the audit print window at most once per owner: an existing StampaAudit among the
        /// owned windows is reused, and a new one is built only when none is found.
        /// </summary>
        private void StampaAudit_Click(object sender, RoutedEventArgs e)
        {
            // Assigned only on the branch that creates a new window, since the existing window
            // already holds the XML it was built with.
            XDocument risultatiAuditXML;
            bool finestraAperta = false;
            // The loop does not break, so every owned StampaAudit found is restored and focused,
            // and the flag stays true once any match is seen.
            foreach (Window item in this.OwnedWindows)
            {
                if (item is StampaAudit)
                {
                    // Setting Normal brings back a minimised window, and also shrinks a maximised
                    // one to its normal size, before Focus brings it forward.
                    item.WindowState = WindowState.Normal;
                    item.Focus();
                    finestraAperta = true;
                }
            }
            // CreaRisultatiAuditXML runs only in this branch, so repeated clicks while the print
            // window is open do not rebuild the XML.
            if (!finestraAperta)
            {
                risultatiAuditXML = CreaRisultatiAuditXML();
                // Setting Owner puts the new window in OwnedWindows, which is what lets the loop
                // above find it on the next click; WPF also closes owned windows when their owner
                // closes.
                StampaAudit stampaAudit = new StampaAudit(risultatiAuditXML) { Owner = this };
                stampaAudit.Show();
            }
        }

        /// <summary>
        /// Same open-or-reuse pattern as the audit print, but the report gets its data as strings
        /// read from this window's controls at the moment of the click.
        /// </summary>
        private void StampaPerformancePiemonte_Click(object sender, RoutedEventArgs e)
        {
            bool finestraAperta = false;
            // If the report is already open it is only focused, so it keeps showing the values
            // captured when it was created, even if the labels have changed since.
            foreach (Window item in this.OwnedWindows)
            {
                if (item is StampaPerformancePiemonte)
                {
                    item.WindowState = WindowState.Normal;
                    item.Focus();
                    finestraAperta = true;
                }
            }
            // ToString is called directly on each label's Content and there is no try block here,
            // so every label must hold content when the button is pressed.
            if (!finestraAperta)
            {
                // Argument order is positional and must match the StampaPerformancePiemonte
                // constructor: two text-box totals, the percentage labels, then the matching
                // Punteggio labels in the same order, the total score, and the three
                // managed-patient and three incentive labels.
                StampaPerformancePiemonte pPP = new StampaPerformancePiemonte(textBoxTotaleAssistitiPiemonte.Text, textBoxTotalePazientiDiabetePiemonte.Text, labelPrevalenzaDiabeticiPerformancePiemonte.Content.ToString(), labelPercentualePazientiUnaRegistrazioneBMIPerformancePiemonte.Content.ToString(), labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformancePiemonte.Content.ToString(), labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformancePiemonte.Content.ToString(), labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformancePiemonte.Content.ToString(), labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformancePiemonte.Content.ToString(), labelPercentualePazientiPASPADPiemonte.Content.ToString(), labelPercentualePazientiColesteroloLDLPerformancePiemonte.Content.ToString(), labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7_5Piemonte.Content.ToString(), labelPercentualePazientiPAS130PAD80PerformancePiemonte.Content.ToString(), labelPercentualePazientiConCLDL130Piemonte.Content.ToString(), labelPrevalenzaDiabeticiPerformancePiemontePunteggio.Content.ToString(), labelPercentualePazientiUnaRegistrazioneBMIPerformancePiemontePunteggio.Content.ToString(), labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddomePerformancePiemontePunteggio.Content.ToString(), labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicataPerformancePiemontePunteggio.Content.ToString(), labelPercentualePazientiUnaRegistrazioneCreatininemiaPerformancePiemontePunteggio.Content.ToString(), labelPercentualePazientiUnaRegistrazioneMicroalbuminuriaPerformancePiemontePunteggio.Content.ToString(), labelPercentualePazientiPASPADPiemontePunteggio.Content.ToString(), labelPercentualePazientiColesteroloLDLPerformancePiemontePunteggio.Content.ToString(), labelPercentualePazientiConEmoglobinaGlicataHbA1cMin7_5PiemontePunteggio.Content.ToString(), labelPercentualePazientiPAS130PAD80PerformancePiemontePunteggio.Content.ToString(), labelPercentualePazientiConCLDL130PiemontePunteggio.Content.ToString(), labelPerformancePiemontePunteggioTotale.Content.ToString(), labelPerformancePiemontePunteggioPazientiGestiti1.Content.ToString(), labelPerformancePiemontePunteggioPazientiGestiti2.Content.ToString(), labelPerformancePiemontePunteggioPazientiGestiti3.Content.ToString(), labePerformancePiemontePunteggioIncentivo1.Content.ToString(), labePerformancePiemontePunteggioIncentivo2.Content.ToString(), labePerformancePiemontePunteggioIncentivo3.Content.ToString()) { Owner = this };
                pPP.Show();
            }
        }

        /// <summary>
        /// Shows every patient in listAssistitiGestitiConQuick; the same list also backs the Eta,
        /// TotaleGruppo, UnaRegistrazione and Diabetici buttons.
        /// </summary>
        private void btnFiltraTotalePazientiGestitiConQuick_Click(object sender, RoutedEventArgs e)
        {
            // RefreshGridAssistiti also receives sender, so the grid refresh can tell which button
            // asked for it.
            try
            {
                RefreshGridAssistiti(sender, listAssistitiGestitiConQuick);
            }
            catch (Exception)
            {
                // Fallback path: a failure on the first call is retried with null, and this second
                // call is not guarded, so an exception from it leaves the handler.
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraTotalePazientiRischioDiabete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The list is passed as is, with no predicate, so a null field reaches
                // RefreshGridAssistiti unchanged instead of raising an exception here.
                RefreshGridAssistiti(sender, listAssistitiRischioDiabete);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraTotalePazientiDiabete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiDiabete);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraTotalePazientiAlterataGlicemiaADigiuno_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shown unfiltered, like the other category buttons above and below.
                RefreshGridAssistiti(sender, listAssistitiAlterataGlicemiaADigiuno);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraTotalePazientiRidottaTolleranzaAlGlucosio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRidottaTolleranzaAlGlucosio);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConDiabeteEMCV_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shows listAssistitiDiabeteEMCV without a filter.
                RefreshGridAssistiti(sender, listAssistitiDiabeteEMCV);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraTotalePazientiGestitiConQuickEta_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same list as the first filter button, reached from the age section of the
                // window.
                RefreshGridAssistiti(sender, listAssistitiGestitiConQuick);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualeRilevazioneEta_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shows the patients with an age recorded.
                RefreshGridAssistiti(sender, listAssistitiConRilevazioneEta);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualeRilevazioneSesso_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shows listAssistitiConRilevazioneSesso unfiltered; the female and male buttons
                // below take their subsets from this same list.
                RefreshGridAssistiti(sender, listAssistitiConRilevazioneSesso);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualeFemmine_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Sesso is upper-cased with the current culture before comparing, so both "f" and
                // "F" match; records holding any other value match neither this button nor the
                // male one.
                RefreshGridAssistiti(sender, listAssistitiConRilevazioneSesso.Where(scheda => Convert.ToString(scheda.Sesso).ToUpper() == "F").ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualeMaschi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Mirror of the female filter with "M"; the two results together can hold fewer
                // records than the list they come from.
                RefreshGridAssistiti(sender, listAssistitiConRilevazioneSesso.Where(scheda => Convert.ToString(scheda.Sesso).ToUpper() == "M").ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraTotalePazientiTotaleGruppo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same list as the other total buttons; only the clicked sender differs.
                RefreshGridAssistiti(sender, listAssistitiGestitiConQuick);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiTreRegistrazioniEmoglobinaGlicata_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shows listAssistitiRegistrazioniEmoglobinaGlicata unfiltered.
                RefreshGridAssistiti(sender, listAssistitiRegistrazioniEmoglobinaGlicata);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiUnaRegistrazioneBMI_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uses listAssistitiRegistrazioneBMI; the BMI range buttons further down read
                // listAssistitiRegistrazioneBMIUltima instead.
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneBMI);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConUnaRegistrazioneCirconferenzaAddome_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uses listAssistitiCirconferenzaAddome; the waist range buttons below read
                // listAssistitiCirconferenzaAddomeUltima.
                RefreshGridAssistiti(sender, listAssistitiCirconferenzaAddome);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiPromozioneAutomonitoraggio_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // This is the only promotion button that filters its list: it keeps records whose
                // PromozioneAutomonitoraggio reads "PRATICATO" after upper-casing, so "praticato"
                // also matches.
                RefreshGridAssistiti(sender, listAssistitiPromozioneAutomonitoraggio.Where(scheda => scheda.PromozioneAutomonitoraggio.ToUpper() == "PRATICATO").ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiPromozioneAttivitaFisica_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The physical-activity, smoking and alcohol lists are shown without a value test,
                // unlike the self-monitoring one above.
                RefreshGridAssistiti(sender, listAssistitiPromozioneAttivitaFisica);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiPromozioneDisassuefazioneFumo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiPromozioneDisassuefazioneFumo);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiCorrettaAssunzioneAlcool_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiCorrettaAssunzioneAlcool);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraTotalePazientiUnaRegistrazione_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same list as the other total buttons.
                RefreshGridAssistiti(sender, listAssistitiGestitiConQuick);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiUnaRegistrazioneEmoglobinaGlicata_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uses listAssistitiUnaRegistrazioneEmoglobinaGlicata, separate from the
                // three-registrations list shown by the button above.
                RefreshGridAssistiti(sender, listAssistitiUnaRegistrazioneEmoglobinaGlicata);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiUnaRegistrazioneCreatininemia_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneCreatininemia);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiUnaRegistrazioneCreatinaClearance_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The clearance button reads listAssistitiRegistrazioneCreatinaClearanceCockroft.
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneCreatinaClearanceCockroft);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiUnaRegistrazioneMicroalbuminuria_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneMicroalbuminuria);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneRetinopatiaDiabetica);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiUnaRegistrazioneWinsor_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shows listAssistitiRegistrazioneWinsor unfiltered.
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneWinsor);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneNeuropatiaDiabetica);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiUnaRegistrazioneEcocardiografia_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneEcocardiografia);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiUnaRegistrazioneECG_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneECG);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiUnaRegistrazioneEOPiedeDiabetico_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The EOPiedeDiabetico button reads listAssistitiRegistrazionePiedeDiabetico.
                RefreshGridAssistiti(sender, listAssistitiRegistrazionePiedeDiabetico);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiPAS_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The PAS and PAD buttons each show their own list with no threshold; the
                // blood-pressure threshold filters appear at the end of the file.
                RefreshGridAssistiti(sender, listAssistitiPAS);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiPAD_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiPAD);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiColesteroloTotale_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shows listAssistitiColesteroloTotale unfiltered, like the HDL, triglyceride, LDL
                // and uric acid buttons that follow.
                RefreshGridAssistiti(sender, listAssistitiColesteroloTotale);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiColesteroloHDL_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiColesteroloHDL);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiTrigliceridemia_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiTrigliceridemia);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiColesteroloLDL_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RefreshGridAssistiti(sender, listAssistitiColesteroloLDL);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiUricemia_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Shows listAssistitiUricemia unfiltered.
                RefreshGridAssistiti(sender, listAssistitiUricemia);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // First of six HbA1c bands on listAssistitiEmoglobinaGlicata: up to 6.5, then
                // (6.5,7], (7,7.5], (7.5,8], (8,9] and above 9. Each upper bound is inclusive, so
                // 7.0 falls in the second band and 7.01 in the third.
                RefreshGridAssistiti(sender, listAssistitiEmoglobinaGlicata.Where(scheda => scheda.HbA1c <= 6.5).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Lower bound strict, upper bound inclusive: 6.5 stays in the band before, 7
                // belongs here.
                RefreshGridAssistiti(sender, listAssistitiEmoglobinaGlicata.Where(scheda => scheda.HbA1c > 6.5 && scheda.HbA1c <= 7).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Band from just above 7 up to 7.5 inclusive; for example 7.5 is shown here and
                // 7.6 on the next button.
                RefreshGridAssistiti(sender, listAssistitiEmoglobinaGlicata.Where(scheda => scheda.HbA1c > 7 && scheda.HbA1c <= 7.5).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Band from just above 7.5 up to 8 inclusive.
                RefreshGridAssistiti(sender, listAssistitiEmoglobinaGlicata.Where(scheda => scheda.HbA1c > 7.5 && scheda.HbA1c <= 8).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The band widens to one full point here, from just above 8 up to 9 inclusive.
                RefreshGridAssistiti(sender, listAssistitiEmoglobinaGlicata.Where(scheda => scheda.HbA1c > 8 && scheda.HbA1c <= 9).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConEmoglobinaGlicataHbA1cMag9_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Open-ended top band: anything strictly above 9, so 9.0 itself appears on the
                // previous button.
                RefreshGridAssistiti(sender, listAssistitiEmoglobinaGlicata.Where(scheda => scheda.HbA1c > 9).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConBMIMag30_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // BMI bands on listAssistitiRegistrazioneBMIUltima use inclusive lower bounds, the
                // opposite of the HbA1c bands: 30 and above, [27,30), [25,27) and below 25, so a
                // BMI of exactly 27 is shown in the 27–30 band.
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneBMIUltima.Where(scheda => scheda.BMI >= 30).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConBMIFra27e30_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Between 27 inclusive and 30 exclusive; for example 29.9 is kept and 30 goes to
                // the previous button.
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneBMIUltima.Where(scheda => scheda.BMI < 30 && scheda.BMI >= 27).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConBMIFra25e27_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Between 25 inclusive and 27 exclusive.
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneBMIUltima.Where(scheda => scheda.BMI < 27 && scheda.BMI >= 25).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConBMIMin25_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Everything strictly below 25.
                RefreshGridAssistiti(sender, listAssistitiRegistrazioneBMIUltima.Where(scheda => scheda.BMI < 25).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConCAMin90_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The three male waist buttons keep only records whose upper-cased Sesso is "M",
                // then test CirconferenzaAddome against 90 and 102; this one keeps values below
                // 90.
                RefreshGridAssistiti(sender, listAssistitiCirconferenzaAddomeUltima.Where(scheda => scheda.Sesso.ToUpper() == "M" && scheda.CirconferenzaAddome < 90).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConCAMag90Min102_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Keeps male values from 90 to 102, both ends inclusive; for example 90 and 102
                // both pass this test.
                RefreshGridAssistiti(sender, listAssistitiCirconferenzaAddomeUltima.Where(scheda => scheda.Sesso.ToUpper() == "M" && scheda.CirconferenzaAddome >= 90 && scheda.CirconferenzaAddome <= 102).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConCAMag102_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Keeps male values of 102 and above.
                RefreshGridAssistiti(sender, listAssistitiCirconferenzaAddomeUltima.Where(scheda => scheda.Sesso.ToUpper() == "M" && scheda.CirconferenzaAddome >= 102).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConCAMin80_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The three female buttons use the thresholds 80 and 88 on records whose Sesso is
                // "F"; this one keeps values below 80.
                RefreshGridAssistiti(sender, listAssistitiCirconferenzaAddomeUltima.Where(scheda => scheda.Sesso.ToUpper() == "F" && scheda.CirconferenzaAddome < 80).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConCAMag80Min88_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Keeps female values from 80 to 88, both ends inclusive.
                RefreshGridAssistiti(sender, listAssistitiCirconferenzaAddomeUltima.Where(scheda => scheda.Sesso.ToUpper() == "F" && scheda.CirconferenzaAddome >= 80 && scheda.CirconferenzaAddome <= 88).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiConCAMag88_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Keeps female values of 88 and above.
                RefreshGridAssistiti(sender, listAssistitiCirconferenzaAddomeUltima.Where(scheda => scheda.Sesso.ToUpper() == "F" && scheda.CirconferenzaAddome >= 88).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        /// <summary>
        /// Unlike its neighbours, this call has no try block, so any exception from
        /// RefreshGridAssistiti leaves the handler instead of falling back to a null refresh.
        /// </summary>
        private void btnFiltraTotalePazientiDiabetici_Click(object sender, RoutedEventArgs e)
        {
            RefreshGridAssistiti(sender, listAssistitiGestitiConQuick);
        }

        private void btnFiltraPercentualePazientiHb1Ac7PAS130LDL100_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // All three limits are strict: a record is kept only when HbA1c is above 7, PAS
                // above 130 and LDL above 100, so values of exactly 7, 130 or 100 drop it.
                RefreshGridAssistiti(sender, listAssistitiHb1AcPASLDL.Where(scheda => scheda.HbA1c > 7 && scheda.PAS > 130 && scheda.ColesteroloLDL > 100).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiHb1Ac7PAS130LDL100Fumo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same three-way test applied to listAssistitiHb1AcPASLDLFumo; each combination
                // button has its own list, and only the predicate is repeated.
                RefreshGridAssistiti(sender, listAssistitiHb1AcPASLDLFumo.Where(scheda => scheda.HbA1c > 7 && scheda.PAS > 130 && scheda.ColesteroloLDL > 100).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiHb1Ac7PAS130Fumo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Two-way test, HbA1c above 7 and PAS above 130, on the list that also carries the
                // Fumo combination.
                RefreshGridAssistiti(sender, listAssistitiHb1AcPASFumo.Where(scheda => scheda.HbA1c > 7 && scheda.PAS > 130).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiHb1Ac7Fumo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The only combination button without a predicate: listAssistitiHb1AcFumo is shown
                // as stored.
                RefreshGridAssistiti(sender, listAssistitiHb1AcFumo);
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiHb1Ac7PAS130_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // HbA1c above 7 and PAS above 130, on listAssistitiHb1AcPAS.
                RefreshGridAssistiti(sender, listAssistitiHb1AcPAS.Where(scheda => scheda.HbA1c > 7 && scheda.PAS > 130).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiHb1Ac7LDL100_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // HbA1c above 7 and LDL above 100, both strict.
                RefreshGridAssistiti(sender, listAssistitiHb1AcLDL.Where(scheda => scheda.HbA1c > 7 && scheda.ColesteroloLDL > 100).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiHb1Ac7LDL100Fumo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same HbA1c and LDL test as the button above, on listAssistitiHb1AcLDLFumo.
                RefreshGridAssistiti(sender, listAssistitiHb1AcLDLFumo.Where(scheda => scheda.HbA1c > 7 && scheda.ColesteroloLDL > 100).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiPAS130PAD80_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reverses the direction of the combination tests above: it keeps records at or
                // below both limits, PAS 130 and PADiastolicaPrimaMisurazione 80, so 130/80 is
                // kept and 131/80 or 130/81 is dropped.
                RefreshGridAssistiti(sender, listAssistitiPASPAD.Where(scheda => scheda.PAS <= 130 && scheda.PADiastolicaPrimaMisurazione <= 80).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }

        private void btnFiltraPercentualePazientiPAS130_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Keeps records from listAssistitiPASDiabete whose PAS is 130 or lower; PAD is not
                // checked here.
                RefreshGridAssistiti(sender, listAssistitiPASDiabete.Where(scheda => scheda.PAS <= 130).ToList());
            }
            catch (Exception)
            {
                RefreshGridAssistiti(sender, null);
            }
        }


    }
}
