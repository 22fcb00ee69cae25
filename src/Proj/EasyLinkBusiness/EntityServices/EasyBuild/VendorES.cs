using EasyLinkBusiness.Models;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using System;
using System.Collections.Generic;
using EasyLinkGlobals;

namespace EasyLinkBusiness.EntityServices.EasyBuild
{
    public class VendorES : UOWPatternLib.EntityServiceMC<VendorCompany>
    {
        public VendorES(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public void UpdateVendorAvailableExternalID(int companyID, int vendorID, string externalID)
        {
            VendorRepository repo = new VendorRepository(unitOfWork);
            var va = repo.GetByCompanyIDVendorID(companyID, vendorID);
            if (va != null)
                va.ExternalID = externalID;
        }

        public void UpdateVendorAvailable(int companyID, int vendorID, bool available)
        {
            VendorRepository repo = new VendorRepository(unitOfWork);
            var va = repo.GetByCompanyIDVendorID(companyID, vendorID);
            if (va != null)
                va.IsAvailable = available ? (byte)1 : (byte)0;
        }

        public void AddVendorNote(int vendorID, int noteTypeID, string noteText, int easyBuildUserID)
        {
            VendorNote newNote = new VendorNote()
            {
                VendorID = vendorID,
                InsertedByID = easyBuildUserID,
                InsertedDate = DateTime.Now,
                TypeID = noteTypeID,
                Note = noteText,
                rowguid = Guid.NewGuid()
            };
            unitOfWork.context<EasyBuildCoreEntities>().VendorNote.Add(newNote);
        }

        public void AddVendorAvailable(int vendorID, bool available, int userID, int companyID)
        {
            VendorAvailable availability = new VendorAvailable()
            {
                IsAvailable = available ? (byte)1 : (byte)0,
                VendorID = vendorID,
                InsertedByID = userID,
                InsertedDate = DateTime.Now,
                CompanyID = companyID
            };
            unitOfWork.context<EasyBuildCoreEntities>().VendorAvailable.Add(availability);
        }

        /// <summary>
        /// Return the distinct vendors that the supplied users represents.
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public List<EasyLinkKVP<string, string>> GetDDLVendorsFromUsers(int UserID, bool allowSelectNone = false)
        {
            List<EasyLinkKVP<string, string>> returnValue = new List<EasyLinkKVP<string, string>>();
            int? vendorID = null;

            VendorRepository vendorRepo = new VendorRepository(unitOfWork);
            EasyLinkBusiness.DataAccess.Repository.Account.UserRepository usersRepo = new EasyLinkBusiness.DataAccess.Repository.Account.UserRepository(unitOfWork);

            vendorID = usersRepo.GetVendorIDByUserID(UserID);
            // if the user has a vendor id, add it to the returnValue
            if (vendorID != null)
                returnValue.Add(new EasyLinkKVP<string, string>() { Key = vendorID.ToString(), Value = vendorRepo.GetVendorNameByID(vendorID.Value) });
            else
            {
                // else the user administers for vendors, so add a drop down of them
                var vendorList = usersRepo.GetAllUsersVendorIDs();
                if (allowSelectNone)
                    returnValue.Add(new EasyLinkKVP<string, string>() { Key = "0", Value = string.Empty });
                returnValue.AddRange(vendorRepo.GetDDLVendorsFromList(vendorList));
            }

            return returnValue;
        }
    }
}
