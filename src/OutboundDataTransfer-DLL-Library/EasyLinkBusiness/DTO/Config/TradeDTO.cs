using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Config
{
    public class TradeDTO : IParseToBaseJSON
    {
        public MenuEHATrade Trade { get; set; }
        public List<EasyLinkKVP<int, string>> JobTypeGroups { get; set; }

        public DataTransferBaseJSON ParseToBaseJSON ()
        {
            var data = new DataTransferBaseJSON();
            if ( this.Trade == null )
            {
                data.Status = false;
                data.ErrorMessages.Add("valNotFound", "Trade not found");
                return data;
            }
            data.Status = true;
            data.Data.Add( "TradeID", this.Trade.ID );
            data.Data.Add( "Name", this.Trade.Name );
            data.Data.Add( "Status", this.Trade.Status );
            data.Data.Add( "JobTypeGroups", this.JobTypeGroups );
            return data;
        }
    }
}
