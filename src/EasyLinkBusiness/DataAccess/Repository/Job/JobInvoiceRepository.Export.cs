using System.Collections.Generic;
using System.Linq;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DTO.Job;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.Job
{
    public partial class JobInvoiceRepository
    {
        /// <summary>
        /// The jobs of an invoice, limited to the client's or vendor's jobs when given
        /// </summary>
        private List<JobInvoiceExportDTO> GetJobInvoiceByInvoiceID(int invoiceID, int? clientID, int? vendorID)
        {
            var jobs = (from j in Context<EasyLinkEntities>().EHAJobView
                        join i in Context<EasyLinkEntities>().EHAJobViewInvoice on j.InvoiceID equals i.ID
                        where j.InvoiceID == invoiceID
                            && (clientID == null || j.ClientCompanyID == clientID)
                            && (vendorID == null || j.VendorID == vendorID)
                        orderby j.JRCVD_DateTime
                        select new
                        {
                            j.JRCVD_DateTime,
                            j.Job_No,
                            j.EasyBuildID,
                            j.JobType,
                            j.JC_Code,
                            i.InvoiceNumber,
                            j.JobAmount,
                            j.DocumentationAttached,
                            j.ClientCompanyID,
                            j.GSTRate,
                            j.StateID,
                            j.TimezoneInfoID
                        }).ToList();

            return jobs.Select(j => new JobInvoiceExportDTO
            {
                IncidentDate = j.JRCVD_DateTime ?? default(System.DateTime),
                JobNo = j.Job_No,
                ProjectID = j.EasyBuildID.HasValue ? EasyBuildAS.GetProjectIDByEasyBuildJobID(j.EasyBuildID.Value) : null,
                JobTypeCode = j.JobType,
                CompleteCode = j.JC_Code,
                InvoiceNo = j.InvoiceNumber,
                JobAmount = j.JobAmount ?? 0,
                DocsAttached = j.DocumentationAttached ?? false,
                ClientCompanyID = j.ClientCompanyID ?? 0,
                GST = j.GSTRate ?? 0,
                StateID = j.StateID,
                TimezoneInfoID = j.TimezoneInfoID
            }).ToList();
        }
    }
}
