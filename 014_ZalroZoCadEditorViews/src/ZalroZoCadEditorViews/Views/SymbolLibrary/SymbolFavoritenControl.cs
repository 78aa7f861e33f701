/*
 * Code-behind for a XAML favorites control that exposes a SymbolLibraryViewModel property set by
 * Unity.
 */
using System.Windows.Controls;
using ZalroZo.Haustechnik.Rohrnetz.Symbols;
using Unity;

namespace ZalroZo.CadEditor.Views.SymbolLibrary
{
    /// <summary>
    /// Interaktionslogik für SymbolFavoritenControl
    /// </summary>
    public partial class SymbolFavoritenControl : UserControl
    {
        /// <summary>
        /// With [Dependency], Unity assigns this property by property injection when the control is
        /// resolved or built up through the container.
        /// </summary>
        [Dependency]
        public SymbolLibraryViewModel SymbolLibraryViewModel { get; set; }

        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public SymbolFavoritenControl()
        {
            InitializeComponent();
        }
    }
}
