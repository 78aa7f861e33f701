using System.Collections.Generic;

namespace DCSInterfaces
{
    public class KeyValueList : List<KeyValue>
    {
        /// <summary>
        /// Calculates the y value via the given X value()linear between the two extreme values)
        /// </summary>
        public double GetValue(double key)
        {
            // Points must be sorted by ascending key; the first segment containing the key wins.
            for (int i = 0; i < this.Count - 1; i++)
            {
                if (key >= this[i].Key && key <= this[i + 1].Key)
                {
                    double fact = (this[i + 1].Value - this[i].Value) / (this[i + 1].Key - this[i].Key);
                    // Example: points (0,0) and (10,50) with key 4 give 4 * 5 + 0 = 20.
                    return (key - this[i].Key) * fact + this[i].Value;

                }

            }
            // Keys outside the range, or fewer than two points, give 0.
            return 0;
        }
        /// <summary>
        /// Calculates the x value via the given y value()linear between the two extreme values)
        /// </summary>
        public double GetKey(double Value)
        {
            for (int i = 0; i < this.Count - 1; i++)
            {
                // eventually we must change the value members if value is falling...
                double Value0 = this[i].Value;
                double Value1 = this[i + 1].Value;
                // Swap only for the range test; the interpolation below keeps the original order.
                if ( Value1 < Value0)
                {
                    //switch roles
                    double tmp = Value0;
                    Value0 = Value1;
                    Value1 = tmp;
                    
                }

                if (Value >= Value0 && Value <= Value1)
                {
                    // A flat segment would divide by zero, so its left key is returned.
                    if (this[i + 1].Value == this[i].Value)
                    {
                        return this[i].Key;
                    }
                    double fact = (this[i + 1].Key - this[i].Key) / (this[i + 1].Value - this[i].Value);
                    return (Value - this[i].Value) * fact + this[i].Key;

                }

            }
            return 0;
        }
        /// <summary>
        /// Addaptor to the KeyValue Class and List
        /// </summary>
        public void Add(double Key, double Value)
        {
            this.Add(new KeyValue(Key, Value));
        }
    }
}
