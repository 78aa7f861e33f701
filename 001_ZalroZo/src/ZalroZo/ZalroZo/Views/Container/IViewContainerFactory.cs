/*
 * Wraps a given view in a new container and exposes the hosting application.
 */
#region

using ZalroZo.Engine.DocumentModel;

#endregion

namespace ZalroZo.UI.WPF.Views.Container
{
	public interface IViewContainerFactory
	{
		IDocumentHostApplication Application { get; }
		IViewContainer CreateViewContainer(BaseView view);
	}
}
