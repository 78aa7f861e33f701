/*
 * Abstract base for a wizard page. It holds a title, an image, an error message, the page's
 * position among its siblings and a collection of child pages, and it raises change notifications
 * for bindable values. Subclasses supply the validity check and the summary text. The wizard reads
 * IsEnabled and IsValid to choose which pages to step through and whether finishing is allowed.
 * Completion and cancel notices travel down the child tree recursively. ViewTitle and ViewImage
 * read the wizard's active page, so they need Wizard set and an active page present.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;


namespace Talrovel.Util.WPF.Wizards.ViewModels
{
    public abstract class WizardPageViewModel : INotifyPropertyChanged
    {
        // private fields ----------------------------------------------------------------------------------
        private readonly WizardPageCollection _subPages;
        private string _errorMessage;
        private ImageSource _image;
        private int _pageIndex;
        private WizardPageViewModel _parentPage;
        private WizardBase _wizard;
        
        
        // public properties -------------------------------------------------------------------------------
        public bool CancelOnWizardCompleted { get; set; }


        public virtual bool CanActivateNextPage()
        {
            return true;
        }


        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }


        public ImageSource Image
        {
            get { return _image; }
            set
            {
                _image = value;
                OnPropertyChanged("Image");
            }
        }


        public bool IsEnabled
        {
            get { return IsPageEnabled(); }
        }


        public bool IsValid
        {
            get
            {
                // A page with children counts as valid itself; the wizard checks its leaf pages on
                // their own.
                if (SubPages.Count() > 0) return true; 
                return IsPageValid();
            }
        }


        public int PageIndex
        {
            get { return _pageIndex; }
            set
            {
                _pageIndex = value;
                OnPropertyChanged("PageIndex");
                // ViewImage and ViewTitle read the active page's PageIndex, so they are announced
                // again whenever an index changes.
                OnPropertyChanged("ViewImage");
                OnPropertyChanged("ViewTitle");
            }
        }


        public WizardPageViewModel ParentPage
        {
            get { return _parentPage; }
            internal set { _parentPage = value; }
        }


        public WizardPageCollection SubPages
        {
            get { return _subPages; }
        }


        public string Title { get; private set; }


        public ImageSource ViewImage
        {
            get
            {
                WizardPageViewModel activePage = Wizard.ActivePage;
                if (activePage.SubPages.Count() == 0) return activePage.Image;
                // For a page with children, its own PageIndex picks the child to show. Example: an
                // active page with index 1 and three children shows the second child's image.
                return activePage.SubPages.ElementAt(activePage.PageIndex).Image;
            }
        }


        public string ViewTitle
        {
            get
            {
                WizardPageViewModel activePage = Wizard.ActivePage;
                if (activePage.SubPages.Count() == 0) return activePage.Title;
                return activePage.SubPages.ElementAt(activePage.PageIndex).Title;
            }
        }


        public WizardBase Wizard
        {
            get { return _wizard; }
            internal set { _wizard = value; }
        }

        // expose abstract methods -------------------------------------------------------------------------
        protected internal abstract string GetSummaryText();
        /// <summary>
        /// The wizard calls this directly to gate Next and Previous, and the summary page calls it
        /// to gate Finish.
        /// </summary>
        protected internal abstract bool IsPageValid();

        
        // virtual methods ---------------------------------------------------------------------------------
        protected internal virtual bool IsPageEnabled()
        {
            return true;
        }


        protected internal virtual void OnActivatePage()
        {
        }


        // public methods ----------------------------------------------------------------------------------
        public event PropertyChangedEventHandler PropertyChanged;


        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        protected internal virtual void OnWizardCanceled()
        {
            // Passes cancel down depth first so every descendant is notified; an override has to
            // call the base to keep that behaviour.
            foreach (WizardPageViewModel page in SubPages)
                page.OnWizardCanceled();
        }


        protected internal virtual void OnWizardCompleted()
        {
            // Passes completion down depth first in the same way as cancel.
            foreach (WizardPageViewModel page in SubPages)
                page.OnWizardCompleted();
        }
        

        // protected methods -------------------------------------------------------------------------------
        protected WizardPageViewModel(string title)
        {
            Title = title;
            // The collection takes this page as parent so that children added to it point back
            // here.
            _subPages = new WizardPageCollection(this);
            CancelOnWizardCompleted = true;
        }
    }
}
