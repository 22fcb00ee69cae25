using System;
using System.Collections.Generic;
using System.Linq;

namespace EasyLinkBusiness.DomainObjectServices.Job
{
    public partial class JobDS : JobDSBase
    {
        public bool UpdateJobAcceptanceOrDecline(int jobID, bool AcceptanceFlag)
        {
            string loginName = EasyLinkBusiness.ApplicationServices.UserAS.GetLoginName(LoggedInUserID);
            string fullName = EasyLinkBusiness.ApplicationServices.UserAS.GetFullName(LoggedInUserID);
            string vendorName = string.Empty;


            using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
            {
                DataAccess.Repository.Job.JobRepository jobRepo = new DataAccess.Repository.Job.JobRepository(uow);

                Models.EHAJobView entity = jobRepo.getEntityByID(jobID);
                if (entity != null)
                {
                    if (entity.JA_DateTime.HasValue | entity.JR_DateTime.HasValue)
                    {
                        return false;
                    }
                }
                else
                {
                    throw new NullReferenceException("Job not found to Accept or Decline for ID: " + jobID);
                }


                if (entity.VendorID.HasValue) vendorName = ApplicationServices.VendorAS.GetName(entity.VendorID.Value);
                if (AcceptanceFlag)
                {
                    entity.JA_DateTime = DateTime.Now;
                    entity.JR_DateTime = null;
                    if (!entity.ER_DateTime.HasValue)
                    {
                        entity.ER_DateTime = DateTime.Now;
                        ApplicationServices.CommunicationQueueAS.AddJobToCommunicationQueue(jobID, EasyLinkBusiness.AdminData.ScriptWorkflow.JobEvents.Allocate, LoggedInUserID);
                    }
                    if (entity.UserID == null)
                    {
                        entity.UserID = LoggedInUserID;
                    }
                    this.CreateJobNoteBase(uow, jobID, string.Format("{0} of {1} {2} the job.", fullName, vendorName, "accepted"), EasyLinkGlobals.Enums.JobNoteTypes.Technician, loginName);

                }
                else
                {
                    entity.JA_DateTime = null;
                    entity.JR_DateTime = DateTime.Now;
                    entity.ER_DateTime = null;
                    entity.VendorID = null;
                    entity.UserID = null;
                    this.CreateJobNoteBase(uow, jobID, string.Format("{0} of {1} {2} the job.", fullName, vendorName, "declined"), EasyLinkGlobals.Enums.JobNoteTypes.Technician, loginName);
                }


                uow.SaveAllChanges();
            }

            return true;
        }


        public bool UpdateJobArrival(int jobID, int? arrivingTechnicianID)
        {
            using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
            {

                EntityServices.Job.JobES _jobES = new EntityServices.Job.JobES(uow);
                DataAccess.Repository.Job.JobRepository jobRepo = new DataAccess.Repository.Job.JobRepository(uow);

                Models.EHAJobView entity = jobRepo.getEntityByID(jobID);
                if (entity != null)
                {
                    if (!entity.AR_DateTime.HasValue)
                    {
                        _jobES.UpdateJobArrived(entity.ID, entity, arrivingTechnicianID, LoggedInUserID);
                        uow.SaveAllChanges();

                        ApplicationServices.CommunicationQueueAS.AddJobToCommunicationQueue(jobID, EasyLinkBusiness.AdminData.ScriptWorkflow.JobEvents.Arrive, LoggedInUserID);
                        //Job did not have an arrival time so stamped the job as arrived and committed to db
                        //Returning true as arrival completed
                        return true;
                    }

                    //Arrival has already been set
                    if (entity.WorkTypeID == 2) //Appointment job type only
                    {
                        if (!entity.IN_DateTime.HasValue)
                        {
                            //Job had an arrival time but no in time
                            return true;
                        }
                    }
                    //If we reach here the job has arrival nor is this an appointment job waiting for the in time
                }
                else
                {
                    throw new NullReferenceException("Job not found for ID: " + jobID);
                }
            }
            return false;
        }

        public List<EasyLinkBusiness.DTO.Job.JobRecommendationDTO> GetRecommendationsByJobAndCompletionCode(int jobID, string completionCode)
        {
            using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
            {
                int carID = 29; //(Test=10,Production=29)
                DataAccess.Repository.Job.JobRepository jobRepo = new DataAccess.Repository.Job.JobRepository(uow);
                Models.EHAJobView job = jobRepo.GetQueryByID(jobID).FirstOrDefault();
                List<EasyLinkBusiness.DTO.Job.JobRecommendationDTO> response = new List<EasyLinkBusiness.DTO.Job.JobRecommendationDTO>();

                if (job != null && job.ClientCompanyID.HasValue && job.JobTypeID.HasValue)
                {

                    int clientCompanyID = job.ClientCompanyID.Value;
                    int jobTypeID = job.JobTypeID.Value;

                    DataAccess.Repository.Job.JobRecommendationRepository recRepo = new DataAccess.Repository.Job.JobRecommendationRepository(uow);
                    List<Models.MenuDALDEFENRecommendation> recommendations =
                        recRepo.GetMenuEHARecommendationsByJobAndCompletionCode(carID, clientCompanyID, completionCode, jobTypeID);
                    foreach (Models.MenuDALDEFENRecommendation item in recommendations)
                    {
                        EasyLinkBusiness.DTO.Job.JobRecommendationDTO recItem = new EasyLinkBusiness.DTO.Job.JobRecommendationDTO();
                        recItem.RecommendationID = item.ID;
                        recItem.Description = item.Description;
                        recItem.Status = item.Status;
                        if (item.ListOrder.HasValue)
                        {
                            recItem.ListOrder = item.ListOrder.Value;
                        }
                        else
                        {
                            recItem.ListOrder = 0;
                        }
                        recItem.IsRequired = item.IsRequired;
                        response.Add(recItem);
                    }
                }
                return response;
            }
        }

        public Models.EHAJobViewSignature AddSignatureToEHAJobViewSignature(int jobID, int signatureTypeID, byte[] signature)
        {
            using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
            {

                EntityServices.Job.JobViewSignatureES _jobViewSignature = new EntityServices.Job.JobViewSignatureES(uow);
                Models.EHAJobViewSignature signatureToReturn = _jobViewSignature.CreateNewJobViewSignature(jobID, signatureTypeID, signature, LoggedInUserID);
                uow.SaveAllChanges();
                return signatureToReturn;
            }
        }


        //******************************************************************
        //Inserts the image into DB
        //@imageTypeId = 1 for general job images and 2 for Payment Receipts images
        //******************************************************************

        public Models.EHAJobViewImage InsertJobImage(int jobID, string imageDescription, byte[] imageBytes, int imageTypeId = 1)
        {
            EasyLinkGlobals.EasyLinkKVP<int, string> fileDetails = new EasyLinkGlobals.EasyLinkKVP<int, string>();
            byte[] thumbnailBytes = null;

            if (imageBytes != null)
            {
                System.Drawing.Image objImage;
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    //Write byte array into memory stream
                    ms.Write(imageBytes, 0, imageBytes.Length);
                    //Write memory stream into Image object
                    objImage = System.Drawing.Image.FromStream(ms);

                    EasyLinkBusiness.Utilities.ImageHelper imageHelper = new EasyLinkBusiness.Utilities.ImageHelper();

                    //Create Thumb nail image byte array
                    byte[] thumbNailImageBytes = imageHelper.ResizeImage(imageBytes, 600, 200);
                    System.Drawing.Image objThumbNailImage;
                    System.IO.MemoryStream resizeMS = new System.IO.MemoryStream();
                    //Write the Thumbnail image byte array back to memory stream to convert to Image object
                    resizeMS.Write(thumbNailImageBytes, 0, thumbNailImageBytes.Length);
                    objThumbNailImage = System.Drawing.Image.FromStream(resizeMS);

                    using (System.IO.MemoryStream ThumbMS = new System.IO.MemoryStream())
                    {
                        objThumbNailImage.Save(ThumbMS, System.Drawing.Imaging.ImageFormat.Jpeg);
                        thumbnailBytes = ThumbMS.ToArray();
                        return AddImageToEHAJobView(jobID, imageTypeId, "Image.jpg", imageDescription, thumbnailBytes, imageBytes);
                    }
                }
            }
            return null;
        }

        private Models.EHAJobViewImage AddImageToEHAJobView(int jobID, int typeID, string filePath, string imageDesc, byte[] thumbNailBytes, byte[] imageBytes)
        {
            using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
            {

                EntityServices.Job.JobImageES jobImageES = new EntityServices.Job.JobImageES(uow);
                Models.EHAJobViewImage imageToReturn = jobImageES.CreateNewJobViewImage(jobID, typeID, filePath, imageDesc, thumbNailBytes, imageBytes, LoggedInUserID);
                uow.SaveAllChanges();
                return imageToReturn;
            }
        }

        public List<DTO.Admin.ClientProduct.ClientProductPartsListItemDTO> GetJobTypeGroupPartsList(int jobTypeID, int clientCompanyID, string jobCompletionCode, ref int? jobTypeGroupID)
        {

            switch (ApplicationServices.JobTypeAS.GetMaterialSpendType(jobTypeID, clientCompanyID, jobCompletionCode, ref jobTypeGroupID))
            {
                case EasyLinkGlobals.Enums.JobCompletionMaterialSpendType.Ignore:
                    break;
                case EasyLinkGlobals.Enums.JobCompletionMaterialSpendType.Link:
                    if (jobTypeGroupID == null) return null;
                    using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
                    {
                        DataAccess.Repository.Admin.ClientProductRepository clientProductRepo = new DataAccess.Repository.Admin.ClientProductRepository(uow);
                        IQueryable<Models.MenuEHAClientProduct> clientProducts = clientProductRepo.GetQueryByClientJobTypeGroup(clientCompanyID, jobTypeGroupID.Value, true);
                        return clientProducts.Select(p => new DTO.Admin.ClientProduct.ClientProductPartsListItemDTO() { ID = p.ID, ProductCode = p.ProductCode, Description = p.Description }).ToList();
                    }
                case EasyLinkGlobals.Enums.JobCompletionMaterialSpendType.Prohibit:
                    return null;
                default:
                    throw new TypeAccessException("Illegal Material Spend check response");
            }

            return null;
        }


        //******************************************************************
        //Returns Job Group Type Client Product linking data
        //@jobGroupTypeID - JobType Group
        //******************************************************************
        public EasyLinkGlobals.EasyLinkKVP<int, string> GetJobTypeGroupClientProduct(int jobGroupTypeID, int clientCompanyID)
        {
            if (jobGroupTypeID > 0 && clientCompanyID > 0)
            {
                Admin.JobTypeGroupDS jobTypeGroupDomain = new Admin.JobTypeGroupDS(null, null);
                return jobTypeGroupDomain.GetJobTypeGroupClientProduct(jobGroupTypeID, clientCompanyID);
            }
            return null;
        }

        public int? GetJobTypeGroupID(int jobID)
        {
            using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
            {
                DataAccess.Repository.Job.JobRepository jobRepo = new DataAccess.Repository.Job.JobRepository(uow);
                int? jobTypeID = jobRepo.GetQueryByID(jobID).Select(j => j.JobTypeID).FirstOrDefault();
                if (jobTypeID != null)
                {
                    DataAccess.Repository.Admin.JobTypeRepository jobTypeRepo = new DataAccess.Repository.Admin.JobTypeRepository(uow);
                    return jobTypeRepo.GetQueryByID(jobTypeID.Value).Select(jt => jt.JobTypeGroupID).FirstOrDefault();
                }
                return null;
            }
        }

        public int ReallocateJob(int parentJobID, int jobTypeID, string jobType, string reallocationReason = "")
        {
            EasyLinkBusiness.JobData.NewJobData newJobData = new EasyLinkBusiness.JobData.NewJobData();

            string loginName = EasyLinkBusiness.ApplicationServices.UserAS.GetLoginName(LoggedInUserID);

            newJobData.UserID = LoggedInUserID;
            newJobData.UserName = loginName;

            // retrieve ETA and company from seed job and update the new job accordingly
            newJobData.JobTypeID = jobTypeID;
            newJobData.JobType = jobType;

            EasyLinkBusiness.JobData.JobDetails seedJob = new EasyLinkBusiness.JobData.JobDetails(parentJobID);
            seedJob.Load();

            if (seedJob.StatusID != EasyLinkGlobals.Enums.JobStatus.Completed) return parentJobID;
            if (!string.IsNullOrWhiteSpace(seedJob.CompleteCode)) return parentJobID;

            int eta = 0;
            string sCompCode = EasyLinkBusiness.ApplicationServices.ETAAS.GetETA(seedJob.SuburbID, newJobData.JobTypeID, ref eta);
            if (string.IsNullOrEmpty(sCompCode))
            {
                newJobData.ETA = eta;
            }
            else
            {
                eta = Convert.ToInt32(EasyLinkBusiness.AdminData.DefaultsData.GetNumberFromDefaults("EasyLink Default ETA", ref sCompCode));
                newJobData.ETA = eta;
            }

            newJobData.CompanyID = ApplicationServices.ClientCompanyAS.GetMappedCompanyIDForClient(seedJob.ClientCompanyID);

            string st = string.Empty;

            // create new job based on original job
            EasyLinkBusiness.JobData.JobDetails newJobDetails = seedJob.CopyJob(newJobData, EasyLinkGlobals.Enums.JobCreationSource.ReAllocation, ref st);

            if (!string.IsNullOrEmpty(st)) throw new Exception(st);

            string newJobNote = string.Format("Job re-allocated to a different trade. Re-allocation Job: {0}", newJobDetails.JobNo);
            EasyLinkBusiness.JobData.JobNotes JobNoteData = new EasyLinkBusiness.JobData.JobNotes(seedJob.JobID, newJobNote, loginName, EasyLinkGlobals.Enums.JobNoteTypes.Technician, "");
            JobNoteData.SaveNotes();

            EasyLinkBusiness.JobData.JobDetails.RelateJobs(seedJob.JobID, newJobDetails.JobID, EasyLinkGlobals.Enums.JobRelationshipTypes.JobReallocation, LoggedInUserID);

            this.SetCalloutIncidentProduct(newJobDetails.JobID, Convert.ToDecimal(newJobDetails.JobAmount));

            CRM.MemberDS _memDomain = new CRM.MemberDS(LoggedInUserID, LoggedInSessionID);
            EasyLinkBusiness.CRMData.MemberJob mj = _memDomain.IsJobBoundToSubscription(seedJob.JobID);
            if (mj != null)
            {
                _memDomain.BindJobToSubscription(newJobDetails.JobID, mj.MemberID, mj.MemberProductID);
            }

            EasyLinkBusiness.JobData.JobDetails.UpdateCompletionCode(seedJob.JobID, "REALLOC");
            st = EasyLinkBusiness.JobData.JobDetails.UpdateDispatchTime(newJobDetails.JobID);

            if (string.IsNullOrWhiteSpace(st))
            {
                ApplicationServices.CommunicationQueueAS.AddJobToCommunicationQueue(EasyLinkBusiness.JobData.JobDetails.GetJobClientCompany(newJobDetails.JobID), newJobDetails.JobID, EasyLinkBusiness.AdminData.ScriptWorkflow.JobEvents.Dispatch, LoggedInUserID);
            }
            else
            {
                throw new Exception(st);
            }

            return newJobDetails.JobID;
        }

        public List<Models.vw_EHAJobDataRACVWIP> GetJALREBEXJobsToUpdate()
        {
            using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
            {
                DataAccess.Repository.Job.vw_JobDataRACVWIPRepository jobDataRepo = new DataAccess.Repository.Job.vw_JobDataRACVWIPRepository(uow);
                return jobDataRepo.GetJobList();
            }
        }

        public Models.EHAJobView UpdateJALREBEXJob(Models.vw_EHAJobDataRACVWIP jobData)
        {
            if (jobData == null) throw new NullReferenceException("No Job Update data provided to process");
            Models.EHAJobView response;
            Models.EHAJobView jobToUpdate = null;

            DTO.Job.JALREBEX.JALREBEXJobChangeDetectorDTO changeDetector = DTO.Job.JALREBEX.JALREBEXJobChangeDetectorDTO.DetectChanges(jobData);
            if (changeDetector.ChangesDetected)
            {
                //Changes are needed so obtain the existing job and change that object with the new details
                string loginName = EasyLinkBusiness.ApplicationServices.UserAS.GetLoginName(LoggedInUserID);
                JobNoteDS _notesDS = new JobNoteDS(LoggedInUserID, LoggedInSessionID);

                using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
                {
                    DataAccess.Repository.Job.JobRepository jobRepo = new DataAccess.Repository.Job.JobRepository(uow);
                    jobToUpdate = jobRepo.getEntityByID(jobData.JobID);
                    if (jobToUpdate == null)
                    {
                        throw new NullReferenceException("Could not find job to update. Job ID: " + jobData.JobID);
                    }
                    else
                    {
                        EntityServices.Job.JobNoteES _jobNoteES = new EntityServices.Job.JobNoteES(uow);
                        bool addedCallerContractorNote = false;
                        foreach (DTO.Job.JALREBEX.JALREBEXJobChangeDetectorItemDTO change in changeDetector.ChangeList)
                        {
                            //Apply change to job entity
                            switch (change.RuleID)
                            {
                                case EasyLinkBusiness.DTO.Job.JALREBEX.UpdateRule.Address:
                                    jobToUpdate.Address = change.NewValue;
                                    _jobNoteES.CreateNewNote(jobToUpdate, string.Format("JALREBEX changed {0} from {1} to {2}", change.RuleName, change.OldValue, change.NewValue), loginName, EasyLinkGlobals.Enums.JobNoteTypes.JALREBEX);
                                    break;
                                case EasyLinkBusiness.DTO.Job.JALREBEX.UpdateRule.Caller_Name:
                                    jobToUpdate.CallerName = change.NewValue;
                                    _jobNoteES.CreateNewNote(jobToUpdate, string.Format("JALREBEX changed {0} from {1} to {2}", change.RuleName, change.OldValue, change.NewValue), loginName, EasyLinkGlobals.Enums.JobNoteTypes.JALREBEX);
                                    break;
                                case EasyLinkBusiness.DTO.Job.JALREBEX.UpdateRule.Caller_Phone:
                                    jobToUpdate.CallerPhone = change.NewValue;
                                    _jobNoteES.CreateNewNote(jobToUpdate, string.Format("JALREBEX changed {0} from {1} to {2}", change.RuleName, change.OldValue, change.NewValue), loginName, EasyLinkGlobals.Enums.JobNoteTypes.JALREBEX);
                                    break;
                                case EasyLinkBusiness.DTO.Job.JALREBEX.UpdateRule.Completion_Code:
                                    jobToUpdate.JC_Code = change.NewValue;
                                    _jobNoteES.CreateNewNote(jobToUpdate, string.Format("JALREBEX changed {0} from {1} to {2}", change.RuleName, change.OldValue, change.NewValue), loginName, EasyLinkGlobals.Enums.JobNoteTypes.JALREBEX);
                                    break;
                                case EasyLinkBusiness.DTO.Job.JALREBEX.UpdateRule.Job_Type:
                                    jobToUpdate.JobTypeID = change.ValueID;
                                    jobToUpdate.JobType = change.NewValue;
                                    _jobNoteES.CreateNewNote(jobToUpdate, string.Format("JALREBEX changed {0} from {1} to {2}", change.RuleName, change.OldValue, change.NewValue), loginName, EasyLinkGlobals.Enums.JobNoteTypes.JALREBEX);
                                    break;
                                case EasyLinkBusiness.DTO.Job.JALREBEX.UpdateRule.MDT_Comment:
                                    {
                                        jobToUpdate.MDTComment = change.NewValue;
                                        _jobNoteES.CreateNewNote(jobToUpdate, "JALREBEX Comment Updated To: " + change.NewValue, loginName, EasyLinkGlobals.Enums.JobNoteTypes.JALREBEX);
                                        Models.EHANoteStore noteStore = _notesDS.UpdateMDTComment(jobToUpdate.ID, jobToUpdate.ClientCompanyID.HasValue ? ApplicationServices.EHAProductConfigurationAS.GetClientColloquialName(jobToUpdate.ClientCompanyID.Value, true) : string.Empty, change.NewValue);
                                        if (noteStore != null) jobToUpdate.ContractorNoteID = noteStore.ID;
                                    }
                                    break;
                                case EasyLinkBusiness.DTO.Job.JALREBEX.UpdateRule.Member_No:
                                    jobToUpdate.Member_No = change.NewValue;
                                    _jobNoteES.CreateNewNote(jobToUpdate, string.Format("JALREBEX changed {0} from {1} to {2}", change.RuleName, change.OldValue, change.NewValue), loginName, EasyLinkGlobals.Enums.JobNoteTypes.JALREBEX);
                                    break;
                                case EasyLinkBusiness.DTO.Job.JALREBEX.UpdateRule.Join_At_Incident:
                                    {
                                        //New Logic 11/03/14
                                        bool jtype = false;
                                        if (bool.TryParse(change.NewValue, out jtype))
                                        {
                                            jobToUpdate.JoinedAtIncident = jtype;
                                            Models.EHANoteStore noteStore = null;
                                            if (jtype)
                                            {
                                                noteStore = _notesDS.AddJoinedAtIncidentContractorNote(jobToUpdate.ID);
                                            }
                                            else
                                            {
                                                noteStore = _notesDS.RemoveJoinedAtIncidentContractorNote(jobToUpdate.ID);
                                            }
                                            if (noteStore != null) jobToUpdate.ContractorNoteID = noteStore.ID;

                                            string oldValue = change.OldValue.Equals("TRUE", StringComparison.CurrentCultureIgnoreCase) ? "Yes" : "No";
                                            string newValue = change.NewValue.Equals("TRUE", StringComparison.CurrentCultureIgnoreCase) ? "Yes" : "No";
                                            _jobNoteES.CreateNewNote(jobToUpdate, string.Format("JALREBEX changed {0} from {1} to {2}", change.RuleName, oldValue, newValue), loginName, EasyLinkGlobals.Enums.JobNoteTypes.JALREBEX);
                                        }
                                    }
                                    break;
                                case EasyLinkBusiness.DTO.Job.JALREBEX.UpdateRule.Suburb:
                                case EasyLinkBusiness.DTO.Job.JALREBEX.UpdateRule.Postcode:
                                    if (!addedCallerContractorNote)
                                    {
                                        DTO.Job.JALREBEX.JALREBEXJobChangeDetectorItemDTO changingSuburb = null;
                                        DTO.Job.JALREBEX.JALREBEXJobChangeDetectorItemDTO changingPostCode = null;
                                        string oldValues = string.Empty;
                                        string newValues = string.Empty;

                                        if (change.RuleID == EasyLinkBusiness.DTO.Job.JALREBEX.UpdateRule.Suburb)
                                        {
                                            changingSuburb = change;
                                            changingPostCode = changeDetector.ChangeList.Where(c => c.RuleID == EasyLinkBusiness.DTO.Job.JALREBEX.UpdateRule.Postcode).FirstOrDefault();
                                        }
                                        else
                                        {
                                            changingPostCode = change;
                                            changingSuburb = changeDetector.ChangeList.Where(c => c.RuleID == EasyLinkBusiness.DTO.Job.JALREBEX.UpdateRule.Suburb).FirstOrDefault();
                                        }
                                        if (changingSuburb != null)
                                        {
                                            if (changingSuburb.ValueID.HasValue)
                                            {
                                                jobToUpdate.SuburbID = changingSuburb.ValueID.Value;
                                            }
                                            else
                                            {
                                                jobToUpdate.SuburbID = null;
                                            }
                                            jobToUpdate.Suburb = changingSuburb.NewValue;

                                            oldValues = changingSuburb.OldValue;
                                            newValues = changingSuburb.NewValue;

                                            if (changingPostCode != null)
                                            {
                                                jobToUpdate.PostCode = changingPostCode.NewValue;
                                                oldValues += " " + changingPostCode.OldValue;
                                                newValues += " " + changingPostCode.NewValue;
                                            }
                                            _jobNoteES.CreateNewNote(jobToUpdate, string.Format("JALREBEX changed {0} from {1} to {2}", changingSuburb.RuleName, oldValues, newValues), loginName, EasyLinkGlobals.Enums.JobNoteTypes.JALREBEX);
                                        }
                                        else
                                        {
                                            if (changingPostCode != null)
                                            {
                                                jobToUpdate.PostCode = changingPostCode.NewValue;
                                                _jobNoteES.CreateNewNote(jobToUpdate, string.Format("JALREBEX changed {0} from {1} to {2}", changingPostCode.RuleName, changingPostCode.OldValue, changingPostCode.NewValue), loginName, EasyLinkGlobals.Enums.JobNoteTypes.JALREBEX);
                                            }
                                        }
                                        addedCallerContractorNote = true;
                                    }
                                    break;
                            }
                        }

                        //Update Job
                        uow.SaveAllChanges();
                    }
                }
            }
            response = jobToUpdate;

            return response;
        }

        public string GetJobCallerEmail(int jobID)
        {

            using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
            {
                DataAccess.Repository.Job.JobRepository _repo = new DataAccess.Repository.Job.JobRepository(uow);
                return _repo.GetQueryByID(jobID).Select(j => j.CallerEmail).FirstOrDefault();
            }
        }

        public bool SetJC_LANTEVIATimeStamp(int jobID)
        {
            bool retval = false;
            using (DataAccess.UnitOfWorkMC uow = new DataAccess.UnitOfWorkMC())
            {
                DataAccess.Repository.Job.JobRepository _repo = new DataAccess.Repository.Job.JobRepository(uow);
                Models.EHAJobView n = _repo.getEntityByID(jobID);
                n.JC_DateTimeLANTEVIA = DateTime.Now;
                uow.SaveAllChanges();
                retval = true;

            }
            return retval;
        }


    }
}
