using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.CRMData;
using EasyLinkGlobals;
using EasyLinkBusiness.DTO.CRM;
using EasyLinkBusiness.DataAccess.Repository.Job;

namespace EasyLinkBusiness.ApplicationServices
{
    public class CRMAS
    {
        #region BILLING ADDRESSES

        /// <summary>
        /// Check whether a specific billing address is setup as valid or not.
        /// </summary>
        /// <param name="billingAddressType"></param>
        /// <returns></returns>
        public static bool CheckBillingAddressTypeExists(int billingAddressType)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuMemberBillingAddressTypeRepository MBAR = new MenuMemberBillingAddressTypeRepository(uow);

                return MBAR.GetQueryByID(billingAddressType).Where(t => t.Status).Select(t => t.ID).Count() > 0;
            }
        }

        /// <summary>
        /// Check a list of billing types for validity and if they represent billing.
        /// </summary>
        /// <param name="billingTypeIDs"></param>
        /// <returns></returns>
        public static Dictionary<int, EasyLinkKVP<bool, bool>> CheckBillingTypesExist(List<int> billingTypeIDs)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuMemberBillingAddressTypeRepository MBATR = new MenuMemberBillingAddressTypeRepository(uow);

                Dictionary<int, EasyLinkKVP<bool, bool>> retVal = new Dictionary<int, EasyLinkKVP<bool, bool>>();

                var billingTypes = MBATR.GetQueryByIDList(billingTypeIDs).Where(t => t.Status).Select(t => new
                {
                    ID = t.ID,
                    IsBilling = t.IsBilling
                }).ToList();

                foreach (int billingTypeID in billingTypeIDs)
                {
                    var billingType = billingTypes.FirstOrDefault(_b => _b.ID == billingTypeID);
                    if (billingType != null)
                        retVal.Add(billingTypeID, new EasyLinkKVP<bool, bool>() { Key = true, Value = billingType.IsBilling });
                    else
                    {
                        retVal.Add(billingTypeID, new EasyLinkKVP<bool, bool>() { Key = false, Value = false });
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Get type IDs where IsBilling is true or false
        /// </summary>
        /// <param name="isBilling"></param>
        /// <returns></returns>
        public static List<int> GetTypeIDsWhereBillingAddress(Boolean isBilling)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuMemberBillingAddressTypeRepository MAOTR = new MenuMemberBillingAddressTypeRepository(uow);

                return MAOTR.GetQuery().Where(t => t.Status && t.IsBilling == isBilling).Select(t => t.ID).ToList();
            }
        }

        /// <summary>
        /// Get a list of billing address types where IsCovered is true or false.
        /// </summary>
        /// <param name="isCovered"></param>
        /// <returns></returns>
        public static List<int> GetBillingTypeIDsWhereCovered(Boolean isCovered)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuMemberBillingAddressTypeRepository MAOTR = new MenuMemberBillingAddressTypeRepository(uow);

                return MAOTR.GetQuery().Where(t => t.Status && t.IsCovered == isCovered).Select(t => t.ID).ToList();
            }
        }
        #endregion BILLING ADDRESSES

        #region ADDRESS OCCUPANCE TYPES

        /// <summary>
        /// Find an occupancy type where the name starts with the name passed in.
        /// </summary>
        /// <param name="occupancyName"></param>
        /// <returns></returns>
        public static int? FindAddressOccupanceType(string occupancyName)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuAddressOccupanceTypeRepository MAOTR = new MenuAddressOccupanceTypeRepository(uow);
                int retVal = MAOTR.GetQuery().Where(o => o.Status && o.Name.StartsWith(occupancyName)).Select(o => o.ID).FirstOrDefault();
                return retVal == 0 ? (int?)null : retVal;
            }
        }

        /// <summary>
        /// Check whether a specific ocupancy address type is setup as valid or not.
        /// </summary>
        /// <param name="addressOccupanceType"></param>
        /// <returns></returns>
        public static bool CheckAddressOccupanceTypeExists(int addressOccupanceType)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuAddressOccupanceTypeRepository MAOTR = new MenuAddressOccupanceTypeRepository(uow);

                return MAOTR.GetQueryByID(addressOccupanceType).Where(t => t.Status).Select(t => t.ID).Count() > 0;
            }
        }

        /// <summary>
        /// Given a list of address occupance types check whether they are setup as valid or not.
        /// </summary>
        /// <param name="occupanceTypeIDs"></param>
        /// <returns></returns>
        public static Dictionary<int, bool> CheckAddressOccupanceTypesExist(List<int> occupanceTypeIDs)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuAddressOccupanceTypeRepository MAOTR = new MenuAddressOccupanceTypeRepository(uow);

                Dictionary<int, bool> retVal = new Dictionary<int, bool>();

                List<int> existingAddressOccupanceeTypes = MAOTR.GetQueryByIDList(occupanceTypeIDs).Where(t => t.Status).Select(t => t.ID).ToList();

                foreach (int occupanceTypeID in occupanceTypeIDs)
                    retVal.Add(occupanceTypeID, existingAddressOccupanceeTypes.Any(ot => ot == occupanceTypeID));

                return retVal;
            }
        }

        /// <summary>
        /// Given a member address occupance type check for the supressSubscriberDetails flag.
        /// </summary>
        /// <param name="occupanceTypeID"></param>
        /// <returns></returns>
        public static bool CheckOccupanceSupressSubscriber(int occupanceTypeID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuAddressOccupanceTypeRepository MAOTR = new MenuAddressOccupanceTypeRepository(uow);

                MenuAddressOccupanceType addressOccupanceType = MAOTR.getEntityByID(occupanceTypeID);

                if (addressOccupanceType == null)
                    return true; //exact behaviour not defined. However if the AOT comes back as not found then we assume it is supressed anyway.
                else
                    return addressOccupanceType.SupressSubscriberDetails;
            }
        }

        #endregion ADDRESS OCCUPANCE TYPES

        #region MEMBER PRODUCT

        /// <summary>
        /// Given a member addressID, return the member product ID.
        /// Also will return the Member client subscription product.Uses MemberRepository.
        /// </summary>
        /// <param name="addressID"></param>
        /// <param name="clientProductID"></param>
        /// <returns></returns>
        public static int? GetMemberProductIDFromAddressID(int addressID, ref int? clientProductID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MemberRepository MBR = new MemberRepository(uow);

                var retVal = MBR.GetMemberAddressQuery().Where(a => a.ID == addressID).Select(a => new EasyLinkKVP<int?, int?>
                {
                    Key = a.MemberProductID,
                    Value = a.MemberProduct.ClientSubscriptionProductID
                }).FirstOrDefault();

                if (retVal != null)
                {
                    clientProductID = retVal.Value;
                    return retVal.Key;
                }
                else
                {
                    clientProductID = null;
                    return null;
                }
            }
        }
        #endregion MEMBER PRODUCT

        #region RENEWAL AS - PRIROZO-382

        /// <summary>
        /// Checks whether a MemberProduct has already generated transfer item from the "current" iteration.
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="typeID"></param>
        /// <returns></returns>
        public static Boolean TransferExists(DateTime fromDate, DateTime toDate, TransferType typeID, int? iteration)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                TransferItemRepository TIR = new TransferItemRepository(uow);

                if (TIR.GetQueryByTypeID((int)typeID, fromDate, toDate, iteration).Any())
                    return true;
            }

            return false;
        }

        public static Boolean TransferExistsRunDate(DateTime runDate, TransferType typeID, int? iteration)
        {
            DateTime previousDay = runDate.AddDays(-1), nextDay = runDate.AddDays(1);

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                TransferItemRepository TIR = new TransferItemRepository(uow);

                var transferItems = TIR.GetMetaDataByTypeID((int)typeID, previousDay, nextDay, iteration);

                foreach (var transferItem in transferItems)
                {
                    if (transferItem.InsertedDate.DayOfYear == runDate.DayOfYear)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Obtain the MemberProductIDs for a client company where the last status was renewed and the renewal due date is equal to the the thresholdDate.
        /// 
        /// Table usage R
        /// 
        /// CLIENT - R
        /// MEN_SM - R
        /// CLI_MEM_SUB_PROD - R
        /// MEN_CLI_SUB_PROD - R
        /// MEM_NAM_ADD - R
        /// MEM_JOB - R
        /// </summary>
        /// <param name="clientCompanyID"></param>
        /// <param name="currentStatusID"></param>
        /// <param name="thresholdDate"></param>
        /// <returns></returns>
        public static List<int> GetMemberProductIDsForRenewal(int clientCompanyID, int currentStatusID, DateTime thresholdDate)
        {
            int daysPrior = EHAProductConfigurationAS.GetRenewalStateThreshold(clientCompanyID);
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MemberProductRepository MPR = new MemberProductRepository(uow);

                return MPR.GetMemberProductsForRenewalQuery(clientCompanyID, currentStatusID, daysPrior, thresholdDate).Select(mp => mp.ID).ToList();
            }
        }

        /// <summary>
        /// Obtain the MemberProductIDs for a client company where the last status was pending renewal and has gone thresholdDate + lapsed days threshold.
        /// </summary>
        /// <param name="clientCompanyID"></param>
        /// <param name="renewalStatusID"></param>
        /// <param name="thresholdDate"></param>
        /// <returns></returns>
        public static List<int> GetMemberProductIDsForLapse(int clientCompanyID, int renewalStatusID, DateTime thresholdDate)
        {
            int daysLapsed = EHAProductConfigurationAS.GetLapsedStateThreshold(clientCompanyID);
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MemberProductRepository MPR = new MemberProductRepository(uow);

                return MPR.GetMemberProductsForLapseQuery(clientCompanyID, renewalStatusID, daysLapsed, thresholdDate).Select(mp => mp.ID).ToList();
            }
        }

        /// <summary>
        /// Obtain the MemberProductIDs for a client company where the last status was pending renewal and has gone thresholdDate + days for expiry threshold.
        /// </summary>
        /// <param name="clientCompanyID"></param>
        /// <param name="renewalStatusID"></param>
        /// <param name="thresholdDate"></param>
        /// <returns></returns>
        public static List<int> GetMemberProductIDsForExpiry(int clientCompanyID, int renewalStatusID, DateTime thresholdDate)
        {
            int daysLapsed = EHAProductConfigurationAS.GetExpiryStateThresholdDays(clientCompanyID);
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MemberProductRepository MPR = new MemberProductRepository(uow);

                return MPR.GetMemberProductsForExpiryQuery(clientCompanyID, renewalStatusID, daysLapsed, thresholdDate).Select(mp => mp.ID).ToList();
            }
        }

        /// <summary>
        /// Obtain the MemberProductIDs for a client company where the last status was pending renewal and the last non LP or LX was to run the reminder 1 after the threshold date.
        /// 
        /// Table usage R - as above
        /// </summary>
        /// <param name="clientCompanyID"></param>
        /// <param name="renewalStatusID"></param>
        /// <param name="thresholdDate"></param>
        /// <returns></returns>
        public static List<int> GetMemberProductIDsForReminder1(int clientCompanyID, int renewalStatusID, DateTime thresholdDate)
        {
            int reminder1Threshold = EHAProductConfigurationAS.GetReminder1Threshold(clientCompanyID);
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MemberProductRepository MPR = new MemberProductRepository(uow);

                return MPR.GetMemberProductsForReminderQuery(clientCompanyID, renewalStatusID, reminder1Threshold, thresholdDate, "R1").Select(mp => mp.ID).ToList();
            }
        }

        /// <summary>
        /// Obtain the MemberProductIDs for a client company where the last status was pending renewal and the last non LP or LX was to run the reminder 2 after the threshold date.
        /// 
        /// Table usage R - as above
        /// </summary>
        /// <param name="clientCompanyID"></param>
        /// <param name="renewalStatusID"></param>
        /// <param name="thresholdDate"></param>
        /// <returns></returns>
        public static List<int> GetMemberProductIDsForReminder2(int clientCompanyID, int renewalStatusID, DateTime thresholdDate)
        {
            int reminder2Threshold = EHAProductConfigurationAS.GetReminder2Threshold(clientCompanyID);
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MemberProductRepository MPR = new MemberProductRepository(uow);

                return MPR.GetMemberProductsForReminderQuery(clientCompanyID, renewalStatusID, reminder2Threshold, thresholdDate, "R2").Select(mp => mp.ID).ToList();
            }
        }
        #endregion RENEWAL AS - PRIROZO-382

        #region EMAIL RULES (PRIROZO-384)
        public static bool IsEmailCompletionConfiguredForJob(int jobID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                JobRepository JR = new JobRepository(uow);
                int? clientCompanyID = JR.GetQueryByID(jobID).Select(j => j.ClientCompanyID).FirstOrDefault();
                if (clientCompanyID == null)
                    return false;

                if (!EHAProductConfigurationAS.EmailBCCRulesEnabled((int)clientCompanyID))
                    return false;

                MemberJobRepository MJR = new MemberJobRepository(uow);

                var mjQuery = MJR.GetQuery().Where(mj => mj.JobID == jobID).Select(mj => mj.MemberProduct).FirstOrDefault();

                if (mjQuery == null)
                    return false;

                bool PropMan = mjQuery.MenuClientSubscriptionProduct.EmailCompletionToPropertyManager;

                bool Sub = false;

                switch (mjQuery.MemberAddress.Count)
                {
                    case 0:
                        Sub = false;
                        break;
                    case 1:
                        Sub = mjQuery.MemberAddress.First().MenuAddressOccupanceType.EmailCompletionToSubscriber;
                        break;
                    default:
                        Sub = false;
                        break;
                }

                if (PropMan || Sub)
                    return true;
                else
                    return false;
            }
        }
        #endregion EMAIL RULES

        #region PRODUCT MANAGER (PRIROZO-390)
        /// <summary>
        /// Given an import code get the product from the product manager import codes table.
        /// </summary>
        /// <param name="importCode"></param>
        /// <returns></returns>
        public static MenuClientSubscriptionProduct LookupProductByProductManagerImportCode(string importCode, int clientCompanyID)
        {
            if (string.IsNullOrWhiteSpace(importCode) || clientCompanyID == 0)
            {
                return null;
            }
            else
            {
                using (UnitOfWorkMC uow = new UnitOfWorkMC())
                {
                    ProductManagerRepository PMR = new ProductManagerRepository(uow);

                    return PMR.GetQuery().Where(pm => pm.Status && pm.ClientCompanyID == clientCompanyID
                        && pm.MenuClientSubscriptionProduct.Status && pm.ImportCode.Equals(importCode,StringComparison.CurrentCultureIgnoreCase)).Select(pm => pm.MenuClientSubscriptionProduct).FirstOrDefault();
                }
            }
        }
        #endregion PRODUCT MANAGER

        public static List<MenuClientSubscriptionProduct> GetActiveProductsByClientCompanyID(int clientCompanyID)
        {
            if (clientCompanyID == 0)
                return new List<MenuClientSubscriptionProduct>();// EMPTY LIST
            else
            {
                using (UnitOfWorkMC uow = new UnitOfWorkMC())
                {
                    MenuClientSubscriptionProductRepository MCSPR = new MenuClientSubscriptionProductRepository(uow);
                    var products = MCSPR.GetQueryByClient(clientCompanyID).Where(p => p.Status).ToList();

                    return products;
                }
            }
        }

        public static List<EasyLinkKVP<int, string>> GetTransferTypesForDDL(int? clientCompanyID, Boolean addBlank)
        {

            List<EasyLinkKVP<int, string>> retVal = new List<EasyLinkKVP<int, string>>();

            if (addBlank)
                retVal.Add(new EasyLinkKVP<int, string> { Key = 0, Value = string.Empty });

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                MenuTransferTypeRepository MTTR = new MenuTransferTypeRepository(uow);

                var transferTypes = MTTR.GetQuery().Where(tt => tt.Status);

                if (clientCompanyID != null)
                    transferTypes = transferTypes.Where(tt => tt.ClientCompanyID != null && tt.ClientCompanyID == clientCompanyID);

                retVal.AddRange(transferTypes.OrderBy(tt => tt.ListOrder).Select(tt => new EasyLinkKVP<int, string>
                {
                    Key = tt.ID,
                    Value = tt.Name
                }).ToList());
            }
            return retVal;
        }
    }
}
