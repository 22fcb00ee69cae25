using System;
using System.Linq;
using System.Text;

namespace EasyLinkBusiness.DTO.CRM
{
    public class JALREBEXMemberJobReconcilliationExportDTO
    {

        #region " Fields "
        // business properties
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JobNo;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CreateDate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CreateTime;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JobType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _VendorID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _VendorName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Technician;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Address;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Suburb;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Postcode;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CompletedDate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CompletedTime;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _InvoicedDate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _InvoicedTime;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CompletionCode;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JobAmount;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JobCost;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Status;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _PartsAmount;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Certificate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _ClientCompany;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _ResponseTime;

        #endregion
        #region " Constructors "

        public JALREBEXMemberJobReconcilliationExportDTO()
        {
        }

        #endregion

        #region " Properties "

        [Column("Job No", 15)]
        public string JobNo
        {
            get
            {
                return _JobNo;
            }
            set
            {
                _JobNo = value;
            }
        }

        [Column("Create Date", 15)]
        public string CreateDate
        {
            get
            {
                return _CreateDate;
            }
            set
            {
                _CreateDate = value;
            }
        }

        [Column("Create Time", 15)]
        public string CreateTime
        {
            get
            {
                return _CreateTime;
            }
            set
            {
                _CreateTime = value;
            }
        }

        [Column("Caller Name", 30)]
        public string CallerName
        {
            get
            {
                return _CallerName;
            }
            set
            {
                _CallerName = value;
            }
        }

        [Column("Job Type", 20)]
        public string JobType
        {
            get
            {
                return _JobType;
            }
            set
            {
                _JobType = value;
            }
        }

        [Column("Sub Contractor ID", 40)]
        public string VendorID
        {
            get
            {
                return _VendorID;
            }
            set
            {
                _VendorID = value;
            }
        }

        [Column("Sub Contractor", 40)]
        public string VendorName
        {
            get
            {
                return _VendorName;
            }
            set
            {
                _VendorName = value;
            }
        }

        [Column("Sub Contractor User", 30)]
        public string Technician
        {
            get
            {
                return _Technician;
            }
            set
            {
                _Technician = value;
            }
        }

        [Column("Address", 35)]
        public string Address
        {
            get
            {
                return _Address;
            }
            set
            {
                _Address = value;
            }
        }

        [Column("Suburb", 20)]
        public string Suburb
        {
            get
            {
                return _Suburb;
            }
            set
            {
                _Suburb = value;
            }
        }

        [Column("Postcode", 15)]
        public string Postcode
        {
            get
            {
                return _Postcode;
            }
            set
            {
                _Postcode = value;
            }
        }

        [Column("Completed Date", 15)]
        public string CompletedDate
        {
            get
            {
                return _CompletedDate;
            }
            set
            {
                _CompletedDate = value;
            }
        }

        [Column("Completed Time", 15)]
        public string CompletedTime
        {
            get
            {
                return _CompletedTime;
            }
            set
            {
                _CompletedTime = value;
            }
        }

        [Column("Invoiced Date", 15)]
        public string InvoicedDate
        {
            get
            {
                return _InvoicedDate;
            }
            set
            {
                _InvoicedDate = value;
            }
        }

        [Column("Invoiced Time", 15)]
        public string InvoicedTime
        {
            get
            {
                return _InvoicedTime;
            }
            set
            {
                _InvoicedTime = value;
            }
        }

        [Column("JC_Code", 15)]
        public string CompletionCode
        {
            get
            {
                return _CompletionCode;
            }
            set
            {
                _CompletionCode = value;
            }
        }

        [Column("Job Amount", 15)]
        public string JobAmount
        {
            get
            {
                return _JobAmount;
            }
            set
            {
                _JobAmount = value;
            }
        }

        [Column("Job Cost", 15)]
        public string JobCost
        {
            get
            {
                return _JobCost;
            }
            set
            {
                _JobCost = value;
            }
        }

        [Column("Status", 15)]
        public string Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
            }
        }

        [Column("Material Spend", 15)]
        public string PartsAmount
        {
            get
            {
                return _PartsAmount;
            }
            set
            {
                _PartsAmount = value;
            }
        }

        [Column("Certificate", 15)]
        public string Certificate
        {
            get
            {
                return _Certificate;
            }
            set
            {
                _Certificate = value;
            }
        }

        [Column("Client Company", 50)]
        public string ClientCompany
        {
            get
            {
                return _ClientCompany;
            }
            set
            {
                _ClientCompany = value;
            }
        }

        [Column("Response Time", 50)]
        public string ResponseTime
        {
            get
            {
                return _ResponseTime;
            }
            set
            {
                _ResponseTime = value;
            }
        }

        #endregion
        protected internal string ToCSV()
        {
            StringBuilder sb = new StringBuilder();

            foreach (System.Reflection.PropertyInfo pi in this.GetType().GetProperties())
            {
                sb.Append(Utilities.StringHelper.ToCSVField(pi.GetValue(this)));
                sb.Append(",");
            }
            sb.Length -= 1;

            return sb.ToString();
        }
    }
}
