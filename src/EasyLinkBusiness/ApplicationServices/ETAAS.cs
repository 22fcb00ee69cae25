using System;
using EasyLinkGlobals;
using Microsoft.VisualBasic; 

namespace EasyLinkBusiness.ApplicationServices
{
    public class ETAAS
    {
        public ETAAS()
        {
        }

        public static string GetETA(int suburbID, string jobType, int companyID, ref int ETA)
        {
            var errorMessage = "";
            try
            {
                int jobTypeID = 0;
                errorMessage = ApplicationServices.JobTypeAS.GetJobTypeID(jobType, companyID, ref jobTypeID);
                if (errorMessage == "")
                    errorMessage = GetETA(suburbID, jobTypeID, ref ETA);
            }

            catch (Exception ex)
            {
                errorMessage = "Error getting ETA : " + ex.Message;
            }
            return errorMessage;
        }

        public static string GetETA(int suburbID, int jobTypeID, ref int ETA)
        {
            var errorMessage = "";
            try
            {
                int zoneID = 0;
                int jobGroupID = 0;
                errorMessage = ApplicationServices.ZoneAS.GetZoneBySuburbID(suburbID, ref zoneID);
                if (errorMessage == "")
                {
                    errorMessage = ApplicationServices.JobTypeAS.GetGroupIDByJobtypeID(jobTypeID, ref jobGroupID);
                    if (errorMessage == "")
                        errorMessage = EasyLinkBusiness.AdminData.ETAAdmin.GetETAValue(jobGroupID, zoneID, ref ETA);
                }
               
            }

            catch (Exception ex)
            {
                errorMessage = "Error getting ETA : " + ex.Message;
            }
            return errorMessage;
        }
    }
}
