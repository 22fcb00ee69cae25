using System.Collections.Generic;
using System.Diagnostics;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DTO.CRM
{
    /// <summary>
    /// Class to create a DTO which contains all the subscription generated custom data
    /// This DTO will be length anf breadth to track and save all the CustomData 
    /// from the MemberData, Products and Addresses
    /// </summary>
    public class SubscriptionCustomDataDTO
    {

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SubscriberData _MemberData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<ProductData> _Products;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<AddressData> _Addresses;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<EasyLinkKVP<int, int>> _ProductDefs;

       
        public SubscriptionCustomDataDTO()
        {

        }
       
        public SubscriberData MemberData
        {
            get { return _MemberData; }
            set { _MemberData = value; }
        }


        public List<ProductData> Products
        {
            get { return _Products; }
            set { _Products = value; }
        }

    

        public List<AddressData> Addresses
        {
            get { return _Addresses; }
            set { _Addresses = value; }
        }

        public List<EasyLinkKVP<int, int>> ProductDefs
        {
            get { return _ProductDefs; }
            set { _ProductDefs = value; }
        }

        /// <summary>
        /// Class to store Member's Custom Data
        /// </summary>
        public class SubscriberData
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private int _MemberID;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private int _ClientCompanyID;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _CustomData;

            public SubscriberData()
            {
            }
           
            public int MemberID
            {
                get { return _MemberID; }
                set { _MemberID = value; }
            }
          
            public int ClientCompanyID
            {
                get { return _ClientCompanyID; }
                set { _ClientCompanyID = value; }
            }


            public string CustomData
            {
                get { return _CustomData; }
                set { _CustomData = value; }
            }
          
        }

        /// <summary>
        /// Class to store Product's Custom Data
        /// </summary>
        public class ProductData
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private int _MemberProductID;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private int _ProductID;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _CustomData;

            public ProductData()
            {
            }
          
            public int MemberProductID
            {
                get { return _MemberProductID; }
                set { _MemberProductID = value; }
            }
           
            public int ProductID
            {
                get { return _ProductID; }
                set { _ProductID = value; }
            }
       
            public string CustomData
            {
                get { return _CustomData; }
                set { _CustomData = value; }
            }
        }

        /// <summary>
        /// Class to store Address's Custom Data
        /// </summary>
        public class AddressData
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private int _AddressID;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private int _MemberProductID;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private int _OccupanceID;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private bool _Status;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string _DeliveryPointID;

            public AddressData()
            {
            }
        
            public int AddressID
            {
                get { return _AddressID; }
                set { _AddressID = value; }
            }
        
            public int MemberProductID
            {
                get { return _MemberProductID; }
                set { _MemberProductID = value; }
            }
           
            public int OccupanceID
            {
                get { return _OccupanceID; }
                set { _OccupanceID = value; }
            }
            
            public bool Status
            {
                get { return _Status; }
                set { _Status = value; }
            }
            
            public string DeliveryPointID
            {
                get { return _DeliveryPointID; }
                set { _DeliveryPointID = value; }
            }
        }
    }
}
