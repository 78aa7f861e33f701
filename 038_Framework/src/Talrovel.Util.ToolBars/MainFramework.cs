using System.Collections.ObjectModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows;
using Talrovel.Util.Storage;
using Talrovel.Util.ToolBars.Metadata;

namespace Talrovel.Util.ToolBars
{
    /// <summary>
    /// Entry to the toolbar framework for its dialogs.
    /// </summary>
    public static class MainFramework
    {
        private static readonly FrameworkState _state = new FrameworkState();

        /// <summary>
        /// The window the toolbar dialogs belong to: the application's main window.
        /// </summary>
        public static Window OwnerWindow
        {
            get { return Application.Current != null ? Application.Current.MainWindow : null; }
        }

        public static FrameworkState State
        {
            get { return _state; }
        }

        /// <summary>
        /// Loads the toolbar sets the user saved; without saved sets the sets of the ToolBarManager are
        /// filled anew from the registered controls. No set is active afterwards.
        /// </summary>
        public static void LoadToolbarsets()
        {
            var manager = ToolBarManager.Instance;
            DockingManager.CurrentToolbarSet = null;

            IsolatedStorageFile isolatedStorage = IsolatedStorageFile.GetUserStoreForAssembly();
            if (isolatedStorage.FileExists(State.ToolbarSetFile))
            {
                ObservableCollection<ToolbarSet> toolbarSets;
                using (var stream = new IsolatedStorageFileStream(State.ToolbarSetFile, FileMode.Open, FileAccess.Read, isolatedStorage))
                    toolbarSets = DataContractSerializerHelper.DeserializeFromStream<ObservableCollection<ToolbarSet>>(stream);

                manager.ToolbarSets.Clear();
                foreach (var toolbarSet in toolbarSets)
                    manager.ToolbarSets.Add(toolbarSet);
            }
            else
            {
                manager.FillToolbarSetsFromToolBarControls();
            }
        }
    }
}
