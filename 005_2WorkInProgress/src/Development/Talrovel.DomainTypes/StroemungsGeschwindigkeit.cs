/*
 * Wraps a flow velocity in m/s as a double in a value type whose equality allows a 0.01 m/s
 * tolerance. Equals applies that tolerance, == and != delegate to it, and > and >= combine it with
 * a raw field comparison, so every ordering operator and Compare treat values within the band as
 * equal. Arithmetic operators return new instances built from the raw value, and no conversions to
 * other units exist.
 */
using System;

namespace Talrovel.DomainTypes
{
    /// <summary>
    /// Represents a flow velocity in m/s.
    /// </summary>
    public struct StrömungsGeschwindigkeit : IComparable
    {
        /// <summary>
        /// Backing-Feldes für<see cref="Zero"/>.
        /// </summary>
        private static readonly StrömungsGeschwindigkeit _zero = new StrömungsGeschwindigkeit(0d);

        /// <summary>
        /// <see cref="StrömungsGeschwindigkeit"/> in m/s.
        /// </summary>
        private double _value;
        /// <summary>
        /// Values within 0.01 m/s count as equal, e.g. 1.00 and 1.008, while 1.00 and 1.02 do not.
        /// The relation is not transitive: 1.008 also equals 1.016, but 1.00 does not equal 1.016.
        /// </summary>
        private const double Tolerance = 1 / 100d; //; 0,01

        /// <summary>
        /// Initializes an instance of <see cref="StrömungsGeschwindigkeit"/> with a value in m/s.
        /// </summary>
        /// <param name="strömungsGeschwindigkeit">Die Strömungsgeschwindigkeit in m/s.</param>
        public StrömungsGeschwindigkeit(double strömungsGeschwindigkeit)
        {
            _value = strömungsGeschwindigkeit;
        }

        #region Static

        /// <summary>
        /// Represents the state where the value is 0.
        /// </summary>
        public static StrömungsGeschwindigkeit Zero
        {
            // Callers get a copy of the cached struct, which equals
            // default(StrömungsGeschwindigkeit) since both hold 0.
            get { return _zero; }
        }

        #endregion

        #region Value, InX

        /// <summary>
        /// Strömungsgeschwindigkeit in m/s. 
        /// No exceptions when setting value.
        /// </summary>
        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #endregion

        #region Equals, GetHashCode, ToString

        /// <summary>
        /// Returns true if the passed object and the current instance are equal.
        /// </summary>
        /// <param name="obj">Object to comapre</param>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                StrömungsGeschwindigkeit value = (StrömungsGeschwindigkeit)obj;
                return Math.Abs(value.Value - Value) <= Tolerance;
            }
        }

        /// <summary>
        /// Returns the hash code of the instance.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is constant because tolerance-based equality is not transitive, so no hash
            // derived from the value could give every pair of equal instances the same code. All
            // instances therefore share one hash bucket.
            return 0;
        }

        /// <summary>
        /// Returns formatted string with interesting properties of the instance.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} m/s", Value);
        }

        #endregion

        #region Vergleich

        public static int Compare(StrömungsGeschwindigkeit l1, StrömungsGeschwindigkeit l2)
        {
            // Returns 0 for any pair within the tolerance, e.g. Compare(1.00, 1.008) is 0 and
            // Compare(1.00, 1.02) is -1.
            if (l1 == l2)
                return 0;
            else if (l1 > l2)
                return 1;
            else
                return -1;
        }

        public int CompareTo(object value)
        {
            // Unboxing throws InvalidCastException for another boxed type and
            // NullReferenceException for null.
            return Compare(this, (StrömungsGeschwindigkeit)value);
        }


        public int CompareTo(StrömungsGeschwindigkeit value)
        {
            return Compare(this, value);
        }

        #endregion

        #region Operatoren implementieren

        public static bool operator ==(StrömungsGeschwindigkeit leftSide, StrömungsGeschwindigkeit rightSide)
        {
            return leftSide.Equals(rightSide);
        }

        public static bool operator !=(StrömungsGeschwindigkeit leftSide, StrömungsGeschwindigkeit rightSide)
        {
            return !(leftSide == rightSide);
        }

        public static bool operator >(StrömungsGeschwindigkeit leftSide, StrömungsGeschwindigkeit rightSide)
        {
            // Without the != guard, 1.008 > 1.00 would be true while the two also compare equal.
            // With it, a value must exceed the other by more than the tolerance.
            return leftSide != rightSide && leftSide._value > rightSide._value;
        }

        public static bool operator >=(StrömungsGeschwindigkeit leftSide, StrömungsGeschwindigkeit rightSide)
        {
            return leftSide == rightSide || leftSide > rightSide;
        }

        public static bool operator <(StrömungsGeschwindigkeit leftSide, StrömungsGeschwindigkeit rightSide)
        {
            // As the negation of >=, 1.00 < 1.02 is true, but 1.00 < 1.008 is false because those
            // two are equal.
            return !(leftSide >= rightSide);
        }

        public static bool operator <=(StrömungsGeschwindigkeit leftSide, StrömungsGeschwindigkeit rightSide)
        {
            return leftSide == rightSide || leftSide < rightSide;
        }

        public static StrömungsGeschwindigkeit operator +(StrömungsGeschwindigkeit leftSide, StrömungsGeschwindigkeit rightSide)
        {
            return new StrömungsGeschwindigkeit(leftSide._value + rightSide._value);
        }

        public static StrömungsGeschwindigkeit operator -(StrömungsGeschwindigkeit leftSide, StrömungsGeschwindigkeit rightSide)
        {
            return new StrömungsGeschwindigkeit(leftSide._value - rightSide._value);
        }

        public static StrömungsGeschwindigkeit operator *(StrömungsGeschwindigkeit leftSide, double value)
        {
            return new StrömungsGeschwindigkeit(leftSide.Value * value);
        }

        public static StrömungsGeschwindigkeit operator /(StrömungsGeschwindigkeit leftSide, double value)
        {
            return new StrömungsGeschwindigkeit(leftSide.Value / value);
        }

        public static double operator /(StrömungsGeschwindigkeit leftSide, StrömungsGeschwindigkeit rightSide)
        {
            // Gives a unitless ratio of the two speeds. A zero divisor yields infinity or NaN
            // under IEEE double rules.
            return leftSide._value / rightSide._value;
        }

        #endregion
    }
}
