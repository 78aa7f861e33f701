using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ZalroZo.Haustechnik.ViewModels;
using ZalroZo.Haustechnik.Contracts;
using Unity;

namespace ZalroZo.CadEditor.Views.Controls
{
	/// <summary>
	/// Options for a Zoom Window or Zoom Pan.
	/// </summary>
	public partial class ZoomOptionsControl : UserControl
	{
		
		/// <summary>
		/// Unity injects this after construction, so it is null while InitializeComponent runs.
		/// </summary>
		[Dependency]
		public IZoomOptionsViewModel ZoomOptionsViewModel { get; set; }

		public ZoomOptionsControl()
		{
			InitializeComponent();
		}
	}
}
