/*
 * Loads two XML files from a fixed subfolder of the user's Personal (Documents) folder, rewrites
 * their raw text so that it parses, and fills a print-preview window with one patient's follow-up
 * header. The constructor stores the fiscal code and loads the input sheet and the list of sheets
 * through LoadXML, which calls ClearUpXML. ClearUpXML applies plain string replacements and then
 * three regex passes, whose evaluators ReplaceLinefeed, ErrorTags and CheckTags rewrite each
 * match. The constructor then runs the Calcola methods in a fixed order inside one try block, so
 * an exception escaping any step leaves the later steps unrun. CalcolaInformazioni takes name,
 * enrolment date and onset from the matching records with the greatest value of their sort key,
 * falls back to the input sheet, and copies user settings into the header.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Interaction logic for PrintPreview.xaml
    /// </summary>
    public partial class PrintPreview : Window
    {
        /// <summary>
        /// Fiscal code passed to the constructor. CalcolaInformazioni compares it with each
        /// record's CodiceFiscale and takes a separate branch when it is empty.
        /// </summary>
        string CF = string.Empty;

        public PrintPreview(string codiceFiscale)
        {
            // Set before loading and calculating, so it is already in place when
            // CalcolaInformazioni reads it.
            CF = codiceFiscale;
            // Must run before the Calcola methods, because it creates the controls they write to,
            // such as labelPaziente and textBoxDataConsenso.
            InitializeComponent();
            try
            {
                // If the file is missing or cannot be parsed, LoadXML returns an empty XDocument
                // whose Root is null. Any branch of CalcolaInformazioni that then reads the input
                // sheet throws, and that method's own catch handles it.
                schedaDiabeteInput = LoadXML("SchedaDiabeteInput");
                elencoSchede = LoadXML("ListaSchedeDiabete");

                // Every step receives the same already-cleaned list of sheets. They run strictly
                // in sequence, so an exception escaping one step skips all the steps after it.
                CalcolaInformazioni(elencoSchede);
                CalcolaRisultati3Mesi(elencoSchede);
                CalcolaRisultati6Mesi(elencoSchede);
                CalcolaRisultati9Mesi(elencoSchede);
                CalcolaRisultati12Mesi(elencoSchede);
                CalcolaRisultati15Mesi(elencoSchede);
                CalcolaRisultati18Mesi(elencoSchede);
                CalcolaRisultati24Mesi(elencoSchede);
                CalcolaTerapie();
                CalcolaNote();
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Evaluator for the pattern of a digit followed by a line feed. It turns the line feed
        /// into a comma, so "7\n" becomes "7,". With CRLF line endings the digit is followed by a
        /// carriage return instead, so nothing matches.
        /// </summary>
        static string ReplaceLinefeed(Match m)
        {
            // Character 10 is the line feed. Convert.ToChar on the one-character string "," yields
            // the comma.
            char ch = Convert.ToChar(10);
            char comma = Convert.ToChar(",");

            string x = m.ToString();
            x = x.Replace(ch, comma);

            return x;
        }

        /// <summary>
        /// Evaluator for one element whose content sits on a single line. It splits the match into
        /// opening tag, inner text and closing tag, strips accents from the tag names, cleans
        /// numeric values for the listed names, and rewrites comparison signs in Note. It then adds
        /// xml:lang to the opening tag. A match whose opening tag ends in "/&gt;", or one that
        /// throws while being cut up, is returned unchanged.
        /// </summary>
        static string CheckTags(Match m)
        {
            double number;
            string tag, risultato, tagClose;
            // Under it-IT the comma is the decimal separator, which is why the numeric cases turn
            // "." into "," before calling TryParse.
            CultureInfo provider = new CultureInfo("it-IT");

            string x = m.ToString();
            string f;
            try
            {

                // Opening tag, up to and including the first '>'. Because it is cut at the first
                // '>', it contains exactly one '>'.
                tag = x.Substring(0, x.IndexOf(">") + 1);

                if (!tag.EndsWith("/>"))
                {
                    // Text between the first '>' and the last '<'. For "<Peso>72.5</Peso>" the
                    // first '>' is at 5 and the last '<' at 10, giving Substring(6, 4) = "72.5".
                    risultato = x.Substring(x.IndexOf(">") + 1, x.LastIndexOf("<") - x.IndexOf(">") - 1);
                    // Closing tag, from the last '<' through the last '>'.
                    tagClose = x.Substring(x.LastIndexOf("<"), x.LastIndexOf(">") - x.LastIndexOf("<") + 1);
                    // Accented vowels in the name are replaced, so "<Età>" becomes "<Eta>" and
                    // matches the case below. The closing tag gets the same change so the names
                    // still pair, which means the loaded document uses the unaccented names.
                    tag = tag.Replace("à", "a").Replace("è", "e").Replace("é", "e").Replace("ì", "i").Replace("ò", "o").Replace("ù", "u");
                    tagClose = tagClose.Replace("à", "a").Replace("è", "e").Replace("é", "e").Replace("ì", "i").Replace("ò", "o").Replace("ù", "u");

                    // Switches on the whole opening-tag text, so a tag that carries attributes
                    // matches no case and keeps its content as it is.
                    switch (tag)
                    {
                        // Rule shared by every numeric case: empty text is left alone; otherwise
                        // "." becomes ",". If the result still does not parse as a Float under
                        // it-IT, every character except digits and commas is removed. The parsed
                        // number itself is discarded; only the text changes.
                        case "<GlicemiaFPG>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    // Example: "7.2 %" becomes "7,2 %", which fails to parse
                                    // because of the percent sign, so it is reduced to "7,2". "-3
                                    // mg" also fails to parse and becomes "3", losing the sign.
                                    // "-3" on its own parses and stays unchanged.
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<Glicemiapstcarico>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<GlicemiaRandom>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;

                        // Same numeric clean-up as the glucose cases above.
                        case "<CirconferenzaAddome>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<EmoglobinaGlicataHbA1c>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<PAS>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<PAD>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<ColesteroloHDL>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<ColesteroloTotale>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<Trigliceridemia>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<Uricemia>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<LivelloCLDLpre>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<Creatininemia>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        // Same numeric clean-up. The case label must match the unaccented,
                        // attribute-free opening tag exactly.
                        case "<CreatininaClearanceCockroft>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<Microalbuminuria>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<Winsor>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<AST>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<ALT>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<GGT>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<Eta>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<Peso>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<Altezza>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<BMI>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        // Same numeric clean-up as every other measurement case.
                        case "<ColesteroloLDL>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace(".", ",");
                                if (!double.TryParse(risultato, NumberStyles.Float, provider.NumberFormat, out number))
                                {
                                    risultato = System.Text.RegularExpressions.Regex.Replace(risultato, @"[^0-9,]", "");
                                }
                            }
                            break;
                        // "<=" and ">=" are replaced before the single signs, otherwise "<=" would
                        // become " minore di =". For example, "7 >= 6" becomes "7  maggiore o
                        // uguale di  6".
                        case "<Note>":
                            if (risultato != "")
                            {
                                risultato = risultato.Replace("<=", " minore o uguale di ");
                                risultato = risultato.Replace(">=", " maggiore o uguale di ");
                                risultato = risultato.Replace("<", " minore di ");
                                risultato = risultato.Replace(">", " maggiore di ");

                            }
                            break;

                    }

                    //Corrects missing attribute "xml:lang" for FlowDocument's section
                    if (!tag.Contains("xml:lang"))
                    {
                        // For example, "<Peso>" becomes "<Peso xml:lang=\"it-IT\">" followed by
                        // the cleaned text and the closing tag.
                        f = tag.Replace(">", " xml:lang=\"it-IT\">") + risultato + tagClose;
                    }
                    else
                    {
                        f = tag + risultato + tagClose;
                    }
                }
                else
                { f = x; }
            }
            catch
            {
                // Reached when a Substring call gets an index or length outside the match, for
                // example when the match has an unexpected shape. The original match is then kept
                // unchanged.
                f = x;
            }
            return f;
        }

        /// <summary>
        /// Evaluator for '&lt;' followed by a digit, which cannot start an XML name. "&lt;5"
        /// becomes "minore di 5"; the digit belongs to the match and is kept.
        /// </summary>
        static string ErrorTags(Match m)
        {
            string x = m.ToString();
            x = x.Replace("<", "minore di ");

            return x;
        }

        /// <summary>
        /// Reads the whole file into memory, rewrites it in a fixed order and returns an XmlReader
        /// over the rewritten string, so parsing never sees the raw file. A missing file makes the
        /// StreamReader throw, and the exception reaches LoadXML's catch.
        /// </summary>
        static private XmlReader ClearUpXML(string fileXML)
        {
            // The pattern holds a real line-feed character, not the two characters backslash and
            // n.
            Regex test = new Regex(@"[0-9]" + "\n");
            // Case-sensitive. The name must start with an uppercase letter, and [^>]* absorbs the
            // rest of the name and any attributes. Because '.' does not cross line feeds and .*?
            // is lazy, only elements opened and closed on the same line, with no '<' + '/' +
            // uppercase letter inside, are matched.
            var regex = new Regex(@"<([A-Z][A-Z0-9]*)[^>]*>(.*?)</([A-Z][A-Z0-9]*)[^>]*>");
            Regex test2 = new Regex(@"<[0-9]");
            TextReader tr = new StreamReader(fileXML);
            string data = tr.ReadToEnd();

            tr.Close();
            // Every "&" is removed, entity references included, so "&lt;" is read afterwards as
            // the plain text "lt;". This must run before parsing, because a bare "&" is invalid
            // XML.
            data = data.Replace("&", "");
            // Collapses a duplicated closing tag separated by a single line feed, which would
            // otherwise leave an end tag with no start tag.
            data = data.Replace("</TipoMisurazionePressione>\n</TipoMisurazionePressione>", "</TipoMisurazionePressione>");
            // A '<' followed by a space, and a space followed by '>', cannot be tag syntax, so
            // they become words. For example, "glicemia > 120" becomes "glicemia maggiore di 120".
            data = data.Replace("< ", "minore di ");
            data = data.Replace(" >", " maggiore di");
            // Runs after the "< " replacement. Any "<=" left here is turned into text before
            // CheckTags, so the Note case rarely meets it.
            data = data.Replace("<=", "minore o uguale di ");

            // Runs before the element regex, so a value broken after a digit is joined onto one
            // line and can match. For example, "<Note>valore 5\naltro</Note>" becomes
            // "<Note>valore 5,altro</Note>".
            data = test.Replace(data, new MatchEvaluator(ReplaceLinefeed));
            // Must run before the element regex, otherwise "<5" inside a value would look like
            // markup and disturb element matching.
            data = test2.Replace(data, new MatchEvaluator(ErrorTags));
            // Last pass, so CheckTags sees text already freed of stray '<' signs and broken lines.
            data = regex.Replace(data, new MatchEvaluator(CheckTags));

            // Nothing is parsed yet; malformed markup only throws when the caller's XDocument.Load
            // reads through this reader.
            XmlReader tn = XmlReader.Create(new StringReader(data));
            return tn;

        }
        /// <summary>
        /// Builds the path from the Personal folder, a fixed subfolder and the name plus ".xml",
        /// then loads it through ClearUpXML. Any failure while reading or parsing returns an empty
        /// XDocument with no root instead of throwing.
        /// </summary>
        XDocument LoadXML(string document)
        {
            XDocument schedaDiabete = new XDocument();
            DirectoryInfo di = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            // The relative path holds a backslash, so both folder levels are created. Folders that
            // already exist are left as they are, which keeps the path below valid even before the
            // first save.
            di.CreateSubdirectory("belraRio\\QuickDiabete 2");
            try

            { schedaDiabete = XDocument.Load((ClearUpXML(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\" + document + ".xml"))); }
            catch
            { }

            return schedaDiabete;
        }

        /// <summary>
        /// Fills the window header. With a fiscal code, each of the three values comes from its own
        /// query over the list of sheets, and each query falls back to the input sheet when it
        /// finds nothing. Without a fiscal code, only the input sheet is used. An exception stops
        /// the remaining assignments, including the user settings, while values already set stay in
        /// place.
        /// </summary>
        void CalcolaInformazioni(XDocument elencoSchede)
        {
            try
            {
                // Null when the input sheet failed to load; any fallback branch that then calls
                // scheda.Element throws into this method's catch.
                XElement scheda = schedaDiabeteInput.Root;


                if (CF != String.Empty)
                {
                    // This filter skips any record that has no surname or no CodiceFiscale
                    // element.
                    var ptelencoassistiti = from ut in elencoSchede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                            where ut.Element("Cognome") != null && ut.Element("Cognome").Value != String.Empty && ut.Element("CodiceFiscale") != null && ut.Element("CodiceFiscale").Value != String.Empty && ut.Element("CodiceFiscale").Value == CF
                                            select new Assistito(ut);

                    // LINQ queries here are deferred: Count() and every First() enumerate, filter,
                    // build new Assistito objects and sort again. The record with the greatest
                    // DataVisita comes first.
                    var ptelenco = from ut in ptelencoassistiti
                                   orderby ut.DataVisita descending
                                   select ut;

                    if (ptelenco.Count() > 0)
                    {
                        // The name and fiscal code shown come from the record with the greatest
                        // DataVisita among those for this fiscal code.
                        labelPaziente.Content = "Scheda di Follow-up  " + ptelenco.First().Cognome + " " + ptelenco.First().Nome + " (" + ptelenco.First().CodiceFiscale + ")";
                        paziente = ptelenco.First().Cognome + " " + ptelenco.First().Nome;
                        codicefiscale = ptelenco.First().CodiceFiscale;
                    }
                    else
                    {
                        // Fallback to the input sheet, which needs both Cognome and Nome. The
                        // label then shows the fiscal code given to the constructor.
                        if (scheda.Element("Cognome") != null && scheda.Element("Nome") != null)
                        {
                            labelPaziente.Content = "Scheda di Follow-up  " + scheda.Element("Cognome").Value + " " + scheda.Element("Nome").Value + " (" + CF + ")";
                            paziente = scheda.Element("Cognome").Value + " " + scheda.Element("Nome").Value;
                        }
                        else
                        {
                            labelPaziente.Content = String.Empty;
                            paziente = String.Empty;
                        }
                        // Set to the constructor's fiscal code even when no stored record matched
                        // it.
                        codicefiscale = CF;
                    }

                    //Follow-up
                    var ptelencoarruolamento = from ut in elencoSchede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                               where ut.Element("DataArruolamento") != null && ut.Element("DataArruolamento").Value != String.Empty && ut.Element("CodiceFiscale") != null && ut.Element("CodiceFiscale").Value == CF
                                               select new Assistito(ut);

                    // Unlike the name query, the enrolment query does not require a surname but
                    // does require a non-empty DataArruolamento. It can therefore pick a different
                    // record than the one that supplied the name.
                    var ptelencoarr = from ut in ptelencoarruolamento
                                      orderby ut.DataVisita descending
                                      select ut;

                    if (ptelencoarr.Count() > 0)
                    {
                        // Enrolment date of the record with the greatest DataVisita among those
                        // that have one.
                        textBoxDataConsenso.Text = ptelencoarr.First().DataArruolamento;
                    }
                    else
                    {
                        // Fallback: the input sheet's value, or empty when the element is absent.
                        textBoxDataConsenso.Text = (scheda.Element("DataArruolamento") != null) ? scheda.Element("DataArruolamento").Value : String.Empty; ;
                    }
                    // Always today's date, formatted with the current culture's short date
                    // pattern, whatever the records contain.
                    textBoxDataCompilazione.Text = DateTime.Now.ToShortDateString();

                    var ptelencoinsorgenza = from ut in elencoSchede.Elements("SchedeDiabete").Elements("SchedaDiabete")
                                             where ut.Element("InsorgenzaDiabete") != null && ut.Element("InsorgenzaDiabete").Value != String.Empty && ut.Element("CodiceFiscale") != null && ut.Element("CodiceFiscale").Value == CF
                                             select new Assistito(ut);

                    // Ordered by the onset value itself rather than by DataVisita, so the greatest
                    // onset value is chosen, not the one from the latest visit.
                    var ptelencoins = from ut in ptelencoinsorgenza
                                      orderby ut.InsorgenzaDiabete descending
                                      select ut;

                    if (ptelencoins.Count() > 0)
                    {
                        comboBoxInsorgenza.Text = ptelencoins.First().InsorgenzaDiabete;
                    }
                    else
                    {
                        comboBoxInsorgenza.Text = (scheda.Element("InsorgenzaDiabete") != null) ? scheda.Element("InsorgenzaDiabete").Value : String.Empty;
                    }
                }
                else
                {
                    // Without a fiscal code no stored record is consulted, and the label ends with
                    // empty parentheses.
                    if (scheda.Element("Cognome") != null && scheda.Element("Nome") != null)
                    {
                        labelPaziente.Content = "Scheda di Follow-up  " + scheda.Element("Cognome").Value + " " + scheda.Element("Nome").Value + " ( )";
                        paziente = scheda.Element("Cognome").Value + " " + scheda.Element("Nome").Value;
                    }
                    else
                    {
                        labelPaziente.Content = String.Empty;
                        paziente = String.Empty;
                    }

                    // Cleared so that nothing is carried over from the list of sheets.
                    codicefiscale = String.Empty;
                    textBoxDataConsenso.Text = (scheda.Element("DataArruolamento") != null) ? scheda.Element("DataArruolamento").Value : String.Empty;
                    textBoxDataCompilazione.Text = DateTime.Now.ToShortDateString();
                    comboBoxInsorgenza.Text = (scheda.Element("InsorgenzaDiabete") != null) ? scheda.Element("InsorgenzaDiabete").Value : String.Empty;
                }

                //User Settings
                textBoxIndirizzo.Text = Properties.Settings.Default.Address;
                // Copied after either branch from the application settings, but only reached if
                // nothing above threw.
                textBoxTelefono.Text = Properties.Settings.Default.Phone;
                textBoxEmail.Text = Properties.Settings.Default.Email;
                textBoxOrari.Text = Properties.Settings.Default.Availability;

            }
            catch (Exception)
            {

            }
        }
    }
}
