/*
 * Builds audit sets of patient cards for a WPF window by filtering the XML cards held in
 * App.DBManagerRemoto.storico. CalcoloAudit first reads the responsible doctor from the current
 * patient's study XML. It then runs a long series of LINQ to XML queries over the same card
 * collection, each ending in ToList or Count, so every query enumerates storico again on its own.
 * The earlier queries keep only cards whose Autore equals that doctor, while the later ones cover
 * the whole archive and combine presence checks, Boolean, Double and DateTime parse guards, and a
 * visit-date window measured from DateTime.Now.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Linq; 
using System.Windows.Threading;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Audit.xaml
    /// </summary>
    public partial class Audit : Window
    {
        /// <summary>
        /// Creates the audit window. The constructor does no data work, so in the code here the
        /// card queries run only when CalcoloAudit is invoked.
        /// </summary>
        public Audit()
        {
            // InitializeComponent builds the element tree declared in Audit.xaml, and named
            // controls from that markup are null until this call returns.
            InitializeComponent();
        }


        /// <summary>
        /// Computes the audit card sets for the responsible doctor and for the whole archive. It
        /// takes no parameters: its inputs are the current patient's study XML and the shared
        /// App.DBManagerRemoto.storico collection, so both must be available before it runs. Every
        /// result is a local built in strict sequence, so an exception raised by the study lookup
        /// or by any query stops all the steps after it.
        /// </summary>
        private void CalcoloAudit()
        {
            // Out target for every Double.TryParse inside the query predicates. All the lambdas
            // capture this one local, and a card passes on the success flag of the parse alone.
            // Each parsed number is overwritten by the next card.
            double resultTryDouble;
            // Out target for Boolean.TryParse. In every predicate the TryParse comes before
            // Convert.ToBoolean, so Convert only sees strings it can parse. A value such as "si"
            // fails the condition and drops the card instead of throwing FormatException.
            bool resultTryBoolean;
            // Out target for DateTime.TryParse, and unlike the other two it is read back. Within
            // one card's predicate the && chain runs left to right, so the TryParse on DataVisita
            // writes this local just before DateTime.Now.Subtract reads it. This holds because
            // each ToList evaluates the cards one at a time on the calling thread.
            DateTime resultTryDateTime;

            // Loads the current patient's study as XML from Window1.Paziente.Study. Load or parse
            // errors propagate out of CalcoloAudit as exceptions.
            XElement xStudio = XElement.Load(Window1.Paziente.Study);
            // The doctor's name is later compared with each card's Autore by exact, case-sensitive
            // string equality. If the study has no MedicoResponsabile child, Element returns null
            // and reading Value throws NullReferenceException before any query runs.
            string medico = xStudio.Element("MedicoResponsabile").Value;


            // Doctor's cards in the main audit population. Because && binds tighter than ||, the
            // test inside the outer parentheses reads (ELL clause && Spiga clause) || diagnosis
            // clause. Each enrollment clause passes when its element is missing or parses as
            // false, and a present but unparseable value fails it. For example, a doctor's card
            // with ArruolatoELL "True" and DiagnosiStadiazione "Diabete Mellito" still passes
            // through the diagnosis branch, while the same card with diagnosis "ipertensione" is
            // dropped. The query is deferred until the ToList that follows.
            var thisQuery = (from scheda in App.DBManagerRemoto.storico
                             where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico &&
                             ((scheda.Element("ArruolatoELL") == null || scheda.Element("ArruolatoELL") != null &&
                             Boolean.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) &&
                             !Convert.ToBoolean(scheda.Element("ArruolatoELL").Value)) &&
                             (scheda.Element("ArruolatoSpiga") == null || scheda.Element("ArruolatoSpiga") != null &&
                             Boolean.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) &&
                             !Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value)) || (scheda.Element("DiagnosiStadiazione") != null &&
                             scheda.Element("DiagnosiStadiazione").Value.ToLower() == "diabete mellito"))
                             select scheda);

            #region estrazione dati
            // ToList runs the deferred query once and stores the matching card references. Cards
            // added to or removed from storico afterwards do not change which cards this list
            // holds.
            List<XElement> queryResults = thisQuery.ToList<XElement>();

            // Doctor's cards whose ArruolatoELL parses to true. Boolean parsing ignores case and
            // surrounding whitespace, so "TRUE" and " true " count, while "1" fails the TryParse
            // and the card is skipped.
            List<XElement> queryResultsCowpertura = (from scheda in App.DBManagerRemoto.storico
                                                     where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico &&
                                                     scheda.Element("ArruolatoELL") != null && Boolean.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) &&
                            Convert.ToBoolean(scheda.Element("ArruolatoELL").Value)
                                           select scheda).ToList<XElement>();

            // Applies the same enrollment test to ArruolatoSpiga. A card marked true in both
            // fields appears in this list and in queryResultsCowpertura, so the two lists can
            // overlap.
            List<XElement> queryResultsCowpertura2 = (from scheda in App.DBManagerRemoto.storico
                                                      where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico &&
                                                      scheda.Element("ArruolatoSpiga") != null && Boolean.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) &&
                                                       Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value)
                                                      select scheda).ToList<XElement>();

            // Doctor's cards where ConsensoGestioneIntegrata exists and its Value is not the empty
            // string. An empty element such as <ConsensoGestioneIntegrata/> has Value "" and
            // fails, while a value made only of whitespace passes. Value joins all descendant
            // text, so nested child content also counts.
            List<XElement> countXspace1 = (from scheda in App.DBManagerRemoto.storico
                                           where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico &&
                                           scheda.Element("ConsensoGestioneIntegrata") != null && scheda.Element("ConsensoGestioneIntegrata").Value != String.Empty
                                           select scheda).ToList<XElement>();

            // Uses exactly the filter of countXspace1, so it holds the same cards in a separate
            // list instance.
            List<XElement> countXspace2 = (from scheda in App.DBManagerRemoto.storico
                                           where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico &&
                                           scheda.Element("ConsensoGestioneIntegrata") != null && scheda.Element("ConsensoGestioneIntegrata").Value != String.Empty
                                           select scheda).ToList<XElement>();
            // Same consent filter again. Each ToList enumerates storico again and re-evaluates the
            // predicate for every card.
            List<XElement> countXspace3 = (from scheda in App.DBManagerRemoto.storico
                                           where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico &&
                                           scheda.Element("ConsensoGestioneIntegrata") != null && scheda.Element("ConsensoGestioneIntegrata").Value != String.Empty
                                           select scheda).ToList<XElement>();

            // countXspace4 through countXspace10, together with countXspace12 and countXspace14,
            // all repeat this doctor-plus-consent filter and give equal lists.
            List<XElement> countXspace4 = (from scheda in App.DBManagerRemoto.storico
                                           where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico &&
                                           scheda.Element("ConsensoGestioneIntegrata") != null && scheda.Element("ConsensoGestioneIntegrata").Value != String.Empty
                                           select scheda).ToList<XElement>();
            // Same consent filter. The Autore null check comes first, so a card without Autore is
            // excluded before Value is read, instead of throwing.
            List<XElement> countXspace5 = (from scheda in App.DBManagerRemoto.storico
                                           where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico &&
                                           scheda.Element("ConsensoGestioneIntegrata") != null && scheda.Element("ConsensoGestioneIntegrata").Value != String.Empty
                                           select scheda).ToList<XElement>();

            // Same consent filter. The Element lookup is by local name only, so a
            // ConsensoGestioneIntegrata element in an XML namespace is not found and the card is
            // left out.
            List<XElement> countXspace6 = (from scheda in App.DBManagerRemoto.storico
                                           where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico &&
                                           scheda.Element("ConsensoGestioneIntegrata") != null && scheda.Element("ConsensoGestioneIntegrata").Value != String.Empty
                                           select scheda).ToList<XElement>();

            // Same consent filter. Element returns only the first child with that name, so if a
            // card has duplicate consent elements only the first one decides.
            List<XElement> countXspace7 = (from scheda in App.DBManagerRemoto.storico
                                           where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico &&
                                           scheda.Element("ConsensoGestioneIntegrata") != null && scheda.Element("ConsensoGestioneIntegrata").Value != String.Empty
                                           select scheda).ToList<XElement>();

            // Same consent filter, evaluated against storico as it stands at this moment of the
            // method.
            List<XElement> countXspace8 = (from scheda in App.DBManagerRemoto.storico
                                           where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico &&
                                           scheda.Element("ConsensoGestioneIntegrata") != null && scheda.Element("ConsensoGestioneIntegrata").Value != String.Empty
                                           select scheda).ToList<XElement>();

            // Same consent filter, with the same case-sensitive match on the doctor's name.
            List<XElement> countXspace9 = (from scheda in App.DBManagerRemoto.storico
                                           where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico &&
                                           scheda.Element("ConsensoGestioneIntegrata") != null && scheda.Element("ConsensoGestioneIntegrata").Value != String.Empty
                                           select scheda).ToList<XElement>();

            // Same consent filter. It is the last of the consecutive repeats before the unfiltered
            // doctor list.
            List<XElement> countXspace10 = (from scheda in App.DBManagerRemoto.storico
                                            where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico &&
                                            scheda.Element("ConsensoGestioneIntegrata") != null && scheda.Element("ConsensoGestioneIntegrata").Value != String.Empty
                                            select scheda).ToList<XElement>();

            // All cards authored by the doctor, with no other condition. Every consent-filtered
            // list above is a subset of this one.
            List<XElement> countXspace11 = (from scheda in App.DBManagerRemoto.storico
                                            where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico
                                            select scheda).ToList<XElement>();

            // Same doctor-plus-consent filter as countXspace1.
            List<XElement> countXspace12 = (from scheda in App.DBManagerRemoto.storico
                                            where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico &&
                                            scheda.Element("ConsensoGestioneIntegrata") != null && scheda.Element("ConsensoGestioneIntegrata").Value != String.Empty
                                            select scheda).ToList<XElement>();

            // Same as countXspace11: every card whose Autore equals the doctor.
            List<XElement> countXspace13 = (from scheda in App.DBManagerRemoto.storico
                                            where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico
                                            select scheda).ToList<XElement>();

            // Same doctor-plus-consent filter as countXspace1.
            List<XElement> countXspace14 = (from scheda in App.DBManagerRemoto.storico
                                            where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico &&
                                            scheda.Element("ConsensoGestioneIntegrata") != null && scheda.Element("ConsensoGestioneIntegrata").Value != String.Empty
                                            select scheda).ToList<XElement>();

            // Same as countXspace11: every card whose Autore equals the doctor.
            List<XElement> countXspace15 = (from scheda in App.DBManagerRemoto.storico
                                            where scheda.Element("Autore") != null && scheda.Element("Autore").Value == medico
                                            select scheda).ToList<XElement>();

            // Runs the main-population test over the whole archive without the Autore restriction.
            // With no outer parentheses, the || separates the whole enrollment part from the
            // diagnosis part, giving the same (ELL && Spiga) || diagnosis grouping as the first
            // query. The diagnosis is compared after ToLower, so "DIABETE MELLITO" matches but a
            // value with extra spaces does not.
            List<XElement> countXspace16 = (from scheda in App.DBManagerRemoto.storico
                                            where (scheda.Element("ArruolatoELL") == null || scheda.Element("ArruolatoELL") != null &&
                             Boolean.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) &&
                             !Convert.ToBoolean(scheda.Element("ArruolatoELL").Value)) &&
                             (scheda.Element("ArruolatoSpiga") == null || scheda.Element("ArruolatoSpiga") != null &&
                             Boolean.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) &&
                             !Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value)) || (scheda.Element("DiagnosiStadiazione") != null &&
                             scheda.Element("DiagnosiStadiazione").Value.ToLower() == "diabete mellito")
                                            select scheda).ToList<XElement>();

            // Archive-wide counterpart of queryResultsCowpertura, with no author filter. The
            // doctor's ELL-enrolled cards are therefore a subset of this list.
            List<XElement> nSchedeArruolateELL = (from scheda in App.DBManagerRemoto.storico
                                                  where scheda.Element("ArruolatoELL") != null && Boolean.TryParse(scheda.Element("ArruolatoELL").Value, out resultTryBoolean) &&
                                                  Convert.ToBoolean(scheda.Element("ArruolatoELL").Value)
                                                  select scheda).ToList<XElement>();

            // Archive-wide Spiga enrollment. The doctor's Spiga-enrolled cards in
            // queryResultsCowpertura2 are a subset of it.
            List<XElement> nSchedeArruolateSpiga = (from scheda in App.DBManagerRemoto.storico
                                                    where scheda.Element("ArruolatoSpiga") != null && Boolean.TryParse(scheda.Element("ArruolatoSpiga").Value, out resultTryBoolean) &&
                                                    Convert.ToBoolean(scheda.Element("ArruolatoSpiga").Value)
                                                    select scheda).ToList<XElement>();

            // Cards whose MCVIschemia parses to true and whose diagnosis equals "DIABETE MELLITO"
            // after ToUpper. The diagnosis is checked only after the ischemia flag passes, and a
            // missing DiagnosiStadiazione excludes the card.
            List<XElement> nSchedeConMCVIschemia = (from scheda in App.DBManagerRemoto.storico
                                                    where scheda.Element("MCVIschemia") != null && Boolean.TryParse(scheda.Element("MCVIschemia").Value, out resultTryBoolean) &&
                                          Convert.ToBoolean(scheda.Element("MCVIschemia").Value) && (scheda.Element("DiagnosiStadiazione") != null &&
                             scheda.Element("DiagnosiStadiazione").Value.ToUpper() == "DIABETE MELLITO")
                                                    select scheda).ToList<XElement>();


            // Counts, rather than lists, the cards whose Eta parses as a double under the current
            // culture. Count forces the enumeration at once. For example, "67" is counted and "67
            // anni" is not.
            int nSchedeConEta = (from scheda in App.DBManagerRemoto.storico
                                 where scheda.Element("Eta") != null && Double.TryParse(scheda.Element("Eta").Value, out resultTryDouble)
                                 select scheda).Count();

            // Cards with a numeric HbA1c and a DataVisita less than 365 days before now. A visit
            // 200 days ago gives TotalDays 200 and passes, while one 400 days ago fails. A
            // DataVisita in the future gives negative TotalDays and also passes. The window
            // follows the local clock at the moment ToList runs.
            List<XElement> nSchedeConEmogloninaGlicataNonScaduta = (from scheda in App.DBManagerRemoto.storico
                                                                    where scheda.Element("EmoglobinaGlicataHbA1c") != null && Double.TryParse(scheda.Element("EmoglobinaGlicataHbA1c").Value, out resultTryDouble) &&
                                                                          scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                          DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                                    select scheda).ToList<XElement>();


            // Same yearly rule for BMI. The date checked is the card's single DataVisita, not a
            // date per measurement, so every dated list in this method ages by the same visit
            // date.
            List<XElement> nSchedeConBmiNonScaduto = (from scheda in App.DBManagerRemoto.storico
                                                      where scheda.Element("BMI") != null && Double.TryParse(scheda.Element("BMI").Value, out resultTryDouble) &&
                                                            scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                            DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                      select scheda).ToList<XElement>();

            // BMI cards with no date condition. Every card in nSchedeConBmiNonScaduto is also in
            // this list, since that query adds only the date test.
            List<XElement> nSchedeConBmi = (from scheda in App.DBManagerRemoto.storico
                                            where scheda.Element("BMI") != null && Double.TryParse(scheda.Element("BMI").Value, out resultTryDouble)
                                            select scheda).ToList<XElement>();

            // Abdominal circumference within the yearly window. Double.TryParse follows the thread
            // culture, so which decimal separator is accepted depends on the locale the program
            // runs under.
            List<XElement> nSchedeConCirconferenzaAddomeNonScaduto = (from scheda in App.DBManagerRemoto.storico
                                                                      where scheda.Element("CirconferenzaAddome") != null && Double.TryParse(scheda.Element("CirconferenzaAddome").Value, out resultTryDouble) &&
                                                                            scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                            DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                                      select scheda).ToList<XElement>();

            // Undated counterpart of the circumference list, so it is a superset of
            // nSchedeConCirconferenzaAddomeNonScaduto.
            List<XElement> nSchedeConCirconferenzaAddome = (from scheda in App.DBManagerRemoto.storico
                                                            where scheda.Element("CirconferenzaAddome") != null && Double.TryParse(scheda.Element("CirconferenzaAddome").Value, out resultTryDouble)
                                                            select scheda).ToList<XElement>();

            // Smokers, meaning Fumo parses to true. A card whose Fumo is missing or unparseable
            // falls in neither this list nor the non-smoker list.
            List<XElement> nSchedeConFumo = (from scheda in App.DBManagerRemoto.storico
                                             where scheda.Element("Fumo") != null && Boolean.TryParse(scheda.Element("Fumo").Value, out resultTryBoolean) &&
                                                   Convert.ToBoolean(scheda.Element("Fumo").Value)
                                             select scheda).ToList();

            // Non-smokers, meaning Fumo parses to false. For example, "True" goes to
            // nSchedeConFumo, "false" comes here, and "no" goes to neither.
            List<XElement> nSchedeConNonFumo = (from scheda in App.DBManagerRemoto.storico
                                                where scheda.Element("Fumo") != null && Boolean.TryParse(scheda.Element("Fumo").Value, out resultTryBoolean) &&
                                                      !Convert.ToBoolean(scheda.Element("Fumo").Value)
                                                select scheda).ToList();

            // Smokers whose DisassuefazioneFumo is ELARGITO or FEEDBACK POSITIVO, compared without
            // regard to case through ToUpper. Any other value, including an empty one, leaves the
            // card out, so this is a subset of nSchedeConFumo.
            List<XElement> nSchedeConFumoNonAtivo = (from scheda in App.DBManagerRemoto.storico
                                                     where scheda.Element("Fumo") != null && Boolean.TryParse(scheda.Element("Fumo").Value, out resultTryBoolean) &&
                                                     Convert.ToBoolean(scheda.Element("Fumo").Value) && scheda.Element("DisassuefazioneFumo") != null &&
                                                     (scheda.Element("DisassuefazioneFumo").Value.ToUpper() == "ELARGITO" || scheda.Element("DisassuefazioneFumo").Value.ToUpper() == "FEEDBACK POSITIVO")
                                                     select scheda).ToList<XElement>();

            // Creatinine values parsed as numbers on cards visited within the last 365 days. Only
            // numeric form is tested, not the range of the value.
            List<XElement> nSchedeConCreatininemiaNonScaduto = (from scheda in App.DBManagerRemoto.storico
                                                                where scheda.Element("Creatininemia") != null && Double.TryParse(scheda.Element("Creatininemia").Value, out resultTryDouble) &&
                                                                      scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                      DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                                select scheda).ToList<XElement>();

            // Cockcroft creatinine clearance within the yearly window. A card with a negative or
            // zero value still passes as long as the text parses.
            List<XElement> nSchedeConCreatininaClearanceCockroftNonScaduto = (from scheda in App.DBManagerRemoto.storico
                                                                              where scheda.Element("CreatininaClearanceCockroft") != null && Double.TryParse(scheda.Element("CreatininaClearanceCockroft").Value, out resultTryDouble) &&
                                                                                    scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                                    DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                                              select scheda).ToList<XElement>();

            // Undated clearance list, which contains every card of
            // nSchedeConCreatininaClearanceCockroftNonScaduto.
            List<XElement> nSchedeConCreatininaClearanceCockroft = (from scheda in App.DBManagerRemoto.storico
                                                                    where scheda.Element("CreatininaClearanceCockroft") != null && Double.TryParse(scheda.Element("CreatininaClearanceCockroft").Value, out resultTryDouble)
                                                                    select scheda).ToList<XElement>();

            // Microalbuminuria within the yearly window, with the same DataVisita parse and date
            // test as the other dated lists.
            List<XElement> nSchedeConMicroalbuminuriaNonScaduto = (from scheda in App.DBManagerRemoto.storico
                                                                   where scheda.Element("Microalbuminuria") != null && Double.TryParse(scheda.Element("Microalbuminuria").Value, out resultTryDouble) &&
                                                                         scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                         DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                                   select scheda).ToList<XElement>();

            // Undated microalbuminuria list, a superset of the dated one.
            List<XElement> nSchedeConMicroalbuminuria = (from scheda in App.DBManagerRemoto.storico
                                                         where scheda.Element("Microalbuminuria") != null && Double.TryParse(scheda.Element("Microalbuminuria").Value, out resultTryDouble)
                                                         select scheda).ToList<XElement>();

            // Counts only RetinopatiaDiabetica equal to PROLIFERATIVA, in any case, on cards
            // visited in the last year. Other retinopathy values are left out, unlike the
            // neuropathy and ECG lists, which accept any non-empty text.
            List<XElement> nSchedeConRetinopatiaDiabeticaNonScaduto = (from scheda in App.DBManagerRemoto.storico
                                                                       where scheda.Element("RetinopatiaDiabetica") != null && scheda.Element("RetinopatiaDiabetica").Value.ToUpper() == "PROLIFERATIVA" &&
                                                                       scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                             DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                                       select scheda).ToList<XElement>();

            // Numeric Winsor value on a card visited within the yearly window.
            List<XElement> nSchedeConWinsorNonScaduto = (from scheda in App.DBManagerRemoto.storico
                                                         where scheda.Element("Winsor") != null && Double.TryParse(scheda.Element("Winsor").Value, out resultTryDouble) &&
                                                               scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                  DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                         select scheda).ToList<XElement>();

            // Any non-empty NeuropatiaDiabetica text with a visit in the last year. Comparing with
            // "" matches String.Empty, so a value made only of spaces still passes.
            List<XElement> nSchedeConPatologiaNeuropatica = (from scheda in App.DBManagerRemoto.storico
                                                             where scheda.Element("NeuropatiaDiabetica") != null && scheda.Element("NeuropatiaDiabetica").Value != "" &&
                                                             scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                  DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                             select scheda).ToList<XElement>();

            // Echocardiography uses a 1095-day window, which is 3 × 365. An echo recorded about
            // 730 days ago still counts, while the other exams here expire after 365 days.
            List<XElement> nSchedeConEcocardiografiaNonScaduta = (from scheda in App.DBManagerRemoto.storico
                                                                  where scheda.Element("Ecocardiografia") != null && scheda.Element("Ecocardiografia").Value != "" &&
                                                                  scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                        DateTime.Now.Subtract(resultTryDateTime).TotalDays < 1095
                                                                  select scheda).ToList<XElement>();

            // Any non-empty ECG text on a card visited within 365 days.
            List<XElement> nSchedeConECGNonScaduto = (from scheda in App.DBManagerRemoto.storico
                                                      where scheda.Element("ECG") != null && scheda.Element("ECG").Value != "" &&
                                                      scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                  DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                      select scheda).ToList<XElement>();

            // Any non-empty PiedeDiabetico text on a card visited within 365 days.
            List<XElement> nSchedeConPiedeDiabeticoNonScaduto = (from scheda in App.DBManagerRemoto.storico
                                                                 where scheda.Element("PiedeDiabetico") != null && scheda.Element("PiedeDiabetico").Value != "" &&
                                                                 scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                  DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                                 select scheda).ToList<XElement>();

            // Systolic pressure parsed as a number with a visit in the last year.
            List<XElement> nSchedeConPressioneArterialeSistolicaNonScaduto = (from scheda in App.DBManagerRemoto.storico
                                                                              where scheda.Element("PAS") != null && Double.TryParse(scheda.Element("PAS").Value, out resultTryDouble) &&
                                                                                    scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                                    DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                                              select scheda).ToList<XElement>();

            // Undated systolic list, a superset of
            // nSchedeConPressioneArterialeSistolicaNonScaduto.
            List<XElement> nSchedeConPressioneArterialeSistolica = (from scheda in App.DBManagerRemoto.storico
                                                                    where scheda.Element("PAS") != null && Double.TryParse(scheda.Element("PAS").Value, out resultTryDouble)
                                                                    select scheda).ToList<XElement>();

            // Diastolic pressure parsed as a number with a visit in the last year.
            List<XElement> nSchedeConPressioneArterialeDiastolicaNonScaduto = (from scheda in App.DBManagerRemoto.storico
                                                                               where scheda.Element("PAD") != null && Double.TryParse(scheda.Element("PAD").Value, out resultTryDouble) &&
                                                                                     scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                                     DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                                               select scheda).ToList<XElement>();

            // Undated diastolic list, a superset of the dated one.
            List<XElement> nSchedeConPressioneArterialeDiastolica = (from scheda in App.DBManagerRemoto.storico
                                                                     where scheda.Element("PAD") != null && Double.TryParse(scheda.Element("PAD").Value, out resultTryDouble)
                                                                     select scheda).ToList<XElement>();

            // Requires both PAS and PAD to parse and the visit to fall within the year. The second
            // DataVisita test parses the same element again and gets the same date, so the result
            // holds the cards present in both the dated systolic and dated diastolic lists.
            List<XElement> nSchedeConPressioneArterialeNonScaduto = (from scheda in App.DBManagerRemoto.storico
                                                                     where scheda.Element("PAS") != null && Double.TryParse(scheda.Element("PAS").Value, out resultTryDouble)
                                                                     && scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                     DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                                     && scheda.Element("PAD") != null && Double.TryParse(scheda.Element("PAD").Value, out resultTryDouble)
                                                                     && scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                     DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                                     select scheda).ToList<XElement>();

            // Total cholesterol with a numeric value and a visit within 365 days.
            List<XElement> nSchedeConColesterolemiaTotaleNonScaduto = (from scheda in App.DBManagerRemoto.storico
                                                                       where scheda.Element("ColesteroloTotale") != null && Double.TryParse(scheda.Element("ColesteroloTotale").Value, out resultTryDouble) &&
                                                                             scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                             DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                                       select scheda).ToList<XElement>();

            // HDL cholesterol with a numeric value and a visit within 365 days.
            List<XElement> nSchedeConColesterolemiaHDLNonScaduto = (from scheda in App.DBManagerRemoto.storico
                                                                    where scheda.Element("ColesteroloHDL") != null && Double.TryParse(scheda.Element("ColesteroloHDL").Value, out resultTryDouble) &&
                                                                          scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                          DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                                    select scheda).ToList<XElement>();

            // Triglycerides with a numeric value and a visit within 365 days.
            List<XElement> nSchedeConTrigliceridemiaNonScaduto = (from scheda in App.DBManagerRemoto.storico
                                                                  where scheda.Element("Trigliceridemia") != null && Double.TryParse(scheda.Element("Trigliceridemia").Value, out resultTryDouble) &&
                                                                        scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                        DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                                  select scheda).ToList<XElement>();

            // LDL cholesterol with a numeric value and a visit within 365 days.
            List<XElement> nSchedeConColesterolemiaLDLNonScaduto = (from scheda in App.DBManagerRemoto.storico
                                                                    where scheda.Element("ColesteroloLDL") != null && Double.TryParse(scheda.Element("ColesteroloLDL").Value, out resultTryDouble) &&
                                                                          scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                          DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                                    select scheda).ToList<XElement>();

            // Undated LDL list, which contains every card of
            // nSchedeConColesterolemiaLDLNonScaduto.
            List<XElement> nSchedeConColesterolemiaLDL = (from scheda in App.DBManagerRemoto.storico
                                                          where scheda.Element("ColesteroloLDL") != null && Double.TryParse(scheda.Element("ColesteroloLDL").Value, out resultTryDouble)
                                                          select scheda).ToList<XElement>();

            // Uric acid with a numeric value and a visit within 365 days.
            List<XElement> nSchedeConUricemiaNonScaduto = (from scheda in App.DBManagerRemoto.storico
                                                           where scheda.Element("Uricemia") != null && Double.TryParse(scheda.Element("Uricemia").Value, out resultTryDouble) &&
                                                                    scheda.Element("DataVisita") != null && DateTime.TryParse(scheda.Element("DataVisita").Value, out resultTryDateTime) &&
                                                                          DateTime.Now.Subtract(resultTryDateTime).TotalDays < 365
                                                           select scheda).ToList<XElement>();

            // Undated HbA1c list, a superset of nSchedeConEmogloninaGlicataNonScaduta.
            List<XElement> nSchedeConEmoglobinaGlicata = (from scheda in App.DBManagerRemoto.storico
                                                          where scheda.Element("EmoglobinaGlicataHbA1c") != null && Double.TryParse(scheda.Element("EmoglobinaGlicataHbA1c").Value, out resultTryDouble)
                                                          select scheda).ToList<XElement>();

            // Diabetic cards on which HbA1c, PAS and LDL all parse as numbers. Only presence and
            // numeric form are tested, no value is compared with a threshold, and DataVisita is
            // not checked. The diagnosis is compared after ToUpper, so "diabete mellito" in any
            // case matches.
            List<XElement> nSchedeConObiettivoHbA1c = (from scheda in App.DBManagerRemoto.storico
                                                       where scheda.Element("EmoglobinaGlicataHbA1c") != null && Double.TryParse(scheda.Element("EmoglobinaGlicataHbA1c").Value, out resultTryDouble) &&
                                                       scheda.Element("PAS") != null && Double.TryParse(scheda.Element("PAS").Value, out resultTryDouble) &&
                                                       scheda.Element("ColesteroloLDL") != null && Double.TryParse(scheda.Element("ColesteroloLDL").Value, out resultTryDouble) &&
                                                       scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value.ToUpper() == "DIABETE MELLITO"
                                                       select scheda).ToList<XElement>();

            // Adds to nSchedeConObiettivoHbA1c the condition that Fumo parses to true, so this
            // list is a subset of it. An unparseable Fumo drops the card.
            List<XElement> nSchedeConObiettivoHbA1c2 = (from scheda in App.DBManagerRemoto.storico
                                                        where scheda.Element("EmoglobinaGlicataHbA1c") != null && Double.TryParse(scheda.Element("EmoglobinaGlicataHbA1c").Value, out resultTryDouble) &&
                                                        scheda.Element("PAS") != null && Double.TryParse(scheda.Element("PAS").Value, out resultTryDouble) &&
                                                        scheda.Element("ColesteroloLDL") != null && Double.TryParse(scheda.Element("ColesteroloLDL").Value, out resultTryDouble) &&
                                                        scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value.ToUpper() == "DIABETE MELLITO" &&
                                                        scheda.Element("Fumo") != null && Boolean.TryParse(scheda.Element("Fumo").Value, out resultTryBoolean) &&
                                                        Convert.ToBoolean(scheda.Element("Fumo").Value)
                                                        select scheda).ToList<XElement>();

            // Drops the LDL requirement of nSchedeConObiettivoHbA1c and keeps HbA1c, PAS and
            // diagnosis, so that list is a subset of this one.
            List<XElement> nSchedeConObiettivoHbA1c3 = (from scheda in App.DBManagerRemoto.storico
                                                        where scheda.Element("EmoglobinaGlicataHbA1c") != null && Double.TryParse(scheda.Element("EmoglobinaGlicataHbA1c").Value, out resultTryDouble) &&
                                                        scheda.Element("PAS") != null && Double.TryParse(scheda.Element("PAS").Value, out resultTryDouble) &&
                                                        scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value.ToUpper() == "DIABETE MELLITO"
                                                        select scheda).ToList<XElement>();

            // Adds the smoker condition to nSchedeConObiettivoHbA1c3. Because it lacks the LDL
            // test, every card of nSchedeConObiettivoHbA1c2 is also here.
            List<XElement> nSchedeConObiettivoHbA1c4 = (from scheda in App.DBManagerRemoto.storico
                                                        where scheda.Element("EmoglobinaGlicataHbA1c") != null && Double.TryParse(scheda.Element("EmoglobinaGlicataHbA1c").Value, out resultTryDouble) &&
                                                        scheda.Element("PAS") != null && Double.TryParse(scheda.Element("PAS").Value, out resultTryDouble) &&
                                                        scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value.ToUpper() == "DIABETE MELLITO" &&
                                                        scheda.Element("Fumo") != null && Boolean.TryParse(scheda.Element("Fumo").Value, out resultTryBoolean) &&
                                                        Convert.ToBoolean(scheda.Element("Fumo").Value)
                                                        select scheda).ToList<XElement>();
            #endregion

        }
    }
}
