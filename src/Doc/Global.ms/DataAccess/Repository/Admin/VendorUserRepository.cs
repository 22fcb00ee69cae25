using EasyLinkBusiness.Models;
using EasyLinkBusiness.DTO.Admin;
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

        /// <summary>
        /// The vendor's users with their start suburb and instructions, for the vendor user grid
        /// </summary>
        protected internal IQueryable<VendorUserDTO.VendorUserGridItemDTO> GetQueryForVendorUserGrid(int vendorID)
        {
            var ctx = Context<EasyLinkEntities>();
            return from _u in ctx.Users
                   where _u.VendorID == vendorID
                   join _vu in ctx.EHAVendorUser on _u.ID equals _vu.UserID into _vug
                   from _vu in _vug.DefaultIfEmpty()
                   join _s in ctx.vw_DALDEFENMasterSuburb on _vu.StartSuburbID equals (int?)_s.SuburbID into _sg
                   from _s in _sg.DefaultIfEmpty()
                   select new VendorUserDTO.VendorUserGridItemDTO
                   {
                       UserID = _u.ID,
                       UserName = _u.UserID,
                       StartSuburbID = _vu.StartSuburbID,
                       StartSuburb = _s.SuburbName,
                       BusinessDayInstruction = _vu.BusinessDayInstruction,
                       NonBusinessDayInstruction = _vu.NonBusinessDayInstruction
                   };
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
