/*
 * Keeps the navigation state of a wizard: a main page, a depth-first flat list of that page and
 * all its descendants, the active page, and the commands the view binds to for next, previous,
 * finish, cancel and help. Setting MainPage rebuilds the flat list and makes the main page active.
 * Next and previous step through the enabled pages in list order and leave out summary pages
 * unless the summary is shown. Closing tells the active page of completion or cancel and then
 * raises CloseWizard, with Result saying which.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Talrovel.Util.Patterns.MVVM;
using Talrovel.Util.WPF.Wizards.ViewModels;


namespace Talrovel.Util.WPF.Wizards
{
    public class WizardBase : INotifyPropertyChanged
    {
        // private fields ----------------------------------------------------------------------------------
        private WizardPageViewModel _activePage;
        private WizardPageViewModel _mainPage;
        private bool _showWizardSummery;
        /// <summary>
        /// Set before close notifications so that derived classes can tell a close the wizard
        /// started from one made by the user.
        /// </summary>
        protected bool _wizardClosed;
        

        // public fields -----------------------------------------------------------------------------------
        protected readonly List<WizardPageViewModel> _flattenWizardPages = new List<WizardPageViewModel>();

        public WizardBase()
        {
            CancelCommand = new DelegateCommand(cancel);
            // Finalize, next and previous have predicates that decide whether their buttons are
            // enabled; cancel and help are always available.
            FinalizeCommand = new DelegateCommand(finalize, canExecuteFinalize);
            HelpCommand = new DelegateCommand(showHelp);
            NextPageCommand = new DelegateCommand(nextPage, canExecuteNextPage);
            PrevPageCommand = new DelegateCommand(prevPage, canExecutePrevPage);
        }

        public WizardPageViewModel ActivePage
        {
            get { return _activePage; }
            set
            {
                _activePage = value;
                // The activation hook and notifications run every time, even if the same page is
                // set again.
                OnActivePageChanged();
            }
        }


        public ICommand CancelCommand { get; set; }


        public ICommand FinalizeCommand { get; set; }


        public ICommand HelpCommand { get; set; }


        public IEnumerable<WizardPageViewModel> FlattenPageList
        {
            get { return _flattenWizardPages; }
        }


        public WizardPageViewModel MainPage
        {
            get { return _mainPage; }
            set
            {
                _mainPage = value;
                RefreshPages();
                // The flat list has to be rebuilt before activation so that navigation and
                // listeners see the new pages.
                ActivePage = _mainPage;
            }
        }


        public ICommand NextPageCommand { get; set; }


        public ICommand PrevPageCommand { get; set; }


        public bool Result { get; set; }


        public bool ShowWizardSummary
        {
            get
            {
                // Returns false whenever no enabled summary page exists, whatever value was
                // stored.
                bool exist = _flattenWizardPages.Any(p => p is SummaryPageViewModel && p.IsEnabled);
                if (!exist) return false;
                return _showWizardSummery;
            }
            set { _showWizardSummery = value; }
        }


        public string Title
        {
            get { return MainPage.Title; }
        }


        public virtual Visibility VisibilityOfModalControls
        {
            get { return Visibility.Collapsed; }
        }


        public virtual Visibility VisibilityOfNoneModalControls
        {
            get { return Visibility.Collapsed; }
        }


        // public methods ----------------------------------------------------------------------------------
        public event EventHandler ActivePageChanged;

        public event EventHandler CloseWizard;

        public event PropertyChangedEventHandler PropertyChanged;


        public virtual void ExecuteUserAction(Action action)
        {
            action();
        }

        public void ShowNextPageOrFinally()
        {
            nextPage();
        }


        // protected methods -------------------------------------------------------------------------------
        protected void Close(bool result)
        {
            Result = result;
            // Close(false) only stores the result; it neither marks the wizard closed nor notifies
            // anyone.
            if (result)
            {
                _wizardClosed = true;
                OnCloseWizard();
            }
        }


        private void CreateFlattenPageList()
        {
            _flattenWizardPages.Clear();
            foreach (WizardPageViewModel page in _mainPage.SubPages)
                RegisterFlattenPage(page);
        }


        private WizardPageViewModel GetNextPage()
        {
            if (_flattenWizardPages.Count == 0) return null;

            // find en pages
            var enable = _flattenWizardPages.Where(pageViewModel =>  pageViewModel.IsEnabled == true && (ShowWizardSummary || !(pageViewModel is SummaryPageViewModel)));
            if (!enable.Any()) return null;

            // find next page
            int index = 0;
            foreach (WizardPageViewModel page in enable)
            {
                // Example: with enabled list A, B, C and B active, the result is C; with C active
                // it is null, which disables Next on the last page. An active page that is not in
                // the list also gives null.
                if (page.IsEnabled && page == ActivePage)
                    if (index < enable.Count() - 1)
                        return enable.ElementAt(index + 1);
                index++;
            }
            return null;
        }


        private WizardPageViewModel GetPrevPage()
        {
            if (_flattenWizardPages.Count == 0) return null;

            // find en pages
            var enable = _flattenWizardPages.Where(pageViewModel => pageViewModel.IsEnabled == true && (ShowWizardSummary || !(pageViewModel is SummaryPageViewModel)));
            if (!enable.Any()) return null;

            // find previous page
            int index = 0;
            foreach (WizardPageViewModel page in enable)
            {
                // Example: with enabled list A, B, C and B active, the result is A; with A active
                // it is null, which disables Previous on the first page.
                if (page.IsEnabled && page == ActivePage)
                    if (index > 0)
                        return enable.ElementAt(index - 1);
                index++;
            }
            return null;
        }


        private void OnActivePageChanged()
        {
            // The page's hook runs before listeners hear of the change, so they see any state it
            // sets.
            _activePage.OnActivatePage();
            OnPropertyChanged("ActivePage");
            if (ActivePageChanged != null)
                ActivePageChanged(this, new EventArgs());
        }


        protected void OnCloseWizard()
        {
            // Only the active page is told directly; its base implementation passes the notice on
            // to its own children.
            if (Result)
                ActivePage.OnWizardCompleted();
            else
                ActivePage.OnWizardCanceled();

            if (CloseWizard != null)
                CloseWizard(this, new EventArgs());
        }


        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        private void RefreshPages()
        {
            _flattenWizardPages.Clear();
            // The walk starts at the main page, so the main page is the first entry and can be
            // stepped to like any other page.
            RegisterFlattenPage(_mainPage);
            OnPropertyChanged("FlattenPageList");
        }


        private void RegisterFlattenPage(WizardPageViewModel page)
        {
            // Every registered page gets this wizard, including pages added to a collection before
            // their parent had one.
            page.Wizard = this;
            _flattenWizardPages.Add(page);
            
            // Preorder walk. Example: main page M with children A (holding A1 and A2) and B gives
            // M, A, A1, A2, B.
            foreach (WizardPageViewModel subPage in page.SubPages)
                RegisterFlattenPage(subPage);
        }


        private bool canExecuteFinalize()
        {
            if (ShowWizardSummary)
            {
                // When a summary is shown, its check of all enabled non-summary pages decides.
                // Otherwise every leaf page in the list must be valid, enabled or not.
                SummaryPageViewModel summary = _flattenWizardPages.FirstOrDefault(p => p is SummaryPageViewModel && p.IsEnabled == true) as SummaryPageViewModel;
                if (summary != null)
                    return summary.IsPageValid();
            }

            var valid = _flattenWizardPages.Where(p => p.SubPages.Count() == 0);
            return valid.All(p => p.IsValid);
        }


        private bool canExecuteNextPage()
        {
            WizardPageViewModel nextPage = GetNextPage();
            // Next needs the current page to be valid; the target page is not checked.
            return nextPage != null && ActivePage.IsPageValid();
        }


        private bool canExecutePrevPage()
        {
            WizardPageViewModel prevPage = GetPrevPage();
            // Previous checks the target page instead of the current one.
            return prevPage != null && prevPage.IsPageValid();
        }


        // implementation
        protected virtual void showHelp()
        {
            // Sends the standard Help command to the focused element, with the active page as the
            // parameter.
            ApplicationCommands.Help.Execute(ActivePage, Keyboard.FocusedElement);
        }


        protected virtual void cancel()
        {
            _wizardClosed = true;
            OnCloseWizard();
        }


        protected virtual void finalize()
        {
            Close(true);
        }


        private void nextPage()
        {
            // The active page is told of completion before the move, and it is told even when
            // there is no next page.
            ActivePage.OnWizardCompleted();
            WizardPageViewModel nextPage = GetNextPage();
            if (nextPage == null) return;
            ActivePage = nextPage;
        }


        private void prevPage()
        {
            // The active page is told of a cancel before going back, and it is told even when
            // there is no previous page.
            ActivePage.OnWizardCanceled();
            WizardPageViewModel prevPage = GetPrevPage();
            if (prevPage == null) return;
            ActivePage = prevPage;
        }
    }
}
