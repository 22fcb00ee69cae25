using System;
using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class VendorConfigurationRepository : RepositoryMS<EHAVendorConfiguration>
    {
        public VendorConfigurationRepository(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #region public IQueryables

        public override EHAVendorConfiguration getEntityByID(int id)
        {
            return this.GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<EHAVendorConfiguration> GetQueryByID(int id)
        {
            return this.GetQuery().Where(_p => _p.VendorID == id);
        }

        #region protected internal IQueryables

        protected internal IQueryable<EHAVendorConfiguration> GetQuery()
        {
            return Context<EasyLinkEntities>().EHAVendorConfiguration.Select(_p => _p);
        }

        protected internal EHAVendorConfiguration AddNew(int vendorID, bool internalJALVIRENVendor, string instruction)
        {
            EHAVendorConfiguration config = new EHAVendorConfiguration()
            {
                VendorID = vendorID,
                InternalJALVIRENVendor = internalJALVIRENVendor,
                Instruction = ValidateInstruction(instruction),
                LastModifiedDateTime = DateTime.Now
            };

            return unitOfWork.context<EasyLinkEntities>().EHAVendorConfiguration.Add(config);
        }

        /// <summary>
        /// Updates a VendorConfiguration for EasyBuild by VendorID
        /// </summary>
        /// <param name="vendorID"></param>
        /// <param name="internalJALVIRENVendor"></param>
        /// <param name="instruction"></param>
        /// <returns></returns>
        protected internal EHAVendorConfiguration Update(int vendorID, bool internalJALVIRENVendor, string instruction)
        {
            VendorConfigurationRepository vendorConfigRepo = new VendorConfigurationRepository(unitOfWork);

            //Get the vendor configuration entry by the VendorID
            EHAVendorConfiguration config = vendorConfigRepo.getEntityByID(vendorID);

            //Assign new values to the EasyLink DALDEFENVendorConfig entry
            config.VendorID = vendorID;
            config.InternalJALVIRENVendor = internalJALVIRENVendor;
            config.Instruction = ValidateInstruction(instruction);
            config.LastModifiedDateTime = DateTime.Now;

            return config;
        }

        /// <summary>
        /// Ensures that the instruction is no longer than 250 chars and is not an empty string
        /// </summary>
        /// <param name="instruction"></param>
        /// <returns></returns>
        private string ValidateInstruction(string instruction)
        {
            if (string.IsNullOrWhiteSpace(instruction))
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
