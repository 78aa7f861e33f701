/*
 * Code-behind that only loads the control's XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ZalroZo.CadEditor.Views.Controls
{
	public partial class HeizlastAbgreifenControl : UserControl
	{
		public HeizlastAbgreifenControl()
		{
			InitializeComponent();
		}
	}
}
