/*
 * Holds an angle as one double in radians and converts to degrees on each access. Equality allows
 * a fixed tolerance, and every ordering operator and Compare are built on that equality, so nearly
 * equal angles count as equal rather than being ordered by their raw values. Arithmetic results
 * are reduced with % by the full angle 2π, so their magnitude stays below 2π while the sign
 * follows the left operand.
 */
using System;

namespace Talrovel.DomainTypes.Geometrie
{
    public struct Winkel
    {
        #region Konstanten

        internal const double FaktorBaseToGrad = (180 / Math.PI);
        internal const double FaktorGradToBase = (Math.PI / 180);
        /// <summary>
        /// This is numerically π/1000 rad, about 0.18 degrees.
        /// </summary>
        internal const double Tolerance = 0.0031415926535897933;

        private static readonly Winkel _zero = new Winkel(0);
        private static readonly Winkel _vollWinkel = new Winkel(Math.PI * 2);
        private static readonly Winkel _halbWinkel = new Winkel(Math.PI);
        private static readonly Winkel _rechterWinkel = new Winkel(Math.PI * 0.5);

        #endregion

        /// <summary>
        /// This is the only stored state, always in radians.
        /// </summary>
        private double _value;

        #region Typ-eigene Funktionen

        /// <summary>
        /// Initialisiert eine neue Instanz vom Typ Winkel mit dem Wert in Rad
        /// </summary>
        /// <param name="winkelInRad">Wert des Winkels in Rad</param>
        public Winkel(double winkelInRad)
        {
            _value = winkelInRad;
        }

        public int CompareTo(object value)
        {
            // The unboxing cast throws if value is null or is not a Winkel.
            return Compare (this, (Winkel)value);
        }

        public static Winkel FromGrad(double winkelInGrad)
        {
            // For example, 90 degrees times π/180 gives π/2 rad.
            return new Winkel(winkelInGrad * FaktorGradToBase);
        }

        #endregion

        public static Winkel HalbWinkel
        {
            get { return _halbWinkel; }
        }

        /// <summary>
        /// Wert im Grad
        /// </summary>
        public double InGrad
        {
            get { return _value * FaktorBaseToGrad; }
            // The setter stores radians, so assigning 180 stores π.
            set { _value = value * FaktorGradToBase; }
        }

        /// <summary>
        /// Wert im Rad
        /// </summary>
        public double InRad
        {
            get { return _value; }
            set { _value = value; }
        }

        public static Winkel RechterWinkel
        {
            get { return _rechterWinkel; }
        }

        public static Winkel VollWinkel
        {
            get { return _vollWinkel; }
        }

        public static Winkel Zero
        {
            get { return _zero; }
        }

        #region Vergleichs-Operatoren

        public override bool Equals (object obj)
        {
            if (obj == null || GetType () != obj.GetType ())
                return false;

            // There is no wraparound, so 0 and 2π are unequal even though they describe the same
            // direction.
            return Math.Abs (((Winkel)obj).InRad - InRad) <= Tolerance;
        }

        public override int GetHashCode ()
        {
            // Every instance hashes to 0, so angles that Equals treats as equal always share a
            // hash code.
            return 0;
        }

        public static int Compare (Winkel l1, Winkel l2)
        {
            // The result is 0 within the tolerance and otherwise follows the sign of the raw
            // radian difference.
            if (l1 == l2)
                return 0;
            else if (l1 > l2)
                return 1;
            else
                return -1;
        }

        public int CompareTo (Winkel value)
        {
            return Winkel.Compare (this, value);
        }

        public static bool operator == (Winkel leftSide, Winkel rightSide)
        {
            // Equals übernimmt den Vergleich
            return leftSide.Equals (rightSide);
        }

        public static bool operator != (Winkel leftSide, Winkel rightSide)
        {
            return !(leftSide == rightSide);
        }

        public static bool operator > (Winkel leftSide, Winkel rightSide)
        {
            // Values within the tolerance are never greater: 1.0 against 1.002 rad returns false.
            if (leftSide == rightSide)
                return false;
            else if (leftSide._value > rightSide._value)
                return true;
            else
                return false;
        }

        public static bool operator >= (Winkel leftSide, Winkel rightSide)
        {
            return leftSide == rightSide || leftSide > rightSide;
        }

        public static bool operator < (Winkel leftSide, Winkel rightSide)
        {
            // Less-than is defined as not greater-or-equal, so it inherits the tolerance.
            return !(leftSide >= rightSide);
        }

        public static bool operator <= (Winkel leftSide, Winkel rightSide)
        {
            return leftSide == rightSide || leftSide < rightSide;
        }

        #endregion

        #region Mathematische Operatoren

        public static Winkel operator + (Winkel leftSide, Winkel rightSide)
        {
            // For example, 1.5π + π = 2.5π, which reduces to 0.5π.
            return new Winkel((leftSide._value + rightSide._value) % VollWinkel._value);
        }

        public static Winkel operator - (Winkel leftSide, Winkel rightSide)
        {
            // The C# remainder keeps the sign of the dividend, so 0.5π − π gives −0.5π, not 1.5π.
            return new Winkel((leftSide._value - rightSide._value) % VollWinkel._value);
        }

        public static Winkel operator * (Winkel leftSide, double value)
        {
            // * and % bind left to right, so the product is reduced: π × 3 = 3π becomes π.
            return new Winkel(leftSide.InRad * value % VollWinkel._value);
        }

        public static Winkel operator / (Winkel leftSide, double value)
        {
            // Dividing by zero gives infinity or NaN, and infinity % 2π is NaN.
            return new Winkel(leftSide.InRad / value % VollWinkel._value);
        }

        #endregion
    }
}
