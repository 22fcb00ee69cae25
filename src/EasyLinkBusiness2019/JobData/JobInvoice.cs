using System;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data.SqlClient;
using EasyLinkBusiness.ApplicationServices;

namespace EasyLinkBusiness.JobData {
    public class JobInvoice {
        private int JobViewID;
        private int InvoiceID;
        public string InvoiceNumber;
        public string InvoiceDate;
        public string InvoiceNotes;
        public bool InvoiceStatus;

        public struct InvoiceOutput
        {
            public int InvoiceID;
            public string ErrorMessage;
        }

        public JobInvoice(int gInvoiceID, string gInvoiceNumber, string gInvoiceDate, string gNotes) {
            InvoiceID = gInvoiceID;
            InvoiceNumber = gInvoiceNumber;
            InvoiceDate = gInvoiceDate;
            InvoiceNotes = gNotes;
        }

        public JobInvoice(int gJobViewID, int gInvoiceID)
        {
            JobViewID = gJobViewID;
            InvoiceID = gInvoiceID;
        }

        public JobInvoice(int gInvoiceID)
        {
            InvoiceID = gInvoiceID;
        }

        public void LoadInvoiceDetails()
        {
            using (SqlConnection select = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand connection = new SqlCommand("prSEL_EHAJobViewInvoice", select))
                {
                    connection.CommandType = CommandType.StoredProcedure;
                    connection.Connection.Open();
                    connection.Parameters.AddWithValue("@InvoiceID", InvoiceID);
                    using (SqlDataReader reader = connection.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (reader.Read())
                        {
                            this.InvoiceNumber = Interaction.IIf(Information.IsDBNull(reader["InvoiceNumber"]), string.Empty, reader["InvoiceNumber"]).ToString();
                            this.InvoiceDate = Interaction.IIf(Information.IsDBNull(reader["InvoiceDate"]), string.Empty, reader["InvoiceDate"]).ToString();
                            this.InvoiceNotes = Interaction.IIf(Information.IsDBNull(reader["Notes"]), string.Empty, reader["Notes"]).ToString();
                            this.InvoiceStatus = Conversions.ToBoolean(Interaction.IIf(Information.IsDBNull(reader["InvoiceStatus"]), true, reader["InvoiceStatus"]));
                        }
                    }
                }
            }
        }

        public static JobInvoice.InvoiceOutput SaveInvoiceDetails(string InvoiceNumber, string User)
        {
            JobInvoice.InvoiceOutput returnOutput = new InvoiceOutput();

            try
            {
                using (SqlConnection Connection = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prINS_EHAJobInvoice", Connection))
                    {
                        cmd.Connection.Open();
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.Add("@InvoiceNumber", SqlDbType.VarChar, 20);
                        cmd.Parameters["@InvoiceNumber"].Value = InvoiceNumber;
                        cmd.Parameters.Add("@AddedBy", SqlDbType.VarChar, 20);
                        cmd.Parameters["@AddedBy"].Value = User;
                        cmd.Parameters.Add("@InvoiceID", SqlDbType.VarChar, 50).Direction
                        = ParameterDirection.Output;
                        cmd.ExecuteNonQuery();
                        returnOutput.InvoiceID = Conversions.ToInteger(cmd.Parameters["@InvoiceID"].Value == null ? 0 : cmd.Parameters["@InvoiceID"].Value);
                        returnOutput.ErrorMessage = "";
                    }
                }
            }
            catch (Exception ex)
            {
                returnOutput.ErrorMessage = "An error occurred while saving! Description:" + ex.Message;
            }
            return returnOutput;
        }

        public string SaveJobInvoiceDetails()
        {
            string errorMessage = "";
            try
            {
                string query = "UPDATE EHAJobView SET InvoiceID = @InvoiceID WHERE ID = @JobViewID";
                using (SqlConnection Connection = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand(query, Connection))
                    {
                        cmd.Parameters.AddWithValue("@InvoiceID", InvoiceID);
                        cmd.Parameters.AddWithValue("@JobViewID", JobViewID);
                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = "An error occurred while updating Invoice status! Description: " + ex.Message;
            }
            return errorMessage;
        }

        public string UpdateInvoiceDetails()
        {
            string errorMessage = "";
            try
            {
                string query = "UPDATE EHAJobViewInvoice SET InvoiceNumber = @InvoiceNumber, InvoiceDate = @InvoiceDate, Notes = @InvoiceNotes WHERE ID = @InvoiceID";
                using (SqlConnection Connection = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand(query, Connection))
                    {
                        cmd.Parameters.AddWithValue("@InvoiceNumber", InvoiceNumber);
                        cmd.Parameters.AddWithValue("@InvoiceDate", InvoiceDate);
                        cmd.Parameters.AddWithValue("@InvoiceNotes", InvoiceNotes);
                        cmd.Parameters.AddWithValue("@InvoiceID", InvoiceID);
                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = "An error occurred while updating Invoice details! Description: " + ex.Message;
            }
            return errorMessage;
        }

        public static string SaveInvoiceTotal(int InvoiceID)
        {
            string errorMessage = string.Empty;
            try
            {
                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild)) {
                    SaveInvoiceTotal(cn, null, InvoiceID);
                }
            }
            catch (Exception ex)
            {
                errorMessage = "An error occurred while updating Invoice status! Description: " + ex.Message;
            }
            return errorMessage;
        }

        protected internal static void SaveInvoiceTotal(SqlConnection cn, SqlTransaction tr, int invoiceID) {
            using (SqlCommand cmd = cn.CreateCommand())
            {
                if (cmd.Connection.State != ConnectionState.Open) cmd.Connection.Open();
                if (tr != null) cmd.Transaction = tr;
                cmd.CommandText = "prUPD_EHAJobViewInvoice";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@InvoiceID", invoiceID);
                cmd.ExecuteNonQuery();
            }
        }

        public static decimal GetInvoicedGSTValue(string InvoiceID)
        {
            string stSql = "SELECT TotalGST, TotalInvoiced FROM EHAJobViewInvoice WHERE ID = @InvoiceID";
            decimal dTotalGST = default(decimal);
            decimal dTotalInvoiced = default(decimal);
            using (SqlConnection Connection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand(stSql, Connection))
                {
                    cmd.Parameters.AddWithValue("@InvoiceID", InvoiceID);
                    cmd.Connection.Open();
                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            if (!Information.IsDBNull(dr["TotalGST"]))
                                dTotalGST = Conversions.ToDecimal(dr["TotalGST"]);
                            else
                                dTotalGST = 0.0m;

                            if (!Information.IsDBNull(dr["TotalInvoiced"]))
                                dTotalInvoiced = Conversions.ToDecimal(dr["TotalInvoiced"]);
                            else
                                dTotalInvoiced = 0.0m;
                        }
                    }
                }
            }
            if(dTotalInvoiced == 0)
                return 0.0m;
            else
                return dTotalGST / dTotalInvoiced;
        }

        public static DataTable GetInvoiceGridData(int vendorID = 0, int clientCompanyID = 0)
        {
            DataSet dsInvoices = new DataSet();
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_EHAJobViewInvoice", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    if(vendorID != 0) cmd.Parameters.AddWithValue("@VendorID", vendorID);
                    if(clientCompanyID != 0) cmd.Parameters.AddWithValue("@ClientCompanyID", clientCompanyID);
                    cmd.Connection.Open();
                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        adapter.Fill(dsInvoices);
                    }
                    cmd.Connection.Close();
                }
            }
            return dsInvoices.Tables[0];
        }

        public static DataTable GetInvoiceJobGridData(int invoiceID, int userID)
        {
            DataSet dsInvoices = new DataSet();
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_EHAInvoiceJob", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@InvoiceID", invoiceID);
                    int vendorID = 0;
                    int clientCompanyID = 0;
                    if(PermissionAS.GetUserVendorClient(userID, ref vendorID, ref clientCompanyID)) {
                        if(vendorID != 0) cmd.Parameters.AddWithValue("@VendorID", vendorID);
                        if(clientCompanyID != 0) cmd.Parameters.AddWithValue("@ClientCompanyID", clientCompanyID);
                    }
                    cmd.Connection.Open();
                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        adapter.Fill(dsInvoices);
                    }
                    cmd.Connection.Close();
                }
            }
            return dsInvoices.Tables[0];
        }

        public static string GetInvoiceJobExportSelect() {
            return "prSEL_EHAInvoiceJobExport";
        }

        public static int GetInvoiceStatus(int InvoiceID)
        {
            string stSql = "SELECT TOP 1 status FROM ehajobview WHERE invoiceid = @InvoiceID";
            int JobStatus;
            using (SqlConnection Connection = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand(stSql, Connection))
                {
                    cmd.Parameters.AddWithValue("@InvoiceID", InvoiceID);
                    cmd.Connection.Open();
                    object returnStatus = cmd.ExecuteScalar();
                    if (Information.IsDBNull(returnStatus))
                        JobStatus = 0;
                    else
                        JobStatus = Conversions.ToInteger(returnStatus);
                    cmd.Connection.Close();
                }
            }
            return JobStatus;
        }

        public string RemoveJob()
        {
            string stSql;
            string errorMessage = "";
            try
            {
                stSql = "UPDATE EHAJobView SET InvoiceID = NULL WHERE ID = @JobViewID";
                using (SqlConnection Connection = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand(stSql, Connection))
                    {
                        cmd.Parameters.AddWithValue("@JobViewID", JobViewID);
                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = "An error occurred while removing a job from an invoice! Description: " + ex.Message;
            }
            if (Operators.CompareString(errorMessage, "", false) == 0)
                errorMessage = SaveInvoiceTotal(InvoiceID);
            return errorMessage;
        }

        public static void SetInvoiceStatus(int invoiceID, bool invoiceStatus)
        {
            using (SqlConnection select = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand connection = new SqlCommand("prUPD_EHAJobViewInvoiceState", select))
                {
                    connection.CommandType = CommandType.StoredProcedure;
                    connection.Connection.Open();
                    connection.Parameters.AddWithValue("@InvoiceID", invoiceID);
                    connection.Parameters.AddWithValue("@InvoiceStatus", invoiceStatus);
                    connection.ExecuteNonQuery();
                }
            }
        }
    }
}
