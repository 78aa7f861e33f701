/*
 * Defines two viscosity value types with the same shape: a mutable double, a Zero value,
 * arithmetic with doubles and with each other, and ordering built on tolerance equality.
 * DynamischeViskosität compares with a fixed absolute tolerance. KinematischeViskosität compares
 * relative to the larger magnitude, so its tolerance grows with the values. In both, Compare and
 * CompareTo call ==, which calls Equals. The ordering operators are derived from == and >, so all
 * of them agree about which values count as equal.
 */
using System;

namespace Talrovel.DomainTypes
{
	/// <summary>
	/// The unit is the one ToString prints, Ns/m². The constructor stores its argument unchanged.
	/// </summary>
	public struct DynamischeViskosität : IComparable
	{
		private double _value;
		/// <summary>
		/// Absolute tolerance in Ns/m², so 0.0010 and 0.0010008 are equal, while 0.0010 and
		/// 0.0010015 are not.
		/// </summary>
		private const double Tolerance = 1e-6;
		private static readonly DynamischeViskosität _zero = new DynamischeViskosität(0.0);

		public DynamischeViskosität(double viskosität)
		{
			this._value = viskosität;
		}

		public static DynamischeViskosität Zero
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

			double d = ((DynamischeViskosität)obj).Value;
			// Compares the absolute difference against Tolerance. A NaN on either side makes this
			// false.
			return Math.Abs(d - Value) <= Tolerance;
		}

		public override int GetHashCode()
		{
			// Constant, so any two values that Equals accepts share a hash code.
			return 0;
		}

		public override string ToString()
		{
			return string.Format("{0} Ns/m²", Value);
		}

		/// <summary>
		/// Returns 0 within tolerance. Otherwise it returns 1 or -1 from the raw comparison done by
		/// &gt;.
		/// </summary>
		public static int Compare(DynamischeViskosität l1, DynamischeViskosität l2)
		{
			if (l1 == l2)
			{
				return 0;
			}
			return l1 > l2 ? 1 : -1;
		}

		public int CompareTo(object value)
		{
			// Unboxing throws for null or for a boxed value of another type.
			return Compare(this, (DynamischeViskosität)value);
		}

		public int CompareTo(DynamischeViskosität value)
		{
			return Compare(this, value);
		}

		// Vergleichs-Operatoren
		public static bool operator ==(DynamischeViskosität leftSide, DynamischeViskosität rightSide)
		{
			return leftSide.Equals(rightSide);
		}

		public static bool operator !=(DynamischeViskosität leftSide, DynamischeViskosität rightSide)
		{
			return !(leftSide == rightSide);
		}

		public static bool operator >(DynamischeViskosität leftSide, DynamischeViskosität rightSide)
		{
			// The != check stops > from reporting a raw difference smaller than Tolerance.
			return leftSide != rightSide && leftSide._value > rightSide._value;
		}

		public static bool operator >=(DynamischeViskosität leftSide, DynamischeViskosität rightSide)
		{
			return leftSide == rightSide || leftSide > rightSide;
		}

		public static bool operator <(DynamischeViskosität leftSide, DynamischeViskosität rightSide)
		{
			// Defined as not >=, so it is also false inside the tolerance band.
			return !(leftSide >= rightSide);
		}

		public static bool operator <=(DynamischeViskosität leftSide, DynamischeViskosität rightSide)
		{
			return leftSide == rightSide || leftSide < rightSide;
		}

		public static DynamischeViskosität operator +(DynamischeViskosität leftSide, DynamischeViskosität rightSide)
		{
			return new DynamischeViskosität(leftSide._value + rightSide._value);
		}

		public static DynamischeViskosität operator -(DynamischeViskosität leftSide, DynamischeViskosität rightSide)
		{
			return new DynamischeViskosität(leftSide._value - rightSide._value);
		}

		public static DynamischeViskosität operator *(DynamischeViskosität leftSide, double value)
		{
			return new DynamischeViskosität(leftSide.Value * value);
		}

		public static DynamischeViskosität operator /(DynamischeViskosität leftSide, double value)
		{
			return new DynamischeViskosität(leftSide.Value / value);
		}

		public static double operator /(DynamischeViskosität leftSide, DynamischeViskosität rightSide)
		{
			// Plain double ratio. A Zero divisor gives infinity or NaN, not an exception.
			return leftSide._value / rightSide._value;
		}
	}

	/// <summary>
	/// Kinematic viscosity in m², per second as ToString prints it, with the same members as the
	/// type above but with relative equality.
	/// </summary>
	public struct KinematischeViskosität : IComparable
	{
		private double _value;
		/// <summary>
		/// Relative, not absolute, so 1e-3 means the values agree to within 0.1 percent of the
		/// larger one.
		/// </summary>
		private const double Tolerance = 1e-3;
		private static readonly KinematischeViskosität _zero = new KinematischeViskosität(0.0);

		public KinematischeViskosität(double viskosität)
		{
			this._value = viskosität;
		}

		public static KinematischeViskosität Zero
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

			double d = ((KinematischeViskosität)obj).Value;
			// The bound scales with the larger magnitude. 1.0e-6 and 1.0005e-6 differ by 5e-10,
			// which is under 1e-3 × 1.0005e-6 ≈ 1.0e-9, so they are equal; 1000 and 1000.9 are
			// equal too. Zero equals only zero, since for 0 and any x the difference |x| exceeds
			// 1e-3·|x|.
			return Math.Abs(d - Value) <= Tolerance * Math.Max(Math.Abs(d), Math.Abs(Value));
		}

		public override int GetHashCode()
		{
			// Constant, which keeps values equal under the relative test on one hash code.
			return 0;
		}

		public override string ToString()
		{
			return string.Format("{0} m²/s", Value);
		}

		public static int Compare(KinematischeViskosität l1, KinematischeViskosität l2)
		{
			if (l1 == l2)
			{
				return 0;
			}
			// Uses the relative ==, so the band where Compare gives 0 widens as the values grow.
			return l1 > l2 ? 1 : -1;
		}

		public int CompareTo(object value)
		{
			return Compare(this, (KinematischeViskosität)value);
		}

		public int CompareTo(KinematischeViskosität value)
		{
			return Compare(this, value);
		}

		// Vergleichs-Operatoren
		public static bool operator ==(KinematischeViskosität leftSide, KinematischeViskosität rightSide)
		{
			return leftSide.Equals(rightSide);
		}

		public static bool operator !=(KinematischeViskosität leftSide, KinematischeViskosität rightSide)
		{
			return !(leftSide == rightSide);
		}

		public static bool operator >(KinematischeViskosität leftSide, KinematischeViskosität rightSide)
		{
			// Raw > counts only once the values differ by more than the relative tolerance.
			return leftSide != rightSide && leftSide._value > rightSide._value;
		}

		public static bool operator >=(KinematischeViskosität leftSide, KinematischeViskosität rightSide)
		{
			return leftSide == rightSide || leftSide > rightSide;
		}

		public static bool operator <(KinematischeViskosität leftSide, KinematischeViskosität rightSide)
		{
			// Negation of >=. A NaN makes >= false, so a NaN reads as less than every value and
			// Compare returns -1 for it.
			return !(leftSide >= rightSide);
		}

		public static bool operator <=(KinematischeViskosität leftSide, KinematischeViskosität rightSide)
		{
			return leftSide == rightSide || leftSide < rightSide;
		}

		public static KinematischeViskosität operator +(KinematischeViskosität leftSide, KinematischeViskosität rightSide)
		{
			return new KinematischeViskosität(leftSide._value + rightSide._value);
		}

		public static KinematischeViskosität operator -(KinematischeViskosität leftSide, KinematischeViskosität rightSide)
		{
			return new KinematischeViskosität(leftSide._value - rightSide._value);
		}

		public static KinematischeViskosität operator *(KinematischeViskosität leftSide, double value)
		{
			return new KinematischeViskosität(leftSide.Value * value);
		}

		public static KinematischeViskosität operator /(KinematischeViskosität leftSide, double value)
		{
			return new KinematischeViskosität(leftSide.Value / value);
		}

		public static double operator /(KinematischeViskosität leftSide, KinematischeViskosität rightSide)
		{
			// Unitless ratio. Zero as a divisor gives infinity or NaN.
			return leftSide._value / rightSide._value;
		}
	}
}
