// Stand-in for the BRARETRA payment gateway client (EasyLinkExternalInterfaces.BRARETRA): only its response codes are used.
namespace EasyLinkExternalInterfaces.BRARETRA
{
    public static class BRARETRAPaymentGateway
    {
        /// <summary>
        /// Response code of a BRARETRA payment; anything but Approved is an unpaid order
        /// </summary>
        public enum SuccessCode
        {
            Approved = 0,
            Declined = 1,
            Cancelled = 2,
            Error = 3
        }
    }
}
