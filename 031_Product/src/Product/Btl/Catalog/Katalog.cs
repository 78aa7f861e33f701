namespace Talrovel.Product.Btl.Catalog
{
    /// <summary>
    /// Ein Artikelkatalog (eine aus Datanorm importierte *.katalog Datei).
    /// </summary>
    public class Katalog
    {
    }
}
