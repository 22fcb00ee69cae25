using System;
using System.Diagnostics.CodeAnalysis;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAJobPartsList : EntityBase
    {
        public System.Int32 ID { get; set; }
        public System.Int32 JobID { get; set; }
        public System.Int32 ClientProductID { get; set; }
        public System.String Code { get; set; }
        public System.String Description { get; set; }
        public System.Int32 Quantity { get; set; }
        public System.Boolean IsDeleted { get; set; }
        public System.Int32 InsertedByID { get; set; }
        public System.DateTime InsertedDate { get; set; }
        public virtual MenuEHAClientProduct MenuEHAClientProduct { get; set; }
        public virtual EHAJobView EHAJobView { get; set; }
    }
}
