/*
 * A WPF window shows a patient's diabetes record, checks what is typed in it, and can send the
 * record to one of two web services. The constructor loads the values passed in into an XDocument
 * that becomes the DataContext. Each numeric TextChanged handler first sets the box background
 * from a plain numeric test, then colours its border and text through UpdateControlStyle against
 * limits read from Config. Each send handler collects credentials and confirmations through
 * dialogs, builds the message, turns on processingControl and calls the service asynchronously;
 * its completion handler reports the result and turns processingControl off. On close, the edited
 * values go back to App.MainWindow.
 */
using System.Collections;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using System.Net;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Logica di interazione per QuickLightPiemonte.xaml
    /// </summary>
    public partial class QuickLightPiemonte : Window
    {
        /// <summary>
        /// Takes every field as text except the visit date and the enrollment flag, so the caller
        /// needs no parsing. The initial values reach the controls only through the DataContext
        /// that CaricaScheda sets.
        /// </summary>
        public QuickLightPiemonte(
            string eta,
            string sesso,
            string peso,
            string altezza,
            string circonferenza,
            string hba1c,
            string pas,
            string pad,
            string creatininemia,
            string microalbuminuria,
            string colesterolohdl,
            string colesterolototale,
            string trigliceridemia,
            DateTime data,
            string cognome,
            string nome,
            string codicepaziente,
            string codicefiscale,
            string autore,
            string consenso,
            string fumatore,
            string sigarette,
            string anni,
            string packyears,
            bool arruolato
        )
        {
            // InitializeComponent must run first: Attach and CaricaScheda use the window and its
            // controls, which exist only once the XAML has been loaded.
            InitializeComponent();
            Attach();
            CaricaScheda(eta, sesso, peso, altezza, circonferenza, hba1c, pas, pad, creatininemia, microalbuminuria, colesterolohdl, colesterolototale, trigliceridemia, data, cognome, nome, codicepaziente,
                codicefiscale, autore, consenso, fumatore, anni, sigarette, packyears, arruolato);
        }

        /// <summary>
        /// Wires QuickLight_Closing in code, so every close path runs it: the close button,
        /// ChiudiLight_Click and Close() called from elsewhere.
        /// </summary>
        private void Attach()
        {
            this.Closing += new System.ComponentModel.CancelEventHandler(QuickLight_Closing); 
        }

        /// <summary>
        /// Confirms the close when the patient is not enrolled, then pushes the window's current
        /// values back to the main window. Saying No cancels the close, so the window stays open
        /// and nothing is sent back.
        /// </summary>
        private void QuickLight_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

            MessageBoxResult result = MessageBoxResult.Yes;

            // Only an explicit false prompts. An indeterminate (null) IsChecked skips the question
            // and leaves result at Yes.
            if (checkBoxArruolatoSpiga.IsChecked == false)
            {
                result = MessageBox.Show("Il paziente deve essere arruolato per partecipare al progetto S.Pi.G.A. Si prega di spuntare la voce 'Arruolato S.Pi.G.A.'.\nUscire comunque?", "Attenzione", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
            }

            // Reached either after the question is answered Yes or directly when the box is
            // checked, because result starts at Yes.
            if (result == MessageBoxResult.Yes)
            {
                // The values are read from the controls, not from the DataContext document, so the
                // main window receives exactly what is on screen. An empty date picker sends
                // today's date instead of its Value.
                App.MainWindow.UpdateFromLightPiemonte(textBoxEta.Text, comboBoxSesso.Text, textBoxPeso.Text, textBoxAltezza.Text, textBoxCirconferenzaAddome.Text, textBoxEmoglobinaGlicataHbA1c.Text, textBoxPAS.Text, textBoxPAD.Text, textBoxCreatininemia.Text, textBoxMicroalbuminuria.Text, textBoxColesteroloHDL.Text, textBoxColesteroloTotale.Text, textBoxTrigliceridemia.Text,
                datePickerDataVisita.Text != string.Empty ? datePickerDataVisita.Value.Value : DateTime.Today, textBoxCognome.Text, textBoxNome.Text, textBoxCodicePaziente.Text, textBoxCodiceFiscale.Text, textBoxAutore.Text, comboBoxGestioneIntegrata.Text, comboBoxFumo.Text, textBoxAnni.Text, textBoxNumeroSigaretteDie.Text, textBlockPackYears.Text, checkBoxArruolatoSpiga.IsChecked.Value);
            }
            else
            {
                // Setting Cancel stops WPF from closing, so the user can tick the enrollment box
                // and try again.
                e.Cancel = true;
            }

        }

        /// <summary>
        /// Builds the in-memory record the XAML binds to. Elements with no matching parameter start
        /// as empty strings, so every binding path exists even for fields this window does not
        /// fill.
        /// </summary>
        private void CaricaScheda( string eta,string sesso,string peso,
                                   string altezza,string circonferenza,
                                   string hba1c,string pas,string pad,
                                   string creatininemia,string microalbuminuria,
                                   string colesterolohdl,string colesterolototale,string trigliceridemia, 
                                   DateTime data,string cognome,string nome,
                                   string codicepaziente,string codicefiscale,string autore,
                                   string consenso,string fumatore, string anni, string sigarette, string packyears, bool arruolato
            )
        {
           
            // The "salvata" attribute starts false and "versione" is fixed at "1.0".
            // ArruolatoSpiga holds the boolean that LINQ to XML writes as "true" or "false".
            // DataVisita uses ToShortDateString, so its text follows the current culture's short
            // date format.
            XDocument xmlDoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                                                 new XElement("SchedaDiabete",
                                                 new XAttribute("salvata", false),
                                                 new XAttribute("versione", "1.0"),
                                                 new XElement("ArruolatoSpiga",arruolato),
                                                 new XElement("DiagnosiStadiazione",string.Empty),
                                                 new XElement("GlicemiaFPG",string.Empty),
                                                 new XElement("Glicemiapstcarico",string.Empty),
                                                 new XElement("Sintomi",string.Empty),
                                                 new XElement("Glicosuria",string.Empty),
                                                 new XElement("GlicemiaRandom",string.Empty),
                                                 new XElement("Diabete1aDiagnosi",string.Empty),
                                                 new XElement("TerapiaInCorso",string.Empty),
                                                 new XElement("Tipoprescrizione",string.Empty),
                                                 new XElement("MotivazionePrescrittiva",string.Empty),
                                                 new XElement("CirconferenzaAddome",circonferenza),
                                                 new XElement("BMI",string.Empty),
                                                 new XElement("EmoglobinaGlicataHbA1c",hba1c),
                                                 new XElement("MCVIschemia",string.Empty),
                                                 new XElement("AutomonitoraggioDiabete",string.Empty),
                                                 new XElement("DisassuefazioneFumo",string.Empty),
                                                 new XElement("PromozioneAttivitaFisica",string.Empty),
                                                 new XElement("CorrettaAssunzioneAlcool",string.Empty),
                                                 new XElement("PAS",pas),
                                                 new XElement("PAD",pad),
                                                 new XElement("ColesteroloHDL",colesterolohdl),
                                                 new XElement("ColesteroloTotale",colesterolototale),
                                                 new XElement("Trigliceridemia",trigliceridemia),
                                                 new XElement("ColesteroloLDL",string.Empty),
                                                 new XElement("Uricemia",string.Empty),
                                                 new XElement("TerapiaIpocolesterolemizzante",string.Empty),
                                                 new XElement("LivelloRCV",string.Empty),
                                                 new XElement("LivelloCLDLpre",string.Empty),
                                                 new XElement("TargetCLDL",string.Empty),
                                                 new XElement("RidCLDLRaggTarget",string.Empty),
                                                 new XElement("Creatininemia",creatininemia),
                                                 new XElement("CreatininaClearanceCockroft",string.Empty),
                                                 new XElement("Microalbuminuria",microalbuminuria),
                                                 new XElement("RetinopatiaDiabetica",string.Empty),
                                                 new XElement("PlaccheEcodoppler",string.Empty),
                                                 new XElement("Winsor",string.Empty),
                                                 new XElement("NeuropatiaDiabetica",string.Empty),
                                                 new XElement("Ecocardiografia",string.Empty),
                                                 new XElement("ECG",string.Empty),
                                                 new XElement("PiedeDiabetico",string.Empty),
                                                 new XElement("FarmacoConsigliato1",string.Empty),
                                                 new XElement("FarmacoConsigliato2",string.Empty),
                                                 new XElement("FarmacoConsigliato3",string.Empty),
                                                 new XElement("TipoPrescrizioneConsiglio",string.Empty),
                                                 new XElement("MotivazionePrescrittivaConsiglio",string.Empty),
                                                 new XElement("Note",string.Empty),
                                                 new XElement("Fumatore",fumatore),
                                                 new XElement("NumeroSigaretteDie",sigarette),
                                                 new XElement("Anni",anni),
                                                 new XElement("PackYears",packyears),
                                                 new XElement("Cognome",cognome),
                                                 new XElement("Nome",nome),
                                                 new XElement("Eta",eta),
                                                 new XElement("Sesso",sesso),
                                                 new XElement("Peso",peso),
                                                 new XElement("Altezza",altezza),
                                                 new XElement("Fumo",string.Empty),
                                                 new XElement("CodicePaziente",codicepaziente),
                                                 new XElement("CodiceFiscale",codicefiscale),
                                                 new XElement("DataVisita",data.ToShortDateString()),
                                                 new XElement("Autore",autore),
                                                 new XElement("Report",string.Empty),
                                                new XElement("ConsensoGestioneIntegrata",consenso)
                                                 )
                                                 ); 
            // Setting DataContext last means the bindings see the complete document at once
            // instead of a partial one.
            this.DataContext = xmlDoc;
        }

        /// <summary>
        /// Selects the whole content on focus, so typing replaces the old value instead of adding
        /// to it. It assumes the sender is a TextBox.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            ((sender) as TextBox).SelectAll();
        }

        /// <summary>
        /// Turns every '.' into ',' so a dot typed from the numeric keypad becomes a comma. The
        /// parses in this window use the current culture, so the comma counts as a decimal
        /// separator only where that culture uses one.
        /// </summary>
        private void ReplacePuntoVirgola(object sender)
        {
            // Setting Text raises TextChanged again and runs this method a second time. On that
            // second run the text has no '.', so the nesting stops after one level. Moving
            // SelectionStart to the end keeps the caret after the last character instead of at the
            // start.
            if (((sender) as TextBox).Text.Contains('.'))
            {
                ((sender) as TextBox).Text = ((sender) as TextBox).Text.Replace('.', ',');
                ((sender) as TextBox).SelectionStart = ((sender) as TextBox).Text.Length;
            }
        }

        /// <summary>
        /// Returns true for empty text and for any text double.Parse accepts in the current
        /// culture, and false when Parse throws. The callers use it only to choose the box
        /// background.
        /// </summary>
        private bool isNumeric(object sender)
        {
            try
            {
                // An empty box is never parsed and counts as numeric, so clearing a field gives it
                // a white background, not a red one.
                if (((sender) as TextBox).Text != string.Empty)
                {
                    double result = double.Parse(((sender) as TextBox).Text);
                }
                // The parsed value is thrown away; only whether Parse threw matters.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Applies a range colour to the border and the text. CadetBlue stands for "no alert": it
        /// colours only the border and leaves the text black, so a normal value reads as plain
        /// black.
        /// </summary>
        private void UpdateControlColor(object sender, Brush brush)
        {
            // TextBox and Label get the same treatment. Any other sender type is ignored without a
            // change.
            if (sender is TextBox)
            {
                //colore del testo
                if (brush == Brushes.CadetBlue)
                {
                    (sender as TextBox).Foreground = Brushes.Black;
                }
                else
                {
                    (sender as TextBox).Foreground = brush;
                }

                (sender as TextBox).BorderBrush = brush;
            }
            else if (sender is Label)
            {
                //colore del testo
                if (brush == Brushes.CadetBlue)
                {
                    (sender as Label).Foreground = Brushes.Black;
                }
                else
                {
                    (sender as Label).Foreground = brush;
                }

                (sender as Label).BorderBrush = brush;
            }

        }

        /// <summary>
        /// Sets the box background, and with it the text colour that keeps the text readable: black
        /// on white, white on anything else (red here, for non-numeric input). Senders that are not
        /// TextBoxes are ignored.
        /// </summary>
        private void UpdateContentColor(object sender, Brush brush)
        {
            //colore del contenuto
            if (sender is TextBox)
            {
                // The comparison is by reference. Brushes.White returns a shared frozen instance,
                // so passing Brushes.White is what selects black text.
                if (brush == Brushes.White)
                {
                    (sender as TextBox).Foreground = Brushes.Black;
                }
                else
                {
                    (sender as TextBox).Foreground = Brushes.White;
                }
                (sender as TextBox).Background = brush;
            }
        }

        /// <summary>
        /// Parses the sender's value as typeOfData and colours it against an ascending list of
        /// limits. A value equal to limit i takes arrayOfColorsForLimits[i], a value below the
        /// first limit takes arrayOfColors[0], a value above the last takes arrayOfColors[Count],
        /// and a value strictly between limits i and i+1 takes arrayOfColors[i+1]. With two limits
        /// this needs three range colours and two limit colours.
        /// </summary>
        private void UpdateControlStyle(object sender, TypeCode typeOfData, ArrayList arrayOfLimits, ArrayList arrayOfColors, ArrayList arrayOfColorsForLimits)
        {
            object valueOfObject = null;
            bool valueIsParsable = false;

            // Types other than Int32 and Double leave valueIsParsable false, so the control just
            // gets the neutral style.
            switch (typeOfData)
            {
                // Integer fields accept a TextBox's Text or a Label's Content. Text such as
                // "120,5" passes isNumeric (a double parse) but fails Int32.TryParse here, so it
                // ends up with the neutral CadetBlue style.
                case TypeCode.Int32:
                    Int32 intValue = 0;

                    if (sender is TextBox)
                    {
                        valueIsParsable = Int32.TryParse(Convert.ToString((sender as TextBox).Text), out intValue);
                    }
                    else if (sender is Label)
                    {
                        valueIsParsable = Int32.TryParse(Convert.ToString((sender as Label).Content), out intValue);
                    }

                    valueOfObject = intValue;
                    break;

                // The Double branch reads the sender as a TextBox only.
                case TypeCode.Double:
                    double doubleValue = 0.0;

                    valueIsParsable = Double.TryParse(Convert.ToString((sender as TextBox).Text), out doubleValue);
                    valueOfObject = doubleValue;
                    break;
            }

            // Values that cannot be parsed get CadetBlue (black text, CadetBlue border), which
            // clears any earlier red alert instead of leaving it in place.
            if (!valueIsParsable)
            {
                UpdateControlColor(sender, Brushes.CadetBlue);
                return;
            }

            //limiti
            for (int i = 0; i < arrayOfLimits.Count; i++)
            {
                // Object.Equals on boxed values compares type as well as value, so a limit matches
                // only when it is boxed as the same type as the parsed value. The limit colour is
                // applied, but the checks below still run and can apply their own colour on top.
                if (arrayOfLimits[i].Equals(valueOfObject))
                {
                    UpdateControlColor(sender, (Brush)arrayOfColorsForLimits[i]);
                }
            }

            //colori esterni ai limiti
            switch (typeOfData)
            {
                // The strict < and > comparisons below exclude values that sit exactly on a limit,
                // so the colour set by the equality loop above stays for those values.
                case TypeCode.Int32:

                    // Below the lowest limit, for example a PAS under Config.MIN_VALUE_PAS, the
                    // control gets arrayOfColors[0], which the callers set to red.
                    if (Convert.ToInt32(valueOfObject) < Convert.ToInt32(arrayOfLimits[0]))
                    {
                        UpdateControlColor(sender, (Brush)arrayOfColors[0]);
                        return;
                    }

                    // Above the highest limit the colour index is Count, one past the last limit.
                    // With two limits that is arrayOfColors[2], the third colour.
                    if (Convert.ToInt32(valueOfObject) > Convert.ToInt32(arrayOfLimits[arrayOfLimits.Count - 1]))
                    {
                        UpdateControlColor(sender, (Brush)arrayOfColors[arrayOfLimits.Count]);
                        return;
                    }

                    // Once both early returns are passed, the value is at most the last limit. On
                    // the last pass (i = Count-1) the left test value > limits[i] is therefore
                    // false, and && stops before limits[i+1] is read, so the index never goes out
                    // of range.
                    for (int i = 0; i < arrayOfLimits.Count; i++)
                    {
                        if (Convert.ToInt32(valueOfObject) > Convert.ToInt32(arrayOfLimits[i]) && Convert.ToInt32(valueOfObject) < Convert.ToInt32(arrayOfLimits[i + 1]))
                        {
                            UpdateControlColor(sender, (Brush)arrayOfColors[i + 1]);
                        }
                    }

                    break;

                // Same three steps as the Int32 case, comparing as doubles. An Int32 limit from
                // Config converts to a double here, so mixed limit types still work for the range
                // checks.
                case TypeCode.Double:
                    if (Convert.ToDouble(valueOfObject) < Convert.ToDouble(arrayOfLimits[0]))
                    {
                        UpdateControlColor(sender, (Brush)arrayOfColors[0]);
                        return;
                    }

                    if (Convert.ToDouble(valueOfObject) > Convert.ToDouble(arrayOfLimits[arrayOfLimits.Count - 1]))
                    {
                        UpdateControlColor(sender, (Brush)arrayOfColors[arrayOfLimits.Count]);
                        return;
                    }

                    for (int i = 0; i < arrayOfLimits.Count; i++)
                    {
                        if (Convert.ToDouble(valueOfObject) > Convert.ToDouble(arrayOfLimits[i]) && Convert.ToDouble(valueOfObject) < Convert.ToDouble(arrayOfLimits[i + 1]))
                        {
                            UpdateControlColor(sender, (Brush)arrayOfColors[i + 1]);
                        }
                    }

                    break;
            }


        }

        /// <summary>
        /// Chooses the upper abdominal circumference limit by the selected sex: the women's maximum
        /// for "F", and the men's maximum for "M", any other item, or no selection. It then colours
        /// the sender through UpdateControlStyle.
        /// </summary>
        private void UpdateCirconferenzaAddome(object sender)
        {
            ArrayList arrayOfLimits = null;
            ArrayList arrayOfColors = null;
            ArrayList arrayOfColorsForLimits = null;

            // SelectedIndex is -1 when nothing is selected; reading GetItemAt(-1) would fail, so
            // that case is handled apart.
            if (comboBoxSesso.SelectedIndex != -1)
            {
                // Compares the Content of the selected ComboBoxItem, not comboBoxSesso.Text, so
                // this also works during SelectionChanged, before Text has been updated.
                if (Convert.ToString(((comboBoxSesso.Items.GetItemAt(comboBoxSesso.SelectedIndex))as ContentControl).Content) == "M")
                {
                    arrayOfLimits = new ArrayList() { Config.MIN_VALUE_CIRCONFERENZA_ADDOME, Config.MAX_VALUE_CIRCONFERENZA_ADDOME_UOMO };
                    arrayOfColors = new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red };
                    arrayOfColorsForLimits = new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue };
                    UpdateControlStyle(sender, TypeCode.Double, arrayOfLimits, arrayOfColors, arrayOfColorsForLimits);
                }
                else if (Convert.ToString(((comboBoxSesso.Items.GetItemAt(comboBoxSesso.SelectedIndex)) as ContentControl).Content) == "F")
                {
                    // Only the upper limit changes with sex; the lower limit and all colours are
                    // the same as for men.
                    arrayOfLimits = new ArrayList() { Config.MIN_VALUE_CIRCONFERENZA_ADDOME, Config.MAX_VALUE_CIRCONFERENZA_ADDOME_DONNA };
                    arrayOfColors = new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red };
                    arrayOfColorsForLimits = new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue };
                    UpdateControlStyle(sender, TypeCode.Double, arrayOfLimits, arrayOfColors, arrayOfColorsForLimits);
                }
                else
                {
                    // An item that is neither "M" nor "F" falls back to the men's limits.
                    arrayOfLimits = new ArrayList() { Config.MIN_VALUE_CIRCONFERENZA_ADDOME, Config.MAX_VALUE_CIRCONFERENZA_ADDOME_UOMO };
                    arrayOfColors = new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red };
                    arrayOfColorsForLimits = new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue };
                    UpdateControlStyle(sender, TypeCode.Double, arrayOfLimits, arrayOfColors, arrayOfColorsForLimits);
                }
            }
            else
            {
                // With no sex selected, the men's limits are used as well.
                arrayOfLimits = new ArrayList() { Config.MIN_VALUE_CIRCONFERENZA_ADDOME, Config.MAX_VALUE_CIRCONFERENZA_ADDOME_UOMO };
                arrayOfColors = new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red };
                arrayOfColorsForLimits = new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue };
                UpdateControlStyle(sender, TypeCode.Double, arrayOfLimits, arrayOfColors, arrayOfColorsForLimits);
            }
        }

        /// <summary>
        /// Order matters: the dot-to-comma change runs first, so isNumeric and the range check see
        /// the comma form. The range check runs only when the text is numeric, so a red background
        /// is never followed by range colouring.
        /// </summary>
        private void textBoxCirconferenzaAddome_TextChanged(object sender, TextChangedEventArgs e)
        {

            ReplacePuntoVirgola(sender);

            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                UpdateCirconferenzaAddome(sender);
            }
            else
            {
                // For non-numeric text only the background changes, to red with white text; the
                // border keeps its last range colour.
                UpdateContentColor(sender, Brushes.Red);
            }

        }

        /// <summary>
        /// HbA1c uses the same two-limit, red/CadetBlue/red scheme as the other numeric fields,
        /// with both limits from Config.
        /// </summary>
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
        /// PAS does not turn '.' into ','. It is parsed as Int32, so decimal input falls into the
        /// neutral style in UpdateControlStyle.
        /// </summary>
        private void textBoxPAS_TextChanged(object sender, TextChangedEventArgs e)
        {

            // An empty box counts as numeric, turns white and then gets the neutral style because
            // Int32.TryParse fails on "".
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
        /// Same choice by sex as UpdateCirconferenzaAddome, using the HDL limits: women's maximum
        /// for "F", men's maximum otherwise or with no selection.
        /// </summary>
        private void UpdateColesteroloHDL(object sender)
        {
            ArrayList arrayOfLimits = null;
            ArrayList arrayOfColors = null;
            ArrayList arrayOfColorsForLimits = null;

            // The no-selection case is handled apart so the selected item is never read at index
            // -1.
            if (comboBoxSesso.SelectedIndex != -1)
            {
                if (Convert.ToString(((comboBoxSesso.Items.GetItemAt(comboBoxSesso.SelectedIndex)) as ContentControl).Content) == "M")
                {
                    arrayOfLimits = new ArrayList() { Config.MIN_VALUE_COLESTEROLO_HDL, Config.MAX_VALUE_COLESTEROLO_HDL_UOMO };
                    arrayOfColors = new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red };
                    arrayOfColorsForLimits = new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue };
                    UpdateControlStyle(sender, TypeCode.Double, arrayOfLimits, arrayOfColors, arrayOfColorsForLimits);
                }
                else if (Convert.ToString(((comboBoxSesso.Items.GetItemAt(comboBoxSesso.SelectedIndex)) as ContentControl).Content) == "F")
                {
                    arrayOfLimits = new ArrayList() { Config.MIN_VALUE_COLESTEROLO_HDL, Config.MAX_VALUE_COLESTEROLO_HDL_DONNA };
                    arrayOfColors = new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red };
                    arrayOfColorsForLimits = new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue };
                    UpdateControlStyle(sender, TypeCode.Double, arrayOfLimits, arrayOfColors, arrayOfColorsForLimits);
                }
                else
                {
                    arrayOfLimits = new ArrayList() { Config.MIN_VALUE_COLESTEROLO_HDL, Config.MAX_VALUE_COLESTEROLO_HDL_UOMO };
                    arrayOfColors = new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red };
                    arrayOfColorsForLimits = new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue };
                    UpdateControlStyle(sender, TypeCode.Double, arrayOfLimits, arrayOfColors, arrayOfColorsForLimits);
                }
            }
            else
            {
                arrayOfLimits = new ArrayList() { Config.MIN_VALUE_COLESTEROLO_HDL, Config.MAX_VALUE_COLESTEROLO_HDL_UOMO };
                arrayOfColors = new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red };
                arrayOfColorsForLimits = new ArrayList() { Brushes.CadetBlue, Brushes.CadetBlue };
                UpdateControlStyle(sender, TypeCode.Double, arrayOfLimits, arrayOfColors, arrayOfColorsForLimits);
            }
        }

        /// <summary>
        /// The range check goes through UpdateColesteroloHDL because the upper HDL limit depends on
        /// the selected sex.
        /// </summary>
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

        /// <summary>
        /// Unlike most fields, a value exactly on the lower limit gets red (the first of the limit
        /// colours), not the neutral colour.
        /// </summary>
        private void textBoxColesteroloTotale_TextChanged(object sender, TextChangedEventArgs e)
        {

            ReplacePuntoVirgola(sender);

            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                // Limit colours are Red then CadetBlue: a value equal to
                // MIN_VALUE_COLESTEROLO_TOTALE is flagged, one equal to
                // MAX_VALUE_COLESTEROLO_TOTALE is not.
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList() { Config.MIN_VALUE_COLESTEROLO_TOTALE, Config.MAX_VALUE_COLESTEROLO_TOTALE }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.Red, Brushes.CadetBlue });
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /// <summary>
        /// Same limit colours as total cholesterol: a value on the lower limit is red and one on
        /// the upper limit is neutral.
        /// </summary>
        private void textBoxTrigliceridemia_TextChanged(object sender, TextChangedEventArgs e)
        {

            ReplacePuntoVirgola(sender);

            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList() { Config.MIN_VALUE_TRIGLICERIDEMIA, Config.MAX_VALUE_TRIGLICERIDEMIA }, new ArrayList() { Brushes.Red, Brushes.CadetBlue, Brushes.Red }, new ArrayList() { Brushes.Red, Brushes.CadetBlue });
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /// <summary>
        /// Creatininemia is parsed as a double after the dot-to-comma change, with neutral colours
        /// on both limits.
        /// </summary>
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

        /// <summary>
        /// Microalbuminuria follows the same double scheme as creatininemia, with its own Config
        /// limits.
        /// </summary>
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
        /// Age is parsed as Int32 and gets no dot-to-comma change, like PAS and PAD.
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
        /// Changing sex changes the upper limits for circumference and HDL, so both boxes are
        /// checked again against their current text. Their backgrounds are not touched, because
        /// isNumeric is not called here.
        /// </summary>
        private void comboBoxSesso_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBoxSesso.SelectedIndex != -1)
            {
                // The controls are passed as the sender, so the helpers read and colour those
                // boxes, not the combo box.
                UpdateCirconferenzaAddome(textBoxCirconferenzaAddome);
                UpdateColesteroloHDL(textBoxColesteroloHDL);
            }
        }

        /// <summary>
        /// Weight is a double field with MIN/MAX_VALUE_PESO limits and neutral colours on both
        /// limits.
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

        /// <summary>
        /// Height is checked as a double here. When sent to the first service it is rounded to an
        /// integer.
        /// </summary>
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

        /// <summary>
        /// Sends the record to the first web service. The steps are: confirm if consent is missing,
        /// get credentials when none are held, check the visit date, fill header and body, then
        /// call asynchronously. Every exception on this path, including a number that
        /// Convert.ToDecimal cannot parse, ends in the catch with the connection message and clears
        /// the held credentials.
        /// </summary>
        private void menuItemSpedisciSchedaDiabete_Click(object sender, RoutedEventArgs e)
        {
            DateTime dataVisita;
            // Stays false unless credentials are already held or the credentials dialog returns
            // true, so cancelling the dialog sends nothing.
            bool wsCredentialsOK = false; 

            try
            {

                MessageBoxResult result = MessageBoxResult.Yes;

                // Only the exact text "Concesso" counts as consent; anything else, including an
                // empty combo box, asks for confirmation.
                if (comboBoxGestioneIntegrata.Text != "Concesso")
                {
                    result = MessageBox.Show("Il Consenso per la Gestione Integrata non è stato acquisito. Stai potenzialmente inviando dei dati senza il consenso informato del paziente. Sei sicuro di voler continuare?", "Attenzione", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                }
                else
                {
                    result = MessageBoxResult.Yes;
                }

                if (result == MessageBoxResult.Yes)
                {

                    // Credentials are held in the shared wsCredentials. The dialog is shown only
                    // when the username or the password is empty, so after one successful entry
                    // later sends skip it until a failure clears them.
                    if ((wsCredentials.wsUsername == string.Empty) || (wsCredentials.wsPassword == string.Empty))
                    {
                        Credentials crds = new Credentials();
                        crds.ShowDialog();

                        // Only an explicit true from ShowDialog counts; closing the dialog gives
                        // false or null.
                        if (crds.DialogResult == true)
                        {
                            wsCredentialsOK = true;
                        }
                        else
                        {
                            wsCredentialsOK = false;
                        }
                    }
                    else
                    {
                        wsCredentialsOK = true;
                    }

                    if (wsCredentialsOK)
                    {
                        

                        // A new client is created for each send, so the completion handler is
                        // attached to this instance only and never added twice.
                        QuadeMex.Quick quickWS = new QuadeMex.Quick();
                        quickWS.Url = "https://quick-service.example/quick/services/Quick?wsdl";
                        NetworkCredential myCred = new NetworkCredential(wsCredentials.wsUsername, wsCredentials.wsPassword);
                        Uri uri = new Uri(quickWS.Url);
                        // GetCredential with "Basic" returns the NetworkCredential itself.
                        // Together with PreAuthenticate, the Authorization header is sent with the
                        // first request instead of waiting for a 401 challenge.
                        ICredentials credential = myCred.GetCredential(uri, "Basic");
                        quickWS.Credentials = credential;
                        quickWS.PreAuthenticate = true;
                        // Attached before the async call so that no completion can be missed.
                        quickWS.inviaMessaggioCompleted += new QuadeMex.inviaMessaggioCompletedEventHandler(client_inviaMessaggioCompleted);
                        QuadeMex.Header wsHeader = new QuadeMex.Header();
                        wsHeader.tipoMessaggioQuick = "SchedaDiabete";

                        //gestiamo il tipo data come stringa

                        if (!DateTime.TryParse(datePickerDataVisita.Value.ToString(), out dataVisita))
                        {
                            // Reached when the picker is empty: ToString of a null nullable
                            // DateTime is "", which TryParse rejects. Returning here leaves
                            // processingControl off, because it has not been turned on yet.
                            MessageBox.Show("La data della visita non è valida. Si prega di inserire la data della visita prima di inviare i dati.", "Errore", MessageBoxButton.OK, MessageBoxImage.Hand);
                            return;
                        }

                        // Start and end date are both the visit date, so the message covers that
                        // single day.
                        wsHeader.dataInizio = dataVisita;

                        wsHeader.dataFine = dataVisita;
                        wsHeader.versione = "1.0";
                        QuadeMex.SchedaDiabete wsBody = new QuadeMex.SchedaDiabete();

                        // Boolean fields are fixed to false and text fields to "", which this
                        // window never edits.
                        wsBody.versione = "1.0";

                        wsBody.DiagnosiStadiazione = "";

                        wsBody.Sintomi = false;
                        wsBody.Glicosuria = false;
                        wsBody.Diabete1aDiagnosi = false;
                        wsBody.TerapiaInCorso = "";
                        wsBody.Tipoprescrizione = "";
                        wsBody.MotivazionePrescrittiva = "";

                        wsBody.MCVIschemia = false;
                        wsBody.AutomonitoraggioDiabete = "";
                        wsBody.DisassuefazioneFumo = "";
                        wsBody.PromozioneAttivitaFisica = "";
                        wsBody.CorrettaAssunzioneAlcool = "";

                        wsBody.TerapiaIpocolesterolemizzante = false;
                        wsBody.LivelloRCV = "";
                        wsBody.RidCLDLRaggTarget = "";

                        wsBody.RetinopatiaDiabetica = "";
                        wsBody.PlaccheEcodoppler = "";
                        wsBody.NeuropatiaDiabetica = "";
                        wsBody.Ecocardiografia = "";
                        wsBody.ECG = "";
                        wsBody.PiedeDiabetico = "";

                        // The *Specified flags follow the XmlSerializer convention: a value-type
                        // field is written only when its flag is true. Leaving them false keeps
                        // unmeasured values out of the message instead of sending 0.
                        wsBody.GlicemiaFPGSpecified = false;
                        wsBody.GlicemiapstcaricoSpecified = false;
                        wsBody.GlicemiaRandomSpecified = false;

                        // Each optional number is set only when its box is non-empty.
                        // Convert.ToDecimal uses the current culture, which matches the comma that
                        // ReplacePuntoVirgola puts in.
                        if (textBoxCirconferenzaAddome.Text != string.Empty)
                        {
                            wsBody.CirconferenzaAddome = Convert.ToDecimal(textBoxCirconferenzaAddome.Text);
                            wsBody.CirconferenzaAddomeSpecified = true;
                        }

                        if (textBlockBMI.Text != string.Empty)
                        {
                            wsBody.BMI = Convert.ToDecimal(textBlockBMI.Text);
                            wsBody.BMISpecified = true;
                        }

                        if (textBoxEmoglobinaGlicataHbA1c.Text != string.Empty)
                        {
                            wsBody.EmoglobinaGlicataHbA1c = Convert.ToDecimal(textBoxEmoglobinaGlicataHbA1c.Text);
                            wsBody.EmoglobinaGlicataHbA1cSpecified = true;
                        }

                        // Uric acid, Cockcroft clearance and Winsor are never measured in this
                        // window, so they stay unspecified.
                        wsBody.UricemiaSpecified = false;

                        if (textBoxCreatininemia.Text != string.Empty)
                        {
                            wsBody.Creatininemia = Convert.ToDecimal(textBoxCreatininemia.Text);
                            wsBody.CreatininemiaSpecified = true;
                        }

                        wsBody.CreatininaClearanceCockroftSpecified = false;

                        if (textBoxMicroalbuminuria.Text != string.Empty)
                        {
                            wsBody.Microalbuminuria = Convert.ToDecimal(textBoxMicroalbuminuria.Text);
                            wsBody.MicroalbuminuriaSpecified = true;
                        }

                        wsBody.WinsorSpecified = false;

                        if (textBoxPeso.Text != string.Empty)
                        {
                            wsBody.Peso = Convert.ToDecimal(textBoxPeso.Text);
                            wsBody.PesoSpecified = true;
                        }

                        if (textBoxEta.Text != string.Empty)
                        {
                            // Age is converted straight to Int32, so text such as "65,5" throws
                            // and ends in the catch.
                            wsBody.Eta = Convert.ToInt32(textBoxEta.Text);
                            wsBody.EtaSpecified = true;
                        }

                        // Sex is sent as the combo box text, even when it is empty.
                        wsBody.Sesso = comboBoxSesso.Text;

                        if (textBoxPAS.Text != string.Empty)
                        {
                            wsBody.PAS = Convert.ToInt32(textBoxPAS.Text);
                            wsBody.PASSpecified = true;
                        }

                        if (textBoxPAD.Text != string.Empty)
                        {
                            wsBody.PAD = Convert.ToInt32(textBoxPAD.Text);
                            wsBody.PADSpecified = true;
                        }

                        wsBody.Fumo = false;

                        if (textBoxColesteroloTotale.Text != string.Empty)
                        {
                            // The decimal is rounded to Int32 with Convert's banker's rounding:
                            // 180,5 gives 180 and 181,5 gives 182. HDL, triglycerides and height
                            // are converted the same way.
                            wsBody.ColesteroloTotale = Convert.ToInt32(Convert.ToDecimal(textBoxColesteroloTotale.Text));
                            wsBody.ColesteroloTotaleSpecified = true;
                        }

                        if (textBoxColesteroloHDL.Text != string.Empty)
                        {
                            wsBody.ColesteroloHDL = Convert.ToInt32(Convert.ToDecimal(textBoxColesteroloHDL.Text));
                            wsBody.ColesteroloHDLSpecified = true;
                        }

                        if (textBoxTrigliceridemia.Text != string.Empty)
                        {
                            wsBody.Trigliceridemia = Convert.ToInt32(Convert.ToDecimal(textBoxTrigliceridemia.Text));
                            wsBody.TrigliceridemiaSpecified = true;
                        }

                        if (textBlockColesteroloLDL.Text != string.Empty)
                        {
                            wsBody.ColesteroloLDL = Convert.ToDecimal(textBlockColesteroloLDL.Text);
                            wsBody.ColesteroloLDLSpecified = true;
                        }

                        wsBody.LivelloCLDLpreSpecified = false;
                        wsBody.TargetCLDLSpecified = false;

                        if (textBoxAltezza.Text != string.Empty)
                        {
                            // Height goes through decimal first, so a decimal height such as
                            // "172,6" is rounded to 173 instead of failing.
                            wsBody.Altezza = Convert.ToInt32(Convert.ToDecimal(textBoxAltezza.Text));
                            wsBody.AltezzaSpecified = true;
                        }

                        wsBody.DataVisita = dataVisita;
                        wsBody.Report = "";
                        wsBody.Nome = textBoxNome.Text;
                        wsBody.Cognome = textBoxCognome.Text;
                        wsBody.CodiceFiscale = textBoxCodiceFiscale.Text;
                        wsBody.CodicePaziente = textBoxCodicePaziente.Text;
                        wsBody.Autore = textBoxAutore.Text;
                        // The body holds exactly one item, this record.
                        QuadeMex.MessaggioQuickBody wsResponse = new QuadeMex.MessaggioQuickBody();
                        wsResponse.Items = new object[1];
                        wsResponse.Items[0] = wsBody;

                        // A process-wide setting: it also applies to every later request in the
                        // process, including the second service's send. Requests go out without
                        // the "Expect: 100-continue" header and without waiting for an interim
                        // reply.
                        System.Net.ServicePointManager.Expect100Continue = false;

                        // Set just before the async call; cleared in
                        // client_inviaMessaggioCompleted or, if the call itself throws, in the
                        // catch below.
                        processingControl.IsContentProcessing = true;

                        // Returns at once; the result arrives through inviaMessaggioCompleted.
                        quickWS.inviaMessaggioAsync(wsHeader, wsResponse);
                    }
                }
            }
            catch (Exception ex)
            {
                // The credentials are cleared, so the next send asks for them again.
                MessageBox.Show("La connessione verso il server non è disponibile. (Dettaglio errore: " + ex.Message + ")", "Attenzione");
                wsCredentials.wsUsername = string.Empty; 
                wsCredentials.wsPassword = string.Empty; 
                processingControl.IsContentProcessing = false; 

            }
        }

        /// <summary>
        /// Reports the outcome of an inviaMessaggio call and turns off processingControl. Under the
        /// event-based async pattern it runs on the thread that started the call, here the UI
        /// thread, so it can update controls. Any exception while reading the results, including
        /// results of a failed call, goes to the catch, which also clears the credentials.
        /// </summary>
        private void client_inviaMessaggioCompleted(object sender, QuadeMex.inviaMessaggioCompletedEventArgs e)
        {
            try
            {
                // When no record was registered, the first returned error, if any, is added to the
                // message; any further errors are not shown.
                if (e.quickRegistratiCorrettamente == 0)
                {
                    // erroreQuick is read as an array here; an empty array means no error detail
                    // is shown.
                    if (e.erroreQuick.Length == 0)
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(), "Invio Scheda");
                    }
                    else
                    {
                        MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString() + "\nErrore " + e.erroreQuick[0].codice + ": " + e.erroreQuick[0].descrizione, "Invio Scheda");
                    }
                }
                else
                {
                    MessageBox.Show("Schede Inviate: " + e.Result.ToString() + "\nSchede correttamente registrate: " + e.quickRegistratiCorrettamente.ToString(),"Invio Scheda");
                }

                // Reached in each branch that did not throw, so the busy state always ends after a
                // reply.
                processingControl.IsContentProcessing = false;

            }
            catch (Exception ex)
            {
                // Clearing the credentials makes the next send show the credentials dialog again.
                MessageBox.Show("Errore nel completamento della richiesta: " + ex.Message,"Errore");
                wsCredentials.wsUsername = string.Empty;
                wsCredentials.wsPassword = string.Empty;
                processingControl.IsContentProcessing = false;

            }
        }

        /// <summary>
        /// Builds the "label: value" lines shown in RiassuntoInvio before the second service's
        /// send. The fixed "No" entries and the empty labels match the constant false and empty
        /// elements in CreaSchedaDiabeteXMLValtavia, so the summary agrees with the XML that is
        /// sent.
        /// </summary>
        private string RiassuntoDatiValtavia()
        {
            string datiToView = string.Empty;

            datiToView = "Codice Paziente: " + textBoxCodicePaziente.Text + "\n";
            datiToView += "Data Visita: " + datePickerDataVisita.Text + "\n";
            datiToView += "Autore: " + textBoxAutore.Text + "\n";
            datiToView += "Consenso Gestione Integrata: " + comboBoxGestioneIntegrata.Text + "\n";
            datiToView += "Epoca Insorgenza Diabete: \n";
            datiToView += "Terapia in corso: \n";
            datiToView += "HbA1C: " + textBoxEmoglobinaGlicataHbA1c.Text + "\n";
            datiToView += "BMI: " + textBlockBMI.Text + "\n";
            datiToView += "Circ. Addome: " + textBoxCirconferenzaAddome.Text + "\n";
            datiToView += "Corr. Assunz. Alcool: \n";
            datiToView += "Disassuef. Fumo: \n";
            datiToView += "Promoz. Att. Fisica: \n";
            datiToView += "Automon. Diabete: \n";
            // Written as "No" because the XML sends MCVIschemia as false.
            datiToView += "MCV Isch.: " + "No" + "\n";
            datiToView += "PA Sist.: " + textBoxPAS.Text + "\n";
            datiToView += "PA Diast.: " + textBoxPAD.Text + "\n";
            datiToView += "Liv. C-LDL Pre Tratt.: \n";
            datiToView += "Target C-LDL: \n";
            datiToView += "Rid. C-LDL Target: \n";
            datiToView += "Liv. RCV: \n";
            datiToView += "C-LDL: " + textBlockColesteroloLDL.Text + "\n";
            datiToView += "Col. Totale: " + textBoxColesteroloTotale.Text + "\n";
            datiToView += "Col. HDL: " + textBoxColesteroloHDL.Text + "\n";
            datiToView += "Trigliceridemia: " + textBoxTrigliceridemia.Text + "\n";
            datiToView += "Terapia Ipocolester.: " + "No" + "\n";
            datiToView += "Uricemia: \n";
            datiToView += "Glic. Random: \n";
            datiToView += "FPG: \n";
            datiToView += "OGTT: \n";
            datiToView += "Sintomi: " + "No" + "\n";
            datiToView += "Glicosuria: " + "No" + "\n";
            datiToView += "Piede Diab.: \n";
            datiToView += "ECG: \n";
            datiToView += "Ecocardiografia: \n";
            datiToView += "Neurop. Diab.: \n";
            datiToView += "Winsor: \n";
            datiToView += "Placche: \n";
            datiToView += "Retinop. Diab.: \n";
            datiToView += "Microalbuminuria: " + textBoxMicroalbuminuria.Text + "\n";
            datiToView += "Creatininemia: " + textBoxCreatininemia.Text + "\n";
            datiToView += "Cockroft: \n";
            datiToView += "Primo Farmaco Consigliato: \n";
            datiToView += "Secondo Farmaco Consigliato: \n";
            datiToView += "Terzo Farmaco consigliato: \n";
            datiToView += "Tipo Prescrizione: \n";
            datiToView += "Motivazione Prescrittiva: \n";
            // These last labels have no separator or value; the matching XML elements are always
            // empty.
            datiToView += "Note\n";
            datiToView += "DataArruolamento\n";
            datiToView += "EsameUrine\n";
            datiToView += "EOCardiovascolare\n";
            datiToView += "EONeurologico\n";
            datiToView += "AST\n";
            datiToView += "ALT\n";
            datiToView += "GGT\n";
            datiToView += "Emocromo\n";
            datiToView += "ConsigliAlimentari\n";
            datiToView += "ComplianceTerapia\n";
            datiToView += "Età: " + textBoxEta.Text + "\n";
            datiToView += "Sesso: " + comboBoxSesso.Text + "\n";
            datiToView += "Fumo: " + "No" + "\n";

            return datiToView; 
        }

        /// <summary>
        /// Builds the record sent to the second service. When anonima is true the Cognome, Nome,
        /// CodiceFiscale and Telefono expressions give null, and XElement ignores null content, so
        /// those elements are left out entirely. Booleans are written as "false". DataVisita comes
        /// from the nullable picker value: null gives an empty element, and a date is written in
        /// xsd:dateTime form, not the culture short date used in CaricaScheda. Report is empty in
        /// both cases.
        /// </summary>
        private XDocument CreaSchedaDiabeteXMLValtavia(bool anonima)
        {
            XDocument schedaDiabeteXML = new XDocument(

                new XElement("SchedaDiabete",
                  new XElement("DiagnosiStadiazione", ""),
                  new XElement("GlicemiaFPG", ""),
                  new XElement("Glicemiapstcarico", ""),
                  new XElement("Sintomi", false),
                  new XElement("Glicosuria", false),
                  new XElement("GlicemiaRandom", ""),
                  new XElement("Diabete1aDiagnosi", false),
                  new XElement("TerapiaInCorso", ""),
                  new XElement("CirconferenzaAddome", textBoxCirconferenzaAddome.Text),
                  new XElement("BMI", textBlockBMI.Text),
                  new XElement("EmoglobinaGlicataHbA1c", textBoxEmoglobinaGlicataHbA1c.Text),
                  new XElement("MCVIschemia", false),
                  new XElement("AutomonitoraggioDiabete", ""),
                  new XElement("DisassuefazioneFumo", ""),
                  new XElement("PromozioneAttivitaFisica", ""),
                  new XElement("CorrettaAssunzioneAlcool", ""),
                  new XElement("PAS", textBoxPAS.Text),
                  new XElement("PAD", textBoxPAD.Text),
                  new XElement("ColesteroloHDL", textBoxColesteroloHDL.Text),
                  new XElement("ColesteroloTotale", textBoxColesteroloTotale.Text),
                  new XElement("Trigliceridemia", textBoxTrigliceridemia.Text),
                  new XElement("ColesteroloLDL", textBlockColesteroloLDL.Text),
                  new XElement("Uricemia", ""),
                  new XElement("TerapiaIpocolesterolemizzante", false),
                  new XElement("LivelloRCV", ""),
                  new XElement("LivelloCLDLpre", ""),
                  new XElement("TargetCLDL", ""),
                  new XElement("RidCLDLRaggTarget", ""),
                  new XElement("Creatininemia", textBoxCreatininemia.Text),
                  new XElement("CreatininaClearanceCockroft", ""),
                  new XElement("Microalbuminuria", textBoxMicroalbuminuria.Text),
                  new XElement("RetinopatiaDiabetica", ""),
                  new XElement("PlaccheEcodoppler", ""),
                  new XElement("Winsor", ""),
                  new XElement("NeuropatiaDiabetica", ""),
                  new XElement("Ecocardiografia", ""),
                  new XElement("ECG", ""),
                  new XElement("PiedeDiabetico", ""),
                  new XElement("FarmacoConsigliato1", ""),
                  new XElement("FarmacoConsigliato2", ""),
                  new XElement("FarmacoConsigliato3", ""),
                  new XElement("TipoPrescrizione", ""),
                  new XElement("MotivazionePrescrittiva", ""),
                  new XElement("Note", ""),
                  new XElement("DataArruolamento", ""),
                  new XElement("EsameUrine", ""),
                  new XElement("EOCardiovascolare", ""),
                  new XElement("EONeurologico", ""),
                  new XElement("AST", ""),
                  new XElement("ALT", ""),
                  new XElement("GGT", ""),
                  new XElement("Emocromo", ""),
                  new XElement("ConsigliAlimentari", ""),
                  new XElement("ComplianceTerapia", ""),
                  anonima ? null : new XElement("Cognome", textBoxCognome.Text),
                  anonima ? null : new XElement("Nome", textBoxNome.Text),
                  new XElement("Eta", textBoxEta.Text),
                  new XElement("Sesso", comboBoxSesso.Text),
                  new XElement("Peso", textBoxPeso.Text),
                  new XElement("Altezza", textBoxAltezza.Text),
                  new XElement("Fumo", false),
                  new XElement("CodicePaziente", textBoxCodicePaziente.Text),
                  anonima ? null : new XElement("CodiceFiscale", textBoxCodiceFiscale.Text),
                  new XElement("DataVisita", datePickerDataVisita.Value),
                  new XElement("Autore", textBoxAutore.Text),
                  anonima ? null : new XElement("Telefono", ""),
                  anonima ? new XElement("Report", "") : new XElement("Report", ""),
                  new XElement("ConsensoGestioneIntegrata", comboBoxGestioneIntegrata.Text),
                  new XElement("InsorgenzaDiabete", "")
                  )
              );


            return schedaDiabeteXML;
        }

        /// <summary>
        /// Always builds the named version, including surname, name and fiscal code.
        /// </summary>
        private string GetXmlStringValtavia()
        {
            XDocument schedaDiabeteXml = CreaSchedaDiabeteXMLValtavia(false);


            // DisableFormatting gives one line with no indentation. The document has no
            // declaration, so the string starts with the root element.
            return schedaDiabeteXml.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Sends the record to the second service. The steps are: require patient code and visit
        /// date, always show the credentials dialog, show the summary for confirmation, then post
        /// the XML asynchronously. Cancelling either dialog stops without sending. Exceptions clear
        /// the held username and the code argument, but not the password.
        /// </summary>
        private void menuItemSpedisciSchedaDiabeteValtavia_Click(object sender, RoutedEventArgs e)
        {
            // Reused as the go-ahead flag for both dialogs in turn.
            bool ripetiAutenticazione = false;
            string riassunto = string.Empty;

            try
            {

                // An empty picker gives Value.ToString() == "", so a missing date is caught here
                // before any dialog opens.
                if ((textBoxCodicePaziente.Text == string.Empty) || (datePickerDataVisita.Value.ToString() == string.Empty))
                {
                    MessageBox.Show("Per spedire la scheda è necessario indicare sia il Codice Paziente sia la Data Visita", "Errore", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    //richiediamo le credenziali
                    Credentials_Valtavia crds = new Credentials_Valtavia();
                    // Unlike the first service, the credentials dialog is shown on every send,
                    // whatever the shared wsCredentials already hold.
                    crds.ShowDialog();

                    if (crds.DialogResult == true)
                    {
                        ripetiAutenticazione = true;
                    }
                    else
                    {
                        ripetiAutenticazione = false;
                    }

                    if (ripetiAutenticazione)
                    {
                        //passa attraverso la finestra del riassunto

                        riassunto = RiassuntoDatiValtavia();

                        // The user sees the exact values about to be sent and can still cancel.
                        RiassuntoInvio ri = new RiassuntoInvio(riassunto);
                        ri.ShowDialog();

                        if (ri.DialogResult == true)
                        {
                            ripetiAutenticazione = true;
                        }
                        else
                        {
                            ripetiAutenticazione = false;
                        }

                        if (ripetiAutenticazione)
                        {

                            //effettuiamo la connessione al webservice

                            Quick_Diabete_2.it.milaro.regport.SetDiabete quickWS = new Quick_Diabete_2.it.milaro.regport.SetDiabete();
                            quickWS.Url = "https://registry.health-authority.example:443/collector/webservices_server_diabete.php";
                            quickWS.UserAgent = "belraRio srl";
                            quickWS.CallSetDiabeteCompleted += new Quick_Diabete_2.it.milaro.regport.CallSetDiabeteCompletedEventHandler(Valtavia_CallSetDiabeteCompleted);
                            // The same process-wide setting as in the first send.
                            ServicePointManager.Expect100Continue = false;

                            // Set before the XML is built, so an exception in GetXmlStringValtavia
                            // is turned off again by the catch.
                            processingControl.IsContentProcessing = true;

                            //recuperiamo la stringa XML

                            string testoXML = string.Empty;

                            // Built only after both confirmations, so it reflects the controls at
                            // that moment.
                            testoXML = GetXmlStringValtavia();

                            // The third argument is the message version. The code argument is read
                            // from wsCredentials after the credentials dialog has closed.
                            quickWS.CallSetDiabeteAsync(testoXML, wsCredentials.wsCodiceMMG, "1.0");

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The username and the code argument are cleared, so the next attempt starts from
                // the dialog values again.
                MessageBox.Show("Errore alla richiesta: " + ex.Message, "Errore");
                wsCredentials.wsUsername = string.Empty;
                wsCredentials.wsCodiceMMG = string.Empty;
                processingControl.IsContentProcessing = false;
            }
        }

        /// <summary>
        /// Shows the second service's reply and turns off processingControl. Only e.Error being
        /// null leads to reading e.Result; otherwise the transport error message is shown.
        /// </summary>
        private void Valtavia_CallSetDiabeteCompleted(object sender, Quick_Diabete_2.it.milaro.regport.CallSetDiabeteCompletedEventArgs e)
        {
            try
            {

                if (e.Error == null)
                {
                    // ToLower makes the check case-insensitive, so "OK" and "ok" both count as
                    // success. Any other text is shown as the service returned it.
                    if (e.Result.RESULT.ToLower() == "ok")
                    {
                        MessageBox.Show("Risultato Invio Scheda: la scheda è stata correttamente inviata", "Risultato Invio");
                    }
                    else
                    {
                        MessageBox.Show("Risultato Invio Scheda: " + e.Result.RESULT, "Risultato Invio");
                    }
                }
                else
                {
                    MessageBox.Show(e.Error.Message, "Errore");
                }

                // Reached after both the success and the error branch, so the busy state ends
                // either way.
                processingControl.IsContentProcessing = false;

            }
            catch (Exception ex)
            {
                // For example a null Result or RESULT throws here; the busy state is still turned
                // off.
                MessageBox.Show("Errore in completamento richiesta: " + ex.Message, "Errore");
                processingControl.IsContentProcessing = false;
            }
        }

        /// <summary>
        /// Close() raises Closing, so the enrollment question and the update of the main window
        /// happen here too, and the close can still be cancelled there.
        /// </summary>
        private void ChiudiLight_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
