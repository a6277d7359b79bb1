/*
 * Builds the audit window: it reads the patients' diabetes records from SchedeDiabeteAudit.xml in
 * the user's documents folder, fills the author, consent and project filters, and asks
 * CalcolaRisultati for the results under the chosen filters. Before parsing, ClearUpXML rewrites
 * the raw file text with plain string replacements and three regex passes (ReplaceLinefeed,
 * ErrorTags, CheckTags), and LoadXML hands the cleaned text to XDocument. The loaded document is
 * kept in elencoPazienti and the root's medico attribute in medico, both shared with the rest of
 * the class. The auditPronto flag is set only after the filters are filled, so the selection
 * handlers recalculate only once the combos hold their items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.IO;
using Microsoft.Win32;
using System.Xml.XPath;
using System.Globalization;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Media.TextFormatting;
using System.Windows.Interop;
using System.Net.Security;
using ZedGraph;
using System.Xml;
using System.Web.Services.Protocols;
using System.Collections;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms.Integration;
using System.Security.Cryptography;
using System.Data.SQLite;
using System.Collections.Concurrent;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Audit.xaml
    /// </summary>
    public partial class Audit : Window
    {
        /// <summary>
        /// Value of the root element's medico attribute; it stays empty when the attribute is
        /// absent or the file fails to load.
        /// </summary>
        private string medico = string.Empty;
        /// <summary>
        /// Filled by InitializeListOfButtons in the constructor before any data is loaded, so it
        /// holds the buttons even when the XML cannot be read.
        /// </summary>
        private List<Button> listOfAllButtons = new List<Button>();
        private ListSortDirection lastDirection = ListSortDirection.Descending;

        /// <summary>
        /// Order matters here: InitializeComponent must create the controls before the button list
        /// and the status bar are used, and the data must be loaded before the filters are filled
        /// from it.
        /// </summary>
        public Audit()
        {
            InitializeComponent();

            InitializeListOfButtons();

            // LoadXML catches its own errors and then returns an empty XDocument whose Root is
            // null. The Root access below then throws, so this catch also handles a missing or
            // unreadable file, and it replaces LoadXML's status text with the exception message.
            try
            {
                elencoPazienti = LoadXML("SchedeDiabeteAudit");

                // The medico attribute is optional; without it medico keeps its empty default.
                if (elencoPazienti.Root.Attribute("medico") != null)
                {
                    medico = elencoPazienti.Root.Attribute("medico").Value;
                }
            }
            catch (Exception e)
            {
                // Returning here leaves the filters empty and auditPronto false, so later
                // selection changes trigger no calculation.
                statusBarItem.Content = "ERRORE: " + e.Message;
                return;
            }

            // Any exception from filling the filters or computing the results is discarded. The
            // window stays open with whatever was filled up to that point.
            try
            {
                // Each fill method selects index 0, which raises SelectionChanged. auditPronto is
                // still false at that moment, so the handlers skip the calculation and it runs
                // only once, below.
                RiempiFiltroAutori();
                RiempiFiltroConsenso();
                RiempiFiltroProgetto();

                // Set only after all three combos have items and a selection, so from here on the
                // handlers recalculate on every change.
                auditPronto = true;

                // The first calculation uses the defaults picked by the fill methods: "Tutti" for
                // author and consent, and "Gestione Diabete" for the project.
                CalcolaRisultati(comboBoxFiltroAutori.Text, comboBoxFiltroConsenso.Text, comboBoxFiltroProgetto.Text);

                // Skipped when CalcolaRisultati throws, because both calls share this try block.
                InserisciDate();
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Initializes <see cref="listOfAllButtons"/>
        /// </summary>
        private void InitializeListOfButtons()
        {
            // Gathers each named filter button into listOfAllButtons; a button that is not added
            // here is absent from that list.
            listOfAllButtons.Add(btnFiltralabelPercentualePazientiECGNormale);
            listOfAllButtons.Add(btnFiltraTotalePazientiDiabete);
            listOfAllButtons.Add(btnFiltraTotalePazientiAlterataGlicemiaADigiuno);
            listOfAllButtons.Add(btnFiltraTotalePazientiRidottaTolleranzaAlGlucosio);
            listOfAllButtons.Add(btnFiltraPercentualeFemmine);
            listOfAllButtons.Add(btnFiltraPercentualeMaschi);
            listOfAllButtons.Add(btnFiltraTotalePazientiFRMultipli);
            listOfAllButtons.Add(btnFiltraPercentualePazientiColesteroloHDL);
            listOfAllButtons.Add(btnFiltraPercentualePazientiColesteroloLDL);
            listOfAllButtons.Add(btnFiltraPercentualePazientiColesteroloTotale);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConBMIFra25e27);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConBMIFra27e30);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConBMIMag30);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConBMIMin25);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConCAMag102);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConCAMag80Min88);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConCAMag88);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConCAMag90Min102);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConCAMin80);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConCAMin90);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConCLDL100_129);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConCLDL130_160);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConCLDL160);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConCLDL70);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConCLDL70_99);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConDiabeteEMCV);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConEmoglobinaGlicataHbA1cMag6_5Min7);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConEmoglobinaGlicataHbA1cMag7_5Min8);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConEmoglobinaGlicataHbA1cMag7Min7_5);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConEmoglobinaGlicataHbA1cMag8Min9);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConEmoglobinaGlicataHbA1cMag9);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConEmoglobinaGlicataHbA1cMin6_5);
            listOfAllButtons.Add(btnFiltraPercentualePazientiConUnaRegistrazioneCirconferenzaAddome);
            listOfAllButtons.Add(btnFiltraPercentualePazientiCorrettaAssunzioneAlcool);
            listOfAllButtons.Add(btnFiltraPercentualePazientiECGFuoriNorma);
            listOfAllButtons.Add(btnFiltraPercentualePazientiFENormale);
            listOfAllButtons.Add(btnFiltraPercentualePazientiFERidotta);
            listOfAllButtons.Add(btnFiltraPercentualePazientiFumatori);
            listOfAllButtons.Add(btnFiltraPercentualePazientiHb1Ac7LDL100);
            listOfAllButtons.Add(btnFiltraPercentualePazientiHb1Ac7PAS130);
            listOfAllButtons.Add(btnFiltraPercentualePazientiHb1Ac7Fumo);
            listOfAllButtons.Add(btnFiltraPercentualePazientiHb1Ac7PAS130LDL100);
            listOfAllButtons.Add(btnFiltraPercentualePazientiHb1Ac7PAS130LDL100Fumo);
            listOfAllButtons.Add(btnFiltraPercentualePazientiHb1Ac7PAS130Fumo);
            listOfAllButtons.Add(btnFiltraPercentualePazientiHb1Ac7LDL100Fumo);
            listOfAllButtons.Add(btnFiltraPercentualePazientiMicroalbuminuriaMag30);
            listOfAllButtons.Add(btnFiltraPercentualePazientiMicroalbuminuriaMag30TrattatiACEInibitori);
            listOfAllButtons.Add(btnFiltraPercentualePazientiMicroalbuminuriaMin30);
            listOfAllButtons.Add(btnFiltraPercentualePazientiNeuropatiaAssente);
            listOfAllButtons.Add(btnFiltraPercentualePazientiNeuropatiaPresente);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPAD);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPAS);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPAS130);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPAS130PAD80);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPAS131_140);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPAS141_150);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPAS151_160);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPAS160);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPlaccheAssenti);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPlacchePresenti);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPromozioneAttivitaFisica);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPromozioneAutomonitoraggio);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPromozioneDisassuefazioneFumo);
            listOfAllButtons.Add(btnFiltraPercentualePazientiRetinopatiaAssente);
            listOfAllButtons.Add(btnFiltraPercentualePazientiRetinopatiaNonProliferativa);
            listOfAllButtons.Add(btnFiltraPercentualePazientiRetinopatiaProliferativa);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConAcarbose);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConAltreAssociazioniIpoglicemizzanti);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConAltriipoglicemizzanti);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConGlitazoni);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConMetformina);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConMetforminaEGlitazoni);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConMetforminaEInsulina);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConMetforminaESulfaniluree);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConSulfaniluree);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConSulfanilureeEGlitazoni);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTreRegistrazioniEmoglobinaGlicata);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrigliceridemia);
            listOfAllButtons.Add(btnFiltraPercentualePazientiUnaRegistrazioneBMI);
            listOfAllButtons.Add(btnFiltraPercentualePazientiUnaRegistrazioneCreatinaClearance);
            listOfAllButtons.Add(btnFiltraPercentualePazientiUnaRegistrazioneEmoglobinaGlicata);
            listOfAllButtons.Add(btnFiltraPercentualePazientiUnaRegistrazioneCreatininemia);
            listOfAllButtons.Add(btnFiltraPercentualePazientiUnaRegistrazioneECG);
            listOfAllButtons.Add(btnFiltraPercentualePazientiUnaRegistrazioneEcocardiografia);
            listOfAllButtons.Add(btnFiltraPercentualePazientiUnaRegistrazioneEOPiedeDiabetico);
            listOfAllButtons.Add(btnFiltraPercentualePazientiUnaRegistrazioneMicroalbuminuria);
            listOfAllButtons.Add(btnFiltraPercentualePazientiUnaRegistrazioneNeuropatiaDiabetica);
            listOfAllButtons.Add(btnFiltraPercentualePazientiUnaRegistrazioneRetinopatiaDiabetica);
            listOfAllButtons.Add(btnFiltraPercentualePazientiUnaRegistrazioneWinsor);
            listOfAllButtons.Add(btnFiltraPercentualePazientiUricemia);
            listOfAllButtons.Add(btnFiltraPercentualeRilevazioneEta);
            listOfAllButtons.Add(btnFiltraPercentualeRilevazioneSesso);
            listOfAllButtons.Add(btnFiltraTotalePazientiBMI);
            listOfAllButtons.Add(btnFiltraTotalePazientiDiabetici);
            listOfAllButtons.Add(btnFiltraTotalePazientiGestitiConQuick);
            listOfAllButtons.Add(btnFiltraTotalePazientiGestitiConQuickEta);
            listOfAllButtons.Add(btnFiltraTotalePazientiTotaleGruppo);
            listOfAllButtons.Add(btnFiltraTotalePazientiTrattati);
            listOfAllButtons.Add(btnFiltraTotalePazientiTerapiaInCorso);
            listOfAllButtons.Add(btnFiltraTotalePazientiUnaRegistrazione);
            listOfAllButtons.Add(btnFiltraPercentualePazientiDiabeteNonFumatori);
            listOfAllButtons.Add(btnFiltraPercentualePazientiDiabeteFumatori);
            listOfAllButtons.Add(btnFiltraPercentualePazientiCockroftMag60);
            listOfAllButtons.Add(btnFiltraPercentualePazientiCockroftMin60);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConAntidiabeticiOrali);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConInsulina);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConAntidiabeticiOraliInsulina);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConCombinazioneInsuline);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConRepaglinide);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConInsulinaIntermedia);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConInsulinaLenta);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConInsulinaRapida);
            listOfAllButtons.Add(btnFiltraPercentualePazientiTrattatiConMetforminaInsulinaIntermediaSera);
            listOfAllButtons.Add(btnFiltraTotalePazientiRischioDiabete);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPAD80);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPAD81_85);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPAD86_90);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPAD91_100);
            listOfAllButtons.Add(btnFiltraPercentualePazientiPAD100);
        }

        /// <summary>
        /// Does nothing until the constructor sets auditPronto. The changed filter's new value
        /// comes from AddedItems and the other two from their Text, so CalcolaRisultati receives
        /// all three current filter values.
        /// </summary>
        private void comboBoxFiltroAutori_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (auditPronto)
            {
                // The as-cast gives null for a non-string item, and the null check then skips the
                // recalculation.
                string comboBoxFiltroAutoriSelectedItem = (e.AddedItems[0] as String);
                if (comboBoxFiltroAutoriSelectedItem != null)
                {
                    CalcolaRisultati(comboBoxFiltroAutoriSelectedItem, comboBoxFiltroConsenso.Text, comboBoxFiltroProgetto.Text);
                }
            }
        }

        /// <summary>
        /// Same pattern as the author handler, with the consent filter as the value taken from the
        /// event.
        /// </summary>
        private void comboBoxFiltroConsenso_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (auditPronto)
            {
                string comboBoxFiltroConsensoSelectedItem = (e.AddedItems[0] as String);
                if (comboBoxFiltroConsensoSelectedItem != null)
                {
                    CalcolaRisultati(comboBoxFiltroAutori.Text, comboBoxFiltroConsensoSelectedItem, comboBoxFiltroProgetto.Text);
                }
            }
        }

        /// <summary>
        /// Same pattern as the author handler, with the project filter as the value taken from the
        /// event.
        /// </summary>
        private void comboBoxFiltroProgetto_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (auditPronto)
            {
                string comboBoxFiltroProgettoSelectedItem = (e.AddedItems[0] as String);
                if (comboBoxFiltroProgettoSelectedItem != null)
                {
                    CalcolaRisultati(comboBoxFiltroAutori.Text, comboBoxFiltroConsenso.Text, comboBoxFiltroProgettoSelectedItem);
                }
            }
        }

        private void RiempiFiltroAutori()
        {
            // Added first so that "Tutti" sits at index 0, the entry selected below.
            comboBoxFiltroAutori.Items.Add("Tutti");

            // XDocument.Elements yields the root only when it is named SchedeDiabete; with any
            // other root name the query is empty and the combo holds only "Tutti". Sorting comes
            // before Distinct, which keeps the first item of each group that AutoreComparer treats
            // as equal, in sequence order, so the list stays sorted by Autore.
            IEnumerable<Assistito> listaAutori = elencoPazienti.Elements("SchedeDiabete").Elements("SchedaDiabete").Select<XElement, Assistito>(scheda => new Assistito(scheda)).OrderBy(scheda => scheda.Autore).Distinct(new AutoreComparer());

            foreach (Assistito autoreScheda in listaAutori)
            {
                comboBoxFiltroAutori.Items.Add(autoreScheda.Autore);
            }
            // Raises SelectionChanged; during construction auditPronto is still false, so no
            // calculation runs.
            comboBoxFiltroAutori.SelectedIndex = 0;
            // Forces a synchronous layout pass before the constructor reads the combo's Text.
            comboBoxFiltroAutori.UpdateLayout();
        }

        private void RiempiFiltroConsenso()
        {
            comboBoxFiltroConsenso.Items.Add("Tutti");

            // Same query as the author list, but sorted by ConsensoInformato and deduplicated with
            // ConsensoComparer.
            IEnumerable<Assistito> listaConsensi = elencoPazienti.Elements("SchedeDiabete").Elements("SchedaDiabete").Select<XElement, Assistito>(scheda => new Assistito(scheda)).OrderBy(scheda => scheda.ConsensoInformato).Distinct(new ConsensoComparer());

            foreach (Assistito consensoScheda in listaConsensi)
            {
                comboBoxFiltroConsenso.Items.Add(consensoScheda.ConsensoInformato);
            }
            comboBoxFiltroConsenso.SelectedIndex = 0;
            comboBoxFiltroConsenso.UpdateLayout();
        }

        private void RiempiFiltroProgetto()
        {
            // Fixed choices that are not read from the data; index 0, "Gestione Diabete", is the
            // default.
            comboBoxFiltroProgetto.Items.Add("Gestione Diabete");
            comboBoxFiltroProgetto.Items.Add("Studio E.L.L.");
            comboBoxFiltroProgetto.Items.Add("Progetto S.Pi.G.A.");
            comboBoxFiltroProgetto.SelectedIndex = 0;
            comboBoxFiltroProgetto.UpdateLayout();
        }


        private static string ReplaceLinefeed(Match m)
        {
            // Evaluator for the digit-then-line-feed pattern: character code 10 is the line feed,
            // which is swapped for a comma, so "5\n" becomes "5,". With CRLF line ends the
            // carriage return sits between the digit and the line feed, so the pattern does not
            // match and nothing changes.
            char tagValue = Convert.ToChar(10);
            char NotaChar = Convert.ToChar(",");

            string str = m.ToString();
            str = str.Replace(tagValue, NotaChar);
            return str;
        }

        private static string CheckTags(Match m)
        {
            // Evaluator for each ValoriInTags match: an opening tag, its text and a closing tag on
            // one line. It splits the match into t1, testo and t2, normalizes the text of the
            // listed numeric tags, rewrites Note text, and rebuilds the element with
            // xml:lang="it-IT" added when it is missing.
            double result = 0.0;
            string t1;
            string testo;
            string t2;
            string replacementString;

            // it-IT uses the comma as its decimal separator, which is why numeric text has its
            // dots turned into commas before TryParse.
            CultureInfo izP = new CultureInfo("it-IT");

            String stringa;

            stringa = m.ToString();

            try
            {
                // t1 is everything up to and including the first '>'. On any failure the match is
                // returned unchanged.
                t1 = stringa.Substring(0, stringa.IndexOf(">") + 1);
            }
            catch
            {
                replacementString = stringa;
                return replacementString;
            }

            #region Controllo di chiusura dei tag
            //Viene dato per scontato che nessun tag si possa aprire ma non chiudere. Prima di usare questa funzione, verificare che questo test sia passato.
            if (!t1.EndsWith("/>"))
            {
                // Example "<PAS>130.5</PAS>": the first '>' is at 4 and the last '<' is at 10, so
                // testo is Substring(5, 5) = "130.5" and t2 is Substring(10, 6) = "</PAS>".
                try
                {
                    testo = stringa.Substring(stringa.IndexOf(">") + 1, stringa.LastIndexOf("<") - stringa.IndexOf(">") - 1);
                    t2 = stringa.Substring(stringa.LastIndexOf("<"), stringa.LastIndexOf(">") - stringa.LastIndexOf("<") + 1);

                    // Accented vowels in both tags become plain ones, so an element written as
                    // <Età> reaches the <Eta> case below and is also written back out as
                    // <Eta>…</Eta>.
                    t1 = t1.Replace("à", "a").Replace("è", "e").Replace("é", "e").Replace("ì", "i").Replace("ò", "o").Replace("ù", "u");
                    t2 = t2.Replace("à", "a").Replace("è", "e").Replace("é", "e").Replace("ì", "i").Replace("ò", "o").Replace("ù", "u");
                }
                catch
                {
                    replacementString = stringa;
                    return replacementString;
                }
                #endregion

                // The match is on the exact opening-tag text, so a numeric tag that carries
                // attributes, such as <PAS a="1">, falls to default and keeps its text unchanged.
                switch (t1)
                {
                    // Every numeric case follows the same steps. Dots become commas, and if the
                    // text still does not parse as an it-IT number, everything except digits and
                    // commas is stripped: "130.5" becomes "130,5" and parses, while "130 mmHg"
                    // fails and becomes "130". Only testo is rewritten; the parsed value in result
                    // is not used. Empty text is left as it is.
                    case "<GlicemiaFPG>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }

                        break;

                    case "<Glicemiapstcarico>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }

                        break;

                    case "<GlicemiaRandom>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }

                        break;

                    case "<CirconferenzaAddome>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }

                        break;

                    case "<EmoglobinaGlicataHbA1c>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }

                        break;

                    case "<PAS>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<PAD>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<ColesteroloHDL>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<ColesteroloTotale>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<Trigliceridemia>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<Uricemia>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<LivelloCLDLpre>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<Creatininemia>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<CreatininaClearanceCockroft>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<Microalbuminuria>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<Winsor>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<AST>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<ALT>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<GGT>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<Eta>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<Peso>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<Altezza>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<BMI>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    case "<ColesteroloLDL>":
                        if (testo != "")
                        {
                            testo = testo.Replace(".", ",");
                            if (!Double.TryParse(testo, NumberStyles.Float, izP.NumberFormat, out result))
                                testo = Regex.Replace(testo, "[^0-9,]", "");
                        }
                        break;

                    // Comparison signs in the note text become words. The two-character forms are
                    // replaced first, because replacing "<" first would turn "<=" into " minore di
                    // =".
                    case "<Note>":
                        //rifinitura del testo
                        if (testo != "")
                        {
                            testo = testo.Replace("<=", " minore o uguale di ");
                            testo = testo.Replace(">=", " maggiore o uguale di ");
                            testo = testo.Replace("<", " minore di ");
                            testo = testo.Replace(">", " maggiore di ");
                        }
                        break;

                    // Tags not listed keep their text unchanged but still receive the xml:lang
                    // attribute below.
                    default:
                        break;
                }
                if (t1.EndsWith("/>"))
                {
                    replacementString = t1 + testo + t2;
                }
                else if (!t1.Contains("xml:lang"))
                {
                    // t1 contains only one '>', the one at its end, so "<Note a=\"1\">" becomes
                    // "<Note a=\"1\" xml:lang=\"it-IT\">".
                    replacementString = t1.Replace(">", " xml:lang=\"it-IT\">") + testo + t2;
                }
                else
                {
                    replacementString = t1 + testo + t2;
                }
            }
            else
            {
                // When the opening tag ends with "/>", the whole match passes through unchanged.
                replacementString = stringa;
            }
            return replacementString;
        }

        private static string ErrorTags(Match m)
        {
            // Evaluator for '<' followed by a digit, which XML cannot read as the start of a tag
            // because names may not begin with a digit: "<5" becomes "minore di 5".
            String stringa;

            stringa = m.ToString();
            stringa = stringa.Replace("<", "minore di ");

            return stringa;
        }

        private static XmlReader ClearUpXML(String fileXML)
        {
            //definisco le regole
            Regex PaginaADue = new Regex("[0-9]\n");
            // Matches an opening tag whose name starts with an uppercase letter, then its content
            // and the next closing tag. Because '.' does not cross line feeds, only elements on a
            // single line are matched, and the lazy (.*?) stops at the first closing tag that
            // follows.
            Regex ValoriInTags = new Regex("<([A-Z][A-Z0-9]*)[^>]*>(.*?)</([A-Z][A-Z0-9]*)[^>]*>");
            // Matches '<' directly followed by a digit; each match is handed to ErrorTags.
            Regex TagCheInizianoConNumero = new Regex("<[0-9]");

            //inserisco il file XML in una string
            TextReader tr = new StreamReader(fileXML);
            // The whole file is read into memory. If the file is missing, StreamReader throws, and
            // that exception propagates to LoadXML.
            String maciste = tr.ReadToEnd();
            tr.Close();

            //cancello eventuali "E" commerciali
            maciste = maciste.Replace("&", "");

            // Ampersands were just removed outright, so an entity such as &amp; is left as "amp;".
            // This line reduces a closing TipoMisurazionePressione tag repeated on the next line
            // to a single one; only a bare LF between the two tags is matched.
            maciste = maciste.Replace("</TipoMisurazionePressione>\n</TipoMisurazionePressione>", "</TipoMisurazionePressione>");

            // Literal comparison signs in the text are turned into words: "< " and "<=" become
            // phrases, while " >" becomes " maggiore di" with no trailing space. These
            // replacements run before the regex passes, so "< 5" is rewritten here and never
            // reaches ErrorTags.
            maciste = maciste.Replace("< ", "minore di ");
            maciste = maciste.Replace(" >", " maggiore di");
            maciste = maciste.Replace("<=", "minore o uguale di ");

            //elaboro la stringa
            maciste = PaginaADue.Replace(maciste, ReplaceLinefeed);
            maciste = TagCheInizianoConNumero.Replace(maciste, ErrorTags);
            maciste = ValoriInTags.Replace(maciste, CheckTags);

            // The reader reads the cleaned string, not the file itself; nothing is parsed until
            // the caller loads from it.
            XmlReader xmlReader = XmlReader.Create(new StringReader(maciste));
            return xmlReader;
        }

        private XDocument LoadXML(string document)
        {
            // Starts as an empty document, which is what the caller receives when loading fails,
            // so the result is never null.
            XDocument xDocument = new XDocument();
            DirectoryInfo di = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            // Creates both levels of belraRio\QuickDiabete 2 under the documents folder when they
            // are missing; an existing folder is left as it is.
            di.CreateSubdirectory("belraRio\\QuickDiabete 2");
            try
            {
                // The path is the document argument plus ".xml" in that folder, so
                // "SchedeDiabeteAudit" gives …\belraRio\QuickDiabete 2\SchedeDiabeteAudit.xml.
                // XDocument.Load fails here if the cleaned text is still not well-formed XML.
                xDocument = XDocument.Load(ClearUpXML(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\" + document + ".xml"));
                statusBarItem.Content = document + " caricato";
            }
            catch (Exception)
            {
                // Any failure, whether a missing file or bad XML, only changes the status text;
                // the caller must check the returned document itself.
                statusBarItem.Content = "Impossibile leggere il file " + document;
            }

            return xDocument;
        }

    }
}
