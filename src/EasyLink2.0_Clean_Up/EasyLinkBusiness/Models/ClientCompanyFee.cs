using System;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class ClientCompanyFee : EntityBase
    {
        private int _ID;
        private int _ClientCompanyID;
        private int? _FeeTypeID;
        private decimal _Amount;
        private int? _InsertedByID;
        private DateTime? _InsertedDate;
        private string _zFeeName;

        private Employees _Employees;
        private MenuFeeType _MenuFeeType;
        private ClientCompany _ClientCompany;

        public ClientCompanyFee()
        {
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public int ClientCompanyID
        {
            get { return _ClientCompanyID; }
            set { _ClientCompanyID = value; }
        }
        public int? FeeTypeID
        {
            get { return _FeeTypeID; }
            set { _FeeTypeID = value; }
        }
        public decimal Amount
        {
            get { return _Amount; }
            set { _Amount = value; }
        }
        public int? InsertedByID
        {
            get { return _InsertedByID; }
            set { _InsertedByID = value; }
        }
        public DateTime? InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
        }
        public string zFeeName
        {
            get { return _zFeeName; }
            set { _zFeeName = value; }
        }

        public virtual Employees Employees
        {
            get { return _Employees; }
            set { _Employees = value; }
        }
        public virtual MenuFeeType MenuFeeType
        {
            get { return _MenuFeeType; }
            set { _MenuFeeType = value; }
        }
        public virtual ClientCompany ClientCompany
        {
            get { return _ClientCompany; }
            set { _ClientCompany = value; }
        }
    }
}
