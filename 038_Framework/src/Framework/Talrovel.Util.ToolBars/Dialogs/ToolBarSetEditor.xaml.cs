/*
 * Manages the toolbar sets listed under the default toolbar set. It can activate, clone, insert
 * and delete sets, import and export .pmt files, and reset everything to the packaged defaults.
 * Most actions read lbToolbarsets.SelectedItem and change SelectedToolbarset.ToolbarSets, and
 * SelectedToolbarset starts as MainFramework.State.DefaultToolbarset. Clone and delete raise a
 * Notifier with undo actions. On closing, the toolbar sets are serialized, and the resource lookup
 * is serialized too if it was modified.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Talrovel.Util.Services;
using Talrovel.Util.Storage;
using Talrovel.Util.ToolBars.Metadata;
using Talrovel.Util.ToolBars.ToolBarItems;

using Microsoft.Win32;

using Telerik.Windows.Controls;

namespace Talrovel.Util.ToolBars.Dialogs
{
    public partial class ToolBarSetEditor : Window, System.ComponentModel.INotifyPropertyChanged
    {
		ToolbarSet _selectedToolbarset; 
        public ToolbarSet SelectedToolbarset
        {
            get { return _selectedToolbarset; }
            set { _selectedToolbarset = value; }
        }


		public ToolBarSetEditor()
		{
			SelectedToolbarset = MainFramework.State.DefaultToolbarset;
			ActivateToolbarsetCommand = new Commands.Command(activateToolbarset, canDeleteOrActivateToolbarset);
			CloneToolbarsetCommand = new Commands.Command(cloneToolbarset, toolbarsetSelected);
			DeleteToolbarsetCommand = new Commands.Command(deleteToolbarset, canDeleteOrActivateToolbarset);
			InsertToolbarsetCommand = new Commands.Command(insertToolbarset);
			LoadFromFileCommand = new Commands.Command(loadFromFile);
			ResetAllCommand = new Commands.Command(resetAll);
			SaveToFileCommand = new Commands.Command(saveToFile, toolbarsetSelected);
			// The commands are assigned before InitializeComponent because their setters raise no
			// change notification, so bindings created during loading must already find them.
			this.InitializeComponent();
		}

		public ICommand ActivateToolbarsetCommand { get; private set; }
		public ICommand CloneToolbarsetCommand { get; private set; }
		public ICommand DeleteToolbarsetCommand { get; private set; }
		public ICommand InsertToolbarsetCommand { get; private set; }
		public ICommand LoadFromFileCommand { get; private set; }
		public ICommand ResetAllCommand { get; private set; }
		public ICommand SaveToFileCommand { get; private set; }

		void activateToolbarset()
		{
			// Replaces the global active set with the list selection, then confirms with an alert.
			MainFramework.State.ActiveToolbarset = (ToolbarSet)lbToolbarsets.SelectedItem;
			RadWindow.Alert("New Toolbarset activated");
		}

		bool canDeleteOrActivateToolbarset()
		{
			return true;
		}

		void cloneToolbarset()
		{
			ToolbarSet toCopy = (ToolbarSet)this.lbToolbarsets.SelectedItem;

			// The copy's name is derived from "<id> (copy)" and checked against the distinct IDs
			// already in the set list.
			string name = Talrovel.Util.Uid.GenerateText(toCopy.ID + " (copy)", SelectedToolbarset.ToolbarSets.Select(p => p.ID).Distinct().ToList());

			var newToolbarset = new ToolbarSet(name, new ObservableCollection<TalrovelToolBar>());

			foreach (var item in toCopy.ToolBars)
			{
				var newToolbar = new TalrovelToolBar
					{
						Kind = item.Kind,
						IsVisible = item.IsVisible,
						UserDefined = true
					};

				// An ignored default copies only kind and visibility, with no items. A
				// user-defined toolbar copies its items marked Cloned. Any other toolbar copies
				// its items keeping the source toolbar's Origin, and the new toolbar's Origin is
				// not set here.
				if (item.Origin == Origin.IgnoredDefault)
				{
					newToolbar.Origin = Origin.Cloned;
				}
				else if (item.UserDefined)
				{
					newToolbar.Origin = Origin.Cloned;
					foreach (var toolbarItem in item.Items)
					{
						var newItem = toolbarItem.Clone();
						newItem.Origin = Origin.Cloned;
						newToolbar.Items.Add(newItem);
					}
				}
				else
				{
					foreach (var toolbarItem in item.Items)
					{
						var newItem = toolbarItem.Clone();
						newItem.Origin = item.Origin;
						newToolbar.Items.Add(newItem);
					}
				}

				newToolbarset.ToolBars.Add(newToolbar);
			}

			Notifier notifyArea = new Notifier();
			string message = String.Format(CultureInfo.CurrentCulture, "\"{0}\" will be added", newToolbarset.ID);
			// The labels and actions are parallel arrays: a single "undo" label and two actions
			// that remove the new set from the list box items and from the set collection.
			notifyArea.Notify(message, 4, 2000, new string[] { "undo" }, new Action[] { () => this.lbToolbarsets.Items.Remove(newToolbarset), () => SelectedToolbarset.ToolbarSets.Remove(newToolbarset) });

			// The notification is raised before the set is actually added.
			SelectedToolbarset.ToolbarSets.Add(newToolbarset);
		}

		void deleteToolbarset()
		{
			var count = this.SelectedToolbarset.ToolbarSets.Count();
			// Keeps at least one set in the list.
			if (count <= 1)
			{
				// no more toolbarsets shoud be allowed for removal
				RadWindow.Alert("Cannot remove last Toolbarset");
				return;
			}

			var toRemove = (ToolbarSet)this.lbToolbarsets.SelectedItem;
			// Reference comparison, so only the very instance that is active is protected.
			if (toRemove == MainFramework.State.ActiveToolbarset)
			{
				RadWindow.Alert("The activated Toolbarset cannot be deleted");
				return;
			}

			this.SelectedToolbarset.ToolbarSets.Remove((ToolbarSet)lbToolbarsets.SelectedItem);

            Notifier notifyArea = new Notifier();
			string message = String.Format(CultureInfo.CurrentCulture, "\"{0}\" will be deleted", toRemove.ID);
            // Undo appends the set at the end of both collections rather than at its old place.
            notifyArea.Notify(message, 4, 2000, new string[] { "undo" }, new Action[] { () => this.lbToolbarsets.Items.Add(toRemove), () =>this.SelectedToolbarset.ToolbarSets.Add(toRemove)});
		}

		void insertToolbarset()
		{
			// The name is "New " followed by the localized ToolbarSet resource string, made unique
			// against the existing IDs.
			var newToolbarset = new ToolbarSet(Talrovel.Util.Uid.GenerateText("New " + (Resource.Lookup.ToolbarSet as string), SelectedToolbarset.ToolbarSets.Select(p => p.ID).Distinct().ToList()), new ObservableCollection<TalrovelToolBar>());

			var insertLocation = this.lbToolbarsets.SelectedItem;
			if (insertLocation != null)
			{
				// The list box index is used as the collection index, which relies on the list box
				// showing ToolbarSets in the same order.
				var index = this.lbToolbarsets.Items.IndexOf(insertLocation) + 1;
				SelectedToolbarset.ToolbarSets.Insert(index, newToolbarset);
			}
			else
			{
				SelectedToolbarset.ToolbarSets.Add(newToolbarset);
			}
		}

		void loadFromFile()
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "Toolbars (*.pmt)|*.pmt";
			ofd.FileName = "*.pmt";
			ofd.InitialDirectory = MainFramework.State.ToolbarPath;
			ofd.RestoreDirectory = false;

			if (ofd.ShowDialog() == true)
			{
				using (var file = ofd.OpenFile())
				{
					// Reads one ToolbarSet from the chosen file. Its ID is then renamed if it
					// clashes and it is marked Imported before it is placed like a newly inserted
					// set.
					var toolbarset = DataContractSerializerHelper.DeserializeFromStream<ToolbarSet>(file);
					toolbarset.ID = Talrovel.Util.Uid.GenerateText(toolbarset.ID, SelectedToolbarset.ToolbarSets.Select(p => p.ID).Distinct().ToList());
					toolbarset.Origin = Origin.Imported;

					var insertLocation = this.lbToolbarsets.SelectedItem;
					if (insertLocation != null)
					{
						var index = this.lbToolbarsets.Items.IndexOf(insertLocation) + 1;
						SelectedToolbarset.ToolbarSets.Insert(index, toolbarset);
					}
					else
					{
						SelectedToolbarset.ToolbarSets.Add(toolbarset);
					}
				}
			}
		}

		void resetAll()
		{
            // Removes the saved set, item and shortcut files from the assembly's isolated store,
            // each only if present.
            IsolatedStorageFile isolatedStorage = IsolatedStorageFile.GetUserStoreForAssembly();
			if (isolatedStorage.FileExists(MainFramework.State.ToolbarSetFile))
			{
				isolatedStorage.DeleteFile(MainFramework.State.ToolbarSetFile);
			}
			if (isolatedStorage.FileExists(MainFramework.State.ToolbarItemFile))
			{
				isolatedStorage.DeleteFile(MainFramework.State.ToolbarItemFile);
			}
			if (isolatedStorage.FileExists(MainFramework.State.ShortcutFile))
			{
                isolatedStorage.DeleteFile(MainFramework.State.ShortcutFile);
			}

			if (Resource.IsModified)
			{
				// Every key named in MainFramework.State.Items is copied back from the packaged
				// Lookup.xaml into the live dictionary, batched between BeginInit and EndInit.
				Resource.Dictionary.BeginInit();

				var items = new ResourceDictionary();
				items.Source = new Uri("/Talrovel.Util.ToolBars;component/Resources/Lookup.xaml", UriKind.Relative);
				
				foreach (var key in MainFramework.State.Items)
				{
					Resource.Dictionary[key.Key] = items[key.Key];
				}

				Resource.Dictionary.EndInit();

				Resource.IsModified = false;
			}

			// After reloading, the first set becomes active and the window is rebound to the
			// state. Both happen only when at least one set was loaded.
			MainFramework.LoadToolbarsets();
			var toolbarSets = MainFramework.State.DefaultToolbarset.ToolbarSets;
			if (toolbarSets.Count > 0)
			{
				MainFramework.State.ActiveToolbarset = toolbarSets[0];
				this.DataContext = MainFramework.State;
			}
		}

		void saveToFile()
		{
			SaveFileDialog ofd = new SaveFileDialog();
			ofd.Filter = "Toolbars (*.pmt)|*.pmt";
			ofd.FileName = "*.pmt";
			ofd.InitialDirectory = MainFramework.State.ToolbarPath;
			ofd.RestoreDirectory = false;

			if (ofd.ShowDialog() == true)
			{
				// FileMode.Create overwrites an existing file, and the set selected in the list is
				// the one written.
				using (Stream stream = File.Open(ofd.FileName, FileMode.Create))
				{
					DataContractSerializerHelper.SerializeToStream((ToolbarSet)this.lbToolbarsets.SelectedItem, stream);
				}
			}
		}

		bool toolbarsetSelected()
		{
			return true;
		}

		#region INotifyPropertyChanged Members
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

		private void ToolbarsetEditor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The lookup is written only after the toolbar sets were saved, and IsModified is
			// cleared only if that second write succeeds too.
			if (DataContractSerializerHelper.SerializeToFile(MainFramework.State.Toolbarsets, MainFramework.State.ToolbarSetFile))
			{
				if (Resource.IsModified)
				{
					if (DataContractSerializerHelper.SerializeToFile(new Lookup(Resource.Dictionary), MainFramework.State.ToolbarItemFile))
					{
						Resource.IsModified = false;
					}
				}
			}
		}
	}
}
