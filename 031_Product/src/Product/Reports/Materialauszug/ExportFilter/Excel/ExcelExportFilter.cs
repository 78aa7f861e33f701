/*
 * An internal ExportFilter named "ExcelExportFilter" whose export method throws
 * NotImplementedException.
 */
using System;

namespace Talrovel.Product.Reports.Materialauszug.ExportFilter.Excel
{
    class ExcelExportFilter : ExportFilter
    {
        public ExcelExportFilter()
            : base("ExcelExportFilter")
        {
        }

        public override void ExportiereMaterialAuszug(Stückliste stückliste, string fileName)
        {
            throw new NotImplementedException();
        }
    }
}
