namespace EasyLinkBusiness.CRMData
{
    using System;
    
    public partial class MemberJob
    {
        public int ID { get; set; }
        public int MemberID { get; set; }
        public int MemberProductID { get; set; }
        public int JobID { get; set; }
        public Nullable<System.DateTime> ExportedDate { get; set; }
        public System.DateTime InsertedDate { get; set; }
        public int InsertedByID { get; set; }

        public virtual Member Member { get; set; }
        public virtual Member Member1 { get; set; }
        public virtual MemberProduct MemberProduct { get; set; }
        public virtual MemberProduct MemberProduct1 { get; set; }
    }
}
