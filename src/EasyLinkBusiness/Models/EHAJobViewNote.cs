using System;
using System.Xml.Serialization;
using System.Data.SqlClient;
using UOWPatternLib;
using System.Diagnostics;

namespace EasyLinkBusiness.Models
{
    public class EHAJobViewNote : EntityBase
    {        
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _JobViewID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Notes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<bool> _Internal;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _NoteTypeID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _AddedBy;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _AddedDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Mnemonic;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAJobNoteType _MenuEHAJobNoteType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EHAJobView _EHAJobView;

        public EHAJobViewNote()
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
    
        public string Notes
        {
            get { return _Notes; }
            set { _Notes = value; }
        }
    
        public Nullable<bool> Internal
        {
            get { return _Internal; }
            set { _Internal = value; }
        }
    
        public Nullable<int> NoteTypeID
        {
            get { return _NoteTypeID; }
            set { _NoteTypeID = value; }
        }
    
        public string AddedBy
        {
            get { return _AddedBy; }
            set { _AddedBy = value; }
        }
    
        public Nullable<System.DateTime> AddedDate
        {
            get { return _AddedDate; }
            set { _AddedDate = value; }
        }

        public string Mnemonic
        {
            get { return _Mnemonic; }
            set { _Mnemonic = value; }
        }

        public virtual MenuEHAJobNoteType MenuEHAJobNoteType
        {
            get { return _MenuEHAJobNoteType; }
            set { _MenuEHAJobNoteType = value; }
        }
    
        public virtual EHAJobView EHAJobView
        {
            get { return _EHAJobView; }
            set { _EHAJobView = value; }
        }
    }
}
