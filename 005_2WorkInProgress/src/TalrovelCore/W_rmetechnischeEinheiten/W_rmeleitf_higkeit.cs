/*
 * Wraps a thermal conductivity in W/(m*K) as one double, with tolerance-based equality, ordering
 * and scalar arithmetic. Here == compares the values itself instead of calling Equals, but both
 * use the same public Tolerance, so they agree for two Wärmeleitfähigkeit values. Dividing a Länge
 * by this type yields a Wärmeübertragungswiderstand.
 */
using System;

namespace Talrovel.DomainTypes
{
	public struct Wärmeleitfähigkeit : IComparable
	{
		private static readonly Wärmeleitfähigkeit _zero = new Wärmeleitfähigkeit( 0 );

		private double _value; 
		
		public Wärmeleitfähigkeit(double wärmeleitfähigkeit) {
			_value = wärmeleitfähigkeit;
		}

		public static Wärmeleitfähigkeit Zero {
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
		/// This is public, so callers can compare raw values with the same 0.001 band.
		/// </summary>
		public  const double  Tolerance = 0.001;
		
		
		public override bool Equals(object obj){
			if ((obj == null) || !(GetType().Equals(obj.GetType()))) {
				return false;
			} 
			return Math.Abs(((Wärmeleitfähigkeit)obj).Value - Value) <= Tolerance;
		}
		
		public override int GetHashCode(){
			// A constant hash keeps values that are equal within the tolerance hashing alike, with
			// every instance in one bucket.
			return 0;
		}
		
		public override string ToString() {
			return String.Format("{0} W/(m*K)", Value);
		}
		
		public static int Compare(Wärmeleitfähigkeit l1, Wärmeleitfähigkeit l2) {
			if (l1 == l2) return 0;
			else if (l1 > l2) return 1;
			else return -1;
		}
		
		public int CompareTo(Object value) {
			return Compare(this, ((Wärmeleitfähigkeit) value));
		}
		
		public int CompareTo(Wärmeleitfähigkeit value) {
			return Compare(this, value);
		}	
		    
		public static bool operator ==(Wärmeleitfähigkeit leftSide, Wärmeleitfähigkeit rightSide){
			// This is the same test as Equals without the type check: 0.0405 and 0.0400 differ by
			// 0.0005 and count as equal.
			return (Math.Abs(leftSide.Value - rightSide.Value) <= Tolerance);
		}
		
		public static bool operator !=(Wärmeleitfähigkeit leftSide, Wärmeleitfähigkeit rightSide){
			return !(leftSide == rightSide);
		}
		
		public static bool operator >(Wärmeleitfähigkeit leftSide, Wärmeleitfähigkeit rightSide) {
			// Values inside the tolerance are never greater, even when their raw values differ.
			return (leftSide != rightSide) && (leftSide._value > rightSide._value);
		}

		public static bool operator >=(Wärmeleitfähigkeit leftSide, Wärmeleitfähigkeit rightSide)
		{
			return (leftSide == rightSide) || (leftSide > rightSide);
		}
		
		public static bool operator <(Wärmeleitfähigkeit leftSide, Wärmeleitfähigkeit rightSide) {
			// Defined as the negation of >=, so values within the band are neither < nor >.
			return !(leftSide >= rightSide);			
		}

		public static bool operator <=(Wärmeleitfähigkeit leftSide, Wärmeleitfähigkeit rightSide) {
			return (leftSide == rightSide) || (leftSide < rightSide);
		}

        public static Wärmeleitfähigkeit operator +(Wärmeleitfähigkeit leftSide, Wärmeleitfähigkeit rightSide) {
            return new Wärmeleitfähigkeit(leftSide.Value + rightSide.Value);
		}
		
        public static Wärmeleitfähigkeit operator -(Wärmeleitfähigkeit leftSide, Wärmeleitfähigkeit rightSide) {
			return new Wärmeleitfähigkeit(leftSide._value - rightSide._value);
		}

		public static Wärmeleitfähigkeit operator *(Wärmeleitfähigkeit leftSide, double value) {
			return new Wärmeleitfähigkeit(leftSide.Value * value);
		}

		public static Wärmeleitfähigkeit operator /(Wärmeleitfähigkeit leftSide, double value) {
			return new Wärmeleitfähigkeit(leftSide.Value / value);
		}

		public static double operator /(Wärmeleitfähigkeit leftSide, Wärmeleitfähigkeit rightSide)
		{
			// This is a ratio of raw values. A zero right side gives infinity or NaN, not an
			// exception.
			return leftSide._value / rightSide._value;
		}

		public static Wärmeübertragungswiderstand operator /(Länge leftSide, Wärmeleitfähigkeit rightSide) {
			// Only the raw Länge value is used: 0.2 divided by 0.04 gives 5, so the result's unit
			// follows whatever unit Länge stores.
			return new Wärmeübertragungswiderstand(leftSide.Value / rightSide._value);
		}

		
	}
}
