using EasyLinkBusiness.DTO.JSON;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Config
{
    public class SearchOverrideDTO : IParseToBaseJSON
    {
        public bool CompleteData { get; set; }
        public bool IsDuplicate { get; set; }
        public bool IsValid
        {
            get
            {
                if ( this.CompleteData && ! this.IsDuplicate ) return true;
                else return false;
            }
        }
        public int? SearchOverrideID { get; set; }

        public DataTransferBaseJSON ParseToBaseJSON ()
        {
            var jsonData = new DataTransferBaseJSON();
            jsonData.Data.Add("IsValid", this.IsValid);
            jsonData.Data.Add("IsDuplicate", this.IsDuplicate);
            jsonData.Data.Add("CompleteData", this.CompleteData);
            jsonData.Data.Add("SearchOverrideID", this.SearchOverrideID );
            jsonData.Data.Add("ValidationErrors", this.GetValidationErrors());
            jsonData.Status = true;
            return jsonData;
        }

        private Dictionary<string,string> GetValidationErrors ()
        {
            var retValue = new Dictionary<string,string>();
            if ( ! this.CompleteData ) retValue.Add( "valMissingData", "Either the search phrase or override key is missing" );
            if ( this.IsDuplicate ) retValue.Add( "valDupeDodgySuburb", "This definition already exists" );
            return retValue;
        }
    }
}
