using UOWPatternLib;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DTO.EasyBuild;
using System.Data.Entity;
using System.Linq.Expressions;
using System.Linq;
using EasyLinkGlobals;
using System.Collections.Generic;
using System;

namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    public partial class ClientCompanyRepository :
        RepositoryMS<ClientCompany>
    {
        public ClientCompanyRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        //*********************
        //Get List
        //*********************

        /// <summary>
        /// Gets client by id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ClientCompany GetByID(int id)
        {
            return Context<EasyBuildCoreEntities>().ClientCompany
                .Where(_cc => _cc.ID == id)
                .Select(_cc => _cc)
                .FirstOrDefault();

        }

        public ClientCompany getEntityByID(int id)
        {
            return GetByID(id);
        }

        public IQueryable<ClientCompany> GetQueryByID(int id)
        {
            return Context<EasyBuildCoreEntities>().ClientCompany
                        .Where(_cc => _cc.ID == id)
                        .Select(_cc => _cc);
        }
       
        /// <summary>
        /// Get General Client name by id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetNameByID(int id)
        {
            string val = GetQueryByID(id).Select(cc => cc.Name).FirstOrDefault();
            if (val == null)
                return string.Empty;
            else
                return val;
        }

        /// <summary>
        /// Get key value pairs (int(converted to string), string) for EasyLink General clients
        /// </summary>
        /// <returns></returns>
        public List<EasyLinkKVP<string, string>> GetDDLClients()
        {
            IQueryable<ClientCompany> query = GetGHRClientQuery();

            return query.OrderBy(cc => cc.Name)
                .Select(cc => new EasyLinkKVP<string, string>
                {
                    Key = cc.ID.ToString(),
                    Value = cc.Name
                }).ToList();
        }

        //Get KVP for client list display with id and name
        public List<EasyLinkKVP<int, string>> GetGHRClients()
        {
            IQueryable<ClientCompany> query = GetGHRClientQuery();
                
            return query.
                    OrderBy(cc => cc.Name)
                    .Select(cc => new EasyLinkKVP<int, string>
                    {
                        Key = cc.ID,
                        Value = cc.Name
                    }).ToList();
        }

        /// <summary>
        /// Gets query over the clients of the JALVIREN internal company (29)
        /// </summary>
        /// <returns></returns>
        protected internal IQueryable<ClientCompany> GetGHRClientQuery()
        {
            return GetQuery().Where(c => c.ClientCompanyInternalCompany.Any(ic => ic.CompanyID == 29));
        }

        /// <summary>
        /// Get general client query filtered by a list of client ids
        /// </summary>
        /// <param name="clientIDs"></param>
        /// <returns></returns>
        protected internal IQueryable<ClientCompany> GetGHRClientQueryByClientIDList(List<int> clientIDs)
        {
            return GetGHRClientQuery().Where(c => clientIDs.Contains(c.ID));
        }
        
        //Gets general client company's hours by companyID
        public List<ClientCompanyInternalCompany> GetClientHoursByCompanyID(int companyID) {
            return Context<EasyBuildCoreEntities>()
                            .ClientCompanyInternalCompany
                            .Where(_ch => _ch.CompanyID == companyID
                                            && _ch.InHoursStartTime.HasValue
                                            && _ch.InHoursFinishTime.HasValue)
                            .Select(_ch => _ch)
                            .ToList();
        }

        protected internal IQueryable<ClientCompanyInternalCompany> GetInternalCompanyQueryByCompanyID(int companyID)
        {
            return Context<EasyBuildCoreEntities>()
                .ClientCompanyInternalCompany
                .Where(_ch => _ch.CompanyID == companyID
                               && _ch.InHoursStartTime.HasValue
                               && _ch.InHoursFinishTime.HasValue)
                .Select(_ch => _ch);
        }

        /// <summary>
        /// Gets query over all client companies
        /// </summary>
        /// <returns></returns>
        protected internal IQueryable<ClientCompany> GetQuery()
        {
            return Context<EasyBuildCoreEntities>().ClientCompany
                .Select(_cc => _cc);
        }

        /// <summary>
        /// Gets client company from id list
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IQueryable<ClientCompany> GetClientCompanyByIDList(List<int> ids)
        {
            return Context<EasyBuildCoreEntities>().ClientCompany
                .Where(c => ids.Contains(c.ID))
                .Select(_c => _c);
        }

        /// <summary>
        /// Gets client company and corresponding office id and company details to be contained in a receipt 
        /// </summary>
        /// <param name="clientCompanyID"></param>
        /// <returns></returns>
        protected internal ClientCompanyReceiptDTO GetClientDataForReceipt(int clientCompanyID)
        {
            ClientCompanyReceiptDTO clientDTO = new ClientCompanyReceiptDTO
            {
                ID = clientCompanyID
            };

            var query = GetQueryByID(clientCompanyID);

            var clientInfo = query.Select(c => new { c.Name, c.ABN}).FirstOrDefault();

            if (clientInfo == null)
                throw new NullReferenceException("Could not find client : " + clientCompanyID.ToString());

            clientDTO.OfficeID = GetNominatedOfficeID(clientCompanyID);

            clientDTO.Name = clientInfo.Name;
            clientDTO.ABN = clientInfo.ABN;

            //Get the physical address of the nominated office
            var address = GetClientAddressByOfficeID(clientDTO.OfficeID);

            if (address == null)
                throw new NullReferenceException(string.Format("Could not find physical address for client: {0}, ({1})", clientCompanyID.ToString(), clientInfo.Name));

            System.Text.StringBuilder streetAddressBuilder = new System.Text.StringBuilder();
            if (!string.IsNullOrWhiteSpace(address.StreetNo))
            {
                streetAddressBuilder.Append(address.StreetNo);
                streetAddressBuilder.Append(" ");
            }
            if (!string.IsNullOrWhiteSpace(address.StreetName))
            {
                streetAddressBuilder.Append(address.StreetName);
                streetAddressBuilder.Append(" ");
            }
            if (address.MenuStreetType != null)
                streetAddressBuilder.Append(address.MenuStreetType.Code.ToUpper());

            clientDTO.StreetAddress = streetAddressBuilder.ToString();
            clientDTO.SuburbID = address.SuburbID.HasValue ? address.SuburbID.Value : 0;
            if (address.MenuCountryStateCitySuburb != null)
            {
                clientDTO.Suburb = address.MenuCountryStateCitySuburb.Name;
                clientDTO.Postcode = address.MenuCountryStateCitySuburb.PostCode;
            }
            if (address.MenuCountryState != null)
                clientDTO.State = address.MenuCountryState.Name.ToUpper();

            return clientDTO;
        }

        private int GetNominatedOfficeID(int clientCompanyID)
        {
            var ids =
            (from _cc in Context<EasyBuildCoreEntities>().ClientContact
             join _co in Context<EasyBuildCoreEntities>().ClientOffice
             on _cc.ClientOfficeID equals _co.ID
             select new {ClientContact= _cc, ClientOffice=_co})
             .Where(_a => _a.ClientContact.NominatedJALVIRENContact.HasValue && _a.ClientContact.NominatedJALVIRENContact.Value == true
                            && _a.ClientOffice.ClientCompanyID == clientCompanyID)
             .Select(_a => _a.ClientContact.ClientOfficeID).First();
            return ids;
        }

        private ClientOfficeAddress GetClientAddressByOfficeID(int clientOfficeID)
        {
            var query = Context<EasyBuildCoreEntities>().ClientOfficeAddress
                            .Include(oa => oa.MenuCountryStateCitySuburb)
                            .Include(oa => oa.MenuStreetType)
                            .Include(oa => oa.MenuCountryState);

            return query
                    .Where(_oa => _oa.ClientOfficeID == clientOfficeID
                        && _oa.AddressTypeID == 1)
                    .Select(_oa => _oa).FirstOrDefault();
        }
    }
}
