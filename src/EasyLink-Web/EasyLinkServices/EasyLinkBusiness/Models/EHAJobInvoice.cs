using System;
using System.Diagnostics.CodeAnalysis;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAJobInvoice : EntityBase
    {
        public System.Int32 ID { get; set; }
        public System.Int32 JobID { get; set; }
        public System.Int32 ARInvoiceHeaderID { get; set; }
        public System.Boolean IsOpen { get; set; }
        public System.Int32 InsertedByID { get; set; }
        public System.DateTime InsertedDate { get; set; }
        public virtual EHAJobView EHAJobView { get; set; }
    }
}
