using Talrovel.DomainTypes.TypeConverters;
using System;
using System.ComponentModel;

namespace Talrovel.DomainTypes
{
    /// <summary>
    /// Represents a ratio, where 1 corresponds to 100 %.
    /// </summary>
    [TypeConverter(typeof(VerhältnisConverter))]
    public struct Verhältnis : IComparable
    {
        /// <summary>
        /// Conversion factors between the stored fraction and per mille or percent. Example: a
        /// stored 0.25 is 250 per mille or 25 percent.
        /// </summary>
        internal const double Faktor_Base_To_Promille = 1000;
        internal const double Faktor_Base_To_Prozent = 100;
        internal const double Faktor_Promille_To_Base = 1 / Faktor_Base_To_Promille;
        internal const double Faktor_Prozent_To_Base = 1 / Faktor_Base_To_Prozent;

        /// <summary>
        /// -Feldes für<see cref="Eins"/>.
        /// </summary>
        private static readonly Verhältnis _eins = new Verhältnis(1d);

        /// <summary>
        /// -Feldes für<see cref="Zero"/>.
        /// </summary>
        private static readonly Verhältnis _zero = new Verhältnis(0d);

        /// <summary>
        /// <see cref="Verhältnis"/> als Anteil (1 = 100 %).
        /// </summary>
        private double _value;

        /// <summary>
        /// One per mille as a fraction (0.001). Equals treats two values this close or closer as
        /// equal, so 0.1234 and 0.1240 compare equal.
        /// </summary>
        public const double Tolerance = 1.00 / Faktor_Base_To_Promille; //; in Promille

        /// <summary>
        ///  einer 100 % igen Änderung. Intern ist er auch so definiert.
        /// </summary>
        public static Verhältnis Eins
        {
            get { return _eins; }
        }

        /// <summary>
        /// Represents the state where the value is 0.
        /// </summary>
        public static Verhältnis Zero
        {
            get { return _zero; }
        }

        /// <summary>
        /// <see cref="Verhältnis"/> in Promille. 
        /// </summary>
        public double InPromille
        {
            // The value is kept only as a fraction. Setting 250 here stores 0.25, which InProzent
            // then reads back as 25.
            get { return _value * Faktor_Base_To_Promille; }
            set { _value = value * Faktor_Promille_To_Base; }
        }

        /// <summary>
        /// <see cref="Verhältnis"/> in Prozent. 
        /// </summary>
        public double InProzent
        {
            get { return _value * Faktor_Base_To_Prozent; }
            set { _value = value * Faktor_Prozent_To_Base; }
        }

        /// <summary>
        /// Verhältnis in.
        /// No exceptions when setting value.
        /// </summary>
        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public static int Compare(Verhältnis l1, Verhältnis l2)
        {
            // Equality is checked first, so values within Tolerance give 0 even if their raw
            // values differ slightly.
            if (l1 == l2)
                return 0;
            else if (l1 > l2)
                return 1;
            else
                return -1;
        }

        /// <summary>
        /// Create a new instance of <see cref="Verhältnis"/>, a value in Promille.
        /// </summary>
        /// <param name="promille">Verhältnis in Promille.</param>
        public static Verhältnis FromPromille(double promille)
        {
            return new Verhältnis(promille * Faktor_Promille_To_Base);
        }

        /// <summary>
        /// Create a new instance of <see cref="Verhältnis"/>, a value in Prozent.
        /// </summary>
        /// <param name="prozent">Verhältnis in Prozent.</param>
        public static Verhältnis FromProzent(double prozent)
        {
            return new Verhältnis(prozent * Faktor_Prozent_To_Base);
        }

        #region Vergleich


        public static bool operator !=(Verhältnis leftSide, Verhältnis rightSide)
        {
            return !(leftSide == rightSide);
        }

        #region Operatoren implementieren

        public static Verhältnis operator *(Verhältnis leftSide, double value)
        {
            return new Verhältnis(leftSide.Value * value);
        }

        public static Verhältnis operator +(Verhältnis leftSide, Verhältnis rightSide)
        {
            return new Verhältnis(leftSide._value + rightSide._value);
        }

        public static Verhältnis operator -(Verhältnis leftSide, Verhältnis rightSide)
        {
            return new Verhältnis(leftSide._value - rightSide._value);
        }

        /// <summary>
        /// A ratio of two ratios is a plain number, not a Verhältnis. A zero right side follows
        /// double rules and gives Infinity or NaN.
        /// </summary>
        public static double operator /(Verhältnis leftSide, Verhältnis rightSide)
        {
            return leftSide._value / rightSide._value;
        }

        public static Verhältnis operator /(Verhältnis leftSide, double value)
        {
            return new Verhältnis(leftSide.Value / value);
        }

        /// <summary>
        /// &lt; is built on &gt;=, which uses == and &gt;. Values within Tolerance are therefore
        /// neither &lt; nor &gt; each other.
        /// </summary>
        public static bool operator <(Verhältnis leftSide, Verhältnis rightSide)
        {
            return !(leftSide >= rightSide);
        }

        public static bool operator <=(Verhältnis leftSide, Verhältnis rightSide)
        {
            return leftSide == rightSide || leftSide < rightSide;
        }

        public static bool operator ==(Verhältnis leftSide, Verhältnis rightSide)
        {
            return leftSide.Equals(rightSide);
        }

        public static bool operator >(Verhältnis leftSide, Verhältnis rightSide)
        {
            // The != check stops values within Tolerance from counting as greater, even when the
            // raw _value is larger.
            return leftSide != rightSide && leftSide._value > rightSide._value;
        }

        public static bool operator >=(Verhältnis leftSide, Verhältnis rightSide)
        {
            return leftSide == rightSide || leftSide > rightSide;
        }

        #endregion

        #endregion

        #region Vergleich

        /// <summary>
        /// Implements IComparable.
        /// </summary>
        public int CompareTo(Verhältnis value)
        {
            return Compare(this, value);
        }

        /// <summary>
        /// Implements IComparable.
        /// </summary>
        public int CompareTo(object value)
        {
            // The argument must be a boxed Verhältnis. Anything else, including null, makes the
            // cast throw.
            return Compare(this, (Verhältnis)value);
        }

        /// <summary>
        /// Returns true if the passed object and the current instance are equal.
        /// </summary>
        /// <param name="obj">Object to comapre</param>
        public override bool Equals(object obj)
        {
            // Only another Verhältnis can be equal. A boxed double with the same value returns
            // false.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                var value = (Verhältnis)obj;
                return Math.Abs(value.Value - Value) <= Tolerance;
            }
        }

        /// <summary>
        /// Returns the hash code of the instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Equals matches values within Tolerance, so equal values may have different raw
            // doubles. A constant hash keeps equal instances in the same bucket.
            return 0;
        }

        #endregion Vergleich

        /// <summary>
        /// Initializes an instance of <see cref="Verhältnis"/> with a value as fraction (1 = 100 %).
        /// </summary>
        /// <param name="verhältnis">Das Verhältnis.</param>
        public Verhältnis(double verhältnis)
        {
            _value = verhältnis;
        }

        /// <summary>
        /// Returns formatted string with interesting properties of the instance.
        /// </summary>
        public override string ToString()
        {
            // Shows the raw fraction (0.5 for 50 %), formatted with the current culture.
            return String.Format("{0}", Value);
        }
    }
}
