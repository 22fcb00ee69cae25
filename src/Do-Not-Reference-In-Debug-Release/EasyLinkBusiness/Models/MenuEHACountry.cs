using System;
using System.Diagnostics;


namespace EasyLinkBusiness.Models
{
    using UOWPatternLib;


    public class MenuEHACountry : EntityBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _CountryID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _UseCallingCode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _LastModifiedByID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _LastModified;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _CountryCode;
    
        public int CountryID
        {
            get { return this._CountryID; }
            set { this._CountryID = value; }
        }
    
        public bool UseCallingCode
        {
            get { return this._UseCallingCode; }
            set { this._UseCallingCode = value; }
        }
    
        public int LastModifiedByID
        {
            get { return this._LastModifiedByID; }
            set { this._LastModifiedByID = value; }
        }
    
        public System.DateTime LastModified
        {
            get { return this._LastModified; }
            set { this._LastModified = value; }
        }
    
        public string CountryCode
        {
            get { return this._CountryCode; }
            set { this._CountryCode = value; }
        }
    }
}
