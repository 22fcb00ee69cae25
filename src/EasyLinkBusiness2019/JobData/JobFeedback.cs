using System;
using System.Data;
using System.Data.SqlClient;

namespace EasyLinkBusiness.JobData
{
    /// <summary>
    /// Feedback (complaint or compliment) recorded against a job (EHAJobFeedback)
    /// </summary>
    public class JobFeedback
    {
        public int ID;
        public int JobID;
        public int InsertedByID;
        public int CategoryID;
        public string CategoryName;
        public int TypeID;
        public string TypeName;
        public int SeverityID;
        public string Severity;
        public EasyLinkGlobals.Enums.JobFeedbackStatus StatusID;
        public string Description;
        public string Reference;
        public bool Escalated;
        public int VendorID;
        public int TradesmanID;

        public JobFeedback()
        {
        }

        /// <summary>
        /// Loads the job's feedback (prSEL_EHAJobFeedbackByJobID @JobID, the latest when there are several)
        /// </summary>
        public void Load()
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            using (SqlCommand cmd = new SqlCommand("prSEL_EHAJobFeedbackByJobID", cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@JobID", JobID);
                cn.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    if (!r.Read()) throw new EasyLinkGlobals.EasyLinkException("Could not find feedback for job : " + JobID.ToString());

                    ID = Convert.ToInt32(r["ID"]);
                    InsertedByID = Convert.ToInt32(r["InsertedByID"]);
                    CategoryID = ToInt(r["CategoryID"]);
                    CategoryName = r["CategoryName"].ToString();
                    TypeID = ToInt(r["TypeID"]);
                    TypeName = r["TypeName"].ToString();
                    SeverityID = ToInt(r["SeverityID"]);
                    Severity = r["Severity"].ToString();
                    StatusID = (EasyLinkGlobals.Enums.JobFeedbackStatus)Convert.ToInt32(r["StatusID"]);
                    Description = r["Description"].ToString();
                    Reference = r["Reference"].ToString();
                    Escalated = Convert.ToBoolean(r["Escalated"]);
                    VendorID = ToInt(r["VendorID"]);
                    TradesmanID = ToInt(r["TradesmanID"]);
                }
            }
        }

        /// <summary>
        /// prINS_EHAJobFeedback; returns the new ID
        /// </summary>
        protected internal void SaveNew(SqlConnection cn, SqlTransaction tr)
        {
            using (SqlCommand cmd = CreateSaveCommand("prINS_EHAJobFeedback", cn, tr))
            {
                cmd.Parameters.AddWithValue("@InsertedByID", InsertedByID);
                ID = Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// prUPD_EHAJobFeedback @ID, ...
        /// </summary>
        protected internal void Update(SqlConnection cn, SqlTransaction tr)
        {
            using (SqlCommand cmd = CreateSaveCommand("prUPD_EHAJobFeedback", cn, tr))
            {
                cmd.Parameters.AddWithValue("@ID", ID);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Whether feedback of this category is held against the job's vendor (MenuEHAJobFeedbackCategory.AttachToVendor)
        /// </summary>
        public static bool IsAttachToVendor(int categoryID)
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHAJobFeedbackCategory", cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@ID", categoryID);
                cn.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    return r.Read() && r["AttachToVendor"] != DBNull.Value && Convert.ToBoolean(r["AttachToVendor"]);
                }
            }
        }

        private SqlCommand CreateSaveCommand(string procedure, SqlConnection cn, SqlTransaction tr)
        {
            SqlCommand cmd = new SqlCommand(procedure, cn, tr);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@JobID", JobID);
            cmd.Parameters.AddWithValue("@Description", (object)Description ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Reference", (object)Reference ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@TypeID", TypeID == 0 ? (object)DBNull.Value : TypeID);
            cmd.Parameters.AddWithValue("@SeverityID", SeverityID == 0 ? (object)DBNull.Value : SeverityID);
            cmd.Parameters.AddWithValue("@StatusID", (int)StatusID);
            cmd.Parameters.AddWithValue("@Escalated", Escalated);
            cmd.Parameters.AddWithValue("@CategoryID", CategoryID == 0 ? (object)DBNull.Value : CategoryID);
            cmd.Parameters.AddWithValue("@VendorID", VendorID == 0 ? (object)DBNull.Value : VendorID);
            cmd.Parameters.AddWithValue("@TradesmanID", TradesmanID == 0 ? (object)DBNull.Value : TradesmanID);
            return cmd;
        }

        private static int ToInt(object value)
        {
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }
    }
}
