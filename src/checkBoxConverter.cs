using System;

namespace Quick_Diabete_2
{
    /// <summary>
    /// Binds a check box to its card element: the blank card writes the flags empty, which would
    /// leave the box undetermined and make the sends' IsChecked.Value throw; an element that is
    /// not "true" reads as false. Back to the card the box writes "true" or "false".
    /// </summary>
    public class checkBoxConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool flag;
            return value != null && bool.TryParse(value.ToString(), out flag) && flag;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value != null && (bool)value ? "true" : "false";
        }
    }
}
