namespace EasyLinkBusiness.DomainObjectServices.CRM
{
    /// <summary>
    /// A small data group for query projections: an ID, a code, a name and an address
    /// </summary>
    public class dg<TID, TCode, TName, TAddress>
    {
        public TID ID { get; set; }
        public TCode Code { get; set; }
        public TName Name { get; set; }
        public TAddress AddressID { get; set; }
    }
}
