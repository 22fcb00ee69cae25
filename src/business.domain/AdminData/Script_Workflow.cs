using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using System.Data.SqlClient;
using EasyLinkGlobals;

namespace EasyLinkBusiness.AdminData {

    public class ScriptWorkflow {

        #region Declarations
        private string mSortColumn;
        private string mSortOrder;

        #region Enumerations

        public enum JobEvents {
            Create = 1,
            Dispatch = 2,
            Allocate = 3,
            ETA_Warning = 4,
            Arrive = 5,
            Complete = 6,
            ETA_Update = 7,
            Triage = 8,
            Investigate = 9,
            Cancel = 10,
            Message = 11,
            CompletionDocsAttached = 12,
            SendSMS = 13,
            DistributeFiles = 14,
            UpdatedTechnician = 15,
            GeneratedDocs = 16,
            PreviewDocs = 17,
            InsertJRMP = 18,
            GenerateJRMPReport = 19,
            GenerateScheduledScopeOfWorks = 20,
            EnrouteJob = 21,
            ConfirmBooking = 22,
            ScheduleBookingEmail = 23,
            ScheduleBookingSMS = 24,
            ReminderBookingSMS = 25,
            jalmeBexRating = 26,
            SignOff = 27
        }

        public enum FormatVariables {
            Suburb = 1,
            ETA = 2,
            Member_Contact_Details = 3
        }

        public enum CompleteActionTypes
        {
            DoNothing = 1,
            URL = 2,
            AllocateJob = 3,
            JobType = 4,
            WorkFlow = 5,
            ScriptLauncher = 6,
            LostJob = 7,
            CreateDirect = 8,
            CreateQuoted = 9,
            CancelThenCreateDirect = 10,
            CancelThenCreateQuoted = 11,
            DisplayRecommendation = 12,
            JobTypeThenBRARETRAPaymentGateway = 13,
            ResolvedOverPhone = 14,
            JobTypeThenDRATERIOPaymentGateway = 15,
            JobTypeScheduledThenDRATERIOPaymentGateway = 16
        }

        /// <summary>
        /// Script mode type. Defines the type of script launched.
        /// </summary>
        /// <remarks>If scriptMode is ScriptMode.JobLess then all script links will be disabled.</remarks>
        public enum ScriptMode {
            JobBased = 1,
            JobLess = 2,
            Preview = 3
        }
        #endregion
        #endregion

        #region Constructors
        public ScriptWorkflow() {
            mSortColumn = "";
            mSortOrder = "";
        }
        #endregion

        public void SetSorts(string sortColumn, string sortOrder) {
            mSortColumn = sortColumn;
            mSortOrder = sortOrder;
        }

        private string GetSorts() {
            string getSortsRet = default(string);
            if (string.IsNullOrEmpty(mSortColumn)) {
                getSortsRet = "";
            } else {
                if (string.IsNullOrEmpty(mSortOrder)) {
                    mSortOrder = "ASC";
                }
                getSortsRet = mSortColumn + " " + mSortOrder;
            }
            return getSortsRet;
        }

        /// <summary>
        /// Method to access all Script Workflow Data
        /// </summary>
        /// <returns></returns> 
        public DataTable GetScriptData() {
            try {
                DataSet ds = new DataSet();
                SqlConnection cn = default(SqlConnection);
                SqlCommand cmd = default(SqlCommand);
                SqlDataAdapter adapt = default(SqlDataAdapter);
                string sorts = null;
                using (cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                    using (cmd = new SqlCommand("prSEL_EHAScriptWorkflow", cn)) {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection.Open();
                        using (adapt = new SqlDataAdapter(cmd)) {
                            adapt.Fill(ds);
                            sorts = GetSorts();
                            if (sorts != "")
                                ds.Tables[0].DefaultView.Sort = sorts;
                        }
                    }
                }
                return ds.Tables[0];
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Get available workflows for a dropdown.
        /// Workflows are filtered on client id
        /// </summary>
        /// <returns>List of </returns>
        /// <remarks></remarks>
        public static List<EasyLinkListItem> GetWorkflowsForDDL(int clientID, bool requiresJob) {
            List<EasyLinkListItem> returnList = new List<EasyLinkListItem>();
            //Add a blank entry
            returnList.Add(new EasyLinkListItem("", ""));
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                using (SqlCommand cmd = new SqlCommand("prSEL_EHAScriptWorkflow", cn)) {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection.Open();
                    cmd.Parameters.AddWithValue("@Status", true);
                    cmd.Parameters.AddWithValue("@ClientCompanyID", clientID);
                    if (!requiresJob)
                        cmd.Parameters.AddWithValue("@RequiresJob", false);
                    using (var dsrResult = cmd.ExecuteReader(CommandBehavior.CloseConnection)) {
                        while (dsrResult.Read()) {
                            returnList.Add(new EasyLinkListItem(dsrResult["ID"].ToString(),
                                                                Information.IsDBNull(dsrResult["Title"])
                                                                    ? "No Title"
                                                                    : dsrResult["Title"].ToString()));
                        }
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// Method to determine if a job event corresponds with a Client specific workflow definition
        /// </summary>
        /// <param name="jobEvent">Job Event</param>
        /// <param name="clientID">Client Company ID</param>
        /// <param name="Workflow"></param>
        /// <returns>True/False</returns><remarks></remarks>
        public static bool IsClientScriptEvent(int? jobID, JobEvents jobEvent, int clientID, ref Workflow workflow) {
            workflow = new Workflow();
            bool jobEventRequiresScript = false;
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                using (SqlCommand cmd = new SqlCommand("prSEL_EHAScriptWorkflowByClientID", cn)) {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection.Open();
                    cmd.Parameters.AddWithValue("@JobEventID", (int)jobEvent);
                    cmd.Parameters.AddWithValue("@ClientID", clientID);
                    using (var dsrResult = cmd.ExecuteReader(CommandBehavior.CloseConnection)) {
                        while (dsrResult.Read()) {
                            workflow.ClientID = Convert.ToInt32(Information.IsDBNull(dsrResult["ClientCompanyID"]) ? 0 : dsrResult["ClientCompanyID"]);
                            workflow.ID = Convert.ToInt32(dsrResult["ID"]);
                            workflow.Title = (Information.IsDBNull(dsrResult["Title"]) ? string.Empty : dsrResult["Title"]).ToString();
                            workflow.StartNode = Convert.ToInt32(Information.IsDBNull(dsrResult["StartNodeID"]) ? 0 : dsrResult["StartNodeID"]);
                            workflow.Status = Convert.ToBoolean(Information.IsDBNull(dsrResult["Status"]) ? false : dsrResult["Status"]);
                            workflow.JobEvent = (JobEvents)(Convert.ToInt32(Information.IsDBNull(dsrResult["JobEvent"]) ? 0 : dsrResult["JobEvent"]));
                            workflow.JobTypeID = Information.IsDBNull(dsrResult["JobTypeID"]) ? default(int?) : Convert.ToInt32(dsrResult["JobTypeID"]);
                            workflow.RequiresJob = Convert.ToBoolean(Information.IsDBNull(dsrResult["RequiresJob"]) ? true : dsrResult["RequiresJob"]);
                            workflow.ClientCompany = (Information.IsDBNull(dsrResult["ClientName"]) ? string.Empty : dsrResult["ClientName"]).ToString();
                            workflow.ETA = 0;
                            workflow.JobID = 0;
                            workflow.JobNo = string.Empty;
                            workflow.Creation = DateTime.MinValue;
                            workflow.JobType = string.Empty;
                            workflow.MemberContact = string.Empty;
                            workflow.Suburb = string.Empty;
                            workflow.Mode = ScriptMode.JobLess;
                            jobEventRequiresScript = true;
                        }
                    }
                }
            }
            return jobEventRequiresScript;
        }

        /// <summary>
        /// Method to determine if a current Job Creation or Dispatch based event requires a scripted workflow
        /// </summary>
        /// <param name="jobID">Current Job ID</param>
        /// <param name="Workflow">ScriptWorkflow property Class - By Reference</param>
        /// <returns>True/False</returns>
        /// <remarks></remarks>
        public static bool IsScriptedJob(int jobID, JobEvents jobEvent, ref Workflow workflow) {
            try {
                workflow = new Workflow();
                bool jobTriggersScript = false;
                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                    using (SqlCommand cmd = new SqlCommand("prSEL_EHAScriptWorkflowByJobID", cn)) {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@JobID", jobID);
                        cmd.Parameters.AddWithValue("@JobEvent", (int)jobEvent);
                        cmd.Connection.Open();
                        using (var dsrResult = cmd.ExecuteReader(CommandBehavior.CloseConnection)) {
                            while (dsrResult.Read()) {
                                workflow.JobID = Convert.ToInt32(dsrResult["ID"]);
                                workflow.JobNo = Interaction.IIf(Information.IsDBNull(dsrResult["Job_No"]), "", dsrResult["Job_No"]).ToString();
                                workflow.JobType = Interaction.IIf(Information.IsDBNull(dsrResult["JobType"]), "", dsrResult["JobType"]).ToString();
                                workflow.JobTypeID = Convert.ToInt32(Interaction.IIf(Information.IsDBNull(dsrResult["JobTypeID"]), 0, dsrResult["JobTypeID"]));
                                int jobEventID = Information.IsDBNull(dsrResult["JobEvent"]) ? 0 : Convert.ToInt32(dsrResult["JobEvent"]);
                                workflow.Title = Interaction.IIf(Information.IsDBNull(dsrResult["Title"]), "", dsrResult["Title"]).ToString();
                                workflow.StartNode = Convert.ToInt32(Interaction.IIf(Information.IsDBNull(dsrResult["StartNodeID"]), 0, dsrResult["StartNodeID"]));
                                workflow.Suburb = Interaction.IIf(Information.IsDBNull(dsrResult["Suburb"]), "", dsrResult["Suburb"]).ToString();
                                workflow.ETA = Convert.ToInt32(Interaction.IIf(Information.IsDBNull(dsrResult["ETA"]), 0, dsrResult["ETA"]));
                                workflow.Creation = Information.IsDBNull(dsrResult["JRCVD_DateTime"]) ? DateTime.Now : Convert.ToDateTime(dsrResult["JRCVD_DateTime"]);
                                workflow.MemberContact = Interaction.IIf(Information.IsDBNull(dsrResult["MemberContact"]), "", dsrResult["MemberContact"]).ToString();
                                if (Enum.IsDefined(typeof(JobEvents), jobEventID))
                                    workflow.JobEvent = ((JobEvents)(jobEventID));
                                workflow.Mode = ScriptMode.JobBased;
                                jobTriggersScript = true;
                            }
                        }
                    }
                }
                return jobTriggersScript;
            }
            catch (Exception ex) {
                throw new EasyLinkException("User script Error : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Get a list of the Question/Response, Complete action options made available when linking
        /// Ajoining Decision and Question Nodes
        /// </summary>
        /// <param name="Nodes">List of Node IDs in the common tree root</param>
        /// <param name="forCompleteAction">Inidcates if this is for a Complete Script action (include links to non script workflows)</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static List<int> GetCompletionOptions(List<int> nodes, CompleteActionTypes forCompleteAction) {
            List<int> completionOptions = new List<int>();
            if (forCompleteAction == CompleteActionTypes.URL)
                throw new NotSupportedException("Getting a list of completion options for Navigate to URL action is not supported");
            
            DataTable dtKeyList = EasyLinkGlobals.Functions.BuildKeyList(nodes);
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                using (SqlCommand cmd = new SqlCommand("prSEL_EHAWorkflowCompletionOptionsByNodes", cn)) {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection.Open();
                    cmd.Parameters.AddWithValue("@CompleteAction", (int)forCompleteAction);
                    var SQLParam1 = new SqlParameter("@NodeList", SqlDbType.Structured);
                    SQLParam1.Value = dtKeyList;
                    cmd.Parameters.Add(SQLParam1);
                    using (var dsrResults = cmd.ExecuteReader(CommandBehavior.CloseConnection)) {
                        while (dsrResults.Read()) {
                            int allocatejobtypeid = 0;
                            if (int.TryParse((Information.IsDBNull(dsrResults["CompleteActionParam"]) ? string.Empty : dsrResults["CompleteActionParam"]).ToString(), out allocatejobtypeid)) {
                                completionOptions.Add(allocatejobtypeid);
                            }
                        }
                    }
                }
            }
            completionOptions = completionOptions.Distinct().ToList();//Remove duplicates
            return completionOptions;
        }
        
        #region Response Item Node data objects

        /// <summary>
        /// Retrieves a datatable of response items for the nominated script node
        /// </summary>
        /// <param name="NodeID">Script Node ID</param>
        /// <returns><see cref='DataTable'>DataTable</see></returns>
        /// <remarks></remarks>
        public static DataTable GetResponseItems(int NodeID)
        {
            try
            {
                DataSet ds = new DataSet();
                using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (var cmd = new SqlCommand("prSEL_EHAWorkflowNodeResponseItemsByID", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@NodeID", NodeID);
                        cmd.Connection.Open();
                        using (var adp = new SqlDataAdapter(cmd))
                        {
                            adp.Fill(ds);
                        }
                    }
                }

                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static bool SaveResponseItems(DataTable dtResponseItems)
        {
            try
            {
                DataRow[] drRows = dtResponseItems.Select("", "", DataViewRowState.Deleted);
                foreach (DataRow drRow in drRows)
                {
                    if (Conversions.ToInteger(drRow["ID", DataRowVersion.Original]) > 0)
                    {
                        using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                        {
                            using (var cmd = new SqlCommand("prDEL_EHAWorkflowNodeDataResponseItem", cn))
                            {
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.AddWithValue("@ID", drRow["ID", DataRowVersion.Original]);
                                cmd.Connection.Open();
                                cmd.ExecuteNonQuery();
                            }
                        }
                        drRow.AcceptChanges();
                    }
                }
                drRows = dtResponseItems.Select("", "", DataViewRowState.ModifiedCurrent);
                foreach (DataRow drRow in drRows)
                {
                    using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                    {
                        using (var cmd = new SqlCommand("prUPD_EHAWorkflowNodeDataResponseItem", cn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@ID", drRow["ID"]);
                            cmd.Parameters.AddWithValue("@Description", drRow["Description"]);
                            cmd.Parameters.AddWithValue("@EnableTextEntry", drRow["EnableTextEntry"]);
                            cmd.Parameters.AddWithValue("@ListOrder", drRow["ListOrder"]);
                            cmd.Parameters.AddWithValue("@Status", drRow["Status"]);
                            cmd.Connection.Open();
                            cmd.ExecuteNonQuery();
                        }
                    }
                    drRow.AcceptChanges();
                }
                drRows = dtResponseItems.Select("", "", DataViewRowState.Added);
                foreach (DataRow drRow in drRows)
                {
                    using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                    {
                        using (var cmd = new SqlCommand("prINS_EHAWorkflowNodeDataResponseItem", cn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@NodeDataID", drRow["NodeDataID"]);
                            cmd.Parameters.AddWithValue("@Description", drRow["Description"]);
                            cmd.Parameters.AddWithValue("@EnableTextEntry", drRow["EnableTextEntry"]);
                            cmd.Parameters.AddWithValue("@ListOrder", drRow["ListOrder"]);
                            cmd.Parameters.AddWithValue("@Status", drRow["Status"]);
                            cmd.Parameters.AddWithValue("@InsertedByID", drRow["InsertedByID"]);
                            cmd.Connection.Open();
                            drRow["ID"] = cmd.ExecuteScalar();
                        }
                    }

                    drRow.AcceptChanges();
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Unexpected Error in User scripts - Save Response Items", ex);
            }
            return true;
        }
        #endregion

        #region Job notes and answers

        /// <summary>
        /// Saves an audit note against the job describing the completed workflow step
        /// </summary>
        public static void SaveWorkflowStepNote(int JobViewID, int JobEvent, WorkflowStep wfStep, string ScriptText, string QuestionText, string DecisionText, string ResponseText, string DescriptionText, string UserName, SqlConnection cn, SqlTransaction tr) {
            try {
                string noteText = "";
                noteText = Enum.GetName(typeof(JobEvents), JobEvent);
                noteText = noteText + " Script: " + ScriptText.Replace("<br />", "\r\n");
                if (noteText.Length > 850)
                    noteText = Strings.Left(noteText, 850) + " ... ";
                if (wfStep.IsQuestion)
                    noteText = noteText + " " + QuestionText;
                if (wfStep.IsDecision) {
                    noteText += "\r\n";
                    noteText += "Decision: ";
                    noteText += DecisionText;
                }
                if (wfStep.IsResponse) {
                    noteText += "\r\n";
                    noteText += "Response: ";
                    noteText += ResponseText;
                }
                if (wfStep.IsDescription) {
                    noteText += "\r\n";
                    noteText = noteText + "Description: " + DescriptionText;
                }
                var auditNote = new AuditNote(noteText, EasyLinkGlobals.Enums.JobNoteTypes.UserScript, UserName);
                var jobNote = new EasyLinkBusiness.JobData.JobNotes(JobViewID, auditNote.NoteText, auditNote.NoteCreatedBy, auditNote.NoteType, "");
                string saveResult = jobNote.SaveNotes(cn, tr);
                if (!string.IsNullOrEmpty(saveResult))
                    throw new Exception(saveResult);
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Saves a question and its answer against the job
        /// </summary>
        public static void SaveQuestionAndAnswer(int JobViewID, string Question, string Answer, int InsertedByID, SqlConnection cn, SqlTransaction tr) {
            try {
                using (var cmd = new SqlCommand("prINS_EHAJobViewQuestionAnswer", cn)) {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Transaction = tr;
                    cmd.Parameters.AddWithValue("@JobViewID", JobViewID);
                    cmd.Parameters.AddWithValue("@Question", Question);
                    cmd.Parameters.AddWithValue("@Answer", Answer == null ? (object)DBNull.Value : Answer);
                    cmd.Parameters.AddWithValue("@InsertedByID", InsertedByID);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes all questions and answers recorded against the job
        /// </summary>
        public static void DeleteQuestionAndAnswers(int JobViewID, SqlConnection cn, SqlTransaction tr) {
            try {
                using (var cmd = new SqlCommand("prDEL_EHAJobViewQuestionAnswerByJobID", cn)) {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Transaction = tr;
                    cmd.Parameters.AddWithValue("@JobViewID", JobViewID);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }
        #endregion

        #region Public Objects
        [Serializable]
        public class Workflow {

            public string JobType;
            public JobEvents JobEvent;
            public int JobID;
            public string JobNo;
            public string Title;
            public int StartNode;
            public string Suburb;
            public int ETA;
            public string MemberContact;
            public DateTime Creation;
            public bool Status;
            public int ID;
            public int InsertedByID;

            #region Extended Properties
            private int mClientID;
            private bool mRequiresJob;
            private string mClientCompany;
            private int? mJobTypeID;
            private ScriptMode mMode;
            private bool mCancel;

            public int ClientID {
                get { return mClientID; }
                set { mClientID = value; }
            }

            public bool RequiresJob {
                get { return mRequiresJob; }
                set { mRequiresJob = value; }
            }

            public string ClientCompany {
                get { return mClientCompany; }
                set { mClientCompany = value; }
            }

            public int? JobTypeID {
                get { return mJobTypeID; }
                set { mJobTypeID = value; }
            }

            public ScriptMode Mode {
                get { return mMode; }
                set { mMode = value; }
            }

            public bool CancelOnCancel {
                get { return mCancel; }
                set { mCancel = value; }
            }
            #endregion

            #region Constructors
            public Workflow() {
            }
            public Workflow(int workflowId) {
                this.ID = workflowId;
            }

            #endregion

            #region Public Methods

            public string Load() {
                string returnMessage = "";

                try {
                    int jobEventID;

                    using (var cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                        using (var cmd = new SqlCommand("prSEL_EHAScriptWorkflow", cn)) {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@ID", this.ID);
                            cmd.Connection.Open();
                            using (var dsrScriptData = cmd.ExecuteReader(CommandBehavior.CloseConnection)) {
                                while (dsrScriptData.Read()) {
                                    this.mJobTypeID = Information.IsDBNull(dsrScriptData["JobTypeID"]) ? null : (int?)dsrScriptData["JobTypeID"];
                                    this.JobType = Interaction.IIf(Information.IsDBNull(dsrScriptData["Code"]), "", dsrScriptData["Code"]).ToString();
                                    jobEventID = Information.IsDBNull(dsrScriptData["JobEvent"]) ? 0 : Convert.ToInt32(dsrScriptData["JobEvent"]);
                                    this.Status = Information.IsDBNull(dsrScriptData["Status"]) ? false : Convert.ToBoolean(dsrScriptData["Status"]);
                                    this.Title = Interaction.IIf(Information.IsDBNull(dsrScriptData["Title"]), "", dsrScriptData["Title"]).ToString();
                                    this.StartNode = Information.IsDBNull(dsrScriptData["StartNodeID"]) ? 0 : Convert.ToInt32(dsrScriptData["StartNodeID"]);
                                    if (Enum.IsDefined(typeof(JobEvents), jobEventID))
                                        this.JobEvent = ((JobEvents)(jobEventID));
                                    this.mClientID = Convert.ToInt32(Information.IsDBNull(dsrScriptData["ClientCompanyID"]) ? 0 : dsrScriptData["ClientCompanyID"]);
                                    this.mClientCompany = (Information.IsDBNull(dsrScriptData["ClientName"]) ? string.Empty : dsrScriptData["ClientName"]).ToString();
                                    this.mRequiresJob = Convert.ToBoolean(Information.IsDBNull(dsrScriptData["RequiresJob"]) ? false : dsrScriptData["RequiresJob"]);
                                    this.mCancel = Convert.ToBoolean(Information.IsDBNull(dsrScriptData["CancelJobOnCancelScript"]) ? false : dsrScriptData["CancelJobOnCancelScript"]);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    returnMessage = "Error loading script workflow : " + ex.Message;
                }
                return returnMessage;
            }

            public string SaveNew() {
                string returnMessage = "";

                try {
                    using (var cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                        using (var cmd = new SqlCommand("prINS_EHAScriptWorkflow", cn)) {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@StartNodeID", this.StartNode);
                            if (mJobTypeID.HasValue)
                                cmd.Parameters.AddWithValue("@JobType", mJobTypeID.Value);
                            else {
                                cmd.Parameters.AddWithValue("@JobType", DBNull.Value);
                            }
                            cmd.Parameters.AddWithValue("@JobEvent", this.JobEvent);
                            cmd.Parameters.AddWithValue("@Title", this.Title);
                            cmd.Parameters.AddWithValue("@Status", this.Status);
                            cmd.Parameters.AddWithValue("@InsertedBy", this.InsertedByID);
                            cmd.Parameters.AddWithValue("@RequiresJob", mRequiresJob);
                            cmd.Parameters.AddWithValue("@ClientID", mClientID);
                            cmd.Connection.Open();
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception ex) {
                    returnMessage = "Error saving new script : " + ex.Message;
                }
                return returnMessage;
            }
            public string SaveStartNode() {
                string returnMessage = "";

                try {
                    using (var cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                        using (var cmd = new SqlCommand("prUPD_EHAScriptWorkflowStartNode", cn)) {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@ID", this.ID);
                            cmd.Parameters.AddWithValue("@StartNodeID", this.StartNode);
                            cmd.Connection.Open();
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception ex) {
                    returnMessage = "Error updating the script starting step : " + ex.Message;
                }
                return returnMessage;
            }
            public DataTable GetNodeIDTitleList(int currentNodeID) {
                DataSet ds = new DataSet();
                using (var cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                    using (var cmd = new SqlCommand("prSEL_EHAWorkflowNodeListByRootNode", cn)) {
                        cmd.Connection.Open();
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@RootNodeID", this.StartNode);
                        cmd.Parameters.AddWithValue("@CurrentNodeID", currentNodeID);
                        using (var dap = new SqlDataAdapter(cmd)) {
                            dap.Fill(ds);
                        }
                    }
                }
                return ds.Tables[0];
            }
            #endregion
        }

        /// <summary>
        /// Class to hold data related to a workflow node and step.
        /// </summary>
        /// <remarks></remarks>
        [Serializable]
        public class WorkflowStep {

            #region Node Properties
            public int ID;
            public int LeftID;
            public int RightID;
            public int OtherID;
            public string Title;
            #endregion

            #region NodeData Properties
            public string Text;
            public bool IsDecision;
            public string DecisionLeftText;
            public string DecisionRightText;
            public string DecisionOtherText;
            public bool IsQuestion;
            public string Question;
            public bool IsResponse;
            public bool IsFormatVariable;
            public FormatVariables FormatVariable;
            public bool IsDescription;
            #endregion

            #region NodeDataResponseItem Properites
            public int NodeDataID;
            public DataTable dtResponseItems;
            #endregion

            #region Extended properties
            private CompleteActionTypes mActionID;
            private string mActionParam;

            /// <summary>
            /// Script Final Action 
            /// </summary>
            /// <value></value>
            /// <returns></returns>
            /// <remarks></remarks>
            public CompleteActionTypes CompleteActionID {
                get { return mActionID; }
                set { mActionID = value; }
            }
            /// <summary>
            /// Script Final Action Parameter (String Format)
            /// </summary>
            /// <value></value>
            /// <returns></returns>
            /// <remarks></remarks>
            public string CompleteActionParameter {
                get { return mActionParam; }
                set { mActionParam = value; }
            }
            /// <summary>
            /// Script Final Action Parameter (Integer Format).  Nothing if there is no Int format of this property.
            /// </summary>
            /// <value></value>
            /// <returns></returns>
            /// <remarks></remarks>
            public int? CompleteActionParamID {
                get {
                    int ret = 0;
                    int? resp;
                    if (int.TryParse(mActionParam, out ret))
                        resp = ret;
                    else {
                        resp = null;
                    }
                    return resp;
                }
            }
            #endregion

            #region Constructors
            /// <summary>
            /// Creates an instance of the WorkflowStep class for a specific step ID
            /// </summary>
            /// <param name="stepID">Specific Step ID to accociate with the class.</param>
            public WorkflowStep(int stepID) {
                ID = stepID;
            }

            /// <summary>
            /// Creates an instance of the WorkflowStep class for the specified Workflow
            /// </summary>
            /// <remarks></remarks>
            public WorkflowStep() {
                ID = 0;
            }
            #endregion

            #region Public Methods
            /// <summary>
            /// Loads the Step Node data from the database and populates the object for display purposes
            /// </summary>
            /// <remarks></remarks>
            public void Load() {

                try {
                    using (var cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                        using (var cmd = new SqlCommand("prSEL_EHAWorkflowNodeByID", cn)) {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@NodeID", this.ID);
                            cmd.Connection.Open();
                            using (var dsrNodeData = cmd.ExecuteReader(CommandBehavior.CloseConnection)) {
                                while (dsrNodeData.Read()) {
                                    this.LeftID = Information.IsDBNull(dsrNodeData["LeftID"]) ? 0 : Convert.ToInt32(dsrNodeData["LeftID"]);
                                    this.RightID = Information.IsDBNull(dsrNodeData["RightID"]) ? 0 : Convert.ToInt32(dsrNodeData["RightID"]);
                                    this.OtherID = Information.IsDBNull(dsrNodeData["OtherID"]) ? 0 : Convert.ToInt32(dsrNodeData["OtherID"]);
                                    this.Title = Interaction.IIf(Information.IsDBNull(dsrNodeData["NodeTitle"]), "", dsrNodeData["NodeTitle"]).ToString();
                                    this.Text = Interaction.IIf(Information.IsDBNull(dsrNodeData["Text"]), "", dsrNodeData["Text"]).ToString();
                                    this.IsDecision = Information.IsDBNull(dsrNodeData["IsDecision"]) ? false : Convert.ToBoolean(dsrNodeData["IsDecision"]);
                                    this.DecisionLeftText = Interaction.IIf(Information.IsDBNull(dsrNodeData["DecisionLeftText"]), "", dsrNodeData["DecisionLeftText"]).ToString();
                                    this.DecisionRightText = Interaction.IIf(Information.IsDBNull(dsrNodeData["DecisionRightText"]), "", dsrNodeData["DecisionRightText"]).ToString();
                                    this.DecisionOtherText = Interaction.IIf(Information.IsDBNull(dsrNodeData["DecisionOtherText"]), "", dsrNodeData["DecisionOtherText"]).ToString();
                                    this.IsQuestion = Information.IsDBNull(dsrNodeData["IsQuestion"]) ? false : Convert.ToBoolean(dsrNodeData["IsQuestion"]);
                                    this.Question = Interaction.IIf(Information.IsDBNull(dsrNodeData["Question"]), "", dsrNodeData["Question"]).ToString();
                                    this.IsFormatVariable = Information.IsDBNull(dsrNodeData["IsFormatVariable"]) ? false : Convert.ToBoolean(dsrNodeData["IsFormatVariable"]);
                                    int formatVariable = Information.IsDBNull(dsrNodeData["FormatVariable"]) ? 0 : Convert.ToInt32(dsrNodeData["FormatVariable"]);
                                    this.IsDescription = Information.IsDBNull(dsrNodeData["IsDescription"]) ? false : Convert.ToBoolean(dsrNodeData["IsDescription"]);
                                    this.mActionID = (CompleteActionTypes)(Convert.ToInt32(Information.IsDBNull(dsrNodeData["CompleteActionID"]) ? 0 : dsrNodeData["CompleteActionID"]));
                                    this.mActionParam = (Information.IsDBNull(dsrNodeData["CompleteActionParam"]) ? string.Empty : dsrNodeData["CompleteActionParam"]).ToString();
                                    this.NodeDataID = Information.IsDBNull(dsrNodeData["NodeDataID"]) ? 0 : Convert.ToInt32(dsrNodeData["NodeDataID"]);
                                    if (Enum.IsDefined(typeof(FormatVariables), formatVariable))
                                        this.FormatVariable = ((FormatVariables)(formatVariable));
                                }
                            }
                        }
                    }
                    dtResponseItems = GetResponseItems(ID);

                }
                catch (Exception ex) {
                    throw ex;
                }
            }

            /// <summary>
            /// Saves the current object
            /// </summary>
            /// <returns>Blank string if successful, exception message if not.</returns>
            /// <remarks></remarks>
            public string Save() {
                string returnMessage = "";
                int dataID = 0;
                try {
                    //Get the NodeData ID
                    using (var cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                        using (var cmd = new SqlCommand("prSEL_EHAWorkflowNodeByID", cn)) {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@NodeID", ID);
                            cmd.Connection.Open();
                            using (var dsrNodeData = cmd.ExecuteReader(CommandBehavior.CloseConnection)) {
                                while (dsrNodeData.Read()) {
                                    dataID = Information.IsDBNull(dsrNodeData["NodeDataID"]) ? 0 : Convert.ToInt32(dsrNodeData["NodeDataID"]);
                                }
                            }
                        }
                        //Save the Data
                        using (var cmd = new SqlCommand("prUPD_EHAWorkflowNodeData", cn)) {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@ID", dataID);
                            cmd.Parameters.AddWithValue("@IsDecision", IsDecision);
                            cmd.Parameters.AddWithValue("@IsDescription", IsDescription);
                            cmd.Parameters.AddWithValue("@IsQuestion", IsQuestion);
                            cmd.Parameters.AddWithValue("@IsFormatVariable", IsFormatVariable);
                            cmd.Parameters.AddWithValue("@Text", Text);
                            cmd.Parameters.AddWithValue("@Title", Title);
                            if (IsDecision) {
                                cmd.Parameters.AddWithValue("@LeftText", DecisionLeftText);
                                cmd.Parameters.AddWithValue("@RightText", DecisionRightText);
                                cmd.Parameters.AddWithValue("@OtherText", DecisionOtherText);
                            }
                            else {
                                cmd.Parameters.AddWithValue("@LeftText", DBNull.Value);
                                cmd.Parameters.AddWithValue("@RightText", DBNull.Value);
                                cmd.Parameters.AddWithValue("@OtherText", DBNull.Value);
                            }
                            if (IsFormatVariable)
                                cmd.Parameters.AddWithValue("@FormatVariable", (int)FormatVariable);
                            else {
                                cmd.Parameters.AddWithValue("@FormatVariable", DBNull.Value);
                            }
                            if (IsQuestion)
                                cmd.Parameters.AddWithValue("@Question", Question);
                            else {
                                cmd.Parameters.AddWithValue("@Question", DBNull.Value);
                            }
                            if (mActionID == 0)
                                cmd.Parameters.AddWithValue("@CompleteActionID", DBNull.Value);
                            else {
                                cmd.Parameters.AddWithValue("@CompleteActionID", mActionID);
                            }
                            if (String.IsNullOrEmpty(mActionParam))
                                cmd.Parameters.AddWithValue("@CompleteActionParam", DBNull.Value);
                            else
                                cmd.Parameters.AddWithValue("@CompleteActionParam", mActionParam);
                            cmd.Connection.Open();
                            cmd.ExecuteNonQuery();
                        }
                    }
                    SaveResponseItems(dtResponseItems);
                }
                catch (Exception ex) {
                    returnMessage = "Error updating script step : " + ex.Message;
                }
                return returnMessage;
            }

            /// <summary>
            /// Saves a new node and node data object with the values held in this object
            /// </summary>
            /// <param name="insertedByID">Inserting User ID</param>
            /// <returns>The new Node ID or 0</returns>
            /// <remarks></remarks>
            public int SaveNew(int insertedByID) {
                int dataID = 0;
                int nodeID = 0;
                try {
                    using (var cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                        //Save the Node Data first
                        using (var cmd = new SqlCommand("prINS_EHAWorkflowNodeData", cn)) {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@IsDecision", IsDecision);
                            cmd.Parameters.AddWithValue("@IsDescription", IsDescription);
                            cmd.Parameters.AddWithValue("@IsQuestion", IsQuestion);
                            cmd.Parameters.AddWithValue("@IsFormatVariable", IsFormatVariable);
                            cmd.Parameters.AddWithValue("@Text", Text);
                            cmd.Parameters.AddWithValue("@Title", Title);
                            if (IsDecision) {
                                cmd.Parameters.AddWithValue("@LeftText", DecisionLeftText);
                                cmd.Parameters.AddWithValue("@RightText", DecisionRightText);
                                cmd.Parameters.AddWithValue("@OtherText", string.IsNullOrEmpty(DecisionOtherText) ? (object)DBNull.Value : DecisionOtherText);
                            }
                            else {
                                cmd.Parameters.AddWithValue("@LeftText", DBNull.Value);
                                cmd.Parameters.AddWithValue("@RightText", DBNull.Value);
                                cmd.Parameters.AddWithValue("@OtherText", DBNull.Value);
                            }
                            if (IsFormatVariable)
                                cmd.Parameters.AddWithValue("@FormatVariable", (int)FormatVariable);
                            else {
                                cmd.Parameters.AddWithValue("@FormatVariable", DBNull.Value);
                            }
                            if (IsQuestion)
                                cmd.Parameters.AddWithValue("@Question", Question);
                            else {
                                cmd.Parameters.AddWithValue("@Question", DBNull.Value);
                            }
                            cmd.Parameters.AddWithValue("@Status", true);
                            cmd.Parameters.AddWithValue("@InsertedBy", insertedByID);
                            if (mActionID == 0)
                                cmd.Parameters.AddWithValue("@CompleteActionID", DBNull.Value);
                            else {
                                cmd.Parameters.AddWithValue("@CompleteActionID", mActionID);
                            }
                            if (String.IsNullOrEmpty(mActionParam))
                                cmd.Parameters.AddWithValue("@CompleteActionParam", DBNull.Value);
                            else
                                cmd.Parameters.AddWithValue("@CompleteActionParam", mActionParam);
                            var SQLParam1 = new SqlParameter("@NewDataID", SqlDbType.Int);
                            SQLParam1.Direction = ParameterDirection.Output;
                            cmd.Parameters.Add(SQLParam1);
                            cmd.Connection.Open();
                            cmd.ExecuteNonQuery();
                            dataID = Information.IsDBNull(SQLParam1.Value) ? 0 : Convert.ToInt32(SQLParam1.Value);
                            if (dataID != 0) {
                                //Now save the new node
                                cmd.Parameters.Clear();
                                cmd.CommandText = "prINS_EHAWorkflowNode";
                                cmd.Parameters.AddWithValue("@NodeDataID", dataID);
                                cmd.Parameters.AddWithValue("@LeftID", DBNull.Value);
                                cmd.Parameters.AddWithValue("@RightID", DBNull.Value);
                                cmd.Parameters.AddWithValue("@OtherID", DBNull.Value);
                                cmd.Parameters.AddWithValue("@InsertedBy", insertedByID);
                                cmd.Parameters.AddWithValue("@Status", true);
                                var SQLParam3 = new SqlParameter("@NewNodeID", SqlDbType.Int);
                                SQLParam3.Direction = ParameterDirection.Output;
                                cmd.Parameters.Add(SQLParam3);
                                cmd.ExecuteNonQuery();
                                nodeID = Information.IsDBNull(SQLParam3.Value) ? 0 : Convert.ToInt32(SQLParam3.Value);
                            }
                        }
                    }
                    //Set response items datatable
                    for (int i = 0; i <= dtResponseItems.Rows.Count - 1; i++) {
                        dtResponseItems.Rows[i]["NodeDataID"] = dataID;
                    }
                    SaveResponseItems(dtResponseItems);
                }
                catch (Exception ex) {
                    //Error Saving
                    throw ex;
                }
                return nodeID;
            }
            /// <summary>
            /// Deletes this step, its data and any descendent steps and data.
            /// </summary>
            /// <returns>blank string or exception message.<br />Note the currentID property is zeroed if successul</returns>
            /// <remarks></remarks>
            public string Delete() {
                string resp = "";
                try {
                    //Create the Orphans table
                    DataTable mNodeTable = EasyLinkGlobals.Functions.CreateForeignKeyList();


                    //Get all the nodes that will be deleted
                    //store the IDs and the Node Data ID in the table
                    using (var cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                        using (var cmdDescendants = new SqlCommand("prSEL_EHAWorkflowNodeDescendantsByID", cn)) {
                            cmdDescendants.CommandType = CommandType.StoredProcedure;
                            cmdDescendants.Parameters.AddWithValue("@ID", this.ID);
                            cmdDescendants.Connection.Open();
                            using (var dsrDescendants = cmdDescendants.ExecuteReader(CommandBehavior.CloseConnection)) {
                                while (dsrDescendants.Read()) {
                                    var nRow = mNodeTable.NewRow();
                                    nRow["ID"] = dsrDescendants["ID"];
                                    nRow["ForeignID"] = Information.IsDBNull(dsrDescendants["NodeDataID"])
                                                            ? 0
                                                            : Convert.ToInt32(dsrDescendants["NodeDataID"]);
                                    mNodeTable.Rows.Add(nRow);
                                }
                            }
                        }

                        //Get the parents of the rows in the Orphan table
                        //If the parents are in the orphans table then add them to a parent list.
                        //
                        //Remove out the links to the -objective- node
                        // Store the remaining orphans in a list for later processing
                        var lstRemove = new List<DataRow>();
                        using (var cmdParents = new SqlCommand("prSEL_EHAWorkflowNodeParentByID", cn)) {
                            cmdParents.CommandType = CommandType.StoredProcedure;
                            cmdParents.Parameters.Add("@OrphanList", SqlDbType.Structured);
                            cmdParents.Parameters["@OrphanList"].Value = mNodeTable;
                            cmdParents.Parameters.Add("@ID", SqlDbType.Int);
                            cmdParents.Connection.Open();
                            foreach (DataRow drRow in mNodeTable.Rows) {
                                if (Conversions.ToInteger(drRow["ID"]) != this.ID) {
                                    cmdParents.Parameters["@ID"].Value = drRow["ID"];
                                    int chkNodes = Convert.ToInt32(cmdParents.ExecuteScalar());
                                    if (chkNodes > 0) {
                                        lstRemove.Add(drRow);
                                    }
                                }
                            }
                            cmdParents.Connection.Close();
                        }

                        //At this point any orphans left in the Orphans table will be the descendants of the objective node that are exclusively orphans.
                        //Because they are all invalid now we need to search for all their children and remove them also from the orphans table.
                        //Due to a weird ADO.Net quirk we have to store the offending children in another list and remove them separately afterwards.
                        var lstOrphans = new List<DataRow>();
                        using (var cmdDescendants = new SqlCommand("prSEL_EHAWorkflowNodeDescendantsByID", cn)) {
                            cmdDescendants.CommandType = CommandType.StoredProcedure;
                            cmdDescendants.Parameters.Add("@ID", SqlDbType.Int);
                            cmdDescendants.Connection.Open();
                            foreach (DataRow orphanRow in lstRemove) {
                                cmdDescendants.Parameters["@ID"].Value = orphanRow["ID"];
                                using (var dsrDescendant = cmdDescendants.ExecuteReader()) {
                                    mNodeTable.Rows.Remove(orphanRow);
                                    while (dsrDescendant.Read()) {
                                        var Rows = mNodeTable.Select("ID = " + dsrDescendant["ID"]);
                                        //check to see if this is a removed row already
                                        foreach (var objRow in Rows) {
                                            if (objRow.RowState != DataRowState.Deleted)
                                                lstOrphans.Add(objRow);
                                        }
                                    }
                                }
                            }
                            cmdDescendants.Connection.Close();
                            mNodeTable.AcceptChanges();
                        }

                        //Remove the identified rows
                        foreach (var orphanRow in lstOrphans) {
                            mNodeTable.Rows.Remove(orphanRow);
                        }
                        mNodeTable.AcceptChanges();

                        using (var cmdRemove = new SqlCommand("prDEL_EHAWorkflowNode", cn)) {
                            cmdRemove.CommandType = CommandType.StoredProcedure;
                            cmdRemove.Parameters.Add("@NodeList", SqlDbType.Structured);
                            cmdRemove.Parameters["@NodeList"].Value = mNodeTable;
                            cmdRemove.Connection.Open();
                            cmdRemove.ExecuteNonQuery();
                        }
                    }
                    ID = 0;
                }
                catch (Exception ex) {
                    resp = "Error deleting script steps : " + ex.Message;
                }
                return resp;
            }

            public static string UpdateNodeIDs(int id, int leftID, int rightID, int otherID) {
                string retResult = "";
                try {
                    using (var cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                        using (var cmd = new SqlCommand("prUPD_EHAWorkflowNode", cn)) {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@ID", id);
                            if (leftID == 0)
                                cmd.Parameters.AddWithValue("@LeftID", DBNull.Value);
                            else {
                                cmd.Parameters.AddWithValue("@LeftID", leftID);
                            }
                            if (rightID == 0)
                                cmd.Parameters.AddWithValue("@RightID", DBNull.Value);
                            else {
                                cmd.Parameters.AddWithValue("@RightID", rightID);
                            }
                            if (otherID == 0)
                                cmd.Parameters.AddWithValue("@OtherID", DBNull.Value);
                            else {
                                cmd.Parameters.AddWithValue("@OtherID", otherID);
                            }
                            cmd.Connection.Open();
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception ex) {
                    retResult = "Error updating step relationships : " + ex.Message;
                }
                return retResult;
            }

            public static bool CheckOrphan(int parentID, int RightID) {
                bool retValue = true;

                try {
                    using (var cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                        using (var cmd = new SqlCommand("prSEL_EHAWorkflowNodeByParentID", cn)) {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@ParentID", parentID);
                            cmd.Parameters.AddWithValue("@ChildID", RightID);
                            cmd.Connection.Open();
                            using (var dsrOrphan = cmd.ExecuteReader(CommandBehavior.CloseConnection)) {
                                while (dsrOrphan.Read()) {    //If a row is returned, then this is a valid link and the orphan status is false
                                    retValue = false;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    retValue = false;
                    throw ex;
                }
                return retValue;
            } 
            #endregion
        }

        [Serializable]
        public class StepAction {

            public int ParentID;

            public WorkflowStep wfStep;

            public string Description;
            public bool LeftVal;
            public bool RightVal;
            public bool OtherVal;

            /// <summary>
            /// Constructor to create an instance of the StepAction class.
            /// </summary>
            /// <param name="workflowStep">WorkflowStep Class representing the current step in the workflow</param>
            /// <param name="parentID">ID of the parent node</param>
            /// <remarks></remarks>
            public StepAction(WorkflowStep workflowStep, int parentID) {
                ParentID = parentID;
                wfStep = workflowStep;
            }
        }
        
        /// <summary>
        /// Event Arguments object for the user script completed event
        /// </summary>
        public class UserScriptCompletedEventArgs : EventArgs {
            public int JobID;
            public JobEvents JobEvent;
            public CompleteActionTypes CompleteActionID;
            public List<AuditNote> AuditNotes;
            public int ClientCompanyID;

            private string mActionParam;
            private bool mParamIsInt;
            private int mParamID;

            public bool CompleteActionParameterIsInteger {
                get { return mParamIsInt; }
            }

            public string CompleteActionParameter {
                get { return mActionParam; }
            }

            public int CompleteActionParameterID {
                get { return mParamID; }
            }

            /// <summary>
            /// Creates an instance of the UserScriptCompletedEventArgs class
            /// </summary>
            /// <param name="jobID">ID of the Job that completed the quote</param>
            /// <param name="actionID">ID of the Completed action</param>
            /// <param name="actionParam">Value of teh completed action</param>
            /// <param name="jobEvent">Event type</param>
            /// <param name="notes">Notes to append to the job</param>
            /// <remarks></remarks>
            public UserScriptCompletedEventArgs(int jobID, CompleteActionTypes actionID, string actionParam, JobEvents jobEvent, List<AuditNote> notes, int clientID) {
                JobID = jobID;
                JobEvent = jobEvent;
                AuditNotes = notes;
                CompleteActionID = actionID;
                mActionParam = actionParam;
                mParamID = 0;
                if (int.TryParse(mActionParam, out mParamID)) {
                    mParamIsInt = true;
                }
                else {
                    mParamIsInt = false;
                }
                ClientCompanyID = clientID;
            }
        }

        /// <summary>
        /// A note to be recorded against a job
        /// </summary>
        [Serializable]
        public class AuditNote {
            private string mNoteText;
            private EasyLinkGlobals.Enums.JobNoteTypes mNoteType;
            private string mUserName;

            public string NoteText {
                get { return mNoteText; }
                set { mNoteText = value; }
            }

            public EasyLinkGlobals.Enums.JobNoteTypes NoteType {
                get { return mNoteType; }
                set { mNoteType = value; }
            }

            public string NoteCreatedBy {
                get { return mUserName; }
                set { mUserName = value; }
            }

            public AuditNote() {
            }

            public AuditNote(string note, EasyLinkGlobals.Enums.JobNoteTypes type, string userName) {
                mNoteText = note;
                mNoteType = type;
                mUserName = userName;
            }
        }
        #endregion

        #region Private objects
        #region Navigation Helper object
        [Serializable]
        public class NavHelper {
            private bool isNew;
            private int ID;         //Root node
            private int nodeStep;   //Min 1 not tied to node ID
            private int max;        //Max Branch
            public int BranchMax;   //Max Branch - Zero indexed (minus 1) is actual number of steps.  Eg. 0 = no steps, 1 = one step
            public bool IsRefined;  //Checks that this is current for this step/location in the flow chart otherwise we may need to refine it.
            public bool ShouldRefine; //Executed if Part finished task and not already refined.

            [Serializable]
            public class NavRecord {
                public int ID;
                public int TreeLevel;
            }

            public List<NavRecord> Tree;

            public int RootID {
                get { return ID; }
                set { ID = value; }
            }
            public int CurrentStep {
                get { return nodeStep; }
                set { nodeStep = value; }
            }
            public int MaxStep {
                get { return max; }
                set { max = value; }
            }
            public NavHelper(int rootID) {
                RootID = rootID;
                isNew = false;
                Tree = new List<NavRecord>();
                IsRefined = false;
            }

            public string GetNavText() {
                string returnText = "";
                if (isNew)
                    returnText = "*";
                if (IsRefined)
                    return string.Format("Step {0} of {1}({2})", CurrentStep, BranchMax, MaxStep) + returnText;
                else {
                    return string.Format("Step {0} of {1}", CurrentStep, MaxStep) + returnText;
                }
            }

            public string Load() {
                string retResult = "";

                try {
                    Tree.Clear();
                    using (var cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                        using (var cmd = new SqlCommand("prSEL_EHAWorkflowNodeTreeLevel", cn)) {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@ID", RootID);
                            cmd.Connection.Open();
                            using (var dsr = cmd.ExecuteReader(CommandBehavior.CloseConnection)) {
                                while (dsr.Read()) {
                                    var treeNode = new NavRecord();
                                    treeNode.ID = Convert.ToInt32(dsr["ID"]);
                                    treeNode.TreeLevel = Convert.ToInt32(dsr["TreeLevel"]);
                                    Tree.Add(treeNode);
                                }
                            }
                        }
                    }
                    ShouldRefine = false;
                    IsRefined = false;
                    SetCurrentStep(ID);
                }
                catch (Exception ex) {
                    retResult = "Error loading the navigation helper : " + ex.Message;
                }
                return retResult;
            }

            public void SetCurrentStep(int nodeID) {
                try {
                    CurrentStep = Tree.FirstOrDefault(x => x.ID == nodeID).TreeLevel;
                    MaxStep = Tree.Max(t => t.TreeLevel);
                    isNew = false;
                    IsRefined = false;
                }
                catch (Exception ex) {
                    //Unexpected error
                    throw ex;
                }
            }

            public string RefineMax(int nodeID) {
                string retResult;
                retResult = "";
                try {
                    //refine the branch max
                    int preBranch = Tree.FirstOrDefault(t => t.ID == nodeID).TreeLevel;
                    var refineTree = new List<NavRecord>();
                    int postBranch;
                    using (var cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                        using (var cmd = new SqlCommand("prSEL_EHAWorkflowNodeTreeLevel", cn)) {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@ID", nodeID);
                            cmd.Connection.Open();
                            using (var dsr = cmd.ExecuteReader(CommandBehavior.CloseConnection)) {
                                while (dsr.Read()) {
                                    var treeNode = new NavRecord();
                                    treeNode.ID = Convert.ToInt32(dsr["ID"]);
                                    treeNode.TreeLevel = Convert.ToInt32(dsr["TreeLevel"]);
                                    refineTree.Add(treeNode);
                                }
                            }
                        }
                    }
                    postBranch = refineTree.Max(t => t.TreeLevel);
                    BranchMax = preBranch + postBranch - 1;
                    if (BranchMax == MaxStep) {
                        IsRefined = false;
                        ShouldRefine = false;
                    }
                    else {
                        IsRefined = true;
                    }
                }
                catch (Exception ex) {
                    retResult = "Error refining the maximum branch depth : " + ex.Message;
                }
                return retResult;
            }

            public void CreatingNewStep() {
                CurrentStep += 1;
                MaxStep += 1;
                isNew = true;
                if (IsRefined) {
                    BranchMax += 1;
                }
            }
        } 
        #endregion
        #endregion
    }
}
