using EasyLinkBusiness.Models;
using System;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class VendorUserRepository : RepositoryMS<EHAVendorUser>
    {

        public VendorUserRepository(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #region public IQueryables

        public override EHAVendorUser getEntityByID(int id)
        {
            return this.GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<EHAVendorUser> GetQueryByID(int id)
        {
            return this.GetQuery().Where(_p => _p.UserID == id);
        }

        #region protected internal IQueryables

        protected internal IQueryable<EHAVendorUser> GetQuery()
        {
            return Context<EasyLinkEntities>().EHAVendorUser.Select(_p => _p);
        }

        protected internal EHAVendorUser AddNew(int UserID, int? SuburbID, string BusinessDayInstruction, string NonBusinessDayInstruction)
        {
            EHAVendorUser user = new EHAVendorUser()
            {
                UserID = UserID,
                StartSuburbID = SuburbID,
                BusinessDayInstruction = ValidateInstruction(BusinessDayInstruction),
                NonBusinessDayInstruction = ValidateInstruction(NonBusinessDayInstruction),
                LastModifiedDateTime = DateTime.Now
            };

            return unitOfWork.context<EasyLinkEntities>().EHAVendorUser.Add(user);
        }
        
        /// <summary>
        /// Updates a VendorUser for EasyBuild by UserID
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="SuburbID"></param>
        /// <param name="BusinessDayInstruction"></param>
        /// <param name="NonBusinessDayInstruction"></param>
        /// <returns></returns>
        protected internal EHAVendorUser Update(int UserID, int? SuburbID, string BusinessDayInstruction, string NonBusinessDayInstruction)
        {
            VendorUserRepository vendorUserRepo = new VendorUserRepository(unitOfWork);

            //Get the vendor user entry by the UserID
            EHAVendorUser user = vendorUserRepo.GetQueryByID(UserID).FirstOrDefault();

            //Assign new values to the EasyLink EHAVendorUser entry
            user.StartSuburbID = SuburbID;
            user.BusinessDayInstruction = ValidateInstruction(BusinessDayInstruction);
            user.NonBusinessDayInstruction = ValidateInstruction(NonBusinessDayInstruction);
            user.LastModifiedDateTime = DateTime.Now;

            return user;
        }
      
        /// <summary>
        /// Ensures that the instruction is no longer than 250 chars and is not an empty string
        /// </summary>
        /// <param name="instruction"></param>
        /// <returns></returns>
        private string ValidateInstruction(string instruction)
        {
            if(string.IsNullOrWhiteSpace(instruction))
                return null;
            else if (instruction.Length > 250)
                return instruction.Substring(0, 250);
            else
                return instruction.Substring(0, instruction.Length);
        }

        #endregion

        #endregion
    }
}
