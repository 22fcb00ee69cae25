using EasyLinkBusiness.AdminData;
using static EasyLinkBusiness.AdminData.JobTypeAdmin;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DataAccess;
using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DTO.Admin;
using System;
using System.Linq;
using System.Collections.Generic;

namespace EasyLinkBusiness.ApplicationServices
{
    public class JobTypeAS
    {
        public JobTypeAS()
        {
        }

        public static string GetJobTypeID(string jobTypeCode, int companyID, ref int jobTypeID)
        {
            string errorMessage = string.Empty;
            try
            {
                int ret = EasyLinkBusiness.AdminData.JobTypeAdmin.JobType.GetJobTypeID(jobTypeCode, companyID);
                jobTypeID = ret;
                if (ret == 0)
                    errorMessage = "Error. Could not resolve Job Type code.";
            }

            catch (Exception ex)
            {
                errorMessage = "Error getting Job Type : " + ex.Message;
            }

            return errorMessage;

        }
        public static int? GetJobTypeIDForJALVIRENByCode(string jobTypeCode)
        {
            int errorMessage = 0;

            using (var unit = new UnitOfWorkMC())
            {
                JobTypeRepository jobTypeRepo = new JobTypeRepository(unit);
                var queryJobTypeForCompanyJALVIREN = jobTypeRepo.GetQueryForCompanyJALVIREN();
                errorMessage = queryJobTypeForCompanyJALVIREN
                    .Where(t => string.Compare(t.Code, jobTypeCode)==0)  
                    .Select(t => t.ID).FirstOrDefault();

                if (errorMessage == 0)
                    return null;
                else
                {
                    return errorMessage;
                }
            }
        }

        public static string GetGroupIDByJobtypeID(int jobTypeID, ref int tradeID)
        {
            string errorMessage = string.Empty;
            try
            {
                int ret = EasyLinkBusiness.AdminData.JobTypeAdmin.JobTypeGroup.GetGroupIDByJobTypeID(jobTypeID);
                tradeID = ret;
                if (ret == 0)
                    errorMessage = "Warning. This Job Type is not assigned a Job Type Group.";
            }

            catch (Exception ex)
            {
                errorMessage = "Error getting Job Type Group ID : " + ex.Message;
            }

            return errorMessage;

        }

        public static string GetGroupByJobTypeID(int jobTypeID, ref string group)
        {
            string errorMessage = string.Empty;
            try
            {
                string ret = EasyLinkBusiness.AdminData.JobTypeAdmin.JobTypeGroup.GetGroupByJobTypeID(jobTypeID);
                group = ret;
                if (string.IsNullOrEmpty(ret))
                    errorMessage = "Warning. This Job Type is not assigned a Job Type Group.";
            }

            catch (Exception ex)
            {
                errorMessage = "Error getting Job Type Group : " + ex.Message;
            }

            return errorMessage;

        }

        public static string GetGroupName(int jobTypeGroupID, int companyID)
        {
            JobTypeGroup jtg = new JobTypeGroup(jobTypeGroupID, companyID);
            var result = jtg.Load();
            if (result.Equals(string.Empty))
                return jtg.Group.Code;
            else
                return string.Empty;
        }

        public static bool IsMaterialSpend(string jobType, int companyID)
        {
            return EasyLinkBusiness.AdminData.JobTypeAdmin.JobType.IsMaterialSpend(jobType, companyID);
        }

        public static bool TryResolveJobType(int clientID, string oldJobType, int companyID, ref int newJobTypeID, ref string newJobTypeCode)
        {
            return EasyLinkBusiness.AdminData.JobTypeAdmin.JobType.TryResolveJobType(clientID, oldJobType, companyID, ref newJobTypeID, ref newJobTypeCode);
        }

        public static int? GetJobTypeGroupID(int jobTypeID)
        {
            using (var unit = new UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.Admin.JobTypeRepository jobTypeRepo = new DataAccess.Repository.Admin.JobTypeRepository(unit);
                var v = jobTypeRepo.GetQueryByID(jobTypeID)
                    .Select(jt => jt.JobTypeGroupID).FirstOrDefault();
                
                return v;
            }
        }

        public static EasyLinkGlobals.Enums.JobCompletionMaterialSpendType GetMaterialSpendType(int jobTypeID, int clientID, string completionCode, ref int? jobTypeGroupID)
        {
            jobTypeGroupID = null;
            using (var unit = new UnitOfWorkMC())
            {
                if (ApplicationServices.ClientCompanyAS.IsCompletionCodeMaterialSpend(completionCode, clientID))
                {
                    JobTypeRepository jobTypeRepo = new DataAccess.Repository.Admin.JobTypeRepository(unit);
                    var jobType = jobTypeRepo.getEntityByID(jobTypeID);
                    if (jobType == null)
                        return EasyLinkGlobals.Enums.JobCompletionMaterialSpendType.ParticipantDefinedCost;
                    if (jobType.MaterialSpend == null)
                        return EasyLinkGlobals.Enums.JobCompletionMaterialSpendType.ParticipantDefinedCost;
                    if (jobType.MaterialSpend.Value != 1)
                        return EasyLinkGlobals.Enums.JobCompletionMaterialSpendType.ParticipantDefinedCost;

                    if (jobType.JobTypeGroupID == null)
                        return EasyLinkGlobals.Enums.JobCompletionMaterialSpendType.ParticipantDefinedCost;

                    jobTypeGroupID = jobType.JobTypeGroupID;

                    ClientProductRepository clientProductRepo = new DataAccess.Repository.Admin.ClientProductRepository(unit);
                    var v = clientProductRepo.GetQueryByClientIDJobTypeGroupID(clientID, jobType.JobTypeGroupID.Value);

                    if (v.Any())
                        return EasyLinkGlobals.Enums.JobCompletionMaterialSpendType.PartNumbers;
                    else
                    {
                        if (ApplicationServices.EHAProductConfigurationAS.ProductApprovedPartsOnly(clientID))
                            return EasyLinkGlobals.Enums.JobCompletionMaterialSpendType.ParticipantDefinedCost;
                        else
                            return EasyLinkGlobals.Enums.JobCompletionMaterialSpendType.SearchPartNumbers;
                    }
                }
                else
                    return EasyLinkGlobals.Enums.JobCompletionMaterialSpendType.ParticipantDefinedCost;
            }
        }

        public static bool PartsListExists(int? jobTypeID, int clientCompanyID)
        {
            if (jobTypeID == null)
                return false;


            using (var unit = new UnitOfWorkMC())
            {
                JobTypeRepository jobTypeRepo = new JobTypeRepository(unit);
                var jobType = jobTypeRepo.GetQueryByID(jobTypeID.Value)
                    .Select(jt => jt.JobTypeGroupID).FirstOrDefault();

                if (jobType == null)
                    return false;  

                ClientProductRepository clientProductRepo =
                    new ClientProductRepository(unit);
                var query = clientProductRepo.GetQueryByClientIDJobTypeGroupID(clientCompanyID, jobType.Value);

                return query.Any();
            }
        }

        public static List<string> GetJobTypeGroupNames(List<int> idList)
        {
            using (var unit = new UnitOfWorkMC())
            {
                JobTypeGroupRepository jobTypeGroupRepo = new JobTypeGroupRepository(unit);
                var v = jobTypeGroupRepo.GetQueryByJALVIREN().Where(g => idList.Contains(g.ID))
                    .Select(g => g.Code)
                    .ToList();
                return v;
            }
        }

        public static List<EasyLinkKVP<string, string>> GetJobTypeGroups(int companyID, int clientCompanyID)
        {
            using (var unit = new UnitOfWorkMC())
            {
                JobTypeGroupRepository jobTypeGroupRepo = new JobTypeGroupRepository(unit);
                return jobTypeGroupRepo.GetDDLJobTypeGroupsByClient(companyID, clientCompanyID)
                    .ToList();
            }
        }

        public static List<JobTypeDTO> GetJobTypes(int companyID, int clientCompanyID)
        {
            using (var unit = new UnitOfWorkMC())
            {
                JobTypeRepository jobTypeRepo = new JobTypeRepository(unit);
                return jobTypeRepo.GetDDLJobTypesByClientCompany(companyID, clientCompanyID);
            }
        }

        public static string GetJobTypeCode(int jobtypeID)
        {
            using (var unit = new UnitOfWorkMC())
            {
                var jobTypeRepo = new JobTypeRepository(unit);
                var jtCode = jobTypeRepo.GetQueryByID(jobtypeID)
                    .Select(jt => jt.Code)
                    .FirstOrDefault();
                return jtCode;
            }

        }
    }
}
