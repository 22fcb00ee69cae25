using System;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class MultipleUseAccessTokens : EntityBase
    {
        private Guid _MultipleUseAccessToken;
        private DateTime _DateAdded;
        private Nullable<int> _EmployeeID;
        private Nullable<DateTime> _ExpiryDate;

        public MultipleUseAccessTokens()
        {
        }

        public Guid MultipleUseAccessToken
        {
            get { return _MultipleUseAccessToken; }
            set { _MultipleUseAccessToken = value; }
        }

        public DateTime DateAdded
        {
            get { return _DateAdded; }
            set { _DateAdded = value; }
        }

        public Nullable<int> EmployeeID
        {
            get { return _EmployeeID; }
            set { _EmployeeID = value; }
        }

        public Nullable<DateTime> ExpiryDate
        {
            get { return _ExpiryDate; }
            set { _ExpiryDate = value; }
        }
    }
}
