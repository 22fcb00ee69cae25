namespace EasyLinkBusiness.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics;

    /// <summary>
    /// Entity class that corresponds to the EHANoteStore table
    /// </summary>
    public class EHANoteStore : UOWPatternLib.EntityBase
    {
        /// <summary>
        /// Private variable holding the primary key values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        /// <summary>
        /// Private variable holding the NoteText values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _NoteText;
        /// <summary>
        /// Private variable holding the UpdatedByID values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _UpdatedByID;
        /// <summary>
        /// Private variable holding the UpdatedDate values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _UpdatedDate;
        /// <summary>
        /// Private variable holding the Users values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;
        /// <summary>
        /// Private variable holding the EHAJobView values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<EHAJobView> _EHAJobView;

        /// <summary>
        /// Constructor
        /// </summary>
        public EHANoteStore()
        {
            this.EHAJobView = new HashSet<EHAJobView>();
        }

        /// <summary>
        /// Gets or sets the ID value
        /// </summary>
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }

        /// <summary>
        /// Gets or sets the NoteText value
        /// </summary>
        public string NoteText
        {
            get
            {
                return this._NoteText;
            }
            set
            {
                this._NoteText = value;
            }
        }

        /// <summary>
        /// Gets or sets the UpdatedByID value
        /// </summary>
        public int UpdatedByID
        {
            get
            {
                return this._UpdatedByID;
            }
            set
            {
                this._UpdatedByID = value;
            }
        }

        /// <summary>
        /// Gets or sets the UpdatedDate value
        /// </summary>
        public DateTime UpdatedDate
        {
            get
            {
                return this._UpdatedDate;
            }
            set
            {
                this._UpdatedDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the Users value
        /// </summary>
        public virtual Users Users
        {
            get
            {
                return this._Users;
            }
            set
            {
                this._Users = value;
            }
        }

        /// <summary>
        /// Gets or sets the EHAJobView value
        /// </summary>
        public virtual HashSet<EHAJobView> EHAJobView
        {
            get
            {
                return this._EHAJobView;
            }
            set
            {
                this._EHAJobView = value;
            }
        }
    }
}
