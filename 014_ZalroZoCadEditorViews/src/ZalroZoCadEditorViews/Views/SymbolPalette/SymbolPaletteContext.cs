/*
 * Static class exposing a get-only static SymbolPaletteView property.
 */
using System.Windows;
using ZalroZo.CadEditor.Views.SymbolLibrary;

namespace ZalroZo.CadEditor.Views
{
    public static class SymbolPaletteContext
    {
        public static SymbolPaletteView SymbolPaletteView { get; }
    }
}
