using System.Collections.Generic;

namespace EasyLinkBusiness.KPIData
{
    public partial class Dashboard
    {
        /// <summary>
        /// A titled list of KPI report items with an optional single result
        /// </summary>
        public class KPIReport
        {
            public string ReportTitle { get; set; }
            public string ReportDescription { get; set; }
            public List<KPIReportItem> Results { get; set; }
            public decimal ScalarResult { get; set; }
            public string ScalarResultString { get; set; }
        }

        public class KPIReportCollection : List<KPIReportItem>
        {
        }
    }
}
