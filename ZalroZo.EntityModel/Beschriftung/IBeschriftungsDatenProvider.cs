namespace ZalroZo.EntityModel.Beschriftung
{
    /// <summary>
    /// Liefert die Werte, mit denen die Beschriftung eines Objekts gefüllt wird.
    /// </summary>
    public interface IBeschriftungsDatenProvider
    {
    }
}
