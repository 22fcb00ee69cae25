using System;
using Microsoft.VisualBasic.CompilerServices;
using EasyBuildWebServiceClient.Clients;
using EasyBuildWebServiceClient.Contracts;
using static EasyLinkBusiness.AdminData.ScriptWorkflow;
using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.ClientData;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.DTO.Job;
using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.EntityServices.Job;
using EasyLinkBusiness.JobBusiness;
using EasyLinkBusiness.JobData;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.Utilities;
using EasyLinkBusiness.VendorData;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;
using static EasyLinkGlobals.Enums.Infield;
using EasyLinkMSDA.Utilities.Helpers;
using EasyLinkReport.Services;
using JLGUtilitiesLibrary;
using UOWPatternLib;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using EasyLink.Core.ServiceLayer.Services;
using System.Drawing.Imaging;
using Newtonsoft.Json.Linq;

namespace EasyLinkBusiness.DomainObjectServices.Job
{
    public class MSDAJobDS : JobDS
    {
        private EasyBuildiPadWSClient _easyBuildiPadWSClient;

        private EasyLinkKVP<int, string> _clientSubscriptionProduct;

        private iPadHelper _ipadHelper;

        private EHAApplication _app = EHAApplication.Infield;

        private EasyLink.Core.ServiceLayer.Services.MarkupService _markupService;

        #region JobComplete

        #region Description

        public DataTransferBaseJSON QueueJobDoc(int jobId, bool isPreview, CompletionDataPayloadDTO payload, bool runNow = false, string serviceURL = "", bool resultIsBase64 = false, bool isReallocation = false)
        {
            return QueueJobDoc(jobId, isPreview ? JobEvents.PreviewDocs : JobEvents.SignOff, payload, runNow, serviceURL, resultIsBase64, isReallocation);
        }

        public DataTransferBaseJSON QueueJobDoc(int jobId, JobEvents jobEvent, CompletionDataPayloadDTO payload, bool runNow = false, string serviceURL = "", bool resultIsBase64 = false, bool isReallocation = false)
        {
            DataTransferBaseJSON dataTransferBaseJSON = new DataTransferBaseJSON();
            GenerateCompletionDTO generateCompletionDTO = new GenerateCompletionDTO();
            generateCompletionDTO.JobID = jobId;
            generateCompletionDTO.isPreview = jobEvent == JobEvents.PreviewDocs;
            generateCompletionDTO.payload = payload;
            generateCompletionDTO.isReallocation = isReallocation;
            GenerateCompletionDTO dto = generateCompletionDTO;
            List<EHAJobCommunicationQueue> list = new List<EHAJobCommunicationQueue>();
            list = CommunicationQueueAS.AddJobToCommunicationQueue(jobId, jobEvent, base.LoggedInUserID);
            dataTransferBaseJSON.Status = list.Count > 0;
            if (dataTransferBaseJSON.Status)
            {
                EHAJobCommunicationQueue item = list.First();
                using (UnitOfWorkMC unitOfWorkMC = new UnitOfWorkMC())
                {
                    JobCommunicationQueueRepository communicationQueueRepo = new JobCommunicationQueueRepository(unitOfWorkMC);
                    communicationQueueRepo.UpdateDetachedQueueCache(item, dto.Serialise());
                    unitOfWorkMC.SaveAllChanges();
                }
            }
            if (runNow && dataTransferBaseJSON.Status)
            {
                EHAJobCommunicationQueue item = list.First();
                DataTransferBaseJSON dataTransferBaseJSON2 = GenerateCompletionReports(item, serviceURL);
                if (dataTransferBaseJSON2.Status)
                {
                    using (UnitOfWorkMC unitOfWorkMC2 = new UnitOfWorkMC())
                    {
                        JobCommunicationQueueRepository communicationQueueRepo2 = new JobCommunicationQueueRepository(unitOfWorkMC2);
                        communicationQueueRepo2.UpdateDetachedQueueCompleted(item, "");
                        unitOfWorkMC2.SaveAllChanges();
                    }
                    string str;
                    if (resultIsBase64)
                    {
                        str = dataTransferBaseJSON2.Data["Report"].ToString();
                    }
                    else
                    {
                        Byter byter = new Byter();
                        byte[] bytes = byter.toBytes(RuntimeHelpers.GetObjectValue(dataTransferBaseJSON2.Data["Report"]));
                        str = Convert.ToBase64String(bytes);
                    }
                    dataTransferBaseJSON.Data.Add("Report", str);
                }
            }
            return dataTransferBaseJSON;
        }

        private DataTransferBaseJSON GenerateCompletionReports(EHAJobCommunicationQueue Message, string serviceURL)
        {
            DataTransferBaseJSON dataTransferBaseJSON = new DataTransferBaseJSON();
            try
            {
                GenerateCompletionDTO dtoComp = GenerateCompletionDTO.Deserialise(Message.ArgumentCache);
                if (dtoComp == null)
                {
                    throw new NullReferenceException("No arguments stored with message");
                }
                JobInfieldDTO jobInfieldDTO = new JobInfieldDTO();
                jobInfieldDTO = GetJobDetailsForInfield(dtoComp.JobID, WorkType.JobComplete);
                if (jobInfieldDTO == null)
                {
                    throw new NullReferenceException("No Job Found");
                }
                int? clientCompanyID = jobInfieldDTO.ClientCompanyID;
                int? num2 = clientCompanyID;
                if ((num2.GetValueOrDefault() == 2677) && num2.HasValue)
                {
                    dataTransferBaseJSON = CallReportService(dtoComp, serviceURL, jobInfieldDTO);
                }
                else
                {
                    dataTransferBaseJSON = CallReportService_IpadWS(dtoComp, serviceURL, jobInfieldDTO);
                }
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                Exception ex = exception1;
                dataTransferBaseJSON.Status = false;
                ProjectData.ClearProjectError();
            }
            return dataTransferBaseJSON;
        }

        public JobReportDTO GetJobDetailsForReport(int jobID)
        {
            JobReportDTO result;
            JobReportDTO model = new JobReportDTO();
            using (UnitOfWorkMC unitOfWorkMC = new UnitOfWorkMC())
            {
                JobRepository jobRepo = new JobRepository(unitOfWorkMC);
                EHAJobView jobView = null;
                MenuEHAJobType jobType = null;
                JobInfieldDTOHolder jobList = new JobInfieldDTOHolder(unitOfWorkMC);
                jobView = jobRepo.GetQueryByID(jobID).AsNoTracking<EHAJobView>().FirstOrDefault();
                if ((object)jobView != null)
                {
                    if (jobView.JobTypeID.HasValue)
                    {
                        JobTypeRepository jobTypeRepo = new JobTypeRepository(unitOfWorkMC);
                        jobType = jobTypeRepo.getEntityByID(jobView.JobTypeID.Value);
                    }
                    jobList.BuildDetails(jobView, jobType, WorkType.JobComplete);
                    model.jobInfieldDTO = jobList.jobs.FirstOrDefault();
                    JobNoteDS jobNoteDS = new JobNoteDS(base.LoggedInUserID, base.LoggedInSessionID);
                    JobInfieldDTO jobInfieldDTO = model.jobInfieldDTO;
                    jobInfieldDTO.ImportantJobNote = jobNoteDS.GetContractorNoteTextByJobID(jobView.ID);
                    model.completionCode = jobView.JC_Code;
                    JobNoteRespository jobNoteRepo = new JobNoteRespository(unitOfWorkMC);
                    EHAJobViewNote jnote = jobNoteRepo.GetQuery().Where(x => x.JobViewID == jobView.ID && x.NoteTypeID.HasValue && x.NoteTypeID.Value == 43).OrderByDescending(o => o.ID).FirstOrDefault();
                    if ((object)jnote != null)
                    {
                        model.contractorNote = jnote.Notes;
                    }
                    MemberJobRepository cmjRepo = new MemberJobRepository(unitOfWorkMC);
                    MemberJob mjRepo = cmjRepo.GetMemberJobByJobID(jobID);
                    if ((object)mjRepo != null)
                    {
                        MemberProductRepository cmpRepo = new MemberProductRepository(unitOfWorkMC);
                        MemberProduct mpRepo = cmpRepo.GetQueryByID(mjRepo.MemberProductID).FirstOrDefault();
                        if ((object)mpRepo != null)
                        {
                            model.productName = ((mpRepo.MenuClientSubscriptionProduct.ClientProductID != 1) ? "Ready Response" : "Ready Response Plus");
                            model.CustomerMemberNo = mpRepo.Member.ClientMemberNumber;
                        }
                    }
                }
                result = model;
            }
            return result;
        }

        private DataTransferBaseJSON CallReportService(GenerateCompletionDTO dtoComp, string JLGUtilsURL, JobInfieldDTO theJob)
        {
            DataTransferBaseJSON dataTransferBaseJSON = DataTransferBaseJSON.CreateNewTransferBase();
            string str = "";
            if (theJob != null)
            {
                str = "DRATERIOCompletionReport_" + theJob.Job_No + (dtoComp.isPreview ? "_preview" : "");
                CompletionReportSettings completionReportSettings = new CompletionReportSettings();
                completionReportSettings.args = dtoComp;
                completionReportSettings.employeeID = 1077;
                completionReportSettings.jlgUtilitiesURL = JLGUtilsURL;
                completionReportSettings.reportName = str;
                completionReportSettings.saveToJob = false;
                completionReportSettings.sessionID = 0;
                completionReportSettings.userID = base.LoggedInUserID;
                CompletionReportSettings settings = completionReportSettings;
                DRATERIOCompletionReport report = new DRATERIOCompletionReport(settings);
                dataTransferBaseJSON = report.GetReport();
            }
            return dataTransferBaseJSON;
        }

        private DataTransferBaseJSON CallReportService_IpadWS(GenerateCompletionDTO dtoComp, string serviceURL, JobInfieldDTO theJob)
        {
            DataTransferBaseJSON result = DataTransferBaseJSON.CreateNewTransferBase();
            _ipadHelper = new iPadHelper();
            _clientSubscriptionProduct = GetJobTypeGroupClientProduct(theJob.JobTypeGroupID.Value, theJob.ClientCompanyID.Value);
            _easyBuildiPadWSClient = new EasyBuildiPadWSClient();
            if ((object)_clientSubscriptionProduct == null)
            {
                throw new NullReferenceException("Could not find Client Subscription Product");
            }
            ReportResponse reportResponse = new ReportResponse();
            reportResponse = _easyBuildiPadWSClient.ReturnEasyLinkJobCompletionReport(serviceURL, dtoComp.JobID, dtoComp.payload.completionCode, base.LoggedInUserID, _clientSubscriptionProduct.Value, !dtoComp.isPreview, _ipadHelper.GenerateNewPassword(base.LoggedInUserID));
            if (reportResponse.Status)
            {
                result.Status = true;
                result.Data.Add("Report", reportResponse.reportBase64);
            }
            return result;
        }

        #endregion

        public List<JobInfieldDTO> GetJobListByUserID()
        {
            JobInfieldDTOHolder result = new JobInfieldDTOHolder();
            if (PermissionAS.CheckUserPermission(base.LoggedInUserID, UserPermissions.InfieldAppAccess))
            {
                using (UnitOfWorkMC unitOfWorkMC = new UnitOfWorkMC())
                {
                    int? vendorID = UserAS.GetVendorID(base.LoggedInUserID);
                    if (vendorID.HasValue)
                    {
                        JobRepository jRepo = new JobRepository(unitOfWorkMC);
                        List<EHAJobView> jobs = (from x in jRepo.GetQuery().AsNoTracking()
                                                 where (x.Status.Value == 1 && x.DP_DateTime != null && x.JC_DateTime == null && ((x.JC_Code != null && Operators.CompareString(x.JC_Code, "", false) != 0) || x.VendorID == vendorID) && x.AR_DateTime == null && x.UserID == LoggedInUserID)
                                                 select x).ToList();
                        result.BuildSummary(jobs, WorkType.JobComplete);
                    }
                }
            }
            return result.jobs;
        }

        public List<JobInfieldDTO> GetJobListTradesByUserID(DateTime? appointmentDate)
        {
            List<JobInfieldDTO> result;
            JobInfieldDTOHolder jobList = new JobInfieldDTOHolder();
            using (UnitOfWorkMC unitOfWorkMC = new UnitOfWorkMC())
            {
                int? vendorID = UserAS.GetVendorID(base.LoggedInUserID);
                if (vendorID.HasValue)
                {
                    JobRepository jRepo = new JobRepository(unitOfWorkMC);
                    IQueryable<JobInfieldDTO> jQuery = jRepo.GetJobsScheduled(appointmentDate, vendorID, base.LoggedInUserID, null, true);
                    jobList.jobs = jQuery.OrderBy(x => x.StartTicks).ToList();
                    jobList.ApplyFormatting();
                }
            }
            result = jobList.jobs;
            return result;
        }

        public List<JobInfieldDTO> GetJobListDelayedByUserID()
        {
            JobInfieldDTOHolder result;
            using (UnitOfWorkMC unitOfWorkMC = new UnitOfWorkMC())
            {
                result = new JobInfieldDTOHolder(unitOfWorkMC);


                int? vendorID = UserAS.GetVendorID(base.LoggedInUserID);
                if (vendorID.HasValue)
                {
                    JobRepository jRepo = new JobRepository(unitOfWorkMC);

                    var jobsConfirmed = jRepo.GetQuery().AsNoTracking().
                            Where(x => (x.Status.Value == 9 || x.Status.Value == 10) && x.JC_DateTime == null && (( x.JC_Code != null && !x.JC_Code.Equals("") ) || x.VendorID == vendorID) && x.AR_DateTime == null && x.UserID == LoggedInUserID &&
                            x.EHAJobViewScheduled.Any(z => z.ScopeTypeID != null && z.ScopeTypeID == 10)).ToList();
                    result.BuildSummary(jobsConfirmed, WorkType.JobRebook);
                }
            }
            return result.jobs;
        }

        public MSDAJobDS(int? userID, int? sessionID): base(userID, sessionID)
        {
            _markupService = new MarkupService(DatabaseCore.EasyBuild);
        }

        public JobInfieldDTO GetJobDetailsForInfield(int jobID, WorkType infieldWorkType = WorkType.JobComplete )
        {
            JobInfieldDTO result = new JobInfieldDTO();
            using (UnitOfWorkMC unitOfWorkMC = new UnitOfWorkMC())
            {
                JobRepository jRepo = new JobRepository(unitOfWorkMC);
                EHAJobView jView = null;
                MenuEHAJobType jType = null;
                JobInfieldDTOHolder jobList = new JobInfieldDTOHolder(unitOfWorkMC);
                jView = jRepo.GetQueryByID(jobID).AsNoTracking().FirstOrDefault();
                if ((object)jView != null)
                {
                    if (jView.JobTypeID.HasValue)
                    {
                        JobTypeRepository jTypeRepo = new JobTypeRepository(unitOfWorkMC);
                        jType = jTypeRepo.getEntityByID(jView.JobTypeID.Value);
                    }
                    jobList.BuildDetails(jView, jType, infieldWorkType);
                    result = jobList.jobs.FirstOrDefault();
                    JobNoteDS jobNoteDS = new JobNoteDS(base.LoggedInUserID, base.LoggedInSessionID);
                    result.ImportantJobNote = jobNoteDS.GetContractorNoteTextByJobID(jView.ID);
                }
            }
            return result;
        }

        public JobInfieldDTO GetJobDetailsTradesForInfield(int jobID)
        {
            JobInfieldDTO result = new JobInfieldDTO();
            using (UnitOfWorkMC unitOfWorkMC = new UnitOfWorkMC())
            {
                JobRepository jRepo = new JobRepository(unitOfWorkMC);
                EHAJobView jView = null;
                MenuEHAJobType jType = null;
                JobInfieldDTOHolder jobList = new JobInfieldDTOHolder(unitOfWorkMC);
                jView = jRepo.GetQueryByID(jobID).AsNoTracking().FirstOrDefault();
                if ((object)jView != null)
                {
                    if (jView.JobTypeID.HasValue)
                    {
                        JobTypeRepository jTypeRepo = new JobTypeRepository(unitOfWorkMC);
                        jType = jTypeRepo.getEntityByID(jView.JobTypeID.Value);
                    }
                    jobList.BuildTradeDetails(jView, jType);
                    result = jobList.jobs.FirstOrDefault();
                    JobNoteDS jobNoteDS = new JobNoteDS(base.LoggedInUserID, base.LoggedInSessionID);
                    result.ImportantJobNote = jobNoteDS.GetContractorNoteTextByJobID(jView.ID);
                }
            }

            return result;
        }

        public JobVariationResultDTO AddJobVariation(JobVariationDTO variationModel)
        {
            JobVariationResultDTO result = new JobVariationResultDTO();
            try
            {
                EHAJobViewScheduled sc = new EHAJobViewScheduled();
                EHAJobView jobView = new EHAJobView();
                DataTransferBaseJSON dtPR2 = new DataTransferBaseJSON();

                List<JobQuoteItemInfieldDTO> PartsList = new List<JobQuoteItemInfieldDTO>();
                List<JobQuoteItemInfieldDTO> LaborList = new List<JobQuoteItemInfieldDTO>();


                int? vendorID = UserAS.GetVendorID(base.LoggedInUserID);
                if (!vendorID.HasValue)
                {
                    throw new Exception("User has no VendorID");
                }
                int VendorID = vendorID.Value;
                decimal clientSell = Decimal.Zero;
                decimal vendorPrice = Decimal.Zero;
                PriceTypes priceType = (PriceTypes)variationModel.JobPriceType;
                decimal MarkUp = Decimal.Zero;
                clientSell = ClientPricing.GetHourlyRate(variationModel.ClientID, variationModel.JobTypeGroupID, priceType);
                vendorPrice = Vendor.GetVendorJobPrice(VendorID, variationModel.ClientID, priceType);
                using (UnitOfWorkMC unitOfWorkMC = new UnitOfWorkMC())
                {
                    ScheduledJobRepository scRepo = new ScheduledJobRepository(unitOfWorkMC);
                    sc = scRepo.GetEntityByJobID(variationModel.JobID);
                    if ((object)sc != null)
                    {
                        jobView = sc.EHAJobView;
                    }
                }
                if ((object)sc == null)
                {
                    throw new Exception($"Job {variationModel.JobID} mnot found  ");
                }
                if (!jobView.ClientCompanyID.HasValue)
                {
                    throw new Exception("MSDADS: Job clientCompany has no value");
                }
                decimal? GST = sc.GSTRate;
                MarkUp = this._markupService.GetByClient(jobView.ClientCompanyID.Value).Return;
                if (clientSell == 0 | vendorPrice == 0)
                {
                    throw new Exception("Cannot Price the variation");
                }
                foreach (JobVariationItemDTO l in variationModel.Labour)
                {
                    l.Quantity = !l.IsReduction ? l.Quantity : l.Quantity * decimal.MinusOne;
                    if (l.Quantity.HasValue)
                    {
                        LaborList.Add(new JobQuoteItemInfieldDTO()
                        {
                            Price = clientSell,
                            Description = l.Description,
                            Cost = vendorPrice,
                            Quantity = l.Quantity.Value
                        });

                        //itemPrice, quantity, customerMarkup, GST, customerDiscount, AdditionalMarkup
                        l.PriceToCustomerDiscounted = HomeScheduleCalculateCustomerPrice(clientSell, l.Quantity.Value, variationModel.CustomerMarkup, GST, variationModel.CustomerDiscount);
                        l.PriceToCustomer = HomeScheduleCalculateCustomerPrice(clientSell, l.Quantity.Value, variationModel.CustomerMarkup, GST);
                    }
                }


                foreach (JobVariationItemDTO l in variationModel.Parts)
                {
                    l.Quantity = 1; // Add one only. Easier for UI.
                    l.Quantity = !l.IsReduction ? l.Quantity : l.Quantity * decimal.MinusOne;
                    if (l.Cost.HasValue)
                    {
                        decimal customerPrice = HomeScheduleCalculateCustomerPrice(l.Cost.Value, l.Quantity.Value, variationModel.CustomerMarkup, GST, variationModel.CustomerDiscount, MarkUp);

                        PartsList.Add(new JobQuoteItemInfieldDTO()
                        {
                            Cost = l.Cost.Value,
                            Description = l.Description,
                            Price = l.Cost.Value * (1 + MarkUp),
                            Quantity = l.Quantity.Value
                        });

                        l.PriceToCustomerDiscounted = customerPrice;

                        l.PriceToCustomer = HomeScheduleCalculateCustomerPrice(l.Cost.Value, l.Quantity.Value, variationModel.CustomerMarkup, GST,0,MarkUp);
                    }
                }

                JobQuoteDS PR2DS = new JobQuoteDS();

                dtPR2 = PR2DS.AddNewVariation(base.LoggedInUserID, variationModel.JobID, LaborList, PartsList, variationModel.VariationLabel, LoggedInSessionID, new QuoteIntegrationMode());
                result.VariationResult = variationModel;
                result.QuoteHeaderID = int.Parse(dtPR2.Data["QUOTEHEADERID"].ToString());
                result.Status = true;
            }
            catch (Exception ex)
            {
                Logging.LogException(new EasyLinkException($"Error adding variation to Scheduled Job. JobID: {variationModel.JobID} ", ex), base.LoggedInUserID, base.LoggedInSessionID, _app, false);
                result.ErrorMessages.Add("Error:AddJobVariation", "Error adding variation to Scheduled Job, see log");
            }
            return result;
        }

        private decimal HomeScheduleCalculateCustomerPrice(decimal itemPrice, decimal quantity, decimal customerMarkup, decimal? GST, decimal customerDiscount = 0, decimal AdditionalMarkup = 0)
        {
            decimal totalAmount = (itemPrice * quantity * (1 + customerMarkup) * (1 + AdditionalMarkup)) * (1 - customerDiscount);
            if (GST.HasValue)
            {
                totalAmount = totalAmount * (1 + GST.Value);
            }
            return totalAmount;
        }

        public DataTransferBaseJSON AcceptJobVariation(int JobID, int QuoteHeaderID)
        {
            DataTransferBaseJSON result = new DataTransferBaseJSON();
            try
            {
                using (UnitOfWorkMC unitOfWorkMC = new UnitOfWorkMC())
                {
                    JobRepository jRepo = new JobRepository(unitOfWorkMC);
                    JobQuoteHeaderRepository jqhHeadRepo = new JobQuoteHeaderRepository(unitOfWorkMC);
                    JobQuoteDS PR2DS = new JobQuoteDS();
                    EHAJobQuoteHeader jReport = jqhHeadRepo.getEntityByID(QuoteHeaderID);
                    EHAJobView jView = jRepo.getEntityByID(JobID);
                    if ((object)jReport == null)
                    {
                        throw new Exception("QuoteHeader Not Found");
                    }
                    if ((object)jView == null)
                    {
                        throw new Exception("Job Not Found");
                    }
                    if (jReport.JobID != JobID)
                    {
                        throw new Exception("Quote and Job consistency error");
                    }
                    result = PR2DS.AcceptVariation(JobID, QuoteHeaderID, base.LoggedInUserID, base.LoggedInSessionID, QuoteIntegrationMode.Accept, QuoteIntegrationSource.Variation);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(new EasyLinkException($"Error accepting variation to Scheduled Job. JobID: {JobID}, QuoteHeaderID: {QuoteHeaderID} ", ex), base.LoggedInUserID, base.LoggedInSessionID, _app, false);
                result.ErrorMessages.Add("Error:AcceptJobVariation", "Error accepting variation to Scheduled Job, see log");
            }
            return result;
        }

        public DataTransferBaseJSON GetInfieldVariations(int JobId, bool? Accepted, int? UserId = default(int?))
        {
            DataTransferBaseJSON result = new DataTransferBaseJSON();
            JobVariationDTO jVariation = new JobVariationDTO();
            EHAJobViewScheduled sc = new EHAJobViewScheduled();
            EHAJobView jobView = new EHAJobView();
            List<EHAJobQuoteItem> Qitems = new List<EHAJobQuoteItem>();
            decimal MarkUp = Decimal.Zero;

            try
            {
                using (UnitOfWorkMC unitOfWorkMC = new UnitOfWorkMC())
                {
                    ScheduledJobRepository scRepo = new ScheduledJobRepository(unitOfWorkMC);
                    sc = scRepo.GetEntityByJobID(JobId);
                    if ((object)sc != null)
                    {
                        jobView = sc.EHAJobView;
                    }
                    JobQuoteItemRepository QItemRepo = new JobQuoteItemRepository(unitOfWorkMC);
                    Qitems = (from q in QItemRepo.GetQuery()
                              where (q.EHAJobQuoteHeader.JobID == JobId) && (((bool?)q.EHAJobQuoteHeader.Accepted == Accepted) | !Accepted.HasValue) && (((int?)q.EHAJobQuoteHeader.InsertedByID == UserId) | !UserId.HasValue)
                              select q).ToList();
                }
                if ((object)sc == null)
                {
                    throw new Exception($"Job {JobId} mnot found  ");
                }
                if (!jobView.ClientCompanyID.HasValue)
                {
                    throw new Exception("MSDADS: GetInfieldVariations Job clientCompany has no value");
                }
                decimal? GST = sc.GSTRate;
                MarkUp = this._markupService.GetByClient(jobView.ClientCompanyID.Value).Return;
                jVariation.CustomerMarkup = sc.CustomerMarkupRate.HasValue ? sc.CustomerMarkupRate.Value : Decimal.Zero;
                jVariation.CustomerDiscount = sc.CustomerDiscountRate.HasValue ? sc.CustomerDiscountRate.Value : Decimal.Zero;

                jVariation.Labour = Qitems.Where(x => x.QuoteItemTypeID == 2).Select(x => new JobVariationItemDTO()
                {
                    Description = x.Description,
                    Quantity = x.Quantity,
                    PriceToCustomerExGST = HomeScheduleCalculateCustomerPrice(x.ClientUnitAmount, x.Quantity, jVariation.CustomerMarkup, null),
                    PriceToCustomer = HomeScheduleCalculateCustomerPrice(x.ClientUnitAmount, x.Quantity, jVariation.CustomerMarkup, GST),
                    PriceToCustomerDiscounted = HomeScheduleCalculateCustomerPrice(x.ClientUnitAmount, x.Quantity, jVariation.CustomerMarkup, GST, jVariation.CustomerDiscount),
                    PriceToCustomerBase = x.ClientUnitAmount * x.Quantity
                }).ToList();

                jVariation.Parts = Qitems.Where(x => x.QuoteItemTypeID == 3).Select(x => new JobVariationItemDTO()
                {
                    Description = x.Description,
                    Quantity = x.Quantity,
                    PriceToCustomerExGST = HomeScheduleCalculateCustomerPrice(x.ClientUnitAmount, x.Quantity, jVariation.CustomerMarkup, null),
                    PriceToCustomer = HomeScheduleCalculateCustomerPrice(x.ClientUnitAmount, x.Quantity, jVariation.CustomerMarkup, GST),
                    PriceToCustomerDiscounted = HomeScheduleCalculateCustomerPrice(x.ClientUnitAmount, x.Quantity, jVariation.CustomerMarkup, GST, jVariation.CustomerDiscount),
                    PriceToCustomerBase = x.ClientUnitAmount * x.Quantity
                }).ToList();

                result.Data.Add("Variations", jVariation);
                result.Status = true;
            }
            catch (Exception ex)
            {
                Logging.LogException(new EasyLinkException($"Error retrieving variations for Scheduled Job. JobID: {JobId}  ", ex), base.LoggedInUserID, base.LoggedInSessionID, EHAApplication.Infield, false);
                result.ErrorMessages.Add("Error:GetInfieldVariations", "Error retrieving variations for Job");
            }
            return result;
        }

        public SignatureDTO GetJobSignature(int JobID, EHAJobViewSignatureType SignatureType)
        {
            SignatureDTO result = new SignatureDTO();
            try
            {
                using (UnitOfWorkMC unitOfWorkMC = new UnitOfWorkMC())
                {
                    JobViewSignatureRepository jobViewSignature = new JobViewSignatureRepository(unitOfWorkMC);
                    List<EHAJobViewSignature> sigList = jobViewSignature.GetJobViewSignatureByJobIDAndType(JobID, SignatureType);
                    if (sigList.Count > 0)
                        result = sigList.Select(x => new SignatureDTO()
                        {
                            JobID = JobID,
                            SignatureBase64 = Convert.ToBase64String(x.Signature),
                            SignatureTypeID = x.SignatureTypeID,
                            SignatureDateTime = x.InsertedDate
                        }).FirstOrDefault();
                }

            }
            catch (Exception ex)
            {
            }
            return result;
        }

        public DataTransferBaseJSON DirectReportSave(int JobViewID, string reportFileName, byte[] reportFile, bool UpdateExternal)
        {
            DataTransferBaseJSON result = new DataTransferBaseJSON();
            try
            {

                JobDocs jobDocs = new JobDocs(JobViewID, base.LoggedInUserID, AttachmentSource.InfieldApp);

                int jbdID = jobDocs.SaveDoc(reportFileName, reportFile.Length, new MemoryStream(reportFile));
                JobDetails.UpdateDocumentationAttached(JobViewID, true);
                if (UpdateExternal)
                {
                    List<int> jobDocs_ = new List<int>();
                    jobDocs_.Add(jbdID);
                    JobDocs.UpdateExternalUpload(jobDocs_, base.LoggedInUserID);
                }

                result.Data.Add("JOBSHEETID", jbdID);
                result.Status = true;
            }
            catch (Exception ex)
            {
                Logging.LogException(new EasyLinkException($"Error performing MSDAJobDS.directReportSave. JobID: {JobViewID}  ", ex), base.LoggedInUserID, base.LoggedInSessionID, _app, false);
                result.ErrorMessages.Add("Error:CompletionReport", "Error Saving CompletionReport");
            }
            return result;
        }

        public DataTransferBaseJSON CompleteJob(int JobViewID, string CompletionCode, decimal? MaterialSpend, bool? HasCertificate)
        {
            DataTransferBaseJSON result = new DataTransferBaseJSON();
            try
            {
                JobCompletionUoW jcomp = new JobCompletionUoW(JobViewID, CompletionCode, string.Empty, null, MaterialSpend.HasValue ? MaterialSpend.Value : Decimal.Zero, HasCertificate.HasValue ? HasCertificate.Value : false, base.LoggedInUserID);
                jcomp.Save(JobCompleteUOWSaveMethod.JobContinyInfield);
                result.Status = jcomp.SaveStatus == JobCompletionState.Success | jcomp.SaveStatus == JobCompletionState.CompleteNoDocuments | jcomp.SaveStatus == JobCompletionState.NoChangesSaved;
            }
            catch (Exception ex)
            {
                Logging.LogException(new EasyLinkException($"Error performing MSDAJobDS.CompleteJob. JobID: {JobViewID}  ", ex), base.LoggedInUserID, base.LoggedInSessionID, _app, false);
                result.ErrorMessages.Add("Error:CompleteJob", "Unable to Update Job : JobCompletion");
            }
            return result;
        }

        public DataTransferBaseJSON UpdateJobCompletionRecommendations(int JobViewID, string ReallocationReason, List<string> Reasons)
        {
            DataTransferBaseJSON result = new DataTransferBaseJSON();
            try
            {
                JobCompletionUoW jcomp = new JobCompletionUoW(JobViewID, null, ReallocationReason, GetDescriptionsTable(Reasons), Decimal.Zero, false, base.LoggedInUserID);
                jcomp.Save("COMPLETIONDATAONLY");
                result.Status = true;
            }
            catch (Exception ex)
            {
                Logging.LogException(new EasyLinkException($"Error performing MSDAJobDS.CompleteJob. JobID: {JobViewID}  ", ex), base.LoggedInUserID, base.LoggedInSessionID, _app, false);
                result.ErrorMessages.Add("Error:UJCR", "Unable to Update Job Completion Reccommendations");
            }
            return result;
        }

        public DataTransferBaseJSON GetExistingCompletionReport(int jobID)
        {
            JobDocumentNoBinary jsheet = new JobDocumentNoBinary();
            DataTransferBaseJSON result = new DataTransferBaseJSON();
            jsheet = this.GetLatestJobSheetIfNotAlreadySent(jobID);
            if (jsheet != null)
            {
                result.Data.Add("AttachmentID", jsheet.ID);
                result.Status = true;
            }
            return result;
        }

        private DataTable GetDescriptionsTable(List<string> Descriptions)
        {
            DataTable result = new DataTable();
            result.Columns.Add("Description", Type.GetType("System.String"));
            if (Descriptions != null)
            {
                if (Descriptions.Count > 0)
                {
                    int num = Descriptions.Count - 1;
                    for (int i = 0; i <= num; i = checked(i + 1))
                    {
                        DataRow dataRow = result.NewRow();
                        dataRow["Description"] = Descriptions[i];
                        result.Rows.Add(dataRow);
                    }
                }
            }
            return result;
        }

        public bool UpdateJobEnroute(int jobID, int? enrouteTechnicianID)
        {
            string loginName = UserAS.GetLoginName(base.LoggedInUserID);
            string providerName = UserAS.GetFullName(base.LoggedInUserID);
            string vendorName = string.Empty;
            using (UnitOfWorkMC unitOfWorkMC = new UnitOfWorkMC())
            {
                JobES jobES = new JobES(unitOfWorkMC);
                JobRepository jobRepo = new JobRepository(unitOfWorkMC);
                EHAJobView jobC = jobRepo.getEntityByID(jobID);
                if ((object)jobC == null)
                    throw new NullReferenceException("Job not found for ID: " + jobID.ToString());

                if (jobC.VendorID.HasValue)
                    vendorName = VendorAS.GetName(jobC.VendorID.Value);
                if (!jobC.JA_DateTime.HasValue)
                {
                    jobC.JA_DateTime = DateTime.Now;
                    jobC.JR_DateTime = null;
                    if (!jobC.UserID.HasValue)
                        jobC.UserID = base.LoggedInUserID;
                    CreateJobNoteBase(unitOfWorkMC, jobID, $"{providerName} of {vendorName} {"accepted"} the job.", JobNoteTypes.HomeAssistInfieldAppNote, loginName);
                    unitOfWorkMC.SaveAllChanges();
                }
                if (!jobC.ER_DateTime.HasValue)
                {
                    jobES.UpdateJobEnroute(jobC.ID, jobC, enrouteTechnicianID, base.LoggedInUserID);
                    CreateJobNoteBase(unitOfWorkMC, jobID, $"{providerName} of {vendorName} {"enroute"} the job.", JobNoteTypes.HomeAssistInfieldAppNote, loginName);
                    unitOfWorkMC.SaveAllChanges();
                    List<EHAJobCommunicationQueue> message = CommunicationQueueAS.AddJobToCommunicationQueue(jobID, JobEvents.EnrouteJob, base.LoggedInUserID);
                    if (message != null && message.Any())
                    {
                        SendEnrouteDTO dto = new SendEnrouteDTO()
                        {
                            enrouteTechnicianID = enrouteTechnicianID,
                            SMSEventID = 6
                        };
                        EHAJobCommunicationQueue item = message.First();
                        var argumentCacheRepo = new JobCommunicationQueueRepository(unitOfWorkMC);
                        argumentCacheRepo.UpdateDetachedQueueCache(item, dto.Serialise());
                        unitOfWorkMC.SaveAllChanges();
                    }
                    return true;
                }
                return false;
            }

        }
        #endregion
    }
}
