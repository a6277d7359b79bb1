/*
 * A WPF window that reads a saved form file from the user's Documents folder and repairs its text
 * so it parses as XML. It then builds one registry row per patient, taking the most recent usable
 * value of each field across that patient's forms. EndInit drives the load: LoadXML calls
 * ClearUpXML, whose text passes run in a fixed order, and RiempiRegistro fills
 * registroPazientiQuick, which becomes the list view's source. The menu handlers write that list,
 * or the list view's items, to XML, semicolon text or a CarlosAg.ExcelXmlWriter workbook, or open
 * print windows. Handlers for the disease registry first get a regional code from
 * chiediCodiceRegionale and do nothing when it comes back empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using System.Data.SQLite;
using Microsoft.Win32;
using System.Xml;
using System.Text.RegularExpressions;

using CarlosAg.ExcelXmlWriter;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Registro.xaml
    /// </summary>
    public partial class Registro : Window
    {
		/// <summary>
		/// Equality comparer for Assistito that counts two records as the same patient when
		/// CodiceFiscale, Nome and Cognome all match. Every other field, the visit date included,
		/// is ignored, so two forms of one patient from different visits compare equal.
		/// </summary>
		public class RegistroComparer : IEqualityComparer<Assistito>
		{
			/// <summary>
			/// The == operator on strings is ordinal and case-sensitive, so 'ABC' and 'abc' count
			/// as different. Two nulls in the same field compare equal. x and y must not be null,
			/// because their members are read directly.
			/// </summary>
			public bool Equals(Assistito x, Assistito y)
			{
				if (x.CodiceFiscale == y.CodiceFiscale && x.Nome == y.Nome && x.Cognome == y.Cognome)
				{
					return true;
				}
				else
				{
					return false;
				}
			}

			/// <summary>
			/// The hash comes from Assistito.ToString(). Hash-based operators such as Distinct sort
			/// records into buckets by this value first and call Equals only within a bucket. Two
			/// records that Equals accepts therefore group together only if their ToString text
			/// also hashes the same.
			/// </summary>
			public int GetHashCode(Assistito obj)
			{
				return obj.ToString().GetHashCode();
			}
		}
		/// <summary>
		/// Parsed form file produced by LoadXML during EndInit. The medico attribute on its root
		/// decides whether the registry is built at all.
		/// </summary>
		private XDocument registroPazienti;
		/// <summary>
		/// One row per distinct patient, filled by RiempiRegistro and bound as the list view's
		/// ItemsSource. It stays null when the medico attribute is missing or the root cannot be
		/// read, which is why the XML save handlers return early on null.
		/// </summary>
		private List<RegistroPatologiaA1> registroPazientiQuick;
		/// <summary>
		/// Value of the root's medico attribute. It starts empty and is set only when that
		/// attribute exists.
		/// </summary>
		private String medico = string.Empty;
        public Registro()
        {
            // Creates the controls declared in the XAML. No data is loaded here; that happens in
            // EndInit.
            this.InitializeComponent();
        }

        /// <summary>
        /// Match evaluator for the digit-plus-linefeed pattern in ClearUpXML. It turns the linefeed
        /// in the match into a comma and keeps the digit, so '5\n' becomes '5,'. This joins numbers
        /// written over several lines into one comma-separated line before the element pass runs,
        /// since that pass's '.' cannot cross a linefeed.
        /// </summary>
        private static string ReplaceLinefeed(Match m)
        {
            char oldValue = Convert.ToChar(0x000A);
            char newValue = Convert.ToChar(",");
            string value = m.ToString();
            // Replace covers the whole two-character match, but only the linefeed can change,
            // because the first character is always a digit.
            value = value.Replace(oldValue, newValue);
            return value;
        }
        /// <summary>
        /// Match evaluator for the element pattern in ClearUpXML. It splits a match into opening
        /// tag, text and closing tag, and strips accented vowels from both tags. It then normalizes
        /// the text of the listed numeric elements and of Note, and adds xml:lang="it-IT" to an
        /// opening tag that lacks it. A self-closing first tag, or any exception while splitting,
        /// returns the match unchanged. Example: '&lt;GlicemiaFPG&gt;12.5&lt;/GlicemiaFPG&gt;'
        /// becomes '&lt;GlicemiaFPG xml:lang="it-IT"&gt;12,5&lt;/GlicemiaFPG&gt;'.
        /// </summary>
        private static string CheckTags(Match m)
        {
            double voce;
            string tag, valoreTag, tagClose;
            // nfcUSA holds the it-IT culture, whose decimal separator is a comma. Every numeric
            // TryParse in the switch below uses its number format.
            System.Globalization.CultureInfo nfcUSA = new System.Globalization.CultureInfo("it-IT");
            string value = m.ToString();
            try
            {
                // The opening tag runs up to and including the first '>', which is '<PAS>' in
                // '<PAS>120</PAS>'. When the tag carries attributes they stay in this string, so
                // it matches no case label below and its text is kept as is, though it can still
                // receive xml:lang.
                tag = value.Substring(0, value.IndexOf(">") + 1);
                // A first tag ending in '/>' has no text or closing tag of its own to split off,
                // so the else branch hands back the whole match untouched.
                if (!tag.EndsWith("/>"))
                {
                    // The text lies between the first '>' and the last '<'. In '<PAS>120</PAS>'
                    // the first '>' is at index 4 and the last '<' at 8, giving Substring(5, 3) =
                    // '120'. Any markup between the two stays inside the text.
                    valoreTag = value.Substring(value.IndexOf(">") + 1, value.LastIndexOf("<") - value.IndexOf(">") - 1);
                    // The closing tag spans from the last '<' to the last '>' inclusive, which is
                    // '</PAS>' in the example above.
                    tagClose = value.Substring(value.LastIndexOf("<"), value.LastIndexOf(">") - value.LastIndexOf("<") + 1);
                    // Accented vowels are stripped so that a tag such as '<Età>' becomes '<Eta>'
                    // and reaches its case label. The closing tag gets the same treatment on the
                    // next line so the rebuilt element still opens and closes with the same name.
                    tag = tag.Replace("à", "a").Replace("è", "e").Replace("é", "e").Replace("ì", "i").Replace("ò", "o").Replace("ù", "u");
                    tagClose = tagClose.Replace("à", "a").Replace("è", "e").Replace("é", "e").Replace("ì", "i").Replace("ò", "o").Replace("ù", "u");
                    // Only an exact tag string selects a case, so '<PAS>' matches but '<PAS
                    // attr="x">' does not. Tags not listed, for example '<TargetCLDL>', fall
                    // through with their text unchanged.
                    switch (tag)
                    {
                        // Every numeric case from here to ColesteroloLDL runs the same three steps
                        // on non-empty text: swap '.' for ',', test-parse under it-IT, and only if
                        // that fails strip everything except digits and commas.
                        case "<GlicemiaFPG>":
                            if (valoreTag != "")
                            {
                                // NumberStyles.Float under it-IT accepts only a comma as the
                                // decimal point and allows no thousands separator. The swap is
                                // therefore needed first: '12.5' becomes '12,5', which parses.
                                valoreTag = valoreTag.Replace(".", ",");
                                // The parse is only a test and the number left in voce is never
                                // read. Text that parses is written back exactly as it stands
                                // after the dot swap.
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    // Fallback for text with units or remarks: '6,5 %' becomes
                                    // '6,5'. The filter keeps every digit and comma, so 'n.d.'
                                    // becomes ',,' after the dot swap, 'abc' becomes an empty
                                    // string, and a leading minus sign is lost.
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        // The tag label is spelled 'Glicemiapstcarico' with lower-case letters
                        // inside. It must match the file's element name exactly, after accent
                        // stripping, for the normalization to apply.
                        case "<Glicemiapstcarico>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<GlicemiaRandom>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<CirconferenzaAddome>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<EmoglobinaGlicataHbA1c>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<PAS>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<PAD>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<ColesteroloHDL>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<ColesteroloTotale>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<Trigliceridemia>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<Uricemia>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        // LivelloCLDLpre is normalized here, but TargetCLDL has no case. Its text
                        // only parses later in RiempiRegistro if it was already a plain number.
                        case "<LivelloCLDLpre>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<Creatininemia>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<CreatininaClearanceCockroft>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<Microalbuminuria>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<Winsor>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<AST>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<ALT>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<GGT>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        // This label matches an original '<Età>' tag only because of the accent
                        // stripping applied to tag before the switch.
                        case "<Eta>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<Peso>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<Altezza>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        // A value such as '24.7' reaches RiempiRegistro as '24,7'. Whether it then
                        // parses there depends on the current culture used by that method's
                        // TryParse.
                        case "<BMI>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        case "<ColesteroloLDL>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace(".", ",");
                                if (!double.TryParse(valoreTag, System.Globalization.NumberStyles.Float, nfcUSA.NumberFormat, out voce))
                                {
                                    valoreTag = Regex.Replace(valoreTag, @"[^0-9,]", "");
                                }
                            }
                            break;
                        // Note text gets comparison symbols spelled out in Italian words instead
                        // of numeric cleanup. The two-character forms are replaced first: doing
                        // '<' first would turn '<=' into ' minore di ='.
                        case "<Note>":
                            if (valoreTag != "")
                            {
                                valoreTag = valoreTag.Replace("<=", " minore o uguale di ");
                                valoreTag = valoreTag.Replace(">=", " maggiore o uguale di ");
                                valoreTag = valoreTag.Replace("<", " minore di ");
                                valoreTag = valoreTag.Replace(">", " maggiore di ");
                            }
                            break;
                    }
                    if (tag.EndsWith("/>"))
                    {
                        return tag + valoreTag + tagClose;
                    }
                    // The xml:lang attribute is inserted by replacing the tag's '>', so '<PAS>'
                    // becomes '<PAS xml:lang="it-IT">'. The opening tag was cut at its first '>',
                    // so it contains exactly one. A tag that already names xml:lang is left alone.
                    if (!tag.Contains("xml:lang"))
                    {
                        return tag.Replace(">", " xml:lang=\"it-IT\">") + valoreTag + tagClose;
                    }
                    else
                        return tag + valoreTag + tagClose;
                }
                else
                    return value;
            }
            catch
            {
                // An exception from the substring arithmetic returns the match exactly as found.
                // One odd element therefore does not stop the rest of the file from being cleaned.
                return value;
            }
        }
        /// <summary>
        /// Evaluator for the pattern of '&lt;' directly followed by a digit, which cannot begin an
        /// element name. '&lt;5' becomes 'minore di 5', so the reader does not fail on it.
        /// </summary>
        private static string ErrorTags(Match m)
        {
            string value = m.ToString();
            value = value.Replace("<", "minore di ");
            return value;
        }
        /// <summary>
        /// Reads the whole file as text, applies plain replacements and then three regex passes,
        /// and returns an XmlReader over the repaired string rather than the file. The order is
        /// deliberate. Symbol replacements and the linefeed join run before the element pass, so
        /// that pass sees one-line elements with no stray '&lt;'. A missing file or a bad path
        /// throws from StreamReader to the caller.
        /// </summary>
        internal static XmlReader ClearUpXML(string fileXML)
        {
            // A digit followed by a linefeed. Used to pull numeric text that spans lines onto one
            // line.
            Regex rexLinefeed = new Regex(@"[0-9]\n");
            // Matches an element whose name starts with an upper-case letter, whose text fits on
            // one line, up to the nearest closing tag. The pattern is case-sensitive, so for
            // '<GlicemiaFPG>' the group captures only 'G' and [^>]* takes the rest of the name.
            // The closing name is not compared with the opening one.
            Regex rex = new Regex(@"<([A-Z][A-Z0-9]*)[^>]*>(.*?)</([A-Z][A-Z0-9]*)[^>]*>");
            // '<' followed straight away by a digit, as in a value written '<5'.
            Regex rexNumber = new Regex(@"<[0-9]");
            // The file is read whole into memory and the reader closed before any replacement
            // runs. The string below is therefore the only copy being edited.
            TextReader tr = new StreamReader(fileXML);
            string xml = tr.ReadToEnd();
            tr.Close();
            // Every '&' is deleted, entity references included, so '&amp;' turns into the plain
            // text 'amp;'.
            xml = xml.Replace("&", "");
            // Two consecutive closing TipoMisurazionePressione tags separated by one linefeed are
            // collapsed into one.
            xml = xml.Replace("</TipoMisurazionePressione>\n</TipoMisurazionePressione>", "</TipoMisurazionePressione>");
            // '<' followed by a space is spelled out anywhere in the text, so 'HbA1c < 7' becomes
            // 'HbA1c minore di 7'.
            xml = xml.Replace("< ", "minore di ");
            // ' >' becomes ' maggiore di' with no trailing space, so 'x >8' becomes 'x maggiore
            // di8'. Like the other plain replacements, it runs on the whole text, tags included.
            xml = xml.Replace(" >", " maggiore di");
            // '<=' is spelled out, so '<=7' becomes 'minore o uguale di 7'. '>=' has no
            // replacement at this stage; only CheckTags handles it, and only inside Note.
            xml = xml.Replace("<=", "minore o uguale di ");
            // Only a linefeed that directly follows a digit changes. Lines ending in '>' are
            // untouched. This must run before the element pass, because that pass's '.' stops at a
            // linefeed.
            xml = rexLinefeed.Replace(xml, new MatchEvaluator(ReplaceLinefeed));
            // Runs before the element pass so that a value like '<5' is already plain text when
            // elements are split and later parsed.
            xml = rexNumber.Replace(xml, new MatchEvaluator(ErrorTags));
            // Element pass: each one-line element goes through CheckTags for accent stripping,
            // numeric cleanup and the xml:lang attribute.
            xml = rex.Replace(xml, new MatchEvaluator(CheckTags));
            // Nothing is parsed until the caller reads, so malformed markup surfaces in
            // XDocument.Load rather than here.
            XmlReader xr = XmlReader.Create(new StringReader(xml));
            return xr;
        }
        /// <summary>
        /// Adds one RegistroPatologiaA1 to registro for each patient from pazientiDistinti. For
        /// every field it runs its own query over all forms with that CodiceFiscale. Each query
        /// keeps forms where the element is non-empty or parses, sorts them by DataVisita
        /// descending and takes the first. A field can therefore hold the latest usable value from
        /// an older visit than the other fields. Numeric fields with no usable value get NaN; text
        /// and boolean fields keep whatever a new RegistroPatologiaA1 holds.
        /// </summary>
        private void RiempiRegistro(List<RegistroPatologiaA1> registro, XDocument schede, String medico)
        {
            // Shared out targets for the TryParse calls inside the query lambdas. The parsed
            // values are never read; the calls only act as filters.
            double resultTryDouble = double.NaN;
            bool resultTryBoolean = false;
            // Only forms that have a CodiceFiscale element take part. The later lookups run over
            // every form and skip those without one.
            IEnumerable<Assistito> pazientiDistinti =
                schede.Elements("SchedeDiabete").Elements("SchedaDiabete").
                Where(scheda => scheda.Element("CodiceFiscale") != null).
                Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita).Distinct(new AssistitiComparer());
            foreach (var assistito in pazientiDistinti)
            {
                // Identity fields come from the record that Distinct kept. Distinct yields the
                // first record of each group its comparer forms, and the descending sort puts the
                // latest DataVisita first, so this is the patient's most recent form.
                RegistroPatologiaA1 pazienteDistinto = new RegistroPatologiaA1();
                pazienteDistinto.Cognome = assistito.Cognome;
                pazienteDistinto.Nome = assistito.Nome;
                pazienteDistinto.CodiceFiscale = assistito.CodiceFiscale;
                pazienteDistinto.CodicePaziente = assistito.CodicePaziente;
                pazienteDistinto.DataVisita = assistito.DataVisita;
                pazienteDistinto.Età = assistito.Età;
                pazienteDistinto.Sesso = assistito.Sesso;
                // The (string) cast on CodiceFiscale gives null instead of throwing for forms
                // without that element, so the query can safely scan every form. Only forms with a
                // non-empty DiagnosiStadiazione take part.
                var query9 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value != string.Empty && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                // Count() runs the query in full and First() then reads its head. With no match,
                // DiagnosiStadiazione keeps its default.
                if (query9.Count() > 0)
                    pazienteDistinto.DiagnosiStadiazione = query9.First().DiagnosiStadiazione;
                // The double.TryParse calls here take no culture argument, so a form counts only
                // if its text parses under the current culture. CheckTags has already written
                // decimal commas, and '24,7' parses as 24.7 only where the culture uses a comma.
                var query2 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("BMI") != null
                    && double.TryParse(scheda.Element("BMI").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                // When no form has a BMI that parses, BMI is set to NaN.
                if (query2.Count() > 0)
                    pazienteDistinto.BMI = query2.First().BMI;
                else
                    pazienteDistinto.BMI = double.NaN;
                // The filter tests the EmoglobinaGlicataHbA1c element, and the value taken is the
                // Assistito's HbA1c from the latest form that passed.
                var query11 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("EmoglobinaGlicataHbA1c") != null
                    && double.TryParse(scheda.Element("EmoglobinaGlicataHbA1c").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query11.Count() > 0)
                    pazienteDistinto.HbA1c = query11.First().HbA1c;
                else
                    pazienteDistinto.HbA1c = double.NaN;
                // Text fields such as TerapiaInCorso only need to be non-empty. Whitespace-only
                // text counts as a value and can hide an older, fuller one.
                var query7 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("TerapiaInCorso") != null && scheda.Element("TerapiaInCorso").Value != string.Empty && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query7.Count() > 0)
                    pazienteDistinto.TerapiaInCorso = query7.First().TerapiaInCorso;
                // Abdominal circumference follows the numeric pattern: the latest form whose
                // CirconferenzaAddome element parses wins, and NaN is used when none does.
                var query14 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("CirconferenzaAddome") != null
                    && double.TryParse(scheda.Element("CirconferenzaAddome").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query14.Count() > 0)
                    pazienteDistinto.CirconferenzaAddome = query14.First().CirconferenzaAddome;
                else
                    pazienteDistinto.CirconferenzaAddome = double.NaN;
                // Example: a newer form with an empty GlicemiaFPG fails TryParse and drops out.
                // The value comes from an older form holding '98', not from the newest visit.
                var query15 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("GlicemiaFPG") != null
                    && double.TryParse(scheda.Element("GlicemiaFPG").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query15.Count() > 0)
                    pazienteDistinto.GlicemiaFPG = query15.First().GlicemiaFPG;
                else
                    pazienteDistinto.GlicemiaFPG = double.NaN;
                // The element is read as 'Glicemiapstcarico' but the result goes to GlicemiaPST.
                // Both spellings must stay in step with the file and with the CheckTags label.
                var query16 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("Glicemiapstcarico") != null
                    && double.TryParse(scheda.Element("Glicemiapstcarico").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query16.Count() > 0)
                    pazienteDistinto.GlicemiaPST = query16.First().GlicemiaPST;
                else
                    pazienteDistinto.GlicemiaPST = double.NaN;
                // bool.TryParse accepts only 'true' or 'false' in any letter case, with
                // surrounding white space. A form with '1' or 'si' is left out, and Sintomi keeps
                // its default when no form passes.
                var query17 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("Sintomi") != null
                    && bool.TryParse(scheda.Element("Sintomi").Value, out resultTryBoolean) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query17.Count() > 0)
                    pazienteDistinto.Sintomi = query17.First().Sintomi;
                // Glicosuria uses the same boolean filter as Sintomi.
                var query18 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("Glicosuria") != null
                    && bool.TryParse(scheda.Element("Glicosuria").Value, out resultTryBoolean) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query18.Count() > 0)
                    pazienteDistinto.Glicosuria = query18.First().Glicosuria;
                // A random blood glucose value falls back to NaN when no form of this patient
                // holds a number under the current culture.
                var query19 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("GlicemiaRandom") != null
                    && double.TryParse(scheda.Element("GlicemiaRandom").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query19.Count() > 0)
                    pazienteDistinto.GlicemiaRandom = query19.First().GlicemiaRandom;
                else
                    pazienteDistinto.GlicemiaRandom = double.NaN;
                // The latest non-empty phone number across all forms of the patient.
                var query21 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("Telefono") != null && scheda.Element("Telefono").Value != string.Empty && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query21.Count() > 0)
                    pazienteDistinto.Telefono = query21.First().Telefono;
                // The filter tests the ConsensoGestioneIntegrata element, but the value assigned
                // to Consenso is the Assistito's ConsensoInformato from the latest form that
                // passed.
                var query22 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("ConsensoGestioneIntegrata") != null && scheda.Element("ConsensoGestioneIntegrata").Value != string.Empty && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query22.Count() > 0)
                    pazienteDistinto.Consenso = query22.First().ConsensoInformato;
                // Fumo is taken from the latest form whose Fumo text is a valid boolean. Any other
                // text, even if not empty, is skipped.
                var query23 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("Fumo") != null
                    && bool.TryParse(scheda.Element("Fumo").Value, out resultTryBoolean) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query23.Count() > 0)
                    pazienteDistinto.Fumo = query23.First().Fumo;
                // From here to CorrettaAssunzioneAlcool each query tests one element for non-empty
                // text and copies a property whose name differs from the element's. For example,
                // PlaccheEcodoppler fills Placche and AutomonitoraggioDiabete fills
                // PromozioneAutomonitoraggio.
                var query24 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("PlaccheEcodoppler") != null && scheda.Element("PlaccheEcodoppler").Value != string.Empty && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query24.Count() > 0)
                    pazienteDistinto.Placche = query24.First().Placche;
                var query25 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("ECG") != null && scheda.Element("ECG").Value != string.Empty && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query25.Count() > 0)
                    pazienteDistinto.ECG = query25.First().ECG;
                var query26 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("NeuropatiaDiabetica") != null && scheda.Element("NeuropatiaDiabetica").Value != string.Empty && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query26.Count() > 0)
                    pazienteDistinto.Neuropatia = query26.First().Neuropatia;
                var query27 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("PiedeDiabetico") != null && scheda.Element("PiedeDiabetico").Value != string.Empty && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query27.Count() > 0)
                    pazienteDistinto.PiedeDiabetico = query27.First().PiedeDiabetico;
                var query28 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("AutomonitoraggioDiabete") != null && scheda.Element("AutomonitoraggioDiabete").Value != string.Empty && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query28.Count() > 0)
                    pazienteDistinto.PromozioneAutomonitoraggio = query28.First().PromozioneAutomonitoraggio;
                var query29 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("DisassuefazioneFumo") != null && scheda.Element("DisassuefazioneFumo").Value != string.Empty && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query29.Count() > 0)
                    pazienteDistinto.DisassuefazioneFumo = query29.First().DisassuefazioneFumo;
                var query30 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("PromozioneAttivitaFisica") != null && scheda.Element("PromozioneAttivitaFisica").Value != string.Empty && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query30.Count() > 0)
                    pazienteDistinto.AttivitaFisica = query30.First().AttivitaFisica;
                var query31 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("CorrettaAssunzioneAlcool") != null && scheda.Element("CorrettaAssunzioneAlcool").Value != string.Empty && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query31.Count() > 0)
                    pazienteDistinto.AssunzioneAlcool = query31.First().AssunzioneAlcool;
                // Systolic pressure: the latest parsable PAS across the patient's forms, or NaN.
                var query32 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("PAS") != null
                    && double.TryParse(scheda.Element("PAS").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query32.Count() > 0)
                    pazienteDistinto.PAS = query32.First().PAS;
                else
                    pazienteDistinto.PAS = double.NaN;
                // The filter tests the PAD element, and the value assigned to PAD is the
                // Assistito's PADiastolicaPrimaMisurazione from the latest form that passed.
                var query33 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("PAD") != null
                    && double.TryParse(scheda.Element("PAD").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query33.Count() > 0)
                    pazienteDistinto.PAD = query33.First().PADiastolicaPrimaMisurazione;
                else
                    pazienteDistinto.PAD = double.NaN;
                // The lipid values that follow are each chosen separately. Total and HDL
                // cholesterol in one row can therefore come from different visits.
                var query34 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("ColesteroloTotale") != null
                    && double.TryParse(scheda.Element("ColesteroloTotale").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query34.Count() > 0)
                    pazienteDistinto.ColesteroloTotale = query34.First().ColesteroloTotale;
                else
                    pazienteDistinto.ColesteroloTotale = double.NaN;
                var query35 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("ColesteroloHDL") != null
                    && double.TryParse(scheda.Element("ColesteroloHDL").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query35.Count() > 0)
                    pazienteDistinto.ColesteroloHDL = query35.First().ColesteroloHDL;
                else
                    pazienteDistinto.ColesteroloHDL = double.NaN;
                var query36 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("ColesteroloLDL") != null
                    && double.TryParse(scheda.Element("ColesteroloLDL").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query36.Count() > 0)
                    pazienteDistinto.ColesteroloLDL = query36.First().ColesteroloLDL;
                else
                    pazienteDistinto.ColesteroloLDL = double.NaN;
                var query37 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("Trigliceridemia") != null
                    && double.TryParse(scheda.Element("Trigliceridemia").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query37.Count() > 0)
                    pazienteDistinto.Trigliceridemia = query37.First().Trigliceridemia;
                else
                    pazienteDistinto.Trigliceridemia = double.NaN;
                var query38 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("Microalbuminuria") != null
                    && double.TryParse(scheda.Element("Microalbuminuria").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query38.Count() > 0)
                    pazienteDistinto.Microalbuminuria = query38.First().Microalbuminuria;
                else
                    pazienteDistinto.Microalbuminuria = double.NaN;
                var query39 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("Winsor") != null
                    && double.TryParse(scheda.Element("Winsor").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query39.Count() > 0)
                    pazienteDistinto.Winsor = query39.First().Winsor;
                else
                    pazienteDistinto.Winsor = double.NaN;
                // The element CreatininaClearanceCockroft fills the Cockroft property, or NaN when
                // no form has a parsable value.
                var query40 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("CreatininaClearanceCockroft") != null
                    && double.TryParse(scheda.Element("CreatininaClearanceCockroft").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query40.Count() > 0)
                    pazienteDistinto.Cockroft = query40.First().Cockroft;
                else
                    pazienteDistinto.Cockroft = double.NaN;
                // LivelloCLDLpre fills ColesteroloPre. Its text was already cleaned by CheckTags,
                // so '130 mg' in the file reaches this query as '130'.
                var query41 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("LivelloCLDLpre") != null
                    && double.TryParse(scheda.Element("LivelloCLDLpre").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query41.Count() > 0)
                    pazienteDistinto.ColesteroloPre = query41.First().ColesteroloPre;
                else
                    pazienteDistinto.ColesteroloPre = double.NaN;
                // TargetCLDL is not cleaned by CheckTags. A value such as '100 mg' fails this
                // TryParse and the field falls back to NaN unless another form holds a plain
                // number.
                var query42 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("TargetCLDL") != null
                    && double.TryParse(scheda.Element("TargetCLDL").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query42.Count() > 0)
                    pazienteDistinto.TargetCLDL = query42.First().TargetCLDL;
                else
                    pazienteDistinto.TargetCLDL = double.NaN;
                var query43 = schede.Elements("SchedeDiabete").Elements("SchedaDiabete").Where(scheda => scheda.Element("Uricemia") != null
                    && double.TryParse(scheda.Element("Uricemia").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale).Select(scheda => new Assistito(scheda)).OrderByDescending(scheda => scheda.DataVisita);
                if (query43.Count() > 0)
                    pazienteDistinto.Uricemia = query43.First().Uricemia;
                else
                    pazienteDistinto.Uricemia = double.NaN;
                // The row is added only after all fields are set. Rows follow pazientiDistinti
                // order, latest visit first.
                registro.Add(pazienteDistinto);
            }
        }
        /// <summary>
        /// Loads document plus '.xml' from the app's subfolder of Documents, creating that folder
        /// when it is missing, and reads it through ClearUpXML. Any failure, such as a missing file
        /// or markup still invalid after cleanup, is swallowed and an empty XDocument is returned,
        /// which has no Root.
        /// </summary>
        private XDocument LoadXML(string document)
        {
            XDocument schedeDiabete = new XDocument();
            DirectoryInfo Cartella = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            // This creates the folder under Documents that the file is read from.
            Cartella.CreateSubdirectory(@"belraRio\QuickDiabete 2");
            try
            {
                // The path is built by plain concatenation with backslashes, so document must be a
                // bare file name without extension. 'SchedeDiabeteAudit' reads
                // SchedeDiabeteAudit.xml.
                schedeDiabete = XDocument.Load(ClearUpXML(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\belraRio\QuickDiabete 2\" + document + ".xml"));
            }
            catch
            {
            }
            return schedeDiabete;
        }

        /// <summary>
        /// Runs after XAML initialization and loads the data. The registry is built and bound only
        /// when the root has a medico attribute; otherwise a message asks for a new export and the
        /// list stays null. If LoadXML returned an empty document, Root is null, reading its
        /// attribute throws, and the catch shows the message in the status bar instead.
        /// </summary>
        public override void EndInit()
        {
            base.EndInit();
            try
            {
                this.registroPazienti = this.LoadXML("SchedeDiabeteAudit");
                if (this.registroPazienti.Root.Attribute("medico") != null)
                {
                    this.medico = this.registroPazienti.Root.Attribute("medico").Value;
                    this.registroPazientiQuick = new System.Collections.Generic.List<RegistroPatologiaA1>();
                    // RiempiRegistro is given the medico value as its third argument.
                    this.RiempiRegistro(this.registroPazientiQuick, this.registroPazienti, this.medico);
                    // The list is filled before it is bound. List<T> raises no change events, so
                    // rows added after this line would not appear in the view.
                    this.listView.ItemsSource = this.registroPazientiQuick;
                }
                else
                {
                    MessageBox.Show("Non è presente il nominativo del medico nell'audit. Si prega di esportare nuovamente.", "Errore");
                }
            }
            catch (Exception ex)
            {
                // Any exception while loading or building ends here. If it came from
                // RiempiRegistro, the list is already assigned and partly filled but was never
                // bound to the view.
                this.statusBarItem.Content = "ERRORE: " + ex.Message;
            }
        }
        /// <summary>
        /// Writes the short patient registry as XML: a RegistroPazienti root with one Paziente
        /// element of seven children for each row of registroPazientiQuick. The document is built
        /// before the save dialog opens, so cancelling simply discards it. Only the save itself is
        /// wrapped in try; its errors show as a warning.
        /// </summary>
        private void menuItemSalvaRegistroXML_Click(object sender, RoutedEventArgs e)
        {
            if (this.registroPazientiQuick == null) return;
            XDocument xmlRegistro = new XDocument();

            xmlRegistro.AddFirst(new XElement("RegistroPazienti"));
            XElement registro = xmlRegistro.Root;
            foreach (RegistroPatologiaA1 paziente in this.registroPazientiQuick)
            {
                // Child order here is Patologia, Nome, Cognome, CodiceFiscale, CodicePaziente,
                // Eta, Sesso. The text and Excel exports put Cognome before Nome.
                registro.Add(new XElement("Paziente",
                    new XElement("Patologia", paziente.DiagnosiStadiazione),
                    new XElement("Nome", paziente.Nome),
                    new XElement("Cognome", paziente.Cognome),
                    new XElement("CodiceFiscale", paziente.CodiceFiscale),
                    new XElement("CodicePaziente", paziente.CodicePaziente),
                    new XElement("Eta", paziente.EtaString),
                    new XElement("Sesso", paziente.Sesso)
               ));
            }

            Microsoft.Win32.SaveFileDialog dialogFile = new Microsoft.Win32.SaveFileDialog();
            dialogFile.Filter = "Registro Pazienti (*.xml)|*.xml";
            dialogFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dialogFile.FileName = "RegistroPazientiDiabete.xml";
            // ShowDialog returns bool?. Value is false when the user cancels, and then nothing is
            // written.
            if (dialogFile.ShowDialog().Value)
            {
                try
                {
                    xmlRegistro.Save(dialogFile.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Non è possibile salvare il file: " + ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }

        }

        /// <summary>
        /// Sends the visual named registro to the printer chosen in the standard print dialog, as
        /// it is currently laid out on screen. The second argument is the job description shown in
        /// the print queue.
        /// </summary>
        private void menuItemStampa_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.PrintDialog pd = new System.Windows.Controls.PrintDialog();
            if (pd.ShowDialog().Value)
            {
                pd.PrintVisual(this.registro, "QuickDiabete 2");
            }
        }

        /// <summary>
        /// Writes one line per list view item, without a header. Each line holds seven fields, each
        /// followed by ';': diagnosis, surname, name, fiscal code, patient code, age and sex. A row
        /// with diagnosis D, surname S, name N, fiscal code F, patient code P, age 60 and sex M
        /// gives 'D;S;N;F;P;60;M;'. Errors from the dialog, the folder or the writer all end in the
        /// warning below.
        /// </summary>
        private void menuItemEsportaInTesto_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Makes sure the app's folder under Documents exists. The dialog itself starts in
                // Documents.
                DirectoryInfo Cartella = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                Cartella.CreateSubdirectory(@"belraRio\QuickDiabete 2");
                Microsoft.Win32.SaveFileDialog dialogFile = new Microsoft.Win32.SaveFileDialog();
                dialogFile.Filter = "Registro Pazienti (*.txt)|*.txt";
                dialogFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                dialogFile.FileName = "RegistroPazientiDiabete.txt";
                if (dialogFile.ShowDialog().Value)
                {
                    StreamWriter writeRegistro = new StreamWriter(dialogFile.FileName);
                    // Iterates listView.Items, which shows the bound registroPazientiQuick when
                    // EndInit bound it. Each item is cast to RegistroPatologiaA1, and an item of
                    // another type would throw into the catch.
                    foreach (RegistroPatologiaA1 paziente in this.listView.Items)
                    {
                        writeRegistro.WriteLine(paziente.DiagnosiStadiazione +
                            ";" + paziente.Cognome + ";" + paziente.Nome +
                            ";" + paziente.CodiceFiscale +
                            ";" + paziente.CodicePaziente +
                            ";" + paziente.EtaString +
                            ";" + paziente.Sesso +
                            ";");
                    }
                    // Closing flushes the buffered text to the file.
                    writeRegistro.Close();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Non è possibile salvare il file: " + ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }

        /// <summary>
        /// Builds a workbook with one sheet named 'Registro Paziente', a bold centred header row
        /// and one row per list view item, and saves it to the chosen path. Every cell is a string
        /// cell. The column order matches the text export.
        /// </summary>
        private void menuItemEsportaInExcel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DirectoryInfo Cartella = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                Cartella.CreateSubdirectory(@"belraRio\QuickDiabete 2");
                Microsoft.Win32.SaveFileDialog dialogFile = new Microsoft.Win32.SaveFileDialog();
                dialogFile.Filter = "Registro Pazienti (*.xls)|*.xls";
                dialogFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                dialogFile.FileName = "RegistroPazientiDiabete.xls";
                if (dialogFile.ShowDialog().Value)
                {
                    Workbook book = new Workbook();

                    // The same variable is reused for the second style. Styles.Add registers each
                    // style in the workbook, so reassigning the variable does not remove
                    // HeaderStyle.
                    WorksheetStyle headerStyle = book.Styles.Add("HeaderStyle");
                    headerStyle.Font.FontName = "Tahoma";
                    headerStyle.Font.Size = 12;
                    headerStyle.Font.Bold = true;
                    headerStyle.Alignment.Horizontal = StyleHorizontalAlignment.Center;
                    // 'Default' is the style name that every data cell below refers to.
                    headerStyle = book.Styles.Add("Default");
                    headerStyle.Font.FontName = "Tahoma";
                    headerStyle.Font.Size = 10;

                    Worksheet sheet1 = book.Worksheets.Add("Registro Paziente");

                    // The seven header cells must stay in the same order as the seven cells added
                    // for each data row.
                    WorksheetRow titleRow = sheet1.Table.Rows.Add();
                    titleRow.Cells.Add(new WorksheetCell("Patologia", "HeaderStyle"));
                    titleRow.Cells.Add(new WorksheetCell("Cognome", "HeaderStyle"));
                    titleRow.Cells.Add(new WorksheetCell("Nome", "HeaderStyle"));
                    titleRow.Cells.Add(new WorksheetCell("Codice Fiscale", "HeaderStyle"));
                    titleRow.Cells.Add(new WorksheetCell("Codice Paziente", "HeaderStyle"));
                    titleRow.Cells.Add(new WorksheetCell("Età", "HeaderStyle"));
                    titleRow.Cells.Add(new WorksheetCell("Sesso", "HeaderStyle"));

                    foreach (RegistroPatologiaA1 paziente in this.listView.Items)
                    {
                        WorksheetRow row = sheet1.Table.Rows.Add();
                        row.Cells.Add(new WorksheetCell(paziente.DiagnosiStadiazione, "Default"));
                        row.Cells.Add(new WorksheetCell(paziente.Cognome, "Default"));
                        row.Cells.Add(new WorksheetCell(paziente.Nome, "Default"));
                        row.Cells.Add(new WorksheetCell(paziente.CodiceFiscale, "Default"));
                        row.Cells.Add(new WorksheetCell(paziente.CodicePaziente, "Default"));
                        row.Cells.Add(new WorksheetCell(paziente.EtaString, "Default"));
                        row.Cells.Add(new WorksheetCell(paziente.Sesso, "Default"));

                    }

                    // Nothing is written to disk until this call. An exception while building rows
                    // therefore leaves no file behind.
                    book.Save(dialogFile.FileName);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Non è possibile salvare il file: " + ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void menuItemEsportaInPdf_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Returns the regional code stored in the application settings. When that is empty, it
        /// opens the CodiceRegionale dialog modally and returns App.CodiceRegionaleMedico if the
        /// dialog closes with true. Cancelling or closing returns an empty string, and every caller
        /// in this window then does nothing.
        /// </summary>
        private string chiediCodiceRegionale()
        {
            if (Quick_Diabete_2.Properties.Settings.Default.RegionalCode == string.Empty)
            {
                CodiceRegionale codiceRegionaleMedico = new CodiceRegionale();
                codiceRegionaleMedico.ShowDialog();
                // DialogResult is bool? and stays null when the window closes without a result,
                // which HasValue guards against.
                if (codiceRegionaleMedico.DialogResult.HasValue && codiceRegionaleMedico.DialogResult.Value)
                {
                    return App.CodiceRegionaleMedico;
                }
                else
                    return string.Empty;
            }
            else return Quick_Diabete_2.Properties.Settings.Default.RegionalCode;
        }

        /// <summary>
        /// Writes the full disease registry as XML: a RegistroPatologia root with one Paziente of
        /// forty children for each row of registroPazientiQuick. The regional code is written as
        /// CodiceMedico and CodiceASL is always empty. The code is asked for before anything is
        /// built; without it the handler returns silently.
        /// </summary>
        private void menuItemSalvaRegistroPatologiaXML_Click(object sender, RoutedEventArgs e)
        {
            if (this.registroPazientiQuick == null) return;
            String codiceRegionale = string.Empty;
            codiceRegionale = chiediCodiceRegionale();
            if (codiceRegionale != string.Empty)
            {
                XDocument xmlRegistro = new XDocument();

                xmlRegistro.AddFirst(new XElement("RegistroPatologia"));
                XElement registro = xmlRegistro.Root;
                foreach (RegistroPatologiaA1 paziente in this.registroPazientiQuick)
                {
                    // Fumo, Sintomi and Glicosuria are written through ToString(). Numeric fields
                    // use the row's ...String properties, so their formatting, NaN included, is
                    // decided by RegistroPatologiaA1.
                    registro.Add(new XElement("Paziente",
                        new XElement("CodicePaziente", paziente.CodicePaziente),
                        new XElement("CodiceMedico", codiceRegionale),
                        new XElement("CodiceASL", ""),
                        new XElement("DataVisita", paziente.DataVisitaString),
                        new XElement("Nome", paziente.Nome),
                        new XElement("Cognome", paziente.Cognome),
                        new XElement("CodiceFiscale", paziente.CodiceFiscale),
                        new XElement("Sesso", paziente.Sesso),
                        new XElement("Eta", paziente.EtaString),
                        new XElement("DiagnosiStadiazione", paziente.DiagnosiStadiazione),
                        new XElement("Fumo", paziente.Fumo.ToString()),
                        new XElement("BMI", paziente.BMIString),
                        new XElement("EmoglobinaGlicata", paziente.EmoglobinaGlicataString),
                        new XElement("TerapiaInCorso", paziente.TerapiaInCorso),
                        new XElement("CirconferenzaAddome", paziente.CirconferenzaAddomeString),
                        new XElement("GlicemiaFPG", paziente.GlicemiaFPGString),
                        new XElement("GlicemiaPST", paziente.GlicemiaPSTString),
                        new XElement("Sintomi", paziente.Sintomi.ToString()),
                        new XElement("Glicosuria", paziente.Glicosuria.ToString()),
                        new XElement("GlicemiaRandom", paziente.GlicemiaRandomString),
                        new XElement("PlaccheEcodoppler", paziente.Placche),
                        new XElement("ECG", paziente.ECG),
                        new XElement("NeuropatiaDiabetica", paziente.Neuropatia),
                        new XElement("PiedeDiabetico", paziente.PiedeDiabetico),
                        new XElement("AutomonitoraggioDiabete", paziente.PromozioneAutomonitoraggio),
                        new XElement("DisassuefazioneFumo", paziente.DisassuefazioneFumo),
                        new XElement("PromozioneAttivitaFisica", paziente.AttivitaFisica),
                        new XElement("CorrettaAssunzioneAlcool", paziente.AssunzioneAlcool),
                        new XElement("PAS", paziente.PASistolicaPrimaMisurazioneString),
                        new XElement("PAD", paziente.PADiastolicaPrimaMisurazioneString),
                        new XElement("ColesteroloTotale", paziente.ColesteroloTotaleString),
                        new XElement("ColesteroloHDL", paziente.ColesteroloHDLString),
                        new XElement("Trigliceridemia", paziente.TrigliceridemiaString),
                        new XElement("ColesteroloLDL", paziente.ColesteroloLDLString),
                        new XElement("Microalbuminuria", paziente.MicroalbuminuriaString),
                        new XElement("Winsor", paziente.WinsorString),
                        new XElement("CreatininaClearanceCockroft", paziente.CockroftString),
                        new XElement("Uricemia", paziente.UricemiaString),
                        new XElement("LivelloCLDLpre", paziente.ColesteroloPreString),
                        new XElement("TargetCLDL", paziente.TargetCLDLString)
                   ));
                }

                Microsoft.Win32.SaveFileDialog dialogFile = new Microsoft.Win32.SaveFileDialog();
                dialogFile.Filter = "Registro di Patologia (*.xml)|*.xml";
                dialogFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // The regional code is part of the suggested file name: with code 123 the default
                // is RegistroPatologiaDiabete_123.xml.
                dialogFile.FileName = "RegistroPatologiaDiabete_" + codiceRegionale + ".xml";
                if (dialogFile.ShowDialog().Value)
                {
                    try
                    {
                        xmlRegistro.Save(dialogFile.FileName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Non è possibile salvare il file: " + ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the same forty fields as the disease-registry XML export, in the same order, as
        /// one semicolon-separated line per list view item ending in ';'. Rows come from
        /// listView.Items, while the XML export reads registroPazientiQuick directly. If the
        /// regional code is empty, nothing happens.
        /// </summary>
        private void menuItemEsportaPatologiaInTesto_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                String codiceRegionale = string.Empty;
                codiceRegionale = chiediCodiceRegionale();
                if (codiceRegionale != string.Empty)
                {
                    DirectoryInfo Cartella = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                    Cartella.CreateSubdirectory(@"belraRio\QuickDiabete 2");
                    Microsoft.Win32.SaveFileDialog dialogFile = new Microsoft.Win32.SaveFileDialog();
                    dialogFile.Filter = "Registro di Patologia (*.txt)|*.txt";
                    dialogFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    dialogFile.FileName = "RegistroPatologiaDiabete_" + codiceRegionale + ".txt";
                    if (dialogFile.ShowDialog().Value)
                    {
                        StreamWriter writeRegistro = new StreamWriter(dialogFile.FileName);
                        foreach (RegistroPatologiaA1 paziente in this.listView.Items)
                        {
                            // The bare ";" after the regional code leaves the third field empty,
                            // which matches the empty CodiceASL of the XML export. Each line
                            // therefore has forty fields followed by a final separator.
                            writeRegistro.WriteLine(paziente.CodicePaziente +
                                ";" + codiceRegionale +
                                ";" +
                                ";" + paziente.DataVisitaString +
                                ";" + paziente.Nome +
                                ";" + paziente.Cognome +
                                ";" + paziente.CodiceFiscale +
                                ";" + paziente.Sesso +
                                ";" + paziente.EtaString +
                                ";" + paziente.DiagnosiStadiazione +
                                ";" + paziente.Fumo.ToString() +
                                ";" + paziente.BMIString +
                                ";" + paziente.EmoglobinaGlicataString +
                                ";" + paziente.TerapiaInCorso +
                                ";" + paziente.CirconferenzaAddomeString +
                                ";" + paziente.GlicemiaFPGString +
                                ";" + paziente.GlicemiaPSTString +
                                ";" + paziente.Sintomi.ToString() +
                                ";" + paziente.Glicosuria.ToString() +
                                ";" + paziente.GlicemiaRandomString +
                                ";" + paziente.Placche +
                                ";" + paziente.ECG +
                                ";" + paziente.Neuropatia +
                                ";" + paziente.PiedeDiabetico +
                                ";" + paziente.PromozioneAutomonitoraggio +
                                ";" + paziente.DisassuefazioneFumo +
                                ";" + paziente.AttivitaFisica +
                                ";" + paziente.AssunzioneAlcool +
                                ";" + paziente.PASistolicaPrimaMisurazioneString +
                                ";" + paziente.PADiastolicaPrimaMisurazioneString +
                                ";" + paziente.ColesteroloTotaleString +
                                ";" + paziente.ColesteroloHDLString +
                                ";" + paziente.TrigliceridemiaString +
                                ";" + paziente.ColesteroloLDLString +
                                ";" + paziente.MicroalbuminuriaString +
                                ";" + paziente.WinsorString +
                                ";" + paziente.CockroftString +
                                ";" + paziente.UricemiaString +
                                ";" + paziente.ColesteroloPreString +
                                ";" + paziente.TargetCLDLString +
                                ";");
                        }
                        // Closing flushes the file. An exception before this point goes to the
                        // catch below.
                        writeRegistro.Close();

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Non è possibile salvare il file: " + ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }

        /// <summary>
        /// Builds a workbook whose sheet 'Registro di Patologia' holds a forty-column header row
        /// and one row per list view item. Columns match the disease-registry text and XML exports
        /// field for field. The regional code is needed first.
        /// </summary>
        private void menuItemEsportaPatologiaInExcel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                String codiceRegionale = string.Empty;
                codiceRegionale = chiediCodiceRegionale();
                if (codiceRegionale != string.Empty)
                {
                    DirectoryInfo Cartella = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                    Cartella.CreateSubdirectory(@"belraRio\QuickDiabete 2");
                    Microsoft.Win32.SaveFileDialog dialogFile = new Microsoft.Win32.SaveFileDialog();
                    dialogFile.Filter = "Registro di Patologia (*.xls)|*.xls";
                    dialogFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    dialogFile.FileName = "RegistroPatologiaDiabete_" + codiceRegionale + ".xls";
                    if (dialogFile.ShowDialog().Value)
                    {
                        Workbook book = new Workbook();

                        WorksheetStyle headerStyle = book.Styles.Add("HeaderStyle");
                        headerStyle.Font.FontName = "Tahoma";
                        headerStyle.Font.Size = 12;
                        headerStyle.Font.Bold = true;
                        headerStyle.Alignment.Horizontal = StyleHorizontalAlignment.Center;
                        headerStyle = book.Styles.Add("Default");
                        headerStyle.Font.FontName = "Tahoma";
                        headerStyle.Font.Size = 10;

                        Worksheet sheet1 = book.Worksheets.Add("Registro di Patologia");

                        // The forty header cells must keep the same order as the forty cells added
                        // for each row in the loop below.
                        WorksheetRow titleRow = sheet1.Table.Rows.Add();
                        titleRow.Cells.Add(new WorksheetCell("Codice Paziente", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Codice Medico", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Codice ASL", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Data Visita", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Nome", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Cognome", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Codice Fiscale", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Sesso", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Età", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Diagnosi Stadiazione", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Fumo", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("BMI", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("HbA1c", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Terapia", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Circ. Add.", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Glicemia a digiuno FPG", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Glicemia 2 ore Post Carico", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Sintomi", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Glicosuria", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Glicemia Random", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Placche Ecodoppler", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("ECG", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Neuropatia Diabetica", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Piede Diabetico", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Automonitoraggio Diabete", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Disassuefazione Fumo", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Promozione Attività Fisica", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Corretta Assunzione Alcool", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("PAS", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("PAD", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Colesterolo Totale", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Colesterolo HDL", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Trigliceridemia", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Colesterolo LDL", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Microalbuminuria", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Winsor", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Cockroft", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Uricemia", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Livello C-LDL pre-tratt.", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Target C-LDL", "HeaderStyle"));

                        foreach (RegistroPatologiaA1 paziente in this.listView.Items)
                        {
                            WorksheetRow row = sheet1.Table.Rows.Add();
                            row.Cells.Add(new WorksheetCell(paziente.CodicePaziente, "Default"));
                            // Every data row repeats the regional code in the Codice Medico column
                            // and leaves Codice ASL empty.
                            row.Cells.Add(new WorksheetCell(codiceRegionale, "Default"));
                            row.Cells.Add(new WorksheetCell(string.Empty, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.DataVisitaString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.Nome, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.Cognome, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.CodiceFiscale, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.Sesso, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.EtaString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.DiagnosiStadiazione, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.Fumo.ToString(), "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.BMIString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.EmoglobinaGlicataString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.TerapiaInCorso, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.CirconferenzaAddomeString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.GlicemiaFPGString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.GlicemiaPSTString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.Sintomi.ToString(), "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.Glicosuria.ToString(), "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.GlicemiaRandomString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.Placche, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.ECG, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.Neuropatia, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.PiedeDiabetico, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.PromozioneAutomonitoraggio, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.DisassuefazioneFumo, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.AttivitaFisica, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.AssunzioneAlcool, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.PASistolicaPrimaMisurazioneString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.PADiastolicaPrimaMisurazioneString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.ColesteroloTotaleString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.ColesteroloHDLString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.TrigliceridemiaString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.ColesteroloLDLString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.MicroalbuminuriaString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.WinsorString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.CockroftString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.UricemiaString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.ColesteroloPreString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.TargetCLDLString, "Default"));
                        }
                        // Saving happens only after all rows are built. A failure anywhere before
                        // this leaves no file.
                        book.Save(dialogFile.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Non è possibile salvare il file: " + ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }
        /// <summary>
        /// Same as the disease-registry XML export, except that Nome, Cognome and CodiceFiscale are
        /// not written, which leaves 37 children per Paziente. CodicePaziente, DataVisita, Sesso
        /// and Eta are still written. The suggested file name uses the
        /// RegistroPatologiaDiabeteAnonimo_ prefix.
        /// </summary>
        private void menuItemSalvaRegistroPatologiaXMLAnonimo_Click(object sender, RoutedEventArgs e)
        {
            if (this.registroPazientiQuick == null) return;
            String codiceRegionale = string.Empty;
            codiceRegionale = chiediCodiceRegionale();
            if (codiceRegionale != string.Empty)
            {
                XDocument xmlRegistro = new XDocument();

                xmlRegistro.AddFirst(new XElement("RegistroPatologia"));
                XElement registro = xmlRegistro.Root;
                foreach (RegistroPatologiaA1 paziente in this.registroPazientiQuick)
                {
                    // The first four children and everything from Sesso onward appear in the same
                    // order as the full export, minus the three name and fiscal code elements.
                    registro.Add(new XElement("Paziente",
                        new XElement("CodicePaziente", paziente.CodicePaziente),
                        new XElement("CodiceMedico", codiceRegionale),
                        new XElement("CodiceASL", ""),
                        new XElement("DataVisita", paziente.DataVisitaString),
                        new XElement("Sesso", paziente.Sesso),
                        new XElement("Eta", paziente.EtaString),
                        new XElement("DiagnosiStadiazione", paziente.DiagnosiStadiazione),
                        new XElement("Fumo", paziente.Fumo.ToString()),
                        new XElement("BMI", paziente.BMIString),
                        new XElement("EmoglobinaGlicata", paziente.EmoglobinaGlicataString),
                        new XElement("TerapiaInCorso", paziente.TerapiaInCorso),
                        new XElement("CirconferenzaAddome", paziente.CirconferenzaAddomeString),
                        new XElement("GlicemiaFPG", paziente.GlicemiaFPGString),
                        new XElement("GlicemiaPST", paziente.GlicemiaPSTString),
                        new XElement("Sintomi", paziente.Sintomi.ToString()),
                        new XElement("Glicosuria", paziente.Glicosuria.ToString()),
                        new XElement("GlicemiaRandom", paziente.GlicemiaRandomString),
                        new XElement("PlaccheEcodoppler", paziente.Placche),
                        new XElement("ECG", paziente.ECG),
                        new XElement("NeuropatiaDiabetica", paziente.Neuropatia),
                        new XElement("PiedeDiabetico", paziente.PiedeDiabetico),
                        new XElement("AutomonitoraggioDiabete", paziente.PromozioneAutomonitoraggio),
                        new XElement("DisassuefazioneFumo", paziente.DisassuefazioneFumo),
                        new XElement("PromozioneAttivitaFisica", paziente.AttivitaFisica),
                        new XElement("CorrettaAssunzioneAlcool", paziente.AssunzioneAlcool),
                        new XElement("PAS", paziente.PASistolicaPrimaMisurazioneString),
                        new XElement("PAD", paziente.PADiastolicaPrimaMisurazioneString),
                        new XElement("ColesteroloTotale", paziente.ColesteroloTotaleString),
                        new XElement("ColesteroloHDL", paziente.ColesteroloHDLString),
                        new XElement("Trigliceridemia", paziente.TrigliceridemiaString),
                        new XElement("ColesteroloLDL", paziente.ColesteroloLDLString),
                        new XElement("Microalbuminuria", paziente.MicroalbuminuriaString),
                        new XElement("Winsor", paziente.WinsorString),
                        new XElement("CreatininaClearanceCockroft", paziente.CockroftString),
                        new XElement("Uricemia", paziente.UricemiaString),
                        new XElement("LivelloCLDLpre", paziente.ColesteroloPreString),
                        new XElement("TargetCLDL", paziente.TargetCLDLString)
                   ));
                }

                Microsoft.Win32.SaveFileDialog dialogFile = new Microsoft.Win32.SaveFileDialog();
                dialogFile.Filter = "Registro di Patologia (*.xml)|*.xml";
                dialogFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                // With code 123 the suggested name is RegistroPatologiaDiabeteAnonimo_123.xml.
                dialogFile.FileName = "RegistroPatologiaDiabeteAnonimo_" + codiceRegionale + ".xml";
                if (dialogFile.ShowDialog().Value)
                {
                    try
                    {
                        xmlRegistro.Save(dialogFile.FileName);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Non è possibile salvare il file: " + ex.Message, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Same semicolon-separated layout as the full disease-registry text export, minus the
        /// name, surname and fiscal code fields. Each line holds 37 fields followed by a final ';'.
        /// </summary>
        private void menuItemEsportaPatologiaInTestoAnonimo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                String codiceRegionale = string.Empty;
                codiceRegionale = chiediCodiceRegionale();
                if (codiceRegionale != string.Empty)
                {
                    DirectoryInfo Cartella = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                    Cartella.CreateSubdirectory(@"belraRio\QuickDiabete 2");
                    Microsoft.Win32.SaveFileDialog dialogFile = new Microsoft.Win32.SaveFileDialog();
                    dialogFile.Filter = "Registro di Patologia (*.txt)|*.txt";
                    dialogFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    dialogFile.FileName = "RegistroPatologiaDiabeteAnonimo_" + codiceRegionale + ".txt";
                    if (dialogFile.ShowDialog().Value)
                    {
                        StreamWriter writeRegistro = new StreamWriter(dialogFile.FileName);
                        foreach (RegistroPatologiaA1 paziente in this.listView.Items)
                        {
                            // The third field is again left empty for CodiceASL. Sesso follows the
                            // visit date directly, because Nome, Cognome and CodiceFiscale are
                            // left out.
                            writeRegistro.WriteLine(paziente.CodicePaziente +
                                ";" + codiceRegionale +
                                ";" +
                                ";" + paziente.DataVisitaString +
                                ";" + paziente.Sesso +
                                ";" + paziente.EtaString +
                                ";" + paziente.DiagnosiStadiazione +
                                ";" + paziente.Fumo.ToString() +
                                ";" + paziente.BMIString +
                                ";" + paziente.EmoglobinaGlicataString +
                                ";" + paziente.TerapiaInCorso +
                                ";" + paziente.CirconferenzaAddomeString +
                                ";" + paziente.GlicemiaFPGString +
                                ";" + paziente.GlicemiaPSTString +
                                ";" + paziente.Sintomi.ToString() +
                                ";" + paziente.Glicosuria.ToString() +
                                ";" + paziente.GlicemiaRandomString +
                                ";" + paziente.Placche +
                                ";" + paziente.ECG +
                                ";" + paziente.Neuropatia +
                                ";" + paziente.PiedeDiabetico +
                                ";" + paziente.PromozioneAutomonitoraggio +
                                ";" + paziente.DisassuefazioneFumo +
                                ";" + paziente.AttivitaFisica +
                                ";" + paziente.AssunzioneAlcool +
                                ";" + paziente.PASistolicaPrimaMisurazioneString +
                                ";" + paziente.PADiastolicaPrimaMisurazioneString +
                                ";" + paziente.ColesteroloTotaleString +
                                ";" + paziente.ColesteroloHDLString +
                                ";" + paziente.TrigliceridemiaString +
                                ";" + paziente.ColesteroloLDLString +
                                ";" + paziente.MicroalbuminuriaString +
                                ";" + paziente.WinsorString +
                                ";" + paziente.CockroftString +
                                ";" + paziente.UricemiaString +
                                ";" + paziente.ColesteroloPreString +
                                ";" + paziente.TargetCLDLString +
                                ";");
                        }
                        // Closing flushes the file. On an exception earlier in the loop, control
                        // goes straight to the warning below.
                        writeRegistro.Close();

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Non è possibile salvare il file: " + ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }

        /// <summary>
        /// Excel version of the export without name, surname and fiscal code: 37 columns, otherwise
        /// identical to the full disease-registry workbook.
        /// </summary>
        private void menuItemEsportaPatologiaInExcelAnonimo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                String codiceRegionale = string.Empty;
                codiceRegionale = chiediCodiceRegionale();
                if (codiceRegionale != string.Empty)
                {
                    DirectoryInfo Cartella = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                    Cartella.CreateSubdirectory(@"belraRio\QuickDiabete 2");
                    Microsoft.Win32.SaveFileDialog dialogFile = new Microsoft.Win32.SaveFileDialog();
                    dialogFile.Filter = "Registro di Patologia (*.xls)|*.xls";
                    dialogFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    dialogFile.FileName = "RegistroPatologiaDiabeteAnonimo_" + codiceRegionale + ".xls";
                    if (dialogFile.ShowDialog().Value)
                    {
                        Workbook book = new Workbook();

                        WorksheetStyle headerStyle = book.Styles.Add("HeaderStyle");
                        headerStyle.Font.FontName = "Tahoma";
                        headerStyle.Font.Size = 12;
                        headerStyle.Font.Bold = true;
                        headerStyle.Alignment.Horizontal = StyleHorizontalAlignment.Center;
                        headerStyle = book.Styles.Add("Default");
                        headerStyle.Font.FontName = "Tahoma";
                        headerStyle.Font.Size = 10;

                        Worksheet sheet1 = book.Worksheets.Add("Registro di Patologia");

                        // The 37 header cells must keep the same order as the 37 cells added per
                        // row below.
                        WorksheetRow titleRow = sheet1.Table.Rows.Add();
                        titleRow.Cells.Add(new WorksheetCell("Codice Paziente", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Codice Medico", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Codice ASL", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Data Visita", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Sesso", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Età", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Diagnosi Stadiazione", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Fumo", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("BMI", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("HbA1c", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Terapia", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Circ. Add.", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Glicemia a digiuno FPG", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Glicemia 2 ore Post Carico", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Sintomi", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Glicosuria", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Glicemia Random", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Placche Ecodoppler", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("ECG", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Neuropatia Diabetica", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Piede Diabetico", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Automonitoraggio Diabete", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Disassuefazione Fumo", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Promozione Attività Fisica", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Corretta Assunzione Alcool", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("PAS", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("PAD", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Colesterolo Totale", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Colesterolo HDL", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Trigliceridemia", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Colesterolo LDL", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Microalbuminuria", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Winsor", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Cockroft", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Uricemia", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Livello C-LDL pre-tratt.", "HeaderStyle"));
                        titleRow.Cells.Add(new WorksheetCell("Target C-LDL", "HeaderStyle"));

                        foreach (RegistroPatologiaA1 paziente in this.listView.Items)
                        {
                            WorksheetRow row = sheet1.Table.Rows.Add();
                            row.Cells.Add(new WorksheetCell(paziente.CodicePaziente, "Default"));
                            row.Cells.Add(new WorksheetCell(codiceRegionale, "Default"));
                            row.Cells.Add(new WorksheetCell(string.Empty, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.DataVisitaString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.Sesso, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.EtaString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.DiagnosiStadiazione, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.Fumo.ToString(), "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.BMIString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.EmoglobinaGlicataString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.TerapiaInCorso, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.CirconferenzaAddomeString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.GlicemiaFPGString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.GlicemiaPSTString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.Sintomi.ToString(), "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.Glicosuria.ToString(), "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.GlicemiaRandomString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.Placche, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.ECG, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.Neuropatia, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.PiedeDiabetico, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.PromozioneAutomonitoraggio, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.DisassuefazioneFumo, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.AttivitaFisica, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.AssunzioneAlcool, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.PASistolicaPrimaMisurazioneString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.PADiastolicaPrimaMisurazioneString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.ColesteroloTotaleString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.ColesteroloHDLString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.TrigliceridemiaString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.ColesteroloLDLString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.MicroalbuminuriaString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.WinsorString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.CockroftString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.UricemiaString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.ColesteroloPreString, "Default"));
                            row.Cells.Add(new WorksheetCell(paziente.TargetCLDLString, "Default"));
                        }
                        // The workbook is written only here, after all rows are built.
                        book.Save(dialogFile.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Non è possibile salvare il file: " + ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }

        /// <summary>
        /// Only one print window of type StampaRegistroPazienti is kept open. If one is already owned by
        /// this window, it is restored and given focus, and no new one is created.
        /// </summary>
        private void menuItemStampaRegistroPazienti_Click(object sender, RoutedEventArgs e)
        {
            Boolean stampaPaziente = false;
            // The loop does not stop at the first match, so every owned StampaRegistroPazienti
            // window is restored and focused.
            foreach (Window w in this.OwnedWindows)
            {
                if (w is StampaRegistroPazienti)
                {
                    w.WindowState = WindowState.Normal;
                    w.Focus();
                    stampaPaziente = true;
                }
            }
            if (!stampaPaziente)
            {
                // registroPazientiQuick is null if EndInit did not build it, and is passed to the
                // print window as it stands. Setting Owner makes the window appear in
                // OwnedWindows, which the check above relies on.
                Window stampa = new StampaRegistroPazienti(this.registroPazientiQuick);
                stampa.Owner = this;
                stampa.Show();
            }
        }

        /// <summary>
        /// Same single-window rule as the patient print, for StampaRegistroPatologia. The regional
        /// code is asked for only when a new window has to be made, so an existing window keeps the
        /// code it was opened with.
        /// </summary>
        private void menuItemStampaRegistroPatologia_Click(object sender, RoutedEventArgs e)
        {
            Boolean stampaPaziente = false;
            foreach (Window w in this.OwnedWindows)
            {
                if (w is StampaRegistroPatologia)
                {
                    w.WindowState = WindowState.Normal;
                    w.Focus();
                    stampaPaziente = true;
                }
            }
            if (!stampaPaziente)
            {
                String codiceRegionale = string.Empty;
                codiceRegionale = chiediCodiceRegionale();
                // An empty code, for example after cancelling the dialog, opens no window.
                if (codiceRegionale != string.Empty)
                {
                    Window stampa = new StampaRegistroPatologia(this.registroPazientiQuick, codiceRegionale);
                    stampa.Owner = this;
                    stampa.Show();
                }
            }
        }
    }
}
