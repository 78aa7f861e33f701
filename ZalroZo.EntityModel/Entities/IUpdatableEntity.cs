namespace ZalroZo.EntityModel.Entities
{
    /// <summary>
    /// Ein Objekt, das aus den Daten eines anderen Programms (z.B. der Rohrnetzberechnung) nachgeladen wird.
    /// </summary>
    public interface IUpdatableEntity
    {
    }
}
