using System;
using EasyLinkBusiness.AdminData;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
namespace EasyLinkBusiness.ApplicationServices 
{
	public class ZoneAS 
	{
		#region PUBLIC

        public static string GetSuburbID(string suburbName, ref int suburbID, string postcode, ref int stateID)
        {
            string Errmsg = "";

            try
            {
                int tempSuburbID = EasyLinkBusiness.AdminData.Zones.GetSuburbID(suburbName, postcode, ref stateID);
                suburbID = tempSuburbID;
                if (tempSuburbID == 0)
                    Errmsg = "Error. Could not resolve suburb.";
            }
            catch (Exception ex)
            {
                Errmsg = "Error getting Suburb ID : " + ex.Message;
            }
            return Errmsg;
        }
        public static string GetZoneBySuburbID(int suburbID, ref int zoneID)
        {
            string Errmsg = "";
           
            try
            {
                int zID = EasyLinkBusiness.AdminData.Zones.GetZoneIDBySuburbID(suburbID);
                zoneID = zID;
                if (zID == 0)
                    Errmsg = "Warning. This suburb is not assigned to any zone.";
            }
            catch (Exception ex)
            {
                Errmsg = "Error getting zone : " + ex.Message;
            }
            return Errmsg;
        }
        public static EasyLinkBusiness.AdminData.Zones.PostcodeDTO GetPostcodeAJAX(int suburbid)
        {
            Zones.PostcodeDTO retVal = Zones.PostcodeDTO.Factory();
            retVal.Postcode = EasyLinkBusiness.AdminData.Zones.GetPostcode(suburbid);
            return retVal;
        }
        public static string GetStreetTypeCode(int streetTypeID)
        {
            return EasyLinkBusiness.AdminData.Zones.GetStreetTypeCode(streetTypeID);
        }
        #endregion
	}
}
