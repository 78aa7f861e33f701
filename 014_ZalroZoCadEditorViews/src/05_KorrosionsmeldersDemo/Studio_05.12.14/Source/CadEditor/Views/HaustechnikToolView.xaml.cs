/*
 * Stretches the control of a view document to fill this tool view when the content changes, and
 * shows the view only while the project's active document is a view document.
 */
using Talrovel.FlowDesigner.Toolviews;
using System.Windows;
using Talrovel.Projects.Documents;
using ZalroZo.UI.WPF.Views;

namespace ZalroZo.CadEditor.Views
{
	public partial class HaustechnikToolView : ToolView
	{
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            // The check uses ContentDocument, not newContent; for any other document the control's
            // alignment is left as it is.
            if (ContentDocument is ViewDocument)
            {
                (ContentDocument as ViewDocument).ControlProvider.Control.HorizontalAlignment = HorizontalAlignment.Stretch;
                (ContentDocument as ViewDocument).ControlProvider.Control.VerticalAlignment = VerticalAlignment.Stretch;
            }
            base.OnContentChanged(oldContent, newContent);
        }
        private void Projects_ActiveDocumentChanged(object sender, Engine.DocumentModel.DocumentEventArgs e)
        {
            // Hidden, unlike Collapsed, still keeps the view's layout space.
            Visibility = Talrovel.Projects.Projects.ActiveDocument is ViewDocument ? Visibility.Visible : Visibility.Hidden;
        }
    }
}
