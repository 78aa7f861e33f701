/*
 * Plain data holder describing one report layout: id, display name, model type, layout file and
 * description.
 */
using System;

namespace Talrovel.Services.Reporting
{
    public class ReportLayout
    {
        public string ReportId { get; set; }

        public string LocalizedName { get; set; }

        public Type ReportModelType { get; set; }

        public string LayoutFileName { get; set; }

        public string Description { get; set; }
    }
}
