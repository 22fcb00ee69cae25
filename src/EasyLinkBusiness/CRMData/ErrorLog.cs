using System;
using UOWPatternLib;

namespace EasyLinkBusiness.CRMData
{
    public class ErrorLog : EntityBase
    {

        private int _ID;
        private string _ErrorMessage;
        private Nullable<int> _SessionID;
        private System.DateTime _DateInserted;

        public ErrorLog()
        {
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string ErrorMessage
        {
            get { return _ErrorMessage; }
            set { _ErrorMessage = value; }
        }

        public Nullable<int> SessionID
        {
            get { return _SessionID; }
            set { _SessionID = value; }
        }

        public System.DateTime DateInserted
        {
            get { return _DateInserted; }
            set { _DateInserted = value; }
        }
    }
}
