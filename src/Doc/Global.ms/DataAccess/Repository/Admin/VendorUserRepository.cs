using EasyLinkBusiness.Models;
using System;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class VendorUserRepository : RepositoryMS<DALDEFENVendorUser>
    {

        public VendorUserRepository(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #region public IQueryables

        public override DALDEFENVendorUser getEntityByID(int id)
        {
            return this.GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<DALDEFENVendorUser> GetQueryByID(int id)
        {
            return this.GetQuery().Where(_p => _p.UserID == id);
        }

        #region protected internal IQueryables

        protected internal IQueryable<DALDEFENVendorUser> GetQuery()
        {
            return Context<EasyLinkEntities>().DALDEFENVendorUser.Select(_p => _p);
        }

        protected internal DALDEFENVendorUser AddNew(int UserID, int? SuburbID, string BusinessDayInstruction, string NonBusinessDayInstruction)
        {
            DALDEFENVendorUser user = new DALDEFENVendorUser()
            {
                UserID = UserID,
                StartSuburbID = SuburbID,
                BusinessDayInstruction = ValidateInstruction(BusinessDayInstruction),
                NonBusinessDayInstruction = ValidateInstruction(NonBusinessDayInstruction),
                LastModifiedDateTime = DateTime.Now
            };

            return unitOfWork.context<EasyLinkEntities>().DALDEFENVendorUser.Add(user);
        }
        
        /// <summary>
        /// Updates a VendorUser for EasyBuild by UserID
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="SuburbID"></param>
        /// <param name="BusinessDayInstruction"></param>
        /// <param name="NonBusinessDayInstruction"></param>
        /// <returns></returns>
        protected internal DALDEFENVendorUser Update(int UserID, int? SuburbID, string BusinessDayInstruction, string NonBusinessDayInstruction)
        {
            VendorUserRepository vendorUserRepo = new VendorUserRepository(unitOfWork);

            //Get the vendor user entry by the UserID
            DALDEFENVendorUser user = vendorUserRepo.GetQueryByID(UserID).FirstOrDefault();

            //Assign new values to the EasyLink DALDEFENVendorUser entry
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
