using ZalroZo.Engine.CommandModel.Adapter;

namespace ZalroZo.CadApi.Commands.Adapter
{
    /// <summary>
    /// Der Adapter der Befehle, die nur im internen CAD (VectorDraw) ausgeführt werden.
    /// </summary>
    public class IsInternalCadActive : CommandAdapter
    {
    }
}
