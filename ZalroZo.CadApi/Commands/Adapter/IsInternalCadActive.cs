using ZalroZo.Engine.CommandModel.Adapter;

namespace ZalroZo.CadApi.Commands.Adapter
{
    /// <summary>
    /// Befehle, die nur mit dem internen CAD des Studios (nicht in AutoCAD) ausgeführt werden.
    /// </summary>
    public class IsInternalCadActive : CommandAdapter
    {
    }
}
