/*
 * Runs a WPF login dialog that gathers a user name, a regional code, an optional patient tax code
 * and an optional date range into the shared wsCredentials fields, then accepts the dialog only
 * when ControlloUtenteValtavia finds a matching, unexpired user. On opening, the dialog fills a
 * list of patients from an XML file in the Personal (Documents) folder. Before that file is
 * parsed, ClearUpXML repairs the raw text with string and regex replacements: ReplaceLinefeed
 * joins lines, ErrorTags escapes "<" before a digit, and CheckTags normalises numeric values.
 * Picking a list row copies that patient's CodiceFiscale into the patient box.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Interaction logic for Credentials_Ricevi_Valtavia.xaml
    /// </summary>
    public partial class Credentials_Ricevi_Valtavia : Window
    {
        /// <summary>
        /// Restores the saved surname, regional code and password into the input boxes, resets the
        /// shared date values, loads the patient list and puts the focus on the surname box.
        /// </summary>
        public Credentials_Ricevi_Valtavia()
        {
            // Must run first: the named controls used below exist only once the XAML has been
            // loaded.
            InitializeComponent();

            textBox0.Text = Quick_Diabete_2.Properties.Settings.Default.Surname;
            textBox1.Text = Quick_Diabete_2.Properties.Settings.Default.RegionalCode;
            textBox3.Password = Quick_Diabete_2.Properties.Settings.Default.PasswordTO3;

            // Clears the dates before any input, so a date picker left empty keeps this reset
            // value when the OK handler copies the dates.
            wsCredentials.resetDates();
            RiempiCodiciFiscali();
            textBox0.Focus();
        }

        /// <summary>
        /// Regex evaluator for a digit followed by a line feed (ASCII 10). It turns the line feed
        /// into a comma and keeps the digit, so "12\n" becomes "12,".
        /// </summary>
        static string ReplaceLinefeed(Match m)
        {
            char c1 = Convert.ToChar(10);
            char c2 = Convert.ToChar(",");
            string x = m.ToString();
            x = x.Replace(c1, c2);

            return x;
        }


        /// <summary>
        /// Regex evaluator for one matched element with its text on one line. It splits the match
        /// into opening tag, inner text and closing tag, cleans the inner text of known numeric
        /// tags and of Note, and adds an xml:lang="it-IT" attribute to the opening tag. On any
        /// exception, such as a Substring with a negative length, it returns the match unchanged.
        /// </summary>
        static string CheckTags(Match m)
        {
            double tempDouble = 0;
            string x;
            try
            {
                // e' in nuovo formato SOLE con codifica italiana
                string testoOpen;
                string testoCenter;
                string testoClose;
                // Italian number format: the comma is the decimal separator and the dot is the
                // group separator, which is why dots are turned into commas before parsing.
                System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("it-IT");

                string tag = m.ToString();
                // The opening tag runs up to the first ">", so for "<Peso>70</Peso>" it is
                // "<Peso>".
                testoOpen = tag.Substring(0, tag.IndexOf(">") + 1);
                if (!testoOpen.EndsWith("/>"))
                {
                    // Inner text lies between the first ">" and the last "<": "70" in the example
                    // above.
                    testoCenter = tag.Substring(tag.IndexOf(">") + 1, tag.LastIndexOf("<") - tag.IndexOf(">") - 1);
                    testoClose = tag.Substring(tag.LastIndexOf("<"), tag.LastIndexOf(">") - tag.LastIndexOf("<") + 1);
                    // Accented vowels in tag names are turned into plain letters so that, for
                    // example, "<Età>" becomes "<Eta>" and matches its case below. The closing tag
                    // gets the same change so the pair still matches.
                    testoOpen = testoOpen.Replace("à", "a");
                    testoOpen = testoOpen.Replace("è", "e");
                    testoOpen = testoOpen.Replace("é", "e");
                    testoOpen = testoOpen.Replace("ì", "i");
                    testoOpen = testoOpen.Replace("ò", "o");
                    testoOpen = testoOpen.Replace("ù", "u");
                    testoClose = testoClose.Replace("à", "a");
                    testoClose = testoClose.Replace("è", "e");
                    testoClose = testoClose.Replace("é", "e");
                    testoClose = testoClose.Replace("ì", "i");
                    testoClose = testoClose.Replace("ò", "o");
                    testoClose = testoClose.Replace("ù", "u");
                    // Matching is exact on the whole opening tag, so an opening tag that carries
                    // attributes or extra spaces falls through with its text left unchanged.
                    switch (testoOpen)
                    {
                        case "<GlicemiaFPG>":
                            if (testoCenter != "")
                            {
                                // Every numeric case below uses the same steps: dots become
                                // commas, and if the result still does not parse as an Italian
                                // number, every character except digits and commas is removed. For
                                // example "6.5%" becomes "6,5%", fails to parse, and ends as
                                // "6,5"; "120 mg/dl" ends as "120". An empty value is left empty.
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<Glicemiapstcarico>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<GlicemiaRandom>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<CirconferenzaAddome>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<EmoglobinaGlicataHbA1c>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<PAS>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<PAD>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<ColesteroloHDL>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<ColesteroloTotale>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<Trigliceridemia>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<Uricemia>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<LivelloCLDLpre>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<Creatininemia>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<CreatininaClearanceCockroft>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<Microalbuminuria>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<Winsor>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<AST>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<ALT>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<GGT>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<Eta>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<Peso>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<Altezza>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<BMI>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<ColesteroloLDL>":
                            if (testoCenter != "")
                            {
                                testoCenter = testoCenter.Replace(".", ",");
                                if (!Double.TryParse(testoCenter, System.Globalization.NumberStyles.Float, provider.NumberFormat, out tempDouble))
                                    testoCenter = Regex.Replace(testoCenter, "[^0-9,]", "");
                            }
                            break;
                        case "<Note>":
                            if (testoCenter != "")
                            {
                                // Comparison signs in free text are spelled out in Italian so the
                                // parser does not read them as markup. The two-character forms are
                                // replaced first, otherwise "<=" would become " minore di =".
                                testoCenter = testoCenter.Replace("<=", " minore o uguale di ");
                                testoCenter = testoCenter.Replace(">=", " maggiore o uguale di ");
                                testoCenter = testoCenter.Replace("<", " minore di ");
                                testoCenter = testoCenter.Replace(">", " maggiore di ");
                            }
                            break;
                    }

                    if (testoOpen.EndsWith("/>"))
                        x = testoOpen + testoCenter + testoClose;
                    else
                    {
                        // The opening tag holds exactly one ">", so this inserts the attribute
                        // once: "<Peso>" becomes "<Peso xml:lang=\"it-IT\">". A tag that already
                        // declares xml:lang is kept as it is.
                        if (!testoOpen.Contains("xml:lang"))
                            x = testoOpen.Replace(">", " xml:lang=\"it-IT\">") + testoCenter + testoClose;
                        else
                            x = testoOpen + testoCenter + testoClose;
                    }
                }
                else
                    x = tag;
            }
            catch
            {
                // Falls back to the original matched text, so a malformed element is left for the
                // XML parser to accept or reject.
                x = m.ToString();
            }

            return x;
        }

        /// <summary>
        /// Regex evaluator for "&lt;" followed by a digit. It rewrites "&lt;5" as "minore di 5",
        /// because an XML tag name cannot start with a digit.
        /// </summary>
        static string ErrorTags(Match m)
        {
            string x = m.ToString();
            x = x.Replace("<", "minore di ");
            return x;
        }

        /// <summary>
        /// Reads the whole file into memory and applies text repairs in a fixed order, then returns
        /// a reader over the repaired string. The caller must consume the reader and does not get
        /// the file handle. Exceptions from reading the file reach the caller.
        /// </summary>
        static XmlReader ClearUpXML(string fileXML)
        {
            // Matches a digit directly followed by a line feed.
            Regex regNewLineFeed = new Regex("[0-9]\n");
            // Case-sensitive match of an element whose name starts with an uppercase letter and
            // whose text and closing tag sit on the same line. It is lazy and does not cross
            // newlines, so it stops at the first closing tag that follows.
            Regex regElements = new Regex("<([A-Z][A-Z0-9]*)[^>]*>(.*?)</([A-Z][A-Z0-9]*)[^>]*>");
            // Matches "<" followed by a digit.
            Regex regErrorTags = new Regex("<[0-9]");

            // Read XML file from Disk
            TextReader rDataReader = new StreamReader(fileXML);
            string xmlSOLEstring = rDataReader.ReadToEnd();
            rDataReader.Close();

            // Remove malformed characters that'd make XML invalid
            xmlSOLEstring = xmlSOLEstring.Replace("&", "");

            // esamelettura fix
            xmlSOLEstring = xmlSOLEstring.Replace("</TipoMisurazionePressione>\n</TipoMisurazionePressione>", "</TipoMisurazionePressione>");
            // Replaces spaced comparison signs in the raw text before parsing: an XML "<" must
            // start a tag name, and "&" was removed above because it starts an entity reference.
            xmlSOLEstring = xmlSOLEstring.Replace("< ", "minore di ");
            xmlSOLEstring = xmlSOLEstring.Replace(" >", " maggiore di");
            xmlSOLEstring = xmlSOLEstring.Replace("<=", "minore o uguale di ");

            // Robustezza dati ::: pulizia LF ::: Ascii value 10 :::
            xmlSOLEstring = regNewLineFeed.Replace(xmlSOLEstring, ReplaceLinefeed);

            // Robustezza dati ::: starting tag = 0-9
            xmlSOLEstring = regErrorTags.Replace(xmlSOLEstring, ErrorTags);

            // Robustezza dati :::
            xmlSOLEstring = regElements.Replace(xmlSOLEstring, CheckTags);

            // Parses the repaired string instead of the file, so the file on disk is never
            // changed.
            XmlReader rXMLReader = XmlReader.Create(new StringReader(xmlSOLEstring));
            return rXMLReader;
        }

        private XDocument LoadXML(string document)
        {
            XDocument xdoc = new XDocument();
            // Crea la cartella in MioDocumenti\belraRio
            DirectoryInfo di = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            // CreateSubdirectory does not fail when the folder already exists, so this runs safely
            // on every load.
            di.CreateSubdirectory("belraRio\\QuickDiabete 2");
            try
            {
                xdoc = XDocument.Load(ClearUpXML(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\" + document + ".xml"));
            }
            catch
            {
            }
            return xdoc;
        }

        /// <summary>
        /// Binds the patient list to one Assistito per SchedaDiabete element under the
        /// SchedeDiabete root. If the file could not be loaded, the list shows no rows. Any
        /// exception while building the list unbinds it instead.
        /// </summary>
        private void RiempiCodiciFiscali()
        {
            IList<Assistito> data;
            try
            {
                // Crea una lista di assistiti dagli schedari di Audit
                XDocument xdocAudit = LoadXML("SchedeDiabeteAudit");

                // Crea una lista dalle schede
                data = xdocAudit.Elements("SchedeDiabete").Elements("SchedaDiabete").Select(scheda => new Assistito(scheda)).OrderBy(scheda => scheda.Cognome).Distinct(new CodiceFiscaleComparer()).ToList();;

                // Visualizza i dati
                listView1.ItemsSource = data;
            }
            catch
            {
                listView1.ItemsSource = null;
            }
        }

        /// <summary>
        /// Equality comparer that treats two patients as the same when their CodiceFiscale strings
        /// are equal (a case-sensitive comparison).
        /// </summary>
        public class CodiceFiscaleComparer : IEqualityComparer<Assistito>
        {
            public bool Equals(Assistito x, Assistito y)
            {
                if (x.CodiceFiscale == y.CodiceFiscale) return true;
                else return false;
            }

            /// <summary>
            /// Hash comes from the object's ToString text. Distinct calls Equals only on items
            /// whose hash codes match, so two entries are merged only when both the ToString hash
            /// and the CodiceFiscale agree.
            /// </summary>
            public int GetHashCode(Assistito obj)
            {
                return obj.ToString().GetHashCode();
            }


        }

        /// <summary>
        /// Checks the given name and code against the UtentiPiemonte list. The probe user carries
        /// the current time as its Scadenza, so a listed user counts only if its Scadenza is now or
        /// later. Name and code are compared case-insensitively through ToLower. It returns true at
        /// the first match and false if none matches.
        /// </summary>
        internal static bool ControlloUtenteValtavia(string username, string codice)
        {
            UtentiPiemonte UtentiPiemonte = new UtentiPiemonte();
            UtentePiemonte UtentePiemonte = new UtentePiemonte(username, codice, System.DateTime.Now);

            foreach (UtentePiemonte utente in UtentiPiemonte.Utenti)
            {
                if (utente.Codice.ToLower() == UtentePiemonte.Codice.ToLower() && utente.Username.ToLower() == UtentePiemonte.Username.ToLower() && utente.Scadenza >= UtentePiemonte.Scadenza) return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true for any input.
        /// </summary>
        private bool ControlloPassword(string password)
        {
            // 13 Giugno 2016 : eliminato il controllo su password
            return true;
        }

        /// <summary>
        /// Copies the form into the shared wsCredentials fields before validating, so those fields
        /// hold the typed values even when access is refused. The user name and regional code are
        /// trimmed. The patient code is copied exactly as typed.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            wsCredentials.wsUsername = textBox0.Text.Trim();
            wsCredentials.wsCodiceMMG = textBox1.Text.Trim();
            wsCredentials.wsAssistito = textBox2.Text;

            // A date is copied only when the picker has a value; otherwise the value reset in the
            // constructor stays.
            if (datePickerDataInizio.Value != null) wsCredentials.wsInizio = datePickerDataInizio.Value.Value;

            if (datePickerDataFine.Value != null) wsCredentials.wsFine = datePickerDataFine.Value.Value;

            // On success, setting DialogResult closes the dialog and returns true to the
            // ShowDialog caller. On failure, only a message is shown and the dialog stays open for
            // another attempt.
            if (ControlloUtenteValtavia(wsCredentials.wsUsername, wsCredentials.wsCodiceMMG))
            {
                /* Current version doesn't check password */
                if (ControlloPassword(textBox3.Password.Trim()))
                {
                    DialogResult = true;
                }
                else
                {
                    MessageBoxResult result = MessageBox.Show("Password errata. Si prega di utilizzare la stessa password definita nel menù 'Informazioni' -> 'Dati Personali' -> 'Password Gestione Integrata'. Il campo verrà riempito automaticamente con la password scelta.\nVolete definire una password adesso?", "Attenzione", MessageBoxButton.YesNo, MessageBoxImage.Hand);
                    if (result == MessageBoxResult.Yes)
                    {
                        Opzioni op = new Opzioni();

                        op.ShowDialog();
                        textBox3.Password = Quick_Diabete_2.Properties.Settings.Default.PasswordTO3;
                        textBox0.Focus();
                    }
                    else
                    {
                        DialogResult = false;
                    }
                }
            }
            else 
            {
                MessageBox.Show("Non si dispone delle necessarie credenziali per accedere al Progetto Diabete Gestione Integrata.", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Cancel clears the chosen patient code so callers see no selection, then closes the
        /// dialog with a false result.
        /// </summary>
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            wsCredentials.wsAssistito = string.Empty;
            DialogResult = false;
        }

        /// <summary>
        /// Copies the tax code of the newly selected patient into the patient box. It returns early
        /// when nothing was added, as happens when the selection is only removed or the list source
        /// is reset.
        /// </summary>
        private void listView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0) return;

            // Only the first added item is used. In single-selection mode at most one item is
            // added per event.
            Assistito x = e.AddedItems[0] as Assistito;

            textBox2.Text = x.CodiceFiscale;
        }
    }
}
