using ZalroZo.UI.WPF.Views;

namespace ZalroZo
{
    /// <summary>
    /// Eine Tool-View, die das Hauptfenster beim Start anlegt (ohne eigenen Inhalt).
    /// </summary>
    public class BreakpointView : ToolView
    {
    }
}
