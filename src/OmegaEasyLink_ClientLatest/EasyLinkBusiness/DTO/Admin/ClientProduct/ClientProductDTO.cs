using System;
using System.Diagnostics;
using System.Collections.Generic;
using EasyLinkBusiness.DTO;
using JLG.Libraries.Types;
using Microsoft.VisualBasic;
namespace EasyLinkBusiness.DTO.Admin.ClientProduct
{
    public class ClientProductDTO
    {
        #region    DEBUGGER BROWSABLE NEVER

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _ExternalID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _ProductCode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Decimal _SalesPrice;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Decimal _CostPrice;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _JobType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean _Status;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _JobTypeGroup;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _ClientProductType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _ClientProductTypeID;
        #endregion
        #region    PROPERTIES

        public Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }
        public String ExternalID
        {
            get
            {
                return _ExternalID;
            }
            set
            {
                _ExternalID = value;
            }
        }
        public String ProductCode
        {
            get
            {
                return _ProductCode;
            }
            set
            {
                _ProductCode = value;
            }
        }
        public Decimal SalesPrice
        {
            get
            {
                return _SalesPrice;
            }
            set
            {
                _SalesPrice = value;
            }
        }
        public Decimal CostPrice
        {
            get
            {
                return _CostPrice;
            }
            set
            {
                _CostPrice = value;
            }
        }
        public String JobType
        {
            get
            {
                return _JobType;
            }
            set
            {
                _JobType = value;
            }
        }
        public Boolean Status
        {
            get
            {
                return _Status;
            }
            set
            {
                _Status = value;
            }
        }
        public String JobTypeGroup
        {
            get
            {
                return _JobTypeGroup;
            }
            set
            {
                _JobTypeGroup = value;
            }
        }
        public String ClientProductType
        {
            get
            {
                return _ClientProductType;
            }
            set
            {
                _ClientProductType = value;
            }
        }
        public Int32 ClientProductTypeID
        {
            get
            {
                return _ClientProductTypeID;
            }
            set
            {
                _ClientProductTypeID = value;
            }
        }
        #endregion
    }
    public class ClientProductGridDTO : IParseJQGrid
    {
        #region Debugger browser never fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _PageNumber;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _PageSize;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _RecordCount;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<ClientProductDTO> _SourceData;


        #endregion

        #region Properties
        public Int32 PageNumber
        {
            get
            {
                return _PageNumber;
            }
            set
            {
                _PageNumber = value;
            }
        }
        public Int32 PageSize
        {
            get
            {
                return _PageSize;
            }
            set
            {
                _PageSize = value;
            }
        }
        public Int32 RecordCount
        {
            get
            {
                return _RecordCount;
            }
            set
            {
                _RecordCount = value;
            }
        }
        public List<ClientProductDTO> SourceData
        {
            get
            {
                return _SourceData;
            }
            set
            {
                _SourceData = value;
            }
        }
        #endregion

        #region Functions

        public EasyLinkBusiness.DTO.JQGridDTO ParseToJQGrid()
        {
            List<GridRow> ReturnGridRows = new List<GridRow>();
            foreach(ClientProductDTO val in SourceData)
            {
                GridRow Row = null;
                List<String> Cells = new List<String>();
                Cells.Add(string.Format("{0}",val.ID));
                Cells.Add(string.Format("{0}", val.ExternalID));
                Cells.Add(string.Format("{0}",  val.ProductCode));
                Cells.Add(string.Format("{0}", Strings.FormatCurrency(val.SalesPrice)));
                Cells.Add(string.Format("{0}",Strings.FormatCurrency(val.CostPrice)));
                String _JobType = string.IsNullOrWhiteSpace(val.JobType) ? val.JobTypeGroup : val.JobType;
                Cells.Add(string.Format("{0}",_JobType));
                Cells.Add(string.Format("{0}", val.ClientProductType));
                Cells.Add(string.Format("{0}", val.Status ? "Active": "Inactive"));
                Cells.Add(string.Format("{0}", val.ClientProductTypeID));
                Row = new GridRow() { id = val.ID, cell = Cells };
                ReturnGridRows.Add(Row);
            }
            EasyLinkBusiness.DTO.JQGridDTO model = new EasyLinkBusiness.DTO.JQGridDTO();
            model.rows = ReturnGridRows;
            model.page = PageNumber;
            model.records = RecordCount;
            double d = Math.Round(Math.Truncate((double)(RecordCount + PageSize - 1) / (double)PageSize));
            model.total = checked((int)d);
            return model;
        }
        #endregion
    }
}
