/*
 * Four multi-value converters each turn eight bound values for one foot into an Italian result
 * text, and a window hosts the foot examination form. The two DNI converters build a score from
 * boolean findings and two text fields, then compare it with a threshold of 2. The two risk
 * converters run ordered checks and return the first class that matches. Each DX converter has an
 * SX twin that differs only in the "Piede DX" or "Piede SX" prefix of its result. The window takes
 * a PiedeDiabetico model as its DataContext and enables or disables the examination grid from a
 * checkbox.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Quick_Diabete_2 {
    #region Convalori piede

    /// <summary>
    /// Expects at least eight values in a fixed order: booleans at indexes 0–5 and text at indexes
    /// 6 and 7. Each value is turned into text with ToString, so none of them may be null.
    /// </summary>
    public class textBlockDNIDxConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            Double score = 0;


            Boolean tmp18 = false;
            Boolean tmp19 = false;
            Boolean tmp20 = false;
            Boolean tmp21 = false;
            Boolean tmp23 = false;
            Boolean tmp24 = false;
            String tmp40 = "";
            String tmp41 = "";



            // A value whose text is not True or False (case ignored) fails TryParse and counts as
            // false. DependencyProperty.UnsetValue, which appears before a binding resolves, is
            // one such value.
            Boolean t1 = Boolean.TryParse(values[0].ToString(), out tmp18);
            Boolean t2 = Boolean.TryParse(values[1].ToString(), out tmp19);
            Boolean t3 = Boolean.TryParse(values[2].ToString(), out tmp20);
            Boolean t4 = Boolean.TryParse(values[3].ToString(), out tmp21);
            Boolean t5 = Boolean.TryParse(values[4].ToString(), out tmp23);
            Boolean t6 = Boolean.TryParse(values[5].ToString(), out tmp24);
            tmp40 = values[6].ToString();
            tmp41 = values[7].ToString();

            //Criteri di positività
            if (t6 && tmp24 == true || (t1 && tmp18 == true) || (t5 && tmp23 == true) || (t2 && tmp19 == true))
                score++;
            // The first group (indexes 0, 1, 4 and 5) adds at most one point, however many of its
            // values are true. This group (indexes 2 and 3) can add one more point.
            if ((t3 && tmp20 == true) || (t4 && tmp21 == true))
                score++;


            //Ipotesi
            if (tmp40 == "Con rinforzo")
                score += 0.5;
            else if (tmp40 == "Assente")
                score++;

            // Each text field adds 0.5 or 1 for the two listed texts and nothing for any other
            // text, so the total score ranges from 0 to 4.
            if (tmp41 == "Ridotta")
                score += 0.5;
            else if (tmp41 == "Assente")
                score++;


            //Risultati
            if (score < 2)
                return ("Piede DX: Test negativo");

            // A score of 2 or more is positive. Index 0 true plus index 2 true gives 2. Index 0
            // true with values[6] "Con rinforzo" gives 1.5, which is still negative, and adding
            // values[7] "Ridotta" reaches 2.
            return ("Piede DX: Test positivo");




        }
        /// <summary>
        /// Conversion is one-way, so bound fields are never written back through this converter.
        /// </summary>
        public object[] ConvertBack(object value, Type[] tagetTypes, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Uses the same inputs, scoring and threshold as textBlockDNIDxConverter, and differs only in
    /// the "Piede SX" prefix of its result.
    /// </summary>
    public class textBlockDNISxConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            Double score = 0;


            Boolean tmp18 = false;
            Boolean tmp19 = false;
            Boolean tmp20 = false;
            Boolean tmp21 = false;
            Boolean tmp23 = false;
            Boolean tmp24 = false;
            String tmp40 = "";
            String tmp41 = "";



            Boolean t1 = Boolean.TryParse(values[0].ToString(), out tmp18);
            Boolean t2 = Boolean.TryParse(values[1].ToString(), out tmp19);
            Boolean t3 = Boolean.TryParse(values[2].ToString(), out tmp20);
            Boolean t4 = Boolean.TryParse(values[3].ToString(), out tmp21);
            Boolean t5 = Boolean.TryParse(values[4].ToString(), out tmp23);
            Boolean t6 = Boolean.TryParse(values[5].ToString(), out tmp24);
            tmp40 = values[6].ToString();
            tmp41 = values[7].ToString();

            //Criteri di positività
            if (t6 && tmp24 == true || (t1 && tmp18 == true) || (t5 && tmp23 == true) || (t2 && tmp19 == true))
                score++;
            if ((t3 && tmp20 == true) || (t4 && tmp21 == true))
                score++;


            //Ipotesi
            if (tmp40 == "Con rinforzo")
                score += 0.5;
            else if (tmp40 == "Assente")
                score++;

            if (tmp41 == "Ridotta")
                score += 0.5;
            else if (tmp41 == "Assente")
                score++;


            //Risultati
            if (score < 2)
                return ("Piede SX: Test negativo");

            return ("Piede SX: Test positivo");




        }
        public object[] ConvertBack(object value, Type[] tagetTypes, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Classifies one foot by checks taken in order and returns the first one that matches, so a
    /// higher class always hides the lower ones.
    /// </summary>
    public class textBlockGradoRischioDxConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {

            Boolean tmp18 = false;
            Boolean tmp19 = false;
            Boolean tmp20 = false;
            Boolean tmp21 = false;
            Boolean tmp13 = false;
            String tmp15 = "";
            Boolean tmp39 = false;
            Boolean tmp40 = false;

            // Indexes 0–4, 6 and 7 are parsed as booleans and count as false when their text is
            // not True or False. Index 5 is kept as text.
            Boolean t1 = Boolean.TryParse(values[0].ToString(), out tmp18);
            Boolean t2 = Boolean.TryParse(values[1].ToString(), out tmp19);
            Boolean t3 = Boolean.TryParse(values[2].ToString(), out tmp20);
            Boolean t4 = Boolean.TryParse(values[3].ToString(), out tmp21);
            Boolean t5 = Boolean.TryParse(values[4].ToString(), out tmp13);
            tmp15 = values[5].ToString();
            Boolean t6 = Boolean.TryParse(values[6].ToString(), out tmp39);
            Boolean t7 = Boolean.TryParse(values[7].ToString(), out tmp40);

            if (t1 && tmp18 == true)
                return ("Piede DX: Piede Ulcerato");

            // Any one of indexes 1, 2, 3, 6 or 7 being true gives high risk, unless index 0 has
            // already returned the ulcer result.
            if ((t2 && tmp19 == true) || (t4 && tmp21 == true) || (t6 && tmp39 == true) || (t7 && tmp40 == true) || (t3 && tmp20 == true))
                return ("Piede DX: Ad alto rischio");

            // Index 5 must equal "Presente" exactly, with the same case and spacing, to avoid this
            // class. Any other text, including an unset value, gives "A rischio".
            if ((t5 && tmp13 == true) || tmp15 != "Presente")
                return ("Piede DX: A rischio");

            // Reached only when none of the seven boolean values is true and index 5 is exactly
            // "Presente".
            return ("Piede DX: Non a rischio");

        }
        public object[] ConvertBack(object value, Type[] tagetTypes, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Uses the same inputs and order of checks as textBlockGradoRischioDxConverter, and differs
    /// only in the "Piede SX" prefix of its result.
    /// </summary>
    public class textBlockGradoRischioSxConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {

            Boolean tmp18 = false;
            Boolean tmp19 = false;
            Boolean tmp20 = false;
            Boolean tmp21 = false;
            Boolean tmp13 = false;
            String tmp15 = "";
            Boolean tmp39 = false;
            Boolean tmp40 = false;

            Boolean t1 = Boolean.TryParse(values[0].ToString(), out tmp18);
            Boolean t2 = Boolean.TryParse(values[1].ToString(), out tmp19);
            Boolean t3 = Boolean.TryParse(values[2].ToString(), out tmp20);
            Boolean t4 = Boolean.TryParse(values[3].ToString(), out tmp21);
            Boolean t5 = Boolean.TryParse(values[4].ToString(), out tmp13);
            tmp15 = values[5].ToString();
            Boolean t6 = Boolean.TryParse(values[6].ToString(), out tmp39);
            Boolean t7 = Boolean.TryParse(values[7].ToString(), out tmp40);

            if (t1 && tmp18 == true)
                return ("Piede SX: Piede Ulcerato");

            if ((t2 && tmp19 == true) || (t4 && tmp21 == true) || (t6 && tmp39 == true) || (t7 && tmp40 == true) || (t3 && tmp20 == true))
                return ("Piede SX: Ad alto rischio");

            if ((t5 && tmp13 == true) || tmp15 != "Presente")
                return ("Piede SX: A rischio");

            return ("Piede SX: Non a rischio");

        }
        public object[] ConvertBack(object value, Type[] tagetTypes, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
    #endregion

    public partial class QuickLightPiedeDiabetico : Window {
        /// <summary>
        /// Opens the form on an existing PiedeDiabetico, which becomes the source for the window's
        /// bindings, with the enable box starting checked.
        /// </summary>
        public QuickLightPiedeDiabetico(PiedeDiabetico piede) {
            InitializeComponent();
            DataContext = piede;
            checkBoxAbilitaPiede.IsChecked = true;
        }


        /// <summary>
        /// Without a model the window has no DataContext, so its bindings have no source, and the
        /// enable box starts unchecked.
        /// </summary>
        public QuickLightPiedeDiabetico() {
            InitializeComponent();
            checkBoxAbilitaPiede.IsChecked = false;
        }

        #region Gestione Visibilità Valutazioni

        /// <summary>
        /// Enabling the grid also enables the controls inside it, because WPF's IsEnabled passes
        /// down to child elements.
        /// </summary>
        private void checkBoxAbilitaPiede_Checked(object sender, RoutedEventArgs e) {
            gridEsameObiettivoPiede.IsEnabled = true;
        }

        /// <summary>
        /// Disabling the grid leaves values already entered in the bound model unchanged.
        /// </summary>
        private void checkBoxAbilitaPiede_Unchecked(object sender, RoutedEventArgs e) {
            gridEsameObiettivoPiede.IsEnabled = false;
        }

        #endregion
    }
}
