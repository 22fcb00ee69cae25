using System;
using System.Xml.Serialization;
using System.Data.SqlClient;
using UOWPatternLib;
using System.Diagnostics;

namespace EasyLinkBusiness.Models
{
    public class EHAJobViewImage : EntityBase
    {
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _JobViewID;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _TypeID;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _FilePath;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte[] _JobImage;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte[] _Thumbnail;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Description;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _InsertedByID;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _InsertedDate;

        public EHAJobViewImage()
        {
        }
    
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
    
        public int JobViewID
        {
            get { return _JobViewID; }
            set { _JobViewID = value; }
        }
    
        public Nullable<int> TypeID
        {
            get { return _TypeID; }
            set { _TypeID = value; }
        }
    
        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }
    
        public byte[] JobImage
        {
            get { return _JobImage; }
            set { _JobImage = value; }
        }
    
        public byte[] Thumbnail
        {
            get { return _Thumbnail; }
            set { _Thumbnail = value; }
        }
    
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    
        public Nullable<int> InsertedByID
        {
            get { return _InsertedByID; }
            set { _InsertedByID = value; }
        }
    
        public Nullable<System.DateTime> InsertedDate
        {
            get { return _InsertedDate; }
            set { _InsertedDate = value; }
        }
    }
}
