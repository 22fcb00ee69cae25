using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.DTO.Job
{
    public class ExtendedIncidentReceiptDTO : IncidentReceiptDTO
    {
        private int mBillingJobID;
        private JobRelationshipTypes mBillingJobRelationshipType;

        public ExtendedIncidentReceiptDTO()
        {
        }

        public int BillingJobID
        {
            get { return mBillingJobID; }
            set { mBillingJobID = value; }
        }

        public JobRelationshipTypes BillingJobRelationshipType
        {
            get { return mBillingJobRelationshipType; }
            set { mBillingJobRelationshipType = value; }
        }
    }
}
