namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990
{
    /// <summary>
    /// Gaeb Textlänge
    /// </summary>
    public enum KurzLang
    {
        /// <summary>
        /// Kurztext
        /// </summary>
        K,
        /// <summary>
        /// Langtext
        /// </summary>
        L
    }

}
