/*
 * Extends IBauteilMerkmale and INennweite with a RohrArt string and a double Länge.
 */
namespace Talrovel.Product.Merkmale
{
    public interface IRohr : IBauteilMerkmale, INennweite
    {
        string RohrArt { get; set; }
        double Länge { get; set; }
    }
}
