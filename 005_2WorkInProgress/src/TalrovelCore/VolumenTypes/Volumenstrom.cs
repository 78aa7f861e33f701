/*
 * Represents a volume flow stored as one double in cubic metres per second, with paired factors to
 * and from litres per hour, per minute and per second, and cubic metres per hour. The From…
 * factories and In… setters multiply by a to-base factor, and the In… getters multiply by a
 * from-base factor, so Value stays in the base unit. Equality uses an absolute tolerance, and
 * Compare, the ordering operators, CompareTo and IsGreater all build on it. Arithmetic links this
 * type to Volumen through TimeSpan and to Massenstrom through Dichte.
 */
using System;
using System.ComponentModel;
using Talrovel.DomainTypes.TypeConverters;

namespace Talrovel.DomainTypes {
    /// <summary>
    /// This resolves to the VolumenstromConverter from the imported TypeConverters namespace, not
    /// to the WPF binding converter of the same name.
    /// </summary>
    [TypeConverter(typeof(VolumenstromConverter))]
    public struct Volumenstrom : IComparable, IDomainType {
        private static readonly Volumenstrom _zero = new Volumenstrom( 0 );

        #region Umrechnungsfaktoren

        /// <summary>
        /// For example, a base of 0.0001 times this factor is 360 l/h.
        /// </summary>
        internal const double Faktor_Base_To_LtrProH = 3.6E+06; // 1000 * 3600
        internal const double Faktor_Base_To_LtrProMin = 60000.0; // 1000 * 60
        internal const double Faktor_Base_To_LtrProSek = 1000.0; // 1000
        internal const double Faktor_Base_To_M3ProH = 3600.0; // 1 * 3600


        /// <summary>
        /// Each to-base factor is the reciprocal of its partner, so From… followed by In… for the
        /// same unit returns the input, up to rounding.
        /// </summary>
        internal const double Faktor_LtrProSek_To_Base = 1 / Faktor_Base_To_LtrProSek; // 1/1000 = 0.001
        internal const double Faktor_LtrProMin_To_Base = 1 / Faktor_Base_To_LtrProMin; // 1/60000 = 0.001/60 = 1.66666666667E-05
        internal const double Faktor_LtrProH_To_Base = 1 / Faktor_Base_To_LtrProH; // 1/3600000 = 0.001/3600 = 2.77777777778E-07
        internal const double Faktor_M3ProH_To_Base = 1 / Faktor_Base_To_M3ProH; // 1/3600 = 0.0002777777777777778

        #endregion

        public static Volumenstrom Zero {
            get {
                return _zero;
            }
        }

        /// <summary>
        /// This is compared against the base difference: values 1.0E-07 apart (0.006 l/min) are
        /// equal, while values 2.0E-07 apart (0.012 l/min) are not.
        /// </summary>
        public const double Tolerance = 1.6666666666666668E-07; // 0.01 l/min

        private double _value;

        public Volumenstrom(double volumenstrom) {
            _value = volumenstrom;
        }

        public static int Compare(Volumenstrom l1, Volumenstrom l2) {
            if (l1 == l2) return 0;
            if (l1 > l2) return 1;
            return -1;
        }

        public static Volumenstrom FromLtrProH(double volumenInLtrProH) {
            // For example, 7200 l/h times the factor gives 0.002 in base, which InLtrProMin reads
            // back as 120.
            return new Volumenstrom(volumenInLtrProH * Faktor_LtrProH_To_Base);
        }

        public static Volumenstrom FromLtrProMin(double volumenInLtrProMin) {
            return new Volumenstrom(volumenInLtrProMin * Faktor_LtrProMin_To_Base);
        }

        public static Volumenstrom FromLtrProSek(double volumenInLtrProSek) {
            return new Volumenstrom(volumenInLtrProSek * Faktor_LtrProSek_To_Base);
        }

        public static Volumenstrom FromM3ProH(double volumenInM3ProH) {
            return new Volumenstrom(volumenInM3ProH * Faktor_M3ProH_To_Base);
        }

        #region Properties

        public double InLtrProH {
            get { return _value * Faktor_Base_To_LtrProH; }
            set { _value = value * Faktor_LtrProH_To_Base; }
        }

        public double InLtrProMin {
            get { return _value * Faktor_Base_To_LtrProMin; }
            set { _value = value * Faktor_LtrProMin_To_Base; }
        }

        public double InLtrProSek {
            get { return _value * Faktor_Base_To_LtrProSek; }
            set { _value = value * Faktor_LtrProSek_To_Base; }
        }

        public double InM3ProH {
            get { return _value * Faktor_Base_To_M3ProH; }
            set { _value = value * Faktor_M3ProH_To_Base; }
        }

        public double Value {
            get { return _value; }
            set { _value = value; }
        }

        #endregion

        #region Operations

        public static bool operator !=(Volumenstrom leftSide, Volumenstrom rightSide) {
            return !(leftSide == rightSide);
        }

        public static Volumenstrom operator *(Volumenstrom leftSide, double value) {
            return new Volumenstrom(leftSide.Value * value);
        }

        public static Volumenstrom operator +(Volumenstrom leftSide, Volumenstrom rightSide) {
            return new Volumenstrom(leftSide._value + rightSide._value);
        }

        public static Volumenstrom operator -(Volumenstrom leftSide, Volumenstrom rightSide) {
            return new Volumenstrom(leftSide._value - rightSide._value);
        }

        public static Volumenstrom operator /(Volumenstrom leftSide, double value) {
            return new Volumenstrom(leftSide.Value / value);
        }

        public static double operator /(Volumenstrom leftSide, Volumenstrom rightSide) {
            return leftSide._value / rightSide._value;
        }

        public static bool operator <(Volumenstrom leftSide, Volumenstrom rightSide) {
            // Defined as the negation of >=, so values within the tolerance are neither smaller
            // nor greater.
            return !(leftSide >= rightSide);
        }

        public static bool operator <=(Volumenstrom leftSide, Volumenstrom rightSide) {
            return (leftSide == rightSide) || (leftSide < rightSide);
        }

        public static bool operator ==(Volumenstrom leftSide, Volumenstrom rightSide) {
            return leftSide.Equals(rightSide);
        }

        public static bool operator >(Volumenstrom leftSide, Volumenstrom rightSide) {
            // Values inside the tolerance are never greater, even when their raw values differ.
            return (leftSide != rightSide) && (leftSide._value > rightSide._value);
        }

        public static bool operator >=(Volumenstrom leftSide, Volumenstrom rightSide) {
            return (leftSide == rightSide) || (leftSide > rightSide);
        }

        public static Volumen operator *(Volumenstrom leftSide, TimeSpan rightSide) {
            // Base per second times seconds gives a Volumen in its base: 0.001 for 90 seconds is
            // 0.09, which Volumen.InLtr shows as 90 l.
            return new Volumen(leftSide._value * rightSide.TotalSeconds);
        }

        public static Massenstrom operator *(Volumenstrom leftSide, Dichte rightSide) {
            // This multiplies the raw values directly, with no conversion factor.
            return new Massenstrom(leftSide.Value * rightSide.Value);
        }

        #endregion

        #region IComparable Members

        public int CompareTo(Volumenstrom value) {
            return Compare(this, value);
        }

        public int CompareTo(object value) {
            // Unboxing throws for null or any other type instead of returning a sign.
            return Compare(this, (Volumenstrom)value);
        }

        #endregion

        #region IDomainType Members

        public override bool Equals(object obj) {
            if ((obj == null) || !(GetType().Equals(obj.GetType()))) {
                return false;
            }
            // The tolerance is absolute, not relative, so every flow below 0.01 l/min equals Zero.
            return Math.Abs((((Volumenstrom)obj).Value - _value)) <= Tolerance;
        }

        public override int GetHashCode() {
            // A constant hash keeps values that are equal within the tolerance hashing alike, and
            // all values share one bucket in hashed collections.
            return 0;
        }

        public bool IsGreater(IDomainType domainType) {
            // The cast unboxes, so a null argument or one that is not a Volumenstrom throws.
            var durchfluss = (Volumenstrom)domainType;
            return this > durchfluss;
        }

        public StrömungsGeschwindigkeit GetStrömungsGeschwindigkeit(Durchmesser innendurchmesser){
            // Divides the base flow by the raw cross-section value of the given diameter. A zero
            // cross-section gives infinity rather than an exception.
            return new StrömungsGeschwindigkeit(Value / innendurchmesser.Querschnitt.Value);
        }

        public override string ToString() {
            return String.Format("{0} l/min", InLtrProMin);
        }


        #endregion

    }
}
