/*
 * Builds a one-line Italian summary of a patient's data for a WPF multi-binding. Each bound value
 * is turned into text, placed after a fixed label and joined with " - ", and boolean text is then
 * rewritten as Sì or No. Only the source-to-target direction does anything.
 */
using System;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Holds no state, so one instance can serve every multi-binding that uses it.
    /// </summary>
    public class textBoxReportConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Name and surname come from the last two slots (40 and 41), but they are printed
            // first. The bindings must keep this index layout. Fewer than 42 values throws
            // IndexOutOfRangeException; a null entry prints as empty text.
            values = Array.ConvertAll(values, v => v ?? string.Empty);
            // Apart from the name swap, each label is tied to one fixed slot, for example slot 0
            // to Diagnosi, slot 37 to Età and slot 39 to Fumo; changing the binding order
            // mislabels values without any error.
            string output = "Nome: " + values[40].ToString() +
                    " - Cognome: " + values[41].ToString() +
                    " - Diagnosi: " + values[0].ToString() +
                    " - Terapia in corso: " + values[1].ToString() +
                    " - HbA1C: " + values[2].ToString() +
                    " - BMI: " + values[3].ToString() +
                    " - Circ. Addome: " + values[4].ToString() +
                    " - Corr. Assunz. Alcool: " + values[5].ToString() +
                    " - Disassuef. Fumo: " + values[6].ToString() +
                    " - Promoz. Att. Fisica: " + values[7].ToString() +
                    " - Automon. Diabete: " + values[8].ToString() +
                    " - MCV Isch.: " + values[9].ToString() +
                    " - PA Sist.: " + values[10].ToString() +
                    " - PA Diast.: " + values[11].ToString() +
                    " - Liv. C-LDL Pre Tratt.: " + values[12].ToString() +
                    " - Target C-LDL: " + values[13].ToString() +
                    " - Rid. C-LDL Target: " + values[14].ToString() +
                    " - Liv. RCV: " + values[15].ToString() +
                    " - C-LDL: " + values[16].ToString() +
                    " - Col. Totale: " + values[17].ToString() +
                    " - Col. HDL: " + values[18].ToString() +
                    " - Trigliceridemia: " + values[19].ToString() +
                    " - Terapia Ipocolester.: " + values[20].ToString() +
                    " - Uricemia: " + values[21].ToString() +
                    " - Glic. Random: " + values[22].ToString() +
                    " - FPG: " + values[23].ToString() +
                    " - OGTT: " + values[24].ToString() +
                    " - Sintomi: " + values[25].ToString() +
                    " - Glicosuria: " + values[26].ToString() +
                    " - Piede Diab.: " + values[27].ToString() +
                    " - ECG: " + values[28].ToString() +
                    " - Ecocardiografia: " + values[29].ToString() +
                    " - Neurop. Diab.: " + values[30].ToString() +
                    " - Winsor: " + values[31].ToString() +
                    " - Placche: " + values[32].ToString() +
                    " - Retinop. Diab.: " + values[33].ToString() +
                    " - Microalbuminuria: " + values[34].ToString() +
                    " - Creatininemia: " + values[35].ToString() +
                    " - Cockroft: " + values[36].ToString() +
                    " - Età: " + values[37].ToString() +
                    " - Sesso: " + values[38].ToString() +
                    " - Fumo: " + values[39].ToString();

            // The replacements scan the whole text, labels and free-text values included, so any
            // occurrence of these words, even inside a longer word, becomes Sì or No.
            output = output.Replace("true", "Sì");
            output = output.Replace("false", "No");
            // bool.ToString yields "True" and "False", so these two lines convert bound flags such
            // as Sintomi; the lowercase pair covers text already in lowercase, and other casings
            // such as "TRUE" stay unchanged.
            output = output.Replace("True", "Sì");
            output = output.Replace("False", "No");

            return output;
        }
        /// <summary>
        /// Returns null for every input; nothing is converted back to the bound sources.
        /// </summary>
        public object[] ConvertBack(object value, Type[] tagetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
