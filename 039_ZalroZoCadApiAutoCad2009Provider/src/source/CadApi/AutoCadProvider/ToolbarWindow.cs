using System.Windows;

namespace ZalroZo.CadApi.AutoCadProvider
{
    /// <summary>
    /// The window of the studio's toolbar beside the embedded AutoCAD.
    /// </summary>
    public class ToolbarWindow : Window
    {
    }
}
