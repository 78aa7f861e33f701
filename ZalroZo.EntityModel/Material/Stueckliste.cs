namespace ZalroZo.EntityModel.Material
{
    /// <summary>
    /// Der Materialauszug (die Stückliste) eines Objekts der Zeichnung.
    /// </summary>
    public class Stueckliste
    {
    }
}
