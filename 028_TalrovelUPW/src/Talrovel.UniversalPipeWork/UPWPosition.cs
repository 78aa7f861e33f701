/*
 * A point with X, Y and Z kept rounded to three decimals, compared by value, with equality and
 * hash code taken over the rounded fields.
 */
using System;

namespace Talrovel.UniversalPipeWork
{
    public class UPWPosition
    {
        double x, y, z;

        public double X
        {
            get { return this.x; }
            // Math.Round(value, 3) rounds midpoints to even by default. Because rounding happens
            // on set, 1.0004 and 1.0001 are both stored as 1.0 and compare equal.
            set { this.x = Math.Round(value, 3); }
        }
        public double Y
        {
            get { return this.y; }
            set { this.y = Math.Round(value, 3); }
        }
        public double Z
        {
            get { return this.z; }
            set { this.z = Math.Round(value, 3); }
        }

        public static bool operator ==(UPWPosition a, UPWPosition b)
        {
            // object.Equals handles nulls: both null gives true, one null gives false, and
            // otherwise the instance Equals runs.
            return object.Equals(a, b);
        }
        public static bool operator !=(UPWPosition a, UPWPosition b)
        {
            return !object.Equals(a, b);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            UPWPosition other = (UPWPosition)obj;
            return other.x == this.x 
                && other.y == this.y 
                && other.z == this.z;
        }

        public override int GetHashCode()
        {
            return this.x.GetHashCode() ^ this.y.GetHashCode() ^ this.z.GetHashCode();
        }
        public override string ToString()
        {
            return string.Format("({0:0.000}, {1:0.000}, {2:0.000})", this.x, this.y, this.z);
        }

    }
}
