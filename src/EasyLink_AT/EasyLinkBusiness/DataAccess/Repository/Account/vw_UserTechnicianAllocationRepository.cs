using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.Transactions;
using EasyLinkBusiness;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Account
{
    public class vw_UserTechnicianAllocationRepository: RepositoryMS<vw_DALDEFENUserTechnicianAllocation>
    {
        public vw_UserTechnicianAllocationRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override vw_DALDEFENUserTechnicianAllocation getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override System.Linq.IQueryable<vw_DALDEFENUserTechnicianAllocation> GetQueryByID(int id)
        {
            return this.GetQuery().Where(u => u.UserID == id);
        }

        protected internal IQueryable<vw_DALDEFENUserTechnicianAllocation> GetQuery()
        {

            IQueryable<vw_DALDEFENUserTechnicianAllocation> query = Context<EasyLinkEntities>().vw_DALDEFENUserTechnicianAllocation.Select(_u => _u);
            return query;
        }


        protected internal IQueryable<vw_DALDEFENUserTechnicianAllocation> GetQueryByVendorID(int vendorID)
        {
            return this.GetQuery().Where(u => u.VendorID == vendorID);
        }

        protected internal IQueryable<EasyLinkBusiness.DTO.Job.vw_EHAUserTechnicianAllocationDTO> GetDTOQueryByVendorID(int vendorID)
        {
            return this.GetQuery().Where(u => u.VendorID == vendorID)
                .Select(u => new EasyLinkBusiness.DTO.Job.vw_EHAUserTechnicianAllocationDTO
                {
                    BusinessDayInstruction = u.BusinessDayInstruction,
                    Complaint = u.Complaint,
                    Embargo = u.Embargo,
                    FirstName = u.FirstName,
                    LastName = u.LastName,
                    LoggedInToday = null,
                    Mobile = u.Mobile,
                    NonBusinessDayInstruction = u.NonBusinessDayInstruction,
                    StartSuburbID = u.StartSuburbID,
                    StartSuburbName = u.StartSuburbName,
                    UserID = u.UserID,
                    VendorID = u.VendorID
                });
        }

    }
}
