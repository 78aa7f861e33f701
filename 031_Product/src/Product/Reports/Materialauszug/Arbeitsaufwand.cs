/*
 * Holds two integer effort figures, Montage and Fertigung.
 */
namespace Talrovel.Product.Reports.Materialauszug
{
    public class Arbeitsaufwand
    {
        public int Montage { get; set; }
        public int Fertigung { get; set; }
    }
}
