namespace Talrovel.Product.Merkmale
{
    /// <summary>
    /// Die Merkmale eines Bauteils, zu denen die Regeln der Produktplatzierung passende Artikel suchen.
    /// </summary>
    public interface IBauteilMerkmale
    {
    }
}
