namespace Talrovel.Product.Reports.Materialauszug.ExportFilter
{
    /// <summary>
    /// Base for export formats. The setter of Name is private, so each subclass fixes its name once
    /// through the constructor.
    /// </summary>
    public abstract class ExportFilter
    {
        public string Name { get; private set; }

        public ExportFilter(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Alle notwendigen ExportFilter
        /// </summary>
        /// <param name="stückliste">Alle Informationen zur Stückliste, Artikel, Bauteile, Montagezeiten usw.</param>
        /// <param name="fileName">Der Dateiname in welchen exportiert werden soll</param>
        public abstract void ExportiereMaterialAuszug(Stückliste stückliste, string fileName);
    }
}
