/*
 * Wraps a heat transfer coefficient in W/(m²*K) as one double, with equality within an absolute
 * 0.001, ordering built on that equality, and scalar arithmetic. Dividing a plain double by it
 * gives a Wärmeübertragungswiderstand, which is how a resistance is derived from a coefficient.
 */
using System;

namespace Talrovel.DomainTypes
{
	public struct Wärmeübertragungskoeffizient : IComparable
	{
		private static readonly Wärmeübertragungskoeffizient _zero = new Wärmeübertragungskoeffizient( 0 );

		private double _value; 
		
		public Wärmeübertragungskoeffizient(double wärmeübertragungskoeffizient) {
			_value = wärmeübertragungskoeffizient;
		}

		public static Wärmeübertragungskoeffizient Zero {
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
		/// This is an absolute band: 25.0004 equals 25.0, but 25.002 does not.
		/// </summary>
		private const double Tolerance = 0.001;
		
		
		public override bool Equals(object obj){
			if ((obj == null) || !(GetType().Equals(obj.GetType()))) {
				return false;
			} 
			return Math.Abs(((Wärmeübertragungskoeffizient)obj).Value - Value) <= Tolerance;
		}
		
		public override int GetHashCode(){
			// A constant hash keeps values that are equal within the tolerance hashing alike, at
			// the cost of every instance sharing one bucket.
			return 0;
		}
		
		public override string ToString() {
			return String.Format("{0} W/(m²*K)", Value);
		}
		
		public static int Compare(Wärmeübertragungskoeffizient l1, Wärmeübertragungskoeffizient l2) {
			// Returns 0 whenever the values lie within the tolerance, so sorting treats them as
			// ties.
			if (l1 == l2) return 0;
			else if (l1 > l2) return 1;
			else return -1;
		}
		
		public int CompareTo(Object value) {
			return Compare(this, ((Wärmeübertragungskoeffizient) value));
		}
		
		public int CompareTo(Wärmeübertragungskoeffizient value) {
			return Compare(this, value);
		}	
		    
		public static bool operator ==(Wärmeübertragungskoeffizient leftSide, Wärmeübertragungskoeffizient rightSide){
			return leftSide.Equals(rightSide);
		}
		
		public static bool operator !=(Wärmeübertragungskoeffizient leftSide, Wärmeübertragungskoeffizient rightSide){
			return !(leftSide == rightSide);
		}
		
		public static bool operator >(Wärmeübertragungskoeffizient leftSide, Wärmeübertragungskoeffizient rightSide) {
			// True only when the values lie outside the tolerance and the left raw value is
			// larger.
			return (leftSide != rightSide) && (leftSide._value > rightSide._value);
		}

		public static bool operator >=(Wärmeübertragungskoeffizient leftSide, Wärmeübertragungskoeffizient rightSide)
		{
			return (leftSide == rightSide) || (leftSide > rightSide);
		}
		
		public static bool operator <(Wärmeübertragungskoeffizient leftSide, Wärmeübertragungskoeffizient rightSide) {
			// Defined as the negation of >=, so it agrees with > and == across the tolerance band.
			return !(leftSide >= rightSide);			
		}

		public static bool operator <=(Wärmeübertragungskoeffizient leftSide, Wärmeübertragungskoeffizient rightSide) {
			return (leftSide == rightSide) || (leftSide < rightSide);
		}

		public static Wärmeübertragungskoeffizient operator +(Wärmeübertragungskoeffizient leftSide, Wärmeübertragungskoeffizient rightSide) {
			return new Wärmeübertragungskoeffizient(leftSide._value + rightSide._value);
		}
		
		public static Wärmeübertragungskoeffizient operator -(Wärmeübertragungskoeffizient leftSide, Wärmeübertragungskoeffizient rightSide) {
			return new Wärmeübertragungskoeffizient(leftSide._value - rightSide._value);
		}

		public static Wärmeübertragungskoeffizient operator *(Wärmeübertragungskoeffizient leftSide, double value) {
			return new Wärmeübertragungskoeffizient(leftSide.Value * value);
		}

		public static Wärmeübertragungskoeffizient operator /(Wärmeübertragungskoeffizient leftSide, double value) {
			return new Wärmeübertragungskoeffizient(leftSide.Value / value);
		}

		public static double operator /(Wärmeübertragungskoeffizient leftSide, Wärmeübertragungskoeffizient rightSide)
		{
			// This is a ratio of raw values. A zero right side gives infinity or NaN, not an
			// exception.
			return leftSide._value / rightSide._value;
		}

		public static Wärmeübertragungswiderstand operator /(double leftSide, Wärmeübertragungskoeffizient rightSide) {
			// Gives the reciprocal scaled by leftSide: 1 divided by 25 W/(m²*K) gives 0.04
			// (m²*K)/W. A zero coefficient gives infinity.
			return new Wärmeübertragungswiderstand(leftSide / rightSide._value);
		}
	}
}
