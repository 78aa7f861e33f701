using System;

namespace ZalroZo.CadApi
{
    /// <summary>
    /// Der Handle eines Objekts in einer Zeichnung: seine im Dokument eindeutige Kennung.
    /// </summary>
    public class CadHandle : IEquatable<CadHandle>
    {
        public CadHandle(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }

        public bool Equals(CadHandle other)
        {
            return other != null && string.Equals(Value, other.Value, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CadHandle);
        }

        public override int GetHashCode()
        {
            return Value == null ? 0 : Value.ToUpperInvariant().GetHashCode();
        }

        public override string ToString()
        {
            return Value;
        }

        #region Members the pipe-network plug-in calls

        /// <summary>
        /// Der Handle als Text (<c>null</c> bleibt <c>null</c>): die Ids der Objektmodelle sind Handles als Text.
        /// </summary>
        public static implicit operator string(CadHandle handle)
        {
            return handle == null ? null : handle.Value;
        }

        #endregion
    }
}
