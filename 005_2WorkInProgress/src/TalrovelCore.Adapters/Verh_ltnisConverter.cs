/*
 * Shows a Verhältnis as percent or per mille text in a WPF binding and parses it back through
 * FromProzent or FromPromille. There is no constructor, so Einheit starts at the enum default
 * until it is set.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Talrovel.DomainTypes;

namespace Talrovel.DomainTypes.WpfConverters {
    public class VerhältnisConverter :ValueTypeConverter, IValueConverter {
        public VerhältnisEinheit Einheit { get; set; }

        public override double? ConvertToDouble(object value) {
            if (value == null) {
                return null;
            }

            Verhältnis v = (Verhältnis)value;
            switch (Einheit) {
                case VerhältnisEinheit.Prozent:
                    return v.InProzent;
                case VerhältnisEinheit.Promille:
                    return v.InPromille;
            }
            // Any other Einheit throws here, whereas ConvertBack returns null for it.
            throw new ArgumentException("Ungültige Einheit.");
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            double? val = ConvertToDouble(value);
            return val.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // Empty text yields null. A non-string value fails at the cast, and malformed text
            // makes Double.Parse throw.
            if (String.IsNullOrEmpty((string)value)) return null;
            switch (Einheit) {
                case (VerhältnisEinheit.Prozent):
                    return Verhältnis.FromProzent(Double.Parse((string)value));
                case(VerhältnisEinheit.Promille):
                    return Verhältnis.FromPromille(Double.Parse((string)value));
            }
            return null;
        }
        #endregion
    }
}
