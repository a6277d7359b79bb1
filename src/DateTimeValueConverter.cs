/*
 * Converts between DateTime values and short-date text for WPF bindings, using the binding
 * culture's short date pattern when formatting and the same culture when parsing back.
 */
namespace Quick_Diabete_2
{
   using System;
   using System.Globalization;
   using System.Windows.Data;

   public sealed class DateTimeValueConverter : IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
      {
         if (culture == null)
         {
            throw new ArgumentNullException("culture");
         }

         DateTimeFormatInfo info = culture.DateTimeFormat;
         if (info == null)
         {
            throw new ArgumentNullException("culture.DateTimeFormat");
         }

         // Null and any value that is not a DateTime show as an empty string instead of raising an
         // error.
         if (value != null && value is DateTime)
         {
            return ((DateTime)value).ToString(info.ShortDatePattern, info);
         }

         return string.Empty;
      }

      public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
      {
         if (culture == null)
         {
            throw new ArgumentNullException("culture");
         }

         // DateTime.Parse throws FormatException on text it cannot read, including an empty
         // string; null or non-string input gives null.
         if (value != null && value is string)
         {
            return DateTime.Parse((string)value, culture.DateTimeFormat);
         }

         return null;
      }
   }
}
