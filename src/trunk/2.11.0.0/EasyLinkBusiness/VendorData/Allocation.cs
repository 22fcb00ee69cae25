using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Microsoft.VisualBasic;
using EasyLinkBusiness.EntityServices;
using EasyLinkBusiness.JobData;
using EasyLinkGlobals;
using EasyLinkBusiness.UserData;

namespace EasyLinkBusiness.VendorData
{
    public class Allocation
    {
        private int mID;
        private int mJobTypeID;
        private int mClientID;
        private System.DateTime mCreated;
        private int mStateID;
        private int mSuburbID;
        private int mCompanyID;
        private EasyLinkGlobals.Enums.ExternalInterfaceType mExternal;

        private string suburb;
        private string jobType;
        private string postCode;
        private int _WorkTypeID;

        private int mUserID;

        private List<Vendor> Vendors;

        public int JobID { get { return mID; } }
        public int JobTypeID { get { return mJobTypeID; } }
        public int ClientCompanyID { get { return mClientID; } }
        public DateTime CreatedDT { get { return mCreated; } }
        public int StateID { get { return mStateID; } }
        public int SuburbID { get { return mSuburbID; } }
        public int CompanyID { get { return mCompanyID; } set { mCompanyID = value; } }
        public Enums.ExternalInterfaceType ExternalInterfaceType { get { return mExternal; } }
        public int WorkTypeID { get { return _WorkTypeID; } }

        public Allocation(int jobNumber, int userID, int companyID)
        {
            mID = jobNumber;
            mUserID = userID;
            mCompanyID = companyID;

            mExternal = Enums.ExternalInterfaceType.None;
        }

        public String GetVendorList(ref DataSet bindingData)
        {
            string result = "";

            try
            {
                bindingData = null;
                
                result = GetJobRecord();
                if (result == "" & mJobTypeID == 0) result = GetJobTypeID();
                if (result == "" & mSuburbID == 0) result = GetSuburbID();
                if (result == "") result = GetVendors();

                if (result == "") result = GetEmployees(ref bindingData);

                try
                {
                    string externalUserUnit = string.Empty;
                    mExternal = JobDetails.IsExternalJob(mID, ref externalUserUnit);
                }
                catch (Exception ex)
                {
                    ErrorLogES.LogErrorUtility("Unable to get job external mode : " + ex.Message, Enums.EHAApplication.EasyBuild, mUserID, null);
                }
            }
            catch (Exception ex)
            {
                result = "Allocate Contractor: Error occurred getting the vendor list : " + ex.Message;
            }
            return result;
        }

        private string GetJobRecord()
        {
            string result = "";

            try
            {
                //Get the 'job'
                JobDetails job = new JobDetails(mID);
                job.Load("GetJobRecord", "C:\\TFS\\EasyLink\\Master Dev Branch\\Release Candidate\\EasyLinkBusiness\\VendorData\\Allocation.vb", 130);
                suburb = job.Suburb;
                jobType = job.JobType;
                postCode = job.PostCode;
                mSuburbID = job.SuburbID;
                mJobTypeID = job.JobTypeID;
                mStateID = job.StateID;
                mClientID = job.ClientCompanyID;
                mCreated = Convert.ToDateTime(job.CreateDateTime);
                _WorkTypeID = job.workTypeID;
            }
            catch (Exception ex)
            {
                result = "Allocate Contractor: Error occurred getting the job record! : " + ex.Message;
            }
            return result;
        }

        private string GetJobTypeID()
        {
            string result = "";

            try
            {
                mJobTypeID = 0;
                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHAJobTypeByJobCode", cn))
                    {
                        cmd.Connection.Open();
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@JobCode", jobType);
                        cmd.Parameters.AddWithValue("@CompanyID", mCompanyID);
                        mJobTypeID = Convert.ToInt32(cmd.ExecuteScalar());

                        if (mJobTypeID == 0)
                            result = "Allocate Contractor: Unknown job type! Please allocate job manually";
                    }
                }
            }
            catch (Exception ex)
            {
                result = "Allocate Contractor: Error occurred getting the Job Type ID! : " + ex.Message;
            }
            return result;
        }

        private string GetSuburbID()
        {
            string result = "";

            try
            {
                mSuburbID = 0;
                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_MenuCountryStateCitySuburbByName", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection.Open();
                        cmd.Parameters.AddWithValue("@Name", suburb);
                        cmd.Parameters.AddWithValue("@PostCode", postCode);
                        using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            while (dr.Read())
                                mSuburbID = Convert.ToInt32(dr["ID"]);
                            if (mSuburbID == 0)
                                result = "Allocate Contractor: Unknown Suburb! This suburb needs to be added to EasyBuild. Please Allocate Job Manually.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = "Allocate Contractor: Error occurred getting the suburb ID! : " + ex.Message;
            }
            return result;
        }

        private string GetVendors()
        {
            string result = "";

            try
            {
                Vendors = new List<Vendor>();
                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_EHAVendorByJobTypeAndSuburb", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@SuburbID", mSuburbID);
                        cmd.Parameters.AddWithValue("@JobTypeID", mJobTypeID);
                        cmd.Parameters.AddWithValue("@CompanyID", mCompanyID);
                        cmd.Connection.Open();
                        using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            while (dr.Read())
                            {
                                if (CheckVendorCertsOHS(Convert.ToInt32(dr["VendorID"]), Convert.ToBoolean(dr["BypassOHSCheck"])))
                                {
                                    Vendor thisVendor = new Vendor();
                                    thisVendor.ID = Convert.ToInt32(dr["VendorID"]);
                                    thisVendor.Name = (Information.IsDBNull(dr["Name"]) ? string.Empty : dr["Name"]).ToString();
                                    thisVendor.PhoneAfterHrs = (Information.IsDBNull(dr["PhoneAfterHrs"]) ? string.Empty : dr["PhoneAfterHrs"]).ToString();
                                    thisVendor.Phone = (Information.IsDBNull(dr["Phone"]) ? string.Empty : dr["Phone"]).ToString();
                                    thisVendor.Mobile = (Information.IsDBNull(dr["Mobile"]) ? string.Empty : dr["Mobile"]).ToString();
                                    thisVendor.Complaint = Convert.ToBoolean(Convert.IsDBNull(dr["Complaint"]) ? false : dr["Complaint"]);
                                    Vendors.Add(thisVendor);
                                }
                                
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = "Allocate Contractor: Error occurred getting the contractors for this suburb and job type! : " + ex.Message;
            }
            return result;
        }

        public static bool CheckVendorCertsOHS(int vendorID, bool bypassOHS)
        {
            bool result = false;
            bool expiredCerts = false;

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_VendorCertExpired", cn))
                {
                    cmd.Connection.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@VendorID", vendorID);
                    cmd.Parameters.AddWithValue("@CheckExpiryAddMonth", false);

                    expiredCerts = Convert.ToBoolean(cmd.ExecuteScalar());

                    if (!bypassOHS)
                    {
                        cmd.Parameters.Clear();
                        cmd.CommandText = "prSEL_VendorCompanyInductedEmployeeExists";
                        cmd.Parameters.AddWithValue("@VendorID", vendorID);
                        result = Convert.ToBoolean(cmd.ExecuteScalar());
                    }
                    else
                    {
                        result = true;
                    }

                    return result & !expiredCerts;
                }
            }
        }

        public static bool CheckVendorOHS(int vendorID)
        {
            bool result = false;

            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_VendorCompanyInductedEmployeeExists", cn))
                {
                    cmd.Connection.Open();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@VendorID", vendorID);
                    result = Convert.ToBoolean(cmd.ExecuteScalar());
                }
            }
            return result;
        }

        private string GetEmployees(ref DataSet dataSource)
        {
            string result = "";
            DataSet dst = new DataSet();
            DataTable dtbVendor = new DataTable();
            DataTable dtbEmployee = new DataTable();
            DataColumn col;
            DataRow row;

            try
            {
                // Vendor data table
                col = new DataColumn("ID", Type.GetType("System.Int32"));
                dtbVendor.Columns.Add(col);
                col = new DataColumn("Vendor", Type.GetType("System.String"));
                dtbVendor.Columns.Add(col);
                dtbVendor.Columns.Add(new DataColumn("Complaint", typeof(Boolean)));

                // Employee data table
                col = new DataColumn("ID", Type.GetType("System.Int32"));
                dtbEmployee.Columns.Add(col);
                col = new DataColumn("VendorID", Type.GetType("System.Int32"));
                dtbEmployee.Columns.Add(col);
                col = new DataColumn("Employee", Type.GetType("System.String"));
                dtbEmployee.Columns.Add(col);
                dtbEmployee.Columns.Add(new DataColumn("Complaint", typeof(Boolean)));
                dtbEmployee.Columns.Add(new DataColumn("Embargo", typeof(Boolean)));
                dtbVendor.TableName = "Vendors";
                dtbEmployee.TableName = "Employees";

                // Fill the tables with data
                foreach (Vendor thisContractor in Vendors)
                {
                    row = dtbVendor.NewRow();
                    row["ID"] = thisContractor.ID;
                    row["Vendor"] = thisContractor.BuildContactString();
                    row["Complaint"] = thisContractor.Complaint;
                    dtbVendor.Rows.Add(row);

                    VendorUsers vendorUsers = new VendorUsers(thisContractor.ID);
                    List<VendorUsers.VendorUser> employees = vendorUsers.GetEmployeeList();
                    foreach (VendorUsers.VendorUser user in employees)
                    {
                        row = dtbEmployee.NewRow();
                        row["ID"] = user.User.ID;
                        row["VendorID"] = thisContractor.ID;
                        if (user.User.Mobile == string.Empty & user.User.Phone == string.Empty)
                            row["Employee"] = user.User.FirstName + " " + user.User.LastName;
                        else if (user.User.Mobile == string.Empty)
                            row["Employee"] = user.User.FirstName + " " + user.User.LastName + " (" + user.User.Phone + ")";
                        else
                            row["Employee"] = user.User.FirstName + " " + user.User.LastName + " (" + user.User.Mobile + ")";

                        row["Complaint"] = user.Complaint;
                        row["Embargo"] = user.Embargo;
                        dtbEmployee.Rows.Add(row);
                    }
                }

                dst.Tables.Add(dtbVendor);
                dst.Tables.Add(dtbEmployee);
                dst.Relations.Add("VendorEmployees", dst.Tables["Vendors"].Columns["ID"], dst.Tables["Employees"].Columns["VendorID"]);

                dataSource = dst;

                result = "";
            }
            catch (Exception ex)
            {
                result = "Allocate Contractor: Error occurred compiling the Vendor and Employee data set : " + ex.Message;
            }

            return result;
        }
    }

    public class VendorUsers
    {
        private int mVendorID;
        private List<VendorUser> mEmployees;

        public VendorUsers(int vendorID)
        {
            mVendorID = vendorID;
        }

        public List<VendorUser> GetEmployeeList()
        {
            try
            {
                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_EHAUsersByVendorID", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@VendorID", mVendorID);
                        cmd.Connection.Open();
                        using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            mEmployees = new List<VendorUser>();
                            while (dr.Read())
                            {
                                VendorUser user = new VendorUser();
                                user.User = new AdminUser(Convert.ToInt32(dr["ID"]));
                                user.User.LoadUser();
                                user.Complaint = Convert.ToBoolean(Convert.IsDBNull(dr["Complaint"]) ? false : dr["Complaint"]);
                                user.Embargo = Convert.ToBoolean(Convert.IsDBNull(dr["Embargo"]) ? false : dr["Embargo"]);
                                mEmployees.Add(user);
                            }
                            dr.Close();

                            return mEmployees;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public class VendorUser
        {
            public AdminUser User;
            public bool Complaint;
            public bool Embargo;
        }
    }
}
