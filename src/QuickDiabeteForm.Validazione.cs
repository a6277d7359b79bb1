/*
 * Checks the numeric fields of the form as the user types and colours each field by the result.
 * Each TextChanged handler may first turn dots into commas, then tests whether the text parses as
 * a number, paints the background white or red, and checks the value against its limits from
 * Config. UpdateControlStyle does the range check: it parses the value as Int32 or Double, gives
 * exact limit values their own brush, places other values below, between or above the ordered
 * limits, and passes the chosen brush to UpdateControlColor. CadetBlue is the neutral result and
 * keeps the text black. Three fields take upper limits that depend on the sex picked in
 * comboBoxSesso, and changing that selection runs their checks again.
 */
using System;
using System.Linq;
using System.Collections;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using Microsoft.Win32;
using Quick_Diabete_2;

namespace Quick_Diabete_2
{
    public partial class QuickDiabeteForm : Window
    {
        /// <summary>
        /// Rewrites every '.' in the box as ',' and moves the caret to the end, so typing continues
        /// after the replaced text. Setting Text raises TextChanged again, but the nested call
        /// finds no dot and leaves the text alone. The sender must be a TextBox.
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
        /// Reports whether the box text can be read as a Double under the current culture. It uses
        /// Double.Parse and treats any exception as not numeric. The parsed value in d is thrown
        /// away; only whether the parse succeeded matters.
        /// </summary>
        private Boolean isNumeric(object sender)
        {
            Double d;

            try
            {
                // Empty text skips the parse and counts as numeric, so a cleared field gets a
                // white background rather than red.
                if (((TextBox)sender).Text != String.Empty)
                {
                    d = Double.Parse(((TextBox)sender).Text);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Applies a result brush to the border and text colour of a TextBox or Label; other
        /// control types are left as they are. CadetBlue is the neutral result, used for values in
        /// range, values equal to a neutral limit and text that does not parse. In that case the
        /// border turns CadetBlue but the text stays black, so only brushes such as Red or Fuchsia
        /// tint the text.
        /// </summary>
        private void UpdateControlColor(object sender, Brush brush)
        {
            if (sender is TextBox)
            {
                // The == compares brush references, so the neutral case is recognised only when
                // the caller passes Brushes.CadetBlue itself.
                if (brush == Brushes.CadetBlue) /*** AZIONE NEUTRALE - PROBLEMI DI DATI INSERITI O DATI NON INSERITI ***/
                {
                    ((TextBox)sender).Foreground = Brushes.Black;
                }
                else
                {
                    ((TextBox)sender).Foreground = brush; /*** SETTO IL COLORE DEL TEXTBOX ***/
                }

                ((TextBox)sender).BorderBrush = brush;
            }
            else if (sender is Label)
            {
                // Same neutral rule as the TextBox branch.
                if (brush == Brushes.CadetBlue) /*** AZIONE NEUTRALE - PROBLEMI DI DATI INSERITI O DATI NON INSERITI ***/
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
        /// Paints the background of a TextBox and picks a readable text colour: black on White, and
        /// white on any other brush, such as the Red that the handlers use for text that is not
        /// numeric. Senders that are not TextBoxes are ignored.
        /// </summary>
        private void UpdateContentColor(object sender, Brush brush)
        {
            if (sender is TextBox)
            {	
                // Reference comparison with Brushes.White, like the CadetBlue test in
                // UpdateControlColor.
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
        /// Colours sender by where its value falls among arrayOfLimits, which must hold ascending
        /// limits. arrayOfColors needs one more entry than arrayOfLimits: index 0 is for values
        /// below the first limit, index Count for values above the last, and i+1 for values
        /// strictly between limits i and i+1. arrayOfColorsForLimits holds one brush per limit,
        /// used for a value exactly equal to that limit. With limits {10, 20} and colors {Red,
        /// CadetBlue, Red}, 5 gives Red, 15 gives CadetBlue, 25 gives Red, and 20 takes
        /// arrayOfColorsForLimits[1].
        /// </summary>
        private void UpdateControlStyle(object sender, TypeCode typeOfData, ArrayList arrayOfLimits, ArrayList arrayOfColors, ArrayList arrayOfColorsForLimits)
        {
            // Holds the parsed value boxed as an int or a double, depending on typeOfData, so the
            // code below converts it back with Convert before comparing.
            Object numeroConvertito = null;
            // Stays false for any typeOfData other than Int32 and Double. It also stays false for
            // an Int32 sender that is neither a TextBox nor a Label, which sends the control
            // straight to the neutral brush.
            Boolean convertedNumber = false;
            switch (typeOfData)
            {
                case TypeCode.Int32:
                    int numeroInteroConvertito = 0;

                    if (sender is TextBox)
                    {
                        // Text with a decimal part can fail here even though isNumeric accepted
                        // it, so an integer field holding such text ends up neutral.
                        convertedNumber = Int32.TryParse(Convert.ToString(((TextBox)sender).Text), out numeroInteroConvertito);
                    }
                    else if (sender is Label)
                    {
                        // Content goes through Convert.ToString, so null content becomes an empty
                        // string and fails to parse.
                        convertedNumber = Int32.TryParse(Convert.ToString(((Label)sender).Content), out numeroInteroConvertito);
                    }

                    numeroConvertito = numeroInteroConvertito;
                    break;
                case TypeCode.Double:
                    Double numeroDoubleConvertito;
                    // The Double path reads sender as a TextBox, so only text boxes can be checked
                    // as Double. TryParse uses the current culture, as isNumeric does, so the
                    // comma written by ReplacePuntoVirgola is read by that culture's rules.
                    convertedNumber = Double.TryParse(Convert.ToString(((TextBox)sender).Text), out numeroDoubleConvertito);
                    numeroConvertito = numeroDoubleConvertito;
                    break;
                        
            }
            // Any failed parse, empty text included, ends here with the neutral brush and skips
            // every limit check.
            if (!convertedNumber)
            {
                UpdateControlColor(sender, Brushes.CadetBlue);
                return;
            }
                                
            // Exact matches are checked first. Equals on boxed values is true only when both type
            // and value agree. The range tests below use strict < and >, so none of them fire for
            // a value equal to a limit, and the brush set here is the final one.
            for (int i = 0; i < arrayOfLimits.Count; i++)
            {
        	    if (arrayOfLimits[i].Equals(numeroConvertito))
        	    {
                    UpdateControlColor(sender, (Brush)arrayOfColorsForLimits[i]);
                }
            }

            switch (typeOfData)
            {
                case TypeCode.Int32:
                    // A value below the first limit takes colour 0 and stops here.
                    if (Convert.ToInt32(numeroConvertito) < Convert.ToInt32(arrayOfLimits[0]))
                    {
                        UpdateControlColor(sender, (Brush)arrayOfColors[0]);
                        return;
                    }
                    // A value above the last limit takes the extra colour at index Count and
                    // stops. This return also stops the loop below from reading limits[Count]: i+1
                    // reaches Count only on the last pass, where the left test is already false,
                    // so && never reads the index past the end.
                    if (Convert.ToInt32(numeroConvertito) > Convert.ToInt32(arrayOfLimits[arrayOfLimits.Count-1]))
                    {
                        UpdateControlColor(sender, (Brush)arrayOfColors[arrayOfLimits.Count]);
                        return;
                    }
                    for (int i = 0; i < arrayOfLimits.Count; i++)
                    {
                        // A value strictly between limits i and i+1 takes colour i+1; with
                        // ascending limits at most one interval matches.
                        if ((Convert.ToInt32(numeroConvertito) > Convert.ToInt32(arrayOfLimits[i])) && (Convert.ToInt32(numeroConvertito) < Convert.ToInt32(arrayOfLimits[i+1])))
                        {
                            UpdateControlColor(sender, (Brush)arrayOfColors[i+1]);
                        }
                    }
                    break;
                case TypeCode.Double:
                    if (Convert.ToDouble(numeroConvertito) < Convert.ToDouble(arrayOfLimits[0]))
                    {
                        UpdateControlColor(sender, (Brush)arrayOfColors[0]);
                        return;
                    }
                    // Same bounds logic as the Int32 branch, on doubles; the early return again
                    // keeps limits[i+1] from being read past the end.
                    if (Convert.ToDouble(numeroConvertito) > Convert.ToDouble(arrayOfLimits[arrayOfLimits.Count-1]))
                    {
                        UpdateControlColor(sender, (Brush)arrayOfColors[arrayOfLimits.Count]);
                        return;
                    }
                    for (int i = 0; i < arrayOfLimits.Count; i++)
                    {
                        if ((Convert.ToDouble(numeroConvertito) > Convert.ToDouble(arrayOfLimits[i])) && (Convert.ToDouble(numeroConvertito) < Convert.ToDouble(arrayOfLimits[i+1])))
                        {
                            UpdateControlColor(sender, (Brush)arrayOfColors[i+1]);
                        }
                    }
                    break;
            }
        }

        /**********************************************************/
        /************** TEXT BOX GLICEMIA A DIGIUNO ***************/
        /**********************************************************/
        private void textBoxGlicemiaFPG_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The decimal fields all follow this order: swap dots for commas, test that the text
            // parses, set the background, then apply the range colours.
            ReplacePuntoVirgola(sender);

            if (isNumeric(sender))
            {
                // The white background is set before UpdateControlStyle runs, so the range brush
                // replaces the black text colour that UpdateContentColor sets.
                UpdateContentColor(sender, Brushes.White);
                // Two limits give three zones: red below the minimum, neutral between, red above
                // the maximum. Values equal to either limit are neutral.
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_GLICEMIA_FPG, Config.MAX_VALUE_GLICEMIA_FPG}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
            }
            else
            {
                // Text that is not numeric only turns the background red; the border keeps
                // whatever the last valid check gave it.
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /***************************************************************/
        /*********** TEXT BOX GLICEMIA A POST CARICO ORALE DI GLUCOSIO *********/
        /***************************************************************/
		private void textBoxGlicemiapstcarico_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);

            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                // Same three-zone scheme as the fasting field, with the post-load limits.
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_GLICEMIA_POST_CARICO, Config.MAX_VALUE_GLICEMIA_POST_CARICO}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }
                    
        /**********************************************************/
        /********** TEXT BOX GLICEMIA IN QUALSIASI ORARIO *********/
        /**********************************************************/
        private void textBoxGlicemiaRandom_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);

            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                // Same three-zone scheme, with the limits for a reading taken at any time.
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_GLICEMIA_RANDOM, Config.MAX_VALUE_GLICEMIA_RANDOM}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }
                    
        /**********************************************************/
        /********** TEXT BOX CIRCONFERENZA ADDOME ***********/
        /**********************************************************/
        private void UpdateCirconferenzaAddome(object sender)
        {
            // Picks the upper limit by the sex selected in comboBoxSesso. Content "M" uses the man
            // maximum and "F" the woman maximum; any other content falls back to the man maximum,
            // and the minimum is shared. The selected item must be a ContentControl, such as a
            // ComboBoxItem, or the cast throws.
            if (comboBoxSesso.SelectedIndex != -1)
            {
                if (Convert.ToString(((ContentControl)comboBoxSesso.Items.GetItemAt(comboBoxSesso.SelectedIndex)).Content) == "M")
                {
                    UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_CIRCONFERENZA_ADDOME, Config.MAX_VALUE_CIRCONFERENZA_ADDOME_UOMO}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
                }
                else if (Convert.ToString(((ContentControl)comboBoxSesso.Items.GetItemAt(comboBoxSesso.SelectedIndex)).Content) == "F")
                {
                    UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_CIRCONFERENZA_ADDOME, Config.MAX_VALUE_CIRCONFERENZA_ADDOME_DONNA}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
                }
                else
                {
                    UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_CIRCONFERENZA_ADDOME, Config.MAX_VALUE_CIRCONFERENZA_ADDOME_UOMO}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
                }
            }
            else
            {
                // When nothing is selected, the man maximum is used as well.
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_CIRCONFERENZA_ADDOME, Config.MAX_VALUE_CIRCONFERENZA_ADDOME_UOMO}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
            }
        }

        /// <summary>
        /// The range check goes through UpdateCirconferenzaAddome, so the same sex-based limits
        /// apply whether typing or the combo box triggers it.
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
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /***********************************************************/
        /********** TEXT BOX EMOGLOBINA GLICATA HBA1C **********/
        /***********************************************************/
		private void textBoxEmoglobinaGlicataHbA1c_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);

            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_EMOGLOBINA_GLICATA, Config.MAX_VALUE_EMOGLOBINA_GLICATA}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /***************************************************/
        /********** TEXT BOX PRESSIONE ARTERIOSA SISTOLICA **********/
        /***************************************************/
        private void textBoxPAS_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The pressure fields skip ReplacePuntoVirgola and are checked as Int32. Text with a
            // decimal part may pass isNumeric and get a white background, but then fails
            // Int32.TryParse and is shown neutral.
            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                UpdateControlStyle(sender, TypeCode.Int32, new ArrayList{Config.MIN_VALUE_PAS, Config.MAX_VALUE_PAS}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /****************************************************/
        /********** TEXT BOX PRESSIONE ARTERIOSA DIASTOLICA **********/
        /****************************************************/
        private void textBoxPAD_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same integer scheme as the systolic field, with the diastolic limits.
            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                UpdateControlStyle(sender, TypeCode.Int32, new ArrayList{Config.MIN_VALUE_PAD, Config.MAX_VALUE_PAD}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /***********************************************/
        /********** TEXT BOX COLESTEROLO HDL ***********/
        /**********************************************/
        private void UpdateColesteroloHDL(object sender)
        {
            // Same sex-based choice of upper limit as UpdateCirconferenzaAddome, applied to the
            // HDL limits.
            if (comboBoxSesso.SelectedIndex != -1)
            {
                if (Convert.ToString(((ContentControl)comboBoxSesso.Items.GetItemAt(comboBoxSesso.SelectedIndex)).Content) == "M")
                {
                    UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_COLESTEROLO_HDL, Config.MAX_VALUE_COLESTEROLO_HDL_UOMO}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
                }
                else if (Convert.ToString(((ContentControl)comboBoxSesso.Items.GetItemAt(comboBoxSesso.SelectedIndex)).Content) == "F")
                {
                    UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_COLESTEROLO_HDL, Config.MAX_VALUE_COLESTEROLO_HDL_DONNA}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
                }
                else
                {
                    UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_COLESTEROLO_HDL, Config.MAX_VALUE_COLESTEROLO_HDL_UOMO}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
                }
            }
            else
            {
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_COLESTEROLO_HDL, Config.MAX_VALUE_COLESTEROLO_HDL_UOMO}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
            }
        }

        private void textBoxColesteroloHDL_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);

            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                // Goes through UpdateColesteroloHDL, so a change in comboBoxSesso later applies
                // the same limits.
                UpdateColesteroloHDL(sender);
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /***************************************************/
        /********** TEXT BOX COLESTEROLO TOTALE ***********/
        /**************************************************/
		private void textBoxColesteroloTotale_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);

            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                // Here arrayOfColorsForLimits is {Red, CadetBlue}. A value exactly at the minimum
                // is flagged red like values below it, while a value exactly at the maximum stays
                // neutral.
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_COLESTEROLO_TOTALE, Config.MAX_VALUE_COLESTEROLO_TOTALE}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.Red, Brushes.CadetBlue});
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /*************************************************/
        /********** TEXT BOX TRIGLICERIDEMIA ***********/
        /************************************************/
        private void textBoxTrigliceridemia_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);

            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                // Same edge rule as total cholesterol: a value equal to the minimum is red, and a
                // value equal to the maximum is neutral.
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_TRIGLICERIDEMIA, Config.MAX_VALUE_TRIGLICERIDEMIA}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.Red, Brushes.CadetBlue});
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /***********************************************/
        /********** TEXT BOX URICEMIA ***********/
        /***********************************************/
        private void UpdateUricemia(object sender)
        {
            // Same sex-based choice of upper limit, applied to the uricemia limits.
            if (comboBoxSesso.SelectedIndex != -1)
            {
                if (Convert.ToString(((ContentControl)comboBoxSesso.Items.GetItemAt(comboBoxSesso.SelectedIndex)).Content) == "M")
                {
                    UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_URICEMIA, Config.MAX_VALUE_URICEMIA_UOMO}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
                }
                else if (Convert.ToString(((ContentControl)comboBoxSesso.Items.GetItemAt(comboBoxSesso.SelectedIndex)).Content) == "F")
                {
                    UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_URICEMIA, Config.MAX_VALUE_URICEMIA_DONNA}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
                }
                else
                {
                    UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_URICEMIA, Config.MAX_VALUE_URICEMIA_UOMO}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
                }
            }
            else
            {
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_URICEMIA, Config.MAX_VALUE_URICEMIA_UOMO}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
            }
        }

        private void textBoxUricemia_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);

            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                UpdateUricemia(sender);
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /**************************************************/
        /********** TEXT BOX CREATININEMIA **********/
        /**************************************************/
        private void textBoxCreatininemia_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);

            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                // Plain three-zone check with the creatinine limits.
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_CREATININEMIA, Config.MAX_VALUE_CREATININEMIA}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /******************************************************/
        /********** TEXT BOX MICROALBUMINURIA RATE **********/
        /******************************************************/
        private void textBoxMicroalbuminuria_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);

            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                // Plain three-zone check with the microalbuminuria limits.
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_MICROALBUMINURIA, Config.MAX_VALUE_MICROALBUMINURIA}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /************************************************/
        /********** TEXT BOX LIVELLO DI WINSOR **********/
        /************************************************/
        private void textBoxWinsor_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);

            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                // Three limits give four zones: red below the minimum, fuchsia from the minimum to
                // the middle limit, neutral from the middle limit to the maximum, and red above
                // the maximum. Exact values: the minimum is fuchsia, the middle limit and the
                // maximum are neutral.
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_WINSOR, Config.MED_VALUE_WINSOR, Config.MAX_VALUE_WINSOR}, new ArrayList{Brushes.Red, Brushes.Fuchsia, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.Fuchsia, Brushes.CadetBlue, Brushes.CadetBlue});
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /************************************/
        /********** TEXT BOX CLDLPRE **********/
        /************************************/
        private void textBoxLivelloCLDLpre_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only tests that the text is numeric; there are no range colours and no dot
            // replacement.
            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        private void textBoxEta_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Age is an integer field with no dot replacement, like the pressure fields.
            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                UpdateControlStyle(sender, TypeCode.Int32, new ArrayList{Config.MIN_VALUE_ETA, Config.MAX_VALUE_ETA}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }

        /*** COMBO BOX SESSO ***/
        private void comboBoxSesso_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Runs the three sex-dependent range checks again on their text boxes, so borders
            // follow the new limits without retyping. These calls skip isNumeric and the
            // background update, so text that does not parse only gets the neutral brush and keeps
            // its red background. When the selection is cleared to -1, the current colours are
            // left as they are.
            if (comboBoxSesso.SelectedIndex != -1)
            {
                UpdateCirconferenzaAddome(textBoxCirconferenzaAddome);
                UpdateColesteroloHDL(textBoxColesteroloHDL);
                UpdateUricemia(textBoxUricemia);
            }
        }

        private void textBoxPeso_TextChanged(object sender, TextChangedEventArgs e)
        {
            ReplacePuntoVirgola(sender);

            if (isNumeric(sender))
            {
                UpdateContentColor(sender, Brushes.White);
                // Three-zone check with the weight limits.
                UpdateControlStyle(sender, TypeCode.Double, new ArrayList{Config.MIN_VALUE_PESO, Config.MAX_VALUE_PESO}, new ArrayList{Brushes.Red, Brushes.CadetBlue, Brushes.Red}, new ArrayList{Brushes.CadetBlue, Brushes.CadetBlue});
            }
            else
            {
                UpdateContentColor(sender, Brushes.Red);
            }
        }
    }
}
