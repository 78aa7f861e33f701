/*
 * Dialog code-behind for editing layer mappings in a grid. It exposes its DataContext as a
 * DrawingExporterViewModel. When a grid cell edit is committed, it copies that row's layer type
 * onto SelectedMapping. Opening the colour picker's drop-down runs an externally assigned command
 * with the selected mapping. Neither the command nor the selected mapping is set inside this
 * class; both arrive through their setters.
 */
using System.Windows;
using ZalroZo.Haustechnik.ViewModels;

namespace ZalroZo.CadEditor.Views.Controls
{
	using System.Windows.Controls;
	using System.Windows.Input;
	using ZalroZo.Haustechnik.LayerModel.Data;
	using ZalroZo.UI.WPF.Views.Dialogs;
	using ZalroZo.Haustechnik.Contracts;
	using Telerik.Windows;
	using Telerik.Windows.Controls;
	using Telerik.Windows.Controls.GridView;
    using System.Windows;

	/// <summary>
	/// Interaction logic for DrawingExporterControl.xaml
	/// </summary>
	public partial class DrawingExporterControl : DialogUserControl
	{
		private ICommand _openEditColorsCommand;

		private LayerMapping selectedMapping;

		public DrawingExporterControl()
		{
			InitializeComponent();
		}

		public ICommand OpenEditColorsCommand
		{
			get { return _openEditColorsCommand; }
			set { _openEditColorsCommand = value; }
		}

		public LayerMapping SelectedMapping
		{
			get { return selectedMapping; }
			set { selectedMapping = value; }
		}

		public DrawingExporterViewModel ViewModel
		{
			get
			{
				return this.DataContext as DrawingExporterViewModel;
			}
		}

		private void RadGridViewCellEditEnded(object sender, GridViewCellEditEndedEventArgs e)
		{
			// Cancelled edits are ignored; only a committed cell edit updates the selected
			// mapping.
			if (e.EditAction == GridViewEditAction.Commit)
			{
				LayerMapping mapping = e.Row.DataContext as LayerMapping;
				if (this.SelectedMapping != null)
				{
					// Only AutoCadLayerType is copied, and the edited row's DataContext is assumed
					// to be a LayerMapping.
					this.SelectedMapping.AutoCadLayerType = mapping.AutoCadLayerType;
				}
			}
		}

		private void  OpenEditColors()
		{
			// Nothing happens when no command is assigned or when it refuses the current mapping,
			// which may be null.
			if (this.OpenEditColorsCommand != null && this.OpenEditColorsCommand.CanExecute(this.SelectedMapping))
			{
				this.OpenEditColorsCommand.Execute(this.SelectedMapping);
			}
		}

		private void TitleForegroundPicker_OnDropDownOpening(object sender, RadRoutedEventArgs e)
		{
			// Marking the event handled stops it from routing further, so colour editing is left
			// to the command.
			e.Handled = true;
			this.OpenEditColors();
		}


	}
}
