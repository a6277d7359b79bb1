/*
 * Holds the state shared by the Audit window's partial class: the full patient XML document, its
 * filtered copy, a readiness flag, sixty-one lists of Assistito declared together, and the
 * GridView column sorted last. Only fields appear in this part; no method here assigns or reads
 * them.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Linq;
using CarlosAg.ExcelXmlWriter;

namespace Quick_Diabete_2
{
    public partial class Audit : Window
    {
        /// <summary>
        /// Whole patient card document; elencoPazientiMedico is the filtered subset of its cards,
        /// so the two must stay distinct objects for the filters to have a source to draw from.
        /// </summary>
        XDocument elencoPazienti;
        /// <summary>
        /// The cards of elencoPazienti that pass the window's author, consent and project filters,
        /// set by CalcolaRisultati; the SIMG and Piemonte performances and the audit dates read it.
        /// </summary>
        XDocument elencoPazientiMedico;
        /// <summary>
        /// As a bool field it starts false, and nothing in this part sets it, so it reads false
        /// until some code in the class assigns true.
        /// </summary>
        bool auditPronto;

        /// <summary>
        /// None of these lists has an initializer, so each one is null until assigned; reading
        /// Count or iterating one before it is built throws NullReferenceException. Several come in
        /// pairs, a plain name and one ending in Ultima, such as BMI and BMIUltima.
        /// </summary>
        List<Assistito> listAssistitiGestitiConQuick,
            listAssistitiDiabete,
            listAssistitiRischioDiabete,
            listAssistitiAlterataGlicemiaADigiuno,
            listAssistitiRidottaTolleranzaAlGlucosio,
            listAssistitiDiabeteEMCV,
            listAssistitiConRilevazioneEta,
            listAssistitiConRilevazioneSesso,
            listAssistitiRegistrazioniEmoglobinaGlicata,
            listAssistitiUnaRegistrazioneEmoglobinaGlicata,
            listAssistitiRegistrazioneBMI,
            listAssistitiRegistrazioneBMIUltima,
            listAssistitiCirconferenzaAddome,
            listAssistitiCirconferenzaAddomeUltima,
            listAssistitiFumatori,
            listAssistitiPromozioneAutomonitoraggio,
            listAssistitiPromozioneAttivitaFisica,
            listAssistitiPromozioneDisassuefazioneFumo,
            listAssistitiCorrettaAssunzioneAlcool,
            listAssistitiRegistrazioneCreatininemia,
            listAssistitiRegistrazioneCreatinaClearanceCockroft,
            listAssistitiRegistrazioneCreatinaClearanceCockroftUltima,
            listAssistitiRegistrazioneMicroalbuminuria,
            listAssistitiRegistrazioneMicroalbuminuriaUltima,
            listAssistitiMicroalbuminuriaTrattati,
            listAssistitiRegistrazioneRetinopatiaDiabetica,
            listAssistitiRegistrazioneWinsor,
            listAssistitiRegistrazioneNeuropatiaDiabetica,
            listAssistitiRegistrazioneNeuropatiaDiabeticaUltima,
            listAssistitiRegistrazioneEcocardiografia,
            listAssistitiRegistrazioneEcocardiografiaUltima,
            listAssistitiRegistrazioneECG,
            listAssistitiRegistrazioneECGUltima,
            listAssistitiRegistrazionePiedeDiabetico,
            listAssistitiPAD,
            listAssistitiPADUltima,
            listAssistitiPAS,
            listAssistitiPASUltima,
            listAssistitiColesteroloTotale,
            listAssistitiColesteroloHDL,
            listAssistitiTrigliceridemia,
            listAssistitiColesteroloLDL,
            listAssistitiColesteroloLDLUltima,
            listAssistitiUricemia,
            listAssistitiEmoglobinaGlicata,
            listAssistitiHb1AcPASLDL,
            listAssistitiHb1AcPASLDLFumo,
            listAssistitiHb1AcPAS,
            listAssistitiHb1AcPASFumo,
            listAssistitiHb1AcLDL,
            listAssistitiHb1AcFumo,
            listAssistitiHb1AcLDLFumo,
            listAssistitiPASPAD,
            listAssistitiPASDiabete,
            listAssistitiPADDiabete,
            listAssistitiColesteroloLDLDiabete,
            listAssistitiFumatoriDiabete,
            listAssistitiNonFumatoriDiabete,
            listAssistitiPlacche,
            listAssistitiRetinopatia,
            listAssistitiTerapiaInCorso;

        /// <summary>
        /// Starts null, the value held before any column has been recorded here.
        /// </summary>
        GridViewColumn lastColumnSorted = null;
    }
}
