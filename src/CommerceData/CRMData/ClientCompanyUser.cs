using System;
using System.Collections.Generic;
using UOWPatternLib;

namespace EasyLinkBusiness.CRMData
{
    public class ClientCompanyUser: UOWPatternLib.EntityBase
    {
        #region Private Fields
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ID;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _UserID;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _FirstName;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _LastName;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ClientCompanyID;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Password;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Salt;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _Status;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _SourceID;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _CanInvite;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _InvitedByID;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.DateTime _DateInvited;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _InvitedToken;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _DateRegistered;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _ForgotPasswordToken;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _DatePasswordForgot;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _ApplicationID;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _NoPaymentGateway;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _OnlyInviteInChannel;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MenuMemberSource _MenuMemberSource;
    
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private HashSet<ClientCompanyUserSession> _ClientCompanyUserSession;
    
        #endregion
        public ClientCompanyUser()
        {
            this.ClientCompanyUserSession = new HashSet<ClientCompanyUserSession>();
        }
    
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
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
    
        public int ClientCompanyID
        {
            get { return _ClientCompanyID; }
            set { _ClientCompanyID = value; }
        }
    
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
    
        public string Salt
        {
            get { return _Salt; }
            set { _Salt = value; }
        }
    
        public bool Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
    
        public int SourceID
        {
            get { return _SourceID; }
            set { _SourceID = value; }
        }
    
        public bool CanInvite
        {
            get { return _CanInvite; }
            set { _CanInvite = value; }
        }
    
        public int InvitedByID
        {
            get { return _InvitedByID; }
            set { _InvitedByID = value; }
        }
    
        public System.DateTime DateInvited
        {
            get { return _DateInvited; }
            set { _DateInvited = value; }
        }
    
        public string InvitedToken
        {
            get { return _InvitedToken; }
            set { _InvitedToken = value; }
        }
    
        public Nullable<System.DateTime> DateRegistered
        {
            get { return _DateRegistered; }
            set { _DateRegistered = value; }
        }
    
        public string ForgotPasswordToken
        {
            get { return _ForgotPasswordToken; }
            set { _ForgotPasswordToken = value; }
        }
    
        public Nullable<System.DateTime> DatePasswordForgot
        {
            get { return _DatePasswordForgot; }
            set { _DatePasswordForgot = value; }
        }
    
        public int ApplicationID
        {
            get { return _ApplicationID; }
            set { _ApplicationID = value; }
        }
    
        public bool NoPaymentGateway
        {
            get { return _NoPaymentGateway; }
            set { _NoPaymentGateway = value; }
        }
    
        public bool OnlyInviteInChannel
        {
            get { return _OnlyInviteInChannel; }
            set { _OnlyInviteInChannel = value; }
        }
    
        public virtual MenuMemberSource MenuMemberSource
        {
            get { return _MenuMemberSource; }
            set { _MenuMemberSource = value; }
        }
    
        public virtual HashSet<ClientCompanyUserSession> ClientCompanyUserSession
        {
            get { return _ClientCompanyUserSession; }
            set { _ClientCompanyUserSession = value; }
        }
    }
}
