using System;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class SingleUseLoginTokens : EntityBase
    {
        private Guid _SingleUseLoginToken;
        private int _EmployeeID;
        private DateTime _DateAdded;
        private Employees _Employees;

        public SingleUseLoginTokens()
        {
        }

        public Guid SingleUseLoginToken
        {
            get { return _SingleUseLoginToken; }
            set { _SingleUseLoginToken = value; }
        }

        public int EmployeeID
        {
            get { return _EmployeeID; }
            set { _EmployeeID = value; }
        }

        public DateTime DateAdded
        {
            get { return _DateAdded; }
            set { _DateAdded = value; }
        }

        public virtual Employees Employees
        {
            get { return _Employees; }
            set { _Employees = value; }
        }
    }
}
