using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


using EasyLinkBusiness.Models;
using EasyLinkBusiness.ApplicationServices;
using ScriptWorkflow = EasyLinkBusiness.AdminData.ScriptWorkflow;
using EasyLinkGlobals;

namespace EasyLinkBusiness
{
    namespace CRMData
    {
        public class HistoryOfMembership
        {
            private Member _Member;
            private MemberProduct _MemberProduct;
            private MemberRenewal _MemberLastRenewal;
            private List<MemberJob> _MemberJobs;
            private List<EHAJobView> _MemberJobDetails;
            private List<EHAJobFeedback> _Complaints;

            private int _MemberID;
            private int _MemberProductID;
            private int _ClientProductID;
            private List<string> _Announcements;
            private List<MembershipValidation> _Validations;

            private bool _Status;

            public HistoryOfMembership(int memberID, int memberProductID)
            {
                _MemberID = memberID;
                _MemberProductID = memberProductID;
                _Announcements = new List<string>();
                _Status = true;
                _Member = null;
                _MemberProduct = null;
            }

            public List<MembershipValidation> PerformMemberValidation(int joiEmbargoHours, int maximumAnnualCallouts, int calloutWarnThreshold, bool showAll)
            {
                List<MembershipValidation> lResult;
                List<MembershipValidation> lMV = new List<MembershipValidation>();

                using (EasyBuildClientEntities lBuildCTX = new EasyBuildClientEntities())
                {
                    using (EasyBuildCoreEntities lBuildCoreCTX = new EasyBuildCoreEntities())
                    {
                        using (EasyLinkEntities lEasylinkCTX = new EasyLinkEntities())
                        {
                            LoadMember(lBuildCTX);

                            if (_Member != null && _MemberProduct != null)
                            {
                                LoadMemberJobs(lBuildCTX);
                                LoadMemberJobDetails(lEasylinkCTX);
                                LoadJobComplaints(lEasylinkCTX);

                                MembershipValidation lMV1 = GetCallouts();
                                lMV.Add(lMV1);
                                lMV.Add(GetMemberActivated());
                                lMV.Add(GetMemberExpired());
                                lMV.Add(GetMemberRenewalDue());
                                lMV.Add(GetRefused());
                                lMV.Add(GetMemberAbsent());

                                MembershipValidation lMV2 = GetJoiningEmbargo(joiEmbargoHours);
                                if (!lMV2.IsValid)
                                    lMV.Add(GetJoinAtIncident(joiEmbargoHours));
                                else
                                    lMV.Add(lMV2);

                                lMV.Add(GetMaxCallouts(lMV1.Quantity.HasValue ? lMV1.Quantity.Value : 0, maximumAnnualCallouts, calloutWarnThreshold));
                            }
                            else
                            {
                                lMV.Add(new MembershipValidation { IsValid = false, ValidationDesc = "Member not found" });
                            }
                        }
                    }
                }

                _Validations = lMV;

                if (showAll)
                    lResult = lMV;
                else
                    lResult = lMV.Where(x => x.IsValid == false | x.Quantity.HasValue).ToList();

                return lResult;
            }

            public List<Job> GetRecentJobs(int backMonths)
            {
                List<Job> lResult;

                using (EasyBuildClientEntities lBuildCTX = new EasyBuildClientEntities())
                {
                    // This is a bailout, Validation should have already happened.
                    if (_Member == null | _MemberProduct == null)
                        LoadMember(lBuildCTX);
                    if (_MemberJobs == null)
                        LoadMemberJobs(lBuildCTX);

                    DateTime lStartDate = DateTime.Now.AddMonths(0 - backMonths);

                    using (EasyBuildCoreEntities lBuildCoreCTX = new EasyBuildCoreEntities())
                    using (EasyLinkEntities lCTX = new EasyLinkEntities())
                    {
                        //This is a bailout, Validation should have already happened.
                        if (_MemberJobDetails == null)
                            LoadMemberJobDetails(lCTX);
                        if (_Complaints == null)
                            LoadJobComplaints(lCTX);

                        IEnumerable<EHAJobView> lMemberJobs = _MemberJobDetails.Where(x => x.Status.HasValue && x.Status.Value != 4 && x.WorkTypeID.HasValue && x.WorkTypeID.Value == 1 && string.Compare((x.JC_Code ?? string.Empty).ToUpper(), "CANCEL", false) != 0 && string.Compare(x.JC_Code, "DROPOUT", false) != 0 && x.JRCVD_DateTime.HasValue && DateTime.Compare(x.JRCVD_DateTime.Value, lStartDate) >= 0 && DateTime.Compare(x.JRCVD_DateTime.Value, DateTime.Now) <= 0);
                        List<Job> lResult1 = lMemberJobs.Select(j => new Job { JobID = j.ID, JobNo = j.Job_No, JcCode = j.JC_Code, JobType = j.JobType, JRCVD = j.JRCVD_DateTime.Value}).ToList();

                        List<int> lTheseJobSources = GetJobCreationSources();

                        foreach (Job lJ in lResult1)
                        {
                            EHAJobFeedback lCO = _Complaints.Where(x => x.JobID == lJ.JobID).FirstOrDefault();

                            if (lCO == null)
                                lJ.ComplaintExists = false;
                            else
                                lJ.ComplaintExists = true;

                            EHARelatedJobs lRelJob = lCTX.EHARelatedJobs.Where(relJob => relJob.ParentJobID == lJ.JobID && relJob.RelationshipTypeID == 2).FirstOrDefault();

                            if (lRelJob != null)
                            {
                                EHAJobView lDirectRelatedJob = lCTX.EHAJobView.Where(js => js.JobSource.HasValue && lTheseJobSources.Contains(js.JobSource.Value) && js.ID == lRelJob.RelatedJobID).Select(jv => jv).FirstOrDefault();

                                if (lDirectRelatedJob != null)
                                {
                                    lJ.DirectJobID = lDirectRelatedJob.ID;
                                    lJ.DirectJobNo = lDirectRelatedJob.Job_No;

                                    if (lDirectRelatedJob.Status == 4)
                                    {
                                        EHAJobViewScheduled lSchedJob = lCTX.EHAJobViewScheduled.Where(s => s.JobID == lDirectRelatedJob.ID).FirstOrDefault();

                                        if (lSchedJob != null)
                                            lJ.DirectCompleted = lSchedJob.VerifiedComplete;

                                    }
                                    else if (lDirectRelatedJob.Status == 2 | lDirectRelatedJob.Status == 3)
                                    {
                                        lJ.DirectCompleted = true;
                                    }
                                }
                            }
                        }
                        lResult = lResult1;
                    }
                }

                return lResult;
            }

            public List<Complaint> GetComplaints(int backMonths)
            {

                List<Complaint> lResult;

                using (EasyBuildClientEntities lBuildCTX = new EasyBuildClientEntities())
                {
                    if (_Member == null)
                        LoadMember(lBuildCTX);
                    if (_MemberJobs == null)
                        LoadMemberJobs(lBuildCTX);

                    var lJobIds = _MemberJobs.Select(x => x.JobID).ToList();
                    DateTime lStartDate = DateTime.Now.AddMonths(0 - backMonths);

                    using (EasyLinkEntities lCTX = new EasyLinkEntities())
                    {
                        //This is a bailout, Validation should have already happened.
                        if (_MemberJobDetails == null)
                            LoadMemberJobDetails(lCTX);
                        if (_Complaints == null)
                            LoadJobComplaints(lCTX);

                        lResult = _Complaints.Join(
                            from jv in _MemberJobDetails
                                where jv.JRCVD_DateTime.HasValue && DateTime.Compare(jv.JRCVD_DateTime.Value, lStartDate) >= 0 && DateTime.Compare(jv.JRCVD_DateTime.Value, DateTime.Now) <= 0
                                select jv,
                            jc => jc.JobID, jv => jv.ID, (jc, jv) => new { jc = jc,jv = jv}).Join(
                            lCTX.MenuEHAJobFeedbackCategory,
                            a => a.jc.CategoryID, mCat => (int?)mCat.ID, (fgm, mCat) => new { fgm, mCat}).Join(
                            lCTX.MenuEHAJobFeedbackSeverity,
                            a => a.fgm.jc.SeverityID, mClass => (int?)mClass.ID, (fgn, mClass) => new { fgn, mClass}).Join(
                            lCTX.MenuEHAJobFeedbackStatus,
                            a => a.fgn.fgm.jc.StatusID, mStat => mStat.ID, (a, mStat) => new Complaint { JobID = a.fgn.fgm.jv.ID, JobNo = a.fgn.fgm.jv.Job_No, Escalated = a.fgn.fgm.jc.Escalated, Category = a.fgn.mCat.Name, Classification = a.mClass.Name, StatusName = mStat.Name}).
                            ToList();
                    }
                }

                return lResult;
            }

            public string GetAnnouncements()
            {
                StringBuilder sb = new StringBuilder();
                foreach (string s in _Announcements)
                    sb.AppendLine("<p>" + s + "</p>");

                return sb.ToString();
            }

            public bool GetStatus()
            {
                bool status = true;

                if (_Validations != null)
                {
                    var result = _Validations.Where(mv => mv.IsValid == false).FirstOrDefault();
                    if (result != null)
                        status = false;
                }

                return status;
            }

            public List<string> GetValidationNotes()
            {
                List<string> lResult = new List<string>();

                lResult.AddRange(_Validations.Where(x => x.IsValid == false | x.Quantity.HasValue).Select(v => v.ValidationDesc + ": " + (v.Quantity.HasValue ? v.Quantity.Value.ToString() : "validation fail")).ToList());

                return lResult;
            }

            public List<Job> GetRecentSimilarJobs(int quotedBackMonths, int similarBackMonths, int workflowID)
            {
                DateTime lQuotedStart = DateTime.Now.AddMonths(0 - quotedBackMonths);
                DateTime lSimilarStart = DateTime.Now.AddMonths(0 - similarBackMonths);

                List<int> lPossibleJobs = GetPossibleJobTypesForWorkflow(workflowID);

                List<Job> lResult = new List<Job>();

                List<int> lTheseJobSources = GetJobCreationSources();


                using (EasyBuildClientEntities lBuildCTX = new EasyBuildClientEntities())
                {
                    if (_Member == null)
                        LoadMember(lBuildCTX);
                    if (_MemberJobs == null)
                        LoadMemberJobs(lBuildCTX);

                    using (EasyLinkEntities lEasyLinkCTX = new EasyLinkEntities())
                    {
                        //This is a bailout, Validation should have already happened.
                        if (_MemberJobDetails == null)
                            LoadMemberJobDetails(lEasyLinkCTX);

                        List<EHAJobView> lPreviousJobs = _MemberJobDetails.Where(jv => jv.JRCVD_DateTime.HasValue && DateTime.Compare(jv.JRCVD_DateTime.Value, lQuotedStart) >= 0 && DateTime.Compare(jv.JRCVD_DateTime.Value, DateTime.Now) <= 0 && string.Compare((jv.JC_Code ?? string.Empty).ToUpper(), "CANCEL", false) != 0).Join(lPossibleJobs, jv => jv.JobTypeID, mJT => (int?)mJT, (jv, mJT) => jv).ToList();

                        foreach (EHAJobView lJV in lPreviousJobs)
                        {
                            EHARelatedJobs lRelJob = lEasyLinkCTX.EHARelatedJobs.Where(relJob => relJob.ParentJobID == lJV.ID && relJob.RelationshipTypeID == 2).FirstOrDefault();

                            if (lRelJob != null)
                            {
                                EHAJobView lDirectRelatedJob = lEasyLinkCTX.EHAJobView.Where(js => js.JobSource.HasValue && lTheseJobSources.Contains(js.JobSource.Value) && js.ID == lRelJob.RelatedJobID).Select(jv => jv).FirstOrDefault();

                                if (lDirectRelatedJob != null)
                                {
                                    if (lDirectRelatedJob.Status == 4)
                                    {
                                        EHAJobViewScheduled lSchedJob = lEasyLinkCTX.EHAJobViewScheduled.Where(s => s.JobID == lDirectRelatedJob.ID).FirstOrDefault();

                                        bool lComplete = lSchedJob != null && lSchedJob.VerifiedComplete.HasValue ? lSchedJob.VerifiedComplete.Value : false;

                                        if (lComplete == false)
                                        {
                                            lResult.Add(new Job() { JobID = lJV.ID, JobNo = lJV.Job_No, JobType = lJV.JobType, JRCVD = lJV.JRCVD_DateTime.Value, JcCode = lJV.JC_Code, DirectJobID = lDirectRelatedJob.ID, DirectJobNo = lDirectRelatedJob.Job_No, DirectCompleted = lComplete });
                                            _Announcements.Add("Please ask the member if they had the quoted works completed in reference to job: " + lDirectRelatedJob.Job_No + " and if so, tick the job below.");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (DateTime.Compare(lJV.JRCVD_DateTime.Value, lSimilarStart) >= 0)
                                {
                                    lResult.Add(new Job() { JobID = lJV.ID, JobNo = lJV.Job_No, JobType = lJV.JobType, JRCVD = lJV.JRCVD_DateTime.Value, JcCode = lJV.JC_Code });
                                    _Announcements.Add("Please ask the member if this issue is the same as the one we attended for job: " + lJV.Job_No + " on " + lJV.JRCVD_DateTime.Value.ToString("d MMMM yyyy"));
                                }
                            }
                        }
                    }
                }

                return lResult;
            }

            private void LoadMember(EasyBuildClientEntities ctx)
            {
                _Member = ctx.Member.Where(m => m.ID == _MemberID).Select(m => m).FirstOrDefault();

                _MemberProduct = ctx.MemberProduct.Where(_mp => _mp.ID == _MemberProductID).Select(_mp => _mp).FirstOrDefault();

                if (_MemberProduct != null)
                    _ClientProductID = _MemberProduct.MenuClientSubscriptionProduct.ClientProductID;
                else
                    _ClientProductID = 0;

                _MemberLastRenewal = ctx.MemberRenewal.Where(_mr => _mr.MemberProductID == _MemberProductID && _mr.IsDeleted == false).OrderByDescending(_mr => _mr.ID).Select(_mr => _mr).FirstOrDefault();
            }

            private void LoadMemberJobs(EasyBuildClientEntities ctx)
            {
                _MemberJobs = ctx.MemberJob.Where(mj => mj.MemberProductID == _MemberProductID).ToList();
            }

            private void LoadMemberJobDetails(EasyLinkEntities ctx)
            {
                List<int> lJobIds = _MemberJobs.Select(j => j.JobID).ToList();

                IQueryable<EHAJobView> lJobs = ctx.EHAJobView.Where(j => lJobIds.Contains(j.ID));

                _MemberJobDetails = lJobs.Select(jv => jv).ToList();
            }

            private void LoadJobComplaints(EasyLinkEntities ctx)
            {
                List<int> lJobIds = _MemberJobs.Select(j => j.JobID).ToList();

                IQueryable<EHAJobFeedback> lJobs = ctx.EHAJobFeedback.Where(j => lJobIds.Contains(j.JobID));

                _Complaints = lJobs.Where(jc => (jc.TypeID == 2 ?
                    true :
                    false)).ToList();
            }

            private MembershipValidation GetCallouts()
            {
                MembershipValidation lMV = new MembershipValidation();
                lMV.ValidationDesc = "Number of callouts so far this annum";

                DateTime lStartDate;
                DateTime lEndDate;
                if (GetMemberAnnumDateRange(out lStartDate, out lEndDate))
                {
                    IEnumerable<EHAJobView> lCallouts = _MemberJobDetails.Where(j => j.Status.HasValue && j.Status.Value != 4 && j.WorkTypeID.HasValue && j.WorkTypeID.Value == 1 && string.Compare((j.JC_Code ?? string.Empty).ToUpper(), "CANCEL", false) != 0 && string.Compare(j.JC_Code, "DROPOUT", false) != 0 && j.JRCVD_DateTime.HasValue && DateTime.Compare(j.JRCVD_DateTime.Value, lStartDate) >= 0 && DateTime.Compare(j.JRCVD_DateTime.Value, lEndDate) <= 0); ;
                    int lQty = lCallouts.Select(j => j).Count();

                    lMV.Quantity = lQty;
                    lMV.IsValid = true;
                }
                else
                {
                    lMV.IsValid = false;
                }

                return lMV;
            }

            private MembershipValidation GetMemberExpired()
            {
                MembershipValidation lMemberExpired = new MembershipValidation();
                lMemberExpired.ValidationDesc = "Product subscription is honoured";

                if (_MemberProduct.JoinDate.HasValue && _MemberProduct.Status == false)
                {
                    _Announcements.Add("Please advise the member that their product has expired.");
                    lMemberExpired.IsValid = false;
                }
                else
                {
                    lMemberExpired.IsValid = true;
                }

                return lMemberExpired;
            }

            private MembershipValidation GetMemberActivated()
            {
                MembershipValidation lMemberActivated = new MembershipValidation();
                MemberRenewal lLatestRenewal = _MemberLastRenewal;

                lMemberActivated.ValidationDesc = "Product is activated";

                if (_MemberProduct.JoinDate.HasValue)
                {
                    if (lLatestRenewal != null)
                    {
                        if (lLatestRenewal.ActionRequired)
                        {
                            if (CheckProductWithNonActivatedRenewalStillValid())
                            {
                                lMemberActivated.IsValid = true;
                            }
                            else
                            {
                                _Announcements.Add("Please advise the member that their product renewal has not been activated.");
                                lMemberActivated.IsValid = false;
                            }
                        }
                        else
                        {
                            lMemberActivated.IsValid = true;
                        }
                    }
                    else
                    {
                        lMemberActivated.IsValid = true;    // No renewals yet
                    }
                }
                else
                {
                    _Announcements.Add("Please advise the member that their product has not been activated.");
                    lMemberActivated.IsValid = false;
                }

                return lMemberActivated;
            }

            private bool CheckProductWithNonActivatedRenewalStillValid()
            {
                if (_MemberProduct.JoinDate.HasValue && _MemberProduct.Status == false)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            private MembershipValidation GetMemberRenewalDue()
            {
                int lOldestAllowableExpiryDays = EHAProductConfigurationAS.GetExpiryStateThresholdDays(_Member.ClientCompanyID);

                MembershipValidation lMemberRenewalDue = new MembershipValidation();

                lMemberRenewalDue.ValidationDesc = "Member's product renewal date is OK";

                if (_MemberProduct.MembershipRenewalDate.HasValue && DateTime.Compare(_MemberProduct.MembershipRenewalDate.Value, DateTime.Now.AddDays(0 - lOldestAllowableExpiryDays).AddDays(1)) < 0)
                {
                    _Announcements.Add("Please advise the member that their product renewal is past due.");
                    lMemberRenewalDue.IsValid = false;
                }
                else
                {
                    lMemberRenewalDue.IsValid = true;
                }

                return lMemberRenewalDue;
            }

            private MembershipValidation GetJoinAtIncident(int embargoHours)
            {
                MembershipValidation lJoinAtIncident = new MembershipValidation();
                lJoinAtIncident.ValidationDesc = string.Format("Callout is Join at Incident if within {0} hours of joining", embargoHours.ToString());

                if (_MemberProduct.JoinedAtIncident.HasValue && _MemberProduct.JoinedAtIncident.GetValueOrDefault() == true)
                    lJoinAtIncident.IsValid = true;
                else
                {
                    _Announcements.Add(string.Format("Please advise the member that the product doesn't allow a callout within the first {0} hours of membership.", embargoHours.ToString()));
                    lJoinAtIncident.IsValid = false;
                }

                return lJoinAtIncident;
            }
            private MembershipValidation GetJoiningEmbargo(int embargoHours)
            {
                MembershipValidation lJoiningEmbargo = new MembershipValidation();

                lJoiningEmbargo.ValidationDesc = string.Format("Callout is not within the {0} hour joining embargo", embargoHours.ToString());

                if (_MemberProduct.JoinDate.HasValue)
                {
                    DateTime lEmbargoDate = _MemberProduct.JoinDate.Value.AddHours(embargoHours);
                    if (DateTime.Compare(lEmbargoDate, DateTime.Now) < 0)
                        lJoiningEmbargo.IsValid = true;
                    else
                    {
                        lJoiningEmbargo.IsValid = false;
                    }
                }
                else
                {
                    lJoiningEmbargo.IsValid = false;
                }

                return lJoiningEmbargo;
            }

            private MembershipValidation GetMaxCallouts(int calloutCount, int maxCallouts, int warningThresholdCallouts)
            {
                MembershipValidation lMV = new MembershipValidation();
                lMV.ValidationDesc = "Product has not exceeded maximum callouts";

                if (calloutCount < maxCallouts)
                {
                    lMV.IsValid = true;

                    if (calloutCount >= warningThresholdCallouts)
                        _Announcements.Add(string.Format("Advise the member that they have used {0} of {1} annual callouts on this product", calloutCount.ToString(), maxCallouts.ToString()));
                }
                else
                {
                    _Announcements.Add(string.Format(EHAProductConfigurationAS.GetClientMaxCalloutFailureAnnouncement(this._Member.ClientCompanyID), maxCallouts.ToString()));
                    lMV.IsValid = false;
                }

                return lMV;
            }

            private MembershipValidation GetMemberAbsent()
            {
                MembershipValidation lMV = new MembershipValidation();

                lMV.ValidationDesc = "Member absent on previous jobs";

                int lCnt = GetJcCodeCount("MEMABSNT");

                if (lCnt > 0)
                {
                    lMV.IsValid = true;
                    lMV.Quantity = lCnt;
                    _Announcements.Add("Please verify that the member will be on-site to receive the attending trade as they've been absent previously.");
                }
                else
                {
                    lMV.IsValid = true;
                }

                return lMV;
            }

            private MembershipValidation GetRefused()
            {
                MembershipValidation lMV = new MembershipValidation();

                lMV.ValidationDesc = "Member refused attending trade on previous jobs";

                int lCnt = GetJcCodeCount("REFUSED");

                if (lCnt > 0)
                {
                    lMV.IsValid = true;
                    lMV.Quantity = lCnt;
                    _Announcements.Add("Please verify that the contact on-site is expecting an attending trade as they've refused entry previously.");
                }
                else
                {
                    lMV.IsValid = true;
                }

                return lMV;
            }

            private int GetJcCodeCount(string JcCode)
            {
                return _MemberJobDetails.Where(jobs => string.Compare((jobs.JC_Code ?? string.Empty).ToUpper(), JcCode.ToUpper(), false) == 0).Count();
            }

            private static List<int> GetJobCreationSources()
            {
                List<int> lSources = new List<int>();
                lSources.Add(5);
                lSources.Add(6);

                return lSources;
            }

            private List<int> GetPossibleJobTypesForWorkflow(int workflowID)
            {
                ScriptWorkflow.Workflow lScript = new ScriptWorkflow.Workflow(workflowID);
                string lErr = lScript.Load();
                if (!lErr.Equals(string.Empty))
                    throw new EasyLinkException(lErr);

                DataTable lNodes = lScript.GetNodeIDTitleList(0);
                List<int> lNodeIDs = new List<int>();

                foreach (DataRow r in lNodes.Rows)
                    lNodeIDs.Add(Conversions.ToInteger(r["ID"]));

                List<int> lResult = EasyLinkBusiness.AdminData.ScriptWorkflow.GetCompletionOptions(lNodeIDs, ScriptWorkflow.CompleteActionTypes.JobType);

                return lResult;
            }

            private bool GetMemberAnnumDateRange(out DateTime startDate, out DateTime endDate)
            {
                bool lResult = false;
                startDate = default(DateTime);
                endDate = default(DateTime);
                if (_MemberProduct.JoinDate.HasValue)
                {
                    DateTime lAnnumStart;
                    try
                    {
                        lAnnumStart = new DateTime(DateTime.Today.Year, _MemberProduct.JoinDate.Value.Month, _MemberProduct.JoinDate.Value.Day);
                    }
                    catch (ArgumentOutOfRangeException ex)
                    {
                        DateTime lEndOfFeb = new DateTime(DateTime.Today.Year, _MemberProduct.JoinDate.Value.Month, _MemberProduct.JoinDate.Value.Day - 1);
                        lAnnumStart = lEndOfFeb.AddDays(1);
                    }

                    if (!(DateTime.Compare(lAnnumStart, DateTime.Today) > 0))
                    {
                        // if the annum start is not in the future yet then roll it forward a full year
                        lAnnumStart = lAnnumStart.AddYears(1);
                    }

                    endDate = lAnnumStart;
                    startDate = lAnnumStart.AddYears(-1);
                    lResult = true;
                }

                return lResult;
            }

            public class MembershipValidation
            {

                string mDesc;
                bool mValid;
                int? mQty;

                public MembershipValidation()
                {

                }

                public string ValidationDesc { get { return mDesc; } set { mDesc = value; } }
                public bool IsValid { get { return mValid; } set { mValid = value; } }
                public int? Quantity { get { return mQty; } set { mQty = value; } }

            }
            public class Complaint
            {

                int mJobID;
                string mJobNo;
                string mStatusName;
                bool mEscalated;
                string mClassification;
                string mCategory;

                public Complaint()
                {

                }

                public int JobID { get { return mJobID; } set { mJobID = value; } }
                public string JobNo { get { return mJobNo; } set { mJobNo = value; } }
                public string StatusName { get { return mStatusName; } set { mStatusName = value; } }
                public bool Escalated { get { return mEscalated; } set { mEscalated = value; } }
                public string Classification { get { return mClassification; } set { mClassification = value; } }
                public string Category { get { return mCategory; } set { mCategory = value; } }
            }
            public class Job
            {

                int mJobID;
                string mJobNo;
                string mJobType;
                string mJcCode;
                DateTime mJrcvd;
                bool mComplaint;
                int? mDirectJobID;
                string mDirectJobNo;
                bool? mDirectCompleted;

                public Job()
                {

                }

                public int JobID { get { return mJobID; } set { mJobID = value; } }
                public string JobNo { get { return mJobNo; } set { mJobNo = value; } }
                public string JobType { get { return mJobType; } set { mJobType = value; } }
                public string JcCode { get { return mJcCode; } set { mJcCode = value; } }
                public DateTime JRCVD { get { return mJrcvd; } set { mJrcvd = value; } }
                public bool ComplaintExists { get { return mComplaint; } set { mComplaint = value; } }
                public int? DirectJobID { get { return mDirectJobID; } set { mDirectJobID = value; } }
                public string DirectJobNo { get { return mDirectJobNo; } set { mDirectJobNo = value; } }
                public bool? DirectCompleted { get { return mDirectCompleted; } set { mDirectCompleted = value; } }

            }

        }
    }
}
