using System;
using System.Linq;
using Microsoft.VisualBasic;
using UOWPatternLib;
using EasyLinkBusiness;
using EasyLinkBusiness.Models;
using System.Data.Entity;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkGlobals;

namespace EasyLinkBusiness.EntityServices.Admin
{
    public class JobTypeGroupES : EntityServiceMC<MenuJobTypeGroup>
    {
        public JobTypeGroupES(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public MenuJobTypeGroup AddNew(string Code, 
                                       bool Status, 
                                       bool HideInsearchFilter,
                                       int ListOrder, 
                                       string ExternalName,
                                       int CompanyID,
                                       int UserID)
        {
            var clientCompanyJobTypeGroup = new MenuJobTypeGroup();
            if (Code.Length > 20)
                Code = Strings.Left(Code, 20);

            clientCompanyJobTypeGroup.Code = Code;
            clientCompanyJobTypeGroup.Status = Status;
            clientCompanyJobTypeGroup.ListOrder = ListOrder;
            clientCompanyJobTypeGroup.ExternalName = ExternalName;
            clientCompanyJobTypeGroup.InsertedByID = UserID;
            clientCompanyJobTypeGroup.CompanyID = CompanyID;
            clientCompanyJobTypeGroup.InsertedDate = DateTime.Now;
            clientCompanyJobTypeGroup.HideInFilter = HideInsearchFilter;

            unitOfWork.context<EasyBuildCoreEntities>().MenuJobTypeGroup.Add(clientCompanyJobTypeGroup);

            return clientCompanyJobTypeGroup;
        }

        public MenuJobTypeGroup Update(int ID,
                                       bool Status,
                                       bool HideInsearchFilter,
                                       int ListOrder, 
                                       string ExternalName,
                                       int UserID)
        {
            var clientCompanyJobTypeGroup = GetJobTypeGroup(ID);

            if (clientCompanyJobTypeGroup == null)
                throw new EasyLinkException("Could not find Job Type Group for ID: " + ID.ToString());

            clientCompanyJobTypeGroup.Status = Status;
            clientCompanyJobTypeGroup.ListOrder = ListOrder;
            clientCompanyJobTypeGroup.ExternalName = ExternalName;
            clientCompanyJobTypeGroup.InsertedByID = UserID;
            clientCompanyJobTypeGroup.InsertedDate = DateTime.Now;
            clientCompanyJobTypeGroup.HideInFilter = HideInsearchFilter;

            return clientCompanyJobTypeGroup;
        }

        private MenuJobTypeGroup GetJobTypeGroup(int ID)
        {
            var _jobTypeGroupRepository = new JobTypeGroupRepository(this.unitOfWork);
            var _jobTypeGroup = _jobTypeGroupRepository.GetQueryByID(ID).FirstOrDefault();

            return _jobTypeGroup;
        }

    }
}
