/*
 * Represents an area as a mutable double in m², the unit ToString prints, with arithmetic and
 * ordering that treat values within 1e-6 m² as equal. Equals is the single equality test, and ==,
 * Compare, CompareTo and the ordering operators all derive from it.
 */
using System;

namespace Talrovel.DomainTypes
{
	public struct Fläche : IComparable
	{
		private double _value;
		private static readonly Fläche _zero = new Fläche(0.0);
		/// <summary>
		/// Absolute tolerance of one square millimetre expressed in m², so 0.0025 and 0.0025008
		/// compare equal.
		/// </summary>
		private const double Tolerance = 1.0E-6;

		public Fläche (double fläche)
		{
			this._value = fläche;
		}

		public static Fläche Zero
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

		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}

			double d = ((Fläche)obj).Value;
			// A NaN on either side fails this test, so a NaN area equals nothing.
			return Math.Abs(d - Value) <= Tolerance;
		}

		public override int GetHashCode()
		{
			// Constant, so areas equal within tolerance share a hash code.
			return 0;
		}

		public override string ToString()
		{
			return string.Format("{0} m²", Value);
		}

		public static int Compare(Fläche l1, Fläche l2)
		{
			if (l1 == l2)
			{
				return 0;
			}
			// Reached only after tolerance equality fails, so the result is 1 or -1 from the raw
			// order.
			return l1 > l2 ? 1 : -1;
		}

		public int CompareTo(object value)
		{
			// Unboxing throws for null or for a non-Fläche argument.
			return Compare(this, (Fläche)value);
		}

		public int CompareTo(Fläche value)
		{
			return Compare(this, value);
		}

		////////////////////////////////////////////////////////////////
		// Vergleichs-Operatoren
		////////////////////////////////////////////////////////////////

		public static bool operator ==(Fläche leftSide, Fläche rightSide)
		{
			return leftSide.Equals(rightSide);
		}

		public static bool operator !=(Fläche leftSide, Fläche rightSide)
		{
			return !(leftSide == rightSide);
		}

		public static bool operator >(Fläche leftSide, Fläche rightSide)
		{
			// Checks != first, so areas closer than Tolerance are never >.
			return leftSide != rightSide && leftSide._value > rightSide._value;
		}

		public static bool operator >=(Fläche leftSide, Fläche rightSide)
		{
			return leftSide == rightSide || leftSide > rightSide;
		}

		public static bool operator <(Fläche leftSide, Fläche rightSide)
		{
			// Negation of >=, so it is false inside the tolerance band too.
			return !(leftSide >= rightSide);
		}

		public static bool operator <=(Fläche leftSide, Fläche rightSide)
		{
			return leftSide == rightSide || leftSide < rightSide;
		}

		public static Fläche operator +(Fläche leftSide, Fläche rightSide)
		{
			return new Fläche(leftSide._value + rightSide._value);
		}

		public static Fläche operator -(Fläche leftSide, Fläche rightSide)
		{
			return new Fläche(leftSide._value - rightSide._value);
		}

		public static Fläche operator *(Fläche leftSide, double value)
		{
			return new Fläche(leftSide.Value * value);
		}

		public static Fläche operator /(Fläche leftSide, double value)
		{
			return new Fläche(leftSide.Value / value);
		}

		public static double operator /(Fläche leftSide, Fläche rightSide)
		{
			// Unitless ratio. A zero divisor yields infinity or NaN.
			return leftSide._value / rightSide._value;
		}
	}
}
