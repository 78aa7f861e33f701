/*
 * Generic options dialog view model over a repository of TOption values. Setting
 * RepositoryFileName points the repository at that file and rebuilds TreeItems from every stored
 * option that carries an OptionenEditorTreeItemAttribute, pairing each one with a panel view model
 * from the factory. OK saves the repository's changes.
 */
namespace ZalroZo.UI.WPF.Views.Dialogs.StandardDialogs
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;
    using ZalroZo.Engine;
    using ZalroZo.UI.WPF.ViewModels;
    using Talrovel.Services.UserInterface.ViewModels;

    public class OptionenEditorDialogViewModel<TOption>: OptionenEditorDialogViewModel
    {
        private readonly IViewModelFactory _viewModelFactory;
        
        private string _repositoryFileName;
        private string _header;
        private ImageSource _image;

        public OptionenEditorDialogViewModel(IRepository<TOption> optionenRepository, IViewModelFactory viewModelFactory)
        {
            _viewModelFactory = viewModelFactory;
            OptionenRepository = optionenRepository;
        }

        public IRepository<TOption> OptionenRepository
        {
            get;
            private set;
        }

        public string Header
        {
            get
            {
                return _header;
            }
            set
            {
                _header = value;
                OnPropertyChanged();
            }
        }

        public ImageSource Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
                OnPropertyChanged();
            }
        }

        public override string RepositoryFileName
        {
            get
            {
                return _repositoryFileName;
            }
            set
            {
                _repositoryFileName = value;
                // The name is stored before the repository is opened, so RepositoryFileName
                // already returns the new value while the tree items are rebuilt.
                OpenRepository(value);
            }
        }

        public void OpenRepository(string filename)
        {
            OptionenRepository.FileName = filename;
            // Assigning TreeItems raises its change notification, and anything listening rebuilds
            // from the new items.
            TreeItems = GetTreeItems();
        }

        protected IEnumerable<OptionenTreeItem> GetTreeItems()
        {
            // The query is deferred, so each enumeration of the result calls GetAll and the
            // factory again and creates new panel view models. Because inherit is true, the
            // attribute may come from a base type, and options without the attribute are left out
            // of the tree.
            IEnumerable<OptionenTreeItem> treeItems =
                from o in OptionenRepository.GetAll()
                let attrPanelName = o.GetType().GetCustomAttributes(typeof(OptionenEditorTreeItemAttribute), true).FirstOrDefault() as OptionenEditorTreeItemAttribute
                where attrPanelName != null
                select new OptionenTreeItem(attrPanelName.Category, attrPanelName.Name, attrPanelName.Description, attrPanelName.Priority, GetViewModel(o));

            return treeItems;
        }

        protected override void Ok()
        {
            // All pending repository changes are written when OK is confirmed.
            OptionenRepository.SaveChanges();
        }

        protected override bool CanOk()
        {
            return true;
        }

        /// <summary>
        /// Gibt an, ob e Item des Baumes editiert werden kann!
        /// </summary>
        public bool IsEditable
        {
            get
            {
                return true;
            }
        }

        private OptionenEditorPanelViewModel GetViewModel(TOption option)
        {
            // The cast yields null when the factory returns null or a view model of another type,
            // which leaves the tree item without a panel.
            return _viewModelFactory.TryResolveViewModel(option) as OptionenEditorPanelViewModel;
        }
    }
}
