using System.Windows;
using ZalroZo.UI.WPF.Views;

namespace ZalroZo.CadEditor.Views.SymbolLibrary
{
	/// <summary>
	/// Interaktionslogik für SymbolPaletteView.xaml
	/// </summary>
	public partial class SymbolPaletteView : ToolView
	{
	}
}
