using System;
using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.ClientData;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.Utilities;

namespace EasyLinkBusiness.ApplicationServices
{
    public class ClientCompanyAS
    {
        static EasyLinkBusiness.Utilities.ClientMappingServiceHelper _clientCompanyMappingHelper;


        public static string GetNormalHours(int clientCompanyID, ref TimeSpan startTime, ref TimeSpan endTime)
        {
            if (ClientHours.GetNormalHours(clientCompanyID, ref startTime, ref endTime))
                return string.Empty;
            return "No Client hours have been entered for this Client";
        }

        public static string GetName(int clientID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                ClientCompanyRepository r = new ClientCompanyRepository(uow);
                return r.GetNameByID(clientID);
            }
        }

        public static int GetNominatedJALVIRENClientContact(int ClientID)
        {
            return ClientData.ClientContact.GetNominatedJALVIRENContact(ClientID);
        }

        public static bool DoesClientOperateJobType(int clientID, int companyID, int jobTypeID)
        {
            return ClientJobType.DoesClientOperateJobType(clientID, companyID, jobTypeID);
        }

        public static int GetMappedScheduledWorksClient(int emergencyWorksClientID)
        {
            return ClientWorkTypeMapping.GetMappedScheduledWorksClient(emergencyWorksClientID);
        }

        public static int GetMappedCompanyIDForClient(int clientCompanyID)
        {
            return ClientWorkTypeMapping.GetMappedCompanyIDByClient(clientCompanyID);
        }

        public static int GetClientJobTypeByJobTypeGroup(int clientID, int companyID, int groupID)
        {
            return ClientJobType.GetClientJobTypeByJobTypeGroup(clientID, companyID, groupID);
        }

        public static bool IsClientDirectWorks(int clientCompanyID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                ClientCompanyRepository r = new ClientCompanyRepository(uow);
                bool? directWorks = r.GetQueryByID(clientCompanyID).Select(c => c.IsDirectWorks).FirstOrDefault();
                return directWorks.HasValue ? directWorks.Value : false;         
            }
        }

        public static int GetClientFromJob(int jobID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                JobRepository r = new JobRepository(uow);
                int? clientID = r.GetQueryByID(jobID).Select(j => j.ClientCompanyID).FirstOrDefault();
                return clientID.HasValue ? clientID.Value : 0;
            }
        }

        public static bool IsCompletionCodeMaterialSpend(string completionCode, int clientCompanyID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                CompletionCodeClientRepository r = new CompletionCodeClientRepository(uow);
                return r.CheckIsMaterialSpendByClientJcCode(clientCompanyID, completionCode);
            }
        }

        public static List<EasyLinkKVP<string, string>> GetJALVIRENClientListForDDL(int userID, bool addBlank)
        {
            List<int> blockedClientIDs = new List<int>();
            return GetJALVIRENClientListForDDL(userID, addBlank, blockedClientIDs);
        }

        public static List<EasyLinkKVP<string, string>> GetJALVIRENClientListForDDL(int userID, bool addBlank, List<int> blockedClientIDs)
        {
            List<EasyLinkKVP<string, string>> kvpList = new List<EasyLinkKVP<string, string>>();

            int? userCompanyID = UserAS.GetClientCompanyID(userID);
            int? vendorID = UserAS.GetVendorIDIfNotInternalVendor(userID);
            if (userCompanyID.HasValue || vendorID.HasValue)
            {
                _clientCompanyMappingHelper = new ClientMappingServiceHelper();

                List<int> clientIDs = _clientCompanyMappingHelper.getMappedClients(userID,
                    userCompanyID.HasValue ? userCompanyID.Value : 0,
                    vendorID.HasValue ? vendorID.Value : 0);

                kvpList.AddRange(
                    clientIDs.Where(c => !blockedClientIDs.Contains(c))
                    .Select(c => new EasyLinkKVP<string, string> { Key = c.ToString(), Value = GetName(c) })
                    .ToList());

                if (kvpList.Count == 0 && userCompanyID.HasValue)
                    if (!blockedClientIDs.Where(c => c == userCompanyID.Value).Any())
                        kvpList.Add(new EasyLinkKVP<string, string> { Key = userCompanyID.ToString(), Value = GetName(userCompanyID.Value) });
            }
            else
            {
                if (addBlank)
                    kvpList.Add(new EasyLinkKVP<string, string> { Key = "0", Value = string.Empty });

                using (UnitOfWorkMC uow = new UnitOfWorkMC())
                {
                    ClientCompanyRepository r = new ClientCompanyRepository(uow);
                    kvpList.AddRange(r.GetGHRClientQuery()
                        .Where(c => !blockedClientIDs.Contains(c.ID))
                        .OrderBy(c => c.Name)
                        .Select(c => new EasyLinkKVP<string, string> { Key = c.ID.ToString(), Value = c.Name })
                        .ToList());
                }
            }


            return kvpList;
        }

        public static bool DoesClientExist(int clientCompanyID)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                ClientCompanyRepository r = new ClientCompanyRepository(uow);
                return r.GetQueryByID(clientCompanyID).Any();
            }
        }
    }
}
