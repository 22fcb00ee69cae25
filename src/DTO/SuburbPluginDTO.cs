using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO
{
    public class SuburbPickerPluginDTO
    {
        private Int32 _ID;
        private string _Name;
        private string _code;
        private bool _covered;

        public SuburbPickerPluginDTO()
        {

        }

        public Int32 ID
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

        public String LongSuburbName
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        public String Postcode
        {
            get
            {
                return this._code;
            }
            set
            {
                this._code = value;
            }

        }

        public bool IsCovered
        {
            get
            {
                return this._covered;
            }
            set
            {
                this._covered = value;
            }
        }

    }

    public class SearchPickerPluginDTO : EasyLinkBusiness.DTO.JSON.IParseToBaseJSON
    {

        public class SearchPickerPluginItem
        {

            public SearchPickerPluginItem()
            {
            }

            public Int32 ID { get; set; }

            public bool IsValid { get; set; }

            public string Text2 { get; set; }

            public string Name { get; set; }
        }

        public List<SearchPickerPluginItem> SearchResponses { get; set; }

        public SearchPickerPluginDTO()
        {
        }

        public EasyLinkBusiness.DTO.JSON.DataTransferBaseJSON ParseToBaseJSON()
        {
            EasyLinkBusiness.DTO.JSON.DataTransferBaseJSON jsonObj = EasyLinkBusiness.DTO.JSON.DataTransferBaseJSON.CreateNewTransferBase();
            jsonObj.Status = true;
            if (this.SearchResponses == null)
                jsonObj.Data.Add("SearchResponse", new List<SearchPickerPluginItem>());
            else
            {
                jsonObj.Data.Add("SearchResponse", this.SearchResponses);
            }
            return jsonObj;
        }
    }

    public class WebServiceReponseMetricDTO
    {
        private DateTime mTimestamp;
        private TimeSpan mReponseTime;

        public WebServiceReponseMetricDTO()
        {
        }

        public DateTime Timestamp
        {
            get
            {
                return mTimestamp;
            }
            set
            {
                this.mTimestamp = value;
            }
        }

        public TimeSpan ResponseTime
        {
            get
            {
                return this.mReponseTime;
            }
            set
            {
                this.mReponseTime = value;
            }
        }

    }
}
