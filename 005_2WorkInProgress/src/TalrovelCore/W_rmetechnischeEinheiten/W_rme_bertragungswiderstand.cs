/*
 * Wraps a heat transfer resistance in (m²*K)/W as one double, with equality within an absolute
 * 0.001, ordering built on that equality, and scalar arithmetic. Values are created directly, by
 * dividing a double by a Wärmeübertragungskoeffizient, or by dividing a Länge by a
 * Wärmeleitfähigkeit. The + operator sums raw values.
 */
using System;

namespace Talrovel.DomainTypes
{
	public struct Wärmeübertragungswiderstand : IComparable
	{
		private static readonly Wärmeübertragungswiderstand _zero = new Wärmeübertragungswiderstand( 0 );

		private double _value; 
		
		/// <summary>
		/// The parameter shares the type's name, and inside the constructor that name refers to the
		/// argument.
		/// </summary>
		public Wärmeübertragungswiderstand(double Wärmeübertragungswiderstand) {
			_value = Wärmeübertragungswiderstand;
		}

		public static Wärmeübertragungswiderstand Zero {
			get {
				return _zero;
			}
		}
		
		public double Value {
			get {
				return _value;
			}
			set {
				_value = value;
			}
		}
		
		/// <summary>
		/// This absolute band is applied to the raw values in Equals, so 5.0005 and 5.0 are equal.
		/// </summary>
		private const double Tolerance = 0.001;
		
		
		public override bool Equals(object obj){
			if ((obj == null) || !(GetType().Equals(obj.GetType()))) {
				return false;
			} 
			return Math.Abs(((Wärmeübertragungswiderstand)obj).Value - Value) <= Tolerance;
		}
		
		public override int GetHashCode(){
			// A constant hash keeps values that are equal within the tolerance hashing alike, and
			// all instances share one bucket.
			return 0;
		}
		
		public override string ToString() {
			return String.Format("{0} (m²*K)/W", Value);
		}
		
		public static int Compare(Wärmeübertragungswiderstand l1, Wärmeübertragungswiderstand l2) {
			// Returns zero for values within the tolerance, and otherwise the sign given by the
			// raw comparison.
			if (l1 == l2) return 0;
			else if (l1 > l2) return 1;
			else return -1;
		}
		
		public int CompareTo(Object value) {
			return Compare(this, ((Wärmeübertragungswiderstand) value));
		}
		
		public int CompareTo(Wärmeübertragungswiderstand value) {
			return Compare(this, value);
		}	
		    
		public static bool operator ==(Wärmeübertragungswiderstand leftSide, Wärmeübertragungswiderstand rightSide){
			return leftSide.Equals(rightSide);
		}
		
		public static bool operator !=(Wärmeübertragungswiderstand leftSide, Wärmeübertragungswiderstand rightSide){
			return !(leftSide == rightSide);
		}
		
		public static bool operator >(Wärmeübertragungswiderstand leftSide, Wärmeübertragungswiderstand rightSide) {
			// Values inside the tolerance are never greater, whatever their raw order.
			return (leftSide != rightSide) && (leftSide._value > rightSide._value);
		}

		public static bool operator >=(Wärmeübertragungswiderstand leftSide, Wärmeübertragungswiderstand rightSide)
		{
			return (leftSide == rightSide) || (leftSide > rightSide);
		}
		
		public static bool operator <(Wärmeübertragungswiderstand leftSide, Wärmeübertragungswiderstand rightSide) {
			// Defined as the negation of >=, so close values are neither < nor >.
			return !(leftSide >= rightSide);			
		}

		public static bool operator <=(Wärmeübertragungswiderstand leftSide, Wärmeübertragungswiderstand rightSide) {
			return (leftSide == rightSide) || (leftSide < rightSide);
		}

		public static Wärmeübertragungswiderstand operator +(Wärmeübertragungswiderstand leftSide, Wärmeübertragungswiderstand rightSide) {
			return new Wärmeübertragungswiderstand(leftSide._value + rightSide._value);
		}
		
		public static Wärmeübertragungswiderstand operator -(Wärmeübertragungswiderstand leftSide, Wärmeübertragungswiderstand rightSide) {
			return new Wärmeübertragungswiderstand(leftSide._value - rightSide._value);
		}

		public static Wärmeübertragungswiderstand operator *(Wärmeübertragungswiderstand leftSide, double value) {
			return new Wärmeübertragungswiderstand(leftSide.Value * value);
		}

		public static Wärmeübertragungswiderstand operator /(Wärmeübertragungswiderstand leftSide, double value) {
			// Dividing by zero gives infinity or NaN rather than an exception.
			return new Wärmeübertragungswiderstand(leftSide.Value / value);
		}

		public static double operator /(Wärmeübertragungswiderstand leftSide, Wärmeübertragungswiderstand rightSide)
		{
			// This is a plain ratio of raw values, returned as a dimensionless double.
			return leftSide._value / rightSide._value;
		}
	}
}
