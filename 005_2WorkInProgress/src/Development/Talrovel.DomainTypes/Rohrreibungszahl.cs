/*
 * Wraps a pipe friction coefficient as a plain double in a value type with exact equality, numeric
 * ordering and arithmetic, and with no unit conversions. The comparison operators are built on
 * Equals plus a raw field comparison, and Compare and both CompareTo overloads reduce to those
 * operators. Arithmetic returns new instances.
 */
using System;

namespace Talrovel.DomainTypes
{
    /// <summary>
    /// Represents the physical property of <see cref="Rohrreibungszahl"/>.
    /// </summary>
    public struct Rohrreibungszahl : IComparable
    {
        /// <summary>
        /// -Feldes für<see cref="Zero"/>.
        /// </summary>
        private static readonly Rohrreibungszahl _zero = new Rohrreibungszahl(0d);

        /// <summary>
        /// Value of the <see cref="Rohrreibungszahl"/>.
        /// </summary>
        private double _value;

        /// <summary>
        /// With zero tolerance, Equals accepts only an exact match, so 0.02 and 0.0200001 are
        /// unequal. Because Math.Abs of a NaN difference is NaN and NaN &lt;= 0 is false, a NaN
        /// value equals nothing, not even itself.
        /// </summary>
        private const double Tolerance = 0;


        /// <summary>
        /// Initializes an instance of <see cref="Rohrreibungszahl"/>.
        /// </summary>
        /// <param name="rohrreibungszahl">The pipe friction coefficient.</param>
        public Rohrreibungszahl(double rohrreibungszahl)
        {
            _value = rohrreibungszahl;
        }

        #region Static

        /// <summary>
        /// Represents the state where the value is 0.
        /// </summary>
        public static Rohrreibungszahl Zero
        {
            get { return _zero; }
        }

        #endregion

        #region Value, InX

        /// <summary>
        /// Pipe friction coefficient. 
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
            // A boxed value of another type, or null, is rejected here, before the unboxing cast
            // below could throw.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                Rohrreibungszahl value = (Rohrreibungszahl)obj;
                return Math.Abs(value.Value - Value) <= Tolerance;
            }
        }

        /// <summary>
        /// Returns the hash code of the instance.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from the raw double, which ties it to the zero Tolerance: a nonzero
            // Tolerance would let Equals treat values with different hashes as equal.
            return Value.GetHashCode();
        }

        /// <summary>
        /// Returns formatted string with interesting properties of the instance.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}", Value);
        }

        #endregion

        #region Vergleich

        public static int Compare(Rohrreibungszahl l1, Rohrreibungszahl l2)
        {
            // Equality is tested first because > returns false for equal operands. With zero
            // tolerance the result is plain numeric order, e.g. Compare(0.02, 0.03) gives -1.
            if (l1 == l2)
                return 0;
            else if (l1 > l2)
                return 1;
            else
                return -1;
        }

        public int CompareTo(object value)
        {
            // Unboxing throws InvalidCastException for a boxed value of another type and
            // NullReferenceException for null.
            return Compare(this, (Rohrreibungszahl)value);
        }


        public int CompareTo(Rohrreibungszahl value)
        {
            return Compare(this, value);
        }

        #endregion

        #region Operatoren implementieren

        public static bool operator ==(Rohrreibungszahl leftSide, Rohrreibungszahl rightSide)
        {
            return leftSide.Equals(rightSide);
        }

        public static bool operator !=(Rohrreibungszahl leftSide, Rohrreibungszahl rightSide)
        {
            return !(leftSide == rightSide);
        }

        public static bool operator >(Rohrreibungszahl leftSide, Rohrreibungszahl rightSide)
        {
            // The != guard keeps > false for any pair that Equals treats as equal, which with zero
            // tolerance means identical values.
            return leftSide != rightSide && leftSide._value > rightSide._value;
        }

        public static bool operator >=(Rohrreibungszahl leftSide, Rohrreibungszahl rightSide)
        {
            return leftSide == rightSide || leftSide > rightSide;
        }

        public static bool operator <(Rohrreibungszahl leftSide, Rohrreibungszahl rightSide)
        {
            // Defined as the negation of >=, so any pair that is neither equal nor greater counts
            // as less.
            return !(leftSide >= rightSide);
        }

        public static bool operator <=(Rohrreibungszahl leftSide, Rohrreibungszahl rightSide)
        {
            return leftSide == rightSide || leftSide < rightSide;
        }

        public static Rohrreibungszahl operator +(Rohrreibungszahl leftSide, Rohrreibungszahl rightSide)
        {
            return new Rohrreibungszahl(leftSide._value + rightSide._value);
        }

        public static Rohrreibungszahl operator -(Rohrreibungszahl leftSide, Rohrreibungszahl rightSide)
        {
            return new Rohrreibungszahl(leftSide._value - rightSide._value);
        }

        public static Rohrreibungszahl operator *(Rohrreibungszahl leftSide, double value)
        {
            return new Rohrreibungszahl(leftSide.Value * value);
        }

        public static Rohrreibungszahl operator /(Rohrreibungszahl leftSide, double value)
        {
            return new Rohrreibungszahl(leftSide.Value / value);
        }

        public static double operator /(Rohrreibungszahl leftSide, Rohrreibungszahl rightSide)
        {
            // Returns a plain ratio. A zero divisor follows IEEE double rules and yields infinity
            // or NaN instead of throwing.
            return leftSide._value / rightSide._value;
        }

        #endregion
    }
}
