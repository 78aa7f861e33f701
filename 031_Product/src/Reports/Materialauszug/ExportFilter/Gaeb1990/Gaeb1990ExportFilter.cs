/*
 * Exports a Stückliste as a GAEB 1990 file. It starts progress reporting sized to the position
 * count, then lets LeistungsVerzeichnisÜbergabe81 build every record in memory while advancing
 * progress. Finally it has that object write the file to fileName.
 */
using System;
using System.Linq;
using Talrovel.Services.UserInterface;
using ZalroZo.Engine.Services;
namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Gaeb1990
{
    public class Gaeb1990ExportFilter : ExportFilter
    {
        private readonly IProgressIndicator _progressIndicator;

        #region Properties

        public KurzLang KurzLang { get; set; }

        #endregion

        public Gaeb1990ExportFilter(IProgressIndicator progressIndicator)
            : base("GAEB1990")
        {
            _progressIndicator = progressIndicator;
        }

        public override void ExportiereMaterialAuszug(Stückliste stückliste, string fileName)
        {
            // This count sets the progress range that the builder advances once per position, so
            // Positionen must yield the same items both times it is enumerated.
            _progressIndicator.StartWork("Exportiere GAEB 1990", stückliste.Positionen.Count());
            var lv = new LeistungsVerzeichnisÜbergabe81(stückliste, _progressIndicator);

            lv.Write(fileName);
        }
    }
}
