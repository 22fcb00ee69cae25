using EasyLinkBusiness.ApplicationServices;
using EasyLink.Core.ServiceLayer.Client;
using EasyLink.Core.ServiceLayer.Contractor;
using DatabaseCore = EasyLinkBusiness.DatabaseCore;
using System.Collections.Generic;

namespace EasyLinkBusiness.Utilities
{
    public class ClientMappingServiceHelper
    {
    
        private IClientCompanyMappingService _clientCompanyMappingService;
        private IContractorClientMappingService _contractorClientMappingService;
        public ClientMappingServiceHelper()
        {
            _clientCompanyMappingService = new ClientCompanyMappingService(DatabaseCore.EasyLinkConnectionString);
            _contractorClientMappingService = new ContractorClientMappingService(DatabaseCore.CRMConnectionString);
         
        }

        public List <int> getMappedClients(int userId,int clientCompanyID)
        {

            string company = UserAS.GetUser(userId).Company;
            return _clientCompanyMappingService.getMappedClientCompanies(clientCompanyID, company);


        }
        public List<int> getMappedProcessClients(int clientCompanyID)
        {
            return _clientCompanyMappingService.getMappedProcessClientCompanies(clientCompanyID);
        }

        public List<int> getMappedClients(int userId, int clientCompanyID, int vendorId)
        {
            List<int> result = new List<int>();
            string company = UserAS.GetUser(userId).Company;
            if (vendorId > 0)
                result = _contractorClientMappingService.getMappedClientCompanies(vendorId, company);
            else
            {
                if (clientCompanyID > 0)
                    result = _clientCompanyMappingService.getMappedClientCompanies(clientCompanyID, company);
            }
            return result;
        }
    }
}
