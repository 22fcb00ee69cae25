using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using UOWPatternLib;
using System.Data.Entity;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class JobTypeGroupRepository : RepositoryMS<MenuJobTypeGroup>
    {
        public JobTypeGroupRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public MenuJobTypeGroup getEntityByID(int id)
        {

           
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<MenuJobTypeGroup> GetQueryByID(int id)
        {
            return Context<EasyBuildCoreEntities>().MenuJobTypeGroup.Where(_c => _c.ID == id)
                .Select(_c => _c);
        }

        public List<EasyLinkKVP<string, string>> GetDDLJobTypeGroups(int companyID)
        {
            return Context<EasyBuildCoreEntities>().MenuJobTypeGroup.Where(_g => (bool)_g.Status && _g.CompanyID.HasValue && _g.CompanyID == companyID || false)
                .OrderBy(_g => _g.ListOrder)
                .Select(_g => new EasyLinkKVP<string, string> { Key = _g.ID.ToString(), Value = _g.Code }).ToList();
        }
        public List<EasyLinkKVP<string, string>> GetDDLJobTypeGroupsByClient(int companyID,int clientCompanyID)
        {
            List<int> jobTypeIDs = new ClientCompanyJobTypeRepository(this.unitOfWork).GetQuery().Where(jt => jt.CompanyID == companyID && jt.ClientCompanyID == clientCompanyID).Select(jt => jt.JobTypeID).ToList();
            List<int> jtgIDs= new JobTypeRepository(this.unitOfWork).GetQuery().Where(jt => jt.JobTypeGroupID.HasValue && jobTypeIDs.Contains(jt.ID)).Select(jt => (int)jt.JobTypeGroupID).ToList();

            //The next query is modified to publish  Job Type Groups for the current company only not showing JTGs for Other companies 
            return Context<EasyBuildCoreEntities>().MenuJobTypeGroup.Where(jt => jtgIDs.Contains(jt.ID)).Where(_jtg => (bool)_jtg.Status && _jtg.CompanyID.HasValue && _jtg.CompanyID==companyID)
                .OrderBy(_jtg => _jtg.ListOrder)
                .Select(_jtg => new EasyLinkKVP<string, string> { Key = _jtg.ID.ToString(), Value = _jtg.Code }).ToList();
        }

        public MenuJobTypeGroup GetMenuJobTypeGroupID(int companyID, string menuJobTypeGroupCode)
        {
            return Context<EasyBuildCoreEntities>().MenuJobTypeGroup.Where(_g => (_g.CompanyID == companyID || false) && (_g.Code == menuJobTypeGroupCode || false)).FirstOrDefault();
        }

        public List<MenuJobTypeGroup> GetMenuJobTypeGroupByCompanyID(int companyID)
        {
            return Context<EasyBuildCoreEntities>().MenuJobTypeGroup.Where(_g => _g.CompanyID == companyID || false).ToList();
        }

        protected internal IQueryable<MenuJobTypeGroup> GetQuery()
        {
            return Context<EasyBuildCoreEntities>().MenuJobTypeGroup.Select(
                _mjtg => _mjtg);
        }


        public IQueryable<MenuJobTypeGroup> GetAllQuery(int CompanyID, string Code)
        {
            return Context<EasyBuildCoreEntities>().MenuJobTypeGroup.Where(_c => (_c.CompanyID == CompanyID || false) && (_c.Code.Equals(Code) || false));
        }

        protected internal IQueryable<MenuJobTypeGroup> GetQueryByJALVIREN()
        {
            return this.GetQuery().Where(jtg => jtg.CompanyID.HasValue && jtg.CompanyID.Value == 29);
        }

        protected internal IQueryable<MenuJobTypeGroup> GetQueryByActiveJALVIREN()
        {
            return this.GetQueryByJALVIREN().Where(g => (bool)g.Status);
        }
    }
}
