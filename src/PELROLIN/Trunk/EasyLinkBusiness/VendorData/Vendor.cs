using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Linq;

using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.EntityServices.Account;
using EasyLinkBusiness.EntityServices.EasyBuild;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.VendorData
{
    public class Vendor
    {
        public int ID;
        public string Name;
        public string PhoneAfterHrs;
        public string Phone;
        public string Mobile;

        private bool mComplaint = false;

        public Vendor()
        {
        }

        public bool Complaint
        {
            get
            {
                return mComplaint;
            }
            set
            {
                mComplaint = value;
            }
        }

        public string BuildContactString()
        {
            StringBuilder strBuilder = new StringBuilder(Name);

            if (string.IsNullOrEmpty(PhoneAfterHrs))
                return strBuilder.ToString();
            else
            {
                strBuilder.Append(" (");
                strBuilder.Append(PhoneAfterHrs);
                strBuilder.Append(")");
                return strBuilder.ToString();
            }
        }

        public void Load()
        {
            if (ID != 0)
            {
                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_VendorCompanyByID", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@ID", ID);

                        cmd.Connection.Open();

                        using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            while (dr.Read())
                            {
                                Name = Interaction.IIf(Information.IsDBNull(dr["Name"]), string.Empty, dr["Name"]).ToString();
                            }
                        }
                    }

                    using (SqlCommand cmd = new SqlCommand("prSEL_VendorContactByVendorID", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@VendorID", ID);

                        cmd.Connection.Open();

                        using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            while (dr.Read())
                            {
                                PhoneAfterHrs = Interaction.IIf(Information.IsDBNull(dr["PhoneAfterHrs"]), string.Empty, dr["PhoneAfterHrs"]).ToString();
                                Phone = Interaction.IIf(Information.IsDBNull(dr["Phone"]), string.Empty, dr["Phone"]).ToString();
                                Mobile = Interaction.IIf(Information.IsDBNull(dr["Mobile"]), string.Empty, dr["Mobile"]).ToString();
                            }
                        }
                    }
                }
            }
        }

        #region Grid Select Functions

        public static string GetVendorGridSelect(string Keyword)
        {
            char[] splitter = { ' ' };

            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("select RecordID, Name, Suburb, State, OHS from ( ");
            strSQL.Append("SELECT v.ID As RecordID, v.Name, s.Name As State, sub.Name As Suburb, ISNULL(v.Name,'') + ' ' + ISNULL(s.Name,'') + ' ' + ISNULL(sub.Name,'') As SearchField, v.BypassOHSCheck AS OHS ");
            strSQL.Append(" FROM ");
            strSQL.Append(" VendorCompany v ");
            strSQL.Append(" LEFT JOIN ");
            strSQL.Append(" VendorAddress va ON v.ID = va.VendorID AND va.AddresstypeID = 1 ");
            strSQL.Append(" LEFT JOIN ");
            strSQL.Append(" MenuCountryState s ON va.StateID = s.ID ");
            strSQL.Append(" LEFT JOIN ");
            strSQL.Append(" MenuCountryStateCitySuburb sub ON va.SuburbID = sub.ID ");
            strSQL.Append(" WHERE v.Status = 1 ");
            strSQL.Append("And  v.Name is not null ");
            strSQL.Append(" ) As T ");

            if (!string.IsNullOrEmpty(Keyword))
            {
                string[] strValues = Keyword.Split(splitter, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < strValues.Length; i++)
                    strValues[i] = strValues[i].Replace("'", "''");

                strSQL.Append("where T.SearchField like '%" + string.Join("%' and T.SearchField like '%", strValues) + "%'");
            }
            strSQL.Append(" order by Name");

            return strSQL.ToString();
        }

        public static DataTable GetVendorSearchList(string strSQL, bool excludeInValidOhsCert)
        {
            DataTable dt = new DataTable();
            DataColumn dc = null;

            dc = new DataColumn("RecordID", System.Type.GetType("System.Int32"));
            dt.Columns.Add(dc);

            dc = new DataColumn("Name", System.Type.GetType("System.String"));
            dt.Columns.Add(dc);

            dc = new DataColumn("Suburb", System.Type.GetType("System.String"));
            dt.Columns.Add(dc);

            dc = new DataColumn("State", System.Type.GetType("System.String"));
            dt.Columns.Add(dc);
            
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand(strSQL, cn))
                {
                    cmd.Connection.Open();

                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            if (excludeInValidOhsCert)
                            {
                                if (Allocation.CheckVendorCertsOHS(Conversions.ToInteger(dr["RecordID"]), Conversions.ToBoolean(dr["OHS"])))
                                {
                                    DataRow newRow = dt.NewRow();

                                    newRow["RecordID"] = Conversions.ToInteger(dr["RecordID"]);
                                    newRow["Name"] = Interaction.IIf(Information.IsDBNull(dr["Name"]), "", dr["Name"]);
                                    newRow["Suburb"] = Interaction.IIf(Information.IsDBNull(dr["Suburb"]), "", dr["Suburb"]);
                                    newRow["State"] = Interaction.IIf(Information.IsDBNull(dr["State"]), "", dr["State"]);

                                    dt.Rows.Add(newRow);
                                }
                            }
                            else
                            {
                                DataRow newRow = dt.NewRow();

                                newRow["RecordID"] = Conversions.ToInteger(dr["RecordID"]);
                                newRow["Name"] = Interaction.IIf(Information.IsDBNull(dr["Name"]), "", dr["Name"]);
                                newRow["Suburb"] = Interaction.IIf(Information.IsDBNull(dr["Suburb"]), "", dr["Suburb"]);
                                newRow["State"] = Interaction.IIf(Information.IsDBNull(dr["State"]), "", dr["State"]);

                                dt.Rows.Add(newRow);
                            }
                        }
                        dr.Close();
                        return dt;
                    }
                }
            }
        }

        #endregion

        #region Get Functions


        #region Allocation Calls

        public static DataTable GetVendorsFromSuburbJobType(int suburbID, int JobTypeID, int companyID)
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_EHAAllVendorsByJobTypeAndSuburb", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@SuburbID", suburbID);
                    cmd.Parameters.AddWithValue("@JobTypeID", JobTypeID);
                    cmd.Parameters.AddWithValue("@CompanyID", companyID);

                    cmd.Connection.Open();

                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        DataSet ds = new DataSet();

                        adapter.Fill(ds);

                        DataTable dt = ds.Tables[0];
                        DataColumn col = new DataColumn("IsValid", System.Type.GetType("System.Boolean"));

                        dt.Columns.Add(col);

                        foreach (DataRow row in dt.Rows)
                        {
                            if (Allocation.CheckVendorCertsOHS(Conversions.ToInteger(row["VendorID"]), Conversions.ToBoolean(row["BypassOHSCheck"])) == true && Conversions.ToBoolean(row["IsAvailable"]) && Conversions.ToInteger(row["Status"]) == 1)
                                row["IsValid"] = true;
                            else
                            {
                                row["IsValid"] = false;
                            }
                        }

                        return dt;
                    }
                }
            }
        }


        #endregion

        #region Vendor Available

        public static bool GetVendorAvailable(int vendorID)
        {
            bool blnAvailable = false;

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_VendorAvailable", cn))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@CompanyID", 29);
                    cmd.Parameters.AddWithValue("@VendorID", vendorID);

                    cmd.Connection.Open();

                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        if (dr.Read())
                            blnAvailable = (!Information.IsDBNull(dr["IsAvailable"]) && Conversions.ToBoolean(dr["IsAvailable"]));
                    }
                    return blnAvailable;
                }
            }
        }

        #endregion

        #endregion

        #region Save Functions

        public static string SaveVendorAvailable(int vendorID, bool available, bool interalGHRVendor, string instruction, int userID, DataTable employees, string noteText, int companyID, string externalID)
        {
            string strResult = string.Empty;

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                EasyLinkBusiness.EntityServices.Account.UserES userES = new EasyLinkBusiness.EntityServices.Account.UserES(uow);
                EasyLinkBusiness.EntityServices.EasyBuild.VendorES vendorES = new EasyLinkBusiness.EntityServices.EasyBuild.VendorES(uow);
                VendorConfigurationRepository vendorConfigRepo = new VendorConfigurationRepository(uow);

                try
                {
                    int easyBuildUserID = EasyLinkBusiness.UserData.AdminUser.GetEasyBuildUserID(userID);

                    //Save Availability
                    if (CheckAvailabilityRecordExists(vendorID, companyID))
                        vendorES.UpdateVendorAvailable(companyID, vendorID, available);
                    else
                    {
                        if (easyBuildUserID == 0)
                            throw new Exception("You must have an EasyBuild user account to perform this action.");

                        vendorES.AddVendorAvailable(vendorID, available, easyBuildUserID, companyID);
                        uow.save(false, true);
                    }

                    //Save Note
                    if (!string.IsNullOrEmpty(noteText))
                    {
                        if (easyBuildUserID == 0)
                            throw new Exception("You must have an EasyBuild user account to perform this action.");

                        vendorES.AddVendorNote(vendorID, 1, noteText, easyBuildUserID);
                    }

                    //Configurations
                    if (vendorConfigRepo.getEntityByID(vendorID) != null)
                        vendorConfigRepo.Update(vendorID, interalGHRVendor, instruction);
                    else
                    {
                        if (easyBuildUserID == 0)
                            throw new Exception("You must have an EasyBuild user account to perform this action.");

                        vendorConfigRepo.AddNew(vendorID, interalGHRVendor, instruction);
                        uow.save(false, true);
                    }

                    foreach (DataRow row in employees.Rows)
                    {
                        int employeeID = Conversions.ToInteger(row["employeeID"]);

                        //if it has a proposed then save values related to its version (current & proposed)
                        if (row.HasVersion(DataRowVersion.Proposed))
                        {
                            if (!Information.IsDBNull(row["available", DataRowVersion.Current]) && Conversions.ToBoolean(row["available", DataRowVersion.Current]) != Conversions.ToBoolean(row["available", DataRowVersion.Proposed]))
                                userES.UpdateAvailability(null, employeeID, Conversions.ToBoolean(row["available", DataRowVersion.Proposed]), userID);

                            if (!Information.IsDBNull(row["externalID", DataRowVersion.Current]) && row["externalID", DataRowVersion.Current].ToString() != row["externalID", DataRowVersion.Proposed].ToString())
                                userES.UpdateExternalID(null, employeeID, row["externalID", DataRowVersion.Proposed].ToString(), userID);
                        }
                        else
                        {
                            userES.UpdateAvailability(null, employeeID, Conversions.ToBoolean(row["available"]), userID);
                            userES.UpdateExternalID(null, employeeID, row["externalID"].ToString(), userID);
                        }
                    }

                    //Save External ID for Vendor Company
                    vendorES.UpdateVendorAvailableExternalID(companyID, vendorID, externalID);

                    uow.SaveAllChanges();
                }
                catch (Exception ex)
                {
                    strResult = "Error saving Vendor information : " + ex.Message;
                }
            }

            return strResult;
        }

        private static bool CheckAvailabilityRecordExists(int vendorID, int companyID)
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_VendorAvailableCount", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@VendorID", vendorID);
                    cmd.Parameters.AddWithValue("@CompanyID", companyID);
                    cmd.Connection.Open();

                    return Conversions.ToBoolean(cmd.ExecuteScalar());
                }
            }
        }

        private static void UpdateVendorAvailable(int vendorID, bool available, int companyID
            , SqlConnection cn, SqlTransaction trans)
        {
            using (SqlCommand cmd = new SqlCommand("prUPD_EHAVendorAvailable", cn))
            {
                if (trans != null)
                    cmd.Transaction = trans;

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@VendorID", vendorID);
                cmd.Parameters.AddWithValue("@CompanyID", companyID);
                cmd.Parameters.AddWithValue("@Available", available);

                cmd.ExecuteNonQuery();
            }
        }

        private static void AddVendorAvailable(int vendorID, bool available, int userID, int companyID
            , SqlConnection cn, SqlTransaction trans)
        {
            using (SqlCommand cmd = new SqlCommand("prINS_VendorAvailable", cn))
            {
                if (trans != null)
                    cmd.Transaction = trans;

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@VendorID", vendorID);
                cmd.Parameters.AddWithValue("@CompanyID", companyID);
                cmd.Parameters.AddWithValue("@IsAvailable", available);
                cmd.Parameters.AddWithValue("@InsertedBy", userID);

                cmd.ExecuteNonQuery();
            }
        }

        public static string SaveNewJobType(int VendorID, int JobTypeID, int UserID, int companyID)
        {
            string strResult = "";
            try
            {
                int easyBuildUserID = EasyLinkBusiness.UserData.AdminUser.GetEasyBuildUserID(UserID);

                if (easyBuildUserID == 0)
                    strResult = "You must have an EasyBuild user account to perform this action.";
                else
                {
                    using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                    {
                        using (SqlCommand cmd = new SqlCommand("prINS_VendorJobType", cn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@VendorID", VendorID);
                            cmd.Parameters.AddWithValue("@JobTypeID", JobTypeID);
                            cmd.Parameters.AddWithValue("@InsertedBy", easyBuildUserID);
                            cmd.Parameters.AddWithValue("@CompanyID", companyID);
                            cmd.Connection.Open();

                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                strResult = "An error occurred inserting Vendor Job Type : " + ex.Message;
            }
            return strResult;
        }

        public static string SaveNewSuburb(int VendorID, int SuburbID, int PriorityID, int InsertedBy, int companyID)
        {
            string strResult = "";
            try
            {
                int easyBuildUserID = EasyLinkBusiness.UserData.AdminUser.GetEasyBuildUserID(InsertedBy);

                if (easyBuildUserID == 0)
                    strResult = "You must have an EasyBuild user account to perform this action.";
                else
                {
                    using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                    {
                        using (SqlCommand cmd = new SqlCommand("prINS_VendorSuburb", cn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("@VendorID", VendorID);
                            cmd.Parameters.AddWithValue("@SuburbID", SuburbID);
                            cmd.Parameters.AddWithValue("@PriorityID", PriorityID);
                            cmd.Parameters.AddWithValue("@InsertedBy", easyBuildUserID);
                            cmd.Parameters.AddWithValue("@CompanyID", companyID);
                            cmd.Connection.Open();

                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                strResult = "An error occurred inserting Vendor Suburb : " + ex.Message;
            }
            return strResult;
        }

        public static string DeleteSuburb(int ID, int userID, int vendorID, string Note)
        {
            string result = "";
            try
            {
                result = AddAuditNote(vendorID, 1, Note, userID);

                if (!result.Equals(string.Empty))
                    throw new EasyLinkException(result);

                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prDEL_VendorSuburb", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@ID", ID);
                        cmd.Connection.Open();

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                result = "An error occurred deleting Vendor Suburb : " + ex.Message;
            }
            return result;
        }

        protected internal static bool AddVendorNote(int vendorID, int vendorNoteTypeID, string noteText, int easyBuildEmployeeID)
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                cn.Open();
                AddAuditNote(vendorID, vendorNoteTypeID, noteText, easyBuildEmployeeID, cn, null);
            }
            return true;
        }

        private static string AddAuditNote(int VendorID, int TypeID, string Note, int InsertedBy)
        {
            string result = "";
            try
            {
                DateTime NoteDate = DateTime.Now;
                int easyBuildUserID = EasyLinkBusiness.UserData.AdminUser.GetEasyBuildUserID(InsertedBy);

                if (easyBuildUserID == 0)
                    result = "You must have an EasyBuild user account to perform this action.";
                else
                {
                    using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                    {
                        using (SqlCommand cmd = new SqlCommand("prINS_VendorNotes", cn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Parameters.AddWithValue("VendorID", VendorID);
                            cmd.Parameters.AddWithValue("TypeID", TypeID);
                            cmd.Parameters.AddWithValue("Note", Note);
                            cmd.Parameters.AddWithValue("InsertedByID", easyBuildUserID);
                            cmd.Parameters.AddWithValue("InsertedDate", NoteDate);

                            cmd.Connection.Open();
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = "An error occurred inserting Vendor audit note : " + ex.Message;
            }
            return result;
        }

        private static string AddAuditNote(int vendorID, int noteTypeID, string noteText, int easyBuildUserID, SqlConnection cn, SqlTransaction trans)
        {
            using (SqlCommand cmd = new SqlCommand("prINS_VendorNotes", cn))
            {
                if (trans != null)
                    cmd.Transaction = trans;

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("VendorID", vendorID);
                cmd.Parameters.AddWithValue("TypeID", noteTypeID);
                cmd.Parameters.AddWithValue("Note", noteText);
                cmd.Parameters.AddWithValue("InsertedByID", easyBuildUserID);
                cmd.Parameters.AddWithValue("InsertedDate", DateTime.Now);

                cmd.ExecuteNonQuery();
            }
            return string.Empty;
        }

        public static string SaveSuburb(int ID, int vendorID, int suburbID, int priorityID)
        {
            string strResult = "";
            try
            {
                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prUPD_VendorSuburb", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@ID", ID);
                        cmd.Parameters.AddWithValue("@SuburbID", suburbID);
                        cmd.Parameters.AddWithValue("@VendorID", vendorID);
                        cmd.Parameters.AddWithValue("@PriorityID", priorityID);
                        cmd.Connection.Open();

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                strResult = "An error occurred updating the vendor suburb : " + ex.Message;
            }
            return strResult;
        }

        #endregion

        #region Count & Check Functions

        public static bool HasJobType(int vendorID, int jobTypeID, int companyID)
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_VendorJobTypeCount", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@VendorID", vendorID);
                    cmd.Parameters.AddWithValue("@JobTypeID", jobTypeID);
                    cmd.Parameters.AddWithValue("@CompanyID", companyID);
                    cmd.Connection.Open();

                    return Conversions.ToBoolean(cmd.ExecuteScalar());
                }
            }
        }

        public static bool HasSuburb(int vendorID, int suburbID, int companyID)
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_VendorSuburbCount", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@VendorID", vendorID);
                    cmd.Parameters.AddWithValue("@SuburbID", suburbID);
                    cmd.Parameters.AddWithValue("@CompanyID", companyID);
                    cmd.Connection.Open();

                    return Conversions.ToBoolean(cmd.ExecuteScalar());
                }
            }
        }

        public static bool CheckAddSuburb(int vendorID, int suburbID, int priorityID, int companyID, ref string VendorName)
        {
            bool blnResult = true;

            VendorName = "";

            DataTable dt = GetJobTypeList(vendorID, companyID);

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_VendorSuburbBySuburbPriority", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@SuburbID", suburbID);
                    cmd.Parameters.AddWithValue("@PriorityID", priorityID);
                    cmd.Parameters.AddWithValue("@VendorID", vendorID);
                    cmd.Parameters.AddWithValue("@CompanyID", companyID);

                    SqlParameter param = cmd.Parameters.Add("@JobTypeList", SqlDbType.Structured);
                    param.Value = dt;

                    cmd.Connection.Open();

                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            if (blnResult)
                                VendorName = Interaction.IIf(Information.IsDBNull(dr["VendorName"]), string.Empty, dr["VendorName"]).ToString();
                            else
                            {
                                VendorName += ", " + Interaction.IIf(Information.IsDBNull(dr["VendorName"]), string.Empty, dr["VendorName"]).ToString();
                            }
                            blnResult = false;
                        }
                    }
                }
            }

            return blnResult;
        }

        public static bool CheckAddJobType(int vendorID, int jobTypeID, int companyID, ref string VendorName)
        {
            bool blnResult = true;

            VendorName = "";

            DataTable dt = GetSuburbList(vendorID, companyID);

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_VendorByJobTypeAndSuburbPriorityList", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@JobTypeID", jobTypeID);
                    cmd.Parameters.AddWithValue("@VendorID", vendorID);

                    SqlParameter param = cmd.Parameters.Add("@SuburbPriority", SqlDbType.Structured);
                    param.Value = dt;

                    cmd.Parameters.AddWithValue("@CompanyID", companyID);
                    cmd.Connection.Open();

                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            if (blnResult)
                                VendorName = Interaction.IIf(Information.IsDBNull(dr["VendorName"]), string.Empty, dr["VendorName"]).ToString();
                            else
                            {
                                VendorName += " " + Interaction.IIf(Information.IsDBNull(dr["VendorName"]), string.Empty, dr["VendorName"]).ToString();
                            }
                            blnResult = false;
                        }
                    }
                }
            }

            return blnResult;
        }

        public static EasyLinkKVP<bool, string> CheckAddJobType(int vendorID, int jobTypeID, int companyID, DataTable suburbPriorityList)
        {
            bool blnResult = true;
            string vendorName = "";

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_VendorByJobTypeAndSuburbPriorityList", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@JobTypeID", jobTypeID);
                    cmd.Parameters.AddWithValue("@VendorID", vendorID);

                    var param = cmd.Parameters.Add("@SuburbPriority", SqlDbType.Structured);
                    param.Value = suburbPriorityList;

                    cmd.Parameters.AddWithValue("@CompanyID", companyID);
                    cmd.Connection.Open();

                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            if (blnResult)
                                vendorName = Interaction.IIf(Information.IsDBNull(dr["VendorName"]), string.Empty, dr["VendorName"]).ToString();
                            else
                            {
                                vendorName += " " + Interaction.IIf(Information.IsDBNull(dr["VendorName"]), string.Empty, dr["VendorName"]).ToString();
                            }

                            blnResult = false;
                        }
                    }
                }
            }

            return new EasyLinkKVP<bool, string>{ Key = blnResult, Value = vendorName };
        }

        #endregion

        #region Get Lists

        private static DataTable GetSuburbList(int vendorID, int companyID)
        {
            DataTable dt = new DataTable();
            DataColumn dc = new DataColumn("ID", System.Type.GetType("System.Int32"));

            dt.Columns.Add(dc);

            dc = new DataColumn("ForeignID", System.Type.GetType("System.Int32"));
            dt.Columns.Add(dc);

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_VendorSuburb", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@VendorID", vendorID);
                    cmd.Parameters.AddWithValue("@CompanyID", companyID);

                    cmd.Connection.Open();

                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            DataRow newRow = dt.NewRow();
                            newRow["ID"] = Interaction.IIf(Information.IsDBNull(dr["SuburbID"]), 0, dr["SuburbID"]);
                            newRow["ForeignID"] = Interaction.IIf(Information.IsDBNull(dr["PriorityID"]), 0, dr["PriorityID"]);
                            dt.Rows.Add(newRow);
                        }
                    }
                }
            }

            return dt;
        }

        public static DataTable GetJobTypeList(int vendorID, int companyID)
        {
            DataTable dt = new DataTable();
            DataColumn dc = new DataColumn("ID", System.Type.GetType("System.Int32"));

            dt.Columns.Add(dc);

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_VendorJobType", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@VendorID", vendorID);
                    cmd.Parameters.AddWithValue("@CompanyID", companyID);

                    cmd.Connection.Open();

                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            DataRow newRow = dt.NewRow();
                            newRow["ID"] = Interaction.IIf(Information.IsDBNull(dr["JobTypeID"]), 0, dr["JobTypeID"]);
                            dt.Rows.Add(newRow);
                        }
                    }
                }
            }

            return dt;
        }

        #endregion

        #region Get Suburb Priorities

        public static int GetSuburbPriority(int vendorID, int suburbID, int companyID)
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_VendorSuburb", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@VendorID", vendorID);
                    cmd.Parameters.AddWithValue("@SuburbID", suburbID);
                    cmd.Parameters.AddWithValue("@CompanyID", companyID);
                    cmd.Connection.Open();

                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        if (dr.Read())
                            return Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(dr["PriorityID"]), 0, dr["PriorityID"]));
                    }
                }
            }
            return 0;
        }

        public static int GetNextAvailableSuburbPriority(int suburbID, int companyID)
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_VendorSuburbMaxPriorityBySuburb", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@SuburbID", suburbID);
                    cmd.Parameters.AddWithValue("@CompanyID", companyID);

                    cmd.Connection.Open();

                    var ret = cmd.ExecuteScalar();

                    var pri = Information.IsDBNull(ret) ? 0 : Conversions.ToInteger(ret);
                    pri += 1;

                    cmd.Parameters.Clear();
                    cmd.CommandText = "prSEL_MenuEHAVendorSuburbPriority";
                    cmd.Parameters.AddWithValue("@Priority", pri);

                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        if(dr.Read())
                            return Conversions.ToInteger(dr["ID"]);
                        else
                            return 0;
                    }
                }
            }
        }

        #endregion

        #region Get Vendor Price Functions

        public static decimal GetVendorHourlyRate(int vendorID, int clientID, PriceTypes jobPriceType)
        {
            decimal vendorHourlyPrice = 0;

            if (!GetClientSpecificVendorJobPrice(vendorID, clientID, jobPriceType, true, ref vendorHourlyPrice))    //Get client specific Vendor price & convert to hourly rate
            {
                if (!GetDefaultVendorJobPrice(vendorID, jobPriceType, true, ref vendorHourlyPrice))               //Get default Vendor price & convert to hourly rate
                {
                    vendorHourlyPrice = 0;
                }
            }

            return vendorHourlyPrice;
        }

        public static decimal GetVendorJobPrice(int vendorID, int clientID, PriceTypes jobPriceType)
        {
            decimal vendorJobPrice = 0;

            if (!GetClientSpecificVendorJobPrice(vendorID, clientID, jobPriceType, false, ref vendorJobPrice))   //Get client specific Vendor job price
            {
                if (!GetDefaultVendorJobPrice(vendorID, jobPriceType, false, ref vendorJobPrice))               //Get default Vendor job price
                {
                    vendorJobPrice = 0;
                }
            }

            return vendorJobPrice;
        }


        #region Helper Methods

        private static bool GetClientSpecificVendorJobPrice(int vendorID, int clientID, PriceTypes jobPriceType, bool getHourlyRatePrice, ref decimal price)
        {
            bool pricesExist = false;

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_VendorClientPrice", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@VendorID", vendorID);
                    cmd.Parameters.AddWithValue("@ClientID", clientID);

                    cmd.Connection.Open();

                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            pricesExist = true;

                            if (getHourlyRatePrice)
                            {
                                #region Price = Hourly Rate

                                switch (jobPriceType)
                                {
                                    case PriceTypes.RatePerHour: //Booked work, at the in-hours rate
                                    case PriceTypes.InHours: //In Hours
                                        price = Conversions.ToDecimal(Interaction.IIf(Information.IsDBNull(dr["InHoursHourlyRate"]), 0, dr["InHoursHourlyRate"]));
                                        break;
                                    case PriceTypes.OutHours: //Out of Hours
                                        price = Conversions.ToDecimal(Interaction.IIf(Information.IsDBNull(dr["OutHoursHourlyRate"]), 0, dr["OutHoursHourlyRate"]));
                                        break;
                                    case PriceTypes.PublicHoliday: //Public Holiday
                                        price = Conversions.ToDecimal(Interaction.IIf(Information.IsDBNull(dr["PublicHolidayHourlyRate"]), 0, dr["PublicHolidayHourlyRate"]));
                                        break;
                                }

                                #endregion
                            }
                            else
                            {
                                #region Price = Job Price

                                switch (jobPriceType)
                                {
                                    case PriceTypes.InHours: //In Hours
                                        price = Conversions.ToDecimal(Interaction.IIf(Information.IsDBNull(dr["InHoursPrice"]), 0, dr["InHoursPrice"]));
                                        break;
                                    case PriceTypes.OutHours: //Out of Hours
                                        price = Conversions.ToDecimal(Interaction.IIf(Information.IsDBNull(dr["OutHoursPrice"]), 0, dr["OutHoursPrice"]));
                                        break;
                                    case PriceTypes.PublicHoliday: //Public Holiday
                                        price = Conversions.ToDecimal(Interaction.IIf(Information.IsDBNull(dr["PublicHolidayPrice"]), 0, dr["PublicHolidayPrice"]));
                                        break;
                                }

                                #endregion
                            }
                        }
                    }
                }
            }

            return pricesExist;
        }

        private static bool GetDefaultVendorJobPrice(int vendorID, PriceTypes jobPriceType, bool getHourlyRatePrice, ref decimal price)
        {
            bool pricesExist = false;

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_VendorAvailable", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@VendorID", vendorID);
                    cmd.Parameters.AddWithValue("@CompanyID", 29);

                    cmd.Connection.Open();

                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            pricesExist = true;

                            if (getHourlyRatePrice)
                            {
                                #region Price = Hourly Rate

                                switch (jobPriceType)
                                {
                                    case PriceTypes.RatePerHour: //Booked work, at the in-hours rate
                                    case PriceTypes.InHours: //In Hours
                                        price = Conversions.ToDecimal(Interaction.IIf(Information.IsDBNull(dr["DefaultInHoursHourlyRate"]), 0, dr["DefaultInHoursHourlyRate"]));
                                        break;
                                    case PriceTypes.OutHours: //Out of Hours
                                        price = Conversions.ToDecimal(Interaction.IIf(Information.IsDBNull(dr["DefaultOutHoursHourlyRate"]), 0, dr["DefaultOutHoursHourlyRate"]));
                                        break;
                                    case PriceTypes.PublicHoliday: //Public Holiday
                                        price = Conversions.ToDecimal(Interaction.IIf(Information.IsDBNull(dr["DefaultPublicHolidayHourlyRate"]), 0, dr["DefaultPublicHolidayHourlyRate"]));
                                        break;
                                }

                                #endregion
                            }
                            else
                            {
                                #region Price = Job Price

                                switch (jobPriceType)
                                {
                                    case PriceTypes.InHours: //In Hours
                                        price = Conversions.ToDecimal(Interaction.IIf(Information.IsDBNull(dr["DefaultInHoursPrice"]), 0, dr["DefaultInHoursPrice"]));
                                        break;
                                    case PriceTypes.OutHours: //Out of Hours
                                        price = Conversions.ToDecimal(Interaction.IIf(Information.IsDBNull(dr["DefaultOutHoursPrice"]), 0, dr["DefaultOutHoursPrice"]));
                                        break;
                                    case PriceTypes.PublicHoliday: //Public Holiday
                                        price = Conversions.ToDecimal(Interaction.IIf(Information.IsDBNull(dr["DefaultPublicHolidayPrice"]), 0, dr["DefaultPublicHolidayPrice"]));
                                        break;
                                }

                                #endregion
                            }
                        }
                    }
                }
            }

            return pricesExist;
        }

        #endregion

        #endregion
    }
}
