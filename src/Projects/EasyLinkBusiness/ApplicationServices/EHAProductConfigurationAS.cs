using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.Config;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DataAccess.Repository.EhaProduct;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DomainObjectServices.CRM;
using static EasyLinkBusiness.AdminData.ScriptWorkflow;
using EasyLinkGlobals;
using EasyLinkBusiness.Utilities;
using EasyLinkBusiness.DomainObjectServices.Product;
using DTO = EasyLinkBusiness.DTO;

namespace EasyLinkBusiness.ApplicationServices
{
    public class EHAProductConfigurationAS
    {
        #region ProductLevelSettings

        public static int GetRenewalStateThreshold(int clientCompanyID)
        {
            switch (clientCompanyID)
            {
                case ApiClientCodes.CLIENTCODE_SYNOTIA:
                    {
                        using (var uow = new UnitOfWorkMC())
                        {
                            var repoDefaults = new DefaultsRepository(uow);
                            decimal? defaultValue = repoDefaults.GetQueryByID(156).Select(d => d.Number).FirstOrDefault();
                            if (defaultValue.HasValue)
                            {
                                return Convert.ToInt32(defaultValue.Value);
                            }
                            else
                            {
                                return 0;
                            }
                        }
                    }
                case ApiClientCodes.CLIENTCODE_BRARETRA_QF:
                    //When does renewal end: minus days after expiry date.
                    return -35;
                case ApiClientCodes.CLIENTCODE_ZENNONO:
                    return 0;
                default:
                    return 0;
            }
        }

        public static int GetLapsedStateThreshold(int clientCompanyID)
        {
            switch (clientCompanyID)
            {
                case ApiClientCodes.CLIENTCODE_BRARETRA_QF:
                    return 60;
                case ApiClientCodes.CLIENTCODE_ZENNONO:
                    return 0;
                default:
                    using (var uow = new UnitOfWorkMC())
                    {
                        var repoDefaults = new DefaultsRepository(uow);
                        string strDefault = repoDefaults.GetQueryByID(156).Select(d => d.Text2).FirstOrDefault();
                        if (!string.IsNullOrWhiteSpace(strDefault))
                        {
                            int numDefault = 0;
                            Int32.TryParse(strDefault, out numDefault);
                            return numDefault;
                        }
                        else
                        {
                            return 0;
                        }
                    }
            }
        }

        public static int GetReminder1Threshold(int clientCompanyID)
        {
            switch (clientCompanyID)
            {
                case ApiClientCodes.CLIENTCODE_BRARETRA_QF:
                    return 5;
                case ApiClientCodes.CLIENTCODE_ZENNONO:
                    return 365;
                default:
                    using (var uow = new UnitOfWorkMC())
                    {
                        var repoDefaults = new DefaultsRepository(uow);
                        decimal? defaultValue = repoDefaults.GetQueryByID(157).Select(d => d.Number).FirstOrDefault();
                        if (defaultValue.HasValue)
                        {
                            return Convert.ToInt32(defaultValue.Value);
                        }
                        else
                        {
                            return 0;
                        }
                    }
            }
        }

        public static int GetReminder2Threshold(int clientCompanyID)
        {
            switch (clientCompanyID)
            {
                case ApiClientCodes.CLIENTCODE_BRARETRA_QF:
                    return 365;
                case ApiClientCodes.CLIENTCODE_ZENNONO:
                    return 365;
                default:
                    using (var uow = new UnitOfWorkMC())
                    {
                        var repoDefaults = new DefaultsRepository(uow);
                        string strDefault = repoDefaults.GetQueryByID(157).Select(d => d.Text2).FirstOrDefault();
                        if (!string.IsNullOrWhiteSpace(strDefault))
                        {
                            int numDefault = 0;
                            Int32.TryParse(strDefault, out numDefault);
                            return numDefault;
                        }
                        else
                        {
                            return 0;
                        }
                    }
            }
        }

        public static int GetExpiryStateThresholdDays(int clientCompanyID)
        {
            switch (clientCompanyID)
            {
                case ApiClientCodes.CLIENTCODE_SYNOTIA:
                    return 2;
                case ApiClientCodes.CLIENTCODE_BRARETRA_QF:
                    return 30;
                case ApiClientCodes.CLIENTCODE_ZENNONO:
                    return 30;
                default:
                    return 2;
            }
        }

        public static MenuClientMembershipStatus GetDefaultActiveState(int clientCompanyID)
        {
            using (var uow = new UnitOfWorkMC())
            {
                MenuClientMembershipStatusRepository repoMS = new MenuClientMembershipStatusRepository(uow);

                if (clientCompanyID == ApiClientCodes.CLIENTCODE_SYNOTIA)
                {
                    return repoMS.getEntityByID(3);
                }
                else if (clientCompanyID == ApiClientCodes.CLIENTCODE_BRARETRA_QF)
                {
                    return repoMS.getEntityByID(8);
                }
                else if (clientCompanyID == ApiClientCodes.CLIENTCODE_JALREBEX)
                {
                    return repoMS.getEntityByID(12);
                }
                else if (clientCompanyID == ApiClientCodes.CLIENTCODE_ZENNONO)
                {
                    return repoMS.getEntityByID(15);
                }

                return null;
            }
        }

        public static MenuClientMembershipStatus GetDefaultPendingState(int clientCompanyID)
        {
            using (var uow = new UnitOfWorkMC())
            {
                MenuClientMembershipStatusRepository repoMS = new MenuClientMembershipStatusRepository(uow);

                if (clientCompanyID == ApiClientCodes.CLIENTCODE_SYNOTIA)
                {
                    return repoMS.getEntityByID(1);
                }
                else if (clientCompanyID == ApiClientCodes.CLIENTCODE_BRARETRA_QF)
                {
                    return repoMS.getEntityByID(7);
                }
                else if (clientCompanyID == ApiClientCodes.CLIENTCODE_JALREBEX)
                {
                    return repoMS.getEntityByID(12);
                }
                else if (clientCompanyID == ApiClientCodes.CLIENTCODE_ZENNONO)
                {
                    return repoMS.getEntityByID(14);
                }

                return null;
            }
        }

        public static MenuClientMembershipStatus GetDefaultCancelState(int clientCompanyID)
        {
            using (var uow = new UnitOfWorkMC())
            {
                MenuClientMembershipStatusRepository repoMS = new MenuClientMembershipStatusRepository(uow);

                if (clientCompanyID == ApiClientCodes.CLIENTCODE_SYNOTIA)
                {
                    return repoMS.getEntityByID(6);
                }
                else if (clientCompanyID == ApiClientCodes.CLIENTCODE_BRARETRA_QF)
                {
                    return repoMS.getEntityByID(11);
                }
                else if (clientCompanyID == ApiClientCodes.CLIENTCODE_JALREBEX)
                {
                    return repoMS.getEntityByID(13);
                }
                else if (clientCompanyID == ApiClientCodes.CLIENTCODE_ZENNONO)
                {
                    return repoMS.getEntityByID(18);
                }

                return null;
            }
        }

        public static MenuClientMembershipStatus GetDefaultRenewalState(int clientCompanyID)
        {
            using (var uow = new UnitOfWorkMC())
            {
                MenuClientMembershipStatusRepository repoMS = new MenuClientMembershipStatusRepository(uow);

                if (clientCompanyID == ApiClientCodes.CLIENTCODE_SYNOTIA)
                {
                    return repoMS.getEntityByID(4);
                }
                else if (clientCompanyID == ApiClientCodes.CLIENTCODE_BRARETRA_QF)
                {
                    return repoMS.getEntityByID(9);
                }
                else if (clientCompanyID == ApiClientCodes.CLIENTCODE_ZENNONO)
                {
                    return repoMS.getEntityByID(16);
                }
                return null;
            }
        }

        public static MenuClientMembershipStatus GetDefaultLapsedState(int clientCompanyID)
        {
            using (var uow = new UnitOfWorkMC())
            {
                MenuClientMembershipStatusRepository repoMS = new MenuClientMembershipStatusRepository(uow);

                if (clientCompanyID == ApiClientCodes.CLIENTCODE_SYNOTIA)
                {
                    return repoMS.getEntityByID(5);
                }
                else if (clientCompanyID == ApiClientCodes.CLIENTCODE_BRARETRA_QF)
                {
                    return repoMS.getEntityByID(10);
                }
                else if (clientCompanyID == ApiClientCodes.CLIENTCODE_ZENNONO)
                {
                    return repoMS.getEntityByID(17);
                }
                return null;
            }
        }

        public static int? GetProductID(int clientCompanyID, int clientProductID)
        {
            using (var uow = new UnitOfWorkMC())
            {
                MenuClientSubscriptionProductRepository repoMSP = new MenuClientSubscriptionProductRepository(uow);

                return LookupProductID(repoMSP, clientCompanyID, clientProductID);
            }
        }

        public static Dictionary<int, int?> GetProductIDs(int clientCompanyID, List<int> clientProductIDs)
        {
            using (var uow = new UnitOfWorkMC())
            {
                MenuClientSubscriptionProductRepository repoMSP = new MenuClientSubscriptionProductRepository(uow);

                Dictionary<int, int?> dicRetValue = new Dictionary<int, int?>();

                foreach (int clientProductID in clientProductIDs)
                {
                    dicRetValue.Add(clientProductID, LookupProductID(repoMSP, clientCompanyID, clientProductID));
                }

                return dicRetValue;
            }
        }

        private static int LookupProductID(MenuClientSubscriptionProductRepository repo, int clientCompanyID, int clientProductID)
        {
            int productID = repo.GetQueryByClientIDProductID(clientCompanyID, clientProductID).Select(p => p.ID).FirstOrDefault();
            if (productID == 0)
            {
                return 0;
            }
            else
            {
                return productID;
            }
        }

        public static string GetProductName(int productID)
        {
            string productName;

            using (var uow = new UnitOfWorkMC())
            {
                MenuClientSubscriptionProductRepository repo = new MenuClientSubscriptionProductRepository(uow);
                productName = repo.GetQueryByID(productID).Select(p => p.Name).FirstOrDefault();
            }

            return productName;
        }

        public static int GetSubscriptionLengthMonths(int clientCompanyID)
        {
            switch (clientCompanyID)
            {
                case ApiClientCodes.CLIENTCODE_SYNOTIA:
                    return 12;
                case ApiClientCodes.CLIENTCODE_BRARETRA_QF:
                    return 12; 
                case ApiClientCodes.CLIENTCODE_ZENNONO:
                    return 12;
                default:
                    return 12;
            }
        }

        public static bool IsSuburbCovered(int clientCompanyID, int suburbID)
        {
            using (var uow = new UnitOfWorkMC())
            {
                return IsSuburbCovered(uow, clientCompanyID, suburbID);
            }
        }

        protected internal static bool IsSuburbCovered(UnitOfWorkMC uow, int clientcompanyID, int suburbID)
        {
            ClientCompanySuburbRepository repoClientSuburb = new ClientCompanySuburbRepository(uow);
            return repoClientSuburb.GetQueryBySuburbIDClientID(suburbID, clientcompanyID)
                .Where(cs => cs.CoveredWEF < DateTime.Now)
                .Any();
        }

        #endregion

        #region ProductPropertyLookups

        public static bool IsInRenewalState(int clientStatusID, int clientCompanyID)
        {
            using (var uow = new UnitOfWorkMC())
            {
                MenuClientMembershipStatusRepository repoMS = new MenuClientMembershipStatusRepository(uow);

                var clientStatus = repoMS.getEntityByID(clientStatusID);

                if (clientStatus == null) return false;
                if (clientCompanyID != clientStatus.ClientCompanyID) return false;

                return clientStatus.AllowRenewal;
            }
        }

        public static Dictionary<int, int> GetProductMaxAddresses(int clientCompanyID)
        {
            Dictionary<int, int> dicRetValue = new Dictionary<int, int>();

            using (var uow = new UnitOfWorkMC())
            {
                MenuClientSubscriptionProductRepository repoSP = new MenuClientSubscriptionProductRepository(uow);

                var properties = repoSP.GetQueryByClient(clientCompanyID)
                    .Select(cp => new { cp.ClientProductID, cp.MaximumAllowedProperties }).ToList();

                if (properties != null)
                {
                    foreach (var property in properties)
                    {
                        dicRetValue.Add(property.ClientProductID, property.MaximumAllowedProperties);
                    }
                }
            }

            return dicRetValue;
        }
        #endregion

        #region JobState

        public static int GetJoinCalloutEmbargoHours(int clientCompanyID, int clientProductID)
        {
            var crmDomainObject = new CRMDS(null, null);

            switch (clientCompanyID)
            {
                case ApiClientCodes.CLIENTCODE_SYNOTIA:
                    return 48;
                case ApiClientCodes.CLIENTCODE_BRARETRA_QF:
                    // As of 1/7/17, BRARETRA generic product uses join embargo stored against product.
                    DateTime joinEmbargoCutoverDate = new DateTime(2017, 7, 1);
                    if (DateTime.Compare(DateTime.Now, joinEmbargoCutoverDate) < 0)
                    {
                        // Before this date it's defaulted to zero, allowing 24/7 joins.
                        return 0;
                    }

                    int? joinEmbargo = crmDomainObject.GetProductSpecificJoinEmbargo(clientProductID);
                    if (joinEmbargo.HasValue)
                    {
                        return joinEmbargo.Value;
                    }

                    return 72;

                case ApiClientCodes.CLIENTCODE_ZENNONO:
                    int? joinEmbargoZENNONO = crmDomainObject.GetProductSpecificJoinEmbargo(clientProductID);
                    if (joinEmbargoZENNONO.HasValue)
                    {
                        return joinEmbargoZENNONO.Value;
                    }
                    return 24;
                default:
                    return 48;
            }
        }

        #endregion

        #region TriageProductConfig

        /// <summary>
        /// Get the related Triage Search Type based on the clientCompany .
        /// </summary>
        /// <param name="clientCompanyID"></param>
        /// <returns></returns>
        public static Enums.JobTriageSearchType GetTriageSearchType(int clientCompanyID)
        {

            //For other clients let's default any others to property? not sure if they have configured it this way for their property websites
            if (clientCompanyID == ApiClientCodes.CLIENTCODE_BRARETRA_QF || clientCompanyID == ApiClientCodes.CLIENTCODE_ZENNONO)
                return Enums.JobTriageSearchType.VEHICLE;
            else
                return Enums.JobTriageSearchType.PROPERTY;
        }

        /// <summary>
        /// Get the Triage Permission for a client to use the Triage Processes
        /// </summary>
        /// <param name="clientCompanyID"></param>
        /// <returns></returns>
        public static Enums.UserPermissions GetTriagePermission(int clientCompanyID)
        {
            switch (clientCompanyID)
            {
                case ApiClientCodes.CLIENTCODE_BRARETRA_QF:
                    return Enums.UserPermissions.Triage_Braretra01;
                case ApiClientCodes.CLIENTCODE_SYNOTIA:
                    return Enums.UserPermissions.Triage_Synotia01;
                case ApiClientCodes.CLIENTCODE_ZENNONO:
                    return Enums.UserPermissions.Triage_EvteRix01;

                default:
                    return Enums.UserPermissions.Triage_Client01;
            }
        }

        public static Enums.JobCreationSource GetTriageSource(int clientCompanyID)
        {
            switch (clientCompanyID)
            {
                case ApiClientCodes.CLIENTCODE_BRARETRA_QF:
                    return Enums.JobCreationSource.TriagePortalBRARETRA;
                case ApiClientCodes.CLIENTCODE_SYNOTIA:
                    return Enums.JobCreationSource.TriagePortalSYNOTIA;
                case ApiClientCodes.CLIENTCODE_ZENNONO:
                    return Enums.JobCreationSource.TriagePortalEvteRix;
                default:
                    throw new InvalidOperationException("Client Company not supported for Triage: " + clientCompanyID);
            }
        }

        public static bool IsClientSetupForTriage(int clientCompanyID)
        {
            JobEvents jobEvents = JobEvents.Triage;

            using (var uow = new UnitOfWorkMC())
            {
                ScriptRepository repoScript = new ScriptRepository(uow);
                return repoScript.GetJobLessQueryByClientEvent(clientCompanyID, jobEvents).Any();
            }
        }

        /// <summary>
        /// The default timezone setting for a client company, not per product
        /// </summary>
        /// <param name="clientCompanyID"></param>
        /// <returns></returns>
        public static TimeZoneInfo GetClientTimezone(int clientCompanyID, int? userID, int? sessionID)
        {
            try
            {
                if (clientCompanyID == ApiClientCodes.CLIENTCODE_BRARETRA_QF)
                {
                    return TimeZoneInfo.FindSystemTimeZoneById("E. Australia Standard Time");
                }
                else if (clientCompanyID == ApiClientCodes.CLIENTCODE_ZENNONO)
                {
                    return TimeZoneInfo.FindSystemTimeZoneById("New Zealand Standard Time");
                }
            }
            catch (Exception ex)
            {
                //OK, we just can't get the client's set default timezone, we'll default to the server time in the calling code
                Logging.LogMessage("Could not find client's default timezone" + ex.ToString(), userID, sessionID);
            }

            return null;
        }

        public static string GetTriageImageURL(int clientCompanyID, int? productID)
        {
            int productIdentifier = default(int);

            if (productID != null)
            {
                productIdentifier = GetClientProductIdentifier(productID.Value);
            }

            switch (clientCompanyID)
            {
                case ApiClientCodes.CLIENTCODE_BRARETRA_QF:
                    if (productIdentifier == 2)
                    {
                        return "~/Images/TRIAGE_BRARETRA_QF.png";
                    }
                    else if (productIdentifier == 1)
                    {
                        return "~/Images/TRIAGE_BRARETRA_HR.png";
                    }
                    else
                    {
                        return "~/Images/TRIAGE_BRARETRA.png";
                    }
                case ApiClientCodes.CLIENTCODE_SYNOTIA:
                    return "~/Images/TRIAGE_SYNOTIA.png";
                case ApiClientCodes.CLIENTCODE_ZENNONO:
                    if (productIdentifier == 2)
                    {
                        return "~/Images/TRIAGE_DRATERIO_RR.png";
                    }
                    else if (productIdentifier == 1)
                    {
                        return "~/Images/TRIAGE_DRATERIO_RRP.png";
                    }
                    else
                    {
                        return "~/Images/TRIAGE_DRATERIO.png";
                    }
                default:
                    return null;
            }
        }

        public static string GetCalloutProductCode(int jobID, int userID)
        {
            string productIdentifier;
            using (var uow = new UnitOfWorkMC())
            {
                JobRepository repoJob = new JobRepository(uow);
                var jobInfo = repoJob.GetQueryByID(jobID)
                    .Select(j => new { j.ClientCompanyID, j.JRCVD_DateTime, j.StateID, j.TimezoneInfoID, j.JobTypeID })
                    .FirstOrDefault();

                if (jobInfo == null) throw new NullReferenceException("Job not found for ID : " + jobID);
                if ((jobInfo.ClientCompanyID == null) || (jobInfo.JRCVD_DateTime == null) || (jobInfo.StateID == null) || (jobInfo.JobTypeID == null)) throw new NullReferenceException("Job Data not in acceptable state to determine the Triage Incident Product. Job ID: " + jobID);

                JobTypeRepository jobTypeRepo = new JobTypeRepository(uow);
                int? jobTypeGroupID = jobTypeRepo.GetQueryByID((int)jobInfo.JobTypeID).Select(jt => jt.JobTypeGroupID).FirstOrDefault();
                if (jobTypeGroupID == null) throw new NullReferenceException("Job Data not in acceptable state to determine the Incident Callout Product (No Job Type Group defined). JobType ID: " + jobInfo.JobTypeID);

                Enums.PriceTypes jobPriceType = PricingAS.GetPriceType((int)jobInfo.ClientCompanyID
                    , GlobalFunctions.ConvertTimestampToAnotherTimezone((DateTime)jobInfo.JRCVD_DateTime, jobInfo.TimezoneInfoID)
                    , (int)jobInfo.StateID);

                string priceModifier = string.Empty;
                if (jobPriceType == Enums.PriceTypes.Normal)
                {
                    priceModifier = "D";
                }
                else if (jobPriceType == Enums.PriceTypes.After_Hours)
                {
                    priceModifier = "N";
                }
                else if (jobPriceType == Enums.PriceTypes.Weekend)
                {
                    priceModifier = "P";
                }

                productIdentifier = "EHA" + ((int)jobInfo.ClientCompanyID).ToString("D4") + "J" + ((int)jobTypeGroupID).ToString("D4") + priceModifier;
            }

            return productIdentifier;
        }

        public static int GetMaximumSubscriptionCallouts(int clientCompanyID)
        {
            switch (clientCompanyID)
            {
                case ApiClientCodes.CLIENTCODE_SYNOTIA:
                    return 8;
                case ApiClientCodes.CLIENTCODE_BRARETRA_QF:
                    return 4;
                case ApiClientCodes.CLIENTCODE_ZENNONO:
                    return 6;
                default:
                    return 0;
            }
        }


        public static int GetWarningSubscriptionCallouts(int clientCompanyID)
        {
            switch (clientCompanyID)
            {
                case ApiClientCodes.CLIENTCODE_SYNOTIA:
                    return 5;
                case ApiClientCodes.CLIENTCODE_BRARETRA_QF:
                    return 3;
                case ApiClientCodes.CLIENTCODE_ZENNONO:
                    return 4;
                default:
                    return 0;
            }
        }

        public static bool CheckTriageFeeApplies(int clientCompanyID)
        {
            using (var uow = new UnitOfWorkMC())
            {
                var repoTriage = new TriageFeeProductConfigRepository(uow);
                return repoTriage.GetQuery().Where(c => c.ClientCompanyID == clientCompanyID && c.Status).Select(c => c.ID).Count() > 0;
            }
        }
        #endregion

        public static string GetServiceFeeProductName(int clientCompanyID)
        {
            switch (clientCompanyID)
            {
                case ApiClientCodes.CLIENTCODE_BRARETRA_QF:
                    return "RACQSERVICEFEE-QF";
                default:
                    return null;
            }
        }

        public static SortedList<int, List<string>> GetServiceFeeNames()
        {
            SortedList<int, List<string>> listOfProductNames = new SortedList<int, List<string>>();

            List<string> braretraProducts = new List<string>();
            braretraProducts.Add("RACQSERVICEFEE-QF");

            listOfProductNames.Add(ApiClientCodes.CLIENTCODE_BRARETRA_QF, braretraProducts);

            return listOfProductNames;
        }

        public static int GetResponseTimeKPIThreshold(int clientCompanyID)
        {
            if (clientCompanyID == ApiClientCodes.CLIENTCODE_GARDEVEL)
                return 121;

            return 61;
        }

        public static List<int> GetClientCompaniesToProcessSubscriptionLifecycle()
        {
            List<int> clientCompanyIDs = new List<int>();
            clientCompanyIDs.Add(ApiClientCodes.CLIENTCODE_BRARETRA_QF);

            return clientCompanyIDs;
        }

        /// <summary>
        /// This is a setting used to dynamically add Client specific comm tasks to be sent with the BCC Property. Currently also used as a key to switch behaviour in the Environment Validation
        /// </summary>
        /// <param name="clientCompanyID"></param>
        /// <returns></returns>
        public static bool EmailBCCRulesEnabled(int clientCompanyID)
        {
            using (var uow = new UnitOfWorkMC())
            {
                var repoCommunicationTask = new MenuEHACommunicationTaskRepository(uow);

                return repoCommunicationTask.GetQuery()
                        .Where(t => t.Status &&
                               t.ClientCompanyID.HasValue && t.ClientCompanyID.Value == clientCompanyID &&
                               (t.MenuEHACommunicationTaskHandler.RequiresAClient == false) &&
                               t.JobEventID == (int)Enums.CallHandlingChoices.Waiting_Email_Completion)
                        .Any();
            }
        }

        #region ColloquialNames

        public static SortedList<int, string> GetClientColloquialNames()
        {
            SortedList<int, string> colloquialNames = new SortedList<int, string>();
            colloquialNames.Add(ApiClientCodes.CLIENTCODE_JALREBEX, "JALREBEX");
            colloquialNames.Add(ApiClientCodes.CLIENTCODE_SYNOTIA, "SYNOTIA");
            colloquialNames.Add(ApiClientCodes.CLIENTCODE_BRARETRA_QF, "BRARETRA");
            colloquialNames.Add(ApiClientCodes.CLIENTCODE_GARDEVEL, "Voltmark");
            colloquialNames.Add(ApiClientCodes.CLIENTCODE_ZENNONO, "DRATERIO");

            return colloquialNames;
        }

        public static string GetClientColloquialName(int clientCompanyID)
        {
            var colloquials = GetClientColloquialNames();
            string colloquial = string.Empty;
            colloquials.TryGetValue(clientCompanyID, out colloquial);

            return colloquial;
        }

        public static string GetClientColloquialName(int clientCompanyID, bool getNormalNameIfColloquialDoesntExist)
        {
            string colloquialName = GetClientColloquialName(clientCompanyID);
            if (string.IsNullOrWhiteSpace(colloquialName))
            {
                colloquialName = ClientCompanyAS.GetName(clientCompanyID);
            }

            return colloquialName;
        }

        #endregion

        #region ClientErrorHandling
        /// <summary>
        /// If a client has different wording or instructions for the announcement upon a callout failure due to exceeding the max callout limit
        /// </summary>
        /// <param name="clientCompanyID"></param>
        /// <returns></returns>
        public static string GetClientMaxCalloutFailureAnnouncement(int clientCompanyID)
        {
            if (clientCompanyID == ApiClientCodes.CLIENTCODE_BRARETRA_QF)
            {
                return "Please advise the member that they have reached their allowance of {0} callouts per year on this product." +
                "<br />If the member would like a callout please inform them that they’ve exceeded their annual limit but we can still send someone out for a fee. Then quote them the appropriate Quick Fix price and take payment via the quoted works portal prior to service." +
                "<br /><a href='https://www.braretra.example/home-assistance/home-quick-fix/service-fees'>https://www.braretra.example/home-assistance/home-quick-fix/service-fees</a>";
            }
            else
            {
                return "Please advise the member that they have reached their allowance of {0} callouts per year on this product.";
            }
        }
        #endregion
        #region ProductRules

        public static int GetClientProductIdentifier(int productID)
        {
            int productIdentifier;
            using (var uow = new UnitOfWorkMC())
            {
                MenuClientSubscriptionProductRepository repoClientProduct = new MenuClientSubscriptionProductRepository(uow);
                productIdentifier = repoClientProduct.GetQueryByID(productID)
                    .Select(p => p.ClientProductID).FirstOrDefault();
            }

            return productIdentifier;
        }

        //need both the ClientSubscriptionProduct ID for the job and the ProductIdentifier (ClientProductID)  to lookup the correct completion template
        public static DTO.Product.ClientCompletionEmailTemplateRule.ClientCompletionEmailTemplateNameDTO
            GetCompletionEmailTemplateByJobID(int userID, int jobID, string defaultEmailTemplate, string defaultEmailFooterImageName,
            string defaultFromAddress, string defaultSubject)
        {
            var productRuleDS = new ClientRulesDS(userID, null);
            return productRuleDS.GetCompletionEmailTemplateByJobID(defaultEmailTemplate, defaultEmailFooterImageName, defaultFromAddress, defaultSubject, jobID);
        }

        public static bool ProductApprovedPartsOnly(int clientCompanyID)
        {
            switch (clientCompanyID)
            {
                case ApiClientCodes.CLIENTCODE_BRARETRA_QF:
                    return true;
                default:
                    return false;
            }
        }

        #endregion
    }
}
