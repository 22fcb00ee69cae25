namespace EasyLinkBusiness.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics;

    /// <summary>
    /// Entity class that corresponds to the EHAMSDAPermissionStatus table
    /// </summary>
    public class EHAMSDAPermissionStatus : UOWPatternLib.EntityBase
    {
        /// <summary>
        /// Private variable holding the primary key values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
        /// <summary>
        /// Private variable holding the UserID values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _UserID;
        /// <summary>
        /// Private variable holding the LocationPermission values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<bool> _LocationPermission;
        /// <summary>
        /// Private variable holding the IsActive values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IsActive;

        /// <summary>
        /// Constructor
        /// </summary>
        public EHAMSDAPermissionStatus()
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
        /// Gets or sets the UserID value
        /// </summary>
        public int UserID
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
        /// Gets or sets the LocationPermission value
        /// </summary>
        public Nullable<bool> LocationPermission
        {
            get
            {
                return this._LocationPermission;
            }
            set
            {
                this._LocationPermission = value;
            }
        }

        /// <summary>
        /// Gets or sets the IsActive value
        /// </summary>
        public bool IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                this._IsActive = value;
            }
        }

    }
}
