using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using static EasyLinkGlobals.Enums;
using EasyLinkGlobals;

namespace EasyLinkBusiness.JobBusiness
{
    public class ScheduledJob
    {
        private ScheduledJob()
        {

        }

        public static bool CreateScheduledWorksJob(int jobID, string jobNo, int userID, string userName, JobCreationSource source)
        {
            bool returnValue = true;
            string invoicedExpenses = string.Empty;

            // Check if we Need to create a job
            if (EasyLinkBusiness.JobData.JobQuote.IsAdditionalWorkRequired(jobID, ref invoicedExpenses))
            {
                EasyLinkBusiness.JobData.JobDetails originalJob = new EasyLinkBusiness.JobData.JobDetails(jobID);
                string resultMessage = originalJob.Load();
                // Let's bundle this all up to prevent a possible loop. Should the scheduled works job also require a new job, we'd be in trouble
                if (resultMessage.Equals(string.Empty))
                {
                    EasyLinkBusiness.JobData.NewJobData newJobData = new EasyLinkBusiness.JobData.NewJobData();

                    newJobData.ClientID = EasyLinkBusiness.ApplicationServices.ClientCompanyAS.GetMappedScheduledWorksClient(originalJob.ClientCompanyID);
                    newJobData.JobTypeID = -1;
                    newJobData.JobType = "Unknown";
                    newJobData.Vendor = new EasyLinkBusiness.JobData.JobVendor(originalJob.JobID);
                    newJobData.Vendor.Load();
                    newJobData.UserID = userID;
                    newJobData.UserName = userName;
                    newJobData.WorkTypeID = 2;
                    newJobData.Description = string.Format("Scheduled job to manage recommendations from job {0}", jobNo);
                    newJobData.CompanyID = EasyLinkBusiness.ApplicationServices.ClientCompanyAS.GetMappedCompanyIDForClient(originalJob.ClientCompanyID);

                    EasyLinkBusiness.JobData.JobDetails newJob = originalJob.CopyJob(newJobData, source, ref resultMessage);
                    if (resultMessage.Equals(string.Empty))
                        returnValue = SaveAuditTrail(newJob, originalJob, userID, userName, invoicedExpenses);
                    else
                        returnValue = false;
                }
                else
                {
                    // Return false to the caller
                    returnValue = false;
                }
            }
            return returnValue;
        }

        public static JobData.JobDetails CreateQuotedCopy(int jobID, int userID, string userName, JobCreationSource source, int companyID)
        {
            EasyLinkBusiness.JobData.JobDetails originalJob = new EasyLinkBusiness.JobData.JobDetails(jobID);
            string resultMessage = originalJob.Load();
            // Let's bundle this all up to prevent a possible loop. Should the scheduled works job also require a new job, we'd be in trouble
            if (resultMessage.Equals(string.Empty))
            {
                EasyLinkBusiness.JobData.NewJobData newJobData = new EasyLinkBusiness.JobData.NewJobData();

                newJobData.ClientID = EasyLinkBusiness.ApplicationServices.ClientCompanyAS.GetMappedScheduledWorksClient(originalJob.ClientCompanyID);
                newJobData.JobTypeID = -1;
                newJobData.JobType = "Unknown";
                newJobData.Vendor = new EasyLinkBusiness.JobData.JobVendor(originalJob.JobID);
                newJobData.Vendor.Load();
                newJobData.UserID = userID;
                newJobData.UserName = userName;
                newJobData.WorkTypeID = 2;
                newJobData.Description = string.Format("Scheduled job to manage recommendations from job {0}", originalJob.JobNo);
                newJobData.CompanyID = EasyLinkBusiness.ApplicationServices.ClientCompanyAS.GetMappedCompanyIDForClient(originalJob.ClientCompanyID);

                EasyLinkBusiness.JobData.JobDetails newJob = originalJob.CopyJob(newJobData, source, ref resultMessage);
                if (!resultMessage.Equals(string.Empty))
                    throw new EasyLinkException(resultMessage);

                return newJob;
            }
            else
            {
                throw new EasyLinkException(resultMessage);
            }            
        }

        private static void SaveNote(SqlConnection cn, SqlTransaction tr, int jobID, string noteText, string userName)
        {
            EasyLinkBusiness.JobData.JobNotes jobNote = new EasyLinkBusiness.JobData.JobNotes(jobID, noteText, userName, EasyLinkGlobals.Enums.JobNoteTypes.WorksCopy, "");
            jobNote.Save(cn, tr);
        }

        private static bool SaveAuditTrail(EasyLinkBusiness.JobData.JobDetails newJob, EasyLinkBusiness.JobData.JobDetails oldJob, int userID, string userName, string additionalWorksNoteText)
        {
            bool returnValue = false;
            string oldJobNoteText = string.Format("A new scheduled works job, {0}, has been created for this job to manage the indicated recommendations", newJob.JobNo);
            additionalWorksNoteText = string.Format("Job {0} recommendations: {1}", oldJob.JobNo, additionalWorksNoteText);

            // Save the Whole thing in a single Transaction to ensure Data integrity
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {                       
                        // Relate the jobs as a scheduled works quote
                        EasyLinkBusiness.JobData.JobDetails.RelateJobs(cn, tr, oldJob.JobID, newJob.JobID, JobRelationshipTypes.WorkOrderQuote, userID);

                        // And notes on each job
                        SaveNote(cn, tr, oldJob.JobID, oldJobNoteText, userName);
                        SaveNote(cn, tr, newJob.JobID, additionalWorksNoteText, userName);

                        // Commit the Transaction
                        tr.Commit();
                        returnValue = true;
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        tr.Rollback();
                        throw ex;
                    }
                }
            }

            return returnValue;
        }
    }

    public class ScheduledJobProvideQuoteUoW
    {
        private int mWorkTypeID;
        private int mScopeTypeID;
        private string mScopeOfWork;
        private List<int> mNotes;
        private decimal mAdminHours;
        private int mAdminUser;
        private decimal mAdminRate;
        private Dictionary<int, int> mSetPrices;
        private decimal mVendorPrice;
        private decimal? mMarkup;
        private decimal? mSalesPrice;
        private decimal mHourlyRate;
        private decimal mMaterialsMarkup;
        private int mClientID;
        private string mEmailSubject;
        private string mEmailBody;
        private string mEmailTo;
        private string mEmailAttachment;
        private string mEmailFrom;
        private int mJobID;
        private int mUserID;
        private string mUserName;
        private JobData.JobQuote.QuoteHeader mJobQuote;
        private System.IO.MemoryStream mQuoteStream;
        private string mQuoteFilename;

        private bool mAddScopeType;
        private bool mAddNotes;
        private bool mAddSetPrice;
        private bool mAddQuotedPrice;
        private bool mAddTimeAndMaterials;
        private bool mAddCustomerEmail;
        private bool mAddStatus;
        private bool mAddQuote;

        public ScheduledJobProvideQuoteUoW(int jobID, int userID, string userName)
        {
            mJobID = jobID;
            mUserID = userID;
            mUserName = userName;
            mAddCustomerEmail = false;
            mAddNotes = false;
            mAddQuotedPrice = false;
            mAddScopeType = false;
            mAddSetPrice = false;
            mAddTimeAndMaterials = false;
            mAddStatus = false;
            mAddQuote = false;
        }

        public void AddScopeType(int scopeTypeID, int workTypeID, string soW, decimal adminHours)
        {
            mAddScopeType = true;
            mScopeTypeID = scopeTypeID;
            mWorkTypeID = workTypeID;
            mScopeOfWork = soW;
            mAdminHours = adminHours;
        }

        public void AddSoWNotes(List<int> notes)
        {
            mAddNotes = true;
            mNotes = notes;
        }

        public void AddSetPrice(Dictionary<int, int> setPrices)
        {
            mAddSetPrice = true;
            mSetPrices = setPrices;
        }

        public void SetClientID(int ClientID)
        {
            mClientID = ClientID;
        }

        public void AddQuotedPrice(decimal quotedPrice, decimal? markup, decimal? SalesPrice)
        {
            mAddQuotedPrice = true;
            mVendorPrice = quotedPrice;
            mSalesPrice = SalesPrice;
            mMarkup = markup;
        }

        public void AddTimeAndMaterials(decimal hourlyRate, decimal materialsMarkup, int clientID)
        {
            mAddTimeAndMaterials = true;
            mHourlyRate = hourlyRate;
            mMaterialsMarkup = materialsMarkup;
            mClientID = clientID;
        }

        public void AddCustomerEmail(string emailSubject, string emailBody, string emailTo, string emailFrom, string emailAttachmentFilename)
        {
            mAddCustomerEmail = true;
            mEmailBody = emailBody;
            mEmailSubject = emailSubject;
            mEmailTo = emailTo;
            mEmailFrom = emailFrom;
            mEmailAttachment = emailAttachmentFilename;

        }

        public void AddStatus()
        {
            mAddStatus = true;
        }

        public void AddQuote(System.IO.MemoryStream ms, string filename)
        {
            mAddQuote = true;
            mQuoteStream = ms;
            mQuoteFilename = filename;
        }

        public bool Save()
        {
            bool returnValue = false;
            LookupAdminUser();
            DataTable SetPriceInclusionsToAdd = null;
            DataTable SetPriceKeysToDelete = null;
            DataTable SetPriceInclusionsToUpdate = null;
            DataTable NoteInclusionsToAdd = null;
            DataTable NoteInclusionKeysToDelete = null;
            List<EasyLinkBusiness.AdminData.QuoteInclusion> RemovedNoteItems = null;

            if (mAddSetPrice)
                BuildSetPrices(ref SetPriceInclusionsToAdd, ref SetPriceKeysToDelete, ref SetPriceInclusionsToUpdate);

            EasyLinkBusiness.JobData.ScheduledJobDetails saveJob = GetSaveJob();

            // The GetSaveJob may have changed stuff, so build this here
            if (mAddQuote)
                BuildJobQuote();

            if (mAddNotes)
                BuildNoteInclusions(ref NoteInclusionsToAdd, ref NoteInclusionKeysToDelete, ref RemovedNoteItems);

            int EasyBuildJobID = EasyLinkBusiness.JobData.JobDetails.GetEasyBuildJobID(mJobID);
            int EasyBuildUserID = EasyLinkBusiness.ApplicationServices.PermissionAS.GetEasyBuildUserID(mUserID);

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();
                using (SqlTransaction tr = cn.BeginTransaction())
                {
                    try
                    {
                        // This is all done in separate functions. Nice and separate
                        saveJob.Save(cn, tr);

                        if (mAddNotes)
                        {
                            EasyLinkBusiness.JobData.ScheduledJobInclusions.SaveNew(cn, tr, mJobID, mUserID, NoteInclusionsToAdd);
                            EasyLinkBusiness.JobData.ScheduledJobInclusions.Delete(cn, tr, mJobID, NoteInclusionKeysToDelete);
                            EasyLinkBusiness.JobData.JobNotes jobNote;
                            string noteText;
                            foreach (EasyLinkBusiness.AdminData.QuoteInclusion q in RemovedNoteItems)
                            {
                                noteText = string.Format("{0} removed the note inclusion: \"{1}\"", mUserName, q.ItemDescription);
                                jobNote = new EasyLinkBusiness.JobData.JobNotes(mJobID, noteText, mUserName, EasyLinkGlobals.Enums.JobNoteTypes.QuoteInclusions, "");
                                jobNote.Save(cn, tr);
                            }
                        }

                        if (mAddSetPrice)
                        {
                            EasyLinkBusiness.JobData.ScheduledJobSetPriceList.SaveNew(cn, tr, mJobID, mUserID, SetPriceInclusionsToAdd);
                            EasyLinkBusiness.JobData.ScheduledJobSetPriceList.Update(cn, tr, mJobID, SetPriceInclusionsToUpdate);
                            EasyLinkBusiness.JobData.ScheduledJobSetPriceList.Delete(cn, tr, mJobID, SetPriceKeysToDelete);
                        }

                        if (mAddCustomerEmail)
                        {
                            string noteText = GetEmailNoteText();
                            EasyLinkBusiness.JobData.JobNotes notes = new EasyLinkBusiness.JobData.JobNotes(mJobID, noteText, mUserName, JobNoteTypes.EmailedCustomer, "");
                            notes.Save(cn, tr);
                        }

                        if (mAddStatus)
                            EasyLinkBusiness.JobData.JobDetails.InsertJobStatusChange(cn, tr, mJobID, EasyLinkGlobals.Enums.JobStatus.Quoted, mUserID);

                        if (mAddQuote)
                        {
                            // Order matters here, really. The job stuff is done first, so 
                            // we can mark the new status _just before_ the client views it, just in case they're a file watcher
                            mJobQuote.Save(cn, tr);
                            mQuoteStream.Position = 0;
                            EasyLinkBusiness.JobData.JobDocs jobDocs = new EasyLinkBusiness.JobData.JobDocs(mJobID, mUserID, (int)EasyLinkGlobals.Enums.JobDocumentType.ClientQuote);
                            jobDocs.SaveDoc(cn, tr, mQuoteFilename, checked((int)mQuoteStream.Length), mQuoteStream);
                        }

                        // Committing at the very last possible second, as if we encounter an error we're going to bail that is.
                        tr.Commit();
                        returnValue = true;
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        returnValue = false;
                        tr.Rollback();
                        throw ex;
                    }
                }
            }

            return returnValue;
        }

        private void LookupAdminUser()
        {
            if (mAddScopeType)
            {
                mAdminUser = mUserID;
                decimal? userRate = EasyLinkBusiness.ApplicationServices.UserAS.GetEmployeeHourlyRate(mUserID);

                if (userRate.HasValue)
                {
                    mAdminRate = userRate.Value;
                }
                else
                {
                    string defaultsID = "GHR Default Recovery Rate";
                    string returnMessage = "";
                    userRate = Convert.ToDecimal(EasyLinkBusiness.AdminData.DefaultsData.GetNumberFromDefaults(defaultsID, ref returnMessage));

                    if (userRate.HasValue)
                    {
                        mAdminRate = userRate.Value;
                    }
                    else
                    {
                        throw new DataException("User does not have a recovery rate defined in EasyBuild Finance.");
                    }
                }
            }
        }

        private EasyLinkBusiness.JobData.ScheduledJobDetails GetSaveJob()
        {
            EasyLinkBusiness.JobData.ScheduledJobDetails returnValue = new EasyLinkBusiness.JobData.ScheduledJobDetails(mJobID);
            returnValue.Load();

            if (mAddScopeType)
            {
                returnValue.ScopeTypeID = mScopeTypeID;
                returnValue.ScopeOfWork = mScopeOfWork;
                returnValue.ScheduledWorkTypeID = mWorkTypeID;
                returnValue.AdminHours = mAdminHours;
                returnValue.AdminRate = mAdminRate;
                returnValue.AdminUser = mAdminUser;
            }

            if (mAddQuotedPrice)
            {
                returnValue.QuotePrice = mVendorPrice;
                returnValue.SalesPrice = mSalesPrice;

                if (mMarkup == null && returnValue.SalesPrice != null && returnValue.QuotePrice != null)
                    mMarkup = (returnValue.SalesPrice - returnValue.QuotePrice) / returnValue.QuotePrice;

                returnValue.QuoteMarkup = mMarkup;
            }

            if (mAddTimeAndMaterials)
            {
                returnValue.HourlyRate = mHourlyRate;
                returnValue.MaterialsMarkup = mMaterialsMarkup;
            }

            if (mAddQuote)
                returnValue.QuoteAttached = true;

            return returnValue;
        }

        private string GetEmailNoteText()
        {
            StringBuilder returnValue = new StringBuilder();
            returnValue.AppendLine("From: " + mEmailFrom);
            returnValue.AppendLine("To: " + mEmailTo);
            returnValue.AppendLine("Subject: " + mEmailSubject);
            if (!String.IsNullOrEmpty(mEmailAttachment))
                returnValue.AppendLine("Attachment: " + mEmailAttachment);
            returnValue.AppendLine();
            returnValue.AppendLine("Email Body: " + mEmailBody);
            return returnValue.ToString();
        }

        private DataTable BuildKeyList(List<int> items)
        {
            DataTable returnValue = EasyLinkGlobals.Functions.CreateKeyList();

            if (items != null)
            {
                foreach (int i in items)
                {
                    var row = returnValue.NewRow();
                    row["ID"] = i;
                    returnValue.Rows.Add(row);
                }
                returnValue.AcceptChanges();
            }
            return returnValue;
        }

        private DataTable BuildForeignKeyList(Dictionary<int, int> items)
        {
            DataTable returnValue = EasyLinkGlobals.Functions.CreateForeignKeyList();

            if (items != null)
            {
                foreach (KeyValuePair<int, int> kvp in items)
                {
                    var row = returnValue.NewRow();
                    row["ID"] = kvp.Key;
                    row["ForeignID"] = kvp.Value;
                    returnValue.Rows.Add(row);
                }
                returnValue.AcceptChanges();
            }
            return returnValue;
        }

        private void BuildJobQuote()
        {           
            List<JobData.JobQuote.QuoteItem> QuoteItems = new List<JobData.JobQuote.QuoteItem>();
            decimal TotalHours = 0;
            decimal totalCost = 0;
            decimal totalPrice = 0;
            decimal GST = 0;

            // Firstly, let's deal with Totals. If we don't have an administration fee, our Job is free!
            string returnMessage = string.Empty;
            GST = EasyLinkBusiness.Utilities.GSTHelper.GSTByJobID(mJobID, ref returnMessage);
            if (!returnMessage.Equals(string.Empty))
                throw new DataException("Could not find value for GST : " + returnMessage);

            JobData.JobQuote.QuoteItem adminQuoteItem = new JobData.JobQuote.QuoteItem("Job Administration", mAdminRate, mAdminRate, mAdminHours, QuoteItemType.Administration, mUserID);
            totalCost += mAdminRate * mAdminHours;
            totalPrice += mAdminRate * mAdminHours;
            QuoteItems.Add(adminQuoteItem);

            // Optional vendor quote stuff
            if (mAddQuotedPrice)
            {
                // Should the RCTI feature be enabled for this client, we'll use the sales price and saving the 
                // markup for the client's max calcuation.
                string defaultsID = "WeldaTo RCTI Feature";
                string returnMessage2 = "";
                if (Convert.ToInt32(Math.Round(EasyLinkBusiness.AdminData.DefaultsData.GetNumberFromDefaults(defaultsID, ref returnMessage2))) == 1 && mClientID == 1373)
                {
                    JobData.JobQuote.QuoteItem vendorQuoteItem = new JobData.JobQuote.QuoteItem("Contractor Quote", mSalesPrice.HasValue ? mSalesPrice.Value : 0, mVendorPrice, 1, QuoteItemType.VendorQuote, mUserID);

                    totalCost = totalCost + mVendorPrice;
                    totalPrice = totalPrice + (mSalesPrice.HasValue ? mSalesPrice.Value : 0);

                    mMarkup = (totalPrice - totalCost) / totalCost;
                    QuoteItems.Add(vendorQuoteItem);
                }
                else
                {
                    JobData.JobQuote.QuoteItem vendorQuoteItem = new JobData.JobQuote.QuoteItem("Contractor Quote", mVendorPrice + (mVendorPrice * (mMarkup.HasValue ? mMarkup.Value : 0)), mVendorPrice, 1, QuoteItemType.VendorQuote, mUserID);

                    totalCost = totalCost + mVendorPrice;
                    totalPrice = totalPrice + (mVendorPrice + (mVendorPrice * (mMarkup.HasValue ? mMarkup.Value : 0)));

                    mSalesPrice = totalPrice;
                    QuoteItems.Add(vendorQuoteItem);
                }
            }

            // Time & materials stuff
            if (mAddTimeAndMaterials)
            {
                EasyLinkBusiness.JobData.JobVendor vendor = new EasyLinkBusiness.JobData.JobVendor(mJobID);
                string resultMessage = vendor.Load();
                if (!resultMessage.Equals(string.Empty))
                    throw new System.Data.DataException("Could not load contractor : " + resultMessage);

                int vendorID = vendor.VendorID;
                decimal vendorLabourCharge = EasyLinkBusiness.VendorData.Vendor.GetVendorHourlyRate(vendorID, mClientID, EasyLinkGlobals.Enums.PriceTypes.RatePerHour);
                JobData.JobQuote.QuoteItem vendorLabour = new JobData.JobQuote.QuoteItem("Placeholder", mHourlyRate, vendorLabourCharge, 0, QuoteItemType.VendorLabour, mUserID);
                JobData.JobQuote.QuoteItem vendorMaterials = new JobData.JobQuote.QuoteItem("PlaceHolder", 0, 0, 0, QuoteItemType.VendorMaterial, mUserID);

                QuoteItems.Add(vendorLabour);
                QuoteItems.Add(vendorMaterials);
            }

            // Set Prices
            if (mAddSetPrice)
            {
                DataTable vendorItemIDs = BuildForeignKeyList(mSetPrices);
                List<EasyLinkBusiness.AdminData.SetPriceProduct> setPriceList = EasyLinkBusiness.AdminData.SetPriceProduct.GetSetPriceProducts(vendorItemIDs);
                foreach (EasyLinkBusiness.AdminData.SetPriceProduct p in setPriceList)
                {
                    JobData.JobQuote.QuoteItem setPrice = new JobData.JobQuote.QuoteItem(p.ItemDescription, p.Price, p.Cost, mSetPrices[p.ID], QuoteItemType.SetPrice, mUserID);
                    totalCost = totalCost + (p.Cost * mSetPrices[p.ID]);
                    totalPrice = totalPrice + (p.Price * mSetPrices[p.ID]);
                    QuoteItems.Add(setPrice);
                }
            }

            // Do the Math and type conversion
            string quotedPriceStr = Microsoft.VisualBasic.Strings.FormatCurrency(totalPrice + (totalPrice * GST));
            mJobQuote = new JobData.JobQuote.QuoteHeader(mJobID, "Scheduled Works Job - " + quotedPriceStr + " GST Inc", totalPrice, totalCost, TotalHours, mUserID, QuoteItems);
        }

        private void BuildNoteInclusions(ref DataTable AddKeyList, ref DataTable RemoveKeyList, ref List<AdminData.QuoteInclusion> RemovedNoteItems)
        {
            List<int> NotesToAdd = new List<int>();
            List<int> NotesToDelete = new List<int>();
            List<int> ExistingNotes = EasyLinkBusiness.JobData.ScheduledJobInclusions.GetJobInclusions(mJobID);

            foreach (int i in mNotes)
            {
                int index = ExistingNotes.Find(x => x == i);
                if (index == 0)
                    NotesToAdd.Add(i);
            }

            foreach (int j in ExistingNotes)
            {
                int index = mNotes.Find(x => x == j);
                if (index == 0)
                    NotesToDelete.Add(j);
            }

            AddKeyList = BuildKeyList(NotesToAdd);
            RemoveKeyList = BuildKeyList(NotesToDelete);

            RemovedNoteItems = EasyLinkBusiness.AdminData.QuoteInclusion.GetQuoteInclusions(RemoveKeyList);
        }

        private void BuildSetPrices(ref DataTable newSetPrices, ref DataTable removedSetPrices, ref DataTable alteredSetPrices)
        {
            Dictionary<int, int> SetPriceProductToAdd = new Dictionary<int, int>();
            Dictionary<int, int> SetPriceProductToUpdate = new Dictionary<int, int>();
            List<int> SetPriceProductToDelete = new List<int>();
            int iQuantity = 0;

            Dictionary<int, int> ExistingSetPriceProducts = EasyLinkBusiness.JobData.ScheduledJobSetPriceList.GetJobSetPriceProducts(mJobID);
            foreach (KeyValuePair<int, int> kvp in mSetPrices)
            {
                iQuantity = 0;
                if (ExistingSetPriceProducts.TryGetValue(kvp.Key, out iQuantity))
                {
                    if (!(iQuantity == kvp.Value))
                        SetPriceProductToUpdate.Add(kvp.Key, kvp.Value);
                }
                else
                {
                    SetPriceProductToAdd.Add(kvp.Key, kvp.Value);
                }
            }

            foreach (KeyValuePair<int, int> kvp in ExistingSetPriceProducts)
            {
                int iValue = 0;
                if (!mSetPrices.TryGetValue(kvp.Key, out iValue))
                    SetPriceProductToDelete.Add(kvp.Key);
            }

            newSetPrices = BuildForeignKeyList(SetPriceProductToAdd);
            alteredSetPrices = BuildForeignKeyList(SetPriceProductToUpdate);
            removedSetPrices = BuildKeyList(SetPriceProductToDelete);
        }
    }
}
