using EasyLink.Core.ServiceLayer.Job;
using EasyLink.Core.ServiceLayer.Job.InternalCompanyService;
using EasyLinkBusiness.Utilities;

namespace EasyLinkBusiness.Utilities
{
    public class CompanyHelper
    {
        #region Constructor

        public CompanyHelper()
        {

        }
        #endregion

        public static int OverrideInternalCompanyId(int clientCompanyId, int internalCompanyId)
        {
            var settings = new InternalCompanyServiceSettings
            {
                EasyLinkConnectionString = EasyLinkBusiness.DatabaseCore.EasyLinkConnectionString
            };
            var p = new InternalCompanyService(settings);
            return p.OverrideByClient(clientCompanyId, internalCompanyId);
        }


    }
}
