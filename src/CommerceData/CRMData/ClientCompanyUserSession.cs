using System;
using UOWPatternLib;

namespace EasyLinkBusiness.CRMData
{
    public class ClientCompanyUserSession: UOWPatternLib.EntityBase
    {
        #region Private Fields
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Guid _Token;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ClientCompanyUserID;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.DateTime _InsertedDate;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ClientCompanyUser _ClientCompanyUser;
    
        #endregion

        public ClientCompanyUserSession()
        {
        }
    
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    
        public System.Guid Token
        {
            get { return _Token; }
            set { _Token = value; }
        }
    
        public int ClientCompanyUserID
        {
            get { return _ClientCompanyUserID; }
            set { _ClientCompanyUserID = value; }
        }
    
        public System.DateTime InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
        }
    
        public virtual ClientCompanyUser ClientCompanyUser
        {
            get { return _ClientCompanyUser; }
            set { _ClientCompanyUser = value; }
        }
    }
}
