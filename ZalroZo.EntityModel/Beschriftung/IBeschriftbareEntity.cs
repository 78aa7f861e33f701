namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Ein Objekt der Zeichnung, das eine Beschriftung bekommen kann.
    /// </summary>
    public interface IBeschriftbareEntity
    {
    }
}
