/*
 * Record type that keeps the blank 80-column line and stores a null Satznummer, whatever is
 * passed.
 */
namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990.ZeilenArten
{
    class ZaT0 : Za
    {
        public ZaT0(string satznummer)
            : base(null)
        {
            
        }
    }
}
