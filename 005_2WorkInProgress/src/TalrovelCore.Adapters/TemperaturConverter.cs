/*
 * Shows a Temperatur as the text of its Value in a WPF binding and parses text back into a new
 * Temperatur, with no choice of unit. Null maps to an empty string in one direction, and empty
 * text maps to null in the other.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Talrovel.DomainTypes;

namespace Talrovel.DomainTypes.WpfConverters {
    public class TemperaturConverter :ValueTypeConverter, IValueConverter {
        public override double? ConvertToDouble(object value) {
            if (value == null) {
                return (double?) null;
            }
            return ((Temperatur)value).Value;
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            var val = ConvertToDouble(value);
            return val.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            if (String.IsNullOrEmpty((string)value)) return null;
            // Parsing uses the current thread culture, not the culture argument, so whether a
            // decimal comma or point is accepted depends on thread settings.
            return new Temperatur(Double.Parse((string)value));
        }

        #endregion
    }
}
