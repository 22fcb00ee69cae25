// Stand-in for the ANZ eGate payment gateway client (EasyLinkExternalInterfaces.ANZ): the gateway cannot be reached here.
using System.Collections.Generic;

namespace EasyLinkExternalInterfaces.ANZ
{
    /// <summary>
    /// Merchant settings of the eGate gateway; the stand-in has fixed test values
    /// </summary>
    public class ConfigurationInfo
    {
        public ConfigurationInfo(int configurationID)
        {
            ConfigurationID = configurationID;
        }

        public int ConfigurationID { get; private set; }

        public string MerchantID { get; set; } = "TESTMERCHANT";

        public string AccessCode { get; set; } = "TESTACCESS";

        public string HashSalt { get; set; } = "TESTSALT";

        public string TriageReturnURL { get; set; } = "https://egate.stand-in.invalid/return";
    }

    /// <summary>
    /// A digital order sent to eGate. Nothing is sent: every order is recorded in Sent and no payment is taken
    /// </summary>
    public class DigitalOrder
    {
        public static readonly List<DigitalOrder> Sent = new List<DigitalOrder>();

        public DigitalOrder(int jobID, string merchantID, string accessCode, string hashSalt, string returnURL, int userID, string jobNo, object projectID)
        {
            JobID = jobID;
            MerchantID = merchantID;
            AccessCode = accessCode;
            HashSalt = hashSalt;
            ReturnURL = returnURL;
            UserID = userID;
            JobNo = jobNo;
            ProjectID = projectID;
            Sent.Add(this);
        }

        public int JobID { get; private set; }
        public string MerchantID { get; private set; }
        public string AccessCode { get; private set; }
        public string HashSalt { get; private set; }
        public string ReturnURL { get; private set; }
        public int UserID { get; private set; }
        public string JobNo { get; private set; }
        public object ProjectID { get; private set; }
        public int AmountInCents { get; private set; }

        /// <summary>
        /// Records the amount; an empty answer means the order was set up
        /// </summary>
        public string InitialiseForPaymentSHA256(int amountInCents)
        {
            AmountInCents = amountInCents;
            return string.Empty;
        }

        /// <summary>
        /// The address the payer would be sent to; it leads nowhere
        /// </summary>
        public string GetVPC_SHA256URL(ref string secureHash)
        {
            return "https://egate.stand-in.invalid/vpcpay?vpc_OrderInfo=" + JobNo + "&vpc_Amount=" + AmountInCents;
        }
    }
}
