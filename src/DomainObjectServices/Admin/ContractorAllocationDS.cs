using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.Config;
using EasyLinkBusiness.DataAccess.Repository.CRM;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DataTransformServices.Admin;
using EasyLinkBusiness.DomainObjectServices.Admin.AllocationHelpers;
using EasyLinkBusiness.DTO.Admin.Allocation;
using EasyLinkBusiness.EntityServices.CRM;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using System.Text.RegularExpressions;

namespace EasyLinkBusiness.DomainObjectServices.Admin
{
    public class ContractorAllocationDS
    {
        #region member variables

        int _UserID;
        int? _SessionID;
        ContractorAllocationIntegrationDS _IntegrationService;

        #endregion

        #region constructor

        public ContractorAllocationDS(int userID, int? sessionID)
        {
            _UserID = userID;
            _SessionID = sessionID;
        }

        #endregion

        #region public methods

        public List<EasyLinkKVP<int, string>> GetActiveWorkbookStatusesForDDL(bool addBlank)
        {
            List<EasyLinkKVP<int, string>> returnVal;
            List<EasyLinkKVP<int, string>> statuses = new List<EasyLinkKVP<int, string>>();
            if (addBlank)
                statuses.Add(new EasyLinkKVP<int, string>() { Key = 0, Value = string.Empty });

            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                MenuAllocationWorkbookStatusRepository repo = new MenuAllocationWorkbookStatusRepository(u);
                
                statuses.AddRange(repo.GetActiveQueryOrdered().Select(s => new EasyLinkKVP<int, string>()
                {
                    Key = s.ID,
                    Value = s.Name
                }).ToList());
            }

            returnVal = statuses;
            return returnVal;
        }

        public AllocationWorkbookGridDTO GetWorkbooksForGrid(int pageNum, int pageSize, string sidx, string sord, bool searching,
            string searchField, string searchOper, string searchString, int? statusFilter)
        {
            AllocationWorkbookGridDTO returnVal = new AllocationWorkbookGridDTO();
            returnVal.PageSize = pageSize;
            returnVal.PageNumber = pageNum;
            int skipValue = checked((pageNum - 1) * pageSize);

            bool canUpload = CheckCanUpload();

            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                AllocationWorkbookRepository repo = new AllocationWorkbookRepository(u);
                var query = repo.GetQueryForWorkbookGrid(canUpload);
                string orderByString = BuildOrderByString(query.ElementType, sidx, sord);

                if (statusFilter != null)
                    query = query.Where(c => c.StatusID == statusFilter.Value);


                returnVal.RecordCount = query.Count();
                returnVal.SourceData = query.OrderBy(orderByString).Skip(skipValue).Take(pageSize).ToList();

            }

            return returnVal;
        }

        public AllocationWorkbookDetails GetWorkbookDetails(int workbookID)
        {
            AllocationWorkbookDetails returnVal = new AllocationWorkbookDetails();

            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                AllocationWorkbookRepository repo = new AllocationWorkbookRepository(u);
                returnVal.Workbook = repo.getEntityByID(workbookID);
                returnVal.StatusName = returnVal.Workbook.MenuEHAAllocationWorkbookStatus.Name;
                returnVal.DownloadedBy = UserAS.GetFullName(returnVal.Workbook.DownloadedByID);
                if (returnVal.Workbook.UploadedByID.HasValue)
                    returnVal.UploadedBy = UserAS.GetFullName(returnVal.Workbook.UploadedByID.Value);

                returnVal.MaxAgeThreshold = ApplicationSettingAS.GetAllocationAgeThresholdSetting();

                WorkbookMetaDataDTO meta = WorkbookMetaDataDTO.Deserialise(returnVal.Workbook.WorkbookMetaData);

                if (meta.CancellationData != null)
                {
                    returnVal.Cancelled = meta.CancellationData.Value;
                    returnVal.CancelledBy = UserAS.GetFullName(meta.CancellationData.Key);

                }
            }

            return returnVal;

        }

        public AllocationSuburbCategoryDTO GetAllocationSuburbCategories(bool addBlankForDDLs)
        {
            AllocationSuburbCategoryDTO returnVal;
            AllocationSuburbCategoryDTO allocData = new AllocationSuburbCategoryDTO();

            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                MenuSuburbCategoryTypeRepository types = new MenuSuburbCategoryTypeRepository(u);
                SuburbCategoryRepository values = new SuburbCategoryRepository(u);

                allocData.CategoryTypes = types.GetQuery().Where(s => s.Status && s.AllocationAdminFilter).OrderBy(s => s.ListOrder).ToList();
                foreach (MenuDALDEFENSuburbCategoryType categoryType in allocData.CategoryTypes)
                {
                    if (categoryType.UseSearchControl == false)
                    {
                        List<EasyLinkKVP<int, string>> options = new List<EasyLinkKVP<int, string>>();

                        if (addBlankForDDLs)
                            options.Add(new EasyLinkKVP<int, string>() { Key = 0, Value = string.Empty });

                        options.AddRange(values.GetQueryByTypeID(categoryType.ID).OrderBy(c => c.Name).Select(c => new EasyLinkKVP<int, string>()
                        {
                            Key = c.ID,
                            Value = c.Name
                        }).ToList());

                        allocData.CategoryDDLs.Add(categoryType.ID, options);
                    }
                }
            }

            returnVal = allocData;
            return returnVal;
        }

        public EHAAllocationWorkbook CreateAllocationWorkbook(WorkbookDownloadSettingsExternalDTO downloadSettings)
        {
            if (downloadSettings == null)
            {
                downloadSettings = new WorkbookDownloadSettingsExternalDTO();
                downloadSettings.ForUpload = false;
            }

            downloadSettings.Clean(_UserID);

            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                AllocationWorkbookRepository repo = new AllocationWorkbookRepository(u);
                EHAAllocationWorkbook returnVal = repo.Create(downloadSettings.WorkbookName, _UserID, downloadSettings);

                u.SaveAllChanges();

                return returnVal;
            }
        }

        public EHAAllocationWorkbook GenerateWorkbook(int workBookID)
        {
            EHAAllocationWorkbook returnVal = null;
            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                AllocationWorkbookRepository repo = new AllocationWorkbookRepository(u);
                returnVal = repo.getEntityByID(workBookID);
                if (returnVal == null)
                    throw new NullReferenceException("Workbook not found for ID: " + workBookID.ToString());
            }

            WorkbookDownloadSettingsExternalDTO downloadSettings = WorkbookDownloadSettingsExternalDTO.Deserialise(returnVal.DownloadSettings);
            ContractorAllocationDTS dts = new ContractorAllocationDTS(_UserID);
            ContractorAllocationDTS.ContractorAllocationParameters workbookParameters = dts.GetParametersFromDownloadSettings(downloadSettings, returnVal.FileGUID);
            byte[] fileContent = dts.GenerateTransformAsExcel(workbookParameters);

            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {

                ReportFilesES fileService = new ReportFilesES(u);
                EHAReportFile uploadedFile = fileService.Add(fileContent, _UserID);
                u.SaveAllChanges();
                if (uploadedFile.ID == 0)
                    throw new NullReferenceException("The XLSX Allocation Workbook was not saved to the database for some reason");

                AllocationWorkbookRepository repo = new AllocationWorkbookRepository(u);
                returnVal = repo.UpdateDownloadData(returnVal.ID, returnVal, uploadedFile.ID, dts.WorkbookStatus, dts.WorkbookMetaData);
                u.SaveAllChanges();

                
            }

            return returnVal;
        }

        public WorkbookDownloadSettingsExternalDTO GetWorkbookDownloadSettings(int workbookID)
        {
            WorkbookDownloadSettingsExternalDTO returnVal;

            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                AllocationWorkbookRepository repo = new AllocationWorkbookRepository(u);
                returnVal = WorkbookDownloadSettingsExternalDTO.Deserialise(repo.GetQueryByID(workbookID).Select(w => w.DownloadSettings).FirstOrDefault());
            }

            return returnVal;
        }

        public GetAllocationBookletDTO GetAllocationBookletID()
        {
            GetAllocationBookletDTO returnVal;
            GetAllocationBookletDTO bookletData = new GetAllocationBookletDTO();

            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                AllocationWorkbookRepository repo = new AllocationWorkbookRepository(u);
                VendorSuburbRepository vendorSuburbRepo = new VendorSuburbRepository(u);
                VendorJobTypeRepository vendorJobTypeRepo = new VendorJobTypeRepository(u);

                EasyLinkKVP<int,DateTime> lastBooklet = repo.GetQueryByStatusID(AllocationWorkbookStatus.AllocationBookletGenerated).OrderByDescending(w => w.ID).Select(w => new EasyLinkKVP<int, DateTime>() { Key = w.ID, Value = w.Downloaded }).FirstOrDefault();
                DateTime? lastSuburbAllocChange = vendorSuburbRepo.GetQueryByJALVIREN().Select(a => a.InsertedDate).Max();
                DateTime? lastJobTypeAllocChange = vendorJobTypeRepo.GetQueryByJALVIREN().Select(a => a.InsertedDate).Max();

                if (IsNewBookletRequired(lastBooklet, lastSuburbAllocChange, lastJobTypeAllocChange))
                {
                    WorkbookDownloadSettingsExternalDTO newBookletSettings = WorkbookDownloadSettingsExternalDTO.GenerateAllocationBookletSettings(_UserID);
                    EHAAllocationWorkbook newBooklet = repo.Create(newBookletSettings.WorkbookName, _UserID, newBookletSettings);
                    u.SaveAllChanges();
                    bookletData.MustBeGenerated = true;
                    bookletData.AllocationBookletID = newBooklet.ID;
                }

                else
                {
                    bookletData.MustBeGenerated = false;
                    bookletData.AllocationBookletID = lastBooklet.Key;
                }

            }

            returnVal = bookletData;

            return returnVal;
        }

        public EHAReportFile SaveUploadedFileForValidation(byte[] file)
        {

            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                ReportFilesES fileService = new ReportFilesES(u);
                EHAReportFile uploadedFile = fileService.Add(file, _UserID);
                u.SaveAllChanges();
                return uploadedFile;
            }
        }

        public ValidationResponseDTO ValidateUploadedFile(int uploadedFileID)
        {
            ContractorAllocationValidationDS validator = new ContractorAllocationValidationDS(_UserID, _SessionID);
            ValidationResponseDTO returnVal = validator.ValidateUploadedFile(uploadedFileID);
            return returnVal;
        }

        public ValidationResponseDTO ContinueWorkbookValidaton(int workbookID)
        {
            ContractorAllocationValidationDS validator = new ContractorAllocationValidationDS(_UserID, _SessionID);
            ValidationResponseDTO returnVal = validator.ContinueValidation(workbookID);
            return returnVal;
        }

        public DefaultImplementationAppointmentData GetDefaultImplementationDates()
        {
            DefaultImplementationAppointmentData returnVal = new DefaultImplementationAppointmentData();
            List<int> allocationWindow = ApplicationSettingAS.GetAllocationWindow();
            List<int> dailyTaskWindow = ApplicationSettingAS.GetDailyTaskWindow();

            returnVal.DailyWindowStartHour = dailyTaskWindow.Min();
            returnVal.DailyWindowEndHour = dailyTaskWindow.Max();
            returnVal.DefaultAllocationStartHour = allocationWindow.Min();
            returnVal.DefaultAllocationEndHour = allocationWindow.Max();


            return returnVal;



        }

        public bool CheckScheduleDate(string scheduleDateString)
        {
            DateTime test = DateTime.MinValue;
            return DateTime.TryParse(scheduleDateString, out test);
        }

        public bool CheckTimeslot(string timeslotString)
        {
            int hourValue = GetHourFromTimeString(timeslotString);
            if (hourValue >= 0 && hourValue < 24)
                return true;

            return false;
        }

        public bool CheckAppointmentNotInPast(string scheduleDateString, string scheduleTimeslotString)
        {
            DateTime current = DateTime.Now;
            DateTime scheduleDate = DateTime.Parse(scheduleDateString);
            DateTime scheduleDateTime = new DateTime(scheduleDate.Year, scheduleDate.Month, scheduleDate.Day);
            int hourValue = GetHourFromTimeString(scheduleTimeslotString);
            scheduleDateTime = scheduleDateTime.AddHours(hourValue);

            DateTime nowTruncMinute = new DateTime(current.Year, current.Month, current.Day, current.Hour, 0, 0);
            nowTruncMinute = nowTruncMinute.AddMinutes(-1);

            return DateTime.Compare(scheduleDateTime, nowTruncMinute) > 0;

        }

        public bool CheckWorkbookCanBeScheduled(int workbookID, ref string note)
        {
            note = string.Empty;
            if (workbookID == 0)
            {
                note = "workbook ID is 0";
                return false;
            }

            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                AllocationWorkbookRepository repo = new AllocationWorkbookRepository(u);
                ReportFilesRepository fileRepo = new ReportFilesRepository(u);
                
                EHAAllocationWorkbook workbook = repo.getEntityByID(workbookID);
                if (workbook == null)
                {
                    note = "Couldn't find workbook for " + workbookID.ToString();
                    return false;
                }

                WorkbookDownloadSettingsExternalDTO settings = WorkbookDownloadSettingsExternalDTO.Deserialise(workbook.DownloadSettings);

                if (settings.ForUpload == false)
                {
                    note = String.Format("Workbook {0} is not for uploading", workbookID);
                    return false;
                }

                if (settings.IsBooklet == true)
                {
                    note = String.Format("Workbook {0} is an allocation booklet and can't be uploaded", workbookID);
                    return false;
                }

                if (workbook.StatusID != (int)AllocationWorkbookStatus.DownloadGenerated 
                    && workbook.StatusID != (int)AllocationWorkbookStatus.AdvisorySent)
                {
                    note = String.Format("Status rejected. Workbook {0} status is {1}", workbookID, workbook.StatusID);
                    return false;
                }

                if (workbook.ErrorsBinaryID.HasValue)
                {
                    note = String.Format("Workbook {0} has an errors file attached to it", workbookID);
                    return false;
                }

                if (workbook.UploadBinaryID.HasValue)
                {
                    note = String.Format("Workbook {0} already has an approved uploaded file attached, ID {1}", workbookID, workbook.UploadBinaryID.Value);
                    return false;
                }

                WorkbookMetaDataDTO workbookMetaData = WorkbookMetaDataDTO.Deserialise(workbook.WorkbookMetaData);

                if (workbookMetaData.ValidationData == null)
                {
                    note = String.Format("Workbook {0} has not validation meta data", workbookID);
                    return false;
                }

                if (workbookMetaData.ValidationData.FileBeingValidatedID == 0)
                {
                    note = String.Format("Workbook {0} upload file ID is zero", workbookID);
                    return false;
                }

                if (!fileRepo.GetQueryByID(workbookMetaData.ValidationData.FileBeingValidatedID).Any())
                {
                    note = String.Format("Workbook {0} could not find uploaded binary for ID {1}", workbookID, workbookMetaData.ValidationData.FileBeingValidatedID);
                    return false;
                }

            }


            return true;

        }

        //parameter checks to be done by caller
        public bool ScheduleWorkbookIntegration(int workbookID, string scheduleDateString, string scheduleTimeslotString)
        {
           
            DateTime scheduleDate = DateTime.Parse(scheduleDateString);
            DateTime scheduleDateTime = new DateTime(scheduleDate.Year, scheduleDate.Month, scheduleDate.Day);
            int hourValue = GetHourFromTimeString(scheduleTimeslotString);
            scheduleDateTime = scheduleDateTime.AddHours(hourValue);

            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                AllocationWorkbookRepository repo = new AllocationWorkbookRepository(u);
                EHAAllocationWorkbook workbook = repo.getEntityByID(workbookID);
                if (workbook == null)
                    throw new NullReferenceException("Workbook not found for ID " + workbookID.ToString());

                WorkbookMetaDataDTO workbookMetaData = WorkbookMetaDataDTO.Deserialise(workbook.WorkbookMetaData);
                if (workbookMetaData.ValidationData == null || workbookMetaData.ValidationData.FileBeingValidatedID == 0)
                    throw new NullReferenceException("Could not get upload binary ID for workbook " + workbookID.ToString());

                int uploadFileID = workbookMetaData.ValidationData.FileBeingValidatedID;
                workbookMetaData.ValidationData = null;

                workbook = repo.UpdateUploaded(workbookID, workbook, uploadFileID, _UserID,
                    workbookMetaData, scheduleDateTime);

                u.SaveAllChanges();

                return workbook != null;
            }

        }

        public bool CancelWorkbookScheduledImplementation(int workbookID, ref string note)
        {
            note = string.Empty;
            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                AllocationWorkbookRepository repo = new AllocationWorkbookRepository(u);
               
                EHAAllocationWorkbook workbook = repo.getEntityByID(workbookID);
                if (workbook == null)
                {
                    note = String.Format("Workbook not found for ID {0}", workbookID);
                    return false;
                }

                if (workbook.StatusID != (int)AllocationWorkbookStatus.ScheduledForIntegration)
                {
                    note = String.Format("Workbook {0} has a status of {1} which for which cancellation is inappropriate.",workbookID, workbook.StatusID);
                    return false;
                }

                WorkbookMetaDataDTO workbookMetaData = WorkbookMetaDataDTO.Deserialise(workbook.WorkbookMetaData);
                //clear out the remains of validation
                workbookMetaData.CancellationData = new EasyLinkKVP<int, DateTime>()
                {
                    Key = _UserID,
                    Value = DateTime.Now
                };

                workbookMetaData.ValidationData = null;
                workbookMetaData.AllocationPages = null;
                workbookMetaData.NonAllocationPages = null;
                workbookMetaData.Vendors = null;
                
                workbook = repo.UpdateCancelled(workbookID, workbook, workbookMetaData);

                u.SaveAllChanges();

                return workbook != null;

                
            }

        }


        //returns workbooks in state ready for the scheduled batch to pick up
        public List<EHAAllocationWorkbook> GetWorkbooksInQueueToBeImplemented()
        {
            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                AllocationWorkbookRepository repo = new AllocationWorkbookRepository(u);
                return repo.GetQueryByStatusID(AllocationWorkbookStatus.ScheduledForIntegration).ToList();
            }


        }

        //for workbooks hanging around that have never been integrated and are past their age threshold
        public List<EHAAllocationWorkbook> AgeExpireOutOfDateDownloads()
        {
            int maxAgeDays = ApplicationSettingAS.GetAllocationAgeThresholdSetting();
            DateTime cutoff = DateTime.Now.AddDays(0 - maxAgeDays);
            DateTime cutoffMidnight = new DateTime(cutoff.Year, cutoff.Month, cutoff.Day, 0, 0, 0);
            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                AllocationWorkbookRepository repo = new AllocationWorkbookRepository(u);
                ReportFilesES fileService = new ReportFilesES(u);

                var query = repo.GetQuery();
                query = query.Where(w => w.StatusID == (int)AllocationWorkbookStatus.DownloadGenerated ||
                w.StatusID == (int)AllocationWorkbookStatus.AdvisorySent);

                query = query.Where(w => w.Downloaded < cutoffMidnight);

                List<EHAAllocationWorkbook> workbooks = query.ToList();
                foreach (EHAAllocationWorkbook workbook in workbooks)
                {
                    if (workbook.UploadBinaryID.HasValue)
                        fileService.Delete(workbook.UploadBinaryID.Value);

                    if (workbook.ErrorsBinaryID.HasValue)
                        fileService.Delete(workbook.ErrorsBinaryID.Value);

                    repo.UpdateToAgeExpired(workbook.ID, workbook);
                }

                if (workbooks.Any())
                    u.SaveAllChanges();

                return workbooks;
                
            }
        }

        public List<EHAAllocationWorkbook> UpdateWorkbooksToAdvisorySent(List<EHAAllocationWorkbook> workbooks)
        {
            List<EHAAllocationWorkbook> returnVal = new List<EHAAllocationWorkbook>();
            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                AllocationWorkbookRepository repo = new AllocationWorkbookRepository(u);
                foreach (EHAAllocationWorkbook workbook in workbooks)
                    returnVal.Add(repo.UpdateAdvisorySent(workbook.ID, workbook));

                if (returnVal.Any())
                    u.SaveAllChanges();
            }

            return returnVal;

        }

        public WorkbookIntegrationRepsonse IntegrateWorkbook(EHAAllocationWorkbook workbook)
        {
            if (_IntegrationService == null)
                _IntegrationService = new ContractorAllocationIntegrationDS(_UserID, _SessionID);

            if (!_IntegrationService.WorkbookEquals(workbook))
                _IntegrationService.Init(workbook);

            WorkbookIntegrationRepsonse returnVal = _IntegrationService.ProcessIntegration();

            return returnVal;
        }

        public void ClearIntegration()
        {
            _IntegrationService = null;
        }

        #endregion

        #region protected methods (for unit testing)

        protected internal WorkbookDownloadSettingsExternalDTO.ExtrapolatedDownloadSettings ExtrapolateSettings(WorkbookDownloadSettingsExternalDTO settings)
        {
            WorkbookDownloadSettingsExternalDTO.ExtrapolatedDownloadSettings returnVal = new WorkbookDownloadSettingsExternalDTO.ExtrapolatedDownloadSettings();

            returnVal.ClientCompanyName = string.Empty;
            if (settings.ClientCompanyID != null)
                returnVal.ClientCompanyName = ClientCompanyAS.GetName(settings.ClientCompanyID.Value);

            returnVal.JobTypeGroups = new List<WorkbookDownloadSettingsExternalDTO.DownloadSettingAttributeValue>();
            returnVal.Categories = new List<WorkbookDownloadSettingsExternalDTO.DownloadSettingAttribute>();

            using (UnitOfWorkMC u = new UnitOfWorkMC())
            {
                if (settings.JobTypeGroups != null && settings.JobTypeGroups.Any())
                {
                    JobTypeGroupRepository repo = new JobTypeGroupRepository(u);
                    returnVal.JobTypeGroups = repo.GetQueryByJALVIREN().Where(g => settings.JobTypeGroups.Contains(g.ID))
                        .Select(g => new WorkbookDownloadSettingsExternalDTO.DownloadSettingAttributeValue()
                        {
                            SettingAttributeValue = g.Code
                        }).ToList();
                }

                if (settings.Categories != null && settings.Categories.Any())
                {
                    MenuSuburbCategoryTypeRepository catTypeRepo = new MenuSuburbCategoryTypeRepository(u);
                    SuburbCategoryRepository catRepo = new SuburbCategoryRepository(u);

                    foreach (WorkbookDownloadSettingsExternalDTO.CategorySettingItem item in settings.Categories)
                    {
                        WorkbookDownloadSettingsExternalDTO.DownloadSettingAttribute attrib = new WorkbookDownloadSettingsExternalDTO.DownloadSettingAttribute();
                        attrib.SettingName = catTypeRepo.GetQueryByID(item.CategoryTypeID).Select(t => t.Name).FirstOrDefault();
                        attrib.SettingAttributes = new List<WorkbookDownloadSettingsExternalDTO.DownloadSettingAttributeValue>();

                        if (item.CategoryIDs != null && item.CategoryIDs.Any())
                        {
                            attrib.SettingAttributes = catRepo.GetQuery().Where(c => item.CategoryIDs.Contains(c.ID))
                                .Select(c => new WorkbookDownloadSettingsExternalDTO.DownloadSettingAttributeValue()
                                {
                                    SettingAttributeValue = c.Name
                                }).ToList();
                        }

                        returnVal.Categories.Add(attrib);
                    }
                }
            }

            return returnVal;
        }

        #endregion

        #region private methods

        private bool IsNewBookletRequired(EasyLinkKVP<int, DateTime> lastBooklet, DateTime? lastSuburbAllocChange,
            DateTime? lastJobTypeAllocChange)
        {
            if (lastBooklet == null)
                return true;

            DateTime compareDate = DateTime.MinValue;

            if (lastJobTypeAllocChange.HasValue && lastSuburbAllocChange.HasValue)
            {
                if (DateTime.Compare(lastJobTypeAllocChange.Value, lastSuburbAllocChange.Value) > 0)
                    compareDate = lastJobTypeAllocChange.Value;
                else
                    compareDate = lastSuburbAllocChange.Value;
            }

            else if (lastJobTypeAllocChange.HasValue)
                compareDate = lastJobTypeAllocChange.Value;

            else if (lastSuburbAllocChange.HasValue)
                compareDate = lastSuburbAllocChange.Value;

            return DateTime.Compare(compareDate, lastBooklet.Value) > 0;



        }

        private static string BuildOrderByString(Type elementType, string sidx, string sord)
        {
            Type current = elementType;
            List<string> path = new List<string>();
            foreach (string part in (sidx ?? string.Empty).Trim().Split('.'))
            {
                PropertyInfo property = current.GetProperty(part.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                    throw new ArgumentException("Invalid sort field: " + sidx);
                path.Add(property.Name);
                current = property.PropertyType;
            }

            string direction = (sord ?? string.Empty).Trim();
            if (direction.Length > 0
                && !direction.Equals("asc", StringComparison.OrdinalIgnoreCase)
                && !direction.Equals("desc", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid sort direction: " + sord);

            return String.Join(".", path) + " " + direction.ToLowerInvariant();
        }

        private bool CheckCanUpload()
        {
            bool canUpload = PermissionAS.CheckUserPermission(_UserID, UserPermissions.Config_AllocationAdmin_UploadWorkbooks);
            if (canUpload)
            {
                if (PermissionAS.GetEasyBuildUserID(_UserID) == 0)
                    canUpload = false;
            }

            return canUpload;
        }

        private int GetHourFromTimeString(string timeslotString)
        {
            if (String.IsNullOrWhiteSpace(timeslotString))
                return -1;

            bool isPM = false;
            if (timeslotString.IndexOf("PM", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                isPM = true;

            timeslotString = Regex.Replace(timeslotString, "[^0-9]", ""); //Remove anything that isn't a number
            int timeSlotValue = -1;
            if (int.TryParse(timeslotString, out timeSlotValue))
            {
                if (timeSlotValue >= 100)
                    timeSlotValue = checked((int)Math.Round(((double)timeSlotValue / 100)));

                if (isPM)
                    timeSlotValue = checked(timeSlotValue + 12);

                if (timeSlotValue == 24)
                    timeSlotValue = 12;
                else if (timeSlotValue == 12)
                    timeSlotValue = 0;
            }

            return timeSlotValue;

        }

        #endregion
    }
}
