using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using EasyLinkGlobals;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace EasyLinkBusiness.JobData
{
    public class JobList
    {
        private static string[] ScheduledColumns = new string[] {"", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday"};
        public JobList()
        {
        }

        public static List<EasyLinkListItem> GetJobListStatus(bool onlyGetActive, bool onlyGetViewable)
        {
            var result = new List<EasyLinkListItem>();

            using (var con = new SqlConnection(DatabaseCore.EasyBuild))
            using (var cmd = new SqlCommand("prSEL_MenuEHAJobViewStatus", con))
            {
                cmd.CommandType = CommandType.StoredProcedure;

                if (onlyGetActive)
                    cmd.Parameters.AddWithValue("@Status", true);
                if (onlyGetViewable)
                    cmd.Parameters.AddWithValue("@Viewable", true);

                cmd.Connection.Open();

                using (var rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                {
                    while (rdr.Read())
                        result.Add(new EasyLinkListItem(Interaction.IIf(Information.IsDBNull(rdr["ID"]), 0, rdr["ID"]).ToString(), Interaction.IIf(Information.IsDBNull(rdr["Description"]), string.Empty, rdr["Description"]).ToString()));
                }
            }
            return result;
        }

        public static string GetJobGridSelect(int Status, string Keyword, int userID, EasyLinkGlobals.Enums.JobListModes mode, int? clientFilterValue, int? jobTypeGroupFilterValue = null, bool UseMappedClientListIfAvailable = false)
        {
            if (mode == EasyLinkGlobals.Enums.JobListModes.AllJobsDetailMode)
                return string.Format("SELECT {0} FROM vw_EHAJobList jv {1} {2}", BuildFieldList(), "INNER JOIN (SELECT j.EasyBuildID AS EBID, ISNULL(j.job_no,'') + ' ' + ISNULL(jd.ProjectID,'') + ' ' + ISNULL(j.CallerName,'') + ' ' + ISNULL(j.address,'') + ' ' + ISNULL(j.suburb,'') + ' ' + ISNULL(j.Member_No,'') AS FieldSearch FROM EHAJobView j LEFT JOIN JobDetails jd ON jd.ID = j.EasyBuildID) AS Results ON Results.EBID = jv.JobID ", BuildWhereClause2(Status, Keyword, userID, clientFilterValue, jobTypeGroupFilterValue, UseMappedClientListIfAvailable));
            else if (Status == (int)EasyLinkGlobals.Enums.JobListStatuses.Held)
                return string.Format("SELECT {0} FROM vw_EHAJobListHeld jv {1} {2}", BuildFieldList(), string.Empty, BuildWhereClause2(Status, Keyword, userID, clientFilterValue, jobTypeGroupFilterValue));
            else
                return string.Format("SELECT {0} FROM vw_EHAJobList jv {1} {2}", BuildFieldList(), string.Empty, BuildWhereClause2(Status, Keyword, userID, clientFilterValue, jobTypeGroupFilterValue, UseMappedClientListIfAvailable));
        }

        public static DataTable GetScheduledJobList(List<int> statuses, bool GetTodayOnly, int? clientID, int? vendorID)
        {
            DataTable statusKeyList = GetStatusKeyList(statuses);
            return GetScheduledJobList(statusKeyList, GetTodayOnly, null, null, clientID, vendorID);
        }

        public static DataTable GetScheduledJobList(DateTime selectedDate, int? clientID, int? vendorID)
        {
            DataTable statusKeyList = GetAllActiveStatusKeyList();
            return GetScheduledJobList(statusKeyList, false, selectedDate, null, clientID, vendorID);
        }

        public static DataTable GetScheduledJobList(DateTime selectedDate, int selectedTimeslotID, int? clientID, int? vendorID)
        {
            DataTable statusKeyList = GetAllActiveStatusKeyList();
            return GetScheduledJobList(statusKeyList, false, selectedDate, selectedTimeslotID, clientID, vendorID);
        }

        private static DataTable GetScheduledJobList(DataTable status, bool getTodayOnly, DateTime? selectDate, int? selectTimeslotID, int? clientID, int? vendorID)
        {
            // First get the JOB data.
            DataTable jobData = LoadJobData(getTodayOnly, status, selectDate, selectTimeslotID, clientID, vendorID);

            // ..then the status data..
            var jobIdList = GetJobsKeyList(jobData);
            ReconfigureJobDT(ref jobData);
            DataTable statusData = GetJobStatusValues(jobIdList);

            // ..and finally join the two datatables.
            DataTable jobStatusTimestamps = PivotStatusData(statusData, jobIdList);
            JoinDataTables(ref jobData, jobStatusTimestamps);
            jobData.AcceptChanges();

            return jobData;
        }

        private static DataTable GetStatusKeyList(List<int> statuses)
        {
            DataTable keyList = EasyLinkGlobals.Functions.CreateKeyList();
            foreach (int item in statuses)
            {
                int s = item;
                DataRow r = keyList.NewRow();
                r["ID"] = s;
                keyList.Rows.Add(r);
            }
            keyList.AcceptChanges();

            return keyList;
        }

        private static DataTable GetAllActiveStatusKeyList()
        {
            DataTable keyList = EasyLinkGlobals.Functions.CreateKeyList();

            DataRow r = keyList.NewRow();
            r["ID"] = 5;
            keyList.Rows.Add(r);

            r = keyList.NewRow();
            r["ID"] = 6;
            keyList.Rows.Add(r);

            r = keyList.NewRow();
            r["ID"] = 7;
            keyList.Rows.Add(r);

            r = keyList.NewRow();
            r["ID"] = 8;
            keyList.Rows.Add(r);

            r = keyList.NewRow();
            r["ID"] = 9;
            keyList.Rows.Add(r);

            r = keyList.NewRow();
            r["ID"] = 10;
            keyList.Rows.Add(r);

            r = keyList.NewRow();
            r["ID"] = 16;
            keyList.Rows.Add(r);

            r = keyList.NewRow();
            r["ID"] = 17;
            keyList.Rows.Add(r);

            return keyList;
        }

        private static DataTable LoadJobData(bool GetTodayOnly, DataTable keyList, DateTime? selectedDate, int? selectedTimeslotID, int? clientID, int? vendorID)
        {
            var ds = new DataSet();

            using (var con = new SqlConnection(DatabaseCore.EasyBuild))
            using (var cmd = new SqlCommand("prSEL_EHAJobViewScheduled", con))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection.Open();

                var list = new SqlParameter("@Status", SqlDbType.Structured);
                list.Value = keyList;
                cmd.Parameters.Add(list);

                cmd.Parameters.AddWithValue("@TodayOnly", GetTodayOnly);
                
                if (selectedDate.HasValue)
                    cmd.Parameters.AddWithValue("@SelectedDate", selectedDate.Value);
                if (selectedTimeslotID.HasValue)
                    cmd.Parameters.AddWithValue("@SelectedTimeslotID", selectedTimeslotID.Value);
                if (clientID.HasValue)
                    cmd.Parameters.AddWithValue("@ClientID", clientID.Value);
                if (vendorID.HasValue)
                    cmd.Parameters.AddWithValue("@VendorID", vendorID.Value);

                using (var da = new SqlDataAdapter(cmd))
                {
                    da.Fill(ds);
                }
            }

            return ds.Tables[0];
        }

        private static DataTable GetJobsKeyList(DataTable dt)
        {
            DataTable resultList = EasyLinkGlobals.Functions.CreateKeyList();

            foreach (DataRow row in dt.Rows)
            {
                if (Information.IsDBNull(row["ID"]) == false)
                {
                    DataRow r = resultList.NewRow();
                    r["ID"] = row["ID"];
                    resultList.Rows.Add(r);
                }
            }

            resultList.AcceptChanges();
            return resultList;
        }

        // Accepts a list of Job IDs, returns a DataTable of the job status values for those jobs.
        protected internal static DataTable GetJobStatusValues(DataTable jobList)
        {
            var ds = new DataSet();

            using (var con = new SqlConnection(DatabaseCore.EasyBuild))
            using (var cmd = new SqlCommand("prSEL_EHAJobViewStatus", con))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection.Open();

                var list = new SqlParameter("@JobList", SqlDbType.Structured);
                list.Value = jobList;
                cmd.Parameters.Add(list);
                
                using (var da = new SqlDataAdapter(cmd))
                {
                    da.Fill(ds);
                }
            }

            return ds.Tables[0];
        }

        private static void ReconfigureJobDT(ref DataTable dt)
        {
            dt.Columns.Add(new DataColumn("Reg_DT", typeof(DateTime)));
            dt.Columns.Add(new DataColumn("QRq_DT", typeof(DateTime)));
            dt.Columns.Add(new DataColumn("QRc_DT", typeof(DateTime)));
            dt.Columns.Add(new DataColumn("Qpr_DT", typeof(DateTime)));
            dt.Columns.Add(new DataColumn("Sch_DT", typeof(DateTime)));
            dt.Columns.Add(new DataColumn("Arr_DT", typeof(DateTime)));
            dt.Columns.Add(new DataColumn("Act_DT", typeof(DateTime)));
            dt.Columns.Add(new DataColumn("Tvl_DT", typeof(DateTime)));
        }

        private static DataTable PivotStatusData(DataTable statusTimestamps, DataTable jobIDList)
        {
            DataTable result = BuildStatusPivotDTSchema();

            foreach (DataRow item in jobIDList.Rows)
            {
                DataRow r = result.NewRow();
                r["JobID"] = item["ID"];
                result.Rows.Add(r);
            }

            foreach (DataRow row in result.Rows)
            {
                if (Information.IsDBNull(row["JobID"]) == false)
                {
                    int i = 1;
                    do
                    {
                        string filter = "JobID = " + Conversions.ToString(Conversions.ToInteger(row["JobID"])) + " and StatusID = " + Conversions.ToString(i + 4);
                        var ts = (DateTime?)GetData(statusTimestamps, filter, "Happened");
                        if (ts.HasValue)
                            row[i] = ts.Value;
                        else
                            row[i] = DBNull.Value;
                        i = checked(i + 1);
                    }
                    while (i <= 6);
                }
            }
            return result;
        }

        private static void JoinDataTables(ref DataTable jobData, DataTable Statuses)
        {
            foreach (DataRow row1 in jobData.Rows)
            {
                DataRow[] selectedStatusRows = Statuses.Select("JobID = " + Conversions.ToString(Conversions.ToInteger(row1["ID"])));

                if (selectedStatusRows.Count() > 0)
                {
                    row1["Reg_DT"] = RuntimeHelpers.GetObjectValue(selectedStatusRows[0]["Reg_DT"]);
                    row1["QRq_DT"] = RuntimeHelpers.GetObjectValue(selectedStatusRows[0]["QRq_DT"]);
                    row1["QRc_DT"] = RuntimeHelpers.GetObjectValue(selectedStatusRows[0]["QRc_DT"]);
                    row1["Qpr_DT"] = RuntimeHelpers.GetObjectValue(selectedStatusRows[0]["Qpr_DT"]);
                    row1["Sch_DT"] = RuntimeHelpers.GetObjectValue(selectedStatusRows[0]["Sch_DT"]);
                    row1["Arr_DT"] = RuntimeHelpers.GetObjectValue(selectedStatusRows[0]["Arr_DT"]);
                    row1["Act_DT"] = RuntimeHelpers.GetObjectValue(selectedStatusRows[0]["Act_DT"]);
                    row1["Tvl_DT"] = RuntimeHelpers.GetObjectValue(selectedStatusRows[0]["Tvl_DT"]);
                }
            }
        }

        private static DataTable BuildStatusPivotDTSchema()
        {
            var dt = new DataTable();
            dt.Columns.Add(new DataColumn("JobID", typeof(int)));

            ReconfigureJobDT(ref dt);

            return dt;
        }

        public static DataTable GetWeeklyScheduledJobs(DateTime startDate, int? clientID, int? vendorID)
        {
            DataTable data = GetWeeklyScheduledJobData(startDate, clientID, vendorID);
            data = PivotJobData(data);
            return data;
        }

        private static DataTable GetWeeklyScheduledJobData(DateTime startDate, int? clientID, int? vendorID)
        {
            var ds = new DataSet();

            using (var con = new SqlConnection(DatabaseCore.EasyBuild))
            using (var cmd = new SqlCommand("prSEL_EHAJobViewScheduledByTimeslot", con))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection.Open();
                cmd.Parameters.AddWithValue("@StartDate", startDate);
                if (clientID.HasValue)
                    cmd.Parameters.AddWithValue("@ClientID", clientID.Value);
                if (vendorID.HasValue)
                    cmd.Parameters.AddWithValue("@VendorID", vendorID.Value);

                using (var da = new SqlDataAdapter(cmd))
                {
                    da.Fill(ds);
                }
            }

            return ds.Tables[0];
        }

        // Needed because we need to pivot the data to display the day columns.
        // Also, the view doesn't account for all the open timeslots, so we filter the resultset so that only the available timeslots are displayed.
        private static DataTable PivotJobData(DataTable rawData)
        {
            DataTable result = BuildPivotDTSchema();
            DataTable timeslots = EasyLinkBusiness.AdminData.TimeSlot.GetTimeSlotDT(true);

            var timeslotList = new List<EasyLinkListItem>();

            foreach (DataRow r in timeslots.Rows)
                timeslotList.Add(new EasyLinkListItem(r["ID"].ToString(), EasyLinkGlobals.Functions.FormatTimespan(r["StartTimeSpan"] != null ? (TimeSpan)r["StartTimeSpan"] : TimeSpan.Zero, "h:mm tt") + " - " + EasyLinkGlobals.Functions.FormatTimespan(r["EndTimeSpan"] != null ? (TimeSpan)r["EndTimeSpan"] : TimeSpan.Zero, "h:mm tt")));

            foreach (var item in timeslotList)
            {
                if (item.Value != string.Empty)
                {
                    DataRow r = result.NewRow();
                    r["TimeSlot"] = item.Text;
                    r["ID"] = Conversions.ToInteger(item.Value);

                    // Build the days
                    int i = 1;
                    do
                    {
                        string filter = "AppointmentTimeslotID = " + item.Value + " and DayValue = " + (i == 7 ? 0 : i).ToString();
                        r[ScheduledColumns[i]] = Conversions.ToInteger(GetData(rawData, filter, "Jobs"));
                        i = checked(i + 1);
                    }
                    while (i <= 7);
                    result.Rows.Add(r);
                }
            }
            return result;
        }

        private static object GetData(DataTable dt, string filter, string fieldName)
        {
            var result = dt.Select(filter);
            var values = result.Select(x => x.Field<object>(fieldName)).ToArray();
            if (values.Count() == 0)
                return null;
            else
                return values.Max();
        }

        private static DataTable BuildPivotDTSchema()
        {
            var dt = new DataTable();

            dt.Columns.Add(new DataColumn("ID", typeof(int)));

            var col = new DataColumn("TimeSlot", typeof(string));
            dt.Columns.Add(col);

            int i = 1;
            do
            {
                dt.Columns.Add(new DataColumn(ScheduledColumns[i], typeof(int)));
                i = checked(i + 1);
            }
            while (i <= 7);

            return dt;
        }

        private static string BuildFieldList()
        {
            var fieldString = new StringBuilder();

            foreach (string fld in EasyLinkGlobals.Enums.JobListConsts.Fields)
                fieldString.Append("jv." + fld + ", ");

            fieldString.Remove(fieldString.Length - 2, 2);

            return fieldString.ToString();
        }

        public enum jobListSearchType
        {
            None = 1,
            Receipt = 2,
            Order = 3
        }

        public class SniffResult
        {
            public SniffResult()
            {
            }

            public jobListSearchType searchType { get; set; }
            public string searchTerm { get; set; }
        }

        // Sniff to see if we match a pattern. If so, return the associated search type.
        private static SniffResult SniffTextSearch(string keyword)
        {
            SniffResult rval = new SniffResult();

            rval = TestForKeywordSearch(keyword, "(:)", "rcpt", jobListSearchType.Receipt);

            if (rval.searchType == jobListSearchType.None)
                rval = TestForKeywordSearch(keyword, "(:)", "ord", jobListSearchType.Order);

            return rval;
        }

        // Test for a specific keyword search.
        private static SniffResult TestForKeywordSearch(string valueUnderTest, string delimeterPattern, string searchPattern, jobListSearchType searchType)
        {
            SniffResult result = new SniffResult();

            result.searchType = jobListSearchType.None;

            if (string.IsNullOrWhiteSpace(valueUnderTest) == false)
            {
                string[] parutil = Regex.Split(valueUnderTest, delimeterPattern);

                if (parutil.Count() > 2)
                    if (string.IsNullOrWhiteSpace(parutil[0]) == false)
                    {
                        string searchValue = parutil[0].Replace(" ", "");

                        if (searchValue.Equals(searchPattern, StringComparison.CurrentCultureIgnoreCase))
                        {
                            result.searchType = searchType;
                            result.searchTerm = string.Empty;

                            // Append the Values together, so that rcpt:abc:123 will return 'abc:123'
                            for (int i = 2; i <= (parutil.Count() - 1); i++)
                                result.searchTerm = result.searchTerm + parutil[i];
                            result.searchTerm = result.searchTerm.Trim();
                        }
                    }
            }
            return result;
        }

        private static string BuildWhereClause2(int Status, string Keyword, int userID, int? clientFilter, int? jobTypeGroupFilterValue = null, bool UseMappedClientListIfAvailable = false)
        {
            var mapSvc = new Utilities.ClientMappingServiceHelper();
            var clientIDs = new List<int>();
            if (clientFilter != null)
            {
                clientIDs = mapSvc.getMappedClients(userID, clientFilter.Value);
            }

            string keywordWhereClause = string.Empty;
            string statusWhereClause = string.Empty;
            string jobTypeGroupWhereClause = string.Empty;
            bool hasKeywordSearchPattern = false;

            if (string.IsNullOrEmpty(Keyword) == false)
            {
                SniffResult keywordSearchResult = SniffTextSearch(Keyword);

                switch (keywordSearchResult.searchType)
                {
                    case jobListSearchType.None:
                        {
                            keywordWhereClause = BuildKeywordSearch(Keyword);
                            break;
                        }

                    case jobListSearchType.Receipt:
                        {
                            hasKeywordSearchPattern = true;
                            keywordWhereClause = "   ID IN (SELECT JobID FROM PaymentGatewayTransaction WITH (NOLOCK) WHERE ReceiptNo=" + EasyLinkGlobals.Functions.EscapeAndSurroundInSingleQuotes(keywordSearchResult.searchTerm, false) + " ) ";
                            break;
                        }

                    case jobListSearchType.Order:
                        {
                            hasKeywordSearchPattern = true;
                            int orderID;
                            int.TryParse(keywordSearchResult.searchTerm, out orderID);
                            keywordWhereClause = "   ID IN (SELECT ID FROM EHAJobView WITH (NOLOCK) WHERE EasyBuildID=" + orderID.ToString() + ") ";
                            break;
                        }
                }
            }

            string vendorFilter = string.Empty;
            if (clientIDs.Count > 0)
            {
                if (UseMappedClientListIfAvailable)
                    vendorFilter = BuildVendorClientFilter(userID, clientIDs);
                else
                    // Changed from clientIDs to clientFilter as we no longer want to do mapped searches BCS if we are doing them
                    // then the client dropdown is always single client selection
                    vendorFilter = BuildVendorClientFilter(userID, clientFilter);
            }
            else
                vendorFilter = BuildVendorClientFilter(userID, clientFilter);

            if (string.IsNullOrEmpty(vendorFilter) == false)
                if (string.IsNullOrEmpty(keywordWhereClause) == false)
                    keywordWhereClause += " AND " + vendorFilter;
                else
                    keywordWhereClause = vendorFilter;

            if (hasKeywordSearchPattern == false)
            {
                string extraStatusClause = string.Empty;

                if (Status == (int)Enums.JobListStatuses.Held)
                {
                    if (!(clientFilter != null && clientFilter > 0))
                        extraStatusClause = " OR (jv.JobTypeID = -1 AND jv.StatusID = " + ((int)Enums.JobListStatuses.Received).ToString() + " AND DATEDIFF(hour, jv.JRCVD_DateTime, GETDATE()) >= 24)";
                }
                else if (Status == (int)Enums.JobListStatuses.Qoted)
                    extraStatusClause = "";
                else
                    extraStatusClause = " AND JobTypeID <> -1";

                if (jobTypeGroupFilterValue != null)
                    jobTypeGroupWhereClause = " JobTypeID IN (SELECT ID FROM MenuEHAJobType WITH (NOLOCK) WHERE JobTypeGroupID = " + jobTypeGroupFilterValue.Value.ToString() + ") ";

                if (Status > 0 & string.IsNullOrEmpty(keywordWhereClause))
                    statusWhereClause = "WHERE (jv.StatusID = " + Conversions.ToString(Status) + extraStatusClause + ")";
                else if (Status > 0 & string.IsNullOrEmpty(keywordWhereClause) == false)
                    statusWhereClause = "WHERE " + keywordWhereClause + " AND (jv.StatusID = " + Conversions.ToString(Status) + extraStatusClause + ")";
                else if (string.IsNullOrEmpty(keywordWhereClause) == false)
                    statusWhereClause = "WHERE " + keywordWhereClause + extraStatusClause;

                if (string.IsNullOrEmpty(jobTypeGroupWhereClause) == false)
                {
                    if (string.IsNullOrEmpty(statusWhereClause))
                        statusWhereClause = "WHERE ";
                    else
                        statusWhereClause += " AND ";
                    statusWhereClause += jobTypeGroupWhereClause;
                }
            }
            else
                statusWhereClause = "WHERE " + keywordWhereClause;

            return statusWhereClause;
        }

        public static string GetExportSelect()
        {
            return "prSEL_EHAJobExport";
        }

        private static string BuildKeywordSearch(string KeywordSearch)
        {
            string[] words;
            int i;
            string wordVal;
            string searchString = "";

            if (string.IsNullOrEmpty(KeywordSearch) == false)
            {
                words = KeywordSearch.Split(' ');

                for (i = 0; i <= words.Length - 1; i++)
                {
                    wordVal = EasyLinkGlobals.Functions.EscapeAndSurroundInSingleQuotes("%" + words[i].ToString() + "%", false);
                    if (string.IsNullOrEmpty(searchString) == false)
                        searchString += " AND ";

                    searchString += " (Results.FieldSearch like " + wordVal + ")";
                }

                if (string.IsNullOrEmpty(searchString) == false)
                    searchString = "(" + searchString + ")";
            }

            return searchString;
        }

        private static string BuildVendorClientFilter(int userID, int? clientFilter)
        {
            string vendorClientFilter = "";
            int userClientID = 0;
            int userVendorID = 0;

            if (ApplicationServices.PermissionAS.GetUserVendorClient(userID, ref userVendorID, ref userClientID))
            {
                if (userVendorID != 0)
                    vendorClientFilter = "(jv.VendorID = " + userVendorID.ToString() + ")";
                if (userClientID != 0)
                {
                    if (string.IsNullOrEmpty(vendorClientFilter))
                        vendorClientFilter = "(jv.ClientCompanyID = " + userClientID.ToString() + ")";
                    else
                        vendorClientFilter += " AND (jv.ClientCompanyID = " + userClientID.ToString() + ")";
                }
            }

            if (clientFilter != null & userClientID == 0)
            {
                if (string.IsNullOrEmpty(vendorClientFilter))
                    vendorClientFilter = "(jv.ClientCompanyID = " + clientFilter.Value.ToString() + ")";
                else
                    vendorClientFilter += " AND (jv.ClientCompanyID = " + clientFilter.Value.ToString() + ")";
            }

            if (clientFilter != null & userClientID > 0)
            {
                vendorClientFilter = "";
                if (userVendorID != 0)
                    vendorClientFilter = "(jv.VendorID = " + userVendorID.ToString() + ")";

                if (string.IsNullOrEmpty(vendorClientFilter))
                    vendorClientFilter = "(jv.ClientCompanyID = " + clientFilter.Value.ToString() + ")";
                else
                    vendorClientFilter += " AND (jv.ClientCompanyID = " + clientFilter.Value.ToString() + ")";
            }

            if (vendorClientFilter.Length > 0)
                vendorClientFilter = "(" + vendorClientFilter + ")";

            return vendorClientFilter;
        }

        private static string BuildVendorClientFilter(int userID, List<int> clientIds)
        {
            string vendorClientFilter = "";

            int userClientID = 0;
            int userVendorID = 0;
            string clientIdsList = "";

            if (clientIds.Count > 0)
            {
                clientIdsList = "(";
                foreach (int cid in clientIds)
                    clientIdsList += cid.ToString() + ",";

                clientIdsList = clientIdsList.Substring(0, clientIdsList.Length - 1);
                clientIdsList += ")";
            }

            if (ApplicationServices.PermissionAS.GetUserVendorClient(userID, ref userVendorID, ref userClientID))
            {
                if (userVendorID != 0)
                    vendorClientFilter = "(jv.VendorID = " + userVendorID.ToString() + ")";

                if (userClientID != 0)
                {
                    if (string.IsNullOrEmpty(vendorClientFilter))
                        vendorClientFilter = "(jv.ClientCompanyID in " + clientIdsList + ")";
                    else
                        vendorClientFilter += " AND (jv.ClientCompanyID in " + clientIdsList + ")";
                }
            }

            if (vendorClientFilter.Length > 0)
                vendorClientFilter = "(" + vendorClientFilter + ")";

            return vendorClientFilter;
        }
    }
}
