using System;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.DTO.Admin
{
    public class UserHistoryDTO
    {
        private int _ID;

        public UserHistoryDTO()
        {
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string mBy;
        public string AlteredBy
        {
            get { return mBy; }
            set { mBy = value; }
        }

        private string mPermission;
        public string Permission
        {
            get { return mPermission; }
            set { mPermission = value; }
        }

        private UserHistoryChangeAction mAction;
        public UserHistoryChangeAction Action
        {
            get { return mAction; }
            set { mAction = value; }
        }

        private DateTime mChanged;
        public DateTime Changed
        {
            get { return mChanged; }
            set { mChanged = value; }
        }
    }
}
