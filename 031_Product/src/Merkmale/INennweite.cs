/*
 * Contract exposing a single read-write double Nennweite property.
 */
namespace Talrovel.Product.Merkmale
{
    public interface INennweite
    {
        double Nennweite { get; set; }
    }
}
