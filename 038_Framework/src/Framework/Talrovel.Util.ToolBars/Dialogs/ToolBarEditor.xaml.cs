/*
 * Edits the entries of one toolbar or menu collection shown in commandList. Entries can be added
 * from the radio-selected command boxes, added as new menus or separators, dropped from the
 * command browser, removed or reordered. MenuEntry and ToolbarEntry both go through ShowEntry,
 * which puts the chosen collection into both the list's Tag and its ItemsSource. Show replaces
 * only ItemsSource. On closing, whatever collection is in ItemsSource is written back into
 * MainFramework.State.Toolbars and the state is serialized, and Resource.IsModified is cleared
 * only when that succeeds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Talrovel.Util.ToolBars.Metadata;
using Talrovel.Util.ToolBars.ToolBarControls;
using Talrovel.Util.ToolBars.ToolBarItems;

using Telerik.Windows.Controls;

namespace Talrovel.Util.ToolBars.Dialogs
{
    public partial class ToolBarEditor : Window
    {
        ToolbarItemCollection _menuEntry;
        ToolbarItemCollection _toolbarEntry;

        /// <summary>
        /// The menu whose commands are edited (shown in the command list unless a toolbar is edited).
        /// </summary>
        public ToolbarItemCollection MenuEntry
        {
            get { return _menuEntry; }
            set
            {
                _menuEntry = value;
                ShowEntry();
            }
        }

        /// <summary>
        /// The toolbar whose commands are edited.
        /// </summary>
        public ToolbarItemCollection ToolbarEntry
        {
            get { return _toolbarEntry; }
            set
            {
                _toolbarEntry = value;
                ShowEntry();
            }
        }

        void ShowEntry()
        {
            // A non-null toolbar wins over the menu, so setting MenuEntry after ToolbarEntry still
            // shows the toolbar.
            var entry = _toolbarEntry ?? _menuEntry;
            this.commandList.Tag = entry;
            this.commandList.ItemsSource = entry;
        }

        /// <summary>
        /// Points the list at the given collection and sets the owner without changing Tag. It does
        /// not display the window itself.
        /// </summary>
        public void Show(ToolbarItemCollection panel)
        {
            this.commandList.ItemsSource = panel;
            this.Owner = MainFramework.OwnerWindow;
        }

		public ToolBarEditor()
		{
			this.InitializeComponent();
		}

		#region events
		private void btnClose_Click(object sender, RoutedEventArgs e)
		{
			// Setting DialogResult closes a window opened with ShowDialog, and the closing handler
			// below still saves the list.
			DialogResult = false;
		}
		/// <summary>
		/// Each dragged entry overwrites Effects, so the last entry in the list decides the result.
		/// It is None for a non-separator item whose ToolbarId equals that of the list's Tag, and
		/// Copy otherwise. Every element must be a ToolBarItem or the foreach cast throws.
		/// </summary>
		private void commandList_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(List<object>)))
			{
				foreach (ToolBarItem item in e.Data.GetData(typeof(List<object>)) as List<object>)
				{
					if (item is ToolBarItem && !(item is ToolBarSeparator)
						&& (item as ToolBarItem).ToolbarId == (commandList.Tag as ToolBarControl).ToolbarId)
					{
						e.Effects = DragDropEffects.None;
						e.Handled = true;
					}
					else
					{
						e.Effects = DragDropEffects.Copy;
					}
				}
			}
		}

		private void commandList_Drop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(List<object>)))
			{
				// The starting point is the selected entry's Position, or 0 when nothing is
				// selected. The u suffix keeps both branches of the conditional uint.
				var position = (commandList.SelectedItem != null ? (commandList.SelectedItem as ToolBarItem).Position : 0u);
				UInt32 index = position;
				// Position 0 marks an entry with no place yet, and it is appended with the next
				// number after index. Any other entry is inserted right after the running
				// position. For example, with selected Position 3, entries with Positions 5 and 7
				// become 4 and 5 at list indexes 4 and 5.
				foreach (ToolBarItem item in e.Data.GetData(typeof(List<object>)) as List<object>)
				{
					if (item != null)
					{
						// The list receives a clone, not the dragged object.
						var newItem = (ToolBarControl)item.Clone();

						if (newItem is ToolBarItem && (item as ToolBarItem).Position == 0)
						{
							(newItem as ToolBarItem).Position = ++index;
							(commandList.ItemsSource as ToolbarItemCollection).AddToolBarItem((ToolBarControl)newItem);
						}
						else
						{
							index = ++position;
							(newItem as ToolBarItem).Position = index;
							(commandList.ItemsSource as ToolbarItemCollection).Insert((int)index, (ToolBarControl)newItem);
						}
					}
				}
			}
		}

		/// <summary>
		/// Lists every panel of every mode as "modeID - panel name" for the CreateToolbar dialog.
		/// The resulting toolbar is added to the global collection only when the dialog returns
		/// true.
		/// </summary>
		private void btnNewToolBar_Click(object sender, RoutedEventArgs e)
		{
			var panelNames = new List<string>();
			foreach (var mode in MainFramework.State.Modes)
			{
				foreach (var panel in mode.ToolBarPanels)
				{
					panelNames.Add(mode.ID + " - " + panel.DisplayName);
				}
			}

			var window = new CreateToolbar(panelNames);
			window.Owner = this;
			var result = window.ShowDialog();

			if (window.DialogResult == true && result == true)
			{
				MainFramework.State.Toolbars.AddToolBarItem(window.NewToolbar);
			}
		}

		private void btnShortCutEditor_Click(object sender, RoutedEventArgs e)
		{
			var window = new ShortCutEditor();
			window.Owner = this;
			window.ShowDialog();
		}
		#endregion events

		#region Buttons
		private void Button_Click(object sender, RoutedEventArgs e)
		{
			var properties = TypeDescriptor.GetProperties((sender as Button).CommandParameter).Count;
		}

		private void deleteCommand_Click(object sender, RoutedEventArgs e)
		{
			if (commandList.SelectedItems != null)
			{
				// The selection is copied first because removing entries changes SelectedItems
				// while it would still be enumerated.
				List<object> forDelete = new List<object>();
				foreach (var selected in commandList.SelectedItems)
					forDelete.Add(selected);

				foreach (var selected in forDelete)
					(commandList.ItemsSource as ToolbarItemCollection).RemoveToolBarItem((ToolBarControl)selected);
			}
		}
		private void downCommand_Click(object sender, RoutedEventArgs e)
		{
			MoveItemPosition(1);
		}

		/// <summary>
		/// Builds one entry from the checked radio button, and if several were checked the last
		/// branch wins. Menu items and buttons get the list's toolbar id and a Position one past
		/// the selected entry, or 0 with no selection. Panel buttons get only a name. Without a
		/// selection the entry is appended; otherwise it goes to the list index right after the
		/// selected entry, which need not equal its Position.
		/// </summary>
		private void insertCommand_Click(object sender, RoutedEventArgs e)
		{
			object toolBarItem = null;
			if (rbMenu.IsChecked == true)
			{
				toolBarItem = new ToolBarMenuitem
				{
					DisplayName = (string)this.menuCommandBox.SelectedItem,
					ToolbarId = (commandList.Tag as ToolBarControl).ToolbarId,
					Position = (commandList.SelectedItem != null ? (commandList.SelectedItem as ToolBarItem).Position + 1 : 0)
				};
			};
			if (rbToolbar.IsChecked == true)
			{
				toolBarItem = new ToolBarButton
				{
					DisplayName = (string)this.toolBarCommandBox.SelectedItem,
					ToolbarId = (commandList.Tag as ToolBarControl).ToolbarId,
					Position = (commandList.SelectedItem != null ? (commandList.SelectedItem as ToolBarItem).Position + 1 : 0)
				};
			}
			if (rbPanels.IsChecked == true)
			{
				toolBarItem = new ToolBarPanelButton { DisplayName = (string)this.panelsCommandBox.SelectedItem };
			}

			if (toolBarItem != null)
			{
				if (this.commandList.SelectedItem == null)
				{
					(commandList.ItemsSource as ToolbarItemCollection).AddToolBarItem((ToolBarItem)toolBarItem);
				}
				else
				{
					var index = (commandList.ItemsSource as ToolbarItemCollection).IndexOf((ToolBarItem)commandList.SelectedItem) + 1;
					(commandList.ItemsSource as ToolbarItemCollection).Insert(index, (ToolBarItem)toolBarItem);
				}
			}
		}

		/// <summary>
		/// Here the insertion index is the new Position itself, so a selected entry with Position 2
		/// puts the new menu at list index 3, whatever the selected entry's list index is.
		/// </summary>
		private void insertMenu_Click(object sender, RoutedEventArgs e)
		{
			var item = new ToolBarMenu
							{
								DisplayName = "New Menu",
								ToolbarId = (commandList.Tag as ToolBarControl).ToolbarId,
								Position = (commandList.SelectedItem != null ? (commandList.SelectedItem as ToolBarItem).Position + 1 : 0)
							};

			if (commandList.SelectedItem != null)
				(commandList.ItemsSource as ToolbarItemCollection).Insert((int)item.Position, item);
			else
				(commandList.ItemsSource as ToolbarItemCollection).AddToolBarItem(item);
		}

		/// <summary>
		/// Places the separator by the same Position-as-index rule as insertMenu_Click.
		/// </summary>
		private void insertSeparator_Click(object sender, RoutedEventArgs e)
		{
			var item = new ToolBarSeparator
				{
					ToolbarId = (commandList.Tag as ToolBarControl).ToolbarId,
					Position = (commandList.SelectedItem != null ? (commandList.SelectedItem as ToolBarItem).Position + 1 : 0)
				};

			if (commandList.SelectedItem != null)
				(commandList.ItemsSource as ToolbarItemCollection).Insert((int)item.Position, item);
			else
				(commandList.ItemsSource as ToolbarItemCollection).AddToolBarItem(item);
		}

		/// <summary>
		/// Defaults the box to its first command when its mode is chosen with nothing selected, so
		/// insertCommand_Click has a name to use.
		/// </summary>
		private void rbMenu_Checked(object sender, RoutedEventArgs e)
		{
			if (menuCommandBox.SelectedIndex == -1) menuCommandBox.SelectedIndex = 0;
		}

		private void rbToolbar_Checked(object sender, RoutedEventArgs e)
		{
			if (toolBarCommandBox.SelectedIndex == -1) toolBarCommandBox.SelectedIndex = 0;
		}

		private void rbPanels_Checked(object sender, RoutedEventArgs e)
		{
			if (panelsCommandBox.SelectedIndex == -1) panelsCommandBox.SelectedIndex = 0;
		}

		private void upCommand_Click(object sender, RoutedEventArgs e)
		{
			MoveItemPosition(-1);
		}
		#endregion Buttons

		/// <summary>
		/// The argument is a step, +1 (down) or -1 (up). A move past either end is ignored.
		/// Otherwise the entry moves inside the collection's Items, for example from index 2 to 1
		/// for -1. The list selection is then set to the collection's SelectedItem and the moved
		/// entry is scrolled into view.
		/// </summary>
		private void MoveItemPosition(int index)
		{
			if (this.commandList.SelectedItem != null)
			{
				var current = this.commandList.SelectedItem;

				var view = this.commandList.ItemsSource as ToolbarItemCollection;
				var selectedToolbar = view.SelectedItem;

				var collection = view.Items;
				if (this.commandList.SelectedIndex == collection.Count - 1 && index == 1)
				{
					return;
				}

				if (this.commandList.SelectedIndex == 0 && index == -1)
				{
					return;
				}

				collection.Move(this.commandList.SelectedIndex, this.commandList.SelectedIndex + index);

				this.commandList.SelectedItem = selectedToolbar;
				this.commandList.ScrollIntoView(current);
			}
		}

		/// <summary>
		/// The write-back happens regardless of DialogResult, so closing with the close button
		/// keeps the edits too.
		/// </summary>
		private void Window_Closing(object sender, CancelEventArgs e)
		{
			MainFramework.State.Toolbars = this.commandList.ItemsSource as ToolbarItemCollection;
			if (DataContractSerializerInitializer.Serialize(MainFramework.State))
			{
				Resource.IsModified = false;
			}
		}
	}
}
