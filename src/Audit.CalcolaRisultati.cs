/*
 * Computes the figures of the Audit window from the XML of diabetes records. CalcolaRisultati
 * narrows the records by author, consent and project, stores the kept elements in
 * elencoPazientiMedico and turns each one into an Assistito. Most indicators first reduce a
 * filtered set of records to one per assistito with UltimaSchedaPerAssistito. ImpostaRisultato
 * then writes the count into a label's Tag and its share of a denominator into the label's
 * Content. Every call replaces the listAssistiti* fields, which are window state shared with the
 * filter buttons. Once all labels are set, the SIMG and Piemonte performance calculations run
 * against the new elencoPazientiMedico.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Audit.xaml
    /// </summary>
    public partial class Audit : Window
    {
        /// <summary>
        /// Calcola l'audit: tiene le schede dell'autore, del consenso e del progetto scelti
        /// (elencoPazientiMedico), riempie gli elenchi listAssistiti* e scrive in ogni etichetta dei
        /// risultati il numero di pazienti (Tag) e la percentuale (Content). Ogni etichetta conta
        /// lo stesso elenco che il suo pulsante btnFiltra* mostra.
        /// </summary>
        private void CalcolaRisultati(string autore, string consenso, string progetto)
        {
            // Serves only as the out target of Boolean.TryParse in the smoking query below. The
            // parsed value is thrown away; only whether the parse succeeded matters.
            bool resultTryBoolean;

            #region Schede filtrate
            // "Tutti" non filtra. Il progetto "Gestione Diabete" tiene, come CalcoloAudit, le schede
            // non arruolate né in E.L.L. né in S.Pi.G.A. e quelle con diagnosi di diabete mellito.
            var schedeFiltrate = (from scheda in elencoPazienti.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                 let assistito = new Assistito(scheda)
                                 where (autore == "Tutti" || assistito.Autore == autore)
                                 && (consenso == "Tutti" || assistito.ConsensoInformato == consenso)
                                 && (progetto == "Studio E.L.L." ? assistito.ArruolatoELL
                                    : progetto == "Progetto S.Pi.G.A." ? assistito.ArruolatoSpiga
                                    : (!assistito.ArruolatoELL && !assistito.ArruolatoSpiga) || assistito.DiagnosiStadiazione.ToUpper() == "DIABETE MELLITO")
                                 select new { scheda, assistito }).ToList();

            // Rebuilds the XML of the kept schede under a SchedeDiabete root that carries the
            // original root's attributes. The smoking and ACE-inhibitor queries below and both
            // performance calculations read elencoPazientiMedico, so it must be built before them.
            elencoPazientiMedico = new XDocument(new XElement("SchedeDiabete", elencoPazienti.Root.Attributes(), schedeFiltrate.Select(filtrata => filtrata.scheda)));

            // Holds the same schede as Assistito objects in the same order, so the in-memory
            // filters below never parse the XML again.
            List<Assistito> schede = schedeFiltrate.Select(filtrata => filtrata.assistito).ToList();
            // Registrazioni dell'ultimo anno: visita a meno di 365 giorni da oggi, come nella
            // performance Piemonte.
            List<Assistito> schedeUltimoAnno = schede.Where(scheda => DateTime.Now.Subtract(scheda.DataVisita).TotalDays < 365).ToList();
            #endregion

            #region Diagnosi
            // Keeps one scheda per assistito, the one with the latest visit. Every "totale"
            // denominator therefore counts patients, not visits: a patient with three schede
            // counts once.
            listAssistitiGestitiConQuick = UltimaSchedaPerAssistito(schede);
            // Diagnosis is read from the patient's latest scheda only, after upper-casing, and the
            // whole text must match exactly. A patient whose earlier visit said diabetes but whose
            // latest says something else is not counted here.
            listAssistitiDiabete = listAssistitiGestitiConQuick.Where(scheda => scheda.DiagnosiStadiazione.ToUpper() == "DIABETE MELLITO").ToList();
            listAssistitiRischioDiabete = listAssistitiGestitiConQuick.Where(scheda => scheda.DiagnosiStadiazione.ToUpper() == "A RISCHIO DIABETE MELLITO").ToList();
            listAssistitiAlterataGlicemiaADigiuno = listAssistitiGestitiConQuick.Where(scheda => scheda.DiagnosiStadiazione.ToUpper() == "ALTERATA GLICEMIA A DIGIUNO IFG").ToList();
            listAssistitiRidottaTolleranzaAlGlucosio = listAssistitiGestitiConQuick.Where(scheda => scheda.DiagnosiStadiazione.ToUpper() == "RIDOTTA TOLLERANZA AL GLUCOSIO").ToList();
            // Diabetics whose latest scheda has Ischemia set. The percentage written from this
            // list at the end of the block is taken over all patients (totale), not over
            // diabetics.
            listAssistitiDiabeteEMCV = listAssistitiDiabete.Where(scheda => scheda.Ischemia).ToList();

            // The denominator for most percentages below. When it is zero, ImpostaRisultato shows
            // 0% instead of dividing by zero.
            int totale = listAssistitiGestitiConQuick.Count;
            int totaleDiabete = listAssistitiDiabete.Count;

            // Content è un numero: la performance Piemonte lo moltiplica per l'incentivo.
            labelRisultatoTotalePazienti.Tag = totale.ToString();
            labelRisultatoTotalePazienti.Content = totale.ToString();
            labelTotalePazientiDiabete.Tag = totaleDiabete.ToString();
            labelTotalePazientiDiabete.Content = totaleDiabete.ToString();
            // Example: 40 diabetics out of 200 patients gives 0.2, shown as 20.00 %.
            ImpostaRisultato(labelPercentualePazientiDiabetici, totaleDiabete, totale);
            labelTotalePazientiRischioDiabete.Tag = listAssistitiRischioDiabete.Count.ToString();
            labelTotalePazientiRischioDiabete.Content = listAssistitiRischioDiabete.Count.ToString();
            ImpostaRisultato(labelPercentualePazientiRischioDiabete, listAssistitiRischioDiabete.Count, totale);
            labelTotalePazientiAlterataGlicemiaADigiuno.Tag = listAssistitiAlterataGlicemiaADigiuno.Count.ToString();
            labelTotalePazientiAlterataGlicemiaADigiuno.Content = listAssistitiAlterataGlicemiaADigiuno.Count.ToString();
            ImpostaRisultato(labelPrevalenzaAlterataGlicemiaADigiuno, listAssistitiAlterataGlicemiaADigiuno.Count, totale);
            labelTotalePazientiRidottaTolleranzaAlGlucosio.Tag = listAssistitiRidottaTolleranzaAlGlucosio.Count.ToString();
            labelTotalePazientiRidottaTolleranzaAlGlucosio.Content = listAssistitiRidottaTolleranzaAlGlucosio.Count.ToString();
            ImpostaRisultato(labelPrevalenzaRidottaTolleranzaAlGlucosio, listAssistitiRidottaTolleranzaAlGlucosio.Count, totale);
            ImpostaRisultato(labelPercentualePazientiConDiabeteEMCV, listAssistitiDiabeteEMCV.Count, totale);
            #endregion

            #region Età e sesso
            // A NaN age means the age is missing, so these patients drop out of the average and
            // the detection rate.
            listAssistitiConRilevazioneEta = listAssistitiGestitiConQuick.Where(scheda => !double.IsNaN(scheda.Età)).ToList();
            // An empty string marks a missing sex. Any non-empty value counts as recorded, even
            // one that is neither "F" nor "M".
            listAssistitiConRilevazioneSesso = listAssistitiGestitiConQuick.Where(scheda => scheda.Sesso != string.Empty).ToList();

            ImpostaRisultato(labelPercentualeRilevazioneEta, listAssistitiConRilevazioneEta.Count, totale);
            // Average throws on an empty sequence, so "0" is shown when no age is recorded.
            // Otherwise the mean is rounded to one decimal, e.g. 63.46 becomes 63.5.
            labelEtaMedia.Content = listAssistitiConRilevazioneEta.Count > 0 ? Math.Round(listAssistitiConRilevazioneEta.Average(scheda => scheda.Età), 1).ToString() : "0";
            ImpostaRisultato(labelPercentualeRilevazioneSesso, listAssistitiConRilevazioneSesso.Count, totale);
            // The denominator is the number of patients with a recorded sex, not totale. A value
            // other than "F" or "M" enlarges the denominator, so the female and male shares can
            // then sum to less than 100%.
            ImpostaRisultato(labelPercentualeFemmine, listAssistitiConRilevazioneSesso.Count(scheda => scheda.Sesso == "F"), listAssistitiConRilevazioneSesso.Count);
            ImpostaRisultato(labelPercentualeMaschi, listAssistitiConRilevazioneSesso.Count(scheda => scheda.Sesso == "M"), listAssistitiConRilevazioneSesso.Count);
            #endregion

            #region Follow-up e registrazioni dell'ultimo anno
            // Counts patients with at least one HbA1c value in a visit from the last 365 days. The
            // kept scheda is the latest of those visits, which may not be the patient's latest
            // visit overall.
            listAssistitiUnaRegistrazioneEmoglobinaGlicata = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => !double.IsNaN(scheda.HbA1c)));
            listAssistitiRegistrazioneBMI = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => !double.IsNaN(scheda.BMI)));
            listAssistitiCirconferenzaAddome = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => !double.IsNaN(scheda.CirconferenzaAddome)));
            // Smoking comes from the patient's latest scheda, with no one-year window.
            listAssistitiFumatori = listAssistitiGestitiConQuick.Where(scheda => scheda.Fumo).ToList();
            // The four promotion lists use all schede with no time limit. A non-empty text is
            // enough to count, whatever it says.
            listAssistitiPromozioneAutomonitoraggio = UltimaSchedaPerAssistito(schede.Where(scheda => scheda.PromozioneAutomonitoraggio != string.Empty));
            listAssistitiPromozioneAttivitaFisica = UltimaSchedaPerAssistito(schede.Where(scheda => scheda.AttivitaFisica != string.Empty));
            listAssistitiPromozioneDisassuefazioneFumo = UltimaSchedaPerAssistito(schede.Where(scheda => scheda.DisassuefazioneFumo != string.Empty));
            listAssistitiCorrettaAssunzioneAlcool = UltimaSchedaPerAssistito(schede.Where(scheda => scheda.AssunzioneAlcool != string.Empty));
            listAssistitiRegistrazioneCreatininemia = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => !double.IsNaN(scheda.Creatininemia)));
            listAssistitiRegistrazioneCreatinaClearanceCockroft = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => !double.IsNaN(scheda.Cockroft)));
            listAssistitiRegistrazioneMicroalbuminuria = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => !double.IsNaN(scheda.Microalbuminuria)));
            // For text findings, any non-empty value counts as a registration.
            listAssistitiRegistrazioneRetinopatiaDiabetica = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => scheda.Retinopatia != string.Empty));
            listAssistitiRegistrazioneWinsor = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => !double.IsNaN(scheda.Winsor)));
            listAssistitiRegistrazioneNeuropatiaDiabetica = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => scheda.Neuropatia != string.Empty));
            // L'ecocardiografia vale tre anni (1095 giorni), come in CalcoloAudit.
            listAssistitiRegistrazioneEcocardiografia = UltimaSchedaPerAssistito(schede.Where(scheda => scheda.Ecocardiografia != string.Empty && DateTime.Now.Subtract(scheda.DataVisita).TotalDays < 1095));
            listAssistitiRegistrazioneECG = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => scheda.ECG != string.Empty));
            listAssistitiRegistrazionePiedeDiabetico = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => scheda.PiedeDiabetico != string.Empty));
            listAssistitiPAS = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => !double.IsNaN(scheda.PAS)));
            // Diastolic pressure is checked through the first-measurement field only.
            listAssistitiPAD = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => !double.IsNaN(scheda.PADiastolicaPrimaMisurazione)));
            listAssistitiColesteroloTotale = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => !double.IsNaN(scheda.ColesteroloTotale)));
            listAssistitiColesteroloHDL = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => !double.IsNaN(scheda.ColesteroloHDL)));
            listAssistitiTrigliceridemia = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => !double.IsNaN(scheda.Trigliceridemia)));
            listAssistitiColesteroloLDL = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => !double.IsNaN(scheda.ColesteroloLDL)));
            listAssistitiUricemia = UltimaSchedaPerAssistito(schedeUltimoAnno.Where(scheda => !double.IsNaN(scheda.Uricemia)));
            // Almeno tre registrazioni di emoglobina glicata nell'ultimo anno: l'ultima scheda di
            // chi ha almeno tre schede con HbA1c.
            List<Assistito> schedeEmoglobinaGlicata = schedeUltimoAnno.Where(scheda => !double.IsNaN(scheda.HbA1c)).ToList();
            // Keeps the latest scheda of each patient who appears at least three times among
            // last-year schede with HbA1c. For each patient the whole list is scanned with
            // AssistitiComparer. Example: HbA1c at visits 2, 5 and 10 months ago keeps the
            // patient; two such visits drop them.
            listAssistitiRegistrazioniEmoglobinaGlicata = UltimaSchedaPerAssistito(schedeEmoglobinaGlicata)
                .Where(assistito => schedeEmoglobinaGlicata.Count(scheda => new AssistitiComparer().Equals(scheda, assistito)) >= 3).ToList();

            // Every follow-up share in this run is taken over totale, so a patient without any
            // qualifying scheda still weighs in the denominator.
            ImpostaRisultato(labelPercentualePazientiTreRegistrazioniEmoglobinaGlicata, listAssistitiRegistrazioniEmoglobinaGlicata.Count, totale);
            ImpostaRisultato(labelPercentualePazientiUnaRegistrazioneBMI, listAssistitiRegistrazioneBMI.Count, totale);
            ImpostaRisultato(labelPercentualePazientiConUnaRegistrazioneCirconferenzaAddome, listAssistitiCirconferenzaAddome.Count, totale);
            ImpostaRisultato(labelPercentualePazientiFumatori, listAssistitiFumatori.Count, totale);
            // Il pulsante dell'automonitoraggio elenca solo chi lo pratica.
            ImpostaRisultato(labelPercentualePazientiPromozioneAutomonitoraggio, listAssistitiPromozioneAutomonitoraggio.Count(scheda => scheda.PromozioneAutomonitoraggio.ToUpper() == "PRATICATO"), totale);
            ImpostaRisultato(labelPercentualePazientiPromozioneAttivitaFisica, listAssistitiPromozioneAttivitaFisica.Count, totale);
            ImpostaRisultato(labelPercentualePazientiPromozioneDisassuefazioneFumo, listAssistitiPromozioneDisassuefazioneFumo.Count, totale);
            ImpostaRisultato(labelPercentualePazientiCorrettaAssunzioneAlcool, listAssistitiCorrettaAssunzioneAlcool.Count, totale);
            ImpostaRisultato(labelPercentualePazientiUnaRegistrazioneEmoglobinaGlicata, listAssistitiUnaRegistrazioneEmoglobinaGlicata.Count, totale);
            ImpostaRisultato(labelPercentualePazientiUnaRegistrazioneCreatininemia, listAssistitiRegistrazioneCreatininemia.Count, totale);
            ImpostaRisultato(labelPercentualePazientiUnaRegistrazioneCreatinaClearance, listAssistitiRegistrazioneCreatinaClearanceCockroft.Count, totale);
            ImpostaRisultato(labelPercentualePazientiUnaRegistrazioneMicroalbuminuria, listAssistitiRegistrazioneMicroalbuminuria.Count, totale);
            ImpostaRisultato(labelPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica, listAssistitiRegistrazioneRetinopatiaDiabetica.Count, totale);
            ImpostaRisultato(labelPercentualePazientiUnaRegistrazioneWinsor, listAssistitiRegistrazioneWinsor.Count, totale);
            ImpostaRisultato(labelPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica, listAssistitiRegistrazioneNeuropatiaDiabetica.Count, totale);
            ImpostaRisultato(labelPercentualePazientiUnaRegistrazioneEcocardiografia, listAssistitiRegistrazioneEcocardiografia.Count, totale);
            ImpostaRisultato(labelPercentualePazientiUnaRegistrazioneECG, listAssistitiRegistrazioneECG.Count, totale);
            ImpostaRisultato(labelPercentualePazientiUnaRegistrazioneEOPiedeDiabetico, listAssistitiRegistrazionePiedeDiabetico.Count, totale);
            ImpostaRisultato(labelPercentualePazientiPAS, listAssistitiPAS.Count, totale);
            ImpostaRisultato(labelPercentualePazientiPAD, listAssistitiPAD.Count, totale);
            ImpostaRisultato(labelPercentualePazientiColesteroloTotale, listAssistitiColesteroloTotale.Count, totale);
            ImpostaRisultato(labelPercentualePazientiColesteroloHDL, listAssistitiColesteroloHDL.Count, totale);
            ImpostaRisultato(labelPercentualePazientiTrigliceridemia, listAssistitiTrigliceridemia.Count, totale);
            ImpostaRisultato(labelPercentualePazientiColesteroloLDL, listAssistitiColesteroloLDL.Count, totale);
            ImpostaRisultato(labelPercentualePazientiUricemia, listAssistitiUricemia.Count, totale);
            #endregion

            #region Ultimo valore registrato: BMI, circonferenza addome, emoglobina glicata, pressione, LDL
            // The "Ultima" lists take the latest scheda that has the value from all schede, with
            // no one-year window. The value banded below is therefore the most recent ever
            // recorded.
            listAssistitiRegistrazioneBMIUltima = UltimaSchedaPerAssistito(schede.Where(scheda => !double.IsNaN(scheda.BMI)));
            listAssistitiCirconferenzaAddomeUltima = UltimaSchedaPerAssistito(schede.Where(scheda => !double.IsNaN(scheda.CirconferenzaAddome)));
            listAssistitiEmoglobinaGlicata = UltimaSchedaPerAssistito(schede.Where(scheda => !double.IsNaN(scheda.HbA1c)));
            listAssistitiPASUltima = UltimaSchedaPerAssistito(schede.Where(scheda => !double.IsNaN(scheda.PAS)));
            listAssistitiPADUltima = UltimaSchedaPerAssistito(schede.Where(scheda => !double.IsNaN(scheda.PADiastolicaPrimaMisurazione)));
            // Both pressures must be on the same scheda, so the kept visit can differ from the
            // ones kept in the PAS-only and PAD-only lists.
            listAssistitiPASPAD = UltimaSchedaPerAssistito(schede.Where(scheda => !double.IsNaN(scheda.PAS) && !double.IsNaN(scheda.PADiastolicaPrimaMisurazione)));
            listAssistitiColesteroloLDLUltima = UltimaSchedaPerAssistito(schede.Where(scheda => !double.IsNaN(scheda.ColesteroloLDL)));
            // The diagnosis is checked on the scheda that carries the latest pressure, not on the
            // patient's latest scheda.
            listAssistitiPASDiabete = listAssistitiPASUltima.Where(scheda => scheda.DiagnosiStadiazione.ToUpper() == "DIABETE MELLITO").ToList();
            listAssistitiPADDiabete = listAssistitiPADUltima.Where(scheda => scheda.DiagnosiStadiazione.ToUpper() == "DIABETE MELLITO").ToList();
            listAssistitiColesteroloLDLDiabete = listAssistitiColesteroloLDLUltima.Where(scheda => scheda.DiagnosiStadiazione.ToUpper() == "DIABETE MELLITO").ToList();

            // The four BMI bands are lower-inclusive and together cover every recorded value, so
            // their shares sum to 100%. Example: BMI 27.0 falls in the 27–30 band, not in 25–27.
            int totaleBMI = listAssistitiRegistrazioneBMIUltima.Count;
            ImpostaRisultato(labelPercentualePazientiConBMIMin25, listAssistitiRegistrazioneBMIUltima.Count(scheda => scheda.BMI < 25), totaleBMI);
            ImpostaRisultato(labelPercentualePazientiConBMIFra25e27, listAssistitiRegistrazioneBMIUltima.Count(scheda => scheda.BMI < 27 && scheda.BMI >= 25), totaleBMI);
            ImpostaRisultato(labelPercentualePazientiConBMIFra27e30, listAssistitiRegistrazioneBMIUltima.Count(scheda => scheda.BMI < 30 && scheda.BMI >= 27), totaleBMI);
            ImpostaRisultato(labelPercentualePazientiConBMIMag30, listAssistitiRegistrazioneBMIUltima.Count(scheda => scheda.BMI >= 30), totaleBMI);

            // Waist bands use separate denominators by sex. Patients with the value but without
            // "M" or "F" are left out of both groups.
            int totaleMaschiCA = listAssistitiCirconferenzaAddomeUltima.Count(scheda => scheda.Sesso == "M");
            int totaleFemmineCA = listAssistitiCirconferenzaAddomeUltima.Count(scheda => scheda.Sesso == "F");
            ImpostaRisultato(labelPercentualePazientiConCAMin90, listAssistitiCirconferenzaAddomeUltima.Count(scheda => scheda.Sesso == "M" && scheda.CirconferenzaAddome < 90), totaleMaschiCA);
            ImpostaRisultato(labelPercentualePazientiConCAMag90Min102, listAssistitiCirconferenzaAddomeUltima.Count(scheda => scheda.Sesso == "M" && scheda.CirconferenzaAddome >= 90 && scheda.CirconferenzaAddome <= 102), totaleMaschiCA);
            ImpostaRisultato(labelPercentualePazientiConCAMag102, listAssistitiCirconferenzaAddomeUltima.Count(scheda => scheda.Sesso == "M" && scheda.CirconferenzaAddome >= 102), totaleMaschiCA);
            ImpostaRisultato(labelPercentualePazientiConCAMin80, listAssistitiCirconferenzaAddomeUltima.Count(scheda => scheda.Sesso == "F" && scheda.CirconferenzaAddome < 80), totaleFemmineCA);
            ImpostaRisultato(labelPercentualePazientiConCAMag80Min88, listAssistitiCirconferenzaAddomeUltima.Count(scheda => scheda.Sesso == "F" && scheda.CirconferenzaAddome >= 80 && scheda.CirconferenzaAddome <= 88), totaleFemmineCA);
            ImpostaRisultato(labelPercentualePazientiConCAMag88, listAssistitiCirconferenzaAddomeUltima.Count(scheda => scheda.Sesso == "F" && scheda.CirconferenzaAddome >= 88), totaleFemmineCA);

            // HbA1c bands are upper-inclusive and together cover every value. Example: 7.0 lands
            // in the 6.5–7 band, and 9.0 lands in the 8–9 band.
            int totaleHbA1c = listAssistitiEmoglobinaGlicata.Count;
            ImpostaRisultato(labelPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5, listAssistitiEmoglobinaGlicata.Count(scheda => scheda.HbA1c <= 6.5), totaleHbA1c);
            ImpostaRisultato(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7, listAssistitiEmoglobinaGlicata.Count(scheda => scheda.HbA1c > 6.5 && scheda.HbA1c <= 7), totaleHbA1c);
            ImpostaRisultato(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5, listAssistitiEmoglobinaGlicata.Count(scheda => scheda.HbA1c > 7 && scheda.HbA1c <= 7.5), totaleHbA1c);
            ImpostaRisultato(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8, listAssistitiEmoglobinaGlicata.Count(scheda => scheda.HbA1c > 7.5 && scheda.HbA1c <= 8), totaleHbA1c);
            ImpostaRisultato(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9, listAssistitiEmoglobinaGlicata.Count(scheda => scheda.HbA1c > 8 && scheda.HbA1c <= 9), totaleHbA1c);
            ImpostaRisultato(labelPercentualePazientiConEmoglobinaGlicataHbA1cMag9, listAssistitiEmoglobinaGlicata.Count(scheda => scheda.HbA1c > 9), totaleHbA1c);

            // Good control needs both pressures on one scheda at or below 130/80, over every
            // diagnosis. Example: 130/80 counts, while 130/81 does not.
            ImpostaRisultato(labelPercentualePazientiPAS130PAD80, listAssistitiPASPAD.Count(scheda => scheda.PAS <= 130 && scheda.PADiastolicaPrimaMisurazione <= 80), listAssistitiPASPAD.Count);
            // The systolic bands cover diabetics only and are upper-inclusive. Example: a PAS of
            // 140 falls in the 131–140 band.
            int totalePAS = listAssistitiPASDiabete.Count;
            ImpostaRisultato(labelPercentualePazientiPAS130, listAssistitiPASDiabete.Count(scheda => scheda.PAS <= 130), totalePAS);
            ImpostaRisultato(labelPercentualePazientiPAS131_140, listAssistitiPASDiabete.Count(scheda => scheda.PAS > 130 && scheda.PAS <= 140), totalePAS);
            ImpostaRisultato(labelPercentualePazientiPAS141_150, listAssistitiPASDiabete.Count(scheda => scheda.PAS > 140 && scheda.PAS <= 150), totalePAS);
            ImpostaRisultato(labelPercentualePazientiPAS151_160, listAssistitiPASDiabete.Count(scheda => scheda.PAS > 150 && scheda.PAS <= 160), totalePAS);
            ImpostaRisultato(labelPercentualePazientiPAS160, listAssistitiPASDiabete.Count(scheda => scheda.PAS > 160), totalePAS);

            // LDL bands are lower-inclusive, the opposite of the pressure bands. Example: 160
            // falls in the top band and 100 falls in the 100–129 band; 99.5 falls in 70–99.
            int totaleLDL = listAssistitiColesteroloLDLDiabete.Count;
            ImpostaRisultato(labelPercentualePazientiConCLDL160, listAssistitiColesteroloLDLDiabete.Count(scheda => scheda.ColesteroloLDL >= 160), totaleLDL);
            ImpostaRisultato(labelPercentualePazientiConCLDL130_160, listAssistitiColesteroloLDLDiabete.Count(scheda => scheda.ColesteroloLDL >= 130 && scheda.ColesteroloLDL < 160), totaleLDL);
            ImpostaRisultato(labelPercentualePazientiConCLDL100_129, listAssistitiColesteroloLDLDiabete.Count(scheda => scheda.ColesteroloLDL >= 100 && scheda.ColesteroloLDL < 130), totaleLDL);
            ImpostaRisultato(labelPercentualePazientiConCLDL70_99, listAssistitiColesteroloLDLDiabete.Count(scheda => scheda.ColesteroloLDL >= 70 && scheda.ColesteroloLDL < 100), totaleLDL);
            ImpostaRisultato(labelPercentualePazientiConCLDL70, listAssistitiColesteroloLDLDiabete.Count(scheda => scheda.ColesteroloLDL < 70), totaleLDL);
            #endregion

            #region Fattori di rischio multipli (diabetici)
            // Come in CalcoloAudit, la stessa scheda deve avere tutti i valori e la diagnosi di
            // diabete mellito; il fumo deve essere indicato come true o false.
            List<Assistito> schedeDiabete = schede.Where(scheda => scheda.DiagnosiStadiazione.ToUpper() == "DIABETE MELLITO").ToList();
            // Reads the XML rather than the Assistito list so that only schede whose Fumo element
            // exists and parses as a boolean are kept. Missing or unreadable smoking data then
            // belongs to neither the smoker nor the non-smoker group. The diagnosis filter is
            // applied before the latest scheda is picked.
            List<Assistito> fumoDiabete = UltimaSchedaPerAssistito(from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                  where scheda.Element("Fumo") != null && Boolean.TryParse(scheda.Element("Fumo").Value, out resultTryBoolean)
                                                                  select new Assistito(scheda) into scheda
                                                                  where scheda.DiagnosiStadiazione.ToUpper() == "DIABETE MELLITO"
                                                                  select scheda);
            // Both groups are shown over totaleDiabete, the diabetics by latest scheda. The two
            // shares can sum to less than 100% when smoking is unknown or the diagnosis differs
            // between schede.
            listAssistitiFumatoriDiabete = fumoDiabete.Where(scheda => scheda.Fumo).ToList();
            listAssistitiNonFumatoriDiabete = fumoDiabete.Where(scheda => !scheda.Fumo).ToList();
            // Each combination keeps a patient's latest diabetic scheda that holds all the named
            // values together. The "Fumo" variants also require smoking on that same scheda.
            listAssistitiHb1AcPASLDL = UltimaSchedaPerAssistito(schedeDiabete.Where(scheda => !double.IsNaN(scheda.HbA1c) && !double.IsNaN(scheda.PAS) && !double.IsNaN(scheda.ColesteroloLDL)));
            listAssistitiHb1AcPASLDLFumo = UltimaSchedaPerAssistito(schedeDiabete.Where(scheda => !double.IsNaN(scheda.HbA1c) && !double.IsNaN(scheda.PAS) && !double.IsNaN(scheda.ColesteroloLDL) && scheda.Fumo));
            listAssistitiHb1AcPAS = UltimaSchedaPerAssistito(schedeDiabete.Where(scheda => !double.IsNaN(scheda.HbA1c) && !double.IsNaN(scheda.PAS)));
            listAssistitiHb1AcPASFumo = UltimaSchedaPerAssistito(schedeDiabete.Where(scheda => !double.IsNaN(scheda.HbA1c) && !double.IsNaN(scheda.PAS) && scheda.Fumo));
            listAssistitiHb1AcLDL = UltimaSchedaPerAssistito(schedeDiabete.Where(scheda => !double.IsNaN(scheda.HbA1c) && !double.IsNaN(scheda.ColesteroloLDL)));
            listAssistitiHb1AcLDLFumo = UltimaSchedaPerAssistito(schedeDiabete.Where(scheda => !double.IsNaN(scheda.HbA1c) && !double.IsNaN(scheda.ColesteroloLDL) && scheda.Fumo));
            // Il pulsante mostra questo elenco così com'è: la soglia HbA1c > 7 sta qui.
            listAssistitiHb1AcFumo = UltimaSchedaPerAssistito(schedeDiabete.Where(scheda => !double.IsNaN(scheda.HbA1c) && scheda.Fumo)).Where(scheda => scheda.HbA1c > 7).ToList();

            // Every share in this block is taken over totaleDiabete, not over the size of the list
            // being counted.
            ImpostaRisultato(labelPercentualePazientiDiabeteFumatori, listAssistitiFumatoriDiabete.Count, totaleDiabete);
            ImpostaRisultato(labelPercentualePazientiDiabeteNonFumatori, listAssistitiNonFumatoriDiabete.Count, totaleDiabete);
            // All thresholds are strict. Example: HbA1c 7.2, PAS 135 and LDL 100 is not counted,
            // because the LDL is not above 100.
            ImpostaRisultato(labelPercentualePazientiHb1Ac7PAS130LDL100, listAssistitiHb1AcPASLDL.Count(scheda => scheda.HbA1c > 7 && scheda.PAS > 130 && scheda.ColesteroloLDL > 100), totaleDiabete);
            ImpostaRisultato(labelPercentualePazientiHb1Ac7PAS130LDL100Fumo, listAssistitiHb1AcPASLDLFumo.Count(scheda => scheda.HbA1c > 7 && scheda.PAS > 130 && scheda.ColesteroloLDL > 100), totaleDiabete);
            ImpostaRisultato(labelPercentualePazientiHb1Ac7PAS130, listAssistitiHb1AcPAS.Count(scheda => scheda.HbA1c > 7 && scheda.PAS > 130), totaleDiabete);
            ImpostaRisultato(labelPercentualePazientiHb1Ac7PAS130Fumo, listAssistitiHb1AcPASFumo.Count(scheda => scheda.HbA1c > 7 && scheda.PAS > 130), totaleDiabete);
            ImpostaRisultato(labelPercentualePazientiHb1Ac7LDL100, listAssistitiHb1AcLDL.Count(scheda => scheda.HbA1c > 7 && scheda.ColesteroloLDL > 100), totaleDiabete);
            ImpostaRisultato(labelPercentualePazientiHb1Ac7LDL100Fumo, listAssistitiHb1AcLDLFumo.Count(scheda => scheda.HbA1c > 7 && scheda.ColesteroloLDL > 100), totaleDiabete);
            // The HbA1c threshold is already inside this list, so the whole list is counted.
            ImpostaRisultato(labelPercentualePazientiHb1Ac7Fumo, listAssistitiHb1AcFumo.Count, totaleDiabete);
            #endregion

            #region Danno d'organo
            // Organ-damage figures use the latest scheda with each finding, with no time limit.
            listAssistitiRegistrazioneMicroalbuminuriaUltima = UltimaSchedaPerAssistito(schede.Where(scheda => !double.IsNaN(scheda.Microalbuminuria)));
            // Trattati con ACE-inibitori: un farmaco della scheda con codice ATC C09A o C09B, come
            // in hasBaseDataConsolidatoSpigaMicro.
            listAssistitiMicroalbuminuriaTrattati = UltimaSchedaPerAssistito(from scheda in elencoPazientiMedico.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                                                            where scheda.Elements("Farmaci").Elements("Farmaco").Any(farmaco => farmaco.Element("codice_atc_significativo") != null && (farmaco.Element("codice_atc_significativo").Value.Contains("C09A") || farmaco.Element("codice_atc_significativo").Value.Contains("C09B")))
                                                                            select new Assistito(scheda) into scheda
                                                                            where !double.IsNaN(scheda.Microalbuminuria)
                                                                            select scheda);
            listAssistitiRegistrazioneCreatinaClearanceCockroftUltima = UltimaSchedaPerAssistito(schede.Where(scheda => !double.IsNaN(scheda.Cockroft)));
            listAssistitiPlacche = UltimaSchedaPerAssistito(schede.Where(scheda => scheda.Placche != string.Empty));
            listAssistitiRetinopatia = UltimaSchedaPerAssistito(schede.Where(scheda => scheda.Retinopatia != string.Empty));
            listAssistitiRegistrazioneEcocardiografiaUltima = UltimaSchedaPerAssistito(schede.Where(scheda => scheda.Ecocardiografia != string.Empty));
            listAssistitiRegistrazioneECGUltima = UltimaSchedaPerAssistito(schede.Where(scheda => scheda.ECG != string.Empty));
            listAssistitiRegistrazioneNeuropatiaDiabeticaUltima = UltimaSchedaPerAssistito(schede.Where(scheda => scheda.Neuropatia != string.Empty));

            // Shared by both the at-or-above-30 share and the at-or-below-30 share. The same count
            // of at least 30 also serves as the denominator of the treated share.
            int totaleMicroalbuminuria = listAssistitiRegistrazioneMicroalbuminuriaUltima.Count;
            int microalbuminuriaMag30 = listAssistitiRegistrazioneMicroalbuminuriaUltima.Count(scheda => scheda.Microalbuminuria >= 30);
            ImpostaRisultato(labelPercentualePazientiMicroalbuminuriaMag30, microalbuminuriaMag30, totaleMicroalbuminuria);
            // The numerator comes from the treated list's own latest schede, while the denominator
            // counts untreated and treated patients with a latest value of at least 30. Example: 4
            // treated out of 10 gives 40.00 %.
            ImpostaRisultato(labelPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori, listAssistitiMicroalbuminuriaTrattati.Count(scheda => scheda.Microalbuminuria >= 30), microalbuminuriaMag30);
            ImpostaRisultato(labelPercentualePazientiMicroalbuminuriaMin30, listAssistitiRegistrazioneMicroalbuminuriaUltima.Count(scheda => scheda.Microalbuminuria < 30), totaleMicroalbuminuria);
            // A clearance of exactly 60 counts in the at-or-above band.
            ImpostaRisultato(labelPercentualePazientiCockroftMag60, listAssistitiRegistrazioneCreatinaClearanceCockroftUltima.Count(scheda => scheda.Cockroft >= 60), listAssistitiRegistrazioneCreatinaClearanceCockroftUltima.Count);
            ImpostaRisultato(labelPercentualePazientiCockroftMin60, listAssistitiRegistrazioneCreatinaClearanceCockroftUltima.Count(scheda => scheda.Cockroft < 60), listAssistitiRegistrazioneCreatinaClearanceCockroftUltima.Count);
            // Text findings are matched upper-cased and exactly. Any other non-empty text still
            // enlarges the denominator, so paired shares can sum to less than 100%.
            ImpostaRisultato(labelPercentualePazientiPlacchePresenti, listAssistitiPlacche.Count(scheda => scheda.Placche.ToUpper() == "PRESENTI"), listAssistitiPlacche.Count);
            ImpostaRisultato(labelPercentualePazientiPlaccheAssenti, listAssistitiPlacche.Count(scheda => scheda.Placche.ToUpper() == "ASSENTI"), listAssistitiPlacche.Count);
            ImpostaRisultato(labelPercentualePazientiRetinopatiaAssente, listAssistitiRetinopatia.Count(scheda => scheda.Retinopatia.ToUpper() == "ASSENTE"), listAssistitiRetinopatia.Count);
            ImpostaRisultato(labelPercentualePazientiRetinopatiaNonProliferativa, listAssistitiRetinopatia.Count(scheda => scheda.Retinopatia.ToUpper() == "NON PROLIFERATIVA"), listAssistitiRetinopatia.Count);
            ImpostaRisultato(labelPercentualePazientiRetinopatiaProliferativa, listAssistitiRetinopatia.Count(scheda => scheda.Retinopatia.ToUpper() == "PROLIFERATIVA"), listAssistitiRetinopatia.Count);
            ImpostaRisultato(labelPercentualePazientiFERidotta, listAssistitiRegistrazioneEcocardiografiaUltima.Count(scheda => scheda.Ecocardiografia.ToUpper() == "FUORI NORMA"), listAssistitiRegistrazioneEcocardiografiaUltima.Count);
            // The text must match "F.E.NORM." exactly, including the dots; a different spelling
            // counts only in the denominator.
            ImpostaRisultato(labelPercentualePazientiFENormale, listAssistitiRegistrazioneEcocardiografiaUltima.Count(scheda => scheda.Ecocardiografia.ToUpper() == "F.E.NORM."), listAssistitiRegistrazioneEcocardiografiaUltima.Count);
            ImpostaRisultato(labelPercentualePazientiECGFuoriNorma, listAssistitiRegistrazioneECGUltima.Count(scheda => scheda.ECG.ToUpper() == "FUORI NORMA"), listAssistitiRegistrazioneECGUltima.Count);
            ImpostaRisultato(labelPercentualePazientiECGNormale, listAssistitiRegistrazioneECGUltima.Count(scheda => scheda.ECG.ToUpper() == "NORMALE"), listAssistitiRegistrazioneECGUltima.Count);
            ImpostaRisultato(labelPercentualePazientiNeuropatiaAssente, listAssistitiRegistrazioneNeuropatiaDiabeticaUltima.Count(scheda => scheda.Neuropatia.ToUpper() == "ASSENTE"), listAssistitiRegistrazioneNeuropatiaDiabeticaUltima.Count);
            ImpostaRisultato(labelPercentualePazientiNeuropatiaPresente, listAssistitiRegistrazioneNeuropatiaDiabeticaUltima.Count(scheda => scheda.Neuropatia.ToUpper() == "PRESENTE"), listAssistitiRegistrazioneNeuropatiaDiabeticaUltima.Count);
            #endregion

            #region Terapia in corso
            // Takes the latest scheda with any therapy text, so the denominator below includes
            // therapies outside the mapped list.
            listAssistitiTerapiaInCorso = UltimaSchedaPerAssistito(schede.Where(scheda => scheda.TerapiaInCorso != string.Empty));

            // Stessi testi che confrontano i pulsanti btnFiltraPercentualePazientiTrattatiCon*.
            Dictionary<Label, string> terapie = new Dictionary<Label, string>
            {
                { labelPercentualePazientiTrattatiConMetformina, "METFORMINA" },
                { labelPercentualePazientiTrattatiConAntidiabeticiOrali, "ANTIDIABETICI ORALI" },
                { labelPercentualePazientiTrattatiConInsulina, "INSULINA" },
                { labelPercentualePazientiTrattatiConAntidiabeticiOraliInsulina, "ANTIDIABETICI ORALI + INSULINA" },
                { labelPercentualePazientiTrattatiConCombinazioneInsuline, "COMBINAZIONE INSULINE" },
                { labelPercentualePazientiTrattatiConSulfaniluree, "SULFANILUREA" },
                { labelPercentualePazientiTrattatiConGlitazoni, "GLITAZONE" },
                { labelPercentualePazientiTrattatiConRepaglinide, "REPAGLINIDE" },
                { labelPercentualePazientiTrattatiConAcarbose, "ACARBOSE" },
                { labelPercentualePazientiTrattatiConMetforminaESulfaniluree, "METFORMINA + SULFANILUREA" },
                { labelPercentualePazientiTrattatiConMetforminaEGlitazoni, "METFORMINA + GLITAZONE" },
                { labelPercentualePazientiTrattatiConSulfanilureeEGlitazoni, "SULFANILUREA + GLITAZONE" },
                { labelPercentualePazientiTrattatiConInsulinaIntermedia, "INSULINA INTERMEDIA" },
                { labelPercentualePazientiTrattatiConInsulinaLenta, "INSULINA LENTA" },
                { labelPercentualePazientiTrattatiConInsulinaRapida, "INSULINA RAPIDA" },
                { labelPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera, "METFORMINA + INSULINA INTERM. SERA" },
                { labelPercentualePazientiTrattatiConMetforminaEInsulina, "METFORMINA + INSULINA" },
                { labelPercentualePazientiTrattatiConAltriipoglicemizzanti, "ALTRI IPOGLICEMIZZANTI" },
                { labelPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti, "ALTRE ASSOCIAZ. IPOGLICEM." }
            };
            // Each label is computed on its own from its text, so the order of entries in the
            // dictionary does not matter.
            foreach (KeyValuePair<Label, string> terapia in terapie)
            {
                // The match is exact after upper-casing, so combination texts stay separate. A
                // patient on "METFORMINA + INSULINA" is not counted under "METFORMINA" or
                // "INSULINA".
                ImpostaRisultato(terapia.Key, listAssistitiTerapiaInCorso.Count(scheda => scheda.TerapiaInCorso.ToUpper() == terapia.Value), listAssistitiTerapiaInCorso.Count);
            }
            #endregion

            // Le performance SIMG e Piemonte leggono elencoPazientiMedico, appena cambiato dai filtri.
            // Ognuna nel proprio try, come nei gestori TextChanged: un errore del calcolo SIMG
            // (schede senza elementi che legge) non lascia le performance Piemonte del filtro
            // precedente.
            try
            {
                // Runs only after all the labels and lists above have been set. Any exception is
                // swallowed, leaving that section as the failed calculation left it.
                CalcolaPerformanceSIMG();
            }
            catch
            {
            }
            try
            {
                // Runs whether or not the SIMG step failed. It depends on the raw patient count in
                // labelRisultatoTotalePazienti having been written earlier in this method.
                CalcolaPerformancePiemonte();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Per ogni assistito tiene la scheda con la visita più recente.
        /// </summary>
        private static List<Assistito> UltimaSchedaPerAssistito(IEnumerable<Assistito> schede)
        {
            // Sorting by visit date, newest first, and then applying Distinct with
            // AssistitiComparer keeps the first scheda met for each assistito, which is the newest
            // one. Because the sort is stable, on equal visit dates the scheda earlier in the
            // input wins.
            return schede.OrderByDescending(scheda => scheda.DataVisita).Distinct(new AssistitiComparer()).ToList();
        }

        /// <summary>
        /// Tag = numero di pazienti, Content = percentuale sul totale ("P2").
        /// </summary>
        private static void ImpostaRisultato(Label label, int numero, int totale)
        {
            // The raw count goes into Tag, so code that reads a label can tell patients from
            // percentage.
            label.Tag = numero.ToString();
            // Example: 3 out of 8 gives 0.375, formatted with two decimals as 37.50 %. A zero
            // total shows 0% instead of dividing by zero, and the symbol placement follows the
            // current culture.
            label.Content = (totale > 0 ? Convert.ToDouble(numero) / totale : 0).ToString("P2");
        }
    }
}
