using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAJobQuoteHeader : EntityBase
    {
        public EHAJobQuoteHeader()
        {
            this.EHAJobQuoteItem = new HashSet<EHAJobQuoteItem>();
        }

        public System.Int32 ID { get; set; }
        public System.Int32 JobID { get; set; }
        public System.String Description { get; set; }
        public System.Boolean Accepted { get; set; }
        public System.Decimal JobAmount { get; set; }
        public System.Decimal Materials { get; set; }
        public System.Decimal VendorCost { get; set; }
        public System.Int32 InsertedByID { get; set; }
        public System.DateTime InsertedDate { get; set; }
        public virtual Users Users { get; set; }
        public virtual HashSet<EHAJobQuoteItem> EHAJobQuoteItem { get; set; }
        public virtual EHAJobView EHAJobView { get; set; }
    }
}
