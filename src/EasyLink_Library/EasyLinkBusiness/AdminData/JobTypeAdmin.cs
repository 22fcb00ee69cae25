using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using EasyLinkGlobals;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.ApplicationServices;

namespace EasyLinkBusiness.AdminData
{
    public class JobTypeAdmin
    {
        // variables
        private string mSortColumn;
        private string mSortOrder;
        private string mJobTypeGroupSortColumn;
        private string mJobTypeGroupSortOrder;
        private const int LengthExternalName = 200;

        // constructors
        public JobTypeAdmin()
        {
            // parameterless constructor
            this.mSortColumn = "";
            this.mSortOrder = "";
            this.mJobTypeGroupSortColumn = "";
            this.mJobTypeGroupSortOrder = "";
        }

        // methods
        public void SetSorts(string sortColumn, string sortOrder)
        {
            this.mSortColumn = sortColumn;
            this.mSortOrder = sortOrder;
        }
        public void SetJobTypeGroupSorts(string sortColumn, string sortOrder)
        {
            this.mJobTypeGroupSortColumn = sortColumn;
            this.mJobTypeGroupSortOrder = sortOrder;
        }
        private string GetSorts()
        {
            string nextSort = "";

            if (mSortColumn == "")
            {
                nextSort = "";
            }
            else
            {
                if (mSortOrder == "")
                {
                    // no sort order specific so sort asc
                    this.mSortOrder = "ASC";
                }
                nextSort = mSortColumn + " " + mSortOrder;
            }

            return nextSort;
        }

        private string GetJobTypeGroupSorts()
        {
            string nextSort = "";

            if (mJobTypeGroupSortColumn == "")
            {
                nextSort = "";
            }
            else
            {
                if (mJobTypeGroupSortOrder == "")
                {
                    // no sort order specific so sort asc
                    this.mJobTypeGroupSortOrder = "ASC";
                }
                nextSort = mJobTypeGroupSortColumn + " " + mJobTypeGroupSortOrder;
            }

            return nextSort;
        }

        public DataTable GetJobTypeData(int companyID, bool? status)
        {
            try
            {
                DataSet jobTypesDataSet = new DataSet();
                using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHAJobTypeALL", conn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@CompanyID", companyID);
                        if (status != null) {
                            cmd.Parameters.AddWithValue("Status", status.Value);
                        }
                        cmd.Connection.Open();
                        using (SqlDataAdapter xDA = new SqlDataAdapter(cmd)) {
                            xDA.Fill(jobTypesDataSet);

                            string nextSort = GetSorts();
                            if (nextSort != "") {
                                jobTypesDataSet.Tables[0].DefaultView.Sort = nextSort;
                            }
                        }
                    }
                }
                return jobTypesDataSet.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable GetJobTypeGroupData(int companyID, bool? status)
        {
            DataSet jobTypeGroupsDataSet = new DataSet();
            using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_MenuJobTypeGroup", conn))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    if (status != null) {
                        cmd.Parameters.AddWithValue("Status", status.Value);
                    } else {
                        cmd.Parameters.AddWithValue("@Status", DBNull.Value);
                    }
                    cmd.Parameters.AddWithValue("@CompanyID", companyID);
                    cmd.Connection.Open();
                    using (SqlDataAdapter xDA = new SqlDataAdapter(cmd)) {
                        xDA.Fill(jobTypeGroupsDataSet);

                        string nextSort = GetJobTypeGroupSorts();
                        if (nextSort != "") {
                            jobTypeGroupsDataSet.Tables[0].DefaultView.Sort = nextSort;
                        }
                    }
                }
            }
            return jobTypeGroupsDataSet.Tables[0];
        }

        public static int GetNextListOrder(Enums.JobTypeAdminObject objectType, int companyID)
        {
            string sql = "";
            int nextOrder = 0;

            switch (objectType) {
                case Enums.JobTypeAdminObject.JobType:
                    sql = "prSEL_MenuEHAJobType";
                    break;
                case Enums.JobTypeAdminObject.JobTypeGroup:
                    sql = "prSEL_MenuJobTypeGroup";
                    break;
            }

            using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@CompanyID", companyID);
                    cmd.Connection.Open();

                    using (SqlDataReader xdr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (xdr.Read())
                        {
                            int existingOrder = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(RuntimeHelpers.GetObjectValue(xdr["ListOrder"])), 0, RuntimeHelpers.GetObjectValue(xdr["ListOrder"])));
                            if (existingOrder > nextOrder) {
                                nextOrder = existingOrder;
                            }
                        }
                    }
                }
            }

            int remainder = nextOrder % 10;
            int answer = 0;
            if (remainder == 0)
            {
                answer = nextOrder + 10;
            }
            else
            {
                remainder = 10 - remainder;
                answer = nextOrder + remainder;
            }

            return answer;
        }

        public class JobType
        {
            // constructors
            public JobType(int id, int companyID)
            {
                mID = id;
                mCompanyID = companyID;
            }
            public JobType(string code, int companyID)
            {
                mCode = Strings.UCase(code);
                mCompanyID = companyID;
            }
            // properties and variables
            private int mID;
            private string mCode;
            public string Code
            {
                get { return mCode; }
            }
            public int ID
            {
                get { return mID; }
            }
            public string Desc;
            public bool Status;
            public int ListOrder;
            public int InsertedByID;
            private int mCompanyID;
            public int CompanyID
            {
                get { return mCompanyID; }
                set { mCompanyID = value; }
            }
            public bool MaterialSpend;
            public int GroupID;

            // methods
            public string LoadJobType()
            {
                string result = "";
                try
                {
                    using (SqlConnection cnn = new SqlConnection(DatabaseCore.EasyBuild))
                    {
                        using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHAJobTypeALL", cnn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@ID", mID);
                            cmd.Parameters.AddWithValue("@CompanyID", mCompanyID);
                            cmd.Connection.Open();
                            using (SqlDataReader xdr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                            {
                                if (xdr.Read()) {
                                    mID = Conversions.ToInteger(xdr["ID"]);
                                    mCode = Interaction.IIf(Information.IsDBNull(xdr["Code"]), "", xdr["Code"]).ToString();
                                    Desc = Interaction.IIf(Information.IsDBNull(xdr["Description"]), "", xdr["Description"]).ToString();
                                    Status = (!Information.IsDBNull(xdr["Status"])) && Conversions.ToBoolean(xdr["Status"]);
                                    ListOrder = (Information.IsDBNull(xdr["ListOrder"])) ? 0 : Conversions.ToInteger(xdr["ListOrder"]);
                                    MaterialSpend = (!Information.IsDBNull(xdr["MaterialSpend"])) && Conversions.ToBoolean(xdr["MaterialSpend"]);
                                    GroupID = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(xdr["JobTypeGroupID"]), 0, xdr["JobTypeGroupID"]));
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = "Error loading job type : " + ex.Message;
                }
                return result;
            }

            public string LoadJobGroupType(int ID)
            {
                string result = "";
                try {
                    DataSet xDS = new DataSet();

                    using (SqlConnection cnn = new SqlConnection(DatabaseCore.EasyBuild)) {
                        using (SqlCommand cmd = new SqlCommand("prSEL_MenuJobTypeGroup", cnn)) {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@ID", ID);
                            cmd.Parameters.AddWithValue("@CompanyID", CompanyID);
                            cmd.Connection.Open();
                            using (SqlDataReader xdr = cmd.ExecuteReader(CommandBehavior.CloseConnection)) {
                                if (xdr.Read()) {
                                    mID = Conversions.ToInteger(xdr["ID"]);
                                    mCode = Interaction.IIf(Information.IsDBNull(xdr["Code"]), "", xdr["Code"]).ToString();
                                    ListOrder = (Information.IsDBNull(xdr["ListOrder"])) ? 0 : Conversions.ToInteger(xdr["ListOrder"]);
                                    Status = (!Information.IsDBNull(xdr["Status"])) && Conversions.ToBoolean(xdr["Status"]);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = "Error loading job group type : " + ex.Message;
                }
                return result;
            }

            public bool IsJobTypeValid()
            {
                try
                {
                    using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
                    {
                        using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHAJobTypeALL", conn))
                        {
                            cmd.CommandType = System.Data.CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@Code", mCode);
                            cmd.Parameters.AddWithValue("@CompanyID", mCompanyID);
                            cmd.Connection.Open();

                            using (SqlDataReader xdr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                            {
                                if (xdr.Read()) {
                                    return false;
                                }
                                else {
                                    return true;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            public string SaveNew()
            {
                string result = "";
                try {
                    using (SqlConnection cnn = new SqlConnection(DatabaseCore.EasyBuild)) {
                        using (SqlCommand cmd = new SqlCommand("prINS_MenuEHAJobType", cnn)) {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@Code", mCode);
                            cmd.Parameters.AddWithValue("@Description", Desc);
                            cmd.Parameters.AddWithValue("@Status", Status);
                            cmd.Parameters.AddWithValue("@ListOrder", ListOrder);
                            cmd.Parameters.AddWithValue("@InsertedBy", InsertedByID);
                            cmd.Parameters.AddWithValue("@MaterialSpend", MaterialSpend);
                            if (GroupID != 0) {
                                cmd.Parameters.AddWithValue("@GroupID", GroupID);
                            }
                            else {
                                cmd.Parameters.AddWithValue("@GroupID", DBNull.Value);
                            }
                            cmd.Parameters.AddWithValue("@CompanyID", mCompanyID);
                            cmd.Connection.Open();

                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = "An error occurred inserting Menu Job Type : " + ex.Message;
                }
                return result;
            }

            public string Save()
            {
                string result = "";
                try {
                    using (SqlConnection cnn = new SqlConnection(DatabaseCore.EasyBuild)) {
                        using (SqlCommand cmd = new SqlCommand("prUPD_MenuEHAJobType", cnn)) {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@ID", mID);
                            cmd.Parameters.AddWithValue("@Description", Desc);
                            cmd.Parameters.AddWithValue("@Status", Status);
                            cmd.Parameters.AddWithValue("@ListOrder", ListOrder);
                            cmd.Parameters.AddWithValue("@MaterialSpend", MaterialSpend);
                            if (GroupID != 0) {
                                cmd.Parameters.AddWithValue("@GroupID", GroupID);
                            }
                            else {
                                cmd.Parameters.AddWithValue("@GroupID", DBNull.Value);
                            }
                            cmd.Connection.Open();

                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = "An error occurred updating Menu Job Type : " + ex.Message;
                }
                return result;
            }

            // static helper methods
            public static DataTable GetAllJobTypesByVendors(DataTable vendorList, int companyID)
            {
                try
                {
                    DataSet xDS = new DataSet();

                    using (SqlConnection cnn = new SqlConnection(DatabaseCore.EasyBuild))
                    {
                        using (SqlCommand cmd = new SqlCommand("prSEL_EHAJobTypesByVendors", cnn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.Add("@VendorList", SqlDbType.Structured);
                            cmd.Parameters["@VendorList"].Value = vendorList;
                            cmd.Parameters.AddWithValue("@CompanyID", companyID);
                            cmd.Connection.Open();

                            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                            {
                                da.Fill(xDS);
                            }
                        }
                    }

                    return xDS.Tables[0];
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            public static bool CheckConflictedPriority(int suburbID, int priorityID, DataTable jobTypeList, int companyID)
            {
                bool result = false;
                try
                {
                    using (SqlConnection cnn = new SqlConnection(DatabaseCore.EasyBuild))
                    {
                        using (SqlCommand cmd = new SqlCommand("prSEL_VendorSuburbBySuburbPriority", cnn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@SuburbID", suburbID);
                            cmd.Parameters.AddWithValue("@PriorityID", priorityID);
                            cmd.Parameters.AddWithValue("@VendorID", 0);
                            cmd.Parameters.AddWithValue("@CompanyID", companyID);

                            cmd.Parameters.Add("@JobTypeList", SqlDbType.Structured);
                            cmd.Parameters["@JobTypeList"].Value = jobTypeList;
                            cmd.Connection.Open();

                            using (SqlDataReader xdr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                            {
                                if (xdr.Read()) {
                                    result = true;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = true;
                    throw ex;
                }
                return result;
            }

            public static bool IsMaterialSpend(string JobTypeCode, int companyID)
            {
                bool result = false;
                try
                {
                    using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
                    {
                        using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHAJobTypeALL", conn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@Code", JobTypeCode);
                            cmd.Parameters.AddWithValue("@CompanyID", companyID);

                            cmd.Connection.Open();
                            using (SqlDataReader xdr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                            {
                                while (xdr.Read())
                                {
                                    if ((!Information.IsDBNull(xdr["Status"]) && Conversions.ToBoolean(xdr["Status"])) &&
                                        (!Information.IsDBNull(xdr["MaterialSpend"]) && Conversions.ToBoolean(xdr["MaterialSpend"])))
                                    {
                                        result = true;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = true;
                    throw ex;
                }
                return result;
            }

            public static int GetJobTypeID(string jobType, int companyID)
            {
                int result = 0;

                using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHAJobTypeByJobCode", conn))
                    {
                        cmd.Connection.Open();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@JobCode", jobType);
                        cmd.Parameters.AddWithValue("@CompanyID", companyID);

                        object returnValue = cmd.ExecuteScalar();
                        if (Information.IsDBNull(returnValue)) {
                            result = 0;
                        } else {
                            result = Conversions.ToInteger(returnValue);
                        }
                    }
                }

                return result;
            }

            public static bool TryResolveJobType(int clientID, string oldJobTypeCode, int companyID, ref int newJobTypeID, ref string newJobTypeCode)
            {
                bool success = false;
                newJobTypeCode = string.Empty;
                int oldJobTypeID;

                oldJobTypeID = GetJobTypeID(oldJobTypeCode, companyID);
                if (oldJobTypeID != 0)
                {
                    // info: 13/09/2013 - Resolve JobType to JobTypeGroup to JobType
                    //  Firstly get oldJobType's group code
                    string groupCode = JobTypeGroup.GetGroupByJobTypeID(oldJobTypeID);
                    int groupID = JobTypeGroup.GetGroupIDByJobTypeID(oldJobTypeID);

                    // info: Start look for job codes
                    // if groupCode found then check if this job type exists in client
                    // otherwise lookup client jobtype or test if client has group Inspection
                    if (!groupCode.Equals(string.Empty))
                    {
                        newJobTypeID = GetJobTypeID(groupCode, companyID);
                        if (newJobTypeID != 0)
                        {
                            // jobType found in client
                            if (ClientCompanyAS.DoesClientOperateJobType(clientID, companyID, newJobTypeID))
                            {
                                success = true;
                                newJobTypeCode = groupCode;
                            }
                        }
                        else
                        {
                            // not found, so check for INSPECTION
                            // if client has this group then lookup the client's job type.. 
                            newJobTypeID = ClientCompanyAS.GetClientJobTypeByJobTypeGroup(clientID, companyID, groupID);
                            if (newJobTypeID != 0)
                            {
                                // found client job type by group
                                JobType newJobType = new JobType(newJobTypeID, companyID);
                                string loadResult = newJobType.LoadJobType();
                                if (!loadResult.Equals(string.Empty))
                                {
                                    // problems loading new job type
                                    newJobTypeID = 0;
                                }
                                else
                                {
                                    newJobTypeCode = newJobType.Code;
                                    success = true;
                                }
                            }
                        }
                    }

                    // info: End look for job codes
                }

                return success;
            }

            public static List<EasyLinkListItem> GetJobTypesForDDL(int companyID)
            {
                List<EasyLinkListItem> items = new List<EasyLinkListItem>();
                items.Add(new EasyLinkListItem("",""));
                using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHAJobType", conn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Connection.Open();
                        cmd.Parameters.AddWithValue("@CompanyID", companyID);

                        using (SqlDataReader xdr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {
                            while (xdr.Read())
                            {
                                items.Add(new EasyLinkListItem(xdr["ID"].ToString(), xdr["Code"].ToString()));
                            }
                        }
                    }
                }
                return items;
            }

            public static List<EasyLinkListItem> GetJobTypesByClientForDDL(int clientCompanyID, int companyID)
            {
                List<EasyLinkListItem> items = new List<EasyLinkListItem>();
                items.Add(new EasyLinkListItem("", ""));
                using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_EHAJobTypeByClient", conn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Connection.Open();
                        cmd.Parameters.AddWithValue("@CompanyID", companyID);
                        cmd.Parameters.AddWithValue("@ClientCompanyID", clientCompanyID);

                        using (SqlDataReader xdr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {
                            while (xdr.Read())
                            {
                                items.Add(new EasyLinkListItem(xdr["ID"].ToString(), xdr["Name"].ToString()));
                            }
                        }
                    }
                }
                return items;
            }
        }

        public class JobTypeGroup
        {
            // properties and variables
            private EasyLinkBusiness.Models.MenuJobTypeGroup mGroup;
            public EasyLinkBusiness.Models.MenuJobTypeGroup Group
            {
                get { return mGroup; }
                set { mGroup = value; }
            }
            private int mID;
            private int mInsertedByID;

            private int mUserID;

            private int mCompanyID;

            // constructors
            public JobTypeGroup()
            {
                mID = 0;
                mUserID = 0;
                mCompanyID = 29;
            }
            public JobTypeGroup(int groupID, int companyID)
            {
                mID = groupID;
                mUserID = 0;
                mCompanyID = companyID;
            }
            
            //methods
            public string Load()
            {
                string result = string.Empty;
                try
                {
                    if (mID == 0)
                    {
                        result = "No group to load";
                    }
                    else
                    {
                        using (EasyBuildCoreEntities ebCtx = new EasyBuildCoreEntities()) {
                            mGroup = GetGroupByIDCompanyID(ebCtx);

                            // important! 
                            // the update process for this model needs to be 
                            // unattached from the model's local scope
                            ((IObjectContextAdapter)ebCtx).ObjectContext.Detach(mGroup);
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = "Error loading Job Type Group Model : " + GlobalFunctions.GetExceptionDetail(ex);
                }

                return result;
            }

            private MenuJobTypeGroup GetGroupByIDCompanyID(EasyBuildCoreEntities ebCtx)
            {
                return ebCtx.MenuJobTypeGroup.Where(_mg =>
                    (_mg.ID == mID) &&
                    (_mg.CompanyID == mCompanyID)
                ).FirstOrDefault();
            }

            public string Save(int userID = 0)
            {
                string result = string.Empty;
                try {
                    mUserID = userID;
                    if (CheckDuplicateCodes()) {
                        result = "Error. Duplicate job type group name";
                    } else {
                        if (mID == 0) {
                            // insert
                            if (mUserID == 0) {
                                result = "Error. No User ID supplied.";
                            } else {
                                // get easybuild user id
                                mInsertedByID = UserData.AdminUser.GetEasyBuildUserID(mUserID);
                                if (mInsertedByID == 0) {
                                    // serious issue!
                                    result = "Error. You must have an EasyBuild user account to perform this action.";
                                } else {
                                    // we are insert a new row
                                    Insert();
                                }
                            }
                        } else {
                            // update
                            Update();
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = "Error saving Job Type Group Model : " + GlobalFunctions.GetExceptionDetail(ex);
                }

                return result;
            }

            private void Insert()
            {
                using (EasyBuildCoreEntities ebCtx = new EasyBuildCoreEntities()) {
                    if (mGroup != null) {
                        mGroup.InsertedByID = mInsertedByID;
                        mGroup.InsertedDate = DateTime.Now;
                        // make sure the external name length is capped to LengthExternalName chars
                        if (mGroup.ExternalName.Length > LengthExternalName) {
                            mGroup.ExternalName = Strings.Left(mGroup.ExternalName, LengthExternalName);
                        }
                        ebCtx.MenuJobTypeGroup.Add(mGroup);

                        ebCtx.SaveChanges();
                    }
                }
            }

            private void Update()
            {
                if (mGroup != null) {
                    using (EasyBuildCoreEntities ebCtx = new EasyBuildCoreEntities()) {
                        var existingSubject = GetGroupByIDCompanyID(ebCtx);

                        existingSubject.Code = mGroup.Code;
                        existingSubject.ExternalName = Strings.Left(mGroup.ExternalName, LengthExternalName); 
                        existingSubject.ListOrder = mGroup.ListOrder;
                        existingSubject.Status = mGroup.Status;

                        ebCtx.SaveChanges();
                    }
                }
            }

            private bool CheckDuplicateCodes()
            {
                bool result = true;
                using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_MenuJobTypeGroupByCode", conn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@Code", mGroup.Code);
                        cmd.Parameters.AddWithValue("@CompanyID", mCompanyID);

                        cmd.Connection.Open();
                        object duplicateID = cmd.ExecuteScalar();

                        if (duplicateID == null) {
                            result = false;
                        } else {
                            int id = Convert.ToInt32(duplicateID);
                            if (id == mID) {
                                result = false;
                            } else {
                                result = true;
                            }
                        }
                    }
                }
                return result;
            }

            // static helper methods
            public static int GetGroupIDByJobTypeID(int jobTypeID)
            {
                int result = 0;

                using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_MenuJobTypeGroupByJobTypeID", conn))
                    {
                        cmd.Connection.Open();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@JobTypeID", jobTypeID);

                        object returnValue = cmd.ExecuteScalar();
                        if (Information.IsDBNull(returnValue)) {
                            result = 0;
                        } else {
                            result = Convert.ToInt32(returnValue);
                        }
                    }
                }

                return result;
            }

            public static string GetGroupByJobTypeID(int jobTypeID)
            {
                string result = "";

                using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_MenuJobTypeGroupByJobTypeID", conn))
                    {
                        cmd.Connection.Open();
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@JobTypeID", jobTypeID);

                        using (SqlDataReader xdr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            while (xdr.Read())
                            {
                                result = Convert.IsDBNull(xdr["Code"]) ? string.Empty : xdr["Code"].ToString();
                            }
                        }
                    }
                }

                return result;
            }

            public static List<EasyLinkListItem> GetGroupsForDDLByClient(int clientID, int companyID)
            {
                List<EasyLinkListItem> items = new List<EasyLinkListItem>();
                items.Add(new EasyLinkListItem("", ""));
                using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_MenuJobTypeGroupByClient", conn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Connection.Open();
                        cmd.Parameters.AddWithValue("@ClientCompanyID", clientID);
                        cmd.Parameters.AddWithValue("@CompanyID", companyID);

                        using (SqlDataReader xdr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {
                            while (xdr.Read())
                            {
                                items.Add(new EasyLinkListItem(xdr["ID"].ToString(), xdr["Name"].ToString()));
                            }
                        }
                    }
                }
                return items;
            }


            public static List<EasyLinkListItem> GetGroupsForDDLFiltered(int clientID, int companyID)
            {
                List<EasyLinkListItem> items = new List<EasyLinkListItem>();
                items.Add(new EasyLinkListItem("", ""));

                if (clientID == 0) {
                    // info: list all groups
                    using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild)) {
                        using (SqlCommand cmd = new SqlCommand("prSEL_MenuJobTypeGroup", conn)) {
                            cmd.CommandType = System.Data.CommandType.StoredProcedure;
                            cmd.Connection.Open();
                            cmd.Parameters.AddWithValue("@CompanyID", companyID);

                            using (SqlDataReader xdr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection)) {
                                while (xdr.Read()) {
                                    // info: alter filter behaviour so that EasyAccess won't see certain job types when creating new jobs
                                    bool isVisible = !bool.Parse(xdr["HideInFilter"].ToString());
                                    if (isVisible) {
                                        items.Add(new EasyLinkListItem(xdr["ID"].ToString(), xdr["Code"].ToString()));
                                    }
                                }
                            }
                        }
                    }
                } else {
                    using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild)) {
                        using (SqlCommand cmd = new SqlCommand("prSEL_MenuJobTypeGroupByClient", conn)) {
                            cmd.CommandType = System.Data.CommandType.StoredProcedure;
                            cmd.Connection.Open();
                            cmd.Parameters.AddWithValue("@ClientCompanyID", clientID);
                            cmd.Parameters.AddWithValue("@CompanyID", companyID);

                            using (SqlDataReader xdr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection)) {
                                while (xdr.Read()) {
                                    // info: alter filter behaviour so that EasyAccess won't see certain job types when creating new jobs
                                    bool isVisible = !bool.Parse(xdr["HideInFilter"].ToString());
                                    if (isVisible) {
                                        items.Add(new EasyLinkListItem(xdr["ID"].ToString(), xdr["Name"].ToString()));
                                    }
                                }
                            }
                        }
                    }
                }

                

                return items;
            }

            public static List<EasyLinkListItem> GetGroupsForDDL(int companyID)
            {
                List<EasyLinkListItem> items = new List<EasyLinkListItem>();
                items.Add(new EasyLinkListItem("", ""));
                using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_MenuJobTypeGroup", conn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Connection.Open();
                        cmd.Parameters.AddWithValue("@CompanyID", companyID);

                        using (SqlDataReader xdr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {
                            while (xdr.Read())
                            {
                                items.Add(new EasyLinkListItem(xdr["ID"].ToString(), xdr["Code"].ToString()));
                            }
                        }
                    }
                }
                return items;
            }
        }
    }
}
