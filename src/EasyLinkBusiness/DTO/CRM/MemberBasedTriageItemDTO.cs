using System;

namespace EasyLinkBusiness.DTO.CRM
{
    public class MemberBasedTriageItemDTO
    {

        #region [ Fields ]

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _MemberID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Phone;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Mobile;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _ClientMemberNumber;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _TempMemberNumber;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _FirstName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _LastName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Address;

        #endregion

        #region [ Constructors ]

        public MemberBasedTriageItemDTO()
        {

        }

        #endregion

        #region [ Properties ]

        public int MemberID
        {
            get { return _MemberID; }
            set { _MemberID = value; }
        }
        public string Phone
        {
            get { return _Phone; }
            set { _Phone = value; }
        }
        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; }
        }
        public string ClientMemberNumber
        {
            get { return _ClientMemberNumber; }
            set { _ClientMemberNumber = value; }
        }
        public string TempMemberNumber
        {
            get { return _TempMemberNumber; }
            set { _TempMemberNumber = value; }
        }
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }
        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }
        public Int32 ID
        {
            get { return MemberID; }
        }

        #endregion
    }
}
