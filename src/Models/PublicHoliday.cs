using System;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    /// <summary>
    /// Table stores information about public holidays.
    /// </summary>
    public class PublicHoliday : EntityBase
    {
        private int _ID;
        private System.DateTime _HolidayDate;
        private Nullable<int> _StateID;
        private int _InsertedBy;
        private System.DateTime _InsertedDate;
        private string _Name;
        private System.Guid _rowguid;

        public PublicHoliday()
        {
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public System.DateTime HolidayDate
        {
            get { return _HolidayDate; }
            set { _HolidayDate = value; }
        }

        public Nullable<int> StateID
        {
            get { return _StateID; }
            set { _StateID = value; }
        }

        public int InsertedBy
        {
            get { return _InsertedBy; }
            set { _InsertedBy = value; }
        }

        public System.DateTime InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public System.Guid rowguid
        {
            get { return _rowguid; }
            set { _rowguid = value; }
        }
    }
}
