/*
 * Holds a volume as one double in cubic metres, with litre views, tolerance-based equality and
 * ordering, and arithmetic. Equals with a 1E-06 band drives every comparison: ==, Compare and the
 * ordering operators all start from it, so two values closer than the band count as equal and
 * neither is greater. Dividing by a TimeSpan yields a Volumenstrom in the same base per second.
 */
using System;

namespace Talrovel.DomainTypes {
    public struct Volumen : IComparable {
        private static readonly Volumen _zero = new Volumen( 0 );

        private double _value;

        internal const double LiterProM3 = 1000.0;
        /// <summary>
        /// This is the litre-to-base factor: 5 l times 0.001 gives 0.005 in Value, and InLtr
        /// multiplies back to 5.
        /// </summary>
        internal const double M3ProLiter = 1 / LiterProM3;
        /// <summary>
        /// This is an absolute band on the base value, which is 0.001 l.
        /// </summary>
        private const double Tolerance = 1E-06;

        public Volumen(double volumen) {
            this._value = volumen;
        }

        public static Volumen Zero {
            get {
                return _zero;
            }
        }

        public double Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }

        public double InLtr {
            get { return _value * LiterProM3; }
            set { _value = value * M3ProLiter; }
        }

        public static Volumen FromLtr(double volumenInLtr) {
            return new Volumen(volumenInLtr * M3ProLiter);
        }

        #region Equals, CompareTo, Compare...

        public override bool Equals(object obj) {
            // Any other type, including a boxed double, is never equal.
            if ((obj == null) || !(GetType().Equals(obj.GetType()))) {
                return false;
            }
            return Math.Abs((((Volumen)obj).Value - Value)) <= Tolerance;
        }

        public override string ToString() {
            return String.Format("{0} l", InLtr);
        }

        public override int GetHashCode() {
            // Equality is within a band, so equal values can differ in their bits. A constant hash
            // keeps equal values hashing alike, and every value lands in one bucket.
            return 0;
        }

        public static int Compare(Volumen l1, Volumen l2) {
            if (l1 == l2) return 0;
            if (l1 > l2) return 1;
            return -1;
        }

        public int CompareTo(object value) {
            return Compare(this, (Volumen)value);
        }

        public int CompareTo(Volumen value) {
            return Compare(this, value);
        }

        #endregion

        #region Operations

        public static bool operator ==(Volumen leftSide, Volumen rightSide) {
            return leftSide.Equals(rightSide);
        }

        public static bool operator !=(Volumen leftSide, Volumen rightSide) {
            return !(leftSide == rightSide);
        }

        public static bool operator >(Volumen leftSide, Volumen rightSide) {
            // Checking != first means values inside the band are never greater, so > and == never
            // both hold.
            return (leftSide != rightSide) && (leftSide._value > rightSide._value);
        }

        public static bool operator >=(Volumen leftSide, Volumen rightSide) {
            return (leftSide == rightSide) || (leftSide > rightSide);
        }

        public static bool operator <(Volumen leftSide, Volumen rightSide) {
            // Defined as the negation of >=, so 1.0 and 1.0000005 are neither < nor >.
            return !(leftSide >= rightSide);
        }

        public static bool operator <=(Volumen leftSide, Volumen rightSide) {
            return (leftSide == rightSide) || (leftSide < rightSide);
        }

        public static Volumen operator +(Volumen leftSide, Volumen rightSide) {
            return new Volumen(leftSide._value + rightSide._value);
        }

        public static Volumen operator -(Volumen leftSide, Volumen rightSide) {
            return new Volumen(leftSide._value - rightSide._value);
        }

        public static double operator /(Volumen leftSide, Volumen rightSide) {
            return leftSide._value / rightSide._value;
        }

        public static Volumen operator /(Volumen leftSide, double rightSide) {
            return new Volumen(leftSide._value / rightSide);
        }

        public static Volumenstrom operator /(Volumen leftSide, TimeSpan rightSide) {
            // Divides the base value by seconds: 0.06 over 60 seconds gives 0.001, which
            // Volumenstrom reads as 60 l/min. A zero TimeSpan gives infinity or NaN rather than an
            // exception.
            return new Volumenstrom(leftSide._value / rightSide.TotalSeconds);
        }

        public static Volumen operator *(Volumen leftSide, double rightSide) {
            return new Volumen(leftSide._value * rightSide);
        }

        #endregion
    }
}
