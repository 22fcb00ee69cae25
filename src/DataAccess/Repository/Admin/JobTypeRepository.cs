using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkGlobals;
using UOWPatternLib;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DTO.Admin;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class JobTypeRepository : RepositoryMS<MenuEHAJobType>
    {
        public JobTypeRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public MenuEHAJobType GetByID(int ID)
        {
            return (from _jt in Context<EasyLinkEntities>().MenuEHAJobType
                    where _jt.ID == ID
                    select _jt).FirstOrDefault();
        }

        public List<EasyLinkKVP<string, string>> GetDDLJobTypes(int companyID)
        {
            return (from _jt in Context<EasyLinkEntities>().MenuEHAJobType
                    where _jt.Status.HasValue && _jt.Status.Value != 0 && _jt.CompanyID.HasValue && _jt.CompanyID.Value == companyID
                    orderby _jt.ListOrder
                    select new EasyLinkKVP<string, string>
                    {
                        Key = _jt.ID.ToString(),
                        Value = _jt.Code
                    }).ToList();
        }

        public List<EasyLinkKVP<string, string>> GetDDLJobTypesByClient(int companyID, int clientCompanyID)
        {
            ClientCompanyJobTypeRepository clientCompanyJobTypeRepository = new ClientCompanyJobTypeRepository(this.unitOfWork);
            var clientCompanyJobType = clientCompanyJobTypeRepository.GetQuery().Where(jt => jt.CompanyID == companyID && jt.ClientCompanyID == clientCompanyID).Select(jt => jt.JobTypeID).ToList();
                    
            return (from _jt in Context<EasyLinkEntities>().MenuEHAJobType
                    where clientCompanyJobType.Contains(_jt.ID) && _jt.Status.HasValue && _jt.Status.Value != 0 && _jt.CompanyID.HasValue && _jt.CompanyID.Value == companyID
                    orderby _jt.ListOrder
                    select new EasyLinkKVP<string, string>
                    {
                        Key = _jt.ID.ToString(),
                        Value = _jt.Code
                    }).ToList();
        }

        protected internal List<JobTypeDTO> GetDDLJobTypesByClientCompany(int companyID, int clientCompanyID)
        {
            ClientCompanyJobTypeRepository clientCompanyJobTypeRepository = new ClientCompanyJobTypeRepository(this.unitOfWork);

            var clientCompanyJobType = clientCompanyJobTypeRepository.GetQuery().Where(jt => jt.CompanyID == companyID && jt.ClientCompanyID == clientCompanyID).Select(jt => jt.JobTypeID).ToList();

            return (from _jt in Context<EasyLinkEntities>().MenuEHAJobType
                    where clientCompanyJobType.Contains(_jt.ID) && _jt.Status.HasValue && _jt.Status.Value != 0 && _jt.CompanyID.HasValue && _jt.CompanyID.Value == companyID
                    orderby _jt.ListOrder
                    select new JobTypeDTO
                    {
                        ID = _jt.ID,
                        Code = _jt.Code,
                        JobTypeGroupID = _jt.JobTypeGroupID,
                        ListOrder = _jt.ListOrder
                    }).ToList();


        }

        public MenuEHAJobType getEntityByID(int id) { return GetByID(id); }

        public IQueryable<MenuEHAJobType> GetQueryByID(int id)
        {
            return from _jt in Context<EasyLinkEntities>().MenuEHAJobType where _jt.ID == id select _jt;

        }

        protected internal IQueryable<MenuEHAJobType> GetQuery()
        {
            return from _jt in Context<EasyLinkEntities>().MenuEHAJobType select _jt;
        }

        protected internal IQueryable<MenuEHAJobType> GetQueryForCompanyJALVIREN()
        {
            const int CompanyID = 29;
            var list = GetQuery().Where(jt => jt.CompanyID.HasValue && jt.CompanyID.Value == CompanyID);

            return list;
        }
    }
}
