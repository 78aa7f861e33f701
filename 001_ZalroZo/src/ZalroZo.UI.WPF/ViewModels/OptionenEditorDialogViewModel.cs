/*
 * Abstract base for options dialog view models. It holds the tree items and the selected item,
 * raising a change notification on each set, and leaves the repository file name to subclasses.
 */
namespace ZalroZo.UI.WPF.ViewModels
{
    using System.Collections.Generic;
    using ZalroZo.Engine.ViewModels;
    using ZalroZo.UI.WPF.Views.Dialogs.StandardDialogs;

    public abstract class OptionenEditorDialogViewModel : TalrovelDialogViewModel
    {
        private IEnumerable<OptionenTreeItem> _treeItems;
        private OptionenTreeItem _selectedTreeItem;

        /// <summary>
        /// In the generic subclass, setting this opens the repository and rebuilds TreeItems.
        /// </summary>
        public abstract string RepositoryFileName
        {
            get;
            set;
        }

        public IEnumerable<OptionenTreeItem> TreeItems
        {
            get
            {
                return _treeItems;
            }
            set
            {
                _treeItems = value;
                OnPropertyChanged();
            }
        }
        
        public OptionenTreeItem SelectedTreeItem
        {
            get
            {
                return _selectedTreeItem;
            }
            set
            {
                _selectedTreeItem = value;
                OnPropertyChanged();
            }
        }
                
        public bool IsValid
        {
            get
            {
                // Always true, so this class keeps no validation state.
                return true;
            }
        }

        /// <summary>
        /// Gibt an, ob die Optionen gespeichert werden dürfen.
        /// </summary>
        /// <returns><c>true</c>, wenn die Optionen gespeichert werden dürfen, sonst <c>false</c></returns>
        protected override bool CanOk()
        {
            // Returning true means this class never blocks the OK action.
            return true;
        }
    }
}
