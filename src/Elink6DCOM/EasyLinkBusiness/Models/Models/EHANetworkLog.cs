namespace EasyLinkBusiness.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics;

    /// <summary>
    /// Entity class that corresponds to the EHANetworkLog table
    /// </summary>
    public class EHANetworkLog : UOWPatternLib.EntityBase
    {
        /// <summary>
        /// Private variable holding the primary key values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        /// <summary>
        /// Private variable holding the Service values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Service;
        /// <summary>
        /// Private variable holding the Method values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Method;
        /// <summary>
        /// Private variable holding the Direction values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Direction;
        /// <summary>
        /// Private variable holding the UserAgent values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _UserAgent;
        /// <summary>
        /// Private variable holding the InsertedDate values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;
        /// <summary>
        /// Private variable holding the MessageContent values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _MessageContent;
        /// <summary>
        /// Private variable holding the SessionID values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _SessionID;
        /// <summary>
        /// Private variable holding the UserID values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _UserID;
        /// <summary>
        /// Private variable holding the EHAToken values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EHAToken _EHAToken;
        /// <summary>
        /// Private variable holding the Users values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Users _Users;

        /// <summary>
        /// Constructor
        /// </summary>
        public EHANetworkLog()
        {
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
        /// Gets or sets the Service value
        /// </summary>
        public string Service
        {
            get
            {
                return this._Service;
            }
            set
            {
                this._Service = value;
            }
        }

        /// <summary>
        /// Gets or sets the Method value
        /// </summary>
        public string Method
        {
            get
            {
                return this._Method;
            }
            set
            {
                this._Method = value;
            }
        }

        /// <summary>
        /// Gets or sets the Direction value
        /// </summary>
        public string Direction
        {
            get
            {
                return this._Direction;
            }
            set
            {
                this._Direction = value;
            }
        }

        /// <summary>
        /// Gets or sets the UserAgent value
        /// </summary>
        public string UserAgent
        {
            get
            {
                return this._UserAgent;
            }
            set
            {
                this._UserAgent = value;
            }
        }

        /// <summary>
        /// Gets or sets the InsertedDate value
        /// </summary>
        public DateTime InsertedDate
        {
            get
            {
                return this._InsertedDate;
            }
            set
            {
                this._InsertedDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the MessageContent value
        /// </summary>
        public string MessageContent
        {
            get
            {
                return this._MessageContent;
            }
            set
            {
                this._MessageContent = value;
            }
        }

        /// <summary>
        /// Gets or sets the SessionID value
        /// </summary>
        public Nullable<int> SessionID
        {
            get
            {
                return this._SessionID;
            }
            set
            {
                this._SessionID = value;
            }
        }

        /// <summary>
        /// Gets or sets the UserID value
        /// </summary>
        public Nullable<int> UserID
        {
            get
            {
                return this._UserID;
            }
            set
            {
                this._UserID = value;
            }
        }

        /// <summary>
        /// Gets or sets the EHAToken value
        /// </summary>
        public virtual EHAToken EHAToken
        {
            get
            {
                return this._EHAToken;
            }
            set
            {
                this._EHAToken = value;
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
    }
}
