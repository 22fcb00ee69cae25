using EasyLinkBusiness.AdminData;
using EasyLinkBusiness.ClientData;
using EasyLinkGlobals;
using System;

namespace EasyLinkBusiness.ApplicationServices
{
    public class PricingAS
    {
        public PricingAS()
        {
        }

        public static string GetJobPrice(int clientID, int jobTypeID, DateTime jobCreated, ref decimal price, int stateID)
        {
            string errorMessage = "";
            try
            {

                int jobGroupID = 0;
                 EasyLinkGlobals.Enums.PriceTypes priceType;
                 TimeSpan normalStartTime = new TimeSpan();
                 TimeSpan normalFinishTime = new TimeSpan();
      
                price = 0;                 
                errorMessage = ApplicationServices.ClientCompanyAS.GetNormalHours(clientID, ref normalStartTime, ref normalFinishTime);
                if (errorMessage == string.Empty)
                {
                    priceType = ClientHours.GetClientPriceType(jobCreated, stateID, normalStartTime, normalFinishTime);
                    errorMessage = ApplicationServices.JobTypeAS.GetGroupIDByJobtypeID( jobTypeID, ref jobGroupID);
                    if (errorMessage == string.Empty)
                        price = Convert.ToDecimal(ClientPricing.GetPrice(clientID, jobGroupID, priceType));
                }

            }
            catch (Exception ex)
            {
                errorMessage = "Error getting job price : " + ex.Message;
            }
            return errorMessage;
        }

        public static decimal GetJobHourlyRate(int clientID, int jobTypeID, DateTime jrcvd, int stateID)
        {
            EasyLinkGlobals.Enums.PriceTypes priceType = ClientHours.GetClientPriceType(clientID, jrcvd, stateID);
            int jobGroupID = 0;
            var errorMessage = ApplicationServices.JobTypeAS.GetGroupIDByJobtypeID(jobTypeID, ref jobGroupID);
            if (!errorMessage.Equals(string.Empty))
                throw new Exception(errorMessage);

            return ClientPricing.GetHourlyRate(clientID, jobGroupID, priceType);
        }

        /// <summary>
        /// Gets the markup for a client job price.
        /// </summary>
        public static string GetJobMarkup(int clientID, double price, ref double markup)
        {
            markup = ClientPricing.GetMarkup(clientID, price);
            return "";
        }

        [Obsolete("This method is obsolete. Use Utilities.GSTHelper instead")]
        public static decimal GetGST()
        {

            string message = string.Empty;
            decimal gstLevel = Convert.ToDecimal(DefaultsData.GetNumberFromDefaults("GST", ref message));
            if (!message.Equals(string.Empty))
                throw new EasyLinkException(message);

            return gstLevel;
        }

        public static EasyLinkGlobals.Enums.PriceTypes GetPriceType(int clientCompanyID, DateTime jobCreated, int stateID)
        {
            TimeSpan normalStartTime = new TimeSpan();
            TimeSpan normalFinishTime = new TimeSpan();
            var errorMessage = ClientCompanyAS.GetNormalHours(clientCompanyID, ref normalStartTime, ref normalFinishTime);
            if(!string.IsNullOrEmpty(errorMessage))
                throw new NullReferenceException("No Client hours have been entered for this Client: " + clientCompanyID.ToString());

            var pricetype = ClientHours.GetClientPriceType(jobCreated, stateID, normalStartTime, normalFinishTime);

            return pricetype;
        }
    }
}
