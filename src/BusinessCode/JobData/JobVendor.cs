using System;
using System.Data.SqlClient;
using EasyLinkBusiness.EntityServices;
using EasyLinkExternalInterfaces;
using EasyLinkBusiness.JobData;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.JobData
{
    public class JobVendor
    {
        public int VendorID;
        public string VendorName;
        public int UserID;
        public decimal VendorPrice;

        private int mOperatorID;
        public int OperatorID
        {
            set
            {
                mOperatorID = value;
            }
            get
            {
                return mOperatorID;
            }
        }

        private int oldUserID;
        private int jobViewID = 0;

        public JobVendor(int gJobViewID)
        {
            VendorID = 0;
            UserID = 0;
            VendorPrice = 0;
            oldUserID = 0;
            jobViewID = gJobViewID;            
        }

        public JobVendor(int gJobViewID, int gVendorID, int gUserID, decimal gVendorPrice)
        {
            VendorID = 0;
            UserID = 0;
            VendorPrice = 0;
            oldUserID = 0;
            jobViewID = gJobViewID;
            VendorID = gVendorID;
            UserID = gUserID;
            VendorPrice = gVendorPrice;
        }


        public string Load()
        {
            string lReturn = string.Empty;
            try
            {
                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    lReturn = this.Load(cn, null);
                }
            }
            catch (Exception ex)
            {
                lReturn = "Error occurred while retrieving Vendor Details. Description: " + ex.Message;
            }
            return lReturn;
        }

        public string Load(SqlConnection cn, SqlTransaction tr)
        {
            string lReturn = string.Empty;
            try
            {
                string sql = "SELECT v.ID VendorID, v.Name AS VendorName, jv.UserID, jv.VendorPrice FROM EHAJobView jv LEFT JOIN VendorCompany v ON v.ID = jv.VendorID WHERE jv.ID = @ID";
                using (SqlCommand cmd = new SqlCommand(sql, cn))
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.Parameters.AddWithValue("@ID", jobViewID);
                    if (cn.State != System.Data.ConnectionState.Open) cn.Open();
                    if (tr != null) cmd.Transaction = tr;

                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            if (!Microsoft.VisualBasic.Information.IsDBNull(rdr["VendorID"])) VendorID = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(rdr["VendorID"]);
                            VendorName = rdr["VendorName"].ToString();
                            if (!Microsoft.VisualBasic.Information.IsDBNull(rdr["UserID"])) UserID = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(rdr["UserID"]);
                            VendorPrice = Convert.ToDecimal(Microsoft.VisualBasic.Interaction.IIf(Microsoft.VisualBasic.Information.IsDBNull(rdr["VendorPrice"]), 0, rdr["VendorPrice"]));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lReturn = "Error occurred while retrieving Vendor Details. Description: " + ex.Message;
            }
            return lReturn;
        }


        public string Save(ref bool fatalError)
        {
            string lReturn = string.Empty;
            try
            {
                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    lReturn = Save(cn, null, ref fatalError);
                }
            }
            catch (Exception ex)
            {
                lReturn = "Error occurred while saving Vendor Details. Description: " + ex.Message;
            }
            return lReturn;
        }

        public string Save(SqlConnection cn, SqlTransaction tr, ref bool fatalError)
        {
            string lReturn = string.Empty;
            try
            {
                fatalError = false;
                JobVendor lJobCompOld = new JobVendor(jobViewID);
                lJobCompOld.Load();
                oldUserID = lJobCompOld.UserID;

                string sql = "UPDATE EHAJobView SET VendorID = @VendorID, UserID = @UserID, VendorPrice = @VendorPrice WHERE ID = @ID";
                using (SqlCommand cmd = new SqlCommand(sql, cn))
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    if (cn.State != System.Data.ConnectionState.Open) cn.Open();
                    if (tr != null) cmd.Transaction = tr;

                    cmd.Parameters.Add("@ID", System.Data.SqlDbType.Int);
                    cmd.Parameters["@ID"].Value = jobViewID;

                    cmd.Parameters.Add("@VendorID", System.Data.SqlDbType.Int);
                    cmd.Parameters["@VendorID"].Value = Microsoft.VisualBasic.Interaction.IIf(this.VendorID == 0, DBNull.Value, this.VendorID);

                    cmd.Parameters.Add("@UserID", System.Data.SqlDbType.Int);
                    cmd.Parameters["@UserID"].Value = Microsoft.VisualBasic.Interaction.IIf(this.UserID == 0, DBNull.Value, this.UserID);

                    cmd.Parameters.AddWithValue("@VendorPrice", this.VendorPrice);

                    cmd.ExecuteNonQuery();
                }

                // Update External System.
                lReturn = UpdateExternalSystem();
                if (!lReturn.Equals(string.Empty))
                {
                    lReturn = "EasyLink was unable to update the technician in Salesforce. Please do this manually.";
                    fatalError = false;
                }
            }
            catch (Exception ex)
            {
                lReturn = "Error occurred while saving Vendor Details. Description: " + ex.Message;
                fatalError = true;
            }
            return lReturn;
        }

        public string SaveAllocation(ref bool fatalError)
        {
            string lReturn = string.Empty;
            try
            {
                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    lReturn = SaveAllocation(cn, null, ref fatalError);
                }
            }
            catch (Exception ex)
            {
                lReturn = "Error occurred while saving Vendor Details. Description: " + ex.Message;
            }
            return lReturn;
        }

        public string SaveAllocation(SqlConnection cn, SqlTransaction tr, ref bool fatalError)
        {
            string lReturn = string.Empty;
            try
            {
                fatalError = false;
                JobVendor lJobCompOld = new JobVendor(jobViewID);
                lJobCompOld.Load();
                oldUserID = lJobCompOld.UserID;

                string sql = "UPDATE EHAJobView SET VendorID = @VendorID, UserID = @UserID, VendorPrice = @VendorPrice, JR_DateTime = null WHERE ID = @ID";
                using (SqlCommand cmd = new SqlCommand(sql, cn))
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    if (cn.State != System.Data.ConnectionState.Open) cn.Open();
                    if (tr != null) cmd.Transaction = tr;

                    cmd.Parameters.Add("@ID", System.Data.SqlDbType.Int);
                    cmd.Parameters["@ID"].Value = jobViewID;

                    cmd.Parameters.Add("@VendorID", System.Data.SqlDbType.Int);
                    cmd.Parameters["@VendorID"].Value = Microsoft.VisualBasic.Interaction.IIf(this.VendorID == 0, DBNull.Value, this.VendorID);

                    cmd.Parameters.Add("@UserID", System.Data.SqlDbType.Int);
                    cmd.Parameters["@UserID"].Value = Microsoft.VisualBasic.Interaction.IIf(this.UserID == 0, DBNull.Value, this.UserID);

                    cmd.Parameters.AddWithValue("@VendorPrice", this.VendorPrice);

                    cmd.ExecuteNonQuery();
                }

                // Update External System.
                lReturn = UpdateExternalSystem();
                if (!lReturn.Equals(string.Empty))
                {
                    lReturn = "EasyLink was unable to allocate the Technician in Salesforce. Please do this manually.";
                    fatalError = false;
                }
            }
            catch (Exception ex)
            {
                lReturn = "Error occurred while saving Vendor Details. Description: " + ex.Message;
                fatalError = true;
            }
            return lReturn;
        }

        // Sends technician updates to the external system.
        private string UpdateExternalSystem()
        {
            string lReturn = string.Empty;
            string lExternalID = string.Empty;

            // Check Technician.
            if (oldUserID != this.UserID)
            {
                // Get External System.
                if (JobDetails.IsExternalJob(jobViewID, ref lExternalID) == ExternalInterfaceType.Salesforce)
                {
                    using (DataAccess.UnitOfWorkMC unitOfWork = new DataAccess.UnitOfWorkMC())
                    {
                        DataAccess.Repository.Account.UserRepository userRep = new DataAccess.Repository.Account.UserRepository(unitOfWork);
                        string userID = userRep.getEntityByID(this.UserID).ExternalID;

                        DataAccess.Repository.EasyBuild.VendorRepository vendorRep = new DataAccess.Repository.EasyBuild.VendorRepository(unitOfWork);
                        string vendorID = vendorRep.GetByCompanyIDVendorID(29, this.VendorID).ExternalID;

                        lReturn = ExternalServices.UpdateJobTechnician(lExternalID, userID, vendorID);

                        // Technician updated
                        if (lReturn.Equals(string.Empty))
                        {
                            JobNotes lJobNotes = new EasyLinkBusiness.JobData.JobNotes(jobViewID, "Uploaded technician change to Client system.", ApplicationServices.UserAS.GetLoginName(this.OperatorID), JobNoteTypes.SalesforceLog, "");
                            lJobNotes.SaveNotes();
                        }
                    }
                }
            }

            if (!lReturn.Equals(string.Empty))
            {
                lReturn += string.Format(" [JobID = {0}]", jobViewID.ToString());
                ErrorLogES.LogErrorUtility("Salesforce failure: " + lReturn, EasyLinkGlobals.Enums.EHAApplication.Website, this.UserID, null);
            }
            return lReturn;
        }
    }
}
