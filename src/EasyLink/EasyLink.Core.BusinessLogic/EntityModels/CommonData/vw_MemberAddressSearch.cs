namespace EasyLinkBusiness.CRMData
{
    using System;
    using System.Diagnostics;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Xml.Serialization;
    
    public class vw_MemberAddressSearch : UOWPatternLib.EntityBase
    {
        public vw_MemberAddressSearch()
        {
        }

        /// <summary>
        /// Scalar for ID
        /// </summary>
        public int ID { get => _ID; set => _ID = value; }
        /// <summary>
        /// Scalar for MemberID
        /// </summary>
        public int MemberID { get => _MemberID; set => _MemberID = value; }
        /// <summary>
        /// Scalar for MemberProductID
        /// </summary>
        public Nullable<int> MemberProductID { get => _MemberProductID; set => _MemberProductID = value; }
        /// <summary>
        /// Scalar for SuburbID
        /// </summary>
        public int SuburbID { get => _SuburbID; set => _SuburbID = value; }
        /// <summary>
        /// Scalar for StreetTypeID
        /// </summary>
        public int StreetTypeID { get => _StreetTypeID; set => _StreetTypeID = value; }
        /// <summary>
        /// Scalar for ClientCompanyID
        /// </summary>
        public int ClientCompanyID { get => _ClientCompanyID; set => _ClientCompanyID = value; }
        /// <summary>
        /// Scalar for AddressStatus
        /// </summary>
        public bool AddressStatus { get => _AddressStatus; set => _AddressStatus = value; }
        /// <summary>
        /// Scalar for ProductStatus
        /// </summary>
        public bool ProductStatus { get => _ProductStatus; set => _ProductStatus = value; }
        /// <summary>
        /// Scalar for ClientSubscriptionProductID
        /// </summary>
        public int ClientSubscriptionProductID { get => _ClientSubscriptionProductID; set => _ClientSubscriptionProductID = value; }
        /// <summary>
        /// Scalar for ClientStatusID
        /// </summary>
        public Nullable<int> ClientStatusID { get => _ClientStatusID; set => _ClientStatusID = value; }
        /// <summary>
        /// Scalar for JoinDate
        /// </summary>
        public Nullable<System.DateTime> JoinDate { get => _JoinDate; set => _JoinDate = value; }
        /// <summary>
        /// Scalar for MembershipRenewalDate
        /// </summary>
        public Nullable<System.DateTime> MembershipRenewalDate { get => _MembershipRenewalDate; set => _MembershipRenewalDate = value; }
        /// <summary>
        /// Scalar for BillingAddress
        /// </summary>
        public bool BillingAddress { get => _BillingAddress; set => _BillingAddress = value; }
        /// <summary>
        /// Scalar for AddressOccupanceTypeID
        /// </summary>
        public int AddressOccupanceTypeID { get => _AddressOccupanceTypeID; set => _AddressOccupanceTypeID = value; }
        /// <summary>
        /// Scalar for Occupance
        /// </summary>
        public string Occupance { get => _Occupance; set => _Occupance = value; }
        /// <summary>
        /// Scalar for SearchAddress
        /// </summary>
        public string SearchAddress { get => _SearchAddress; set => _SearchAddress = value; }
        /// <summary>
        /// Scalar for FormatAddress
        /// </summary>
        public string FormatAddress { get => _FormatAddress; set => _FormatAddress = value; }
        /// <summary>
        /// Scalar for StreetNumber
        /// </summary>
        public string StreetNumber { get => _StreetNumber; set => _StreetNumber = value; }
        /// <summary>
        /// Scalar for StreetName
        /// </summary>
        public string StreetName { get => _StreetName; set => _StreetName = value; }
        /// <summary>
        /// Scalar for StreetType
        /// </summary>
        public string StreetType { get => _StreetType; set => _StreetType = value; }
        /// <summary>
        /// Scalar for Suburb
        /// </summary>
        public string Suburb { get => _Suburb; set => _Suburb = value; }
        /// <summary>
        /// Scalar for State
        /// </summary>
        public string State { get => _State; set => _State = value; }
        /// <summary>
        /// Scalar for StateID
        /// </summary>
        public int StateID { get => _StateID; set => _StateID = value; }
        /// <summary>
        /// Scalar for PostCode
        /// </summary>
        public string PostCode { get => _PostCode; set => _PostCode = value; }
        /// <summary>
        /// Scalar for SupressSubscriberDetails
        /// </summary>
        public bool SupressSubscriberDetails { get => _SupressSubscriberDetails; set => _SupressSubscriberDetails = value; }
        /// <summary>
        /// Scalar for IsMuted
        /// </summary>
        public Nullable<bool> IsMuted { get => _IsMuted; set => _IsMuted = value; }
        /// <summary>
        /// Scalar for AddressLine1
        /// </summary>
        public string AddressLine1 { get => _AddressLine1; set => _AddressLine1 = value; }
        /// <summary>
        /// Scalar for StreetSuffix
        /// </summary>
        public string StreetSuffix { get => _StreetSuffix; set => _StreetSuffix = value; }
        /// <summary>
        /// Scalar for DeliveryPointID
        /// </summary>
        public string DeliveryPointID { get => _DeliveryPointID; set => _DeliveryPointID = value; }

        #region Private fields
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ID;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _MemberID;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _MemberProductID;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _SuburbID;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _StreetTypeID;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ClientCompanyID;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _AddressStatus;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _ProductStatus;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _ClientSubscriptionProductID;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<int> _ClientStatusID;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _JoinDate;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<System.DateTime> _MembershipRenewalDate;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _BillingAddress;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _AddressOccupanceTypeID;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Occupance;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _SearchAddress;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _FormatAddress;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _StreetNumber;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _StreetName;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _StreetType;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Suburb;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _State;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _StateID;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _PostCode;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _SupressSubscriberDetails;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<bool> _IsMuted;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _AddressLine1;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _StreetSuffix;
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _DeliveryPointID;

        #endregion
    
    }
}
