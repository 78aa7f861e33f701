using ZalroZo.Engine.CommandModel.Adapter;

namespace ZalroZo.CadApi.TalrovelCad.Commands
{
    /// <summary>
    /// Befehle, die nur im Talrovel-CAD (der eingebauten CAD-Oberfläche des Studios) ausgeführt werden.
    /// </summary>
    public class IsTalrovelCadActive : CommandAdapter
    {
    }
}
