namespace ZalroZo.EntityModel.Commands
{
    /// <summary>
    /// Basisklasse der Befehle, die ein Objekt "intelligent" verschieben: das Objekt passt sich und die Objekte, die auf
    /// es verweisen, an die neue Lage seiner Blockreferenz an (<see cref="CadEntity.MoveEntity"/>).
    /// </summary>
    public abstract class SmartMoveEntityCommand : CadEntityCommand
    {
    }
}
