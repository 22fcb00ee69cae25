using EasyLinkBusiness.DataAccess.Repository.Account;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using LANTEVIA.Libraries.Types;
using System;
using System.Collections.Generic;
using UOWPatternLib;

namespace EasyLinkBusiness.EntityServices.EasyBuild
{
    /// <summary>
    /// Entity Service class used to create, retrieve, query, update ClientCompany records
    /// </summary>
    public class ClientCompanyES : EntityServiceMC<ClientCompany>
    {
        public ClientCompanyES(MultiContextUnitOfWork unitOfWork)
            : base()
        {
            this.unitOfWork = unitOfWork;
        }

        #region Entity Service Methods
        /// <summary>
        /// Method Retrieves all the Client Company Records
        /// Returns a list of EasyLinkKVP{string, string} 
        /// </summary>
        [Obsolete("All calls to this need to be re-routed via the Client Application Service method that provides the same data")]
        public List<EasyLinkKVP<string, string>> GetDDLClients(int userID, bool allowSelectNone = false)
        {
            List<EasyLinkKVP<string, string>> clients = new List<EasyLinkKVP<string, string>>();

            int? clientCompanyID = null;
            UserRepository userRepo = new UserRepository(unitOfWork);
            clientCompanyID = userRepo.GetClientCompanyIDByUserID(userID);
            ClientCompanyRepository repo = new ClientCompanyRepository(unitOfWork);
            if (clientCompanyID == null)
            {
                if (allowSelectNone)
                    clients.Add(new EasyLinkKVP<string, string>{Key = ((int)ClientCompanies.None).ToString(), Value = string.Empty});

                clients.AddRange(repo.GetDDLClients());

            }
            else
            {
                clients.Add(new EasyLinkKVP<string, string>{Key = clientCompanyID.ToString(), Value = repo.GetNameByID(clientCompanyID.Value)});

            }
            return clients;        
        }
        #endregion
    }
}
