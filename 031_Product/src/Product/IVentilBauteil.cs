/*
 * Contract exposing a single read-write integer DN property.
 */
namespace Talrovel.Product
{
    public interface IVentilBauteil
    {
        int DN { get; set; }
    }
    
}
