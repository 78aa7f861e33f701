/*
 * Four node kinds numbered 0–3, so Los is the default value.
 */
namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb2000.Objekte
{
    public enum Typ
    {
        Los = 0,
        LVStufe = 1,
        Position = 2,
        Index = 3
    }
}
