using System;

namespace EasyLinkBusiness.Models
{
    #region "vw_DALDEFENVendorAllocation"
    public class vw_DALDEFENVendorAllocation : UOWPatternLib.EntityBase
    {
        #region Primitive Properties
    
        public int VendorID
        {
            get;
            set;
        }
    
        public string VendorName
        {
            get;
            set;
        }
    
        public Nullable<bool> BypassOHSCheck
        {
            get;
            set;
        }
    
        public int JobTypeID
        {
            get;
            set;
        }
    
        public int SuburbID
        {
            get;
            set;
        }
    
        public int PriorityID
        {
            get;
            set;
        }
    
        public bool Complaint
        {
            get;
            set;
        }
    
        public Nullable<bool> InternalJALVIRENVendor
        {
            get;
            set;
        }
    
        public string Instruction
        {
            get;
            set;
        }

        #endregion

    }
    #endregion

    #region "vw_DALDEFEN_EBJobDetails"
    public class vw_DALDEFEN_EBJobDetails : UOWPatternLib.EntityBase
    {
        #region Primitive Properties
    
        public int ID
        {
            get;
            set;
        }
    
        public string ProjectID
        {
            get;
            set;
        }
    
        public Nullable<int> CompanyID
        {
            get;
            set;
        }
    
        public Nullable<int> StatusID
        {
            get;
            set;
        }
    
        public Nullable<int> SubStatusID
        {
            get;
            set;
        }
    
        public Nullable<int> InsuranceContactID
        {
            get;
            set;
        }
    
        public Nullable<int> InsertedByID
        {
            get;
            set;
        }
    
        public Nullable<System.DateTime> InsertedDate
        {
            get;
            set;
        }

        #endregion

    }
    #endregion

    #region "vw_DALDEFENVendorSuburbJobTypeGroup"
    public class vw_DALDEFENVendorSuburbJobTypeGroup : UOWPatternLib.EntityBase
    {
        #region Primitive Properties
    
        public int ID
        {
            get;
            set;
        }
    
        public Nullable<int> SuburbID
        {
            get;
            set;
        }
    
        public Nullable<int> VendorID
        {
            get;
            set;
        }
    
        public Nullable<int> PriorityID
        {
            get;
            set;
        }
    
        public Nullable<int> JobTypeGroupID
        {
            get;
            set;
        }

        #endregion

    }
    #endregion

}
