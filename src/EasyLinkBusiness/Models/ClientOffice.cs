namespace EasyLinkBusiness.Models
{
    using System;
    using System.Collections.Generic;
    
    public class ClientOffice : UOWPatternLib.EntityBase
    {

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ClientCompanyID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Title;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Phone;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Phone2;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _SmartPhone;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Mobile;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Fax;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Email;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _InvoiceEmail;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _Status;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _InsertedBy;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _InsertedDate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Guid _rowguid;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<ClientContact> _ClientContact;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ClientCompany _ClientCompany;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<ClientOfficeAddress> _ClientOfficeAddress;
    	public ClientOffice()
        {

            this.ClientContact = new HashSet<ClientContact>();
            this.ClientOfficeAddress = new HashSet<ClientOfficeAddress>();
        }
    
        public int ID
        {
            get
            {


                return _ID;

            }

            set
            {
                _ID = value;
            }
        }

        public int ClientCompanyID
        {
            get
            {


                return _ClientCompanyID;

            }

            set
            {
                _ClientCompanyID = value;
            }
        }

        public string Title
        {
            get
            {


                return _Title;

            }

            set
            {
                _Title = value;
            }
        }

        public string Phone
        {
            get
            {


                return _Phone;

            }

            set
            {
                _Phone = value;
            }
        }

        public string Phone2
        {
            get
            {


                return _Phone2;

            }

            set
            {
                _Phone2 = value;
            }
        }

        public string SmartPhone
        {
            get
            {


                return _SmartPhone;

            }

            set
            {
                _SmartPhone = value;
            }
        }

        public string Mobile
        {
            get
            {


                return _Mobile;

            }

            set
            {
                _Mobile = value;
            }
        }

        public string Fax
        {
            get
            {


                return _Fax;

            }

            set
            {
                _Fax = value;
            }
        }

        public string Email
        {
            get
            {


                return _Email;

            }

            set
            {
                _Email = value;
            }
        }

        public string InvoiceEmail
        {
            get
            {


                return _InvoiceEmail;

            }

            set
            {
                _InvoiceEmail = value;
            }
        }

        public bool Status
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

        public string InsertedBy
        {
            get
            {


                return _InsertedBy;

            }

            set
            {
                _InsertedBy = value;
            }
        }

        public Nullable<System.DateTime> InsertedDate
        {
            get
            {


                return _InsertedDate;

            }

            set
            {
                _InsertedDate = value;
            }
        }

        public System.Guid rowguid
        {
            get
            {


                return _rowguid;

            }

            set
            {
                _rowguid = value;
            }
        }

        public virtual HashSet<ClientContact> ClientContact
        {
            get
            {


                return _ClientContact;
            }

            set
            {
                _ClientContact = value;
            }
        }

        public virtual ClientCompany ClientCompany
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

        public virtual HashSet<ClientOfficeAddress> ClientOfficeAddress
        {
            get
            {


                return _ClientOfficeAddress;
            }

            set
            {
                _ClientOfficeAddress = value;
            }
        }

    }
}
