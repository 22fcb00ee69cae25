using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DTO.Job;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.Utilities;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using EBRepository = EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using Repository = EasyLinkBusiness.DataAccess.Repository;
using System.Xml.Serialization;
using System.IO;
using AcctRepo = EasyLinkBusiness.DataAccess.Repository.Account;

namespace EasyLinkBusiness.DataTransformServices.Job
{
    public class JobMasterDTS : IDataTransFormService, IDataTransformMemberBased
    {
        private JobMasterParameters mParams;
        private List<int> _MemberIDList;
        private ImmutableData Immutables;

        public JobMasterDTS()
        {
            this.mParams = new JobMasterParameters();
            this.mParams.SuperType = this.mParams.GetType().AssemblyQualifiedName;
            this.mParams.UserRequested = true;
            this._MemberIDList = new List<int>();
        }

        public JobMasterParameters Params
        {
            get
            {
                return this.mParams;
            }
        }

        public List<int> MemberIDList
        {
            get
            {
                return _MemberIDList;
            }
        }

        public bool CanBeScheduled
        {
            get { return true; }
        }

        public IDataTransformParameters CreateParameterObject()
        {
            var param = new JobMasterParameters();
            param.SuperType = param.GetType().AssemblyQualifiedName;
            param.UserRequested = true;
            return param;
        }

        public byte[] GenerateTransformAsExcel(IDataTransformParameters @params)
        {
            if (@params is JobMasterParameters)
                this.mParams = (JobMasterParameters)@params;
            else
            {
                throw new InvalidCastException("The parameters passed in are not of the correct type");
            }

            return this.GetExcelExportByParams();
        }

        public string GenerateTransformAsCSV(IDataTransformParameters @params)
        {
            throw new NotSupportedException("CSV Export not written");
        }

        public Type GetParameterType()
        {
            return typeof(JobMasterParameters);
        }

        public List<EasyLinkKVP<string, string>> GetClientCompaniesFilter(params object[] args)
        {
            int id = 0;
            if (args != null && args.Length > 0)
                Int32.TryParse(Convert.ToString(args[0]), out id);

            return ClientCompanyAS.GetJALVIRENClientListForDDL(id, false);
        }

        public List<EasyLinkKVP<string, string>> GetVendorsFilter(params object[] args)
        {
            int id = 0;
            if (args != null && args.Length > 0)
                Int32.TryParse(Convert.ToString(args[0]), out id);

            return VendorAS.GetVendorListForDDL(id, false);
        }

        public List<EasyLinkKVP<string, string>> GetWorkTypeFilter(params object[] args)
        {
            using (var uow = new UnitOfWorkMC())
            {
                var repo = new Repository.Job.MenuWorkTypeRepository(uow);
                return repo.GetForDDL(true);
            }
        }

        private byte[] GetExcelExportByParams()
        {
            if (string.IsNullOrWhiteSpace(this.mParams.Filename)) this.mParams.Filename = GetDefaultExcelFilename();

            this.SetImmutableData();

            return ExcelFunctions.GetExcel<JobExportDTO>("Job Export", "DALDEFEN Job List", this.GetExportDTO(), this.GetColumnsToHide());
        }

        #region Lookup data setup
        private void SetImmutableData()
        {
            this.Immutables = ImmutableData.CreateImmutableDataObject(this.mParams);
        }

        private LookupData GetLookupData(List<EHAJobView> jobData)
        {
            return LookupData.CreateLookupData(this.Immutables.PublicHols, jobData, this.mParams);
        }
        #endregion

        private List<JobExportDTO> GetExportDTO()
        {
            var list = new List<JobExportDTO>();
            this._MemberIDList = new List<int>();
            using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
            {
                var jobRepo = new Repository.Job.JobRepository(uow);
                var query = jobRepo.GetQueryForMasterExport(
                    this.mParams.WorkType,
                    this.mParams.ClientCompanies,
                    this.mParams.VendorCompanies,
                    this.mParams.StartDate,
                    this.mParams.EndDate)
                    .AsNoTracking();

                List<EHAJobView> jobs = null;
                int pageNo = 1;
                do
                {
                    int offset = (pageNo - 1) * 1000;
                    jobs = query.OrderBy(j => j.ID).Skip(offset).Take(1000).ToList();
                    LookupData lookUps = this.GetLookupData(jobs);

                    list.AddRange(this.TransposeExport(jobs, lookUps));

                    pageNo++;
                } while (jobs != null && jobs.Count > 0);
            }

            this._MemberIDList = MemberIDList.Distinct().ToList();
            return list;
        }

        private List<JobExportDTO> TransposeExport(List<EHAJobView> jobs, LookupData lookUps)
        {
            var list = new List<JobExportDTO>();
            foreach (EHAJobView job in jobs)
            {
                var dto = new JobExportDTO();
                dto.JobNo = job.Job_No;
                dto.ProjectID = lookUps.LookupProjectID(job.EasyBuildID);
                dto.CreateDate = job.JRCVD_DateTime.Value.ToString("dd MMM yyyy");
                dto.CreateTime = job.JRCVD_DateTime.Value.ToString("HH:mm");
                dto.CallerName = job.CallerName;
                dto.Suburb = job.Suburb;
                dto.JobType = job.JobType;
                dto.VendorName = lookUps.LookupVendor(job.VendorID);
                dto.Technician = lookUps.LookupTechnician(job.UserID);
                dto.Quote = job.Quote.HasValue ? (job.Quote.Value ? "Yes" : "No") : "No";
                dto.Address = job.Address;
                dto.CallerPhone = job.CallerPhone;
                dto.CallerEmail = job.CallerEmail;
                dto.JobMemberNo = job.Member_No;
                dto.Comment = job.MDTComment;
                dto.DispatchTime = job.DP_DateTime.HasValue ? job.DP_DateTime.Value.ToString("HH:mm") : string.Empty;
                dto.EnrouteTime = job.ER_DateTime.HasValue ? job.ER_DateTime.Value.ToString("HH:mm") : string.Empty;
                dto.ArrivalTime = job.AR_DateTime.HasValue ? job.AR_DateTime.Value.ToString("HH:mm") : string.Empty;
                dto.ResponseTime = CalculateResponseTime(job);
                dto.CompletedDate = job.JC_DateTime.HasValue ? job.JC_DateTime.Value.ToString("dd MMM yyyy") : string.Empty;
                dto.CompletedTime = job.JC_DateTime.HasValue ? job.JC_DateTime.Value.ToString("HH:mm") : string.Empty;
                dto.CompletionCode = job.JC_Code;
                if (this.mParams.CanSeePrices)
                    dto.JobAmount = job.JobAmount.HasValue ? job.JobAmount.Value.ToString("c") : string.Empty;
                else
                {
                    dto.JobAmount = string.Empty;
                }
                dto.Status = this.Immutables.LookupStatus(job.Status);
                dto.MaterialsSpend = this.mParams.CanSeeCosts && job.MaterialSpend.HasValue ? job.MaterialSpend.Value.ToString("c") : string.Empty;
                dto.Certificate = job.Certificate.HasValue ? (job.Certificate.Value ? "Yes" : "No") : "No";
                dto.ClientCompany = lookUps.LookupClient(job.ClientCompanyID);
                dto.WorkType = this.Immutables.LookupWorkType(job.WorkTypeID);
                dto.JobSource = this.Immutables.LookupJobSource(job.JobSource);
                if (this.mParams.ShowSubscriberFields)
                    dto.ProductName = this.Immutables.LookupProduct(job.ClientCompanyID, job.JobTypeID);
                else
                {
                    dto.ProductName = string.Empty;
                }
                dto.Postcode = job.PostCode;
                dto.PaymentType = lookUps.LookupCalloutType(job.JRCVD_DateTime, job.ClientCompanyID, job.StateID);
                dto.JAI = job.JoinedAtIncident ? "Yes" : "No";
                if (this.mParams.ShowSubscriberFields)
                {
                    var member = lookUps.LookupMember(job.ID);
                    dto.ClientMemberNo = member.Item2;
                    if (member.Item1.HasValue)
                        this.MemberIDList.Add(member.Item1.Value);
                }
                else
                {
                    dto.ClientMemberNo = string.Empty;
                }

                list.Add(dto);
            }

            return list;
        }

        private string CalculateResponseTime(EHAJobView job)
        {
            if (job.KPIStart_DateTime.HasValue && job.AR_DateTime.HasValue)
                return ((int)Math.Round(job.AR_DateTime.Value.Subtract(job.KPIStart_DateTime.Value).TotalMinutes)).ToString();
            else
                return string.Empty;
        }

        private List<int> GetColumnsToHide()
        {
            var hiddenCols = new List<int>();

            if (!this.mParams.CanSeePrices)
                hiddenCols.Add((int)AvailableExportColumns.JobAmount);

            if (!this.mParams.CanSeeCosts)
                hiddenCols.Add((int)AvailableExportColumns.MaterialsSpend);

            if (!this.mParams.ShowSubscriberFields)
            {
                hiddenCols.Add((int)AvailableExportColumns.ProductName);
                hiddenCols.Add((int)AvailableExportColumns.ClientMemberNo);
            }

            if (!hiddenCols.Any()) return null;
            return hiddenCols;

        }

        private string GetDefaultExcelFilename()
        {
            return $"DALDEFEN Job List {DateTime.Now.ToString("dd MMM yyyy")}.xlsx";
        }

        private string GetDefaultCSVFilename()
        {
            return $"DALDEFEN Job List {DateTime.Now.ToString("dd MMM yyyy")}.csv";
        }

        #region Parameter METHODS

        public class JobMasterParameters : IDataTransformParameters
        {
            public JobMasterParameters()
            { }

            public string Filename { get; set; }
            public bool GenerateHeader { get; set; }
            public string SuperType { get; set; }
            public bool UserRequested { get; set; }

            [ScheduledExtractParam("Date Range", ScheduledExtractParamAttribute.ControlTypes.DateRangePicker)]
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }

            [ScheduledExtractParam("Client Companies", ScheduledExtractParamAttribute.ControlTypes.MultiSelect, "GetClientCompaniesFilter")]
            public List<int> ClientCompanies { get; set; }

            [ScheduledExtractParam("Contractors", ScheduledExtractParamAttribute.ControlTypes.MultiSelect, "GetVendorsFilter")]
            public List<int> VendorCompanies { get; set; }

            [ScheduledExtractParam("Work Type", ScheduledExtractParamAttribute.ControlTypes.DropDownList, "GetWorkTypeFilter")]
            public JobWorkType? WorkType { get; set; }

            [ScheduledExtractParam("Show Price", ScheduledExtractParamAttribute.ControlTypes.IsBoolean)]
            public bool CanSeePrices { get; set; }

            [ScheduledExtractParam("Show Cost", ScheduledExtractParamAttribute.ControlTypes.IsBoolean)]
            public bool CanSeeCosts { get; set; }

            [ScheduledExtractParam("Show Subscribers", ScheduledExtractParamAttribute.ControlTypes.IsBoolean)]
            public bool ShowSubscriberFields { get; set; }

            public int UserID { get; set; }

            public IDataTransformParameters CreateParametersFromReportSettings(EasyLinkBusiness.DataTransformServices.ReportGeneration.ReportGenerationSettings reportSettings, DateTime extractGenerationTimestamp)
            {
                reportSettings.FileName = reportSettings.FileName.Replace(".CSV", string.Empty).Replace(".XLSX", string.Empty).Replace(".XLS", string.Empty);
                if (reportSettings.RunDateInFilename)
                    reportSettings.FileName += $"_{extractGenerationTimestamp.ToString("dd_MMM_yyyy")}";

                if (reportSettings.ExtractAsCSV)
                    reportSettings.FileName += ".CSV";
                else
                    reportSettings.FileName += ".XLSX";

                this.Filename = reportSettings.FileName;

                var qRange = reportSettings.GetQueryDateRange(extractGenerationTimestamp);

                this.StartDate = qRange.StartDate.HasValue ? qRange.StartDate.Value : DateTime.MinValue;
                this.EndDate = qRange.EndDate.HasValue ? qRange.EndDate.Value : DateTime.MaxValue;

                return this;
            }

            public string Serialize()
            {
                var serializer = new System.Xml.Serialization.XmlSerializer(this.GetType());
                using (StringWriter writer = new StringWriter())
                {
                    serializer.Serialize(writer, this);
                    return writer.ToString();
                }
            }
        }
        #endregion

        #region Lookup data classes

        private class ImmutableData
        {
            private List<MenuEHAJobType> _JobTypes;

            private List<JobTypeGroupClientProduct> _JobTypeGroupProducts;

            private List<MenuClientSubscriptionProduct> _Products;

            private List<MenuEHAJobViewStatus> _Statuses;

            private List<MenuEHAWorkType> _WorkTypes;

            private List<MenuEHAJobSource> _Sources;

            private List<Models.PublicHoliday> _PublicHols;

            public List<MenuEHAJobType> JobTypes
            {
                get { return _JobTypes; }
                set { _JobTypes = value; }
            }

            public List<JobTypeGroupClientProduct> JobTypeGroupProducts
            {
                get { return _JobTypeGroupProducts; }
                set { _JobTypeGroupProducts = value; }
            }

            public List<MenuClientSubscriptionProduct> Products
            {
                get { return _Products; }
                set { _Products = value; }
            }

            public List<MenuEHAJobViewStatus> Statuses
            {
                get { return _Statuses; }
                set { _Statuses = value; }
            }

            public List<MenuEHAWorkType> WorkTypes
            {
                get { return _WorkTypes; }
                set { _WorkTypes = value; }
            }

            public List<MenuEHAJobSource> Sources
            {
                get { return _Sources; }
                set { _Sources = value; }
            }

            public List<Models.PublicHoliday> PublicHols
            {
                get { return _PublicHols; }
                set { _PublicHols = value; }
            }

            private ImmutableData()
            { }

            public static ImmutableData CreateImmutableDataObject(JobMasterParameters @params)
            {
                var imm = new ImmutableData();

                using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
                {
                    var statusRepo = new EasyLinkBusiness.DataAccess.Repository.Job.MenuJobStatusRepository(uow);
                    var workTypeRepo = new EasyLinkBusiness.DataAccess.Repository.Job.MenuWorkTypeRepository(uow);
                    var sourceRepo = new EasyLinkBusiness.DataAccess.Repository.Job.MenuJobSourceRepository(uow);
                    var phRepo = new EBRepository.PublicHolidayRepository(uow);

                    imm.Statuses = statusRepo.GetQuery().AsNoTracking().ToList();
                    imm.WorkTypes = workTypeRepo.GetQuery().AsNoTracking().ToList();
                    imm.Sources = sourceRepo.GetQuery().AsNoTracking().ToList();
                    imm.PublicHols = phRepo.GetQueryByDateRange(@params.StartDate, @params.EndDate).AsNoTracking().ToList();

                    if (@params.ShowSubscriberFields)
                    {
                        var jobTypeRepo = new Repository.Admin.JobTypeRepository(uow);
                        var jtProductRepo = new Repository.Admin.JobTypeGroupClientProductRepository(uow);
                        var csProductRepo = new Repository.CRM.MenuClientSubscriptionProductRepository(uow);

                        imm.JobTypes = jobTypeRepo.GetQuery().Where(jt => jt.CompanyID.HasValue && jt.CompanyID.Value == 29).AsNoTracking().ToList();
                        imm.JobTypeGroupProducts = jtProductRepo.GetQuery().AsNoTracking().ToList();
                        imm.Products = csProductRepo.GetQuery().AsNoTracking().ToList();
                    }
                    else
                    {
                        imm.JobTypes = new List<MenuEHAJobType>();
                        imm.JobTypeGroupProducts = new List<JobTypeGroupClientProduct>();
                        imm.Products = new List<MenuClientSubscriptionProduct>();
                    }
                }

                return imm;
            }

            public string LookupStatus(int? statusID)
            {
                if (!statusID.HasValue)
                    return string.Empty;

                var status = this.Statuses.Where(ms => ms.ID == statusID.Value).FirstOrDefault();
                return status != null ? status.Description : string.Empty;
            }

            public string LookupWorkType(int? workTypeID)
            {
                if (!workTypeID.HasValue)
                    return string.Empty;

                var worktype = this.WorkTypes.Where(mw => mw.ID == workTypeID.Value).FirstOrDefault();
                return worktype != null ? worktype.Name : string.Empty;
            }

            public string LookupJobSource(int? sourceID)
            {
                if (!sourceID.HasValue)
                    return string.Empty;

                var source = this.Sources.Where(ms => ms.ID == sourceID.Value).FirstOrDefault();
                return source != null ? source.Name : string.Empty;
            }

            public string LookupProduct(int? clientCompanyID, int? jobTypeID)
            {
                if (!clientCompanyID.HasValue || !jobTypeID.HasValue)
                    return string.Empty;

                var jobType = this.JobTypes.Where(mjt => mjt.ID == jobTypeID.Value).FirstOrDefault();
                if (jobType != null && jobType.JobTypeGroupID.HasValue)
                {
                    var productIds = this.JobTypeGroupProducts.Where(mjtgp => mjtgp.JobTypeGroupID == jobType.JobTypeGroupID.Value)
                        .Select(mjtgp => mjtgp.ClientSubscriptionProductID).ToList();
                    if (productIds?.Count > 0)
                    {
                        var product = this.Products.Where(cp => cp.ClientCompanyID == clientCompanyID.Value && productIds.Contains(cp.ID)).FirstOrDefault();
                        if (product != null)
                            return product.Name;
                    }
                }

                return string.Empty;
            }
        }

        private class LookupData
        {
            private List<EasyLinkKVP<int, string>> _EBJobDetails;

            private List<EasyLinkKVP<int, string>> _Vendors;

            private List<EasyLinkKVP<int, string>> _Clients;

            private List<EasyLinkKVP<int, string>> _Techs;

            private List<ClientCompanyInternalCompany> _ClientHours;

            private List<Models.PublicHoliday> _PublicHols;

            private List<EasyLinkKVP<int, int>> _MemberJobs;
            private List<EasyLinkKVP<int, string>> _Members;

            public List<EasyLinkKVP<int, string>> EBJobDetails
            {
                get { return _EBJobDetails; }
                set { _EBJobDetails = value; }
            }

            public List<EasyLinkKVP<int, string>> Vendors
            {
                get { return _Vendors; }
                set { _Vendors = value; }
            }

            public List<EasyLinkKVP<int, string>> Clients
            {
                get { return _Clients; }
                set { _Clients = value; }
            }

            public List<EasyLinkKVP<int, string>> Techs
            {
                get { return _Techs; }
                set { _Techs = value; }
            }

            public List<ClientCompanyInternalCompany> ClientHours
            {
                get { return _ClientHours; }
                set { _ClientHours = value; }
            }

            public List<Models.PublicHoliday> PublicHols
            {
                get { return _PublicHols; }
                set { _PublicHols = value; }
            }

            public List<EasyLinkKVP<int, int>> MemberJobs
            {
                get { return _MemberJobs; }
                set { _MemberJobs = value; }
            }

            public List<EasyLinkKVP<int, string>> Members
            {
                get { return _Members; }
                set { _Members = value; }
            }

            private LookupData()
            { }

            public static LookupData CreateLookupData(List<Models.PublicHoliday> hols, List<EHAJobView> jobData, JobMasterParameters @params)
            {
                var lookUps = new LookupData();

                lookUps.PublicHols = hols;
                using (var uow = UnitOfWorkMC.CreateUOWinExportMode())
                {
                    var ebJobRepo = new EBRepository.vw_EHA_EBJobDetailsRepository(uow);
                    var vendorRepo = new EBRepository.VendorRepository(uow);
                    var clientRepo = new EBRepository.ClientCompanyRepository(uow);
                    var userRepo = new AcctRepo.UserRepository(uow);

                    var jobIDs = jobData.Where(j => j.EasyBuildID.HasValue)
                        .Select(j => j.EasyBuildID.Value).Distinct().ToList();
                    lookUps.EBJobDetails = ebJobRepo.GetQuery().Where(j => jobIDs.Contains(j.ID))
                        .AsNoTracking().Select(j => new EasyLinkKVP<int, string>()
                        {
                            Key = j.ID,
                            Value = j.ProjectID
                        }).ToList();

                    var vendorIDs = jobData.Where(j => j.VendorID.HasValue)
                        .Select(j => j.VendorID.Value).Distinct().ToList();
                    lookUps.Vendors = vendorRepo.GetQuery().Where(v => vendorIDs.Contains(v.ID))
                        .AsNoTracking().Select(v => new EasyLinkKVP<int, string>()
                        {
                            Key = v.ID,
                            Value = v.Name
                        }).ToList();

                    var clientIDs = jobData.Where(j => j.ClientCompanyID.HasValue)
                        .Select(j => j.ClientCompanyID.Value).ToList();
                    lookUps.Clients = clientRepo.GetQuery().Where(c => clientIDs.Contains(c.ID))
                        .AsNoTracking().Select(c => new EasyLinkKVP<int, string>()
                        {
                            Key = c.ID,
                            Value = c.Name
                        }).ToList();

                    lookUps.ClientHours = clientRepo.GetInternalCompanyQueryByCompanyID((int)Enums.Company.ZenlaTra).Where(ch => clientIDs.Contains(ch.ClientCompanyID)).AsNoTracking().ToList();

                    var techIDs = jobData.Where(j => j.UserID.HasValue)
                        .Select(j => j.UserID.Value).Distinct().ToList();
                    lookUps.Techs = userRepo.GetQuery().Where(u => techIDs.Contains(u.ID))
                        .AsNoTracking().Select(u => new EasyLinkKVP<int, string>()
                        {
                            Key = u.ID,
                            Value = u.FirstName + " " + u.LastName
                        }).ToList();

                    if (@params.ShowSubscriberFields)
                    {
                        var memberRepo = new Repository.CRM.MemberRepository(uow);
                        var memberJobRepo = new Repository.CRM.MemberJobRepository(uow);

                        var mJobIDs = jobData.Select(j => j.ID).ToList();
                        lookUps.MemberJobs = memberJobRepo.GetQuery().Where(mj => mJobIDs.Contains(mj.JobID))
                            .AsNoTracking().Select(mj => new EasyLinkKVP<int, int>()
                            {
                                Key = mj.JobID,
                                Value = mj.MemberID
                            }).ToList();

                        var mIDs = lookUps.MemberJobs.Select(mj => mj.Value).Distinct().ToList();
                        lookUps.Members = memberRepo.GetQuery().Where(m => mIDs.Contains(m.ID))
                            .AsNoTracking().Select(m => new EasyLinkKVP<int, string>()
                            {
                                Key = m.ID,
                                Value = m.ClientMemberNumber
                            }).ToList();
                    }
                    else
                    {
                        lookUps.MemberJobs = new List<EasyLinkKVP<int, int>>();
                        lookUps.Members = new List<EasyLinkKVP<int, string>>();
                    }
                }

                return lookUps;
            }

            public string LookupVendor(int? vendorID)
            {
                if (!vendorID.HasValue)
                    return string.Empty;

                var vendor = this.Vendors.Where(vc => vc.Key == vendorID.Value).FirstOrDefault();
                return vendor != null ? vendor.Value : string.Empty;
            }

            public string LookupTechnician(int? userID)
            {
                if (!userID.HasValue)
                    return string.Empty;

                var tech = this.Techs.Where(u => u.Key == userID.Value).FirstOrDefault();
                return tech != null ? tech.Value : string.Empty;
            }

            public string LookupProjectID(int? easyBuildJobID)
            {
                if (!easyBuildJobID.HasValue)
                    return string.Empty;

                var job = this.EBJobDetails.Where(j => j.Key == easyBuildJobID.Value).FirstOrDefault();
                return job != null ? job.Value : string.Empty;
            }

            public string LookupClient(int? clientCompanyID)
            {
                if (!clientCompanyID.HasValue)
                    return string.Empty;

                var client = this.Clients.Where(c => c.Key == clientCompanyID.Value).FirstOrDefault();
                return client != null ? client.Value : string.Empty;
            }

            public string LookupCalloutType(DateTime? created, int? clientCompanyID, int? stateID)
            {
                if (!created.HasValue || !clientCompanyID.HasValue || !stateID.HasValue)
                    return string.Empty;

                var createDate = new DateTime(created.Value.Year, created.Value.Month, created.Value.Day);
                var ph = this.PublicHols.Where(p => p.StateID.HasValue && p.StateID.Value == stateID.Value
                    && DateTime.Compare(p.HolidayDate, createDate) == 0).FirstOrDefault();
                if (ph != null)
                    return "PH";

                ph = this.PublicHols.Where(p => p.StateID == null
                    && DateTime.Compare(p.HolidayDate, createDate) == 0).FirstOrDefault();
                if (ph != null)
                    return "PH";

                var clientHours = this.ClientHours.Where(c => c.ClientCompanyID == clientCompanyID.Value).FirstOrDefault();
                if (clientHours != null)
                {
                    var createHours = new TimeSpan(created.Value.Hour, created.Value.Minute, created.Value.Second);
                    if (createHours.Ticks > clientHours.InHoursStartTime.Value
                        && createHours.Ticks < clientHours.InHoursFinishTime.Value)
                        return "BH";
                    else
                        return "AH";
                }

                return string.Empty;
            }

            public Tuple<int?, string> LookupMember(int jobID)
            {
                var member = this.MemberJobs.Where(j => j.Key == jobID).FirstOrDefault();

                if (member != null)
                {
                    var client = this.Members.Where(mm => mm.Key == member.Value).FirstOrDefault();
                    if (client != null)
                        return new Tuple<int?, string>(client.Key, client.Value);
                    else
                        return new Tuple<int?, string>(member.Value, string.Empty);
                }
                else
                    return new Tuple<int?, string>(null, string.Empty);
            }
        }
        #endregion
    }
}
