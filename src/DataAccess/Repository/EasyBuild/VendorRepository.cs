using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    public class VendorRepository : RepositoryMS<VendorCompany>
    {
        public VendorRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public VendorAvailable GetByID(int ID)
        {
            return Context<EasyBuildCoreEntities>().VendorAvailable
                .Where(_va => _va.ID == ID)
                .Select(_va => _va)
                .FirstOrDefault();
        }
        public VendorCompany getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public IQueryable<VendorCompany> GetQueryByID(int id)
        {
            return Context<EasyBuildCoreEntities>().VendorCompany
                .Where(_v => _v.ID == id)
                .Select(_v => _v);
        }

        public VendorAvailable GetByCompanyIDVendorID(int companyID, int vendorID)
        {
            return Context<EasyBuildCoreEntities>().VendorAvailable
                .Where(_va => _va.CompanyID == companyID && _va.VendorID == vendorID)
                .Select(_va => _va)
                .FirstOrDefault();
        }

        public String GetVendorNameByID(int vendorID)
        {
            return Context<EasyBuildCoreEntities>().VendorCompany
                .Where(_v => _v.ID == vendorID)
                .Select(_v => _v.Name)
                .FirstOrDefault();
        }

        public List<EasyLinkKVP<string, string>> GetDDLVendorsFromList(List<int> vendorIDs)
        {
            return Context<EasyBuildCoreEntities>().VendorCompany
                .Where(x => vendorIDs.Contains(x.ID))
                .OrderBy(_v => _v.Name)
                .Select(_v => new EasyLinkKVP<string, string>() { Key = _v.ID.ToString(), Value = _v.Name }).ToList();
        }

        protected internal IQueryable<VendorCompany> GetQuery()
        {
            return Context<EasyBuildCoreEntities>().VendorCompany
                .Select(_v => _v);
        }

        
    }

}
