/*
 * Wraps a dimensionless number as one double, printed without a unit, with equality within an
 * absolute 0.001, ordering built on that equality, and scalar arithmetic. The struct lists no
 * interfaces, so its CompareTo methods are reachable only by a direct call, not through
 * IComparable.
 */
using System;

namespace Talrovel.DomainTypes
{
    public struct Zeta
    {
        private static readonly Zeta _zero = new Zeta(0);

        private double _value;

        public Zeta(double zeta)
        {
            _value = zeta;
        }

        public static Zeta Zero
        {
            get
            {
                return _zero;
            }
        }

        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// This is an absolute band: 0.5004 and 0.5 are equal, but 0.502 and 0.5 are not.
        /// </summary>
        private const double Tolerance = 0.001;


        public override bool Equals(object obj)
        {
            if ((obj == null) || !(GetType().Equals(obj.GetType())))
            {
                return false;
            }
            return Math.Abs(((Zeta)obj).Value - Value) <= Tolerance;
        }

        public override int GetHashCode()
        {
            // A constant hash keeps values that are equal within the tolerance hashing alike, and
            // every instance shares one bucket.
            return 0;
        }

        public override string ToString()
        {
            return String.Format("{0}", Value);
        }

        public static int Compare(Zeta l1, Zeta l2)
        {
            // Returns 0 within the tolerance, so ordering treats close values as ties.
            if (l1 == l2) return 0;
            else if (l1 > l2) return 1;
            else return -1;
        }

        public int CompareTo(Object value)
        {
            // The unboxing cast throws for null or for an argument that is not a Zeta.
            return Compare(this, ((Zeta)value));
        }

        public int CompareTo(Zeta value)
        {
            return Compare(this, value);
        }

        public static bool operator ==(Zeta leftSide, Zeta rightSide)
        {
            return leftSide.Equals(rightSide);
        }

        public static bool operator !=(Zeta leftSide, Zeta rightSide)
        {
            return !(leftSide == rightSide);
        }

        public static bool operator >(Zeta leftSide, Zeta rightSide)
        {
            // True only outside the tolerance and when the left raw value is larger.
            return (leftSide != rightSide) && (leftSide._value > rightSide._value);
        }

        public static bool operator >=(Zeta leftSide, Zeta rightSide)
        {
            return (leftSide == rightSide) || (leftSide > rightSide);
        }

        public static bool operator <(Zeta leftSide, Zeta rightSide)
        {
            // Defined as the negation of >=, so it agrees with > and == across the tolerance band.
            return !(leftSide >= rightSide);
        }

        public static bool operator <=(Zeta leftSide, Zeta rightSide)
        {
            return (leftSide == rightSide) || (leftSide < rightSide);
        }

        public static Zeta operator +(Zeta leftSide, Zeta rightSide)
        {
            // Sums the raw values, so adding two Zeta values gives another Zeta.
            return new Zeta(leftSide._value + rightSide._value);
        }

        public static Zeta operator -(Zeta leftSide, Zeta rightSide)
        {
            return new Zeta(leftSide._value - rightSide._value);
        }

        public static Zeta operator *(Zeta leftSide, double value)
        {
            return new Zeta(leftSide.Value * value);
        }

        public static Zeta operator /(Zeta leftSide, double value)
        {
            // Dividing by zero gives infinity or NaN rather than an exception.
            return new Zeta(leftSide.Value / value);
        }

        public static double operator /(Zeta leftSide, Zeta rightSide)
        {
            // This is a plain ratio of the raw values, returned as a double.
            return leftSide._value / rightSide._value;
        }
    }
}
