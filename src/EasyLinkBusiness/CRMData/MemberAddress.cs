using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using UOWPatternLib;

namespace EasyLinkBusiness.CRMData
{
      public class MemberAddress : EntityBase
      {   
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _ID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _MemberID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private String _StreetNumber;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private String _StreetName;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _StreetTypeID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _SuburbID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private bool _BillingAddress;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private String _AdditionalInfo;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private bool _Status;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private Nullable<int> _InsertedByID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private Nullable<DateTime> _InsertedDate;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _ApplicationID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private string _Mnemonic;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _BillingAddressTypeID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private Nullable<int> _ClientSubscriptionProductID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private int _AddressOccupanceTypeID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private Nullable<int> _MemberProductID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private bool _IsPOBox;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private Nullable<bool> _IsMuted;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private string _StreetSuffix;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private string _DeliveryPointID;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private EasyLinkBusiness.CRMData.MemberProduct _MemberProduct;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private EasyLinkBusiness.CRMData.MenuAddressOccupanceType _MenuAddressOccupanceType;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private EasyLinkBusiness.CRMData.MenuClientSubscriptionProduct _MenuClientSubscriptionProduct;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private EasyLinkBusiness.CRMData.MenuMemberBillingAddressType _MenuMemberBillingAddressType;
    		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    		private EasyLinkBusiness.CRMData.Member _Member;
    
    
            public int ID
            {
                get { return _ID;}
                set { _ID = value;}
            }
            public int MemberID
            {
                get { return _MemberID;}
                set { _MemberID = value;}
            }
            public String StreetNumber
            {
                get { return _StreetNumber;}
                set { _StreetNumber = value;}
            }
            public String StreetName
            {
                get { return _StreetName;}
                set { _StreetName = value;}
            }
            public int StreetTypeID
            {
                get { return _StreetTypeID;}
                set { _StreetTypeID = value;}
            }
            public int SuburbID
            {
                get { return _SuburbID;}
                set { _SuburbID = value;}
            }
            public bool BillingAddress
            {
                get { return _BillingAddress;}
                set { _BillingAddress = value;}
            }
            public String AdditionalInfo
            {
                get { return _AdditionalInfo;}
                set { _AdditionalInfo = value;}
            }
            public bool Status
            {
                get { return _Status;}
                set { _Status = value;}
            }
            public Nullable<int> InsertedByID
            {
                get { return _InsertedByID;}
                set { _InsertedByID = value;}
            }
            public Nullable<DateTime> InsertedDate
            {
                get { return _InsertedDate;}
                set { _InsertedDate = value;}
            }
            public int ApplicationID
            {
                get { return _ApplicationID;}
                set { _ApplicationID = value;}
            }
            public string Mnemonic
            {
                get { return _Mnemonic;}
                set { _Mnemonic = value;}
            }
            public int BillingAddressTypeID
            {
                get { return _BillingAddressTypeID;}
                set { _BillingAddressTypeID = value;}
            }
            public Nullable<int> ClientSubscriptionProductID
            {
                get { return _ClientSubscriptionProductID;}
                set { _ClientSubscriptionProductID = value;}
            }
            public int AddressOccupanceTypeID
            {
                get { return _AddressOccupanceTypeID;}
                set { _AddressOccupanceTypeID = value;}
            }
            public Nullable<int> MemberProductID
            {
                get { return _MemberProductID;}
                set { _MemberProductID = value;}
            }
            public bool IsPOBox
            {
                get { return _IsPOBox;}
                set { _IsPOBox = value;}
            }
            public Nullable<bool> IsMuted
            {
                get { return _IsMuted;}
                set { _IsMuted = value;}
            }
            public string StreetSuffix
            {
                get { return _StreetSuffix;}
                set { _StreetSuffix = value;}
            }
            public string DeliveryPointID
            {
                get { return _DeliveryPointID;}
                set { _DeliveryPointID = value;}
            }
            public virtual EasyLinkBusiness.CRMData.MemberProduct MemberProduct { get { return _MemberProduct; } set { _MemberProduct = value; }  }
            public virtual EasyLinkBusiness.CRMData.MenuAddressOccupanceType MenuAddressOccupanceType { get { return _MenuAddressOccupanceType; } set { _MenuAddressOccupanceType = value; }  }
            public virtual EasyLinkBusiness.CRMData.MenuClientSubscriptionProduct MenuClientSubscriptionProduct { get { return _MenuClientSubscriptionProduct; } set { _MenuClientSubscriptionProduct = value; }  }
            public virtual EasyLinkBusiness.CRMData.MenuMemberBillingAddressType MenuMemberBillingAddressType { get { return _MenuMemberBillingAddressType; } set { _MenuMemberBillingAddressType = value; }  }
            public virtual EasyLinkBusiness.CRMData.Member Member { get { return _Member; } set { _Member = value; }  }
    
    }

}
