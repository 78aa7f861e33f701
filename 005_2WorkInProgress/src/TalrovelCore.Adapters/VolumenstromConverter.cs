/*
 * Converts a Volumenstrom to text in one of four flow units and parses text back into one, for WPF
 * bindings. The constructor picks litres per minute. ConvertToDouble reads the matching In…
 * property, and ConvertBack calls the matching From… factory, so both directions use
 * Volumenstrom's own factors.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Talrovel.DomainTypes;

namespace Talrovel.DomainTypes.WpfConverters {
    public class VolumenstromConverter :ValueTypeConverter, IValueConverter {
        public VolumenstromConverter() {
            Einheit = VolumenstromEinheit.LtrProMin;
        }

        public VolumenstromEinheit Einheit { get; set; }

        public override double? ConvertToDouble(object value) {
            if (value == null) {
                return null;
            }

            Volumenstrom volumenstrom = (Volumenstrom)value;
            switch (Einheit) {
                case VolumenstromEinheit.LtrProMin:
                    return volumenstrom.InLtrProMin;
                case VolumenstromEinheit.LtrProH:
                    return volumenstrom.InLtrProH;
                case VolumenstromEinheit.M3ProH:
                    return volumenstrom.InM3ProH;
                case VolumenstromEinheit.LtrProS:
                    return volumenstrom.InLtrProSek;
            }
            // An Einheit outside the four cases throws here, while ConvertBack returns null for
            // it.
            throw new ArgumentException("Ungültige Einheit.");
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            var val = ConvertToDouble(value);
            
            // A binding parameter is used as a composite format string: for example "{0:F1}" turns
            // 12.345 into "12.3" under the current culture. The parameter must be a string, or the
            // cast throws. A null val formats as empty.
            if (parameter != null) return String.Format((string)parameter, val);

            return val.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // Empty text returns null before any parsing. Text that is not a number makes
            // Double.Parse throw.
            if (String.IsNullOrEmpty((string)value)) return null;
            switch (Einheit) {
                case(VolumenstromEinheit.LtrProH):
                    return Volumenstrom.FromLtrProH(Double.Parse((string)value));
                case(VolumenstromEinheit.LtrProMin):
                    return Volumenstrom.FromLtrProMin(Double.Parse((string)value));
                case(VolumenstromEinheit.M3ProH):
                    return Volumenstrom.FromM3ProH(Double.Parse((string)value));
                case (VolumenstromEinheit.LtrProS):
                    return Volumenstrom.FromLtrProSek(Double.Parse((string)value));
            }
            return null;
        }
        #endregion
    }
}
