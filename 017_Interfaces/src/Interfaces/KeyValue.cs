namespace DCSInterfaces
{
    /// <summary>
    /// Point of a characteristic line: x value (Key) and y value (Value).
    /// </summary>
    public class KeyValue
    {
        /// <summary>
        /// x value
        /// </summary>
        public double Key;

        /// <summary>
        /// y value
        /// </summary>
        public double Value;

        public KeyValue(double key, double value)
        {
            Key = key;
            Value = value;
        }
    }
}
