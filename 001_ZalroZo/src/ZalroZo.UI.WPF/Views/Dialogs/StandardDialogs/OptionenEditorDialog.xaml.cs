/*
 * Code-behind of the options editor dialog, whose constructor only calls InitializeComponent.
 */
namespace ZalroZo.UI.WPF.Views.Dialogs.StandardDialogs {
	using ZalroZo.UI.WPF.Dialogs;
	using Telerik.Windows.Controls;
	
	public partial class OptionenEditorDialog : TalrovelDialog {
		public OptionenEditorDialog() {
			this.InitializeComponent();
		}
	}
}
