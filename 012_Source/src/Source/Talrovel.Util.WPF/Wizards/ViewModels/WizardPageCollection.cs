/*
 * Holds the child pages of one wizard page. Each page added is linked to that parent, given its
 * position and handed the parent's wizard. Pages are only ever appended, so PageIndex equals the
 * page's position in the list. The wizard is copied when the page is added, so a page added before
 * its parent has a wizard gets null until the wizard registers it.
 */
using System.Collections;
using System.Collections.Generic;
using Talrovel.Util.WPF.Wizards.ViewModels;

namespace Talrovel.Util.WPF.Wizards.ViewModels
{
    public class WizardPageCollection : IEnumerable<WizardPageViewModel>
    {
        // private fields ----------------------------------------------------------------------------------
        private readonly List<WizardPageViewModel> _pages;


        // public properties -------------------------------------------------------------------------------
        public WizardPageViewModel ParentPage { get; private set; }


        // public methods ----------------------------------------------------------------------------------
        public WizardPageCollection(WizardPageViewModel parentPage)
        {
            _pages = new List<WizardPageViewModel>();
            ParentPage = parentPage;
        }


        public IEnumerator<WizardPageViewModel> GetEnumerator()
        {
            return _pages.GetEnumerator();
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return _pages.GetEnumerator();
        }


        public void Add(WizardPageViewModel page)
        {
            page.ParentPage = ParentPage;
            // Indexes start at 0: the third page added gets 2.
            page.PageIndex = _pages.Count;
            page.Wizard = ParentPage.Wizard;
            _pages.Add(page);
        }
    }
}
