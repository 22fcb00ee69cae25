namespace EasyLinkBusiness.CRMData
{
    using System;
    
    public class DiscountVoucherCode : UOWPatternLib.EntityBase
    {
        public int ID { get; set; }
        public int ClientCompanyID { get; set; }
        public int MenuMemberSourceID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int MenuDiscountTypeID { get; set; }
        public decimal Value { get; set; }
        public bool PublicAccess { get; set; }
        public bool Status { get; set; }
        public int InsertedByID { get; set; }
        public System.DateTime InsertedDate { get; set; }
        public Nullable<System.DateTime> ExpiryDate { get; set; }
    
        public virtual MenuDiscountType MenuDiscountType { get; set; }
        public virtual MenuMemberSource MenuMemberSource { get; set; }
    }
}
