using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.VendorData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DataAccess.Repository;
using EasyLinkBusiness.ClientData;

using EasyLinkGlobals;

using ClientsTypes = EasyLinkGlobals.Enums.ClientPriceTypes;
using JobTypes = EasyLinkGlobals.Enums.PriceTypes;
using JobTypesJA = EasyLinkGlobals.Enums.JobType;
using Constants = EasyLinkGlobals.Constants;
using static EasyLinkGlobals.Enums;
using EasyLinkBusiness.DataAccess.Repository.Job.Feedback;

namespace EasyLinkBusiness.ApplicationServices
{
    public class VendorAS
    {
        #region PUBLIC

        /// <summary>
        /// Retrieves the name of a vendor given their ID.
        /// </summary>
        /// <param name="vendorID">The vendor's ID to retrieve.</param>
        /// <returns>The vendor's name. Returns null if vendor not found.</returns>
        public static string GetName(int vendorID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                VendorRepository vendorRepo = new VendorRepository(uow);
                return vendorRepo.GetQueryByID(vendorID).Select(v => v.Name).FirstOrDefault();
            }
        }

        /// <summary>
        /// Retrieves the vendor price for a job.
        /// </summary>
        /// <param name="vendorID">The vendor's ID.</param>
        /// <param name="clientID">The client's ID to associate for pricing.</param>
        /// <param name="jrcvd">The job's recieved date to resolve pricing.</param>
        /// <param name="stateID">The job's state ID</param>
        /// <returns>The vendor's price for the job. Or 0 if not found.</returns>
        public static decimal GetVendorPrice(int vendorID, int clientID, DateTime jrcvd, int stateID)
        {
            try
            {
                JobTypes clientPriceType = ClientHours.GetClientPriceType(clientID, jrcvd, stateID);
                return VendorData.Vendor.GetVendorJobPrice(vendorID, clientID, clientPriceType);
            }
            catch (EasyLinkException ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// Retrieves the vendor's hourly rate for a job.
        /// </summary>
        /// <param name="vendorID">The vendor's ID.</param>
        /// <param name="clientID">The client's ID to associate for pricing.</param>
        /// <param name="jrcvd">The job's recieved date to resolve pricing.</param>
        /// <param name="stateID">The job's state ID</param>
        /// <returns>The vendor's hourly rate. Or 0 if not found.</returns>
        public static decimal GetVendorHourlyRate(int vendorID, int clientID, DateTime jrcvd, int stateID)
        {
            try
            {
                JobTypes clientPriceType = ClientHours.GetClientPriceType(clientID, jrcvd, stateID);
                return VendorData.Vendor.GetVendorHourlyRate(vendorID, clientID, clientPriceType);
            }
            catch (EasyLinkException ex)
            {
                return 0;
            }
        }

        /// <summary>
        /// Checks if a vendor is okay for allocation.
        /// </summary>
        /// <param name="vendorID">The vendor to check.</param>
        /// <returns>The result of each check; true where the vendor passed it.</returns>
        public static Dictionary<VendorAvailabilityChecks, bool> CheckVendorForAllocation(int vendorID)
        {
            Dictionary<VendorAvailabilityChecks, bool> results = new Dictionary<VendorAvailabilityChecks, bool>();

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                #region TEMP vendor checks
                //check if vendor status is Active && classification is 3.
                VendorRepository vendorRepo = new VendorRepository(uow);
                bool activeVendor = false;
                bool jobVendor = false;
                var vendorInfoKVP = vendorRepo.GetQueryByID(vendorID)
                                        .Select(v => new EasyLinkKVP<int, int?>() { Key = v.Status, Value = v.ClassificationID }).FirstOrDefault();
                if (vendorInfoKVP != null)
                {
                    if (vendorInfoKVP.Key == 1) activeVendor = true;
                    if(vendorInfoKVP.Value.HasValue)
                        if (vendorInfoKVP.Value.Value == 3) jobVendor = true;
                }
                results.Add(VendorAvailabilityChecks.VendorStatus, activeVendor);
                results.Add(VendorAvailabilityChecks.VendorClassification, jobVendor);


                //check that vendor has no outstanding feedbacks all positive and resolved.
                JobFeedbackRepository feedbackRepo = new JobFeedbackRepository(uow);
                var query4 = feedbackRepo.GetQueryWhereNotPositiveNotResolved();
                bool feedbackFound = query4.Any(f => f.VendorID.HasValue && f.VendorID == vendorID);
                results.Add(VendorAvailabilityChecks.OutstandingVendorFeedback, !feedbackFound);
                #endregion
            }

            results.Add(VendorAvailabilityChecks.VendorAvailability, VendorData.Vendor.GetVendorAvailable(vendorID));
            results.Add(VendorAvailabilityChecks.VendorOHS, Allocation.CheckVendorOHS(vendorID));
            results.Add(VendorAvailabilityChecks.VendorCertsOHS, Allocation.CheckVendorCertsOHS(vendorID, true));

            return results;
        }

        /// <summary>
        /// Generats a vendor list to be used for a DDL display.
        /// </summary>
        /// <param name="userID">The requesting user's ID.</param>
        /// <param name="addBlank">Flag to add blank entry at the start of the list.</param>
        /// <returns>A list of Key-value pair. Key = vendorID; Value = vendorName</returns>
        public static List<EasyLinkKVP<string, string>> GetVendorListForDDL(int userID, bool addBlank)
        {
            List<EasyLinkKVP<string, string>> result = new List<EasyLinkKVP<string, string>>();
            int? userVendorID = UserAS.GetVendorIDIfNotInternalVendor(userID);
            if (userVendorID != null)
            {
                result.Add(new EasyLinkKVP<string, string>() { Key = userVendorID.Value.ToString(), Value = GetName(userVendorID.Value) });
            }
            else
            {
                if (addBlank)
                    result.Add(new EasyLinkKVP<string, string>() { Key = string.Empty, Value = string.Empty });

                using (UnitOfWorkMC uow = new UnitOfWorkMC())
                {
                    DataAccess.Repository.Job.vw_VendorAllocationRepository vendorAllocRepo = new DataAccess.Repository.Job.vw_VendorAllocationRepository(uow);
                    result.AddRange(vendorAllocRepo.GetQuery().Select(v => new EasyLinkKVP<string, string>() { Key = v.VendorID.ToString(), Value = v.VendorName }).Distinct().OrderBy(v => v.Value).ToList());
                }
            }
            return result;
        }

        #endregion

    }
}
