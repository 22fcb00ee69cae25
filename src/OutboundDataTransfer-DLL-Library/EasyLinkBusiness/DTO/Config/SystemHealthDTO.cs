using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.Models;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Config
{
    public class SystemHealthDTO : IParseToBaseJSON
    {
        public List<EHASystemHealth> SystemHealthDetails { get; set; }

        public DataTransferBaseJSON ParseToBaseJSON ()
        {
            var data = DataTransferBaseJSON.CreateNewTransferBase();
            if ( this.SystemHealthDetails == null || this.SystemHealthDetails.Count == 0 )
            {
                data.Status = false;
                data.ErrorMessages.Add( "valFatal", "No system health details available" );
                return data;
            }
            data.Status = true;
            var list = new List<SystemHealthDetailItem>();
            foreach ( var item in SystemHealthDetails )
            {
                list.Add( new SystemHealthDetailItem {
                    SystemID = item.ID,
                    OutageDesc = string.IsNullOrWhiteSpace( item.OutageDesc ) ? string.Empty : item.OutageDesc,
                    StatusID = item.StatusID,
                    SystemDesc = string.IsNullOrWhiteSpace( item.Description ) ? string.Empty : item.Description,
                    SystemName = item.Name
                } );
            }
            data.Data.Add( "DATA", list );
            return data;
        }

        public class SystemHealthDetailItem
        {
            public int SystemID { get; set; }
            public int StatusID { get; set; }
            public string SystemName { get; set; }
            public string SystemDesc { get; set; }
            public string OutageDesc { get; set; }

            internal protected SystemHealthDetailItem () { }
        }
    }
}
