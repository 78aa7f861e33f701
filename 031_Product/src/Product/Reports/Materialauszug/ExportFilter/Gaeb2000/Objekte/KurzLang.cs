/*
 * Text-scope choices numbered 1–3; the default value 0 matches no member.
 */
namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb2000.Objekte
{
    public enum KurzLang
    {
        KurzUndLangText=1, NurKurzText=2, NurLangText=3
    }
}
