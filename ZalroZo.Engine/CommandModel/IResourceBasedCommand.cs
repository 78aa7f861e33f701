using Talrovel.Util.ToolBars.ToolBarControls;

namespace ZalroZo.Engine.CommandModel
{
    /// <summary>
    /// Ein Befehl, der sein Steuerelement für die Werkzeugleisten selbst erzeugt (z.B. aus seinen Ressourcen).
    /// </summary>
    public interface IResourceBasedCommand
    {
        ToolBarControl CreateToolBarControl();
    }
}
