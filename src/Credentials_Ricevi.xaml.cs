/*
 * Shows a dialog that collects an e-mail, a password, an Assistito code and an optional date
 * range, and fills a list of Assistito entries from a local XML file. The constructor puts the
 * saved settings into the login boxes and calls RiempiCodiciFiscali. That method calls LoadXML,
 * which passes the file path to ClearUpXML, and ClearUpXML rewrites the raw text with regular
 * expressions (ReplaceLinefeed, ErrorTags, CheckTags) until XmlReader can parse it. Picking a row
 * copies its CodiceFiscale into textBox2, and the OK button copies the boxes and any chosen dates
 * into the wsCredentials members before closing with DialogResult true. RegistroPatologiaAbruzzo
 * is a separate property bag whose String properties show NaN or DateTime.MinValue as empty text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per Credentials_Ricevi.xaml
    /// </summary>
    public partial class Credentials_Ricevi : Window
    {
        /// <summary>
        /// Equality comparer handed to Distinct in RiempiCodiciFiscali; Equals treats two Assistito
        /// objects as equal when their CodiceFiscale strings match under ordinal, case-sensitive
        /// string ==, so "abc" and "ABC" count as different, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        public class CodiceFiscaleComparer : IEqualityComparer<Assistito>
        {
            public bool Equals(Assistito x, Assistito y)
            {
                if (x.CodiceFiscale == y.CodiceFiscale)
                    return true;

                return false;
            }

            /// <summary>
            /// Distinct groups items by this hash before it calls Equals, and the hash comes from
            /// the object's ToString text, so two entries are only compared by CodiceFiscale when
            /// their ToString texts hash alike.
            /// </summary>
            public int GetHashCode(Assistito obj)
            {
                return obj.ToString().GetHashCode();
            }
        }




        public Credentials_Ricevi()
        {
            // InitializeComponent must run first because it creates textBox1, passwordBox1 and
            // listView1, which the following lines fill.
            this.InitializeComponent();
            
            // The credentials come from the stored application settings; nothing in this window
            // writes them back.
            textBox1.Text = Properties.Settings.Default.Email;
            passwordBox1.Password = Properties.Settings.Default.Password;
            wsCredentials.resetDates();
            // Loads the list synchronously during construction; if the XML file is missing or
            // still unreadable the list simply stays empty, because LoadXML swallows the error.
            RiempiCodiciFiscali();
            textBox1.Focus();
        }

        /// <summary>
        /// Replace del carattere LINEFEED ('\n') utilizzato dalle cartelle cliniche con una virgola.
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        private static string ReplaceLinefeed(System.Text.RegularExpressions.Match m)
        {            
            // Convert.ToChar(10) is the line feed, and every one in the matched text becomes a
            // comma. The match from xmlNumberLine is a digit plus its newline, so "12\n13" becomes
            // "12,13". This joins a value split over lines onto one line, where xTagRegEx, whose .
            // does not cross newlines, can match it.
            char c = Convert.ToChar(10);            
            char virgola = Convert.ToChar(",");
            string x = m.ToString();
            
            x = x.Replace(c, virgola);
            
            return x;
        }

        /// <summary>
        /// Funzione di check di alcuni tag.
        /// -se il tag contiene un valore che dovrebbe essere numerico e in realtà non lo è, ne elimina i caratteri diversi da cifre e virgole;
        /// -se i nomi dei tag sono accentati, sostituisce la vocale accentata con quella senza accento;
        /// -se il tag è <Note>, sostituisce <=, >=, <, > con le corrispondenti parole ("minore di", ecc).
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        private static string CheckTags(System.Text.RegularExpressions.Match m)
        {   
            double valore = 0F;           
            string inizio;
            string valore1;
            string chiusura;
            // Italian culture uses the comma as decimal separator, which is why each numeric case
            // turns dots into commas before parsing; e.g. "7.2" becomes "7,2" and parses as 7.2.
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("it-IT");
            string tagAggiornato;
            string x;
            try
            {
                x = m.ToString();
                // inizio is everything up to and including the first '>', that is the opening tag
                // with any attributes. If it is self-closing, such as "<Peso/>", the else branch
                // returns the whole match unchanged.
                inizio = x.Substring(0, x.IndexOf(">") + 1);
                if (!inizio.EndsWith("/>"))
                {
                    // valore1 is the text between the first '>' and the last '<', and chiusura
                    // runs from the last '<' to the last '>'. For "<Peso>72.5</Peso>" they are
                    // "72.5" and "</Peso>". If the indexes give a negative length, Substring
                    // throws and the catch returns the match untouched.
                    valore1 = x.Substring(x.IndexOf(">") + 1, x.LastIndexOf("<") - x.IndexOf(">") - 1);
                    chiusura = x.Substring(x.LastIndexOf("<"), x.LastIndexOf(">") - x.LastIndexOf("<") + 1);
                    // Lower-case accented vowels are removed from both tag names, so the names
                    // stay consistent with each other and can hit the switch labels; e.g. "<Età>"
                    // becomes "<Eta>" and reaches the "<Eta>" case.
                    inizio = inizio.Replace("à", "a");
                    inizio = inizio.Replace("è", "e");
                    inizio = inizio.Replace("é", "e");
                    inizio = inizio.Replace("ì", "i");
                    inizio = inizio.Replace("ò", "o");
                    inizio = inizio.Replace("ù", "u");
                    chiusura = chiusura.Replace("à", "a");
                    chiusura = chiusura.Replace("è", "e");
                    chiusura = chiusura.Replace("é", "e");
                    chiusura = chiusura.Replace("ì", "i");
                    chiusura = chiusura.Replace("ò", "o");
                    chiusura = chiusura.Replace("ù", "u");
                    
                    // The switch compares the whole opening tag, so a tag carrying any attribute
                    // or extra whitespace matches no case and only gets the xml:lang step below.
                    switch (inizio)
                    {
                        // Each numeric case follows the same steps. It skips empty text and turns
                        // dots into commas, and only if the result still fails to parse as an
                        // it-IT number does it remove every character except digits and commas.
                        // For example, "120 mg/dL" fails and becomes "120", "7,2" is kept as it
                        // is, and text with no digits ends up empty.
                        case "<GlicemiaFPG>":
                            if (valore1 != "")
                            {                            
                                    valore1 = valore1.Replace(".", ",");
                                    if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                        valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                            }
                           
                            break;
                        case "<Glicemiapstcarico>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                            break;
                        case "<GlicemiaRandom>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                            break;
                        case "<CirconferenzaAddome>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                            break;
                        case "<EmoglobinaGlicataHbA1c>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                            break;
                        case "<PAS>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                            break;
                        case "<PAD>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                            break;
                        case "<ColesteroloHDL>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                            break;
                        case "<ColesteroloTotale>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                          break;
                        case "<Trigliceridemia>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                          break;
                        case "<Uricemia>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                          break;
                        case "<LivelloCLDLpre>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                            break;
                        case "<Creatininemia>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                            break;
                        case "<CreatininaClearanceCockroft>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                            break;
                        case "<Microalbuminuria>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                            break;
                        case "<Winsor>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                          break;
                        case "<AST>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                          break;
                        case "<ALT>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                          break;
                        case "<GGT>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                          break;
                        // Also reached by an accented "<Età>" tag, because the accent was removed
                        // before the switch.
                        case "<Eta>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                          break;
                        case "<Peso>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                          break;
                        case "<Altezza>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                          break;
                        case "<BMI>":						
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                          break;
                        case "<ColesteroloLDL>":
                              if (valore1 != "")
                              {                            
                                  valore1 = valore1.Replace(".", ",");
                                  if (!double.TryParse(valore1, System.Globalization.NumberStyles.Float, ci.NumberFormat, out valore))
                                      valore1 = System.Text.RegularExpressions.Regex.Replace(valore1, "[^0-9,]", "");                                
                              }
                          break;
                        // The two-character operators are replaced before the single ones; in the
                        // other order "<=" would become " minore di =". For example, a note "x>=7"
                        // becomes "x maggiore o uguale di 7".
                        case "<Note>":
                          if (valore1 != "")
                          {
                              valore1 = valore1.Replace("<=", " minore o uguale di ");
                              valore1 = valore1.Replace(">=", " maggiore o uguale di ");
                              valore1 = valore1.Replace("<", " minore di ");
                              valore1 = valore1.Replace(">", " maggiore di ");
                          }
                          break;
                    }
                    // An opening tag without an xml:lang attribute gets xml:lang="it-IT" inserted
                    // before its '>', so "<Peso>" becomes "<Peso xml:lang=\"it-IT\">". The rebuilt
                    // element joins that tag, the cleaned text and the de-accented closing tag.
                    if (inizio.EndsWith("/>"))
                        tagAggiornato = inizio + valore1 + chiusura;
                    else if (!inizio.Contains("xml:lang"))
                        tagAggiornato = inizio.Replace(">", " xml:lang=\"it-IT\">") + valore1 + chiusura;
                    else
                        tagAggiornato = inizio + valore1 + chiusura;
                    return tagAggiornato;
                }
                else
                    return x;
                
            }
            catch
            {
                // Any exception while slicing, such as a negative Substring length, leaves the
                // match exactly as it was found, so one odd element does not stop Regex.Replace
                // from rewriting the rest.
                string y = m.ToString();
                return y;
            }
        }

        /// <summary>
        /// Ripulisce quei tag che non possono esistere in un file .xml.
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        private static string ErrorTags(System.Text.RegularExpressions.Match m)
        {
            // Called for each '<' directly followed by a digit, which cannot start an XML name;
            // "<5" becomes "minore di 5", so such readings survive as text instead of stopping the
            // parser.
            string x = m.ToString();
            x = x.Replace("<", "minore di ");
            return x;
        }

        /// <summary>
        /// Funzione che esegue il check dei tag dei file xml.
        /// </summary>
        /// <param name="fileXML"></param>
        /// <returns></returns>
        private static System.Xml.XmlReader ClearUpXML(string fileXML)
        {
            // Matches a digit at the end of a line; each match goes to ReplaceLinefeed.
            System.Text.RegularExpressions.Regex xmlNumberLine = new System.Text.RegularExpressions.Regex(@"[0-9]\n");
            // Matches an element whose opening and closing tags both start with an upper-case
            // letter and lie on one line, and the lazy (.*?) stops at the first closing tag that
            // follows. Matching is case-sensitive, so tags with a lower-case first letter are
            // never passed to CheckTags.
            System.Text.RegularExpressions.Regex xTagRegEx = new System.Text.RegularExpressions.Regex(@"<([A-Z][A-Z0-9]*)[^>]*>(.*?)</([A-Z][A-Z0-9]*)[^>]*>");
            System.Text.RegularExpressions.Regex xTagErrorRegEx = new System.Text.RegularExpressions.Regex(@"<[0-9]");

            // The whole file is read into memory and closed before any rewrite; no encoding is
            // given, so StreamReader's default UTF-8 reading with byte-order-mark detection
            // applies.
            System.IO.TextReader txtr = new System.IO.StreamReader(fileXML);
            string x = txtr.ReadToEnd();
            txtr.Close();

            //clear & ampersand
            x = x.Replace("&", "");
            // Ampersands were dropped just above so the parser never meets an unescaped '&'. This
            // line then collapses a doubled closing TipoMisurazionePressione tag, which would
            // otherwise make the XML malformed.
            x = x.Replace("</TipoMisurazionePressione>\n</TipoMisurazionePressione>", "</TipoMisurazionePressione>");
            // Comparison signs written with a space are turned into words before the regexes run,
            // so "< 5" becomes "minore di 5"; "<=" is handled two lines below, and '<' followed by
            // a digit is left to ErrorTags.
            x = x.Replace("< ", "minore di ");
            x = x.Replace(" >", " maggiore di");
            x = x.Replace("<=", "minore o uguale di ");
            // Order matters here. Line feeds after digits are merged first so that split values
            // become one-line elements, then '<' plus a digit is turned into words, and only after
            // that does CheckTags see the tags.
            x = xmlNumberLine.Replace(x, new System.Text.RegularExpressions.MatchEvaluator(ReplaceLinefeed));
            x = xTagErrorRegEx.Replace(x, new System.Text.RegularExpressions.MatchEvaluator(ErrorTags));
            x = xTagRegEx.Replace(x, new System.Text.RegularExpressions.MatchEvaluator(CheckTags));

            // The cleaned text is wrapped in an XmlReader over a StringReader, so the caller
            // parses the in-memory copy and the file on disk is never changed.
            System.Xml.XmlReader xmlNew = System.Xml.XmlReader.Create(new System.IO.StringReader(x));
            
            return xmlNew;
        }

        /// <summary>
        /// Makes sure the data folder exists under the user's Personal folder, then loads the file
        /// named by document plus ".xml" from it through ClearUpXML.
        /// </summary>
        private XDocument LoadXML(string document)
        {
            //SchedeDiabeteAudit
            XDocument doc = new XDocument();

            // CreateSubdirectory does nothing when the folder already exists, so this runs on
            // every call; the folder is then present, although the file itself may still be
            // absent.
            DirectoryInfo di = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));

            //creo la cartella dove memorizzare il file
            //se la cartella esiste già non viene creata
            di.CreateSubdirectory(@"belraRio\QuickDiabete 2");
            // Any failure, such as a missing file or XML that is still malformed, is swallowed and
            // the empty XDocument created above is returned, so callers get zero elements instead
            // of an exception.
            try {
                doc = XDocument.Load(ClearUpXML(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\belraRio\QuickDiabete 2\" + document + ".xml"));
            }
            catch {}
            return doc;
        }


        /// <summary>
        /// Expects a root SchedeDiabete with SchedaDiabete children. Each child becomes an
        /// Assistito; the results are sorted by Cognome and passed through Distinct with
        /// CodiceFiscaleComparer. With the empty document from a failed load, the query yields
        /// nothing and the list stays blank.
        /// </summary>
        private void RiempiCodiciFiscali()
        {
            XDocument xml = LoadXML("SchedeDiabeteAudit");

            var schede = (from scheda in xml.Elements("SchedeDiabete").Elements("SchedaDiabete")
                          select new Assistito(scheda))
                          .OrderBy(scheda => scheda.Cognome)
                          .Distinct(new CodiceFiscaleComparer());
            
            // ToList runs the whole query at this point, so the ListView binds to a fixed list
            // rather than re-running the LINQ query.
            this.listView1.ItemsSource = schede.ToList();

        }

        /// <summary>
        /// Copies the dialog's values into the wsCredentials members; textBox2 holds either a typed
        /// code or the one copied from the list by listView1_SelectionChanged.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            wsCredentials.wsUsername = textBox1.Text;
            wsCredentials.wsPassword = passwordBox1.Password;
            wsCredentials.wsAssistito = textBox2.Text;
            // A date is written only when its picker has a value, so an empty picker leaves
            // wsInizio or wsFine as they were.
            if (datePickerDataInizio.Value != null)wsCredentials.wsInizio = (DateTime)datePickerDataInizio.Value;
            if (datePickerDataFine.Value != null)wsCredentials.wsFine = (DateTime)datePickerDataFine.Value;

            // Setting DialogResult closes a window opened with ShowDialog and makes that call
            // return true.
            this.DialogResult = true;
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling blanks wsAssistito but leaves the username, password and date members
            // untouched; DialogResult false closes the dialog.
            wsCredentials.wsAssistito = string.Empty;
            this.DialogResult = false;
        }

        private void listView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // AddedItems is empty when the selection is only cleared, and in that case textBox2
            // keeps its last code.
            if (e.AddedItems.Count == 0)
                return;

            // The as cast gives null for an item that is not an Assistito, and such an item is
            // ignored.
            Assistito scheda = e.AddedItems[0] as Assistito;

            if (scheda != null)
                this.textBox2.Text = scheda.CodiceFiscale;
        }
    }
    
    /// <summary>
    /// Holds the values of one visit. Each numeric value has a String twin for display that returns
    /// empty text when the value is NaN; Double.CompareTo treats NaN as equal to NaN, so
    /// CompareTo(double.NaN) == 0 works as a NaN test. Fields start at 0, so an unset value shows
    /// "0" unless NaN is assigned.
    /// </summary>
    public class RegistroPatologiaAbruzzo
    {
        double eta; //In numero di anni
        string sesso; //M o F, nessun valore se non presente
        string nome; //MAIUSCOLO
        string cognome; //MAIUSCOLO
        string codiceFiscale; //16 caratteri
        double bmi; //Kg/m2
        double circonferenzaAddome; //centimetri
        DateTime dataVisita; //DD/MM/YYYY
        string codicePaziente; //Identificativo numerico del paziente
        double emoglobinaGlicata; //micromoli/moli
        string terapiaInCorso;
        string diagnosiStadiazione;
        bool sintomi;
        bool glicosuria;
        double glicemiaFPG; //mg/dL
        double glicemiaPST;
        double glicemiaRandom;

        /// <summary>
        /// Leaves every field at its default: 0 for the numbers, null for the strings, false for
        /// the flags and DateTime.MinValue for dataVisita.
        /// </summary>
        public RegistroPatologiaAbruzzo() { }


        public double Età
        {
            get { return eta; }
            set { eta = value; }
        }
        public string EtaString
        {
            get { 
                // Convert.ToString uses the current culture, so under it-IT an age of 45.5 reads
                // "45,5".
                if (eta.CompareTo(double.NaN) == 0)
                    return string.Empty;
                else
                    return Convert.ToString(eta); 
            }
        }

        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }
        public string Cognome
        {
            get { return cognome; }
            set { cognome = value; }
        }
        public string CodiceFiscale
        {
            get { return codiceFiscale; }
            set { codiceFiscale = value; }
        }
        public string Sesso
        {
            get { return sesso; }
            set { sesso = value; }
        }
        public double BMI
        {
            get { return bmi; }
            set { bmi = value; }
        }
        public string BMIString
        {
            get { 
                if (bmi.CompareTo(double.NaN) == 0)
                    return string.Empty;
                else
                    return Convert.ToString(bmi); 
            }
        }
        public double CirconferenzaAddome
        {
            get { return Convert.ToDouble(circonferenzaAddome); }
            set { circonferenzaAddome = value; }
        }
        public string CirconferenzaAddomeString
        {
            get
            {
                if (circonferenzaAddome.CompareTo(double.NaN) == 0)
                    return string.Empty;
                else
                    return Convert.ToString(circonferenzaAddome); 
            }
        }

        public DateTime DataVisita
        {
            get { return dataVisita; }
            set { dataVisita = value; }
        }
        public string DataVisitaString
        {
            get
            {
                // DateTime.MinValue is the default of dataVisita, so a visit date that was never
                // set prints as empty; otherwise the short date follows the current culture, e.g.
                // dd/MM/yyyy under it-IT.
                if (dataVisita.CompareTo(DateTime.MinValue) == 0)
                    return string.Empty;
                else
                    return dataVisita.ToShortDateString(); 
            }
        }

        public string CodicePaziente
        {
            get { return codicePaziente; }
            set { codicePaziente = value; }
        }
        public double HbA1c
        {
            get { return emoglobinaGlicata; }
            set { emoglobinaGlicata = value; }
        }
        public string EmoglobinaGlicataString
        {
            get
            {
                if (emoglobinaGlicata.CompareTo(double.NaN) == 0)
                    return string.Empty;
                else
                    return Convert.ToString(emoglobinaGlicata);
            }
        }
        public string TerapiaInCorso
        {
            get { return terapiaInCorso; }
            set { terapiaInCorso = value; }
        }
        public string DiagnosiStadiazione
        {
            get { return diagnosiStadiazione; }
            set { diagnosiStadiazione = value; }
        }
        public bool Sintomi
        {
            get { return sintomi; }
            set { sintomi = value; }
        }
        public bool Glicosuria
        {
            get { return glicosuria; }
            set { glicosuria = value; }
        }
        public double GlicemiaFPG
        {
            get { return glicemiaFPG; }
            set { glicemiaFPG = value; }
        }
        public string GlicemiaFPGString
        {
            get
            {
                if (glicemiaFPG.CompareTo(double.NaN) == 0)
                    return string.Empty;
                else
                    return Convert.ToString(glicemiaFPG);
            }
        }
        public double GlicemiaPST
        {
            get { return glicemiaPST; }
            set { glicemiaPST = value; }
        }
        public string GlicemiaPSTString
        {
            get
            {
                if (glicemiaPST.CompareTo(double.NaN) == 0)
                    return string.Empty;
                else
                    return Convert.ToString(glicemiaPST);
            }
        }


        public double GlicemiaRandom
        {
            get { return glicemiaRandom; }
            set { glicemiaRandom = value; }
        }
        /// <summary>
        /// Same NaN rule as the other String properties: NaN gives an empty string, and the default
        /// 0 gives "0".
        /// </summary>
        public string GlicemiaRandomString
        {
            get
            {
                if (glicemiaRandom.CompareTo(double.NaN) == 0)
                    return string.Empty;
                else
                    return Convert.ToString(glicemiaRandom);
            }
        }       
    }
}
