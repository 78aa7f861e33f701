/*
 * Declares printing of a report model by default, by report id or by explicit layout, plus listing
 * and managing layouts.
 */
using System.Collections.Generic;

namespace Talrovel.Services.Reporting
{
    public interface IPrintService
    {
        IEnumerable<ReportLayout> GetReportLayouts(object reportModel);

        void PrintReport(object reportModel);

        void PrintReport(object reportModel, string reportId);

        void PrintReport(object reportModel, ReportLayout reportLayout);

        void VerwalteReportLayouts(object reportModel);
    }
}
