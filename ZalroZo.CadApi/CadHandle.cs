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
    }
}
