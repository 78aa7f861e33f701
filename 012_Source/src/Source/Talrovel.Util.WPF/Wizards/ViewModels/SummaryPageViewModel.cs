/*
 * A wizard page that builds a text summary of the other enabled leaf pages in the wizard's
 * flattened page list, with one line per page. It counts as valid only when every enabled
 * non-summary page is valid. It reads Wizard, which is set when the page is added to a collection
 * or registered by the wizard.
 */
using System.Linq;


namespace Talrovel.Util.WPF.Wizards.ViewModels
{
    public class SummaryPageViewModel : WizardPageViewModel
    {
        public SummaryPageViewModel(string title)
            : base(title)
        {
        }


        public string SummaryText
        {
            get
            {
                // ShowWizardSummary is also false when no enabled summary page exists, so that
                // case returns the placeholder too.
                if (Wizard.ShowWizardSummary == false) return "No summery";

                if (Wizard.FlattenPageList == null) return "No Summary";

                // Returns the placeholder when this page is the only entry in the list.
                if (!Wizard.FlattenPageList.Any(p => p != this)) return "No Summary";

                return GetSummaryText();
            }
        }


        // public methods ----------------------------------------------------------------------------------
        protected internal override string GetSummaryText()
        {
            string summary = string.Empty;

            var pages = Wizard.FlattenPageList.Where(p => p != this && p.IsEnabled && p.SubPages.Count() == 0);

            foreach (WizardPageViewModel page in pages)
            {
                // Titles are padded to 25 characters so the page summaries line up in a column;
                // longer titles are kept whole.
                summary += page.Title.PadRight(25);
                summary += "  ";
                summary += page.GetSummaryText();
                summary += "\r\n";
            }

            // Drops the line break added after the last page; if there are no pages, the result is
            // an empty string.
            return summary.TrimEnd(new[] { '\r', '\n' });
        }


        protected internal override bool IsPageValid()
        {
            // Pages that have children take part here, but their IsValid is always true, so in
            // practice only leaf pages can fail this check.
            var p2 = Wizard.FlattenPageList.FirstOrDefault(p => !(p is SummaryPageViewModel) && p.IsEnabled == true && p.IsValid == false);
            return p2 == null;
        }
    }
}
