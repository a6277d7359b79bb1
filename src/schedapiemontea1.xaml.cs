/*
 * Loads a diabetes audit XML file from the user's Personal folder and repairs its text so it can
 * be parsed. It then reduces the visit records to one summary row per patient for display,
 * printing and spreadsheet export. When the window finishes initializing, EndInit calls LoadXML,
 * which sends the file through ClearUpXML: plain string replacements first, then three regex
 * passes (ReplaceLinefeed, ErrorTags, CheckTags), and finally an XmlReader over the result.
 * RiempiRegistro fills registroPazientiQuick from the parsed document, taking each measure from
 * the latest visit that recorded it, and that list becomes the listView source. The print menu
 * hands the same list and the header text boxes to a StampaSchedaA1 window, and the export menu
 * writes the listView rows to a workbook; the two text-change handlers keep the prevalence label
 * in step with the patient-count boxes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using System.Globalization;
using CarlosAg.ExcelXmlWriter;
using Microsoft.Win32;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per schedapiemontea1.xaml
    /// </summary>
    public partial class SchedaA1 : Window
    {
        /// <summary>
        /// Treats two Assistito records as equal when CodiceFiscale, Nome and Cognome all match, so
        /// records that differ only in visit data count as duplicates.
        /// </summary>
        public class RegistroA1Comparer : IEqualityComparer<Assistito>
        {
            /// <summary>
            /// Both arguments must be non-null, since their fields are read directly; the fields
            /// are compared with string ==, so two null CodiceFiscale values count as equal.
            /// </summary>
            public bool Equals(Assistito x, Assistito y)
            {

                if (x.CodiceFiscale == y.CodiceFiscale && x.Nome == y.Nome && x.Cognome == y.Cognome)
                    return true;

                return false;
            }

            // If Equals() returns true for a pair of objects 
            // then GetHashCode() must return the same value for these objects.

            public int GetHashCode(Assistito obj)
            {

                // The hash is taken from the Assistito's ToString result, so that string must come
                // out identical for any two records that Equals treats as equal.
                return obj.ToString().GetHashCode();
            }

        }

        /// <summary>
        /// Audit document as parsed after ClearUpXML's repairs; it is set once in EndInit and
        /// handed to RiempiRegistro.
        /// </summary>
        private XDocument registroPazienti;
        /// <summary>
        /// One summary row per patient. It is the listView's items source and is passed to the
        /// print window, and it stays null when loading throws or the root lacks the medico
        /// attribute.
        /// </summary>
        private List<RegistroPatologiaA1> registroPazientiQuick;
        /// <summary>
        /// Value of the audit root's medico attribute, stored in EndInit before the registry is
        /// filled.
        /// </summary>
        private string medico = string.Empty;

        public SchedaA1()
        {
            InitializeComponent();
        }
        /// <summary>
        /// MatchEvaluator for the digit-plus-LF pattern: it turns the LF after a digit into a
        /// comma, so "12\n" becomes "12,".
        /// </summary>
        static string ReplaceLinefeed(Match m)
        {
            char linefeed = Convert.ToChar(10);
            char punt = Convert.ToChar(",");
            string lineaRigenerata = m.ToString();
            lineaRigenerata = lineaRigenerata.Replace(linefeed, punt);

            return lineaRigenerata;
        }
        /// <summary>
        /// MatchEvaluator for one single-line element "&lt;Tag ...&gt;content&lt;/Tag&gt;". It
        /// splits the match into opening tag, content and closing tag, strips Italian accented
        /// vowels from the tags, and normalizes numeric content for the listed measurement tags. It
        /// also adds xml:lang="it-IT" to the opening tag when it has none.
        /// </summary>
        static string CheckTags(Match m)
        {
            double valordouble = 0D;
            string inizio;
            string contenuto;
            string finale;
            string righeRisistemate;

            // Italian number format uses a comma as the decimal separator, which is why each
            // numeric block turns dots into commas before parsing.
            CultureInfo culture = new CultureInfo("it-IT");

            string rigaGrezza = m.ToString();

            try
            {
                // The opening tag runs up to the first '>'; if that tag is self-closing, the outer
                // else returns the match unchanged.
                inizio = rigaGrezza.Substring(0, rigaGrezza.IndexOf(">") + 1);

                if (!inizio.EndsWith("/>"))
                {
                    // Content lies between the first '>' and the last '<', and the closing tag
                    // spans from the last '<' to the last '>'. For "<Peso>72.5 kg</Peso>" this
                    // gives "<Peso>", "72.5 kg" and "</Peso>".
                    contenuto = rigaGrezza.Substring(rigaGrezza.IndexOf(">") + 1, rigaGrezza.LastIndexOf("<") - rigaGrezza.IndexOf(">") - 1);
                    finale = rigaGrezza.Substring(rigaGrezza.LastIndexOf("<"), rigaGrezza.LastIndexOf(">") - rigaGrezza.LastIndexOf("<") + 1);

                    // Accents are removed so that a tag written "<Età>" becomes "<Eta>" and
                    // matches the comparisons below; this also renames the element in the parsed
                    // document, while the content keeps its accents.
                    inizio = inizio.Replace("à", "a").Replace("è", "e").Replace("é", "e").Replace("ì", "i").Replace("ò", "o").Replace("ù", "u");
                    finale = finale.Replace("à", "a").Replace("è", "e").Replace("é", "e").Replace("ì", "i").Replace("ò", "o").Replace("ù", "u");

                    // Every numeric tag below gets the same treatment, and empty content is left
                    // alone. Dots become commas, and if the result still does not parse as an
                    // it-IT number, every character other than digits and commas is dropped.
                    // Example: "72.5 kg" becomes "72,5 kg", fails to parse, and ends as "72,5".
                    if (inizio == "<GlicemiaFPG>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }

                    if (inizio == "<Glicemiapstcarico>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<GlicemiaRandom>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<CirconferenzaAddome>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<EmoglobinaGlicataHbA1c>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<PAS>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<PAD>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<ColesteroloHDL>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<ColesteroloTotale>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<Trigliceridemia>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<Uricemia>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<LivelloCLDLpre>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<Creatininemia>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<CreatininaClearanceCockroft>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<Microalbuminuria>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<Winsor>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<AST>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<ALT>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<GGT>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    // Matches tags written with or without the accent, because accents were
                    // already stripped from inizio.
                    if (inizio == "<Eta>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<Peso>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<Altezza>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<BMI>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    if (inizio == "<ColesteroloLDL>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace(".", ",");
                        if (!double.TryParse(contenuto, NumberStyles.Float, culture.NumberFormat,out valordouble))
                        {
                            contenuto = Regex.Replace(contenuto, @"[^0-9,]", "");
                        }
                    }
                    // In notes, comparison signs are spelled out as Italian words so they cannot
                    // be read as markup. The two-character forms are replaced first, otherwise
                    // "<=" would become " minore di =".
                    if (inizio == "<Note>" && contenuto != "")
                    {
                        contenuto = contenuto.Replace("<=", " minore o uguale di ");
                        contenuto = contenuto.Replace(">=", " maggiore o uguale di ");
                        contenuto = contenuto.Replace("<", " minore di ");
                        contenuto = contenuto.Replace(">", " maggiore di ");
                    }
                    if (inizio.EndsWith("/>"))
                    {
                        righeRisistemate = inizio + contenuto + finale;
                    }
                    else
                    {
                        // Adds the Italian language attribute unless the opening tag already
                        // carries xml:lang. Replacing ">" only touches the final bracket, because
                        // inizio was cut at the first '>'. Example: "<Peso>" becomes "<Peso
                        // xml:lang="it-IT">".
                        if (!inizio.Contains("xml:lang"))
                        {
                            righeRisistemate = inizio.Replace(">", " xml:lang=\"it-IT\">") + contenuto + finale;
                        }
                        else
                        {
                            righeRisistemate = inizio + contenuto + finale;
                        }
                    }
                }
                else
                {
                    righeRisistemate = rigaGrezza;
                }
            }
            catch
            {
                // If any split throws, the raw match is kept, so a single odd element does not
                // stop the rewrite of the rest of the file.
                righeRisistemate = rigaGrezza;
            }

            return righeRisistemate;
        }
        /// <summary>
        /// MatchEvaluator for a '&lt;' directly followed by a digit, which XML would read as a bad
        /// tag start: "&lt;5" becomes "minore di 5".
        /// </summary>
        static string ErrorTags(Match m)
        {
            string righeRisistemate = m.ToString();
            righeRisistemate = righeRisistemate.Replace("<", "minore di ");
            return righeRisistemate;
        }

        /// <summary>
        /// Reads the whole file as text, repairs it in memory and returns an XmlReader over the
        /// repaired string; the file on disk is not changed.
        /// </summary>
        static XmlReader ClearUpXML(string fileXML)
        {
            // Matches a digit followed by LF only; with CRLF line endings the CR sits between the
            // digit and the LF, so those breaks are not matched.
            Regex ReplaceLinefeedPattern = new Regex("[0-9]\n");
            // Matches an element whose opening and closing tags are on the same line, because '.'
            // does not cross newlines. Tag names must start with an uppercase ASCII letter, since
            // the pattern is case-sensitive, and the lazy content group stops at the first closing
            // tag.
            Regex CheckTagsPattern = new Regex("<([A-Z][A-Z0-9]*)[^>]*>(.*?)</([A-Z][A-Z0-9]*)[^>]*>");
            Regex ErrorTagsPattern = new Regex("<[0-9]");

            TextReader tr = new StreamReader(fileXML);
            string fileDaRisistemare = tr.ReadToEnd();
            tr.Close();

            // Every "&" is dropped before parsing, so entity references such as "&amp;" also lose
            // their ampersand.
            fileDaRisistemare = fileDaRisistemare.Replace("&", "");
            // Collapses a closing TipoMisurazionePressione tag that is repeated on the next line
            // into one, because a duplicated end tag would make the document malformed.
            fileDaRisistemare = fileDaRisistemare.Replace("</TipoMisurazionePressione>\n</TipoMisurazionePressione>", "</TipoMisurazionePressione>");
            // Comparison signs in text are spelled out before parsing. "< " loses its space, and "
            // >" keeps its leading space; "<=" is handled after "< ", so only an unspaced "<="
            // reaches that line.
            fileDaRisistemare = fileDaRisistemare.Replace("< ", "minore di ");
            fileDaRisistemare = fileDaRisistemare.Replace(" >", " maggiore di");
            fileDaRisistemare = fileDaRisistemare.Replace("<=", "minore o uguale di ");

            // The order matters. Linefeeds after digits are joined first, so content split across
            // lines can fall on one line for CheckTagsPattern. A '<' before a digit is spelled out
            // before CheckTags runs, so such text no longer looks like a tag.
            string primoStep = ReplaceLinefeedPattern.Replace(fileDaRisistemare, ReplaceLinefeed);
            string secondoStep = ErrorTagsPattern.Replace(primoStep, ErrorTags);
            string stringaRisistemata = CheckTagsPattern.Replace(secondoStep, CheckTags);

            // LoadXML passes this reader straight to XDocument.Load.
            XmlReader xrd = XmlReader.Create(new StringReader(stringaRisistemata));
            return xrd;
        }
        /// <summary>
        /// Adds to registro one RegistroPatologiaA1 per patient found in schede. For each measure
        /// it re-queries every SchedaDiabete with that CodiceFiscale whose element exists and
        /// parses with the current culture. It sorts those by DataVisita descending and takes the
        /// first, so each value comes from the latest visit that recorded it, and different
        /// measures may come from different visits. An absent value is stored as Double.NaN.
        /// </summary>
        private void RiempiRegistro(List<RegistroPatologiaA1> registro, XDocument schede, string medico)
        {
            // Receives TryParse results only to satisfy the out parameter; the stored values are
            // read from the Assistito built for each visit.
            double resultTryDouble = Double.NaN;
            // Visits without a CodiceFiscale element are left out of the registry entirely.
            var schedaRiferimento =
                        from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                        where (scheda.Element("CodiceFiscale") != null)
                        select new Assistito(scheda);

            // Sorting newest first before Distinct means that, for each group the comparer treats
            // as one patient, the first record kept is the latest visit. Names and
            // DataArruolamento therefore come from that visit.
            var assistitiOrdinati = schedaRiferimento.OrderByDescending(scheda => scheda.DataVisita).Select(scheda => scheda).Distinct(new AssistitiComparer());

            foreach (Assistito assistito in assistitiOrdinati)
            {
                RegistroPatologiaA1 rpa = new RegistroPatologiaA1();
                rpa.Cognome = assistito.Cognome;
                rpa.Nome = assistito.Nome;
                rpa.CodiceFiscale = assistito.CodiceFiscale;
                rpa.DataArruolamento = assistito.DataArruolamento;
                // These per-measure queries filter on CodiceFiscale alone, not on names, so any
                // visit with the same code supplies values.
                var schedaRiferimentoBMI =
                    from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                    where (scheda.Element("BMI") != null && Double.TryParse(scheda.Element("BMI").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale)
                    select new Assistito(scheda);

                var assistitiOrdinatiBMI = schedaRiferimentoBMI.OrderByDescending(scheda => scheda.DataVisita).Select(scheda => scheda);
                if (assistitiOrdinatiBMI.Count() > 0)
                {
                    rpa.BMI = assistitiOrdinatiBMI.First().BMI;
                }
                else
                {
                    rpa.BMI = Double.NaN;
                }

                var schedaRiferimentoHbA1c =
                    from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                    where (scheda.Element("EmoglobinaGlicataHbA1c") != null && Double.TryParse(scheda.Element("EmoglobinaGlicataHbA1c").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale)
                    select new Assistito(scheda);

                var assistitiOrdinatiHbA1c = schedaRiferimentoHbA1c.OrderByDescending(scheda => scheda.DataVisita).Select(scheda => scheda);
                if (assistitiOrdinatiHbA1c.Count() > 0)
                {
                    rpa.HbA1c = assistitiOrdinatiHbA1c.First().HbA1c;
                    // HbA1c7_5 keeps the value only when it is below 7.5. Example: 7.2 stores 7.2
                    // in both fields, while 8.1 stores 8.1 in HbA1c and NaN in HbA1c7_5.
                    if (rpa.HbA1c < 7.5)
                    {
                        rpa.HbA1c7_5 = rpa.HbA1c;
                    }
                    else
                    {
                        rpa.HbA1c7_5 = Double.NaN;
                    }
                }
                else
                {
                    rpa.HbA1c = Double.NaN;
                    rpa.HbA1c7_5 = Double.NaN;
                }
                var schedaRiferimentoCirconferenzaAddome =
                    from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                    where (scheda.Element("CirconferenzaAddome") != null && Double.TryParse(scheda.Element("CirconferenzaAddome").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale)
                    select new Assistito(scheda);

                var assistitiOrdinatiCirconferenzaAddome = schedaRiferimentoCirconferenzaAddome.OrderByDescending(scheda => scheda.DataVisita).Select(scheda => scheda);
                if (assistitiOrdinatiCirconferenzaAddome.Count() > 0)
                {
                    rpa.CirconferenzaAddome = assistitiOrdinatiCirconferenzaAddome.First().CirconferenzaAddome;
                }
                else
                {
                    rpa.CirconferenzaAddome = Double.NaN;
                }

                var schedaRiferimentoPAS =
                    from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                    where (scheda.Element("PAS") != null && Double.TryParse(scheda.Element("PAS").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale)
                    select new Assistito(scheda);

                var assistitiOrdinatiPAS = schedaRiferimentoPAS.OrderByDescending(scheda => scheda.DataVisita).Select(scheda => scheda);
                if (assistitiOrdinatiPAS.Count() > 0)
                {
                    // PASAll holds the latest systolic value, and PAS keeps it only at 130 or
                    // less: 128 is kept, 135 leaves PAS as NaN.
                    rpa.PASAll = assistitiOrdinatiPAS.First().PAS;
                    if (rpa.PASAll <= 130)
                    {
                        rpa.PAS = rpa.PASAll;
                    }
                    else
                    {
                        rpa.PAS = Double.NaN;
                    }
                }
                else
                {
                    rpa.PASAll = Double.NaN;
                    rpa.PAS = Double.NaN;
                }

                var schedaRiferimentoPAD =
                    from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                    where (scheda.Element("PAD") != null && Double.TryParse(scheda.Element("PAD").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale)
                    select new Assistito(scheda);

                var assistitiOrdinatiPAD = schedaRiferimentoPAD.OrderByDescending(scheda => scheda.DataVisita).Select(scheda => scheda);
                if (assistitiOrdinatiPAD.Count() > 0)
                {
                    // PADAll gets the latest PADiastolicaPrimaMisurazione, and PAD keeps it only
                    // at 80 or less: 78 is kept, 85 leaves PAD as NaN.
                    rpa.PADAll = assistitiOrdinatiPAD.First().PADiastolicaPrimaMisurazione;
                    if (rpa.PADAll <= 80)
                    {
                        rpa.PAD = rpa.PADAll;
                    }
                    else
                    {
                        rpa.PAD = Double.NaN;
                    }
                }
                else
                {
                    rpa.PADAll = Double.NaN;
                    rpa.PAD = Double.NaN;
                }

                var schedaRiferimentoColesteroloLDL =
                    from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                    where (scheda.Element("ColesteroloLDL") != null && Double.TryParse(scheda.Element("ColesteroloLDL").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale)
                    select new Assistito(scheda);

                var assistitiOrdinatiColesteroloLDL = schedaRiferimentoColesteroloLDL.OrderByDescending(scheda => scheda.DataVisita).Select(scheda => scheda);
                if (assistitiOrdinatiColesteroloLDL.Count() > 0)
                {
                    rpa.ColesteroloLDL = assistitiOrdinatiColesteroloLDL.First().ColesteroloLDL;
                    // This bound is strict, unlike the pressure ones: 129.9 is kept in
                    // ColesteroloLDL130, while 130 becomes NaN.
                    if (rpa.ColesteroloLDL < 130)
                    {
                        rpa.ColesteroloLDL130 = rpa.ColesteroloLDL;
                    }
                    else
                    {
                        rpa.ColesteroloLDL130 = Double.NaN;
                    }
                }
                else
                {
                    rpa.ColesteroloLDL = Double.NaN;
                    rpa.ColesteroloLDL130 = Double.NaN;
                }

                var schedaRiferimentoMicroalbuminuria =
                    from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                    where (scheda.Element("Microalbuminuria") != null && Double.TryParse(scheda.Element("Microalbuminuria").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale)
                    select new Assistito(scheda);

                var assistitiOrdinatiMicroalbuminuria = schedaRiferimentoMicroalbuminuria.OrderByDescending(scheda => scheda.DataVisita).Select(scheda => scheda);
                if (assistitiOrdinatiMicroalbuminuria.Count() > 0)
                {
                    rpa.Microalbuminuria = assistitiOrdinatiMicroalbuminuria.First().Microalbuminuria;
                }
                else
                {
                    rpa.Microalbuminuria = Double.NaN;
                }

                var schedaRiferimentoCreatininemia =
                    from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                    where (scheda.Element("Creatininemia") != null && Double.TryParse(scheda.Element("Creatininemia").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale)
                    select new Assistito(scheda);

                var assistitiOrdinatiCreatininemia = schedaRiferimentoCreatininemia.OrderByDescending(scheda => scheda.DataVisita).Select(scheda => scheda);
                if (assistitiOrdinatiCreatininemia.Count() > 0)
                {
                    rpa.Creatininemia = assistitiOrdinatiCreatininemia.First().Creatininemia;
                }
                else
                {
                    rpa.Creatininemia = Double.NaN;
                }

                // Rows are added in the order of assistitiOrdinati, so the most recently visited
                // patient comes first in the list view and the export.
                registro.Add(rpa);
            }
        }
        /// <summary>
        /// Sets the prevalence label to diabetic patients divided by total patients, formatted as a
        /// percentage with two decimals in the current culture. Example: 85 of 1200 gives 0.07083,
        /// shown as 7.08 percent. A total of zero or less leaves the label as it was, and text that
        /// does not parse in either box resets it to zero percent.
        /// </summary>
        private void textBoxAssistiti_Textchanged(object sender, EventArgs e)
        {
            try
            {
                Double tryResult;

                if (Double.TryParse(textBoxAssistiti.Text, out tryResult) && Double.TryParse(textBoxAssistitiDiabetici.Text, out tryResult))
                {
                    if (Convert.ToDouble(textBoxAssistiti.Text) > 0)
                    {
                        labelPrevalenza.Content = (Double.Parse(textBoxAssistitiDiabetici.Text) / Double.Parse(textBoxAssistiti.Text)).ToString("P2");
                    }
                }
                else
                {
                    labelPrevalenza.Content = 0.ToString("P2");
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same computation as the handler for the total box, so editing either box refreshes the
        /// label.
        /// </summary>
        private void textBoxAssistitiDiabetici_Textchanged(object sender, EventArgs e)
        {
            try
            {
                Double tryResult;

                if (Double.TryParse(textBoxAssistiti.Text, out tryResult) && Double.TryParse(textBoxAssistitiDiabetici.Text, out tryResult))
                {
                    if (Convert.ToDouble(textBoxAssistiti.Text) > 0)
                    {
                        labelPrevalenza.Content = (Double.Parse(textBoxAssistitiDiabetici.Text) / Double.Parse(textBoxAssistiti.Text)).ToString("P2");
                    }
                }
                else
                {
                    labelPrevalenza.Content = 0.ToString("P2");
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Makes sure the app folder under the user's Personal folder exists, then loads the
        /// document name plus ".xml" from it through ClearUpXML. On any failure the status bar
        /// reports it and an empty XDocument with no root is returned.
        /// </summary>
        XDocument LoadXML(string document)
        {
            XDocument xmlDocument = new XDocument();
            DirectoryInfo di;
            di = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            // CreateSubdirectory creates the intermediate folders as needed and succeeds when they
            // already exist.
            di.CreateSubdirectory(@"belraRio\QuickDiabete 2");
            try
            {
                xmlDocument = XDocument.Load(ClearUpXML(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\" + document + ".xml"));
                statusBarItem.Content = document + " caricato";
            }
            catch
            {
                statusBarItem.Content = "Impossibile leggere il file " + document;
            }

            return xmlDocument;
        }

        /// <summary>
        /// Loads the audit and builds the registry once base initialization has finished.
        /// </summary>
        public override void EndInit()
        {
            base.EndInit();
            try
            {
                registroPazienti = LoadXML(@"SchedeDiabeteAudit");

                // When LoadXML failed, Root is null and this line throws; the catch below then
                // shows the error text in the status bar.
                if (registroPazienti.Root.Attribute("medico") != null)
                {
                    medico = registroPazienti.Root.Attribute("medico").Value;
                    registroPazientiQuick = new List<RegistroPatologiaA1>();
                    RiempiRegistro(registroPazientiQuick, registroPazienti, medico);
                    // The list is bound only after it is filled; a List does not raise change
                    // notifications, so later changes to it would not refresh the view.
                    listView.ItemsSource = registroPazientiQuick;
                }
                else
                {
                    // Without the medico attribute the registry is not built and the list view
                    // stays empty.
                    MessageBox.Show(@"Non è presente il nominativo del medico nell'audit. Si prega di esportare nuovamente.", "Errore");
                }
            }
            catch (Exception ex2)
            {
                statusBarItem.Content = "ERRORE: " + ex2.Message;
            }
        }

        /// <summary>
        /// Reuses any StampaSchedaA1 already owned by this window by restoring and focusing it;
        /// otherwise it creates one from the registry list and the current header fields. The
        /// header strings are captured at creation, so later edits to the text boxes do not reach a
        /// print window that is already open.
        /// </summary>
        private void menuItemStampaRegistroPatologiaA1_Click(object sender, RoutedEventArgs e)
        {
            bool attivaFinestra = false;

            foreach (Window item in this.OwnedWindows)
            {
                if (item is StampaSchedaA1)
                {
                    item.WindowState = System.Windows.WindowState.Normal;
                    item.Focus();
                    attivaFinestra = true;
                }
            }
            if (!attivaFinestra)
            {
                StampaSchedaA1 stampaSchedaA1 = new StampaSchedaA1(registroPazientiQuick, textBoxDistretto.Text, textBoxEquipe.Text, textBoxMedico.Text, textBoxAssistiti.Text, labelPrevalenza.Content.ToString(), textBoxCAD.Text);
                stampaSchedaA1.Owner = this;
                stampaSchedaA1.Show();
            }
        }

        /// <summary>
        /// Asks for a target path and writes the rows now in listView to a one-sheet workbook built
        /// with CarlosAg.ExcelXmlWriter. The sheet holds a title row, a blank row, five labelled
        /// header lines from the text boxes, two blank rows, a column header row and one row per
        /// patient. Any exception while building or saving is shown in a warning box.
        /// </summary>
        private void menuItemEsportaPatologiaInExcel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));

                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "Registro Patologia Piemonte (*.xls)|*.xls";
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                sfd.FileName = "SchedaA1.xls";

                // ShowDialog returns a nullable bool whose Value is false when the user cancels,
                // in which case nothing is written.
                if (sfd.ShowDialog().Value)
                {
                    Workbook book = new Workbook();
                    // The style names are referenced by string in each WorksheetCell below, so
                    // renaming a style here needs the same change there.
                    WorksheetStyle style = book.Styles.Add("StileTitolo");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 14;
                    style.Font.Bold = true;
                    style.Alignment.Horizontal = StyleHorizontalAlignment.Left;
                    style = book.Styles.Add("HeaderStyle");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 11;
                    style.Font.Bold = true;
                    style.Alignment.Horizontal = StyleHorizontalAlignment.Left;
                    style = book.Styles.Add("Default");
                    style.Font.FontName = "Tahoma";
                    style.Font.Size = 10;

                    Worksheet sheet = book.Worksheets.Add("Scheda A1");
                    // Ten column widths, one for each of the ten cells written in the table header
                    // and in each patient row.
                    sheet.Table.Columns.Add(new WorksheetColumn(150));
                    sheet.Table.Columns.Add(new WorksheetColumn(75));
                    sheet.Table.Columns.Add(new WorksheetColumn(50));
                    sheet.Table.Columns.Add(new WorksheetColumn(50));
                    sheet.Table.Columns.Add(new WorksheetColumn(75));
                    sheet.Table.Columns.Add(new WorksheetColumn(75));
                    sheet.Table.Columns.Add(new WorksheetColumn(40));
                    sheet.Table.Columns.Add(new WorksheetColumn(60));
                    sheet.Table.Columns.Add(new WorksheetColumn(75));
                    sheet.Table.Columns.Add(new WorksheetColumn(75));

                    WorksheetRow r0 = sheet.Table.Rows.Add();
                    r0.Height = 32;
                    r0.Cells.Add(new WorksheetCell("REGISTRO DI PATOLOGIA PIEMONTE - SCHEDA A1", "StileTitolo"));

                    // Blank second row between the title and the header fields.
                    WorksheetRow r10 = sheet.Table.Rows.Add();

                    r10 = sheet.Table.Rows.Add();
                    r10.Cells.Add(new WorksheetCell("DISTRETTO:", "Default"));
                    r10.Cells.Add(new WorksheetCell(textBoxDistretto.Text, "Default"));
                    r10 = sheet.Table.Rows.Add();
                    r10.Cells.Add(new WorksheetCell("EQUIPE TERRITORIALE:", "Default"));
                    r10.Cells.Add(new WorksheetCell(textBoxEquipe.Text, "Default"));
                    r10 = sheet.Table.Rows.Add();
                    r10.Cells.Add(new WorksheetCell("MEDICO MMG:", "Default"));
                    r10.Cells.Add(new WorksheetCell(textBoxMedico.Text, "Default"));
                    r10 = sheet.Table.Rows.Add();
                    r10.Cells.Add(new WorksheetCell("TOTALE ASSISTITI:", "Default"));
                    r10.Cells.Add(new WorksheetCell(textBoxAssistiti.Text, "Default"));
                    r10 = sheet.Table.Rows.Add();
                    r10.Cells.Add(new WorksheetCell("CAD DI RIFERIMENTO:", "Default"));
                    r10.Cells.Add(new WorksheetCell(textBoxCAD.Text, "Default"));

                    // Two blank rows separate the header fields from the column headings.
                    r10 = sheet.Table.Rows.Add();
                    r10 = sheet.Table.Rows.Add();

                    r10 = sheet.Table.Rows.Add();
                    r10.Cells.Add(new WorksheetCell("Pazienti Diabetici", "HeaderStyle"));
                    r10.Cells.Add(new WorksheetCell("Arruolato", "HeaderStyle"));
                    r10.Cells.Add(new WorksheetCell("HbA1c", "HeaderStyle"));
                    r10.Cells.Add(new WorksheetCell("C-LDL", "HeaderStyle"));
                    r10.Cells.Add(new WorksheetCell("PA 130/80", "HeaderStyle"));
                    r10.Cells.Add(new WorksheetCell("Ultima PA", "HeaderStyle"));
                    r10.Cells.Add(new WorksheetCell("BMI", "HeaderStyle"));
                    r10.Cells.Add(new WorksheetCell("Circ.Add.", "HeaderStyle"));
                    r10.Cells.Add(new WorksheetCell("Microalbum.", "HeaderStyle"));
                    r10.Cells.Add(new WorksheetCell("Creatinin.", "HeaderStyle"));

                    // Iterates listView.Items rather than registroPazientiQuick, so the export
                    // follows what the view holds; an item that is not a RegistroPatologiaA1 makes
                    // the cast throw.
                    foreach (RegistroPatologiaA1 item in listView.Items)
                    {
                        WorksheetRow row = sheet.Table.Rows.Add();
                        row.Cells.Add(new WorksheetCell(item.Cognome + " " + item.Nome, "Default"));
                        row.Cells.Add(new WorksheetCell(item.DataArruolamentoString, "Default"));
                        row.Cells.Add(new WorksheetCell(item.EmoglobinaGlicataString, "Default"));
                        row.Cells.Add(new WorksheetCell(item.ColesteroloLDLString, "Default"));
                        // The two pressure columns each join a systolic and a diastolic string
                        // with '/', giving text such as "125/78".
                        row.Cells.Add(new WorksheetCell(item.PASistolicaPrimaMisurazioneString + "/" + item.PADiastolicaPrimaMisurazioneString, "Default"));
                        row.Cells.Add(new WorksheetCell(item.PASAllString + "/" + item.PADAllString, "Default"));
                        row.Cells.Add(new WorksheetCell(item.BMIString, "Default"));
                        row.Cells.Add(new WorksheetCell(item.CirconferenzaAddomeString, "Default"));
                        row.Cells.Add(new WorksheetCell(item.MicroalbuminuriaString, "Default"));
                        row.Cells.Add(new WorksheetCell(item.CreatininemiaString, "Default"));
                    }

                    // Nothing reaches disk until this call, so a failure while building the sheet
                    // leaves no file behind.
                    book.Save(sfd.FileName);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Non è possibile salvare il file: " + ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

    }
}
