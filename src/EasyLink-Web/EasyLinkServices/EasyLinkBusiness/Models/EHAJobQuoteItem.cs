using System;
using System.Diagnostics.CodeAnalysis;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAJobQuoteItem : EntityBase
    {
        public System.Int32 ID { get; set; }
        public System.Int32 QuoteHeaderID { get; set; }
        public System.String Description { get; set; }
        public System.Int32 QuoteItemTypeID { get; set; }
        public System.Decimal ClientUnitAmount { get; set; }
        public System.Decimal VendorUnitAmount { get; set; }
        public System.Decimal Quantity { get; set; }
        public System.Int32 InsertedByID { get; set; }
        public System.DateTime InsertedDate { get; set; }
        public Nullable<int> ClientProductID { get; set; }
        public virtual EHAJobQuoteHeader EHAJobQuoteHeader { get; set; }
        public virtual MenuEHAClientProduct MenuEHAClientProduct { get; set; }
        public virtual MenuDALDEFENQuoteItemType MenuDALDEFENQuoteItemType { get; set; }
        public virtual Users Users { get; set; }
    }
}
