/*
 * Runs the main diabetes-card window's lifecycle and its file traffic with the program's data
 * folder under the user's Personal folder. The constructor wires the Loaded handler, which takes a
 * named mutex so only one instance keeps running and shows an update notice when one is flagged.
 * LoadXML reads a data file through ClearUpXML, whose regex passes rewrite stray comparison signs,
 * line breaks and numeric fields into parseable XML before XmlReader sees them. The UpdateFrom*
 * methods copy values pushed by other windows into the form's controls. On closing, the card, or
 * an empty record, is written to SchedaDiabeteOutput.xml, the caller's window is messaged and the
 * application shuts down.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Web.Services;
using System.Threading;

namespace Quick_Diabete_2
{ 
    /// <summary>
    /// Logica di interazione per QuickDiabeteForm.xaml
    /// </summary>
    public partial class QuickDiabeteForm : System.Windows.Window
    {
        /// <summary>
        /// Set to true at construction; nothing in these methods reads or changes it.
        /// </summary>
        private bool validationResult = true;
        private string autoreQuick = "";
        /// <summary>
        /// These three hold the patient identity the card started with; on closing they are
        /// compared with the card's Nome, Cognome and CodiceFiscale to ask before saving one
        /// patient's data over another's.
        /// </summary>
        private string firstNome = "";
        private string firstCognome = "";
        private string firstCodiceFiscale = "";
        private string processFile = "";
        
        public QuickDiabeteForm()
        {
            // InitializeComponent must run first: it creates quickDiabeteForm, and Attach only
            // hooks Loaded when that field is non-null.
            InitializeComponent();
            Attach();
        }

        /// <summary>
        /// Encrypts the card, list and audit XML files in the data folder into .opn files with the
        /// same base name. The plain file is deleted only when EncryptFile reports success, so a
        /// failed encryption leaves it in place. Any exception ends the loop silently, leaving the
        /// remaining files untouched.
        /// </summary>
        private void EncryptXMLFiles()
        {
            Encryption e = new Encryption();

            try
            {
                var myLocalAppFolder = new DirectoryInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                // CreateSubdirectory creates any missing folders on the path and does nothing if
                // they already exist, so GetFiles below does not fail on a first run.
                myLocalAppFolder.CreateSubdirectory(@"belraRio\QuickDiabete 2");
                // The folder path is built the same way twice: a backslash is added only when the
                // Personal path lacks one, so both forms give a single separator.
                string[] files = Directory.GetFiles((Environment.GetFolderPath(Environment.SpecialFolder.Personal).EndsWith(@"\") ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "belraRio\\QuickDiabete 2\\" : Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\"), "*.xml");
                foreach (string file in files)
                {
                    // The test is a substring match on the full path, so any XML file whose name
                    // contains one of the three words is encrypted, not only exact names.
                    if (file.Contains("SchedaDiabeteInput") || file.Contains("ListaSchedeDiabete") || file.Contains("SchedeDiabeteAudit"))
                    {
                        // Only the extension changes: "SchedaDiabeteInput.xml" becomes
                        // "SchedaDiabeteInput.opn" in the same folder.
                        if (e.EncryptFile(file, (Environment.GetFolderPath(Environment.SpecialFolder.Personal).EndsWith(@"\") ? Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "belraRio\\QuickDiabete 2\\" : Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\") + Path.GetFileNameWithoutExtension(file) + ".opn", "ENCRYPTION_PASSWORD_PLACEHOLDER"))
                        {
                            File.Delete(file);
                        }
                    }
                }
            }
            catch
            {
                // do nothing
            }
        }

        /// <summary>
        /// Match evaluator for ClearUpXML's digit-then-newline pattern: it turns the line feed
        /// (character 10) into a comma, so "7\n" becomes "7," and a value split across lines is
        /// joined on one line.
        /// </summary>
        private static string ReplaceLinefeed(Match m)
        {
            char cr = Convert.ToChar(10);
            char lf = Convert.ToChar(",");
            string s = m.ToString();
            s = s.Replace(cr, lf);
            return s;
        }

        /// <summary>
        /// Match evaluator that rewrites one single-line element "&lt;Tag
        /// ...&gt;content&lt;/Tag&gt;" found by ClearUpXML. It normalises the tag text, cleans
        /// numeric fields into Italian decimal form, rewrites comparison signs in Note, and adds
        /// xml:lang="it-IT" to the opening tag. Any exception while slicing the string returns the
        /// match unchanged, so one odd element never stops the whole pass.
        /// </summary>
        private static string CheckTags(Match m)
        {
            double doubleValue;
            string openTag, content, closeTag, match;
            CultureInfo cInfo = new CultureInfo("it-IT");

            string s = m.ToString();

            try
            {
                // The opening tag runs up to the first '>', including any attributes.
                openTag = s.Substring(0, s.IndexOf(">") + 1);
                // A self-closing opening tag has no content to clean; it falls to the else branch
                // and is returned as it was.
                if (!openTag.EndsWith("/>"))
                {
                    // Content lies between the first '>' and the last '<', and the closing tag
                    // between the last '<' and the last '>'. For "<Peso>72.5</Peso>" this gives
                    // "<Peso>", "72.5" and "</Peso>".
                    content = s.Substring(s.IndexOf(">") + 1, s.LastIndexOf("<") - s.IndexOf(">") - 1);
                    closeTag = s.Substring(s.LastIndexOf("<"), s.LastIndexOf(">") - s.LastIndexOf("<") + 1);

                    // Accented vowels in the tag text are folded to plain letters before the
                    // switch, so, for example, "<Età>" becomes "<Eta>" and matches that case
                    // below. The closing tag is folded the same way so both ends stay equal.
                    openTag = openTag.Replace("à", "a").Replace("è", "e").Replace("é", "e").Replace("ì", "i").Replace("ò", "o").Replace("ù", "u");
                    closeTag = closeTag.Replace("à", "a").Replace("è", "e").Replace("é", "e").Replace("ì", "i").Replace("ò", "o").Replace("ù", "u");

                    // The cases compare the whole opening tag, so an element whose tag carries
                    // attributes matches no case and only gets the language attribute added.
                    switch (openTag)
                    {

                        // Every numeric case below works the same way: dots become commas, and if
                        // the it-IT parse still fails, every character other than a digit or comma
                        // is removed. "5.6" becomes "5,6" and parses; "120 mmHg" fails the parse
                        // and becomes "120". Empty content is left empty.
                        case "<GlicemiaFPG>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                // The parsed number in doubleValue is discarded; the parse only
                                // decides whether the stripping step runs, so valid text keeps its
                                // own form.
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        // Same cleaning as the glucose field above: dot to comma, then stripping
                        // to digits and commas only when the it-IT parse fails.
                        case "<Glicemiapstcarico>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<GlicemiaRandom>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        // Same dot-to-comma and strip-on-failure rule as the other numeric fields.
                        case "<CirconferenzaAddome>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<EmoglobinaGlicataHbA1c>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        // Blood-pressure values follow the same numeric cleaning; "130.0" becomes
                        // "130,0".
                        case "<PAS>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<PAD>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<ColesteroloHDL>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<ColesteroloTotale>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<Trigliceridemia>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<Uricemia>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<LivelloCLDLpre>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<Creatininemia>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<CreatininaClearanceCockroft>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<Microalbuminuria>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<Winsor>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<AST>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<ALT>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<GGT>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        // Eta, Peso and Altezza use the same cleaning, so an age typed as "65
                        // anni" fails the parse and ends as "65".
                        case "<Eta>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<Peso>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<Altezza>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<BMI>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        case "<ColesteroloLDL>":
                            if (content != "")
                            {
                                content = content.Replace(".", ",");
                                if (Double.TryParse(content, NumberStyles.Float, cInfo.NumberFormat, out doubleValue) == false)
                                {
                                    content = Regex.Replace(content, @"[^0-9,]", "");
                                }
                            }
                            break;

                        // Note is free text, so its comparison signs are spelled out in words
                        // instead of being parsed as markup.
                        case "<Note>":
                            if (content != "")
                            {
                                // The two-character forms must be replaced before the single "<"
                                // and ">", or "<=" would turn into " minore di =".
                                content = content.Replace("<=", " minore o uguale di ");
                                content = content.Replace(">=", " maggiore o uguale di ");
                                content = content.Replace("<", " minore di ");
                                content = content.Replace(">", " maggiore di ");
                            }
                            break;

                    }

                    if (openTag.EndsWith("/>"))
                    {
                        match = openTag + content + closeTag;
                    }
                    else
                        if (!openTag.Contains("xml:lang"))
                        {
                            // Only one '>' can be in openTag, so the attribute goes just before
                            // it: "<Peso>72,5</Peso>" becomes "<Peso
                            // xml:lang=\"it-IT\">72,5</Peso>". Tags that already carry xml:lang
                            // are left alone, so running the pass twice does not add a second
                            // attribute.
                            match = openTag.Replace(">", " xml:lang=\"it-IT\">") + content + closeTag;
                        }
                        else
                        {
                            match = openTag + content + closeTag;
                        }
                }
                else
                {
                    match = s;
                }
            }
            catch
            {
                // On any slicing error the original matched text is kept.
                match = s;
            }
            return match;
        }

        /// <summary>
        /// Match evaluator for "&lt;" followed by a digit: "&lt;5" becomes "minore di 5", so a
        /// value such as "&lt;5" no longer looks like the start of a tag.
        /// </summary>
        private static string ErrorTags(Match m)
        {
            string s = m.ToString();
            s = s.Replace("<", "minore di ");
            return s;
        }

        /// <summary>
        /// Reads a whole file into memory, applies text fixes in a fixed order, and returns an
        /// XmlReader over the fixed string. The caller owns the reader; the file itself is already
        /// closed when this returns.
        /// </summary>
        private static XmlReader ClearUpXML(string fileXML)
        {
            // A digit followed by a line feed, for values whose line was broken after a number.
            Regex linefeed = new Regex("[0-9]\n");
            // Matches an element that starts and ends on one line: the names must start with an
            // uppercase letter, the lazy (.*?) stops at the first closing tag, and without
            // Singleline the content cannot span a newline. The closing name is not required to
            // equal the opening name.
            Regex regexp = new Regex("<([A-Z][A-Z0-9]*)[^>]*>(.*?)</([A-Z][A-Z0-9]*)[^>]*>");
            // "<" directly followed by a digit, which can never start a valid XML tag.
            Regex r1 = new Regex("<[0-9]");
            TextReader reader = new StreamReader(fileXML);
            string readText = reader.ReadToEnd();
            reader.Close();
            // Every ampersand is dropped, including the ones that start valid entities such as
            // "&amp;". Without this, a bare "&" in hand-typed data makes XmlReader throw, and
            // LoadXML would then return an empty document.
            readText = readText.Replace("&", "");
            // Collapses a closing tag that appears twice in a row, on consecutive lines, into one,
            // so the element nesting balances.
            readText = readText.Replace("</TipoMisurazionePressione>\n</TipoMisurazionePressione>", "</TipoMisurazionePressione>");
            // These literal replacements run before the regex passes, so "< 5", " >" and "<=" in
            // text are already words when CheckTags sees the elements.
            readText = readText.Replace("< ", "minore di ");
            readText = readText.Replace(" >", " maggiore di");
            readText = readText.Replace("<=", "minore o uguale di ");
            // The line feeds are joined before CheckTags runs, because its element pattern only
            // matches single-line content.
            readText = linefeed.Replace(readText, new MatchEvaluator(ReplaceLinefeed));
            // Must run before CheckTags: a "<5" left inside content would make the element regex
            // see a second tag and slice the content wrongly.
            readText = r1.Replace(readText, new MatchEvaluator(ErrorTags));
            // Last pass: each single-line element is cleaned and tagged with the Italian language
            // attribute.
            readText = regexp.Replace(readText, new MatchEvaluator(CheckTags));
            // The reader is built over the fixed string, not the file, so the file on disk is
            // never changed by this cleaning.
            XmlReader reader1 = XmlReader.Create(new StringReader(readText));

            return reader1;
        }

        /// <summary>
        /// Loads the named file (name without ".xml") from the data folder after ClearUpXML's
        /// fixes. On any failure, missing file or bad XML, it returns a new empty XDocument whose
        /// Root is null, so callers must check Root before use.
        /// </summary>
        internal XDocument LoadXML(string document)
        {
            XDocument xDocXML = new XDocument();

            var myLocalAppFolder = new DirectoryInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            // Makes sure the data folder exists, so the Load below fails only on a missing file or
            // bad XML, not a missing folder.
            myLocalAppFolder.CreateSubdirectory(@"belraRio\QuickDiabete 2");

            try
            {
                // The separator is always added here, unlike in EncryptXMLFiles, so the path is
                // built on the assumption that the Personal path has no trailing backslash.
                xDocXML = XDocument.Load(ClearUpXML(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\" + document + ".xml"));
            }
            catch (Exception)
            {
            }
            return xDocXML;
        }

        /// <summary>
        /// Copies a full set of patient and lab values into the form controls as plain text;
        /// nothing is parsed or checked here, so the values are stored in the form exactly as they
        /// arrive.
        /// </summary>
        public void UpdateFromLight(string arruolamento, string eta, string sesso, string peso, string altezza, string circonferenza, string hba1c, string pas, string pad, string creatininemia, string microalbuminuria, string colesterolohdl, string colesterolototale, string trigliceridemia, DateTime data, string cognome, string nome, string codicepaziente, string codicefiscale, string autore, string consenso)
        {
            // The enrolment date is written as text into its box, not parsed as a date.
            this.textBoxDataArruolamento.Text = arruolamento;
            this.textBoxEta.Text = eta;
            this.comboBoxSesso.Text = sesso;
            this.textBoxPeso.Text = peso;
            this.textBoxAltezza.Text = altezza;
            this.textBoxCirconferenzaAddome.Text = circonferenza;
            this.textBoxEmoglobinaGlicataHbA1c.Text = hba1c;
            this.textBoxPAS.Text = pas;
            this.textBoxPAD.Text = pad;
            this.textBoxCreatininemia.Text = creatininemia;
            this.textBoxMicroalbuminuria.Text = microalbuminuria;
            this.textBoxColesteroloHDL.Text = colesterolohdl;
            this.textBoxColesteroloTotale.Text = colesterolototale;
            this.textBoxTrigliceridemia.Text = trigliceridemia;
            // Only the visit date arrives typed; the date picker receives the DateTime directly.
            this.datePickerDataVisita.Value = data;
            this.textBoxCognome.Text = cognome;
            this.textBoxNome.Text = nome;
            this.textBoxCodicePaziente.Text = codicepaziente;
            this.textBoxCodiceFiscale.Text = codicefiscale;
            this.textBoxAutore.Text = autore;
            this.comboBoxGestioneIntegrata.Text = consenso;
        }

        /// <summary>
        /// Like UpdateFromLight, but without the enrolment date and with the smoking fields and the
        /// enrolment check box added.
        /// </summary>
        public void UpdateFromLightPiemonte(string eta, string sesso, string peso, string altezza, string circonferenza, string hba1c, string pas, string pad, string creatininemia, string microalbuminuria, string colesterolohdl, string colesterolototale, string trigliceridemia, DateTime data, string cognome, string nome, string codicepaziente, string codicefiscale, string autore, string consenso, string fumatore, string anni, string sigarette, string packyears, bool arruolato)
        {
            this.textBoxEta.Text = eta;
            this.comboBoxSesso.Text = sesso;
            this.textBoxPeso.Text = peso;
            this.textBoxAltezza.Text = altezza;
            this.textBoxCirconferenzaAddome.Text = circonferenza;
            this.textBoxEmoglobinaGlicataHbA1c.Text = hba1c;
            this.textBoxPAS.Text = pas;
            this.textBoxPAD.Text = pad;
            this.textBoxCreatininemia.Text = creatininemia;
            this.textBoxMicroalbuminuria.Text = microalbuminuria;
            this.textBoxColesteroloHDL.Text = colesterolohdl;
            this.textBoxColesteroloTotale.Text = colesterolototale;
            this.textBoxTrigliceridemia.Text = trigliceridemia;
            this.datePickerDataVisita.Value = data;
            this.textBoxCognome.Text = cognome;
            this.textBoxNome.Text = nome;
            this.textBoxCodicePaziente.Text = codicepaziente;
            this.textBoxCodiceFiscale.Text = codicefiscale;
            this.textBoxAutore.Text = autore;
            this.comboBoxGestioneIntegrata.Text = consenso;
            this.comboBoxFumo.Text = fumatore;
            this.textBoxAnni.Text = anni;
            this.textBoxNumeroSigaretteDie.Text = sigarette;
            this.textBoxPackYears.Text = packyears;
            this.checkBoxArruolatoSpiga.IsChecked = arruolato;
        }

        /// <summary>
        /// Fills the exam and advice fields from strings; the date argument is written into the
        /// enrolment-date box, not into the visit date.
        /// </summary>
        public void UpdateFromEsami(string urine, string cardio, string neuro, string ast,
                string alt, string ggt, string emo, string data, string consigli, string compliance)
        {
            this.comboBoxEsameUrine.Text = urine;
            this.comboBoxEOCardiovascolare.Text = cardio;
            this.comboBoxEONeurologico.Text = neuro;
            this.textBoxAST.Text = ast;
            this.textBoxALT.Text = alt;
            this.textBoxGGT.Text = ggt;
            this.comboBoxEmocromo.Text = emo;
            this.textBoxDataArruolamento.Text = data;
            this.comboBoxConsigliAlimentari.Text = consigli;
            this.comboBoxComplianceTerapia.Text = compliance;
        }

        /// <summary>
        /// The doubles are turned to text with the current culture, so 120.5 shows as "120,5" under
        /// an Italian locale and as "120.5" under an English one.
        /// </summary>
        public void UpdateFromStabilOGraph(double pas, double pad)
        {
            this.textBoxPAS.Text = pas.ToString();
            this.textBoxPAD.Text = pad.ToString();
        }

        /// <summary>
        /// Appends to the existing notes with no separator, so successive results run straight on
        /// from the previous text.
        /// </summary>
        public void UpdateFromEli10(string risultato)
        {
            this.textBoxNote.Text = this.textBoxNote.Text + risultato;
        }

        /// <summary>
        /// Replaces the whole form's bound data with the given card and then sets the diabetes
        /// check box from its diagnosis field. The card's root must contain a DiagnosiStadiazione
        /// element.
        /// </summary>
        public void UpdateFromCeSI(XDocument scheda)
        {
            // CeSI's card has no SPIGA values: they are taken from the window before the swap and
            // set again after it, as UpdateFromLightPiemonte sets them.
            bool? arruolato = this.checkBoxArruolatoSpiga.IsChecked;
            string fumatore = this.comboBoxFumo.Text, sigarette = this.textBoxNumeroSigaretteDie.Text, anni = this.textBoxAnni.Text, packyears = this.textBoxPackYears.Text;
            // Setting DataContext to null first makes every binding refresh even when the same
            // XDocument instance is passed in again.
            this.quickDiabeteForm.DataContext = null;
            this.quickDiabeteForm.DataContext = scheda;
            this.comboBoxFumo.Text = fumatore;
            this.textBoxAnni.Text = anni;
            this.textBoxNumeroSigaretteDie.Text = sigarette;
            this.textBoxPackYears.Text = packyears;
            this.checkBoxArruolatoSpiga.IsChecked = arruolato;
            // The comparison is exact and case-sensitive: only the text "DIABETE MELLITO" ticks
            // the box, and any other value, including an empty one, clears it.
            if (scheda.Root.Element("DiagnosiStadiazione").Value == "DIABETE MELLITO")
            {
                this.checkBoxDiabete.IsChecked = true;
            }
            else
            {
                this.checkBoxDiabete.IsChecked = false;
            }
            // Forces a layout pass so the controls show the new bound values at once.
            quickDiabeteForm.UpdateLayout();
        }

        /// <summary>
        /// Fills the identity and diabetes fields from strings and keeps the whole card object in
        /// tagStartUpSiciliaDiabete for later use by the form.
        /// </summary>
        public void UpdateFromStartUpSiciliaDiabete(string cognome, string nome, string cf, string eta, string sesso, string telefono, string insorgenza, string altezza, string peso, string pas, string pad, string hba1c, string automonitoraggio, string note, StartUpSiciliaDiabete schedaStartUpSiciliaDiabete)
        {
            this.textBoxNome.Text = nome;
            this.textBoxCognome.Text = cognome;
            this.textBoxCodiceFiscale.Text = cf;
            this.textBoxEta.Text = eta;
            this.comboBoxSesso.Text = sesso;
            this.textBoxTelefono.Text = telefono;
            this.comboBoxInsorgenza.Text = insorgenza;
            this.textBoxAltezza.Text = altezza;
            this.textBoxPeso.Text = peso;
            this.textBoxPAS.Text = pas;
            this.textBoxPAD.Text = pad;
            this.textBoxEmoglobinaGlicataHbA1c.Text = hba1c;
            this.comboBoxAutomonitoraggioDiabete.Text = automonitoraggio;
            this.textBoxNote.Text = note;
            // The card object itself is stored, not a copy of its fields.
            this.tagStartUpSiciliaDiabete = schedaStartUpSiciliaDiabete;
        }

        /// <summary>
        /// Same pattern for the heart-failure card: identity, phone, ECG and notes go to the
        /// controls, and the card object is kept in tagStartUpSiciliaScompenso.
        /// </summary>
        public void UpdateFromStartUpSiciliaScompenso(string cognome, string nome, string cf, string eta, string sesso, string telefono, string ecg, string note, StartUpSiciliaScompenso schedaStartUpSiciliaScompenso)
        {
            this.textBoxNome.Text = nome;
            this.textBoxCognome.Text = cognome;
            this.textBoxCodiceFiscale.Text = cf;
            this.textBoxEta.Text = eta;
            this.comboBoxSesso.Text = sesso;
            this.textBoxTelefono.Text = telefono;
            this.comboBoxECG.Text = ecg;
            this.textBoxNote.Text = note;
            this.tagStartUpSiciliaScompenso = schedaStartUpSiciliaScompenso;
        }

        /// <summary>
        /// Hooks the window's Loaded event; called from the constructor after the XAML has built
        /// quickDiabeteForm.
        /// </summary>
        private void Attach()
        {
             if(this.quickDiabeteForm != null)
                this.quickDiabeteForm.Loaded += new System.Windows.RoutedEventHandler(this.quickDiabeteForm_Loaded);
        }

        /// <summary>
        /// Runs once the window is shown: it enforces a single running instance and, when App
        /// reports an update, shows the notice, the stop image and the update menu item.
        /// </summary>
        private void quickDiabeteForm_Loaded(object sender, RoutedEventArgs e)
        {          
            const string appGuid = "belraRio.QuickDiabete2";
            // The mutex is created already owned, under a name shared by every copy of the
            // program; createdNew is false when another process holds it. The handle stays in the
            // _m field so it is held for the life of the program.
            _m = new Mutex(true, appGuid, out createdNew);
            if (!createdNew)
            {
                MessageBox.Show("Un'altra istanza dell'applicazione è in esecuzione", "Attenzione", MessageBoxButton.OK, MessageBoxImage.Hand);
                // Shutdown closes the window, but createdNew is false, so the Closing handler
                // writes no output file and sends no message for this second copy.
                Application.Current.Shutdown();
            }

            if (App.PresenzaAggiornamento)
            {
                this.labelAggiornamento.Content = "Aggiornamento disponibile!";
                // The relative URI is resolved against the application's base location.
                BitmapImage bmp = new BitmapImage(new Uri("stop.gif", UriKind.Relative));
                this.imageAggiornamento.Source = bmp;
                this.menuItemAggiornaPost.Visibility = Visibility.Visible;
            }
        }

        // Eventi

        void quickDiabeteForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Starts as Cancel, so if no box is shown the later checks fall to the branch that
            // keeps the window open.
            MessageBoxResult mbox = MessageBoxResult.Cancel;
            // A second instance skips all of this, so closing it never overwrites the running
            // copy's output file.
            if (createdNew)
            {
                if (!exitFromMenu)
                {
                    // Yes saves, No writes an empty record, and Cancel (or closing the box, which
                    // a YesNoCancel box reports as Cancel) keeps the window open.
                    mbox = MessageBox.Show("Vuoi salvare la scheda?\n\n[Sì] - La scheda verrà salvata;\n[No] - La scheda non verrà salvata;\n[Annulla] - Non chiudere il Quick.", "Attenzione", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    if (mbox == MessageBoxResult.Yes)
                    {
                        DateTime dtVuota = DateTime.Now;
                        // Negative when the expiry setting is in the past: an expiry one day ago
                        // gives TotalDays of about -1, and the card is then replaced by an empty
                        // record.
                        TimeSpan diff = Quick_Diabete_2.Properties.Settings.Default.Expiration.Subtract(dtVuota);

                        if (diff.TotalDays < 0)
                        {
                            MessageBox.Show("La licenza è scaduta. Si prega di contattare belraRio srl per il rinnovo.", "Licenza scaduta", MessageBoxButton.OK, MessageBoxImage.Hand);
                            // Marks the licence as inactive in App before writing the empty
                            // record.
                            App.LicenzaAttiva = false;
                            XDocument xDocScheda = CreaSchedaDiabeteXMLVuota();
                            try
                            {
                                var myLocalAppFolder = new DirectoryInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                                myLocalAppFolder.CreateSubdirectory(@"belraRio\QuickDiabete 2");
                                xDocScheda.Save(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\SchedaDiabeteOutput.xml");
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            bool flagSalva = false;
                            // Builds the card from the form so its identity can be compared with
                            // the identity it was opened with.
                            XDocument xDocScheda = CreaSchedaDiabeteXML(false);
                            XElement rootElement = xDocScheda.Root;
                            string nome = rootElement.Element("Nome").Value;
                            string cognome = rootElement.Element("Cognome").Value;
                            string cf = rootElement.Element("CodiceFiscale").Value;
                            // Any difference in name, surname or tax code counts as a different
                            // patient and needs a second confirmation before saving.
                            if (firstNome != nome || firstCognome != cognome || firstCodiceFiscale != cf)
                            {
                                mbox = MessageBox.Show("Salvare la scheda di " + nome + " " + cognome + " (C.F. " + cf + ") su quella di " + firstNome + " " + firstCognome + " (C.F. " + firstCodiceFiscale + ") ?", "Attenzione", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                                if (mbox == MessageBoxResult.Yes)
                                {
                                    flagSalva = true;
                                }
                                else if (mbox == MessageBoxResult.Cancel)
                                {
                                    // Cancel in this second box keeps the window open.
                                    e.Cancel = true;
                                    return;
                                }
                                else
                                {
                                    // No skips the form data. An empty record is written instead,
                                    // so the caller never reads a previous visit's output.
                                    xDocScheda = CreaSchedaDiabeteXMLVuota();
                                    flagSalva = true;
                                }
                            }
                            else
                                flagSalva = true;
                            // Save errors are shown to the user, but the caller is still notified
                            // and the program still shuts down.
                            if (flagSalva)
                            {
                                try
                                {
                                    var myLocalAppFolder = new DirectoryInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                                    myLocalAppFolder.CreateSubdirectory(@"belraRio\QuickDiabete 2");
                                    xDocScheda.Save(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\SchedaDiabeteOutput.xml");
                                }
                                catch (Exception fe)
                                {
                                    MessageBox.Show("Non è possibile salvare il file: " + fe.Message, Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                            }
                        }
                        // The caller is messaged only when it supplied a window handle and a
                        // positive message id; SendMessage waits until that window has handled the
                        // message.
                        if (App.WindowHandle != IntPtr.Zero)
                        {
                            if(App.CustomMsg>0)
                                SendMessage(App.WindowHandle, App.CustomMsg, 0, 0);
                        }
                        // Reached after every Yes outcome except Cancel in the second box, which
                        // returned early.
                        Application.Current.Shutdown();
                    }
                    else
                    {
                        // No writes the empty record so the caller finds no data from a previous
                        // visit, then notifies and shuts down as on Yes.
                        if (mbox == MessageBoxResult.No)
                        {
                            XDocument xDocScheda = CreaSchedaDiabeteXMLVuota();
                            try
                            {
                                var myLocalAppFolder = new DirectoryInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                                myLocalAppFolder.CreateSubdirectory(@"belraRio\QuickDiabete 2");
                                xDocScheda.Save(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\SchedaDiabeteOutput.xml");
                            }
                            catch (Exception fe)
                            {
                                MessageBox.Show("Non è possibile salvare il file: " + fe.Message, Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            }
                            if (App.WindowHandle != IntPtr.Zero)
                            {
                                if (App.CustomMsg > 0)
                                    SendMessage(App.WindowHandle, App.CustomMsg, 0, 0);
                            }
                            Application.Current.Shutdown();
                        }
                        else
                        {
                            // Cancelling the close keeps the form and its unsaved values as they
                            // were.
                            e.Cancel = true;
                        }
                    }
                }
                else
                {
                    // A menu exit or a self-close (/firstrun, /patch, after an update download). The
                    // card that Salva ed esci has saved stays unless the licence has expired; every
                    // other exit leaves the empty record, as on the No path above. Then the caller is
                    // notified and the program shuts down.
                    if (!schedaSalvata || Quick_Diabete_2.Properties.Settings.Default.Expiration.Subtract(DateTime.Now).TotalDays < 0)
                    {
                        XDocument xDocScheda = CreaSchedaDiabeteXMLVuota();
                        try
                        {
                            var myLocalAppFolder = new DirectoryInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                            myLocalAppFolder.CreateSubdirectory(@"belraRio\QuickDiabete 2");
                            xDocScheda.Save(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\SchedaDiabeteOutput.xml");
                        }
                        catch
                        {
                        }
                    }
                    if (App.WindowHandle != IntPtr.Zero)
                    {
                        if (App.CustomMsg > 0)
                            SendMessage(App.WindowHandle, App.CustomMsg, 0, 0);
                    }
                    Application.Current.Shutdown();
                }
            }
        }

        void CheckForConfigurationFile()
        {
            try
            {
                string strAssemblyPath = string.Empty;
                // The executable name is appended directly to the base directory, which is
                // expected to end with a path separator.
                strAssemblyPath = AppDomain.CurrentDomain.BaseDirectory;

                Version oVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

                // Describes the install: product, publisher, running version, user from settings,
                // program and install paths, and the data-file paths for the single card, the list
                // and the audit file.
                XDocument xDocScheda = new XDocument(
                      new XDeclaration("1.0", "utf-8", "yes"),
                      new XElement("Settings",
                            new XElement("Product", "QuickDiabete 2"),
                            new XElement("Publisher", "belraRio s.r.l."),
                            new XElement("Version", oVersion.ToString()),
                            new XElement("User", Quick_Diabete_2.Properties.Settings.Default.Name + " " + Quick_Diabete_2.Properties.Settings.Default.Surname),
                            new XElement("ProgramFile", strAssemblyPath + "Quick_Diabete_2.exe"),
                            new XElement("InstallDir", strAssemblyPath),
                            new XElement("DataDir", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2"),
                            new XElement("SchedaSingola", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\SchedaDiabeteInput.xml"),
                            new XElement("SchedeGriglia", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\ListaSchedeDiabete.xml"),
                            new XElement("SchedeAudit", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\SchedeDiabeteAudit.xml")
                      )
                  );
                var myLocalAppFolder = new DirectoryInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                myLocalAppFolder.CreateSubdirectory(@"belraRio\QuickDiabete 2");
                // Saving overwrites any existing configuration.xml, so it always reflects the
                // running version and the current settings.
                xDocScheda.Save(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\belraRio\\QuickDiabete 2\\configuration.xml");
            }
            catch
            {
                // Any failure while building or saving the file ends in this one error dialog; the
                // program goes on running.
                MessageBox.Show("Impossibile creare il file di configurazione. Contattare il supporto tecnico di belraRio.", "Errore", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}
