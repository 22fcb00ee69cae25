using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.DTO.Job
{
    public class MerchantDataDTO
    {
        public int jobID;
        public decimal amount;
        public string amountFormatted;
        public string orderRef;
        public int billingJobID;
        public int billingEasyBuildJobID;
        public string billingJobNo;
        public JobRelationshipTypes billingJobRelationshipType;
        public EasyLinkKVP<int, int> subscriber;
        public int clientCompanyID;
        public MerchantDataDTO()
        { }
    }
}
