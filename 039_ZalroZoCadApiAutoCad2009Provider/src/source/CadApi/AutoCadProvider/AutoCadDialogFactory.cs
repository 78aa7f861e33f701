using ZalroZo.Engine.ViewModels;

namespace ZalroZo.CadApi.AutoCadProvider
{
    /// <summary>
    /// Creates the studio's dialogs over the embedded AutoCAD.
    /// </summary>
    public class AutoCadDialogFactory : StudioDialogFactory
    {
    }
}
