using System.Text;

namespace EasyLinkBusiness.DTO.CRM
{
    public class MemberJobReconcilliationExportDTO
    {

        public MemberJobReconcilliationExportDTO()
        {
        }


        [Column("Job No", 15)]
        public string JobNo { get; set; }
        [Column("EasyBuild ID", 15)]
        public string ProjectID { get; set; }
        [Column("Create Date", 15)]
        public string CreateDate { get; set; }
        [Column("Create Time", 15)]
        public string CreateTime { get; set; }
        [Column("Caller Name", 30)]
        public string CallerName { get; set; }
        [Column("Suburb", 20)]
        public string Suburb { get; set; }
        [Column("Job Type", 20)]
        public string JobType { get; set; }
        [Column("Sub-Contractor", 40)]
        public string VendorName { get; set; }
        [Column("Technician", 30)]
        public string Technician { get; set; }
        [Column("Further Works", 20)]
        public string Quote { get; set; }
        [Column("Address", 35)]
        public string Address { get; set; }
        [Column("Caller Phone", 15)]
        public string CallerPhone { get; set; }
        [Column("Caller Email", 40)]
        public string CallerEmail { get; set; }
        [Column("Dispatch Time", 15)]
        public string DispatchTime { get; set; }
        [Column("Enroute Time", 15)]
        public string EnrouteTime { get; set; }
        [Column("Arrival Time", 15)]
        public string ArrivalTime { get; set; }
        [Column("Response Time (mins)", 22)]
        public string ResponseTime { get; set; }
        [Column("Completed Date", 15)]
        public string CompletedDate { get; set; }
        [Column("Completed Time", 15)]
        public string CompletedTime { get; set; }
        [Column("JC_Code", 15)]
        public string CompletionCode { get; set; }
        [Column("Triage Fee", 15)]
        public string TriageAmount { get; set; }
        [Column("Callout Fee", 15)]
        public string CalloutAmount { get; set; }
        [Column("On Van Materials", 15)]
        public string PartsAmount { get; set; }
        [Column("Job Amount", 15)]
        public string JobAmount { get; set; }
        [Column("Status", 15)]
        public string Status { get; set; }
        [Column("Client Company", 30)]
        public string ClientCompany { get; set; }
        [Column("Work Type", 15)]
        public string WorkType { get; set; }
        [Column("Job Source", 20)]
        public string JobSource { get; set; }
        [Column("Product", 15)]
        public string ProductName { get; set; }
        [Column("Postcode", 15)]
        public string Postcode { get; set; }
        [Column("Callout Type", 15)]
        public string CalloutType { get; set; }
        [Column("Client Member Number", 25)]
        public string ClientMemberNo { get; set; }
        [Column("Subscription ID", 20)]
        public string MemberID { get; set; }
        [Column("Subscription Product ID", 25)]
        public string MemberProductID { get; set; }
        [Column("Active Subscription Callouts", 25)]
        public string ActiveSubsCallouts { get; set; }
        [Column("Product Manager", 25)]
        public string ProductManager { get; set; }

        protected internal string ToCSV()
        {

            StringBuilder sb = new StringBuilder();
            var properties = this.GetType().GetProperties();

            foreach (var propertyInfo in properties)
            {
                sb.Append(Utilities.StringHelper.ToCSVField(propertyInfo.GetValue(this)));
                sb.Append(",");
            }

            sb.Length -= 1;

            return sb.ToString();

        }
    }
}
