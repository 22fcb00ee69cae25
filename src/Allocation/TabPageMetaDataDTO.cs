using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Admin.Allocation
{
    public class TabPageMetaDataDTO
    {
        private int _ClientCompanyID;
        private Nullable<int> _TradeID;
        private List<int> _JobTypeGroupIDs;
        private List<int> _PageNonSuburbLines;
        private string _TabName;
        private int _SuburbCount;

        public TabPageMetaDataDTO()
            : base()
        { }

        public int ClientCompanyID
        {
            get { return this._ClientCompanyID; }
            set { this._ClientCompanyID = value; }
        }

        public Nullable<int> TradeID
        {
            get { return this._TradeID; }
            set { this._TradeID = value; }
        }

        public List<int> JobTypeGroupIDs
        {
            get { return this._JobTypeGroupIDs; }
            set { this._JobTypeGroupIDs = value; }
        }

        public List<int> PageNonSuburbLines
        {
            get { return this._PageNonSuburbLines; }
            set { this._PageNonSuburbLines = value; }
        }

        public string TabName
        {
            get { return this._TabName; }
            set { this._TabName = value; }
        }

        public int SuburbCount
        {
            get { return this._SuburbCount; }
            set { this._SuburbCount = value; }
        }
    }
}
