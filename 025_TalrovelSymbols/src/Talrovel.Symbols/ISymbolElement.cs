using System.Runtime.InteropServices;

namespace Talrovel.Symbols
{
    /// <summary>
    /// Ein einzelnes Element der grafischen Repräsentation eines Symbols.
    /// </summary>
    [ComVisible(false)]
    public interface ISymbolElement
    {
        /// <summary>
        /// Returns one element record. Graphic appends '@' after each one.
        /// </summary>
        string GetSymbolString();
    }
}
