using System;
using System.Collections.Generic;
using System.Linq;

namespace EasyLinkBusiness.DTO.Admin.Allocation
{
    public class AllocationExportDTOWorksheet
    {
        private int _SuburbID;
        private string _SuburbName;
        private string _Postcode;
        private string _State;
        private string _Contractor1;
        private string _Contractor2;
        private string _Contractor3;
        private string _Contractor4;
        private string _Contractor5;
        private string _Contractor6;
        private string _Contractor7;
        private string _Contractor8;
        private string _Contractor9;
        private string _Contractor10;

        public AllocationExportDTOWorksheet()
            : base()
        { }

        [Column("Suburb ID", 0)]
        public int SuburbID
        {
            get { return this._SuburbID; }
            set { this._SuburbID = value; }
        }

        [Column("Suburb", 20)]
        public string SuburbName
        {
            get { return this._SuburbName; }
            set { this._SuburbName = value; }
        }

        [Column("Postcode", 10)]
        public string Postcode
        {
            get { return this._Postcode; }
            set { this._Postcode = value; }
        }

        [Column("State", 7)]
        public string State
        {
            get { return this._State; }
            set { this._State = value; }
        }

        [Column("Contractor 1", 35)]
        public string Contractor1
        {
            get { return this._Contractor1; }
            set { this._Contractor1 = value; }
        }

        [Column("Contractor 2", 35)]
        public string Contractor2
        {
            get { return this._Contractor2; }
            set { this._Contractor2 = value; }
        }

        [Column("Contractor 3", 35)]
        public string Contractor3
        {
            get { return this._Contractor3; }
            set { this._Contractor3 = value; }
        }

        [Column("Contractor 4", 35)]
        public string Contractor4
        {
            get { return this._Contractor4; }
            set { this._Contractor4 = value; }
        }

        [Column("Contractor 5", 35)]
        public string Contractor5
        {
            get { return this._Contractor5; }
            set { this._Contractor5 = value; }
        }

        [Column("Contractor 6", 35)]
        public string Contractor6
        {
            get { return this._Contractor6; }
            set { this._Contractor6 = value; }
        }

        [Column("Contractor 7", 35)]
        public string Contractor7
        {
            get { return this._Contractor7; }
            set { this._Contractor7 = value; }
        }

        [Column("Contractor 8", 35)]
        public string Contractor8
        {
            get { return this._Contractor8; }
            set { this._Contractor8 = value; }
        }

        [Column("Contractor 9", 35)]
        public string Contractor9
        {
            get { return this._Contractor9; }
            set { this._Contractor9 = value; }
        }

        [Column("Contractor 10", 35)]
        public string Contractor10
        {
            get { return this._Contractor10; }
            set { this._Contractor10 = value; }
        }
    }

    public class AllocationExportDTO : System.Collections.Generic.List<AllocationExportDTOTabPage>
    {
        public AllocationExportDTO() : base() { }

        protected internal System.Collections.Generic.List<TabPageMetaDataDTO> GetAllocationMetaData()
        {
            return this.Select(e => new TabPageMetaDataDTO()
            {
                TabName = e.TabName,
                ClientCompanyID = e.ClientCompanyID,
                JobTypeGroupIDs = e.JobTypeGroupIDs,
                TradeID = e.TradeID,
                PageNonSuburbLines = e.PageNonAllocationRows,
                SuburbCount = e.SuburbCount
            }).ToList();
        }
    }

    public class AllocationExportDTOTabPage
    {
        private int _ClientCompanyID;
        private System.Collections.Generic.List<int> _JobTypeGroupIDs;
        private Nullable<int> _TradeID;
        private string _TabName;
        private System.Collections.Generic.List<AllocationExportDTOAllocZone> _WorksheetData;
        private System.Collections.Generic.SortedList<int, AllocationExportDTOSuburbLookup> _SuburbLookup;
        private System.Collections.Generic.List<int> _PageNonAllocationRows;
        private int _SuburbCount;

        public int ClientCompanyID
        {
            get { return this._ClientCompanyID; }
            set { this._ClientCompanyID = value; }
        }

        public System.Collections.Generic.List<int> JobTypeGroupIDs
        {
            get { return this._JobTypeGroupIDs; }
            set { this._JobTypeGroupIDs = value; }
        }

        public Nullable<int> TradeID
        {
            get { return this._TradeID; }
            set { this._TradeID = value; }
        }

        public string TabName
        {
            get { return this._TabName; }
            set { this._TabName = value; }
        }

        public System.Collections.Generic.List<AllocationExportDTOAllocZone> WorksheetData
        {
            get { return this._WorksheetData; }
            set { this._WorksheetData = value; }
        }

        public System.Collections.Generic.SortedList<int, AllocationExportDTOSuburbLookup> SuburbLookup
        {
            get { return this._SuburbLookup; }
            set { this._SuburbLookup = value; }
        }

        public System.Collections.Generic.List<int> PageNonAllocationRows
        {
            get { return this._PageNonAllocationRows; }
            set { this._PageNonAllocationRows = value; }
        }

        public int SuburbCount
        {
            get { return this._SuburbCount; }
            set { this._SuburbCount = value; }
        }

        protected internal AllocationExportDTOTabPage()
            : base()
        {
            this.JobTypeGroupIDs = new System.Collections.Generic.List<int>();
            this.PageNonAllocationRows = new System.Collections.Generic.List<int>();
        }

        protected internal string SetTabName(string clientName, string tradeName)
        {
            string poTabName = string.Empty;

            if (string.IsNullOrWhiteSpace(clientName)) { clientName = string.Empty; }
            if (string.IsNullOrWhiteSpace(tradeName)) { tradeName = string.Empty; }

            poTabName = clientName;
            if (poTabName.Length > 15) { poTabName = poTabName.Substring(0, 15); }
            poTabName += " " + tradeName;
            poTabName = poTabName.Trim();
            if (poTabName.Length > 31) { poTabName = poTabName.Substring(0, 31); }
            this.TabName = poTabName;

            return poTabName;
        }
    }

    public class AllocationExportDTOAllocZone
    {
        private int _AllocationZoneCategoryID;
        private string _AllocationZoneCategoryName;
        private System.Collections.Generic.List<AllocationExportDTOWorksheet> _AllocationData;

        public AllocationExportDTOAllocZone()
            : base()
        { }

        public int AllocationZoneCategoryID
        {
            get { return this._AllocationZoneCategoryID; }
            set { this._AllocationZoneCategoryID = value; }
        }

        public string AllocationZoneCategoryName
        {
            get { return this._AllocationZoneCategoryName; }
            set { this._AllocationZoneCategoryName = value; }
        }

        public System.Collections.Generic.List<AllocationExportDTOWorksheet> AllocationData
        {
            get { return this._AllocationData; }
            set { this._AllocationData = value; }
        }
    }

    public class ClientCompanyJobTypeGroupDTO
    {
        private int _ClientCompanyID;
        private int _JobTypeGroupID;
        private string _JobTypeGroupName;

        public ClientCompanyJobTypeGroupDTO()
        { }

        public int ClientCompanyID
        {
            get { return this._ClientCompanyID; }
            set { this._ClientCompanyID = value; }
        }

        public int JobTypeGroupID
        {
            get { return this._JobTypeGroupID; }
            set { this._JobTypeGroupID = value; }
        }

        public string JobTypeGroupName
        {
            get { return this._JobTypeGroupName; }
            set { this._JobTypeGroupName = value; }
        }
    }

    public class AllocationExportDTOSuburbLookup
    {
        private int _SuburbID;
        private string _SuburbName;
        private string _StateName;
        private string _Postcode;

        public AllocationExportDTOSuburbLookup()
        { }

        public int SuburbID
        {
            get { return this._SuburbID; }
            set { this._SuburbID = value; }
        }

        public string SuburbName
        {
            get { return this._SuburbName; }
            set { this._SuburbName = value; }
        }

        public string StateName
        {
            get { return this._StateName; }
            set { this._StateName = value; }
        }

        public string Postcode
        {
            get { return this._Postcode; }
            set { this._Postcode = value; }
        }
    }

    public class AllocationExportDTOAllocZoneItem
    {
        private int _AllocationZoneID;
        private string _AllocationZoneName;
        private IEnumerable<int> _suburbIDs;

        public AllocationExportDTOAllocZoneItem()
        { }

        public int AllocationZoneID
        {
            get { return this._AllocationZoneID; }
            set { this._AllocationZoneID = value; }
        }

        public string AllocationZoneName
        {
            get { return this._AllocationZoneName; }
            set { this._AllocationZoneName = value; }
        }

        public IEnumerable<int> suburbIDs
        {
            get { return this._suburbIDs; }
            set { this._suburbIDs = value; }
        }
    }

    public class SuburbAllocationMatrix
    {
        private int _SuburbID;
        private IEnumerable<SuburbAllocationMatrixItem> _Vendors;

        public SuburbAllocationMatrix()
            : base()
        { }

        public int SuburbID
        {
            get { return this._SuburbID; }
            set { this._SuburbID = value; }
        }

        public IEnumerable<SuburbAllocationMatrixItem> Vendors
        {
            get { return this._Vendors; }
            set { this._Vendors = value; }
        }
    }

    public class SuburbAllocationMatrixItem
    {
        private int _VendorID;
        private int _PriorityID;

        public SuburbAllocationMatrixItem()
            : base()
        { }

        public int VendorID
        {
            get { return this._VendorID; }
            set { this._VendorID = value; }
        }

        public int PriorityID
        {
            get { return this._PriorityID; }
            set { this._PriorityID = value; }
        }
    }
}
