namespace Talrovel.Util.Data
{
    /// <summary>
    /// Prüfungen an Werten.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Gibt an, ob der Wert nicht <c>null</c> ist.
        /// </summary>
        public static bool IsNotNull(this object value)
        {
            return value != null;
        }
    }
}
