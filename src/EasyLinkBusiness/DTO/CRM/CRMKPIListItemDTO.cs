namespace EasyLinkBusiness.DTO.CRM
{
    /// <summary>
    /// A CRM dashboard KPI in a list: its ID, name, and whether it drills down to child KPIs
    /// </summary>
    public class CRMKPIListItemDTO
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public bool IsDrillDown { get; set; }
    }
}
