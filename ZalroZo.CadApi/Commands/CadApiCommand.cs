using ZalroZo.Engine.CommandModel;

namespace ZalroZo.CadApi.Commands
{
    /// <summary>
    /// Basisklasse der Befehle, die auf einer Zeichnung arbeiten.
    /// </summary>
    public abstract class CadApiCommand : StudioCommand
    {
    }
}
