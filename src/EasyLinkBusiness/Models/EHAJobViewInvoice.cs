using System;
using System.Xml.Serialization;
using System.Data.SqlClient;
using UOWPatternLib;
using System.Diagnostics;

namespace EasyLinkBusiness.Models
{
    public class EHAJobViewInvoice : EntityBase
    {
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _InvoiceNumber;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _InvoiceDate;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<double> _TotalInvoiced;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<double> _TotalGST;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Notes;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _AddedBy;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _AddedDate;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<bool> _Status;

        public EHAJobViewInvoice()
        {
        }
    
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    
        public string InvoiceNumber
        {
            get { return _InvoiceNumber; }
            set { _InvoiceNumber = value; }
        }
    
        public Nullable<System.DateTime> InvoiceDate
        {
            get { return _InvoiceDate; }
            set { _InvoiceDate = value; }
        }
    
        public Nullable<double> TotalInvoiced
        {
            get { return _TotalInvoiced; }
            set { _TotalInvoiced = value; }
        }
    
        public Nullable<double> TotalGST
        {
            get { return _TotalGST; }
            set { _TotalGST = value; }
        }

        public string Notes
        {
            get { return _Notes; }
            set { _Notes = value; }
        }

        public string AddedBy
        {
            get { return _AddedBy; }
            set { _AddedBy = value; }
        }

        public Nullable<System.DateTime> AddedDate
        {
            get { return _AddedDate; }
            set { _AddedDate = value; }
        }

        public Nullable<bool> Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
    }
}
