/*
 * Code-behind for a tree control that passes user actions to the host. A button click runs the
 * application command named "EditBuildingData". Double-clicking an item zooms the active document
 * to that item's CAD entity.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace ZalroZo.CadEditor.Views.Controls
{
	using ZalroZo.Haustechnik.Contracts;
	using ZalroZo.Haustechnik.ViewModels;
	using Telerik.Windows;
	using Telerik.Windows.Controls;
	using Services;
	using Unity;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;
	using Dialogs;

	public partial class GebaeudeTreeControl : UserControl
	{

		/// <summary>
		/// Filled by Unity property injection, and it must be set before any item is
		/// double-clicked.
		/// </summary>
		[Dependency]
		public IHaustechnikContext HaustechnikContext { get; set; }

		public GebaeudeTreeControl()
		{
			InitializeComponent();
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
			ZalroZo.ApplicationCore.Current.CommandManager.ExecuteCommand("EditBuildingData");
		}


		private void RaumbuchItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// The clicked element's DataContext must be a CadEntity, because the hard cast throws
			// otherwise.
			var raum = (ZalroZo.EntityModel.CadEntity)((FrameworkElement)sender).DataContext;
			this.HaustechnikContext.ActiveDocument.Zoom(raum.Handle);
		}
	}
}
