/*
 * Dialog code-behind for a layer tree. Its main logic is SelectFirstFolderItem, which finds the
 * first top-level folder whose container already exists. It then waits for that folder's next
 * layout pass and selects the first node on each of up to three nested levels below it.
 */
using System.Windows;
using ZalroZo.Haustechnik.ViewModels;

namespace ZalroZo.CadEditor.Views.Controls
{
	using System.Windows.Controls;
	using ZalroZo.Haustechnik.LayerModel.Data;
	using ZalroZo.UI.WPF.Views.Dialogs;
	using Services;

	/// <summary>
	/// Interaction logic for LayerTreeControl.xaml
	/// </summary>
	public partial class LayerTreeControl : DialogUserControl
	{
		public LayerTreeControl()
		{

			InitializeComponent();
		}

		void Dialog_Loaded(object sender, RoutedEventArgs e)
		{
			var viewModel = DataContext as DrawingExporterViewModel;

			if (PlugInManager.DocProvider.CurrentDocument == null
				|| viewModel != null && ((ZalroZo.CadApi.DocumentProvider.PlugInDescription)(viewModel.SelectedApi)).TypeName !=
				((ZalroZo.CadApi.DocumentProvider.PlugInDescription)PlugInManager.DocProvider.CurrentDocument.DocProviderDescription).TypeName)
			{
				return;
			}
		}

		/// <summary>
		/// Returns false when no container has been generated yet at that index, for example for a
		/// node that is not yet laid out, so callers can stop descending.
		/// </summary>
		private bool SelectFolderItemAt(ItemsControl parentContainer, int index)
		{
			var item = parentContainer.ItemContainerGenerator.ContainerFromIndex(index) as TreeViewItem;
			if (item == null)
				return false;
			item.IsSelected = true;
			return true;
		}

		/// <summary>
		/// Only the first top-level item whose container exists and holds a
		/// MergedLayerCollectionFolder is handled; the break skips any later folders.
		/// </summary>
		public void SelectFirstFolderItem()
		{
			foreach (var item in _LayerTree.Items)
			{
				var index = this._LayerTree.Items.IndexOf(item);

				var currentContainer = _LayerTree.ItemContainerGenerator.ContainerFromIndex(index) as TreeViewItem;
				if (currentContainer != null && currentContainer.DataContext is MergedLayerCollectionFolder)
				{
					System.EventHandler eventHandler = null;
					// Child containers are generated during layout, so selection waits for the
					// folder's next LayoutUpdated. The handler removes itself first so that it
					// runs only once.
					eventHandler = new System.EventHandler((s, e) =>
					{
						currentContainer.LayoutUpdated -= eventHandler;
						// Each level is selected only if the previous one succeeded: first the
						// folder's first child, then that child's first child, then the next one's
						// first child, which is three levels at most.
						if (SelectFolderItemAt(currentContainer, 0))
							if (SelectFolderItemAt(currentContainer.ItemContainerGenerator.ContainerFromIndex(0) as ItemsControl, 0))
								SelectFolderItemAt((currentContainer.ItemContainerGenerator.ContainerFromIndex(0) as ItemsControl).ItemContainerGenerator.ContainerFromIndex(0) as ItemsControl, 0);
					});
					currentContainer.LayoutUpdated += eventHandler;
					break;
				}
			}
		}



	}
}
