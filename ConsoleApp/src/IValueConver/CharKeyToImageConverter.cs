/*
 * Turns a bound (int, int) key into whatever the BrisaToCharKey object's GetSource returns, for
 * one-way bindings only.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace ConsoleApp.IValueConver
{
    internal class CharKeyToImageConverter : IValueConverter
    {
        private BrisaToCharKey.BrisaToCharKey _charKey = new BrisaToCharKey.BrisaToCharKey();

        private (int,int)? charKey;

        /// <summary>
        /// Unboxes value directly, so a null or a value of another type throws instead of yielding
        /// a fallback.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            (int,int) charKey = ((int, int))value;
            return _charKey.GetSource(charKey);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
