/*
 * Binding converter that turns a color string such as "#FF0000" or "Red" into a SolidColorBrush.
 * ConvertBack does the same, so both directions yield a brush. Any value that is not a string,
 * including null, gives null.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace ZalroZo.CadEditor.Views.WpfConverter
{
    public class ColorStringToBrushConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var sValue = (value as string);
            if (sValue == null)
                return null;

            return new SolidColorBrush(Parse(sValue));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var sValue = (value as string);
            if (sValue == null)
                return null;

            return new SolidColorBrush(Parse(sValue));
        }

        #endregion IValueConverter Members

        #region Methods

        private static Color Parse(string color)
        {
            // ColorConverter.ConvertFromString throws for text it cannot read, so a malformed
            // color string fails the conversion instead of returning null.
            return (Color)System.Windows.Media.ColorConverter.ConvertFromString(color);
        }

        #endregion Methods
    }
}
