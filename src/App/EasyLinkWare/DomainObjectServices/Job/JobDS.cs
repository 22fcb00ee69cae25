using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;
using EasyLinkBusiness.DTO.Job;

namespace EasyLinkBusiness.DomainObjectServices.Job
{
    public partial class JobDS : JobDSBase
    {
        public List<JobCompletionCodeDTO> GetJobCompletionCodeListForServicePortal(int jobID, EHAApplication displayApplication)
        {
            var listCCDTO = new List<EasyLinkBusiness.DTO.Job.JobCompletionCodeDTO>();

            using (var dow = new UnitOfWorkMC())
            {
                var ccRep = new JobCompletionCodeRepository(dow);
                var joRep = new JobRepository(dow);


                var clientCompany = joRep.GetQueryByID(jobID)
                    .Where(j => j.ClientCompanyID != null)
                    .Select(j => new
                        {
                            ClientCompanyID = j.ClientCompanyID.Value,
                            JobTypeID = j.JobTypeID
                        }).FirstOrDefault();

                //make sure we found the clientCompany stuff. If we didn't then return empty list
                if (clientCompany == null) return listCCDTO;

                var productApprovedParts = true;
                if (EHAProductConfigurationAS.ProductApprovedPartsOnly(clientCompany.ClientCompanyID))
                    productApprovedParts = JobTypeAS.PartsListExists(clientCompany.JobTypeID, clientCompany.ClientCompanyID);

                listCCDTO = ccRep.GetAllQuery(clientCompany.ClientCompanyID, false)
                    .Where(c => c.EHACompletionClientCompany.Any(
                        cc => cc.ClientCompanyID == clientCompany.ClientCompanyID) == false)
                    .Select(c =>
                        new JobCompletionCodeDTO
                        {
                            Code = c.Code,
                            Description = c.Description,
                            ListOrder = c.ListOrder.HasValue ? c.ListOrder.Value : int.MaxValue,
                            IsMaterialSpend = false
                        })
                    .ToList();

                var jobComplCodesQ = ccRep.GetAllQuery(clientCompany.ClientCompanyID, false);
                switch (displayApplication)
                {
                    case EHAApplication.Agent:
                    {
                        jobComplCodesQ = jobComplCodesQ
                            .Where(c => c.EHACompletionClientCompany.Any(
                            cc => cc.ClientCompanyID == clientCompany.ClientCompanyID &&
                                cc.IsHideInApp == false));
                        break;
                    }
                    case EHAApplication.ServiceDelivery:
                    {
                        jobComplCodesQ = jobComplCodesQ
                                         .Where(c => c.EHACompletionClientCompany.Any(
                            cc => cc.ClientCompanyID == clientCompany.ClientCompanyID &&
                                cc.IsHideInServiceDeliveryPortal == false));
                        break;
                    }
                    default:
                    {
                        jobComplCodesQ = jobComplCodesQ
                                         .Where(c => c.EHACompletionClientCompany.Any(cc => cc.ClientCompanyID == clientCompany.ClientCompanyID));
                        break;
                    }
                }
                listCCDTO = jobComplCodesQ.Select(c => 
                new JobCompletionCodeDTO
                {
                    Code = c.Code,
                    Description = c.Description,
                    ListOrder = c.ListOrder.HasValue ? c.ListOrder.Value : int.MaxValue,
                    IsMaterialSpend = (productApprovedParts ? 
                        c.EHACompletionClientCompany
                            .Where(cc => cc.ClientCompanyID == clientCompany.ClientCompanyID)
                            .Select(cc => cc.IsMaterialSpend)
                            .FirstOrDefault() : false)
                }).ToList().Union(listCCDTO).OrderBy(c => c.ListOrder).ToList();

            }
            return listCCDTO;
        }
    }
}
