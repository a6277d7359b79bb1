/*
 * Shows a compact patient sheet window that is filled from values handed in by the main window and
 * hands the edited values back when it closes. The constructor wraps the incoming strings in an
 * XML document and makes it the window's DataContext; many of its elements are left empty. Each
 * numeric text box's TextChanged handler checks that the text parses as a number and then colors
 * the box by comparing the value with a minimum and maximum from Config; most handlers first swap
 * dots for commas. Abdominal circumference and HDL cholesterol use a maximum chosen by the
 * selected sex, and changing that selection recolors both boxes. Closing the window by any route
 * passes every field to App.MainWindow.UpdateFromLight.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.XPath;
using System.Xml.Linq;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Interaction logic for QuickLight.xaml
    /// </summary>
    public partial class QuickLight : Window
    {
        /// <summary>
        /// Every value arrives as a string except the visit date. All are passed unchanged to
        /// CaricaScheda in the same order, and the closing handler sends them back in this order
        /// too.
        /// </summary>
        public QuickLight(string arruolamento, string eta, string sesso, string peso, string altezza, string circonferenza, string hba1c, string pas, string pad, string creatininemia, string microalbuminuria, string colesterolohdl, string colesterolototale, string trigliceridemia, DateTime data, string cognome, string nome, string codicepaziente, string codicefiscale, string autore, string consenso)
        {
            // InitializeComponent must run first so the named controls used by the handlers exist
            // before any data is loaded.
            InitializeComponent();
            Attach();
            CaricaScheda(arruolamento, eta, sesso, peso, altezza, circonferenza, hba1c, pas, pad, creatininemia, microalbuminuria, colesterolohdl, colesterolototale, trigliceridemia, data, cognome, nome, codicepaziente, codicefiscale, autore, consenso);
        }

        private void Attach()
        {
            // Hooking Closing means edits are pushed back on every close, whether through the
            // ChiudiLight button or the window's own close box, because Close raises Closing as
            // well.
            this.Closing += new System.ComponentModel.CancelEventHandler(QuickLight_Closing);
        }

        private void QuickLight_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Reads the controls' current Text, not the XML document, so the values sent are
            // whatever the user last typed. When the visit date box shows no text, today's date is
            // sent instead of reading Value. The event is never cancelled, so the window always
            // closes after the values are passed on.
            App.MainWindow.UpdateFromLight(textBoxDataArruolamento.Text, textBoxEta.Text, comboBoxSesso.Text, textBoxPeso.Text, textBoxAltezza.Text, textBoxCirconferenzaAddome.Text, textBoxEmoglobinaGlicataHbA1c.Text, textBoxPAS.Text, textBoxPAD.Text, textBoxCreatininemia.Text, textBoxMicroalbuminuria.Text, textBoxColesteroloHDL.Text, textBoxColesteroloTotale.Text, textBoxTrigliceridemia.Text, datePickerDataVisita.Text != string.Empty ? datePickerDataVisita.Value.Value : DateTime.Today, textBoxCognome.Text, textBoxNome.Text, textBoxCodicePaziente.Text, textBoxCodiceFiscale.Text, textBoxAutore.Text, comboBoxGestioneIntegrata.Text);
        }

        /// <summary>
        /// Builds a fresh XML sheet whose root carries salvata set to false and versione 1.0. Only
        /// the parameters are mapped to elements, and every other element is created empty, so the
        /// whole set of element names is present for anything that reads the document. The visit
        /// date is stored as text through ToShortDateString, so its format follows the current
        /// culture.
        /// </summary>
        private void CaricaScheda(string arruolamento, string eta, string sesso, string peso, string altezza, string circonferenza, string hba1c, string pas, string pad, string creatininemia, string microalbuminuria, string colesterolohdl, string colesterolototale, string trigliceridemia, DateTime data, string cognome, string nome, string codicepaziente, string codicefiscale, string autore, string consenso)
        {
            // CARICO I DATI DALLA SCHEDA MAIN
            XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                                 new XElement("SchedaDiabete",
                                     new XAttribute("salvata", false),
                                         new XAttribute("versione", "1.0"),
                                         new XElement("DiagnosiStadiazione", string.Empty),
                                         new XElement("GlicemiaFPG", string.Empty),
                                         new XElement("Glicemiapstcarico", string.Empty),
                                         new XElement("Sintomi", string.Empty),
                                         new XElement("Glicosuria", string.Empty),
                                         new XElement("GlicemiaRandom", string.Empty),
                                         new XElement("Diabete1aDiagnosi", string.Empty),
                                         new XElement("TerapiaInCorso", string.Empty),
                                         new XElement("Tipoprescrizione", string.Empty),
                                         new XElement("MotivazionePrescrittiva", string.Empty),
                                         new XElement("CirconferenzaAddome", circonferenza),
                                         new XElement("BMI", string.Empty),
                                         new XElement("EmoglobinaGlicataHbA1c", hba1c),
                                         new XElement("MCVIschemia", string.Empty),
                                         new XElement("AutomonitoraggioDiabete", string.Empty),
                                         new XElement("DisassuefazioneFumo", string.Empty),
                                         new XElement("PromozioneAttivitaFisica", string.Empty),
                                         new XElement("CorrettaAssunzioneAlcool", string.Empty),
                                         new XElement("PAS", pas),
                                         new XElement("PAD", pad),
                                         new XElement("ColesteroloHDL", colesterolohdl),
                                         new XElement("ColesteroloTotale", colesterolototale),
                                         new XElement("Trigliceridemia", trigliceridemia),
                                         new XElement("ColesteroloLDL", string.Empty),
                                         new XElement("Uricemia", string.Empty),
                                         new XElement("TerapiaIpocolesterolemizzante", string.Empty),
                                         new XElement("LivelloRCV", string.Empty),
                                         new XElement("LivelloCLDLpre", string.Empty),
                                         new XElement("TargetCLDL", string.Empty),
                                         new XElement("RidCLDLRaggTarget", string.Empty),
                                         new XElement("Creatininemia", creatininemia),
                                         new XElement("CreatininaClearanceCockroft", string.Empty),
                                         new XElement("Microalbuminuria", microalbuminuria),
                                         new XElement("RetinopatiaDiabetica", string.Empty),
                                         new XElement("PlaccheEcodoppler", string.Empty),
                                         new XElement("Winsor", string.Empty),
                                         new XElement("NeuropatiaDiabetica", string.Empty),
                                         new XElement("Ecocardiografia", string.Empty),
                                         new XElement("ECG", string.Empty),
                                         new XElement("PiedeDiabetico", string.Empty),
                                         new XElement("FarmacoConsigliato1", string.Empty),
                                         new XElement("FarmacoConsigliato2", string.Empty),
                                         new XElement("FarmacoConsigliato3", string.Empty),
                                         new XElement("TipoPrescrizioneConsiglio", string.Empty),
                                         new XElement("MotivazionePrescrittivaConsiglio", string.Empty),
                                         new XElement("DataArruolamento", arruolamento),
                                         new XElement("Note", string.Empty),
                                         new XElement("Cognome", cognome),
                                         new XElement("Nome", nome),
                                         new XElement("Eta", eta),
                                         new XElement("Sesso", sesso),
                                         new XElement("Peso", peso),
                                         new XElement("Altezza", altezza),
                                         new XElement("Fumo", string.Empty),
                                         new XElement("CodicePaziente", codicepaziente),
                                         new XElement("CodiceFiscale", codicefiscale),
                                         new XElement("DataVisita", data.ToShortDateString()),
                                         new XElement("Autore", autore),
                                         new XElement("Report", string.Empty),
                                         new XElement("ConsensoGestioneIntegrata", consenso)));
            // Making the document the DataContext is what lets data-bound controls in this window
            // show the incoming values; nothing else here reads doc.
            this.DataContext = doc;
        }

        #region PIASTRELLE FUNCTIONS
        /// <summary>
        /// Selecting the whole text on focus lets a newly typed value replace the old one instead
        /// of being appended to it.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Replaces every dot with a comma so decimals end up with a comma separator. Assigning
        /// Text resets the caret, so it is moved back to the end. The assignment also raises
        /// TextChanged again; that nested call finds no dot and does the checking, and the outer
        /// handler then repeats the check on the same text.
        /// </summary>
        private void ReplacePuntoVirgola(object sender)
        {
            if (((TextBox)sender).Text.Contains("."))
            {
                ((TextBox)sender).Text = ((TextBox)sender).Text.Replace('.', ',');
                ((TextBox)sender).SelectionStart = ((TextBox)sender).Text.Length;
            }
        }

        /// <summary>
        /// Returns true for empty text, because the parse only runs when there is text to parse.
        /// Any exception thrown by double.Parse yields false. The parsed value is discarded, since
        /// only success matters, and parsing follows the current culture.
        /// </summary>
        private bool isNumeric(object sender)
        {
            try
            {
                if (((TextBox)sender).Text != string.Empty)
                {
                    double temp = double.Parse(((TextBox)sender).Text);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Applies a brush to a TextBox's or Label's text and border. CadetBlue acts as the neutral
        /// color: the border becomes CadetBlue but the text stays black. Any other brush, such as
        /// Red, is used for both. Senders of any other type are left unchanged.
        /// </summary>
        private void UpdateControlColor(object sender, Brush brush)
        {
            if (sender is TextBox)
            {
                if (brush == Brushes.CadetBlue)
                {
                    ((TextBox)sender).Foreground = Brushes.Black;
                }
                else
                {
                    ((TextBox)sender).Foreground = brush;
                }

                ((TextBox)sender).BorderBrush = brush;
            }
            else if (sender is Label)
            {
                if (brush == Brushes.CadetBlue)
                {
                    ((Label)sender).Foreground = Brushes.Black;
                }
                else
                {
                    ((Label)sender).Foreground = brush;
                }

                ((Label)sender).BorderBrush = brush;
            }
        }

        /// <summary>
        /// Sets a TextBox's background: White gets black text, and any other brush, such as Red for
        /// unparsable input, gets white text. Callers run this before UpdateControlStyle, whose
        /// UpdateControlColor call sets the foreground again, so for valid input the final text
        /// color comes from the range check.
        /// </summary>
        private void UpdateContentColor(object sender, Brush brush)
        {
            if (sender is TextBox)
            {
                if (brush == Brushes.White)
                {
                    ((TextBox)sender).Foreground = Brushes.Black;
                }
                else
                {
                    ((TextBox)sender).Foreground = Brushes.White;
                }

                ((TextBox)sender).Background = brush;
            }
        }

        /// <summary>
        /// Colors a control by where its parsed value falls against an ascending list of limits.
        /// arrayOfColors needs one more entry than arrayOfLimits (below the first limit, each gap,
        /// above the last), and arrayOfColorsForLimits needs one entry per limit for values equal
        /// to it. Example with limits 10 and 20 and colors Red, CadetBlue, Red: 5 gives Red, 15
        /// gives CadetBlue, 25 gives Red, and exactly 20 keeps the color chosen for that limit.
        /// </summary>
        private void UpdateControlStyle(object sender, TypeCode typeOfData, ArrayList arrayOfLimits, ArrayList arrayOfColors, ArrayList arrayOfColorsForLimits)
        {
            object converted = null;
            bool isCorrect = false;
            // Int32 reads a TextBox's Text or a Label's Content, while Double reads a TextBox's
            // Text. Both use TryParse, so bad text only leaves isCorrect false. A typeOfData other
            // than these two also leaves isCorrect false.
            switch (typeOfData)
            {
                case TypeCode.Int32:
                    int tempInt32 = 0;
                    if (sender is TextBox)
                    {
                        isCorrect = int.TryParse(Convert.ToString(((TextBox)sender).Text), out tempInt32);
                    }
                    else if (sender is Label)
                    {
                        isCorrect = int.TryParse(Convert.ToString(((Label)sender).Content), out tempInt32);
                    }
                    // On a failed parse TryParse outputs zero, but the isCorrect check below stops
                    // before that zero is used.
                    converted = tempInt32;
                    break;
                case TypeCode.Double:
                    double tempDouble = 0;
                    isCorrect = double.TryParse(Convert.ToString(((TextBox)sender).Text), out tempDouble);
                    converted = tempDouble;
                    break;
            }

            // Unparsable text, including the empty text that isNumeric lets through, ends with the
            // neutral CadetBlue border and black text, and no range check is made.
            if (!isCorrect)
            {
                UpdateControlColor(sender, Brushes.CadetBlue);
                return;
            }

            // Equals on boxed values is true only when the limit's runtime type and value both
            // match the parsed value; for example, an int limit never equals a double value. A
            // value equal to a limit fails the strict comparisons below, so the color set here is
            // the one that stays.
            for (int i = 0; i < arrayOfLimits.Count; i++)
            {
                if (arrayOfLimits[i].Equals(converted))
                {
                    UpdateControlColor(sender, (Brush)arrayOfColorsForLimits[i]);
                }
            }

            switch (typeOfData)
            {
                case TypeCode.Int32:
                    // A value below the first limit takes the first color.
                    if (Convert.ToInt32(converted) < Convert.ToInt32(arrayOfLimits[0]))
                    {
                        UpdateControlColor(sender, (Brush)arrayOfColors[0]);
                    }
                    else if (Convert.ToInt32(converted) > Convert.ToInt32(arrayOfLimits[arrayOfLimits.Count - 1]))
                    {
                        // A value above the last limit takes the entry at index Count, which is
                        // the last one in arrayOfColors.
                        UpdateControlColor(sender, (Brush)arrayOfColors[arrayOfLimits.Count]);
                    }
                    else
                    {
                        // This loop is reached only when the value is not above the last limit. So
                        // when i is the last index, the first comparison is false and && skips
                        // reading limits[i + 1], which would be past the end.
                        for (int i = 0; i < arrayOfLimits.Count; i++)
                        {
                            // With limits 10 and 20, a value of 15 matches at i = 0 and takes
                            // arrayOfColors[1].
                            if (Convert.ToInt32(converted) > Convert.ToInt32(arrayOfLimits[i]) && Convert.ToInt32(converted) < Convert.ToInt32(arrayOfLimits[i + 1]))
                            {
                                UpdateControlColor(sender, (Brush)arrayOfColors[i + 1]);
                            }
                        }
                    }
                    break;
                case TypeCode.Double:
                    // Same range logic as the Int32 case, with values compared as doubles.
                    if (Convert.ToDouble(converted) < Convert.ToDouble(arrayOfLimits[0]))
                    {
                        UpdateControlColor(sender, (Brush)arrayOfColors[0]);
                    }
                    else if (Convert.ToDouble(converted) > Convert.ToDouble(arrayOfLimits[arrayOfLimits.Count - 1]))
                    {
                        UpdateControlColor(sender, (Brush)arrayOfColors[arrayOfLimits.Count]);
                    }
                    else
                    {
                        for (int i = 0; i < arrayOfLimits.Count; i++)
                        {
                            if (Convert.ToDouble(converted) > Convert.ToDouble(arrayOfLimits[i]) && Convert.ToDouble(converted) < Convert.ToDouble(arrayOfLimits[i + 1]))
                            {
                                UpdateControlColor(sender, (Brush)arrayOfColors[i + 1]);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Picks the upper limit from the selected sex item's Content. F uses the women's maximum;
        /// M, any other content, or no selection uses the men's maximum. The lower limit is shared.
        /// Both limit colors are CadetBlue, so a value exactly at a limit counts as in range when
        /// its type matches.
        /// </summary>
        private void UpdateCirconferenzaAddome(object sender)
        {
            if (comboBoxSesso.SelectedIndex != -1)
            {
                // Each item is read as a ContentControl, so the test compares the item's Content,
                // not the ComboBox's Text.
                if (Convert.ToString(((System.Windows.Controls.ContentControl)(comboBoxSesso.Items.GetItemAt(comboBoxSesso.SelectedIndex))).Content) == "M")
                {
                    UpdateControlStyle(sender, TypeCode.Double, new ArrayList() { Config.MIN_VALUE_CIRCONFERENZA_ADDOME, Config.MAX_VALUE_CIRCONFERENZA_ADDOME_UOMO }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue });
                }
                else if (Convert.ToString(((System.Windows.Controls.ContentControl)(comboBoxSesso.Items.GetItemAt(comboBoxSesso.SelectedIndex))).Content) == "F")
                {
                    UpdateControlStyle(sender, TypeCode.Double, new ArrayList() { Config.MIN_VALUE_CIRCONFERENZA_ADDOME, Config.MAX_VALUE_CIRCONFERENZA_ADDOME_DONNA }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue });
                }
                else
                {
                    UpdateControlStyle(sender, TypeCode.Double, new ArrayList() { Config.MIN_VALUE_CIRCONFERENZA_ADDOME, Config.MAX_VALUE_CIRCONFERENZA_ADDOME_UOMO }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue });
                }
            }
            else
            {
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList() { Config.MIN_VALUE_CIRCONFERENZA_ADDOME, Config.MAX_VALUE_CIRCONFERENZA_ADDOME_UOMO }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue });
            }
        }

        /// <summary>
        /// The numeric TextChanged handlers follow the same order. They normalize separators where
        /// the swap applies, test the text, set the background, and then run the range coloring. A
        /// non-numeric value only gets a red background with white text; the border keeps whatever
        /// color it had before.
        /// </summary>
        private void textBoxCirconferenzaAddome_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);
            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                // The range depends on the sex selection, so the check goes through
                // UpdateCirconferenzaAddome.
                UpdateCirconferenzaAddome(sender);
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        private void textBoxEmoglobinaGlicataHbA1c_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);
            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList() { Config.MIN_VALUE_EMOGLOBINA_GLICATA, Config.MAX_VALUE_EMOGLOBINA_GLICATA }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue });
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /// <summary>
        /// Systolic pressure is compared as Int32, and no dot-to-comma swap is applied here.
        /// </summary>
        private void textBoxPAS_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                UpdateControlStyle(sender, TypeCode.Int32, new ArrayList() { Config.MIN_VALUE_PAS, Config.MAX_VALUE_PAS }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue });
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /// <summary>
        /// Diastolic pressure follows the same Int32 path as PAS.
        /// </summary>
        private void textBoxPAD_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                UpdateControlStyle(sender, TypeCode.Int32, new ArrayList() { Config.MIN_VALUE_PAD, Config.MAX_VALUE_PAD }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue });
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /// <summary>
        /// Uses the same sex-based choice as UpdateCirconferenzaAddome, with the HDL limits from
        /// Config.
        /// </summary>
        private void UpdateColesteroloHDL(object sender)
        {
            if (comboBoxSesso.SelectedIndex != -1)
            {
                if (Convert.ToString(((System.Windows.Controls.ContentControl)(comboBoxSesso.Items.GetItemAt(comboBoxSesso.SelectedIndex))).Content) == "M")
                {
                    UpdateControlStyle(sender, TypeCode.Double, new ArrayList() { Config.MIN_VALUE_COLESTEROLO_HDL, Config.MAX_VALUE_COLESTEROLO_HDL_UOMO }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue });
                }
                else if (Convert.ToString(((System.Windows.Controls.ContentControl)(comboBoxSesso.Items.GetItemAt(comboBoxSesso.SelectedIndex))).Content) == "F")
                {
                    UpdateControlStyle(sender, TypeCode.Double, new ArrayList() { Config.MIN_VALUE_COLESTEROLO_HDL, Config.MAX_VALUE_COLESTEROLO_HDL_DONNA }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue });
                }
                else
                {
                    UpdateControlStyle(sender, TypeCode.Double, new ArrayList() { Config.MIN_VALUE_COLESTEROLO_HDL, Config.MAX_VALUE_COLESTEROLO_HDL_UOMO }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue });
                }
            }
            else
            {
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList() { Config.MIN_VALUE_COLESTEROLO_HDL, Config.MAX_VALUE_COLESTEROLO_HDL_UOMO }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue });
            }
        }

        private void textBoxColesteroloHDL_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);
            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                UpdateColesteroloHDL(sender);
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        private void textBoxColesteroloTotale_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);
            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                // Unlike most fields, a value equal to the minimum gets a red border here, while
                // one equal to the maximum stays neutral.
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList() { Config.MIN_VALUE_COLESTEROLO_TOTALE, Config.MAX_VALUE_COLESTEROLO_TOTALE }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.Red, Brushes.CadetBlue });
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        private void textBoxTrigliceridemia_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);
            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                // Uses the same limit colors as total cholesterol, so a value equal to the minimum
                // is red.
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList() { Config.MIN_VALUE_TRIGLICERIDEMIA, Config.MAX_VALUE_TRIGLICERIDEMIA }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.Red, Brushes.CadetBlue });
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        private void textBoxCreatininemia_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);
            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList() { Config.MIN_VALUE_CREATININEMIA, Config.MAX_VALUE_CREATININEMIA }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue });
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        private void textBoxMicroalbuminuria_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);
            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList() { Config.MIN_VALUE_MICROALBUMINURIA, Config.MAX_VALUE_MICROALBUMINURIA }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue });
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /// <summary>
        /// Age is compared as Int32, with no separator swap.
        /// </summary>
        private void textBoxEta_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                UpdateControlStyle(sender, TypeCode.Int32, new ArrayList() { Config.MIN_VALUE_ETA, Config.MAX_VALUE_ETA }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue });
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /// <summary>
        /// The circumference and HDL ranges depend on sex, so both boxes are recolored from their
        /// current text when the selection changes; clearing the selection skips this. This path
        /// runs neither isNumeric nor UpdateContentColor, so only the border and text colors
        /// change.
        /// </summary>
        private void comboBoxSesso_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBoxSesso.SelectedIndex != -1)
            {
                // SESSO
                UpdateCirconferenzaAddome(textBoxCirconferenzaAddome);
                UpdateColesteroloHDL(textBoxColesteroloHDL);
            }
        }

        /// <summary>
        /// Weight follows the standard Double path with the separator swap.
        /// </summary>
        private void textBoxPeso_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);
            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList() { Config.MIN_VALUE_PESO, Config.MAX_VALUE_PESO }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue });
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        private void textBoxAltezza_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);
            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList() { Config.MIN_VALUE_ALTEZZA, Config.MAX_VALUE_ALTEZZA }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue });
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        #endregion

        /// <summary>
        /// Close raises Closing, so this button also sends the fields back to the main window.
        /// </summary>
        private void ChiudiLight_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
