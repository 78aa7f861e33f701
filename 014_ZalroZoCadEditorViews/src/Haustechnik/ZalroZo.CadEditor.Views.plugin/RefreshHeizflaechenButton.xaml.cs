/*
 * Code-behind for a user control that receives an IHaustechnikContext through Unity property
 * injection. The shown code only builds the XAML content and never reads that context.
 */
namespace ZalroZo.CadEditor.Views.Controls
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using ZalroZo.Haustechnik.Contracts;
	using ZalroZo.Haustechnik.ViewModels;
	using Telerik.Windows;
	using Telerik.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using Unity;
	using Services;
	using Dialogs;

	public partial class RefreshHeizflaechenButton : UserControl
	{

		[Dependency]
		public IHaustechnikContext HaustechnikContext { get; set; }

		public RefreshHeizflaechenButton()
		{
			InitializeComponent();

		}
	}
}
