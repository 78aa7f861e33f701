// Stand-in for Telerik's RadDocumentPane (Telerik UI for WPF is not served by any registry).
namespace Telerik.Windows.Controls
{
    /// <summary>
    /// A pane in the document host of a <see cref="RadDocking"/>.
    /// </summary>
    public class RadDocumentPane : RadPane
    {
    }
}
