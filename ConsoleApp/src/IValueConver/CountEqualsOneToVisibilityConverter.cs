/*
 * Converts a bound count into a Visibility. The element is shown when the count equals 1, or, with
 * the parameter "notequals", when it does not.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace ConsoleApp.IValueConver
{
    [ValueConversion(typeof(int), typeof(Visibility))]
    public class CountEqualsOneToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int intValue = 0;
            // Null or non-numeric values leave intValue at 0, so they never count as one. For
            // example, "abc" gives Collapsed under "equals" and Visible under "notequals".
            int.TryParse(value?.ToString(), out intValue);

            // Case-insensitive, and defaults to "equals" when the parameter is missing or not a
            // string. Any other text falls through to Collapsed.
            string param = (parameter as string)?.ToLower() ?? "equals";

            if (param == "equals")
            {
                return intValue == 1 ? Visibility.Visible : Visibility.Collapsed;
            }
            else if (param == "notequals")
            {
                return intValue != 1 ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                // デフォルトの動作
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotSupportedException();
        }
    }
}
