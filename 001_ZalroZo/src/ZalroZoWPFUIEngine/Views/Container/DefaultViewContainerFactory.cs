/*
 * Creates the docking containers for views, and every view goes into the same place: the first
 * RadPaneGroup in the document host of the wrapped RadDocking. The returned DefaultViewContainer
 * keeps this factory as its Factory.
 */
using System.Linq;
using Telerik.Windows.Controls;
using ZalroZo.Engine.DocumentModel;
using ZalroZo.UI.WPF.Services.Docking;

namespace ZalroZo.UI.WPF.Views.Container
{
    /// <summary>
    /// Legt die Container der Views im DockingManager der Anwendung an: jede View in einem Fenster im Dokumentbereich.
    /// </summary>
    public class DefaultViewContainerFactory : IViewContainerFactory
    {
        private readonly DockManagerWrapper _dockingManager;

        public DefaultViewContainerFactory(DockManagerWrapper dockingManager, IDocumentHostApplication application)
        {
            _dockingManager = dockingManager;
            Application = application;
        }

        public IDocumentHostApplication Application { get; private set; }

        public IViewContainer CreateViewContainer(BaseView view)
        {
            RadDocking docking = _dockingManager.DockingManager;
            // The document host must be a RadSplitContainer holding at least one RadPaneGroup.
            // Otherwise the cast throws InvalidCastException or First throws
            // InvalidOperationException.
            RadPaneGroup documents = ((RadSplitContainer)docking.DocumentHost).Items.OfType<RadPaneGroup>().First();
            return new DefaultViewContainer(this, docking, documents, view);
        }
    }
}
