namespace EasyLinkBusiness.CRMData
{
    public class MemberSession : UOWPatternLib.EntityBase
    {

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _MemberID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _SessionID;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Session _Session;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Member _Member;
        public MemberSession()
        {

        }
    
        public int ID
        {
            get	{ return  _ID; }
            set	
            {				
				_ID = value;
            }
        }
    
        public int MemberID
        {
            get	{ return  _MemberID; }
            set	
            {				
				_MemberID = value;
            }
        }
    
        public int SessionID
        {
            get	{ return  _SessionID; }
            set	
            {				
				_SessionID = value;
            }
        }

        public virtual Session Session
        {
            get	{ return  _Session; }
            set	{		
                _Session = value;
            }
        }
    
        public virtual Member Member
        {
            get	{ return  _Member; }
            set	{		
                _Member = value;
            }
        }
    }
}
