using System;
using UOWPatternLib;

namespace EasyLinkBusiness.CRMData
{
    public class ClientCompanySuburb: UOWPatternLib.EntityBase
    {
        #region Private Fields
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ClientCompanyID;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _SuburbID;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.DateTime _CoveredWEF;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _UpdatedByID;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.DateTime _Updated;
    
        #endregion

        public ClientCompanySuburb()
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
    
        public int SuburbID
        {
            get { return _SuburbID; }
            set { _SuburbID = value; }
        }
    
        public System.DateTime CoveredWEF
        {
            get { return _CoveredWEF; }
            set { _CoveredWEF = value; }
        }
    
        public int UpdatedByID
        {
            get { return _UpdatedByID; }
            set { _UpdatedByID = value; }
        }
    
        public System.DateTime Updated
        {
            get { return _Updated; }
            set { _Updated = value; }
        }
    }
}
