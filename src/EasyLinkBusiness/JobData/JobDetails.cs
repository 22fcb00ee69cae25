using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using EasyLinkGlobals;

namespace EasyLinkBusiness.JobData
{
    public class JobDetails
    {
        #region Properties

        public string JobNo;
        public string EasyBuildNo;
        public string CreateDateTime;
        public string JobType;
        public string CallerPhone;
        public string MemberNo;
        public string Address;
        public string Suburb;
        public string PostCode;
        public string DispatchTime;
        public string AcceptanceTime;
        public string RejectionTime;
        public string EnRouteTime;
        public string ArrivalTime;
        public string CompleteTime;
        public string CompleteCode;
        public int ETA;
        public double JobAmount;
        public string Status;
        public string Comments;
        public string Materialspend;
        public string Certificate;
        public int InvoiceID;

        public int ClientCompanyID;
        public string StateName;
        public int StateID;
        public int CountryID;
        public int SuburbID;
        public int JobTypeID;
        public int JobTypeGroupID;
        public string ClientCompany;
        public string CallerMobile;
        public string CallerEmail;
        public string SiteContactName;
        public string SiteContactPhone;
        public string SiteContactMobile;
        public string SiteContactEmail;
        public string JobTypeGroup;

        public EasyLinkGlobals.Enums.JobStatus StatusID;

        public decimal VendorPrice;
        public decimal JobAmountGST;

        public Nullable<decimal> GSTRate;

        public Nullable<DateTime> JRCVD;
        
        public Nullable<DateTime> ArrivalDateTime;
        public Nullable<DateTime> JC_DateTime;

        public int workTypeID;

        public bool JobToBeHeld
        {
            get { return _JobToBeHeld; }
            set { _JobToBeHeld = value; }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
        private bool _JobToBeHeld = default(bool);

        /// <summary>
        /// Signifies if the business object should update the job to be held field in the database
        /// Used to avoid saving job to be held on each save
        /// </summary>
        public bool SaveJobToBeHeld
        {
            get { return _SaveJobToBeHeld; }
            set { _SaveJobToBeHeld = value; }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] 
        private bool _SaveJobToBeHeld = default(bool);
        public Nullable<int> UserID;
        public Nullable<DateTime> InvestigatedDateTime;

        public bool JoinedAtIncident
        {
            get { return _JoinedAtIncident; }
            set { _JoinedAtIncident = value; }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _JoinedAtIncident = default(bool);
        TimeZoneInfo tmz;
        int mJobViewID;

        string mCallerName;

        Nullable<DateTime> mKPIStartTime;

        public TimeZoneInfo tmzInfo
        {
            get
            {
                return tmz;
            }
        }

        /// <summary>
        /// Final internal ID that should be used
        /// </summary>
        public int JobID
        {
            get
            {
                return mJobViewID;
            }
        }

        public string CallerName
        {
            get
            {
                return mCallerName;
            }
            set
            {
                mCallerName = value;
            }
        }

        /// <summary>
        /// Field for more complete SiteAddress representation. Street, Suburb, State, Postcode
        /// </summary>
        public string SiteAddress
        {
            get { return Strings.RTrim(Address + " " + Suburb + ", " + StateName) + " " + PostCode; }
        }

        /// <summary>
        /// Timestamp used for KPIs 
        /// </summary>
        public Nullable<DateTime> KPIStartTimestamp
        {
            get { return mKPIStartTime; }
            set { mKPIStartTime = value; }
        }

        /// <summary>
        /// External ID (e.g. Import ID) for the job if it came from another source
        /// </summary>
        public string ExternalID
        {
            get { return mExternalID; }
            set { mExternalID = value; }
        }

        #region Properties used for logging

        string mExternalID;
        int mSourceID;
        public EasyLinkGlobals.Enums.JobCreationSource SourceID
        {
            get { return (EasyLinkGlobals.Enums.JobCreationSource)mSourceID; }
            set { mSourceID = (int)value; }
        }

        Nullable<DateTime> mJobReceivedTS;

        public Nullable<DateTime> JobReceivedTimestamp
        {
            get
            {
                return mJobReceivedTS;
            }
        }

        Nullable<DateTime> mDispatchTimeStamp;
        public Nullable<DateTime> DispatchTimeStamp
        {
            get
            {
                return mDispatchTimeStamp;
            }
        }

        Nullable<DateTime> mEnrouteTimestamp;

        public Nullable<DateTime> EnrouteTimestamp
        {
            get
            {
                return mEnrouteTimestamp;
            }
        }

        Nullable<DateTime> mArrivedTS;

        public Nullable<DateTime> ArrivedTimestamp
        {
            get
            {
                return mArrivedTS;
            }
        }
        
        Nullable<DateTime> mCompletedTS;

        public Nullable<DateTime> CompletedTimestamp
        {
            get
            {
                return mCompletedTS;
            }
        }
        #endregion 
        #endregion
        #region Constructors
        public JobDetails(int gJobViewID)
        {
            tmz = null;
            // Init Variables
            mJobViewID = gJobViewID;
        }
        #endregion
        #region Methods (Public)

        public string Load([System.Runtime.CompilerServices.CallerMemberName]string callingFunctionName = "", [System.Runtime.CompilerServices.CallerFilePath]string callingFile = "", [System.Runtime.CompilerServices.CallerLineNumber]int callingLineNo = 0)
        {
            string functionReturnValue = null;

            string strError = "";

            //Get Job Information
            try
            {
                if (mJobViewID == 0)
                {
                    throw new InvalidOperationException("Trying to load job details with a job ID of zero.");
                }

                functionReturnValue = LoadJobDetails();
            }
            catch (Exception ex)
            {
                Utilities.Logging.LogException(new EasyLinkException(string.Format("Unexpected exception loading job details business object. Calling function: {0}.{1} - Line {2}", callingFile, callingFunctionName, callingLineNo), ex), null, null, EasyLinkGlobals.Enums.EHAApplication.EasyLink, mJobViewID);
                strError = "Error loading job details : " + ex.Message;
                functionReturnValue = strError;
            }
            return functionReturnValue;
        }

        private string LoadJobDetails()
        {
            string strError = string.Empty;
            try
            {
                using (var unitOfWork = new DataAccess.UnitOfWorkMC())
                {
                    var jobRepo = new DataAccess.Repository.Job.JobRepository(unitOfWork);
                    var tmpJobView = jobRepo.getEntityByID(mJobViewID);
                    if (tmpJobView != null)
                    {
                        mJobViewID = tmpJobView.ID;
                        if (tmpJobView.TimezoneInfoID != null)
                            tmz = TimeZoneInfo.FindSystemTimeZoneById(tmpJobView.TimezoneInfoID);
                        JobNo = tmpJobView.Job_No;
                        EasyBuildNo = GetEasyBuildProjectID(tmpJobView.ID);
                        if (tmpJobView.JRCVD_DateTime.HasValue)
                            if (tmz != null & tmpJobView.JRCVD_DateTime != null)
                            {
                                CreateDateTime = TimeZoneInfo.ConvertTime(tmpJobView.JRCVD_DateTime.Value, tmz).ToString("ddMMMyyyy h:mm:ss tt");
                                JRCVD = TimeZoneInfo.ConvertTime(tmpJobView.JRCVD_DateTime.Value, tmz);
                                mJobReceivedTS = TimeZoneInfo.ConvertTime(tmpJobView.JRCVD_DateTime.Value, tmz);
                            }
                            else if (tmpJobView.JRCVD_DateTime != null)
                            {
                                CreateDateTime = tmpJobView.JRCVD_DateTime != null ? tmpJobView.JRCVD_DateTime.Value.ToString("ddMMMyyyy h:mm:ss tt") : string.Empty;
                                JRCVD = tmpJobView.JRCVD_DateTime;
                                mJobReceivedTS = tmpJobView.JRCVD_DateTime;
                            }
                        mCallerName = tmpJobView.CallerName == null ? string.Empty : tmpJobView.CallerName;

                        CallerPhone = tmpJobView.CallerPhone == null ? string.Empty : tmpJobView.CallerPhone;
                        MemberNo = tmpJobView.Member_No == null ? string.Empty : tmpJobView.Member_No;
                        Address = tmpJobView.Address == null ? string.Empty : tmpJobView.Address;
                        if (tmpJobView.SuburbID == null)
                        {
                            Suburb = tmpJobView.Suburb == null ? string.Empty : tmpJobView.Suburb;
                            SuburbID = 0;
                        }
                        else
                        {
                            Suburb = tmpJobView.Suburb == null ? string.Empty : tmpJobView.Suburb;
                            SuburbID = tmpJobView.SuburbID == null ? 0 : (int)tmpJobView.SuburbID;
                        }

                        StateID = tmpJobView.StateID == null ? 0 : (int)tmpJobView.StateID;

                        var menuStateRepo = new EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuStateRepository(unitOfWork);
                        if (tmpJobView.StateID != null)
                        {
                            var menuState = menuStateRepo.getEntityByID((int)tmpJobView.StateID);
                            if (menuState != null)
                            {
                                StateName = (menuState.Name == null ? string.Empty : menuState.Name);
                                CountryID = (int)menuState.CountryID;
                            }
                        }
                        
                        PostCode = tmpJobView.PostCode;
                        if (tmpJobView.DP_DateTime.HasValue)
                            if (tmz != null & tmpJobView.DP_DateTime != null)
                            {
                                DispatchTime = TimeZoneInfo.ConvertTime(tmpJobView.DP_DateTime.Value, tmz).ToString("HH:mm");
                                mDispatchTimeStamp = TimeZoneInfo.ConvertTime(tmpJobView.DP_DateTime.Value, tmz);
                            }
                            else if (tmpJobView.DP_DateTime != null)
                            {
                                DispatchTime = tmpJobView.DP_DateTime.Value.ToString("HH:mm");
                                mDispatchTimeStamp = tmpJobView.DP_DateTime;
                            }
                        if (tmpJobView.JA_DateTime.HasValue)
                            if (tmz != null & tmpJobView.JA_DateTime != null)
                                AcceptanceTime = TimeZoneInfo.ConvertTime(tmpJobView.JA_DateTime.Value, tmz).ToString("HH:mm");
                            else if (tmpJobView.JA_DateTime != null)
                                AcceptanceTime = tmpJobView.JA_DateTime.Value.ToString("HH:mm");
                        if (tmpJobView.JR_DateTime.HasValue)
                            if (tmz != null & tmpJobView.JR_DateTime != null)
                                RejectionTime = TimeZoneInfo.ConvertTime(tmpJobView.JR_DateTime.Value, tmz).ToString("HH:mm");
                            else if (tmpJobView.JR_DateTime != null)
                                RejectionTime = tmpJobView.JR_DateTime.Value.ToString("HH:mm");
                        if (tmpJobView.ER_DateTime.HasValue)
                            if (tmz != null & tmpJobView.ER_DateTime != null)
                            {
                                EnRouteTime = TimeZoneInfo.ConvertTime(tmpJobView.ER_DateTime.Value, tmz).ToString("HH:mm");
                                mEnrouteTimestamp = TimeZoneInfo.ConvertTime(tmpJobView.ER_DateTime.Value, tmz);
                            }
                            else if (tmpJobView.ER_DateTime != null)
                            {
                                EnRouteTime = tmpJobView.ER_DateTime.Value.ToString("HH:mm");
                                mEnrouteTimestamp = tmpJobView.ER_DateTime;
                            }
                        if (tmpJobView.AR_DateTime.HasValue)
                            if (tmz != null & tmpJobView.AR_DateTime != null)
                            {
                                ArrivalTime = TimeZoneInfo.ConvertTime(tmpJobView.AR_DateTime.Value, tmz).ToString("HH:mm");
                                ArrivalDateTime = TimeZoneInfo.ConvertTime(tmpJobView.AR_DateTime.Value, tmz);

                                mArrivedTS = TimeZoneInfo.ConvertTime(tmpJobView.AR_DateTime.Value, tmz);

                            }
                            else if (tmpJobView.AR_DateTime != null)
                            {
                                ArrivalTime = tmpJobView.AR_DateTime.Value.ToString("HH:mm");
                                ArrivalDateTime = tmpJobView.AR_DateTime;
                                mArrivedTS = tmpJobView.AR_DateTime;
                            }
                        if (tmpJobView.JC_DateTime.HasValue)
                            if (tmz != null & tmpJobView.JC_DateTime != null)
                            {
                                JC_DateTime = TimeZoneInfo.ConvertTime(tmpJobView.JC_DateTime.Value, tmz);
                                CompleteTime = TimeZoneInfo.ConvertTime((DateTime)tmpJobView.JC_DateTime, tmz).ToString("HH:mm");

                                mCompletedTS = TimeZoneInfo.ConvertTime(tmpJobView.JC_DateTime.Value, tmz);
                            }
                            else if (tmpJobView.JC_DateTime != null)
                            {
                                JC_DateTime = tmpJobView.JC_DateTime;
                                CompleteTime = tmpJobView.JC_DateTime.Value.ToString("HH:mm");

                                mCompletedTS = tmpJobView.JC_DateTime;
                            }
                        if (tmpJobView.IN_DateTime.HasValue)
                            if (tmz != null & tmpJobView.IN_DateTime != null)
                                InvestigatedDateTime = TimeZoneInfo.ConvertTime(tmpJobView.IN_DateTime.Value, tmz);
                            else if (tmpJobView.IN_DateTime != null)
                                InvestigatedDateTime = tmpJobView.IN_DateTime;
                        CompleteCode = tmpJobView.JC_Code;
                        if (tmpJobView.ETA.HasValue)
                        {
                            ETA = (int)tmpJobView.ETA;
                        }
                        else
                        {
                            ETA = 0;
                        }

                        if (tmpJobView.JobAmount.HasValue)
                            JobAmount = (double)tmpJobView.JobAmount.Value;
                        else
                        {
                            JobAmount = 0d;
                        }
                        if (tmpJobView.GSTRate != null)
                        {
                            GSTRate = tmpJobView.GSTRate;
                        }
                        else
                        {
                            GSTRate = Utilities.GSTHelper.GSTByStateID(tmpJobView.StateID, ref strError);
                        }
                        var status = jobRepo.GetJobViewStatusByID(tmpJobView.Status == null ? 0 : (int)tmpJobView.Status);
                        if (status != null)
                            Status = status.Description;
                        Comments = tmpJobView.MDTComment == null ? string.Empty : tmpJobView.MDTComment;
                        // If the job type is set then we use it to get the Job Type Code
                        EasyLinkBusiness.Models.MenuEHAJobType jobType = null;
                        if (tmpJobView.JobTypeID != null)
                        {
                            var jobTypeRepo = new DataAccess.Repository.Admin.JobTypeRepository(unitOfWork);
                            jobType = jobTypeRepo.GetByID((int)tmpJobView.JobTypeID);
                        }

                        Materialspend = (tmpJobView.MaterialSpend.HasValue ? tmpJobView.MaterialSpend.Value : decimal.Zero).ToString();
                        Certificate = tmpJobView.Certificate.HasValue ? tmpJobView.Certificate.Value ? "True" : "False" : "False";                        
                        if (tmpJobView.InvoiceID != null)
                        {
                            InvoiceID = (int)tmpJobView.InvoiceID;
                        }
                        else
                        {
                            InvoiceID = 0;
                        }
                        ClientCompanyID = tmpJobView.ClientCompanyID == null ? 0 : (int)tmpJobView.ClientCompanyID;
                        if (tmpJobView.JobTypeID == null)
                        {
                            JobType = tmpJobView.JobType;
                            JobTypeID = 0;
                    
                        }
                        else
                        {
                            JobTypeID = Conversions.ToInteger(Interaction.IIf(tmpJobView.JobTypeID == null, -1, tmpJobView.JobTypeID));
                            if (JobTypeID == -1)
                                JobType = tmpJobView.JobType;
                            else
                            {
                                if (jobType != null)
                                    JobType = jobType.Code;
                            }
                        }
                        var clientCompanyRepo = new EasyLinkBusiness.DataAccess.Repository.EasyBuild.ClientCompanyRepository(unitOfWork);
                        var clientCompany = clientCompanyRepo.GetByID(tmpJobView.ClientCompanyID == null ? 0 : (int)tmpJobView.ClientCompanyID);
                        if (clientCompany != null)
                            ClientCompany = Conversions.ToString(Interaction.IIf(clientCompany.Name == null, string.Empty, clientCompany.Name));
                        CallerMobile = tmpJobView.CallerMobile == null ? string.Empty : tmpJobView.CallerMobile;
                        CallerEmail = tmpJobView.CallerEmail == null ? string.Empty : tmpJobView.CallerEmail;
                        SiteContactName = tmpJobView.SiteContactName == null ? string.Empty : tmpJobView.SiteContactName;
                        SiteContactPhone = tmpJobView.SiteContactPhone == null ? string.Empty : tmpJobView.SiteContactPhone;
                        SiteContactMobile = tmpJobView.SiteContactMobile == null ? string.Empty : tmpJobView.SiteContactMobile;
                        SiteContactEmail = tmpJobView.SiteContactEmail == null ? string.Empty : tmpJobView.SiteContactEmail;
                        EasyLinkBusiness.Models.MenuEHAJobType entJobType = null;

                        if (tmpJobView.JobTypeID != null)
                        {
                            var jobTypeRepo = new EasyLinkBusiness.DataAccess.Repository.Admin.JobTypeRepository(unitOfWork);
                            entJobType = jobTypeRepo.GetByID((int)tmpJobView.JobTypeID);
                        }
                        var jobTypeGroupRepo = new EasyLinkBusiness.DataAccess.Repository.Admin.JobTypeGroupRepository(unitOfWork);
                        if (entJobType != null)
                        {
                            var jobTypeGroup = jobTypeGroupRepo.getEntityByID(entJobType.JobTypeGroupID == null ? 0 : (int)entJobType.JobTypeGroupID);
                            if (jobTypeGroup != null)
                            {
                                JobTypeGroup = jobTypeGroup.Code;
                                JobTypeGroupID = jobTypeGroup.ID;
                            }
                            else
                            {
                                JobTypeGroup = string.Empty;
                            }
                        }
                        StatusID = tmpJobView.Status == null ? EasyLinkGlobals.Enums.JobStatus.Dispatched : (EasyLinkGlobals.Enums.JobStatus)tmpJobView.Status;
                        VendorPrice = tmpJobView.VendorPrice == null ? decimal.Zero : (decimal)tmpJobView.VendorPrice;

                        workTypeID = tmpJobView.WorkTypeID == null ? 1 : (int)tmpJobView.WorkTypeID;
                        if (tmpJobView.KPIStart_DateTime.HasValue)
                            if (tmz != null & tmpJobView.KPIStart_DateTime != null)
                                KPIStartTimestamp = TimeZoneInfo.ConvertTime(tmpJobView.KPIStart_DateTime.Value, tmz);
                            else if (tmpJobView.KPIStart_DateTime != null)
                                KPIStartTimestamp = tmpJobView.KPIStart_DateTime.Value;

                        mSourceID = tmpJobView.JobSource == null ? 0 : (int)tmpJobView.JobSource;
                        mExternalID = tmpJobView.ExternalID == null ? string.Empty : tmpJobView.ExternalID;
                        JobToBeHeld = tmpJobView.ProcessHeld == null ? false : (bool)tmpJobView.ProcessHeld;
                        UserID = tmpJobView.UserID;
                        JoinedAtIncident = tmpJobView.JoinedAtIncident;
                        decimal gstRate = GSTRate.Value;
                        if (String.Compare(strError, string.Empty, false) == 0)
                            JobAmountGST = new decimal(JobAmount * (Convert.ToDouble(gstRate)));
                    }
                }

            }
            catch (Exception ex)
            {
                  Utilities.Logging.LogException(new EasyLinkException("Unexpected exception loading job details business object.", ex), null, null, EasyLinkGlobals.Enums.EHAApplication.EasyLink, mJobViewID);
                  strError = "Error occurred while retrieving Job Details. Description: " + ex.Message;
            }
            return strError;
        }

        public string Save(bool updateJobType)
        {
            string strError = "";

            try
            {
                using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    // tr may be null
                    Save(cn, null, updateJobType);
                }
            }
            catch (Exception ex)
            {
                  strError = "Error updating job details : " + ex.Message;
            }

            return strError;
        }

        protected internal void Save(SqlConnection cn, SqlTransaction tr, bool updateJobType)
        {
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandText = "prUPD_EHAJobView";
                if (cn.State != ConnectionState.Open)
                    cn.Open();

                if (tr != null)
                    cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@ID",  mJobViewID);
                cmd.Parameters.AddWithValue("@Address", Address);
                cmd.Parameters.AddWithValue("@Suburb", Suburb);
                cmd.Parameters.AddWithValue("@PostCode", PostCode);
                cmd.Parameters.AddWithValue("@CallerName", mCallerName);
                cmd.Parameters.AddWithValue("@CallerPhone", Interaction.IIf(String.Compare(CallerPhone, string.Empty, false) == 0, System.DBNull.Value, CallerPhone));
                cmd.Parameters.AddWithValue("@MemberNo", Interaction.IIf(String.Compare(MemberNo, string.Empty, false) == 0, System.DBNull.Value, MemberNo));
                if (updateJobType)
                    cmd.Parameters.AddWithValue("@JobType", JobType);
                else
                {
                    cmd.Parameters.AddWithValue("@JobType", System.DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@Certificate", Interaction.IIf(String.Compare(Certificate, "True", false) == 0, 1, 0));
                cmd.Parameters.AddWithValue("@CallerMobile", Interaction.IIf(String.Compare(CallerMobile, string.Empty, false) == 0, System.DBNull.Value, CallerMobile));
                cmd.Parameters.AddWithValue("@CallerEmail", Interaction.IIf(String.Compare(CallerEmail, string.Empty, false) == 0, System.DBNull.Value, CallerEmail));
                cmd.Parameters.AddWithValue("@SiteContactName", Interaction.IIf(String.Compare(SiteContactName, string.Empty, false) == 0, System.DBNull.Value, SiteContactName));
                cmd.Parameters.AddWithValue("@SiteContactPhone", Interaction.IIf(String.Compare(SiteContactPhone, string.Empty, false) == 0, System.DBNull.Value, SiteContactPhone));
                cmd.Parameters.AddWithValue("@SiteContactMobile", Interaction.IIf(String.Compare(SiteContactMobile, string.Empty, false) == 0, System.DBNull.Value, SiteContactMobile));
                cmd.Parameters.AddWithValue("@SiteContactEmail", Interaction.IIf(String.Compare(SiteContactEmail, string.Empty, false) == 0, System.DBNull.Value, SiteContactEmail));
                cmd.Parameters.AddWithValue("@JAI", this.JoinedAtIncident);
                if (SuburbID != 0)
                    cmd.Parameters.AddWithValue("@SuburbID", SuburbID);
                if (StateID != 0)
                    cmd.Parameters.AddWithValue("@StateID", StateID);
                if (updateJobType)
                    if (JobTypeID != 0)
                        cmd.Parameters.AddWithValue("@JobTypeID", JobTypeID);
                if (SaveJobToBeHeld)
                    cmd.Parameters.AddWithValue("@JobHeld", JobToBeHeld);
                cmd.ExecuteNonQuery();
            }
        }
        
        public EasyLinkGlobals.Enums.ExternalInterfaceType GetExternalInterfaceType()
        {
            if (ClientCompanyID == 314 && SourceID == global::EasyLinkGlobals.Enums.JobCreationSource.Import)
            {
                return EasyLinkGlobals.Enums.ExternalInterfaceType.Solvatra_Insurance;
            }
            else if (ClientCompanyID == 1373 && SourceID == global::EasyLinkGlobals.Enums.JobCreationSource.SYNOTIA_Reallocate)
            {
                return EasyLinkGlobals.Enums.ExternalInterfaceType.SYNOTIA;
            }
            else
            {
                return EasyLinkGlobals.Enums.ExternalInterfaceType.EasyBuild;
            }
        }
        #region Job Status Server Methods

        #region Timestamps

        public static String UpdateDispatchTime(int JobViewID)
        {
            EasyLinkGlobals.Enums.JobCreationSource JobSourceTemp = default(EasyLinkGlobals.Enums.JobCreationSource);

            string strError = "";
            string strSQL;
            try
            {
                string jobNumber = GetJobNumber(JobViewID);
                int intClientCompanyTemp = GetJobClientCompany(jobNumber, ref JobSourceTemp);
                switch (JobSourceTemp)
                {
                    case EasyLinkGlobals.Enums.JobCreationSource.EVBERA:
                    case EasyLinkGlobals.Enums.JobCreationSource.SYNOTIA_Import:
                    case EasyLinkGlobals.Enums.JobCreationSource.EasyBuild:
                        strSQL = "UPDATE EHAJobView SET DP_DateTime = @DPTimestamp, KPIStart_DateTime = @DPTimestamp WHERE ID = @JobID";
                        break;
                    default:
                        strSQL = "UPDATE EHAJobView SET DP_DateTime = @DPTimestamp WHERE ID = @JobID";
                        break;
                }

                using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (var cmd = new SqlCommand(strSQL, cn))
                    {
                        // Open Database Connection
                        cmd.Connection.Open();

                        // Setup Command to Execute

                        cmd.CommandType = CommandType.Text;

                        // Setup Parameters for Command Object's Command
                        cmd.Parameters.AddWithValue("@JobID", JobViewID);
                        cmd.Parameters.AddWithValue("@DPTimestamp", DateTime.Now);

                        cmd.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                strError = "Error while updating Dispatch time. Desc:" + ex.Message;
            }
            return strError;
        }

        public static string UpdateEnRouteTime(int JobViewID)
        {
            string strError = "";
            string strSQL;
            try
            {
                strSQL = "UPDATE EHAJobView SET ER_DateTime = @ERTimestamp WHERE ID = @JobID";
                using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (var cmd = new SqlCommand(strSQL, cn))
                    {
                        // Open Database Connection
                        cmd.Connection.Open();

                        // Setup Command to Execute

                        cmd.CommandType = CommandType.Text;

                        // Setup Parameters for Command Object's Command
                        cmd.Parameters.AddWithValue("@JobID", JobViewID);
                        cmd.Parameters.AddWithValue("@ERTimestamp", DateTime.Now);

                        cmd.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                strError = "Error while updating EnRoute time. Desc:" + ex.Message;
            }
            return strError;
        }

        public static string UpdateEnRouteTime(int JobViewID, System.Nullable<DateTime> EnRouteTime, SqlConnection conn, SqlTransaction trans)
        {
            string strError = "";
            string strSQL;
            try
            {
                strSQL = "UPDATE EHAJobView SET ER_DateTime = @ERTimestamp WHERE ID = @JobID";
                using (var cmd = new SqlCommand(strSQL, conn))
                {
                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@JobID", JobViewID);
                    if (EnRouteTime.HasValue)
                        cmd.Parameters.AddWithValue("@ERTimestamp", EnRouteTime.Value);
                    else
                    {
                        cmd.Parameters.AddWithValue("@ERTimestamp", System.DBNull.Value);
                    }

                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                strError = "Error while updating the en route time. Desc:" + ex.Message;
            }
            return strError;
        }

        public static string UpdateEnRouteSentTime(int JobViewID)
        {
            string strError = "";
            string strSQL;
            try
            {
                strSQL = "UPDATE EHAJobView SET ES_DateTime = @ESTimestamp WHERE ID = @JobID";
                using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (var cmd = new SqlCommand(strSQL, cn))
                    {
                        // Open Database Connection
                        cmd.Connection.Open();

                        // Setup Command to Execute

                        cmd.CommandType = CommandType.Text;

                        // Setup Parameters for Command Object's Command
                        cmd.Parameters.AddWithValue("@JobID", JobViewID);
                        cmd.Parameters.AddWithValue("@ESTimestamp", DateTime.Now);
                        cmd.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                strError = "Error while updating EnRoute time. Desc:" + ex.Message;
            }
            return strError;
        }

        public static string UpdateAcceptanceTime(int JobViewID, System.Nullable<DateTime> AcceptanceTime, SqlConnection conn, SqlTransaction trans)
        {
            string strError = "";
            string strSQL;
            try
            {
                strSQL = "UPDATE EHAJobView SET JA_DateTime = @JATimestamp WHERE ID = @JobID";
                using (var cmd = new SqlCommand(strSQL, conn))
                {
                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@JobID", JobViewID);
                    if (AcceptanceTime.HasValue)
                        cmd.Parameters.AddWithValue("@JATimestamp", AcceptanceTime.Value);
                    else
                    {
                        cmd.Parameters.AddWithValue("@JATimestamp", System.DBNull.Value);
                    }

                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                strError = "Error while updating the acceptance time. Desc:" + ex.Message;
            }
            return strError;
        }

        public static string UpdateRejectionTime(int JobViewID, System.Nullable<DateTime> RejectionTime, SqlConnection conn, SqlTransaction trans)
        {
            string strError = "";
            string strSQL;
            try
            {
                strSQL = "UPDATE EHAJobView SET JR_DateTime = @JRTimestamp WHERE ID = @JobID";
                using (var cmd = new SqlCommand(strSQL, conn))
                {

                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@JobID", JobViewID);
                    if (RejectionTime.HasValue)
                        cmd.Parameters.AddWithValue("@JRTimestamp", RejectionTime.Value);
                    else
                    {
                        cmd.Parameters.AddWithValue("@JRTimestamp", System.DBNull.Value);
                    }

                    cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                strError = "Error while updating the rejection time. Desc:" + ex.Message;
            }
            return strError;
        }


        /// <summary>
        /// Marks a job as arrived. 
        /// </summary>
        /// <param name="JobViewID">Job View ID</param>
        /// <returns>Blank on success, else exception</returns>
        [Obsolete("Use the holistic Set job arrived method in Job DS. It sets all the postcoinditions that this doesn't")]
        public static string UpdateArrivalTime(int JobViewID)
        {
            string strError = "";
            string strSQL;
            try
            {
                strSQL = "UPDATE EHAJobView SET AR_DateTime = @ARTimestamp WHERE ID = @JobID";
                using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (var cmd = new SqlCommand(strSQL, cn))
                    {
                        // Open Database Connection
                        cmd.Connection.Open();

                        // Setup Command to Execute

                        cmd.CommandType = CommandType.Text;

                        // Setup Parameters for Command Object's Command
                        cmd.Parameters.AddWithValue("@JobID", JobViewID);
                        cmd.Parameters.AddWithValue("@ARTimestamp", DateTime.Now);

                        cmd.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                strError = "Error while updating Arrival time. Desc:" + ex.Message;
            }
            return strError;
        }

        public static string UpdateInvestigatedTime(int JobViewID)
        {
            string strError = "";
            string strSQL;
            try
            {
                strSQL = "UPDATE EHAJobView SET IN_DateTime = @INTimestamp WHERE ID = @JobID";
                using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (var cmd = new SqlCommand(strSQL, cn))
                    {
                        // Open Database Connection
                        cmd.Connection.Open();

                        // Setup Command to Execute

                        cmd.CommandType = CommandType.Text;

                        // Setup Parameters for Command Object's Command
                        cmd.Parameters.AddWithValue("@JobID", JobViewID);
                        cmd.Parameters.AddWithValue("@INTimestamp", DateTime.Now);

                        cmd.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                strError = "Error while updating the investigated time. Desc:" + ex.Message;
            }
            return strError;
        }

        public static string UpdateCompletedTime(int JobViewID, string CompletionCode)
        {
            string strError = "";
            string strSQL;
            try
            {
                strSQL = "UPDATE EHAJobView SET JC_DateTime = @JCTimestamp, JC_Code = @JCCode, Status = 2 WHERE ID = @JobID";
                using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (var cmd = new SqlCommand(strSQL, cn))
                    {
                        // Open Database Connection
                        cmd.Connection.Open();

                        // Setup Command to Execute

                        cmd.CommandType = CommandType.Text;

                        // Setup Parameters for Command Object's Command
                        cmd.Parameters.AddWithValue("@JobID", JobViewID);
                        cmd.Parameters.AddWithValue("@JCCode", CompletionCode);
                        cmd.Parameters.AddWithValue("@JCTimestamp", DateTime.Now);

                        cmd.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                strError = "Error while updating Completed time. Desc:" + ex.Message;
            }
            return strError;
        }

        public static string UpdateDocumentationAttached(int JobViewID, Boolean DocumentationAttached)
        {
            string strError = "";
            string strSQL;
            try
            {
                strSQL = "UPDATE EHAJobView SET DocumentationAttached = @Attach WHERE ID = @JobID";
                using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (var cmd = new SqlCommand(strSQL, cn))
                    {
                        // Open Database Connection
                        cmd.Connection.Open();

                        // Setup Command to Execute

                        cmd.CommandType = CommandType.Text;

                        // Setup Parameters for Command Object's Command
                        cmd.Parameters.AddWithValue("@Attach", DocumentationAttached.ToString());
                        cmd.Parameters.AddWithValue("@JobID", JobViewID);

                        cmd.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                strError = "Error while updating documentation attached flag. Desc:" + ex.Message;
            }
            return strError;
        }


        public static string UpdateUserID(int JobViewID, int UserID)
        {
            string strError = "";
            string strSQL;
            try
            {
                strSQL = "UPDATE EHAJobView SET UserID = @UserID WHERE ID = @JobID";
                using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (var cmd = new SqlCommand(strSQL, cn))
                    {
                        // Open Database Connection
                        cmd.Connection.Open();

                        // Setup Command to Execute

                        cmd.CommandType = CommandType.Text;

                        // Setup Parameters for Command Object's Command
                        cmd.Parameters.AddWithValue("@JobID", JobViewID);
                        cmd.Parameters.AddWithValue("@UserID", UserID);

                        cmd.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                strError = "Error while updating the user id. Desc:" + ex.Message;
            }
            return strError;
        }

        #endregion

        #region Completion

        /// <summary>
        /// Updates the job to completed with its material spend and certificate flag
        /// </summary>
        /// <param name="JobViewID">Job View ID</param>
        /// <param name="CompletionCode">Completion code to update to</param>
        /// <returns>Blank on success, else exception</returns>
        public static string UpdateCompletedTimeWMaterialSpend(int JobViewID, string CompletionCode, decimal MaterialSpend, Boolean Certificate)
        {
            string strError = "";
            string strSQL;
            try
            {
                strSQL = "UPDATE EHAJobView SET JC_DateTime = @JCTimestamp, JC_Code = @JCCode, MaterialSpend = @MaterialSpend, Certificate = @Certificate, Status = 2 WHERE ID = @JobID";
                using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (var cmd = new SqlCommand(strSQL, cn))
                    {
                        // Open Database Connection
                        cmd.Connection.Open();

                        // Setup Command to Execute

                        cmd.CommandType = CommandType.Text;

                        // Setup Parameters for Command Object's Command
                        cmd.Parameters.AddWithValue("@JobID", JobViewID);
                        cmd.Parameters.AddWithValue("@JCTimestamp", DateTime.Now);
                        cmd.Parameters.AddWithValue("@JCCode", CompletionCode);
                        cmd.Parameters.AddWithValue("@MaterialSpend", MaterialSpend);
                        cmd.Parameters.AddWithValue("@Certificate", Certificate);


                        cmd.ExecuteNonQuery();
                    }
                }

            }
            catch (Exception ex)
            {
                strError = "Error while updating Completed time. Desc:" + ex.Message;
            }
            return strError;
        }



        public static string UpdateResolve(int JobViewID, String userName, int userID)
        {
            string strError = String.Empty;

            RelatedJobs RelatedJobsDataObject = new RelatedJobs(JobViewID, EasyLinkGlobals.Enums.JobRelationshipTypes.SpawnedFrom);
            RelatedJobsDataObject.Load();

            NewJobData newJobNote = new NewJobData();
            newJobNote.UserName = userName;
            string strJobNote = "Job was resolved";
            string jobNumber = GetJobNumber(JobViewID);
            using (var Cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                Cn.Open();
                using (var Tr = Cn.BeginTransaction())
                {
                    try
                    {
                        if (!RelatedJobsDataObject.DoIHaveAParent())
                        {
                            // Just update the job
                            Resolve(JobViewID, Cn, Tr);
                            InsertJobNote(Cn, Tr, newJobNote, DateTime.Now, JobViewID, strJobNote);
                            InsertJobStatusChange(Cn, Tr, JobViewID, EasyLinkGlobals.Enums.JobStatus.Completed, userID);
                        }
                        else
                        {
                            if (!RelatedJobsDataObject.CanParentComplete())
                            {
                                // Just update the job
                                Resolve(JobViewID, Cn, Tr);
                                InsertJobNote(Cn, Tr, newJobNote, DateTime.Now, JobViewID, strJobNote);
                                InsertJobStatusChange(Cn, Tr, JobViewID, EasyLinkGlobals.Enums.JobStatus.Completed, userID);
                            }
                            else
                            {
                                // set job status and note
                                Resolve(JobViewID, Cn, Tr);
                                InsertJobNote(Cn, Tr, newJobNote, DateTime.Now, JobViewID, strJobNote);
                                InsertJobStatusChange(Cn, Tr, JobViewID, EasyLinkGlobals.Enums.JobStatus.Completed, userID);

                                // set job status and note for parent
                                Resolve(RelatedJobsDataObject.ParentJobID, Cn, Tr);
                                strJobNote = strJobNote + " when related job " + jobNumber + " was resolved";
                                InsertJobNote(Cn, Tr, newJobNote, DateTime.Now, RelatedJobsDataObject.ParentJobID, strJobNote);
                                InsertJobStatusChange(Cn, Tr, RelatedJobsDataObject.ParentJobID, EasyLinkGlobals.Enums.JobStatus.Completed, userID);
                            }
                        }
                        Tr.Commit();
                    }
                    catch (Exception ex)
                    {
                        strError = "Error while updating status to Completed. Desc:" + ex.Message;
                        Tr.Rollback();
                    }
                }
            }

            return strError;
        }

        protected internal static void Resolve(int jobViewID, SqlConnection cn, SqlTransaction trans)
        {
            PrepareConnection(cn);
            using (SqlCommand cmd = cn.CreateCommand())
            {
                PrepareCommand(cmd, trans);
                cmd.CommandText = "UPDATE EHAJobView SET Status=2 WHERE ID = @JobID";
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@JobID", jobViewID);
                cmd.ExecuteNonQuery();
            }
        }

        public static void UpdateToCancelled(int JobViewID)
        {
            string strSQL = "UPDATE EHAJobView SET JC_Code = 'CANCEL' WHERE ID = @ID";

            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var cmd = new SqlCommand(strSQL, cn))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ID", JobViewID);
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static string UpdateToLost(int JobViewID, int easyBuildID, int userID, bool removeCosts = false)
        {
            string strError = String.Empty;

            int easybuildUserID = EasyLinkBusiness.ApplicationServices.PermissionAS.GetEasyBuildUserID(userID);
            if (easybuildUserID == 0)
                easybuildUserID = 1077;

            using (var Cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                Cn.Open();
                using (var Tr = Cn.BeginTransaction())
                {
                    try
                    {
                        UpdateToLost(Cn, Tr, JobViewID, easyBuildID, 22, easybuildUserID, userID, removeCosts);
                        Tr.Commit();
                    }
                    catch (Exception ex)
                    {
                        Tr.Rollback();
                        strError = "Error while updating to Lost. Desc:" + ex.Message;
                    }
                }
            }

            return strError;
        }

        protected internal static void UpdateToLost(SqlConnection cn, SqlTransaction tr, int jobViewID, int easyBuildJobID, int easyBuildSubStatusID, int easybuildUserID, int userID, bool removeCosts)
        {
            using (var cmd = cn.CreateCommand())
            {
                if (cmd.Connection.State != ConnectionState.Open)
                    cmd.Connection.Open();
                if (tr != null)
                    cmd.Transaction = tr;
                cmd.CommandType = CommandType.Text;
                if (removeCosts)
                    cmd.CommandText =
                        "UPDATE EHAJobView SET JobAmount = 0, VendorPrice = 0, Status = 4 WHERE ID = @ID";
                else
                {
                    cmd.CommandText =
                        "UPDATE EHAJobView SET JobAmount = 0, Status = 4 WHERE ID = @ID";
                }
                cmd.Parameters.AddWithValue("@ID", jobViewID);
                cmd.ExecuteNonQuery();
            }
            InsertJobStatusChange(cn, tr, jobViewID, EasyLinkGlobals.Enums.JobStatus.Lost, userID);
            UpdateEasyBuildJobStatus(cn, tr, easyBuildJobID, 4, easybuildUserID);
            UpdateEasyBuildJobSubStatus(cn, tr, easyBuildJobID, easyBuildSubStatusID, easybuildUserID);
        }

        public static void UpdateEasyBuildJobStatus(int jobID, EasyLinkGlobals.Enums.EasyBuildJobStatus status, int userID)
        {
            int ebJobID = GetEasyBuildJobID(jobID);
            int ebUserID = EasyLinkBusiness.ApplicationServices.PermissionAS.GetEasyBuildUserID(userID);
            if (ebUserID == 0)
                ebUserID = 1077;
            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();
                using (var tran = cn.BeginTransaction())
                {
                    try
                    {
                        UpdateEasyBuildJobStatus(cn, tran, ebJobID, (int)status, ebUserID);
                        tran.Commit();
                    }
                    catch (Exception ex)
                    {
                        tran.Rollback();
                        throw ex;
                    }
                }
            }
        }

        protected internal static void UpdateEasyBuildJobStatus(SqlConnection cn, SqlTransaction tr, int easyBuildJobID, int statusID, int easybuildUserID)
        {
            using (var cmd = cn.CreateCommand())
            {
                if (cmd.Connection.State != ConnectionState.Open)
                    cmd.Connection.Open();
                if (tr != null)
                    cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "prUPD_JobDetailsStatus";
                cmd.Parameters.AddWithValue("@JobID", easyBuildJobID);
                cmd.Parameters.AddWithValue("@StatusID", statusID);
                cmd.ExecuteNonQuery();
            }

            // Add to history
            using (var cmd = cn.CreateCommand())
            {
                if (cmd.Connection.State != ConnectionState.Open)
                    cmd.Connection.Open();
                if (tr != null)
                    cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "prINS_JobStatus";
                cmd.Parameters.AddWithValue("@JobID", easyBuildJobID);
                cmd.Parameters.AddWithValue("@StatusID", statusID);
                cmd.Parameters.AddWithValue("@InsertedByID", easybuildUserID);
                cmd.ExecuteNonQuery();
            }
        }

        private static void UpdateEasyBuildJobSubStatus(SqlConnection cn, SqlTransaction tr, int easyBuildJobID, int subStatusID, int easyBuildUserID)
        {
            using (var cmd = cn.CreateCommand())
            {
                if (cmd.Connection.State != ConnectionState.Open)
                    cmd.Connection.Open();
                if (tr != null)
                    cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "prUPD_JobDetailsSubStatus";
                cmd.Parameters.AddWithValue("@JobID", easyBuildJobID);
                cmd.Parameters.AddWithValue("@SubStatusID", subStatusID);
                cmd.ExecuteNonQuery();
            }
            using (var cmd = cn.CreateCommand())
            {
                if (cmd.Connection.State != ConnectionState.Open)
                    cmd.Connection.Open();
                if (tr != null)
                    cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "prINS_JobSubStatus";
                cmd.Parameters.AddWithValue("@JobID", easyBuildJobID);
                cmd.Parameters.AddWithValue("@SubStatusID", subStatusID);
                cmd.Parameters.AddWithValue("@InsertedByID", easyBuildUserID);
                cmd.ExecuteNonQuery();
            }
        }

        [Obsolete("Use the Job DS and ES to set job statuses")]
        public static void UpdateJobStatus(int jobID, EasyLinkGlobals.Enums.JobStatus toStatus, int userID)
        {

            if (toStatus == EasyLinkGlobals.Enums.JobStatus.OnSite)
                UpdateArrivalTime(jobID);

            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();
                using (var tran = cn.BeginTransaction())
                {
                    try
                    {
                        //  Add Job Status to EHAJobViewStatus table
                        InsertJobStatusChange(cn, tran, jobID, toStatus, userID);
                        tran.Commit();
                    }
                    catch (Exception)
                    {
                        tran.Rollback();
                        throw;
                    }
                }
            }
        }

        #endregion

        public static string UpdateETA(int JobViewID, int ETA)
        {
            string strError = "";
            try
            {
                using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (var cmd = new SqlCommand("prUPD_EHAJobViewETA", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@ID", JobViewID);
                        cmd.Parameters.AddWithValue("@ETA", ETA);
                        cmd.Connection.Open();

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                strError = "Error while updating ETA. Desc:" + ex.Message;
            }
            return strError;

        }

        public static String UpdateCompletionCode(int jobViewID, String JCCode)
        {
            String strError = "";
            try
            {
                String strSQL = "UPDATE EHAJobView SET JC_Code = @JCCode WHERE ID = @ID";

                using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (var cmd = new SqlCommand(strSQL, cn))
                    {
                        cmd.CommandType = CommandType.Text;

                        cmd.Parameters.AddWithValue("@JCCode", JCCode);
                        cmd.Parameters.AddWithValue("@ID", jobViewID);
                        cmd.Connection.Open();

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                strError = "Error while updating completion code. Desc : " + ex.Message;
            }
            return strError;
        }


        public static int GetEasyBuildJobID(int JobViewID)
        {
            String strSQL = "SELECT EasyBuildID FROM EHAJobView WHERE ID = @ID";
            int intEasyBuildID = 0;

            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand(strSQL, cn))
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.Parameters.AddWithValue("@ID", JobViewID);
                    cmd.Connection.Open();

                    using (var rdrDataset = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (rdrDataset.Read())
                        {
                            intEasyBuildID = Information.IsDBNull(rdrDataset["EasyBuildID"]) ? 0 : Conversions.ToInteger(rdrDataset["EasyBuildID"]);
                        }
                    }
                }
            }
            return intEasyBuildID;
        }

        public static string GetEasyBuildProjectID(int JobViewID)
        {
            string strSQL;
            string strEasyBuildProjectID = "";

            strSQL = "SELECT jd.ProjectID FROM EHAJobView jv INNER JOIN JobDetails jd ON jv.EasyBuildID = jd.ID WHERE jv.ID = @JobID";

            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var cmd = new SqlCommand(strSQL, cn))
                {
                    // Open Database Connection
                    cmd.Connection.Open();

                    // Setup Command to Execute

                    cmd.CommandType = CommandType.Text;

                    // Setup Parameters for Command Object's Command
                    cmd.Parameters.AddWithValue("@JobID", JobViewID);

                    using (var rdrDataset = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {

                        while (rdrDataset.Read())
                        {
                            strEasyBuildProjectID = rdrDataset["ProjectID"].ToString();
                        }
                    }
                }
            }
            return strEasyBuildProjectID;
        }

        public static int GetJobCompanyID(int jobID)
        {
            int easybuildJobID = GetEasyBuildJobID(jobID);

            const string strSQL = "prSEL_JobDetailsByID";
            int companyID = 0;

            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var cmd = new SqlCommand(strSQL, cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Connection.Open();

                    cmd.Parameters.AddWithValue("@ID", easybuildJobID);

                    using (var rdrDataset = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (rdrDataset.Read())
                            companyID = Conversions.ToInteger(Information.IsDBNull(rdrDataset["CompanyID"]) ? 0 : rdrDataset["CompanyID"]);
                    }
                }
            }
            return companyID;
        }

        public static string GetJobNumber(int JobViewID)
        {
            string strJobNumber = "";
            string strSQL;
            strSQL = "SELECT Job_No FROM EHAJobView WHERE ID = @JobViewID";

            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var cmd = new SqlCommand(strSQL, cn))
                {
                    cmd.Connection.Open();
                    cmd.Parameters.AddWithValue("@JobViewID", JobViewID);

                    cmd.CommandType = CommandType.Text;
                    using (var rdrDataset = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {

                        while (rdrDataset.Read())
                        {
                            strJobNumber = rdrDataset["Job_no"].ToString();
                        }
                    }
                }
            }
            return strJobNumber;
        }

        public static string GetJobStatus(int JobViewID)
        {
            string strStatus = "";
            string strSQL;
            strSQL = "SELECT Status FROM EHAJobView WHERE ID = @JobViewID";
            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var cmd = new SqlCommand(strSQL, cn))
                {
                    cmd.Connection.Open();
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@JobViewID", JobViewID);
                    using (var rdrDataset = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {

                        while (rdrDataset.Read())
                        {
                            strStatus = rdrDataset["Status"].ToString();
                        }
                    }
                }
            }
            return strStatus;
        }

        public static string GetEasyBuildProjectDirectory(int JobViewID)
        {
            string strPath;
            string strSQL;

            strPath = "";
            strSQL = "SELECT FilePath FROM EHAJobView jv INNER JOIN JobDetails jd ON jv.EasyBuildID = jd.ID INNER JOIN Company c ON c.ID = jd.CompanyID WHERE jv.ID = @JobViewID";

            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var cmd = new SqlCommand(strSQL, cn))
                {
                    cmd.Connection.Open();
                    cmd.CommandType = CommandType.Text;

                    cmd.Parameters.AddWithValue("@JobViewID", JobViewID);
                    using (var rdrDataset = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (rdrDataset.Read())
                        {
                            strPath = rdrDataset["FilePath"].ToString();
                        }
                    }
                }
            }
            return strPath;
        }

        public static string GetEnRouteSentTime(int JobViewID)
        {
            String strTime = "";
            String strSQL;

            strSQL = "SELECT ES_DateTime FROM EHAJobView WHERE ID = @JobID";

            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var cmd = new SqlCommand(strSQL, cn))
                {
                    cmd.Connection.Open();
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@JobID", JobViewID);

                    using (var rdrDataset = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (rdrDataset.Read())
                        {
                            if (!Information.IsDBNull(rdrDataset["ES_DateTime"]))
                                strTime = rdrDataset["ES_DateTime"].ToString();
                            else
                            {
                                strTime = null;
                            }
                        }
                    }
                }
            }
            return strTime;
        }

        public static Int32 GetJobClientCompany(string JobNo, ref EasyLinkGlobals.Enums.JobCreationSource jobSource)
        {
            String strSQL = "SELECT ClientCompanyID, JobSource FROM EHAJobView WHERE Job_No = @JobNo";

            var p = new SqlParameter("@JobNo", SqlDbType.VarChar, 40);

            p.Value = JobNo;
            int intJobSourceTemp = 0;
            int intClientCompanyTemp = LookupClientCompany(strSQL, p, ref intJobSourceTemp);
            if (intJobSourceTemp != 0)
                jobSource = (EasyLinkGlobals.Enums.JobCreationSource)intJobSourceTemp;
            return intClientCompanyTemp;
        }

        public static Int32 GetJobClientCompany(int JobID)
        {
            String strSQL = "SELECT ClientCompanyID, JobSource FROM EHAJobView WHERE ID = @JobID";

            var p = new SqlParameter("@JobID", SqlDbType.Int);

            p.Value = JobID;
            int intJobSourceTemp = 0;
            return LookupClientCompany(strSQL, p, ref intJobSourceTemp);
        }

        public static bool CheckAddReallocateCompletionCode(int jobID)
        {
            string strSQL = "SELECT ClientCompanyID, JobSource FROM EHAJobView WHERE ID = @JobID";

            var p = new SqlParameter("@JobID", SqlDbType.Int);

            p.Value = jobID;
            int intJobSourceTemp = 0;
            int intClientCompanyTemp = LookupClientCompany(strSQL, p, ref intJobSourceTemp);
            if (intJobSourceTemp != 0)
            {
                EasyLinkGlobals.Enums.JobCreationSource JobSourceTemp = (EasyLinkGlobals.Enums.JobCreationSource)intJobSourceTemp;
                if (intClientCompanyTemp == 314 & JobSourceTemp != EasyLinkGlobals.Enums.JobCreationSource.PELDENOR_Lost)
                    return true;
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        private static int LookupClientCompany(string strSQL, SqlParameter p, ref int JobSource)
        {
            int ClientCompanyIDTemp = 0;
            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var cmd = new SqlCommand(strSQL, cn))
                {
                    cmd.Parameters.Add(p);
                    cmd.Connection.Open();
                    cmd.CommandType = CommandType.Text;

                    using (var rdrDataset = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (rdrDataset.Read())
                        {
                            JobSource = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(rdrDataset["JobSource"]), 0, rdrDataset["JobSource"]));
                            ClientCompanyIDTemp = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(rdrDataset["ClientCompanyID"]), 0, rdrDataset["ClientCompanyID"]));
                        }
                    }
                }
            }
            return ClientCompanyIDTemp;
        }

        #endregion
        #endregion
        #region Methods (Private)

        /// <summary>
        /// Shallow copy of job. Some fields overridden with provided values in OverrideInfo
        /// </summary>
        /// <param name="OverrideInfo">Common DTO holding the values that override the copied job's</param>
        /// <returns>The new job</returns>
        public JobDetails CopyJob(NewJobData OverrideInfo, EasyLinkGlobals.Enums.JobCreationSource source, ref string strError)
        {
            JobDetails functionReturnValue = null;

            NewJobData info = CollateJobInfoDTO();
            info.OverrideJobData(OverrideInfo);
            string strJobNo = JobNo + "R";
            functionReturnValue = FactoryCreateJob(info, ref strError, source, strJobNo);
            return functionReturnValue;
        }

        public NewJobData CollateJobInfoDTO()
        {
            var info = new NewJobData();

            info.Address = Address;
            info.CallerEmail = CallerEmail;
            info.CallerMobile = CallerMobile;
            info.CallerPhone = CallerPhone;
            info.ClientID = ClientCompanyID;
            info.Description = string.Format("Job created via re-allocate trade process. Parent job: {0}", JobNo);
            int iETA = 0;
            string strError = EasyLinkBusiness.ApplicationServices.ETAAS.GetETA(SuburbID, JobTypeID, ref iETA);
            if (String.Compare(strError, string.Empty, false) != 0)
            {
                strError = string.Empty;
                iETA = (int)Math.Round((double)EasyLinkBusiness.AdminData.DefaultsData.GetNumberFromDefaults("EasyLink Default ETA", ref strError));
            }
            info.ETA = iETA;
            info.FullCallerName = mCallerName;
            info.FullSiteAddress = Address + " " + Suburb + " " + StateName + " " + PostCode;
            info.FullSiteContactName = SiteContactName;
            info.MemberNo = MemberNo;
            info.Postcode = PostCode;
            info.SiteContactEmail = SiteContactEmail;
            info.SiteContactMobile = SiteContactMobile;
            info.SiteContactPhone = SiteContactPhone;
            info.StateID = StateID;
            info.CountryID = CountryID;
            info.StateName = StateName;
            info.Suburb = Suburb;
            info.SuburbID = SuburbID;
            info.WorkTypeID = workTypeID;
            CollateVendorInfo(ref info, JobID);
            CollateEasyBuildInfo(ref info);
            if (info.FullSiteContactName.Equals(string.Empty))
                info.FullSiteContactName = info.SiteContactFirstName + " " + info.SiteContactLastName;
            info.JobTypeID = JobTypeID;
            info.JobType = JobType;
            info.GSTRate = Utilities.GSTHelper.GSTByStateID(info.StateID);
            return info;
        }


        public static JobDetails FactoryCreateJob(NewJobData info, ref string strError, EasyLinkGlobals.Enums.JobCreationSource jobSource, string newJobNo = "")
        {
            JobDetails functionReturnValue = null;

            DateTime jobCreationDT;
            decimal price;
            int newJobID;
            price = 0;

            double markup = 0;
            int easybuildUserID;

            jobCreationDT = DateTime.Now;

            if (info.WorkTypeID == 2)
                price = 0;
            else
            {
                strError = GetJobPrice(info, jobCreationDT, ref price, info.StateID);
                if (String.Compare(strError, string.Empty, false) != 0)
                    price = 0;
            }
            strError = GetMarkup(info.ClientID, Convert.ToDouble(price), ref markup);
            if (String.Compare(strError, string.Empty, false) != 0)
                markup = 0;
            easybuildUserID = EasyLinkBusiness.ApplicationServices.PermissionAS.GetEasyBuildUserID(info.UserID);
            if (easybuildUserID == 0)
                easybuildUserID = 1077;
            int ClientContactID = EasyLinkBusiness.ApplicationServices.ClientCompanyAS.GetNominatedJALVIRENClientContact(info.ClientID);
            if (ClientContactID == 0)
                throw new Exception("Could not find the client contact nominated as the JALVIREN contact.");
            newJobID = CreateJob(info, Convert.ToDouble(price), markup, easybuildUserID, jobCreationDT, ClientContactID, jobSource, newJobNo);

            functionReturnValue = new JobDetails(newJobID);

            var jobWellBeingZone = EasyLinkBusiness.ApplicationServices.EasyBuildAS.GetStateTimezone(info.StateID);

            if (jobWellBeingZone != null)
            {
                var jds = new EasyLinkBusiness.DomainObjectServices.Job.JobDS(info.UserID, null);

                jds.UpdateJobTimezone(newJobID, jobWellBeingZone);
            }

            functionReturnValue.Load();
            return functionReturnValue;
        }

        private static int CreateJob(NewJobData info, double price, double markup, int AddedBy, DateTime jobCreationDT, Int32 clientContactID, EasyLinkGlobals.Enums.JobCreationSource jobSource, string newJobNo)
        {
            int EasyLinkJobID = 0;
            int EasyBuildJobID = 0;

            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();
                using (var tr = cn.BeginTransaction(IsolationLevel.ReadCommitted))
                {
                    try
                    {
                        // Generate the job number ahead of time
                        newJobNo = GetNextJobNo(cn, tr, jobCreationDT, jobSource, newJobNo);

                        if (String.Compare(newJobNo, string.Empty, false) == 0)
                            throw new EasyLinkException("Unable to create Job No");

                        EasyBuildJobID = InsertEasyBuildJob(cn, tr, info, AddedBy, newJobNo, clientContactID);
                        UpdateMarkup(cn, tr, EasyBuildJobID, markup, price);
                        InsertEasyBuildJobContact(cn, tr, EasyBuildJobID, info, AddedBy, false);
                        if (IsSiteContactDifferent(info))
                            InsertEasyBuildJobContact(cn, tr, EasyBuildJobID, info, AddedBy, true);
                        EasyLinkJobID = InsertJob(cn, tr, info, price, jobCreationDT, EasyBuildJobID, newJobNo, jobSource);
                        // Add the Job Status for New
                        if (info.WorkTypeID == 2)
                        {
                            InsertJobScheduled(cn, tr, info, EasyLinkJobID);
                            InsertJobStatusChange(cn, tr, EasyLinkJobID, EasyLinkGlobals.Enums.JobStatus.Scheduled, info.UserID);
                        }
                        else
                        {
                            InsertJobStatusChange(cn, tr, EasyLinkJobID, EasyLinkGlobals.Enums.JobStatus.Dispatched, info.UserID);
                        }
                        InsertJobNote(cn, tr, info, jobCreationDT, EasyLinkJobID);
                        tr.Commit();
                    }
                    catch (Exception ex)
                    {
                        tr.Rollback();
                        throw ex;
                    }
                }
            }

            return EasyLinkJobID;
        }


        private static string GetJobPrice(NewJobData jobInfo, DateTime jobCreatedDT, ref decimal price, int stateID)
        {

            var jobWellBeingZone = EasyLinkBusiness.ApplicationServices.EasyBuildAS.GetStateTimezone(stateID);

            if (jobWellBeingZone != null)
                jobCreatedDT = TimeZoneInfo.ConvertTime(jobCreatedDT, jobWellBeingZone);

            var errorMsg = EasyLinkBusiness.ApplicationServices.PricingAS.GetJobPrice(jobInfo.ClientID, jobInfo.JobTypeID, jobCreatedDT, ref price, stateID);

            return errorMsg;
        }

        private static string GetMarkup(Int32 clientID, double price, ref double markup)
        {
            return EasyLinkBusiness.ApplicationServices.PricingAS.GetJobMarkup(clientID, price, ref markup);
        }

        private static string GetNextJobNo(SqlConnection cn, SqlTransaction tr, DateTime jobCreationDT, EasyLinkGlobals.Enums.JobCreationSource source, string passedInJobNo)
        {
            string functionReturnValue = "";
            DataTable jobSourcesTbl = GetJobSourcesForNextJobNo();

            DataRow[] sourceFound = jobSourcesTbl.Select("ID = " + ((int)source).ToString());

            if (sourceFound.Count() > 0)
            {
                PrepareConnection(cn);
                using (var cmd = cn.CreateCommand())
                {
                    PrepareCommand(cmd, tr);
                    cmd.CommandText = "prSEL_EHANextJobNo";
                    cmd.Parameters.AddWithValue("@JobCreated", jobCreationDT);

                    var pJobSources = new SqlParameter("@JobSources", SqlDbType.Structured);
                    pJobSources.Value = jobSourcesTbl;
                    cmd.Parameters.Add(pJobSources);

                    var pNewJobNo = new SqlParameter("@NewJobNo", SqlDbType.VarChar);
                    pNewJobNo.Direction = ParameterDirection.Output;
                    pNewJobNo.Size = 40;
                    cmd.Parameters.Add(pNewJobNo);

                    cmd.ExecuteNonQuery();
                    if (Information.IsDBNull(pNewJobNo.Value))
                        throw new Exception("Could not create next JALVIREN Job Number");
                    functionReturnValue = pNewJobNo.Value.ToString();
                    if (String.Compare(functionReturnValue, string.Empty, false) == 0)
                        throw new Exception("Could not create next JALVIREN Job Number");
                }
                return functionReturnValue;
            }
            else
            {
                return passedInJobNo;
            }
        }

        private static int InsertEasyBuildJob(SqlConnection cn, SqlTransaction tr, NewJobData info, int addedBy, string newJobNo, Int32 insuranceContactID)
        {
            int NewJobID = 0;
            PrepareConnection(cn);
            using (var cmd = cn.CreateCommand())
            {
                PrepareCommand(cmd, tr);
                cmd.CommandText = "prINS_Job";
                cmd.Parameters.AddWithValue("@Title", info.FullSiteAddress);
                cmd.Parameters.AddWithValue("@CompanyID", info.CompanyID);
                cmd.Parameters.AddWithValue("@DivisionID", 7);
                if (info.WorkTypeID == 2)
                    cmd.Parameters.AddWithValue("@StatusID", 1);
                else
                {
                    cmd.Parameters.AddWithValue("@StatusID", 6);
                }
                cmd.Parameters.AddWithValue("@ScopeID", 32);
                cmd.Parameters.AddWithValue("@ProductTypeID", 2);
                cmd.Parameters.AddWithValue("@CoverTypeID", 3);
                cmd.Parameters.AddWithValue("@BuildingTypeID", 4);
                cmd.Parameters.AddWithValue("@OriginatorID", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@OnSellToID", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@ReportFee", 0);
                cmd.Parameters.AddWithValue("@JobDescription", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@FlashNotes", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@ExcessStatusID", 2);
                cmd.Parameters.AddWithValue("@ExcessAmount", 0);
                cmd.Parameters.AddWithValue("@ReferenceNumber", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@PolicyNumber", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@ClaimNumber", newJobNo);
                cmd.Parameters.AddWithValue("@PurchaseOrder", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@QuoteDueDate", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@StreetNumber", info.StreetNo);
                cmd.Parameters.AddWithValue("@StreetName", info.StreetName);
                cmd.Parameters.AddWithValue("@StreetTypeID", Interaction.IIf(info.StreetTypeID == 0, System.DBNull.Value, info.StreetTypeID));
                cmd.Parameters.AddWithValue("@SuburbID", info.SuburbID);
                cmd.Parameters.AddWithValue("@StateID", info.StateID);
                cmd.Parameters.AddWithValue("@PostCode", info.Postcode);
                cmd.Parameters.AddWithValue("@CountryID", info.CountryID);
                cmd.Parameters.AddWithValue("@CoOrdinatorID", GetCoordinatorID(info.WorkTypeID));
                cmd.Parameters.AddWithValue("@EstimatorID", 0);
                cmd.Parameters.AddWithValue("@EstimatorAdminID", 0);
                cmd.Parameters.AddWithValue("@ManagerID", GetManagerID(info.WorkTypeID));
                cmd.Parameters.AddWithValue("@OpportunityOwnerID", 0);
                cmd.Parameters.AddWithValue("@SupervisorID", GetSupervisorID(info.ClientID));
                cmd.Parameters.AddWithValue("@InheritedFromID", 0);
                cmd.Parameters.AddWithValue("@AddedByID", addedBy);
                cmd.Parameters.AddWithValue("@AdjusterContactID", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@InsuranceContactID", insuranceContactID);
                cmd.Parameters.AddWithValue("@DateOfLoss", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@CatEventID", System.DBNull.Value);
                var pNewJobID = new SqlParameter("@NewJobID", SqlDbType.Int);
                pNewJobID.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(pNewJobID);

                cmd.ExecuteNonQuery();
                if (Information.IsDBNull(pNewJobID.Value))
                    throw new Exception("EasyBuild Job ID not returned");
                NewJobID = Conversions.ToInteger(pNewJobID.Value);
            }
            return NewJobID;
        }

        /// <summary>
        /// Sets markup and quoted price for the EasyBuild job
        /// </summary>
        /// <param name="EBJobID">EasyBuild job ID</param>
        /// <param name="markup">Markup % used</param>
        /// <param name="price">Quoted price</param>
        private static void UpdateMarkup(SqlConnection cn, SqlTransaction tr, int EBJobID, double markup, double price)
        {
            PrepareConnection(cn);
            using (var cmd = cn.CreateCommand())
            {
                PrepareCommand(cmd, tr);
                cmd.CommandText = "prUPD_EHAJobBudgetQuote";
                cmd.Parameters.AddWithValue("@JobID", EBJobID);
                cmd.Parameters.AddWithValue("@QuotedAmount", price);
                cmd.Parameters.AddWithValue("@RevisedQuotedAmount", price);
                cmd.Parameters.AddWithValue("@ExpectedMarkup", markup);
                cmd.ExecuteNonQuery();
            }
        }

        private static void InsertEasyBuildJobContact(SqlConnection cn, SqlTransaction tr, int EBJobID, NewJobData info, int addedBy, bool isSiteContact)
        {
            PrepareConnection(cn);
            using (var cmd = cn.CreateCommand())
            {
                PrepareCommand(cmd, tr);
                cmd.CommandText = "prINS_JobContact";
                cmd.Parameters.AddWithValue("@JobID", EBJobID);
                cmd.Parameters.AddWithValue("@TypeID", 13);
                cmd.Parameters.AddWithValue("@IndComp", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@ABN", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@ClientContactID", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@Notes", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@AddedByID", addedBy);
                cmd.Parameters.AddWithValue("@Fax", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@Phone2", System.DBNull.Value);
                cmd.Parameters.AddWithValue("@StreetNumber", info.StreetNo);
                cmd.Parameters.AddWithValue("@StreetName", info.StreetName);
                cmd.Parameters.AddWithValue("@StreetTypeID", Interaction.IIf(info.StreetTypeID == 0, System.DBNull.Value, info.StreetTypeID));
                cmd.Parameters.AddWithValue("@SuburbID", info.SuburbID);
                cmd.Parameters.AddWithValue("@StateID", info.StateID);
                cmd.Parameters.AddWithValue("@PostCode", info.Postcode);
                cmd.Parameters.AddWithValue("@CountryID", info.CountryID);
                cmd.Parameters.AddWithValue("@CompanyName", System.DBNull.Value);
                if (isSiteContact)
                {
                    cmd.Parameters.AddWithValue("@PrimaryContact", 0);
                    cmd.Parameters.AddWithValue("@JobContact", 1);
                    cmd.Parameters.AddWithValue("@SalutationID", Interaction.IIf(info.SiteContactSalutationID == 0, System.DBNull.Value, info.SiteContactSalutationID));
                    cmd.Parameters.AddWithValue("@FirstName", info.SiteContactFirstName);
                    cmd.Parameters.AddWithValue("@LastName", info.SiteContactLastName);
                    cmd.Parameters.AddWithValue("@Phone1", info.SiteContactPhone);
                    cmd.Parameters.AddWithValue("@Mobile", info.SiteContactMobile);
                    cmd.Parameters.AddWithValue("@Email", info.SiteContactEmail);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@PrimaryContact", 1);
                    cmd.Parameters.AddWithValue("@JobContact", 0);
                    cmd.Parameters.AddWithValue("@SalutationID", Interaction.IIf(info.CallerSalutationID == 0, System.DBNull.Value, info.CallerSalutationID));
                    cmd.Parameters.AddWithValue("@FirstName", info.CallerFirstName);
                    cmd.Parameters.AddWithValue("@LastName", info.CallerLastName);
                    cmd.Parameters.AddWithValue("@Phone1", info.CallerPhone);
                    cmd.Parameters.AddWithValue("@Mobile", info.CallerMobile);
                    cmd.Parameters.AddWithValue("@Email", info.CallerEmail);
                }
                cmd.ExecuteNonQuery();
            }
        }

        private static int InsertJob(SqlConnection cn, SqlTransaction tr, NewJobData info, double price, DateTime jobCreated, int EBJobID, string job_No, EasyLinkGlobals.Enums.JobCreationSource jobSource)
        {
            int newJobID = 0;

            PrepareConnection(cn);

            int newJobStatus = 0;
            if (info.WorkTypeID == 2)
                newJobStatus = 5;
            else
            {
                newJobStatus = 1;
            }

            using (var cmd = cn.CreateCommand())
            {
                PrepareCommand(cmd, tr);
                cmd.CommandText = "prINS_EHAJob";
                cmd.Parameters.AddWithValue("@CallerName", Interaction.IIf(String.Compare(info.FullCallerName, string.Empty, false) == 0, System.DBNull.Value, info.FullCallerName));
                cmd.Parameters.AddWithValue("@CallerPhone", Interaction.IIf(String.Compare(info.CallerPhone, string.Empty, false) == 0, System.DBNull.Value, info.CallerPhone));
                cmd.Parameters.AddWithValue("@CallerMobile", Interaction.IIf(String.Compare(info.CallerMobile, string.Empty, false) == 0, System.DBNull.Value, info.CallerMobile));
                cmd.Parameters.AddWithValue("@CallerEmail", Interaction.IIf(String.Compare(info.CallerEmail, string.Empty, false) == 0, System.DBNull.Value, info.CallerEmail));
                cmd.Parameters.AddWithValue("@SiteContactName", Interaction.IIf(String.Compare(info.FullSiteContactName, string.Empty, false) == 0, System.DBNull.Value, info.FullSiteContactName));
                cmd.Parameters.AddWithValue("@SiteContactPhone", Interaction.IIf(String.Compare(info.SiteContactPhone, string.Empty, false) == 0, System.DBNull.Value, info.SiteContactPhone));
                cmd.Parameters.AddWithValue("@SiteContactMobile", Interaction.IIf(String.Compare(info.SiteContactMobile, string.Empty, false) == 0, System.DBNull.Value, info.SiteContactMobile));
                cmd.Parameters.AddWithValue("@SiteContactEmail", Interaction.IIf(String.Compare(info.SiteContactEmail, string.Empty, false) == 0, System.DBNull.Value, info.SiteContactEmail));
                cmd.Parameters.AddWithValue("@ClientID", info.ClientID);
                cmd.Parameters.AddWithValue("@MemberNo", Interaction.IIf(String.Compare(info.MemberNo, string.Empty, false) == 0, System.DBNull.Value, info.MemberNo));
                cmd.Parameters.AddWithValue("@JobTypeID", Interaction.IIf(info.JobTypeID == 0, System.DBNull.Value, info.JobTypeID));
                cmd.Parameters.AddWithValue("@JobType", info.JobType);
                cmd.Parameters.AddWithValue("@Address", info.Address);
                cmd.Parameters.AddWithValue("@SuburbID", info.SuburbID);
                cmd.Parameters.AddWithValue("@Suburb", info.Suburb);
                cmd.Parameters.AddWithValue("@PostCode", info.Postcode);
                cmd.Parameters.AddWithValue("@ETA", info.ETA);
                cmd.Parameters.AddWithValue("@StateID", info.StateID);
                cmd.Parameters.AddWithValue("@EasyBuildID", EBJobID);
                cmd.Parameters.AddWithValue("@Job_No", job_No);
                cmd.Parameters.AddWithValue("@JRCVD_DateTime", jobCreated);
                cmd.Parameters.AddWithValue("@JobAmount", price);
                cmd.Parameters.AddWithValue("@Status", newJobStatus);
                cmd.Parameters.AddWithValue("@JobSource", (int)jobSource);
                cmd.Parameters.AddWithValue("@WorkTypeID", info.WorkTypeID);
                if (info.WorkTypeID == 2 & info.Vendor != null)
                {
                    cmd.Parameters.AddWithValue("@VendorID", Interaction.IIf(info.Vendor.VendorID == 0, System.DBNull.Value, info.Vendor.VendorID));
                    cmd.Parameters.AddWithValue("@TradesmanID", Interaction.IIf(info.Vendor.UserID == 0, System.DBNull.Value, info.Vendor.UserID));
                }
                cmd.Parameters.AddWithValue("@KPIStartTime", Interaction.IIf((jobSource == EasyLinkGlobals.Enums.JobCreationSource.EVBERA || jobSource == EasyLinkGlobals.Enums.JobCreationSource.SYNOTIA_Import), System.DBNull.Value, jobCreated));
                cmd.Parameters.AddWithValue("@GSTRate", info.GSTRate);
                var pNewJobID = new SqlParameter("@NewJobID", SqlDbType.Int);
                pNewJobID.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(pNewJobID);
                cmd.ExecuteNonQuery();
                if (Information.IsDBNull(pNewJobID.Value))
                    throw new Exception("EasyLink Job ID not returned");
                newJobID = Conversions.ToInteger(pNewJobID.Value);
            }
            return newJobID;
        }

        private static void InsertJobScheduled(SqlConnection cn, SqlTransaction tran, NewJobData info, int newJobID)
        {
            PrepareConnection(cn);
            using (var cmd = cn.CreateCommand())
            {
                PrepareCommand(cmd, tran);
                cmd.CommandText = "prINS_EHAJobViewScheduled";
                cmd.Parameters.AddWithValue("@JobID", newJobID);
                cmd.Parameters.AddWithValue("@InsertedByID", info.UserID);
                if (info.ReferrerClientID != null)
                    cmd.Parameters.AddWithValue("@ReferrerClientCompanyID", info.ReferrerClientID);
                else
                {
                    cmd.Parameters.AddWithValue("@ReferrerClientCompanyID", System.DBNull.Value);
                }
                if (info.ReferrerJobTypeID != null)
                    cmd.Parameters.AddWithValue("@ReferrerJobTypeID", info.ReferrerJobTypeID);
                else
                {
                    cmd.Parameters.AddWithValue("@ReferrerJobTypeID", System.DBNull.Value);
                }
                cmd.Parameters.AddWithValue("@GSTRate", info.GSTRate);
                cmd.ExecuteNonQuery();
            }
        }

        // Add Job Note
        protected internal static void InsertJobNote(SqlConnection cn, SqlTransaction tr, NewJobData info, DateTime jobCreated, int jobID, string noteText = "", string Mnemonic = "")
        {
            string text;
            if (String.Compare(noteText, string.Empty, false) == 0)
            {
                var jobWellBeingZone = EasyLinkBusiness.ApplicationServices.EasyBuildAS.GetStateTimezone(info.StateID);

                if (jobWellBeingZone != null)
                    jobCreated = TimeZoneInfo.ConvertTime(jobCreated, jobWellBeingZone);


                var userName = EasyLinkBusiness.ApplicationServices.UserAS.GetFullName(info.UserID);

                text = string.Format("Job created on {0} at {1} by {2}. Description: {3}", jobCreated.ToString("dddd, d MMMM yyyy"), jobCreated.ToString("h:mm tt"), String.IsNullOrEmpty(userName) ? info.UserName : userName, info.Description);
            }
            else
            {
                text = noteText;
            }

            PrepareConnection(cn);
            using (var cmd = cn.CreateCommand())
            {
                PrepareCommand(cmd, tr);
                cmd.CommandText = "prINS_EHAJobViewNote";
                cmd.Parameters.AddWithValue("@JobViewID", jobID);
                cmd.Parameters.AddWithValue("@Notes", text);
                cmd.Parameters.AddWithValue("@Internal", false);
                cmd.Parameters.AddWithValue("@NoteTypeID", EasyLinkGlobals.Enums.JobNoteTypes.GenerateNote);
                cmd.Parameters.AddWithValue("@AddedBy", info.UserName);
                cmd.Parameters.AddWithValue("@Mnemonic", Mnemonic);
                cmd.ExecuteNonQuery();
            }
        }

        protected internal static void InsertJobStatusChange(SqlConnection cn, SqlTransaction tran, int jobID, EasyLinkGlobals.Enums.JobStatus status, int userID)
        {
            PrepareConnection(cn);
            using (var cmd = cn.CreateCommand())
            {
                PrepareCommand(cmd, tran);
                cmd.CommandText = "prINS_EHAJobViewStatus";
                cmd.Parameters.AddWithValue("@JobID", jobID);
                cmd.Parameters.AddWithValue("@StatusID", (int)status);
                cmd.Parameters.AddWithValue("@InsertedByID", userID);
                cmd.ExecuteNonQuery();
            }
        }

        private static SqlConnection PrepareConnection(SqlConnection cn)
        {
            if (cn.State != ConnectionState.Open)
                cn.Open();
            return cn;
        }

        private static SqlCommand PrepareCommand(SqlCommand cmd, SqlTransaction tr)
        {
            if (tr != null)
                cmd.Transaction = tr;
            cmd.CommandType = CommandType.StoredProcedure;
            return cmd;
        }

        /// <summary>
        /// Returns true if any of the caller contact details differ from the site contact details
        /// </summary>
        /// <param name="info">NewJob DTO</param>
        private static bool IsSiteContactDifferent(NewJobData info)
        {
            if (string.IsNullOrWhiteSpace(info.SiteContactFirstName) && string.IsNullOrWhiteSpace(info.SiteContactLastName))
                return false;
            else
            {
                return !(info.CallerSalutationID == info.SiteContactSalutationID & String.Compare(info.CallerFirstName, info.SiteContactFirstName, false) == 0 & String.Compare(info.CallerLastName, info.SiteContactLastName, false) == 0 & String.Compare(info.SiteContactMobile, info.CallerMobile, false) == 0 & String.Compare(info.CallerPhone, info.SiteContactPhone, false) == 0 & String.Compare(info.SiteContactEmail, info.CallerEmail, false) == 0);
            }

        }

        private static int GetSupervisorID(int clientID)
        {
            int functionReturnValue = 0;
            switch (clientID)
            {
                case 314:
                    functionReturnValue = 494;
                    break;
                case 278:
                case 1439:
                case 1440:
                case 1828:
                case 3042:
                    functionReturnValue = 515;
                    break;
                default:
                    functionReturnValue = 1077;
                    break;
            }

            return functionReturnValue;
        }

        private static int GetManagerID(int workTypeID)
        {
            if (workTypeID == 2)
                return 515;
            else
            {
                return 801;
            }
        }

        private static int GetCoordinatorID(int workTypeID)
        {
            if (workTypeID == 2)
                return 1073;
            else
            {
                return 0;
            }
        }

        private static void CollateVendorInfo(ref NewJobData info, int jobID)
        {
            info.Vendor = new JobVendor(jobID);
            string strError = info.Vendor.Load();
            if (!strError.Equals(string.Empty))
            {
                throw new DataException(strError);
            }
        }

        private void CollateEasyBuildInfo(ref NewJobData info)
        {
            int easybuildJobID = GetEasyBuildJobID(JobID);
            CollateEBJobSiteInfo(ref info, easybuildJobID);
            CollateEBJobContactInfo(ref info, easybuildJobID);
            CollateEBJobInfo(ref info, easybuildJobID);
        }

        private void CollateEBJobSiteInfo(ref NewJobData info, int ebJobID)
        {
            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {

                using (var cmd = new SqlCommand("prSEL_JobDetailsSiteAddressByJobID", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@JobID", ebJobID);

                    cmd.Connection.Open();

                    using (var rdrDataset = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        // store the results
                        while (rdrDataset.Read())
                        {
                            info.StreetName = Conversions.ToString(Interaction.IIf(Information.IsDBNull(rdrDataset["StreetName"]), string.Empty, rdrDataset["StreetName"]));
                            info.StreetTypeID = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(rdrDataset["StreetTypeID"]), 0, rdrDataset["StreetTypeID"]));
                            info.StreetNo = Conversions.ToString(Interaction.IIf(Information.IsDBNull(rdrDataset["StreetNumber"]), string.Empty, rdrDataset["StreetNumber"]));
                        }
                    }
                }
            }
        }

        private void CollateEBJobInfo(ref NewJobData info, int ebJobID)
        {
            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var cmd = new SqlCommand("prSEL_JobDetailsByID", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Connection.Open();

                    // specify parameters
                    cmd.Parameters.AddWithValue("@ID", ebJobID);

                    using (var rdrDataset = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (rdrDataset.Read())
                            info.CompanyID = Conversions.ToInteger(Information.IsDBNull(rdrDataset["CompanyID"]) ? 0 : rdrDataset["CompanyID"]);
                    }
                }
            }
        }
        private void CollateEBJobContactInfo(ref NewJobData info, int ebJobID)
        {
            // Collate all Job Contact stuff into a single contact
            bool siteContactFound = false;
            string companyName = string.Empty;
            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var cmd = new SqlCommand("prSEL_JobContactsByJobID", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    // specify parameters
                    cmd.Parameters.AddWithValue("@JobID", ebJobID);

                    cmd.Connection.Open();

                    using (var rdrDataset = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (rdrDataset.Read())
                        {
                            bool keyContact = Conversions.ToBoolean(Interaction.IIf(Information.IsDBNull(rdrDataset["KeyContact"]), false, rdrDataset["KeyContact"]));
                            bool siteContact = Conversions.ToBoolean(Interaction.IIf(Information.IsDBNull(rdrDataset["NominatedContact"]), false, rdrDataset["NominatedContact"]));
                            if (keyContact)
                            {
                                info.CallerSalutationID = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(rdrDataset["SalutationID"]), 0, rdrDataset["SalutationID"]));
                                info.CallerFirstName = Conversions.ToString(Interaction.IIf(Information.IsDBNull(rdrDataset["FirstName"]), string.Empty, rdrDataset["FirstName"]));
                                info.CallerLastName = Conversions.ToString(Interaction.IIf(Information.IsDBNull(rdrDataset["LastName"]), string.Empty, rdrDataset["LastName"]));
                                companyName = Conversions.ToString(Interaction.IIf(Information.IsDBNull(rdrDataset["CompanyName"]), string.Empty, rdrDataset["CompanyName"]));
                            }
                            if (siteContact)
                            {
                                siteContactFound = true;
                                info.SiteContactSalutationID = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(rdrDataset["SalutationID"]), 0, rdrDataset["SalutationID"]));
                                info.SiteContactFirstName = Conversions.ToString(Interaction.IIf(Information.IsDBNull(rdrDataset["FirstName"]), string.Empty, rdrDataset["FirstName"]));
                                info.SiteContactLastName = Conversions.ToString(Interaction.IIf(Information.IsDBNull(rdrDataset["LastName"]), string.Empty, rdrDataset["LastName"]));
                            }
                        }
                    }
                }
            }

            if (info.CallerSalutationID == 0 & info.CallerFirstName.Equals(string.Empty) & info.CallerLastName.Equals(string.Empty))
                if (!companyName.Equals(string.Empty))
                {
                    var strings = Strings.Split(companyName, " ");
                    if (strings.Count() == 1)
                        info.CallerLastName = strings[0];
                    else if (strings.Count() == 2)
                    {
                        info.CallerFirstName = strings[0];
                        info.CallerLastName = strings[1];
                    }
                    else
                    {
                        info.CallerFirstName = strings[0];
                        for (int i = 1, loopTo = strings.Count() - 1; i <= loopTo; i++)
                            info.CallerLastName = info.CallerLastName + strings[i] + " ";
                        info.CallerLastName = Strings.RTrim(info.CallerLastName);
                    }
                }
            // assume site contact is same as caller
            if (!siteContactFound)
            {
                info.SiteContactSalutationID = info.CallerSalutationID;
                info.SiteContactFirstName = info.CallerFirstName;
                info.SiteContactLastName = info.CallerLastName;
                info.SiteContactEmail = info.CallerEmail;
                info.SiteContactMobile = info.CallerMobile;
                info.SiteContactPhone = info.CallerPhone;
            }
        }
        #endregion
        #region Related Job Methods

        public static void RelateJobs(int parentJobID, int relatedJobID, EasyLinkGlobals.Enums.JobRelationshipTypes relateType, int userID)
        {
            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                RelateJobs(cn, null, parentJobID, relatedJobID, relateType, userID);
            }
        }


            #region Internal Methods
        protected internal static void RelateJobs(SqlConnection cn, SqlTransaction tr, int parentJobID, int relatedJobID, EasyLinkGlobals.Enums.JobRelationshipTypes relateType, int userID)
        {
            using (var cmd = cn.CreateCommand())
            {
                if (cmd.Connection.State != ConnectionState.Open)
                    cmd.Connection.Open();
                if (tr != null)
                    cmd.Transaction = tr;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "prINS_EHARelatedJobs";
                cmd.Parameters.AddWithValue("@ParentJobID", parentJobID);
                cmd.Parameters.AddWithValue("@RelatedJobID", relatedJobID);
                cmd.Parameters.AddWithValue("@RelationshipTypeID", (int)relateType);
                cmd.Parameters.AddWithValue("@InsertedByID", userID);

                cmd.ExecuteNonQuery();
            }
        }
        #endregion
        #region Private Methods

        private static DataTable GetJobSourcesForNextJobNo()
        {
            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var cmd = new SqlCommand("prSEL_MenuEHAJobSourceIDsByAutoNo", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Connection.Open();
                    var oDataSet = new DataSet();
                    using (var oDB = new SqlDataAdapter(cmd))
                    {
                        oDB.Fill(oDataSet);
                        return oDataSet.Tables[0];
                    }
                }
            }
        }
        #endregion
        #region Related Insurer Jobs


        /// <summary>
        /// Checks if a job relates to an external insurer job
        /// </summary>
        /// <param name="jobID">Job view ID</param>
        /// <param name="externalJobID">External Job ID. Null is not applicable</param>
        protected internal static EasyLinkGlobals.Enums.ExternalInterfaceType IsExternalJob(int jobID, ref string externalJobID)
        {
            externalJobID = null;
            EasyLinkGlobals.Enums.ExternalInterfaceType externalSource = EasyLinkGlobals.Enums.ExternalInterfaceType.EasyBuild;
            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC UnitOfWork = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                var jobRepo = new DataAccess.Repository.Job.JobRepository(UnitOfWork);
                var jobView = jobRepo.getEntityByID(jobID);
                if (jobView != null)
                    if (jobView.JobSource == 1 && jobView.ClientCompanyID == 314)
                        externalSource = EasyLinkGlobals.Enums.ExternalInterfaceType.Solvatra_Insurance;
                    else if (jobView.JobSource == 9 && jobView.ClientCompanyID == 1373)
                    {
                        externalSource = EasyLinkGlobals.Enums.ExternalInterfaceType.SYNOTIA;
                        externalJobID = jobView.ExternalID;
                    }
            }
            return externalSource;
        }
        #endregion
        #endregion
    }
}
