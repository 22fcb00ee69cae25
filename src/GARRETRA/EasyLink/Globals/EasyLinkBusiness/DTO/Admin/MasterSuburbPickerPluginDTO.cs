using System.Collections.Generic;
using EasyLinkBusiness.DTO.JSON;

namespace EasyLinkBusiness.DTO.Admin
{
    /// <summary>
    /// Represents the information passed between the server and the Suburb Picker plug-in
    /// </summary>
    public class MasterSuburbPickerPluginDTO : EasyLinkBusiness.DTO.JSON.IParseToBaseJSON
    {

        /// <summary>
        /// Represents the results of the search provided by the plug-in
        /// </summary>
        public List<SuburbSearchItem> SearchResponses
        {
            get { return _SearchResponses; }
            set { _SearchResponses = value; }
        }

        #region "Member Variables"

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private List<SuburbSearchItem> _SearchResponses;
        #endregion

        #region "Public Methods"

        /// <summary>
        /// Parses the current instance of the MasterSuburbPickerPluginDTO into a Base JSON Data Transfer Object
        /// that can be serialised & sent to the client
        /// </summary>
        /// <returns>A DataTransferBaseJSON object that represents the current instance of the MasterSuburbPickerPluginDTO</returns>
        public DataTransferBaseJSON ParseToBaseJSON()
        {
            var returnVal = DataTransferBaseJSON.CreateNewTransferBase();

            returnVal.Status = true;
            if (this.SearchResponses == null)
            {
                returnVal.Data.Add("SearchResponse", new List<SuburbSearchItem>());
            }
            else
            {
                returnVal.Data.Add("SearchResponse", this.SearchResponses);
            }

            return returnVal;
        }

        #endregion


        public class SuburbSearchItem
        {

            public SuburbSearchItem()
            {
            }

            public int ID
            {
                get { return _ID; }
                set { _ID = value; }
            }
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private int _ID;
            public string Name
            {
                get { return _Name; }
                set { _Name = value; }
            }
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private string _Name;
        }

    }
}
