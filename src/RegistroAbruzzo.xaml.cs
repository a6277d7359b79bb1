/*
 * Window that loads the exported diabetes cards XML from the user's Documents folder, repairs its
 * raw text so it can be parsed, and reduces it to one registry row per patient. It then offers
 * that registry as an XML file, a semicolon text file, a workbook or a print window, each except
 * printing in a full and an anonymous form. ClearUpXML rewrites the file with plain string
 * replacements and three regex passes driven by ReplaceLinefeed, ErrorTags and CheckTags, and
 * LoadXML hands the result to XDocument. EndInit loads the file, reads the root's doctor
 * attribute, fills registroPazientiQuick through RiempiRegistro and binds it to listView. Every
 * export first gets the regional doctor code from chiediCodiceRegionale and stops when it comes
 * back empty; the XML exports read registroPazientiQuick, while the text and Excel exports read
 * listView.Items.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;
using Path = System.IO.Path;

namespace Quick_Diabete_2
{
	/// <summary>
	/// Interaction logic for RegistroAbruzzo.xaml
	/// </summary>
	public partial class RegistroAbruzzo : Window
	{
		/// <summary>
		/// Cleaned cards document as returned by LoadXML; an empty XDocument with no root when
		/// loading failed.
		/// </summary>
		private XDocument registroPazienti;
		/// <summary>
		/// Registry rows built by RiempiRegistro and bound to listView. Stays null when loading
		/// fails or the root has no medico attribute, and the XML save handlers return early in
		/// that case.
		/// </summary>
		private List<RegistroPatologiaAbruzzo> registroPazientiQuick;
		/// <summary>
		/// Value of the root's "medico" attribute; stays empty when the attribute is absent.
		/// </summary>
		private string medico = string.Empty;

		/// <summary>
		/// Only builds the XAML controls; the registry is loaded later, in EndInit.
		/// </summary>
		public RegistroAbruzzo()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Evaluator for the "[0-9]\n" pattern in ClearUpXML: swaps the LF character (code 10) for
		/// a comma, so "12\n" becomes "12,". This joins a line that ends in a digit with the next
		/// line, which lets the single-line element pattern reach text that was broken after a
		/// digit. With CRLF line endings the digit is followed by '\r' and not '\n', so such lines
		/// are not matched.
		/// </summary>
		private static string ReplaceLinefeed(Match m)
		{
			char c = Convert.ToChar((int) 10);
			char c2 = Convert.ToChar(",");
			string str = m.ToString();
			return str.Replace(c, c2);

		}

		/// <summary>
		/// Evaluator for the element pattern in ClearUpXML. It splits a one-line element into start
		/// tag, text and end tag and tidies numeric text so it parses with an Italian culture. It
		/// spells out comparison signs in &lt;Note&gt; and adds xml:lang="it-IT" to start tags that
		/// lack it. A self-closing start, or any exception while splitting, returns the match
		/// unchanged.
		/// </summary>
		private static string CheckTags(Match m)
		{

			// Only the out target of TryParse; the parsed value is never read.
			double r;
			// it-IT uses a comma as decimal separator, which is why every '.' is turned into ','
			// before parsing.
			CultureInfo culture = new CultureInfo("it-IT");

			string t = m.ToString();
			string result;
			try
			{
				// s1 is everything up to and including the first '>', so it is the whole start tag
				// with any attributes.
				string s1 = t.Substring(0, t.IndexOf(">") + 1);
				if (!s1.EndsWith("/>"))
				{
					// s2 is the text between the first '>' and the last '<', and s3 runs from the
					// last '<' to the last '>'. For "<Peso>70.5</Peso>" this gives "<Peso>",
					// "70.5" and "</Peso>".
					string s2 = t.Substring(t.IndexOf(">") + 1, (t.LastIndexOf("<")) - t.IndexOf(">") - 1);
					string s3 = t.Substring(t.LastIndexOf("<"), (t.LastIndexOf(">")) - t.LastIndexOf("<") + 1);

					// Accented vowels are stripped from both tags, so the case labels can be plain
					// ASCII; "<Età>" becomes "<Eta>" and reaches that case. The text s2 keeps its
					// accents.
					s1 = s1.Replace("à", "a").Replace("è", "e").Replace("é", "e").Replace("ì", "i").Replace("ò", "o").Replace("ù", "u");
					s3 = s3.Replace("à", "a").Replace("è", "e").Replace("é", "e").Replace("ì", "i").Replace("ò", "o").Replace("ù", "u");


					// The switch compares the whole start tag, so a tag carrying any attribute or
					// extra space matches no case and its text passes through untouched.
					switch (s1)
					{
						// Numeric fields: empty text is left alone. "7.2" becomes "7,2", parses,
						// and is kept. "7.2 %" becomes "7,2 %", fails, and is cut to "7,2". Text
						// without digits such as "n.d." shrinks to ",,". The cases below repeat
						// this same block for each numeric tag.
						case "<GlicemiaFPG>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<Glicemiapstcarico>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<GlicemiaRandom>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<CirconferenzaAddome>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<EmoglobinaGlicataHbA1c>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<PAS>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<PAD>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<ColesteroloHDL>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<ColesteroloTotale>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<Trigliceridemia>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<Uricemia>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<LivelloCLDLpre>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<Creatininemia>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<CreatininaClearanceCockroft>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<Microalbuminuria>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<Winsor>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<AST>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<ALT>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<GGT>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						// Matches both "<Eta>" and "<Età>" because of the accent stripping above.
						case "<Eta>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<Peso>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<Altezza>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<BMI>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						case "<ColesteroloLDL>":

							if (s2 != "")
							{
								s2 = s2.Replace(".", ",");
								if (!double.TryParse(s2, NumberStyles.Float, culture.NumberFormat, out r))
								{
									s2 = Regex.Replace(s2, @"[^0-9,]", "");
								}
							}

							break;
						// The two-character signs are replaced before the single ones; otherwise
						// "<=" would turn into " minore di =". For example "HbA1c >= 7" becomes
						// "HbA1c  maggiore o uguale di  7".
						case "<Note>":

							if (s2 != "")
							{
								s2 = s2.Replace("<=", " minore o uguale di ");
								s2 = s2.Replace(">=", " maggiore o uguale di ");
								s2 = s2.Replace("<", " minore di ");
								s2 = s2.Replace(">", " maggiore di ");
							}
							break;
					}

					if (s1.EndsWith("/>"))
					{
						result = s1 + s2 + s3;
					}
					else if (!s1.Contains("xml:lang"))
					{
						// The start tag has a single '>', so "<Peso>" becomes "<Peso
						// xml:lang="it-IT">". Tags that already declare xml:lang are kept as they
						// are.
						result = s1.Replace(">", " xml:lang=\"it-IT\">") + s2 + s3;
					}
					else
					{
						result = s1 + s2 + s3;
					}
				}
				else
				{
					// Self-closing start tag: the whole match is returned verbatim.
					result = t;
				}
			}
			catch
			{
				// Any exception while splitting returns the match unchanged, so one odd element
				// does not stop the rest of the pass.
				result = t;
			}
			return result;

		}

		/// <summary>
		/// Evaluator for "&lt;[0-9]". XML names cannot start with a digit, so a '&lt;' before a
		/// digit would make the parser fail. Only the '&lt;' is rewritten: "&lt;5" becomes "minore
		/// di 5".
		/// </summary>
		private static string ErrorTags(Match m)
		{
			string t = m.ToString();
			t = t.Replace("<", "minore di ");
			return t;
		}

		/// <summary>
		/// Reads the whole file into memory, repairs it with string and regex rewrites, and returns
		/// an XmlReader over the rewritten string for XDocument.Load.
		/// </summary>
		private static XmlReader ClearUpXML(string fileXML)
		{
			Regex reg = new Regex("[0-9]\n");
			// '.' does not match a newline here, so only elements whose start tag, text and end
			// tag sit on one line are rewritten. Names must start with an upper-case letter, and
			// the start and end names are not required to match.
			Regex reg2 = new Regex(@"<([A-Z][A-Z0-9]*)[^>]*>(.*?)</([A-Z][A-Z0-9]*)[^>]*>");
			Regex reg3 = new Regex(@"<[0-9]");
			
			// Read with StreamReader's default encoding handling, which is UTF-8 unless a
			// byte-order mark says otherwise.
			TextReader tReader = new StreamReader(fileXML);
			string allFile = tReader.ReadToEnd();
			tReader.Close();
			// Every '&' is dropped, because a bare '&' is not well-formed XML. Entity references
			// lose theirs too, so "&lt;" becomes "lt;".
			allFile = allFile.Replace("&", "");

			// Collapses a closing tag that was written twice on consecutive lines into one.
			allFile = allFile.Replace("</TipoMisurazionePressione>\n</TipoMisurazionePressione>", "</TipoMisurazionePressione>");

			// Spaced comparison signs in text become Italian words before parsing. "< 7" becomes
			// "minore di 7", and "x > 7" becomes "x maggiore di 7" because the space after '>'
			// remains. ">=" is only handled inside <Note> by CheckTags.
			allFile = allFile.Replace("< ", "minore di ");
			allFile = allFile.Replace(" >", " maggiore di");
			allFile = allFile.Replace("<=", "minore o uguale di ");

			// The order matters. Lines are joined first so the single-line element pattern can see
			// them. Digit comparisons are then turned into words before CheckTags splits each
			// element at its first '>' and last '<'.
			allFile = reg.Replace(allFile, ReplaceLinefeed);
			allFile = reg3.Replace(allFile, ErrorTags);
			allFile = reg2.Replace(allFile, CheckTags);

			

			// The reader works on the rewritten string; the file itself is already closed.
			XmlReader clearXML = XmlReader.Create(new StringReader(allFile));
			return clearXML;
		}

		/// <summary>
		/// Builds one registry row per distinct patient, taking identity fields from the newest
		/// card and each clinical field from the newest card where that field is usable. Suppose a
		/// patient's newest visit has an empty BMI and an older visit has BMI 27: the row gets the
		/// newest visit's date but the older BMI. Numeric fields with no usable card become NaN;
		/// text and boolean fields keep the row's defaults.
		/// </summary>
		private void RiempiRegistro(List<RegistroPatologiaAbruzzo> registro, XDocument schede, string medico)
		{
			double resultTryDouble = double.NaN;
			bool resultTryBoolean = false;
			IEnumerable<Assistito> m;
			// One Assistito per card that has a CodiceFiscale element, ordered newest first.
			// Distinct keeps the first element of each group AssistitiComparer finds equal, so
			// identity fields come from that group's newest card.
			m = from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
				where scheda.Element("CodiceFiscale") != null
				select new Assistito(scheda) into scheda
				orderby scheda.DataVisita descending
				select scheda;

			foreach (Assistito assistito in m.Distinct(new AssistitiComparer()))
			{
				RegistroPatologiaAbruzzo riga = new RegistroPatologiaAbruzzo();
				riga.CodicePaziente = assistito.CodicePaziente;
				riga.DataVisita = assistito.DataVisita;
				riga.Nome = assistito.Nome;
				riga.Cognome = assistito.Cognome;
				riga.CodiceFiscale = assistito.CodiceFiscale;
				riga.Età = assistito.Età;
				riga.Sesso = assistito.Sesso;

				IEnumerable<Assistito> a;
				// Each lookup scans every card again, keeps those whose CodiceFiscale text equals
				// this patient's and whose field is usable, and orders them newest first. Here
				// "usable" means a non-empty DiagnosiStadiazione.
				a = from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
					where scheda.Element("DiagnosiStadiazione") != null && scheda.Element("DiagnosiStadiazione").Value != string.Empty && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale
					select new Assistito(scheda) into scheda
					orderby scheda.DataVisita descending
					select scheda;
				if (a.Count() > 0)
				{
					riga.DiagnosiStadiazione = a.First().DiagnosiStadiazione;
				}

				IEnumerable<Assistito> b;
				// The filter checks the raw element text with double.TryParse under the current
				// culture, but the value copied comes from Assistito.BMI. The field becomes NaN
				// when no card qualifies.
				b = from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
					where scheda.Element("BMI") != null && double.TryParse(scheda.Element("BMI").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale
					select new Assistito(scheda) into scheda
					orderby scheda.DataVisita descending
					select scheda;
				if (b.Count() > 0)
				{
					riga.BMI = b.First().BMI;
				}
				else
				{
					riga.BMI = double.NaN;
				}

				IEnumerable<Assistito> c;
				// Same newest-usable-value rule for HbA1c; NaN when none parses.
				c = from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
					where scheda.Element("EmoglobinaGlicataHbA1c") != null && double.TryParse(scheda.Element("EmoglobinaGlicataHbA1c").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale
					select new Assistito(scheda) into scheda
					orderby scheda.DataVisita descending
					select scheda;
				if (c.Count() > 0)
				{
					riga.HbA1c = c.First().HbA1c;
				}
				else
				{
					riga.HbA1c = double.NaN;
				}

				IEnumerable<Assistito> d;
				// Newest non-empty therapy text; left at the row's default when none exists.
				d = from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
					where scheda.Element("TerapiaInCorso") != null && scheda.Element("TerapiaInCorso").Value != string.Empty && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale
					select new Assistito(scheda) into scheda
					orderby scheda.DataVisita descending
					select scheda;
				if (d.Count() > 0)
				{
					riga.TerapiaInCorso = d.First().TerapiaInCorso;
				}

				IEnumerable<Assistito> e;
				// Newest parseable abdominal circumference, else NaN.
				e = from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
					where scheda.Element("CirconferenzaAddome") != null && double.TryParse(scheda.Element("CirconferenzaAddome").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale
					select new Assistito(scheda) into scheda
					orderby scheda.DataVisita descending
					select scheda;
				if (e.Count() > 0)
				{
					riga.CirconferenzaAddome = e.First().CirconferenzaAddome;
				}
				else
				{
					riga.CirconferenzaAddome = double.NaN;
				}

				IEnumerable<Assistito> f;
				// Newest parseable fasting glucose, else NaN.
				f = from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
					where scheda.Element("GlicemiaFPG") != null && double.TryParse(scheda.Element("GlicemiaFPG").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale
					select new Assistito(scheda) into scheda
					orderby scheda.DataVisita descending
					select scheda;
				if (f.Count() > 0)
				{
					riga.GlicemiaFPG = f.First().GlicemiaFPG;
				}
				else
				{
					riga.GlicemiaFPG = double.NaN;
				}

				IEnumerable<Assistito> g;
				// The source element is Glicemiapstcarico, while the row field is GlicemiaPST; NaN
				// when none parses.
				g = from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
					where scheda.Element("Glicemiapstcarico") != null && double.TryParse(scheda.Element("Glicemiapstcarico").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale
					select new Assistito(scheda) into scheda
					orderby scheda.DataVisita descending
					select scheda;
				if (g.Count() > 0)
				{
					riga.GlicemiaPST = g.First().GlicemiaPST;
				}
				else
				{
					riga.GlicemiaPST = double.NaN;
				}

				IEnumerable<Assistito> h;
				// bool.TryParse accepts only "True" or "False", in any case and with surrounding
				// spaces, so text such as "Sì" does not qualify. With no qualifying card the row
				// keeps its default.
				h = from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
					where scheda.Element("Sintomi") != null && bool.TryParse(scheda.Element("Sintomi").Value, out resultTryBoolean) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale
					select new Assistito(scheda) into scheda
					orderby scheda.DataVisita descending
					select scheda;
				if (h.Count() > 0)
				{
					riga.Sintomi = h.First().Sintomi;
				}

				IEnumerable<Assistito> i;
				// Same boolean rule for Glicosuria.
				i = from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
					where scheda.Element("Glicosuria") != null && bool.TryParse(scheda.Element("Glicosuria").Value, out resultTryBoolean) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale
					select new Assistito(scheda) into scheda
					orderby scheda.DataVisita descending
					select scheda;
				if (i.Count() > 0)
				{
					riga.Glicosuria = i.First().Glicosuria;
				}

				IEnumerable<Assistito> l;
				// Newest parseable random glucose, else NaN.
				l = from scheda in schede.Elements("SchedeDiabete").Elements("SchedaDiabete")
					where scheda.Element("GlicemiaRandom") != null && double.TryParse(scheda.Element("GlicemiaRandom").Value, out resultTryDouble) && (string)scheda.Element("CodiceFiscale") == assistito.CodiceFiscale
					select new Assistito(scheda) into scheda
					orderby scheda.DataVisita descending
					select scheda;
				if (l.Count() > 0)
				{
					riga.GlicemiaRandom = l.First().GlicemiaRandom;
				}
				else
				{
					riga.GlicemiaRandom = double.NaN;
				}

				// Rows are appended to the caller's list in the newest-visit order of the distinct
				// query.
				registro.Add(riga);

			}
		}

		private XDocument LoadXML(string document)
		{
			XDocument schede = new XDocument();

			DirectoryInfo di = new DirectoryInfo(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));
			// Makes sure the folder the input file is read from exists under the user's
			// Documents folder.
			di.CreateSubdirectory("belraRio\\QuickDiabete 2");

			try
			{
				schede = XDocument.Load(ClearUpXML(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\belraRio\QuickDiabete 2\" + document + ".xml"));
			}
			catch
			{
			}
			// When loading failed, the returned document has no root, and EndInit depends on its
			// own catch for that case.
			return schede;
		}

		/// <summary>
		/// Loads and binds the registry once base initialization has finished.
		/// </summary>
		public override void EndInit()
		{
			base.EndInit();
			try
			{
				registroPazienti = LoadXML("SchedeDiabeteAudit");
				// After a failed load Root is null, so this access throws; the catch below then
				// reports the error in the status bar. A root without a medico attribute instead
				// shows a message box and leaves the list null.
				if (registroPazienti.Root.Attribute("medico") != null)
				{
					medico = registroPazienti.Root.Attribute("medico").Value;

					registroPazientiQuick = new List<RegistroPatologiaAbruzzo>();

					RiempiRegistro(registroPazientiQuick, registroPazienti, medico);

					// ItemsSource is the list itself, so the text and Excel exports, which walk
					// listView.Items, see the same rows in the view's order.
					listView.ItemsSource = registroPazientiQuick;
				}
				else
				{
					MessageBox.Show("Non è presente il nominativo del medico nell'audit. Si prega di esportare nuovamente.", "Errore");
				}
			}
			catch (Exception ex)
			{
				statusBarItem.Content = "ERRORE: " + ex.Message;
			}
		}

		/// <summary>
		/// A saved RegionalCode setting wins. Otherwise a modal dialog asks for the code, and
		/// App.CodiceRegionaleMedico is read only when the dialog returns true. Cancel or close
		/// gives an empty string, and every caller then stops. This method never writes the
		/// setting, so while it is empty each export opens the dialog again.
		/// </summary>
		private string chiediCodiceRegionale()
		{
			string result = string.Empty;
			if (Quick_Diabete_2.Properties.Settings.Default.RegionalCode == String.Empty)
			{
				CodiceRegionale cReg = new CodiceRegionale();
				cReg.ShowDialog();

				if (cReg.DialogResult == true)
				{
					result = App.CodiceRegionaleMedico;
				}
			}
			else
			{
				result = Quick_Diabete_2.Properties.Settings.Default.RegionalCode;
			}
			return result;
		}

		/// <summary>
		/// Full XML export built from registroPazientiQuick, one Paziente element per row,
		/// including name, surname and fiscal code. The empty separator field of the text export
		/// has no counterpart here.
		/// </summary>
		private void menuItemSalvaRegistroXML_Click(object sender, RoutedEventArgs e)
		{
			if (registroPazientiQuick == null) return;
			string codiceMedico = string.Empty;
			codiceMedico = chiediCodiceRegionale();

			if (codiceMedico != string.Empty)
			{
				XDocument registroXML = new XDocument();
				registroXML.AddFirst(
					new XElement("RegistroGovernoClinicoAbruzzo"));

				XElement root = registroXML.Root;

				foreach (RegistroPatologiaAbruzzo riga in registroPazientiQuick)
				{
					
					// bool.ToString gives "True"/"False" and Replace is case-sensitive, which is
					// why ToLower runs first: "True" becomes "true" and then "Sì".
					root.Add(
						new XElement("Paziente",
							new XElement("CodicePaziente", riga.CodicePaziente),
							new XElement("CodiceMedico", codiceMedico),
							new XElement("DataVisita", riga.DataVisitaString),

							new XElement("Nome", riga.Nome),
							new XElement("Cognome", riga.Cognome),
							new XElement("CodiceFiscale", riga.CodiceFiscale),
							new XElement("Sesso", riga.Sesso),
							new XElement("Eta", riga.EtaString),
							new XElement("DiagnosiStadiazione", riga.DiagnosiStadiazione),
							new XElement("BMI", riga.BMIString),
							new XElement("EmoglobinaGlicata", riga.EmoglobinaGlicataString),
							new XElement("TerapiaInCorso", riga.TerapiaInCorso),
							new XElement("CirconferenzaAddome", riga.CirconferenzaAddomeString),
							new XElement("GlicemiaFPG", riga.GlicemiaFPGString),
							new XElement("GlicemiaPST", riga.GlicemiaPSTString),
							new XElement("Sintomi", riga.Sintomi.ToString().ToLower().Replace("true", "Sì").Replace("false", "No")),
							new XElement("Glicosuria", riga.Glicosuria.ToString().ToLower().Replace("true", "Sì").Replace("false", "No")),
							new XElement("GlicemiaRandom", riga.GlicemiaRandomString)
							));

				}
				// The suggested file name carries the regional doctor code.
				SaveFileDialog saveFile = new SaveFileDialog();
				saveFile.Filter = "Registro Governo Clinico Abruzzo (*.xml)|*.xml";
				saveFile.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

				saveFile.FileName = "RegistroGovernoClinicoAbruzzoDiabete_" + codiceMedico + ".xml";

				// ShowDialog returns a nullable bool whose Value is false on cancel, in which case
				// nothing is written.
				if (saveFile.ShowDialog().Value)
				{
					try
					{
						// Only the save itself is guarded; a failure is shown in a message box and
						// the document is discarded.
						registroXML.Save(saveFile.FileName);
					}
					catch (Exception exep)
					{
						MessageBox.Show("Non è possibile salvare il file: " + exep.Message, this.Title, System.Windows.MessageBoxButton.OK, MessageBoxImage.Exclamation);

					}
				}
			}
		}

		/// <summary>
		/// Semicolon-separated text export, one line per patient, with no header line. The empty
		/// field right after the doctor's code and the ';' at the end of the line are part of the
		/// record layout. Removing them would shift every column for whoever reads the file. A
		/// failed write is shown to the user in a message.
		/// </summary>
		private void menuItemEsportaInTesto_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				string codiceMedico = string.Empty;
				codiceMedico = chiediCodiceRegionale();

				if (codiceMedico != string.Empty)
				{


					// Makes sure the application folder exists, although the dialog opens at the
					// Documents root.
					DirectoryInfo di = new DirectoryInfo(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));
					di.CreateSubdirectory("belraRio\\QuickDiabete 2");

					SaveFileDialog saveFile = new SaveFileDialog();
					saveFile.Filter = "Registro Governo Clinico Abruzzo (*.txt)|*.txt";
					saveFile.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
					saveFile.FileName = "RegistroGovernoClinicoAbruzzoDiabete_" + codiceMedico + ".txt";

					if (saveFile.ShowDialog().Value)
					{
						// The StreamWriter(path) constructor writes UTF-8 without a byte-order
						// mark, so "Sì" is stored as UTF-8.
						StreamWriter sw = new StreamWriter(saveFile.FileName);
						foreach (RegistroPatologiaAbruzzo riga in listView.Items)
						{
							// Each line has 19 fields, every one followed by ';': patient code,
							// doctor code, the empty field, visit date, name, surname, fiscal
							// code, sex, age, diagnosis, BMI, HbA1c, therapy, circumference, FPG,
							// post-load glucose, symptoms, glycosuria and random glucose. Values
							// are written as they are, and booleans become "Sì"/"No".
							sw.WriteLine(riga.CodicePaziente + ";" + codiceMedico + ";" + ";" + riga.DataVisitaString + ";" + riga.Nome + ";" + riga.Cognome + ";" + riga.CodiceFiscale + ";" + riga.Sesso + ";" + riga.EtaString + ";" + riga.DiagnosiStadiazione + ";" + riga.BMIString + ";" + riga.EmoglobinaGlicataString + ";" + riga.TerapiaInCorso + ";" + riga.CirconferenzaAddomeString + ";" + riga.GlicemiaFPGString + ";" + riga.GlicemiaPSTString + ";" + riga.Sintomi.ToString().ToLower().Replace("true", "Sì").Replace("false", "No") + ";" + riga.Glicosuria.ToString().ToLower().Replace("true", "Sì").Replace("false", "No") + ";" + riga.GlicemiaRandomString + ";");
						}
						sw.Close();
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Non è possibile salvare il file: " + ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
			}
		}

		/// <summary>
		/// Full workbook export: a bold, centred header row followed by one row per item in
		/// listView.Items, saved through CarlosAg.ExcelXmlWriter under the .xls name chosen in the
		/// dialog. Errors from the dialog or the save are reported by the catch below.
		/// </summary>
		private void menuItemEsportaInExcel_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				string codiceMedico = string.Empty;
				codiceMedico = chiediCodiceRegionale();

				if (codiceMedico != string.Empty)
				{


					DirectoryInfo di = new DirectoryInfo(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));
					di.CreateSubdirectory("belraRio\\QuickDiabete 2");

					SaveFileDialog saveFile = new SaveFileDialog();
					saveFile.Filter = "Registro Governo Clinico Abruzzo (*.xls)|*.xls";
					saveFile.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
					saveFile.FileName = "RegistroGovernoClinicoAbruzzoDiabete_" + codiceMedico + ".xls";

					if (saveFile.ShowDialog().Value)
					{
						CarlosAg.ExcelXmlWriter.Workbook excel = new CarlosAg.ExcelXmlWriter.Workbook();

						// Cells refer to these styles by their ID strings, so "HeaderStyle" and
						// "Default" must match the names used in the cells exactly.
						CarlosAg.ExcelXmlWriter.WorksheetStyle style = excel.Styles.Add("HeaderStyle");
						style.Font.FontName = "Tahoma";
						style.Font.Size = 12;
						style.Font.Bold = true;
						style.Alignment.Horizontal = CarlosAg.ExcelXmlWriter.StyleHorizontalAlignment.Center;

						style = excel.Styles.Add("Default");
						style.Font.FontName = "Tahoma";
						style.Font.Size = 10;
						CarlosAg.ExcelXmlWriter.Worksheet sheet = excel.Worksheets.Add("Registro");
						// Header row with 18 columns, in the same order as the cells added per row
						// below; unlike the text export, there is no empty column.
						CarlosAg.ExcelXmlWriter.WorksheetRow row = sheet.Table.Rows.Add();

						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Codice Paziente", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Codice Medico", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Data Visita", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Nome", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Cognome", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Codice Fiscale", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Sesso", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Età", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Diagnosi Stadiazione", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("BMI", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("HbA1c", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Terapia", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Circ. Add.", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Glicemia a digiuno FPG", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Glicemia 2 ore Post Carico", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Sintomi", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Glicosuria", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Glicemia Random", "HeaderStyle"));

						// One sheet row per displayed registry row, in view order.
						foreach (RegistroPatologiaAbruzzo riga in listView.Items)
						{
							row = sheet.Table.Rows.Add();
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.CodicePaziente, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(codiceMedico, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.DataVisitaString, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.Nome, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.Cognome, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.CodiceFiscale, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.Sesso, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.EtaString, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.DiagnosiStadiazione, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.BMIString, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.EmoglobinaGlicataString, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.TerapiaInCorso, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.CirconferenzaAddomeString, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.GlicemiaFPGString, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.GlicemiaPSTString, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.Sintomi.ToString().ToLower().Replace("true", "Sì").Replace("false", "No"), "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.Glicosuria.ToString().ToLower().Replace("true", "Sì").Replace("false", "No"), "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.GlicemiaRandomString, "Default"));
						}

						// Written only after the whole sheet is built, so a failure earlier leaves
						// no file.
						excel.Save(saveFile.FileName);
					}
				}

			}
			catch (Exception ex)
			{
				MessageBox.Show("Non è possibile salvare il file: " + ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
			}
		}

		/// <summary>
		/// Same as the full XML export, but Nome, Cognome and CodiceFiscale are left out; the
		/// patient code, visit date, sex and age remain. The default file name adds "Anonimo_".
		/// </summary>
		private void menuItemSalvaRegistroXMLAnonimo_Click(object sender, RoutedEventArgs e)
		{
			if (registroPazientiQuick == null) return;
			string codiceMedico = string.Empty;
			codiceMedico = chiediCodiceRegionale();

			if (codiceMedico != string.Empty)
			{
				XDocument registroXML = new XDocument();
				registroXML.AddFirst(
					new XElement("RegistroGovernoClinicoAbruzzo"));

				XElement root = registroXML.Root;

				foreach (RegistroPatologiaAbruzzo riga in registroPazientiQuick)
				{
					
					root.Add(
						new XElement("Paziente",
							new XElement("CodicePaziente", riga.CodicePaziente),
							new XElement("CodiceMedico", codiceMedico),
							new XElement("DataVisita", riga.DataVisitaString),
							new XElement("Sesso", riga.Sesso),
							new XElement("Eta", riga.EtaString),
							new XElement("DiagnosiStadiazione", riga.DiagnosiStadiazione),
							new XElement("BMI", riga.BMIString),
							new XElement("EmoglobinaGlicata", riga.EmoglobinaGlicataString),
							new XElement("TerapiaInCorso", riga.TerapiaInCorso),
							new XElement("CirconferenzaAddome", riga.CirconferenzaAddomeString),
							new XElement("GlicemiaFPG", riga.GlicemiaFPGString),
							new XElement("GlicemiaPST", riga.GlicemiaPSTString),
							new XElement("Sintomi", riga.Sintomi.ToString().ToLower().Replace("true", "Sì").Replace("false", "No")),
							new XElement("Glicosuria", riga.Glicosuria.ToString().ToLower().Replace("true", "Sì").Replace("false", "No")),
							new XElement("GlicemiaRandom", riga.GlicemiaRandomString)
							));
				}
				SaveFileDialog saveFile = new SaveFileDialog();
				saveFile.Filter = "Registro Governo Clinico Abruzzo (*.xml)|*.xml";
				saveFile.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

				saveFile.FileName = "RegistroGovernoClinicoAbruzzoDiabeteAnonimo_" + codiceMedico + ".xml";

				if (saveFile.ShowDialog().Value)
				{
					try
					{
						registroXML.Save(saveFile.FileName);
					}
					catch (Exception exep)
					{
						MessageBox.Show("Non è possibile salvare il file: " + exep.Message, this.Title, System.Windows.MessageBoxButton.OK, MessageBoxImage.Exclamation);

					}
				}
			}
		}

		/// <summary>
		/// Anonymous text export: the same layout as the full one without name, surname and fiscal
		/// code, giving 16 fields per line, each followed by ';'. From the fifth field on, column
		/// positions therefore differ from the full file; the empty field after the doctor code and
		/// the ending ';' stay.
		/// </summary>
		private void menuItemEsportaInTestoAnonimo_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				string codiceMedico = string.Empty;
				codiceMedico = chiediCodiceRegionale();

				if (codiceMedico != string.Empty)
				{


					DirectoryInfo di = new DirectoryInfo(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));
					di.CreateSubdirectory("belraRio\\QuickDiabete 2");

					SaveFileDialog saveFile = new SaveFileDialog();
					saveFile.Filter = "Registro Governo Clinico Abruzzo (*.txt)|*.txt";
					saveFile.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
					saveFile.FileName = "RegistroGovernoClinicoAbruzzoDiabeteAnonimo_" + codiceMedico + ".txt";

					if (saveFile.ShowDialog().Value)
					{
						StreamWriter sw = new StreamWriter(saveFile.FileName);
						foreach (RegistroPatologiaAbruzzo riga in listView.Items)
						{
							sw.WriteLine(riga.CodicePaziente + ";" + codiceMedico + ";" + ";" + riga.DataVisitaString + ";" + riga.Sesso + ";" + riga.EtaString + ";" + riga.DiagnosiStadiazione + ";" + riga.BMIString + ";" + riga.EmoglobinaGlicataString + ";" + riga.TerapiaInCorso + ";" + riga.CirconferenzaAddomeString + ";" + riga.GlicemiaFPGString + ";" + riga.GlicemiaPSTString + ";" + riga.Sintomi.ToString().ToLower().Replace("true", "Sì").Replace("false", "No") + ";" + riga.Glicosuria.ToString().ToLower().Replace("true", "Sì").Replace("false", "No") + ";" + riga.GlicemiaRandomString + ";");
						}
						sw.Close();
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Non è possibile salvare il file: " + ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
			}
		}

		/// <summary>
		/// Anonymous workbook: the same styles and sheet as the full one, with 15 columns because
		/// the name, surname and fiscal code columns are omitted from both the header and the rows.
		/// </summary>
		private void menuItemEsportaInExcelAnonimo_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				string codiceMedico = string.Empty;
				codiceMedico = chiediCodiceRegionale();

				if (codiceMedico != string.Empty)
				{


					DirectoryInfo di = new DirectoryInfo(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));
					di.CreateSubdirectory("belraRio\\QuickDiabete 2");

					SaveFileDialog saveFile = new SaveFileDialog();
					saveFile.Filter = "Registro Governo Clinico Abruzzo (*.xls)|*.xls";
					saveFile.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
					saveFile.FileName = "RegistroGovernoClinicoAbruzzoDiabeteAnonimo_" + codiceMedico + ".xls";

					if (saveFile.ShowDialog().Value)
					{
						CarlosAg.ExcelXmlWriter.Workbook excel = new CarlosAg.ExcelXmlWriter.Workbook();

						CarlosAg.ExcelXmlWriter.WorksheetStyle style = excel.Styles.Add("HeaderStyle");
						style.Font.FontName = "Tahoma";
						style.Font.Size = 12;
						style.Font.Bold = true;
						style.Alignment.Horizontal = CarlosAg.ExcelXmlWriter.StyleHorizontalAlignment.Center;

						style = excel.Styles.Add("Default");
						style.Font.FontName = "Tahoma";
						style.Font.Size = 10;
						CarlosAg.ExcelXmlWriter.Worksheet sheet = excel.Worksheets.Add("Registro");
						CarlosAg.ExcelXmlWriter.WorksheetRow row = sheet.Table.Rows.Add();

						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Codice Paziente", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Codice Medico", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Data Visita", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Sesso", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Età", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Diagnosi Stadiazione", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("BMI", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("HbA1c", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Terapia", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Circ. Add.", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Glicemia a digiuno FPG", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Glicemia 2 ore Post Carico", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Sintomi", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Glicosuria", "HeaderStyle"));
						row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell("Glicemia Random", "HeaderStyle"));

						foreach (RegistroPatologiaAbruzzo riga in listView.Items)
						{
							row = sheet.Table.Rows.Add();
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.CodicePaziente, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(codiceMedico, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.DataVisitaString, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.Sesso, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.EtaString, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.DiagnosiStadiazione, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.BMIString, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.EmoglobinaGlicataString, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.TerapiaInCorso, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.CirconferenzaAddomeString, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.GlicemiaFPGString, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.GlicemiaPSTString, "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.Sintomi.ToString().ToLower().Replace("true", "Sì").Replace("false", "No"), "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.Glicosuria.ToString().ToLower().Replace("true", "Sì").Replace("false", "No"), "Default"));
							row.Cells.Add(new CarlosAg.ExcelXmlWriter.WorksheetCell(riga.GlicemiaRandomString, "Default"));						
						}

						excel.Save(saveFile.FileName);
					}
				}

			}
			catch (Exception ex)
			{
				MessageBox.Show("Non è possibile salvare il file: " + ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
			}
		}

		/// <summary>
		/// Brings an already open print window to the front instead of opening a second one;
		/// otherwise asks for the doctor code and opens a new print window.
		/// </summary>
		private void menuItemStampaRegistro_Click(object sender, RoutedEventArgs e)
		{
			bool isOpen = false;
			// Only windows owned by this one are checked. Setting Owner = this on the new window
			// is what makes it show up here on the next click.
			foreach (Window w in this.OwnedWindows)
			{
				if (w is StampaRegistroAbruzzo)
				{
					w.WindowState = WindowState.Normal;
					w.Focus();
					isOpen = true;
				}
			}

			if (!isOpen)
			{
				string codiceMedico = string.Empty;
				codiceMedico = chiediCodiceRegionale();

				// The print window receives the same list object that is bound to listView,
				// together with the doctor code.
				if (codiceMedico != string.Empty)
				new StampaRegistroAbruzzo(registroPazientiQuick, codiceMedico) { Owner = this }.Show();
			


			}
		}
	}
}
