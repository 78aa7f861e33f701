/*
 * Holds a diameter in metres as a mutable double, with millimetre conversion, the circular
 * cross-section as a Fläche, and equality within 0.5 mm. ==, Compare, CompareTo and the ordering
 * operators all route through Equals, so diameters within tolerance sort as equal.
 */
using System;

namespace Talrovel.DomainTypes
{
	/// <summary>
	/// Durchmesser in [m]
	/// </summary>
	public struct Durchmesser : IComparable
	{
		private static readonly Durchmesser _zero = new Durchmesser(0.0);
		private double _value;
		internal const double Faktor_Base_To_Mm = 1000.0;
		internal const double Faktor_Mm_To_Base = 0.001;
		/// <summary>
		/// Half a millimetre in metres, so FromMilliMeter(10.0) and FromMilliMeter(10.4) are equal.
		/// </summary>
		internal const double Tolerance = 0.0005;

		public Durchmesser(double durchmesserInMetern)
		{
			this._value = durchmesserInMetern;
		}

		public static Durchmesser Zero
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

		public double InMilliMeter
		{
			get
			{
				return _value * Faktor_Base_To_Mm;
			}
			set
			{
				// Writes through to the metre field, so setting InMilliMeter to 40 leaves Value at
				// 0.04.
				_value = value * Faktor_Mm_To_Base;
			}
		}

		public Fläche Querschnitt
		{
			get
			{
				// Area of a circle from its diameter, d²·π/4. A 0.1 m diameter gives about 0.00785
				// m².
				return new Fläche(_value * _value * Math.PI / 4);
			}
		}

		public static Durchmesser FromMilliMeter(double durchmesserInMm)
		{
			// Scales millimetres to metres, so 25 becomes 0.025.
			return new Durchmesser(durchmesserInMm * Faktor_Mm_To_Base);
		}

		public override bool Equals(object obj)
		{
			// Rejects null and any boxed type other than Durchmesser before unboxing.
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}

			double d = ((Durchmesser)obj).Value;
			return Math.Abs(d - Value) <= Tolerance;
		}

		public override int GetHashCode()
		{
			// Constant, so diameters equal within tolerance share a hash code.
			return 0;
		}

		public override string ToString()
		{
			return string.Format("{0} m", Value);
		}

		public static int Compare(Durchmesser l1, Durchmesser l2)
		{
			if (l1 == l2)
			{
				return 0;
			}
			// Reached only when the values differ by more than the tolerance, so the raw order
			// decides between 1 and -1.
			return l1 > l2 ? 1 : -1;
		}

		public int CompareTo(object value)
		{
			return Compare(this, (Durchmesser)value);
		}

		public int CompareTo(Durchmesser value)
		{
			return Compare(this, value);
		}

		public static bool operator ==(Durchmesser leftSide, Durchmesser rightSide)
		{
			return leftSide.Equals(rightSide);
		}

		public static bool operator !=(Durchmesser leftSide, Durchmesser rightSide)
		{
			return !(leftSide == rightSide);
		}

		public static bool operator >(Durchmesser leftSide, Durchmesser rightSide)
		{
			// Requires a difference beyond tolerance before comparing raw values, which keeps >
			// consistent with ==.
			return leftSide != rightSide && leftSide._value > rightSide._value;
		}

		public static bool operator >=(Durchmesser leftSide, Durchmesser rightSide)
		{
			return leftSide == rightSide || leftSide > rightSide;
		}

		public static bool operator <(Durchmesser leftSide, Durchmesser rightSide)
		{
			// Negation of >=, so two diameters 0.3 mm apart are neither < nor >.
			return !(leftSide >= rightSide);
		}

		public static bool operator <=(Durchmesser leftSide, Durchmesser rightSide)
		{
			return leftSide == rightSide || leftSide < rightSide;
		}

		public static Durchmesser operator +(Durchmesser leftSide, Durchmesser rightSide)
		{
			return new Durchmesser(leftSide._value + rightSide._value);
		}

		public static Durchmesser operator -(Durchmesser leftSide, Durchmesser rightSide)
		{
			return new Durchmesser(leftSide._value - rightSide._value);
		}

		public static Durchmesser operator *(Durchmesser leftSide, double value)
		{
			return new Durchmesser(leftSide.Value * value);
		}

		public static Durchmesser operator /(Durchmesser leftSide, double value)
		{
			return new Durchmesser(leftSide.Value / value);
		}

		public static double operator /(Durchmesser leftSide, Durchmesser rightSide)
		{
			// Unitless ratio of two diameters. Dividing by Zero gives infinity or NaN rather than
			// throwing.
			return leftSide._value / rightSide._value;
		}
	}
}
