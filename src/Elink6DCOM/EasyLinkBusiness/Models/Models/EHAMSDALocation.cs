namespace EasyLinkBusiness.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity.Spatial;
    using System.Diagnostics;

    /// <summary>
    /// Entity class that corresponds to the EHAMSDALocation table
    /// </summary>
    public class EHAMSDALocation : UOWPatternLib.EntityBase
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
        /// Private variable holding the JobID values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _JobID;
        /// <summary>
        /// Private variable holding the Position values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DbGeography _Position;
        /// <summary>
        /// Private variable holding the Context values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Context;
        /// <summary>
        /// Private variable holding the GeocodedData values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _GeocodedData;
        /// <summary>
        /// Private variable holding the IsActive values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _IsActive;
        /// <summary>
        /// Private variable holding the InsertedDate values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime _InsertedDate;
        /// <summary>
        /// Private variable holding the Latitude values
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<decimal> _Latitude;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<decimal> _Longitude;

        /// <summary>
        /// Constructor
        /// </summary>
        public EHAMSDALocation()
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
        /// Gets or sets the JobID value
        /// </summary>
        public Nullable<int> JobID
        {
            get
            {
                return this._JobID;
            }
            set
            {
                this._JobID = value;
            }
        }

        /// <summary>
        /// Gets or sets the Position value
        /// </summary>
        public DbGeography Position
        {
            get
            {
                return this._Position;
            }
            set
            {
                this._Position = value;
            }
        }

        /// <summary>
        /// Gets or sets the Context value
        /// </summary>
        public string Context
        {
            get
            {
                return this._Context;
            }
            set
            {
                this._Context = value;
            }
        }

        /// <summary>
        /// Gets or sets the GeocodedData value
        /// </summary>
        public string GeocodedData
        {
            get
            {
                return this._GeocodedData;
            }
            set
            {
                this._GeocodedData = value;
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
        /// Gets or sets the Latitude value
        /// </summary>
        public Nullable<decimal> Latitude
        {
            get
            {
                return this._Latitude;
            }
            set
            {
                this._Latitude = value;
            }
        }
        public Nullable<decimal> Longitude
        {
            get
            {
                return this._Longitude;
            }
            set
            {
                this._Longitude = value;
            }
        }

    }
}
