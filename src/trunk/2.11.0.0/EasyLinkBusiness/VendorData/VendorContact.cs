using System;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using EasyLinkGlobals;

namespace EasyLinkBusiness.VendorData
{
    public class VendorContact
    {
        private int mVendorID;
        private string mVendorName;
        private string mVendorPhone;
        private string mVendorAfterHoursPhone;
        private int mUserID;
        private string mUserFirstName;
        private string mUserLastName;
        private string mUserPhone;
        private string mUserMobile;
        private string mUserEmail;
        private bool mLoaded;   //Whether a user was loaded from the database

        public int VendorID  { get { return mVendorID; } }
        public string VendorName { get { return mVendorName; } }
        public string VendorPhone { get { return mVendorPhone; } }
        public string VendorAfterHoursPhone { get { return mVendorAfterHoursPhone; } }
        public int UserID { get { return mUserID; } }
        public string UserName { get { return mUserFirstName + " " + mUserLastName; } }
        public string UserPhone { get { return mUserPhone; } }
        public string UserMobile { get { return mUserMobile; } }
        public string UserEmail { get { return mUserEmail; } }
        public bool UserIsLoaded { get { return mLoaded; } }

        public VendorContact(int VendorID)
        {
            mLoaded = false;
            mVendorID = VendorID;
        }

        public void Load()
        {
            mLoaded = false;

            //Create a new connection and command object
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_EHAUserVendorByContact", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    //Open the connection
                    cmd.Connection.Open();

                    //Add the parameters
                    cmd.Parameters.AddWithValue("@VendorID", mVendorID);

                    //Pull the information from the database
                    using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            mVendorName = (Microsoft.VisualBasic.Information.IsDBNull(dr["VendorName"]) ? string.Empty : dr["VendorName"]).ToString();
                            mVendorPhone = (Microsoft.VisualBasic.Information.IsDBNull(dr["VendorPhone"]) ? string.Empty : dr["VendorPhone"]).ToString();
                            mVendorAfterHoursPhone = (Microsoft.VisualBasic.Information.IsDBNull(dr["VendorAfterHoursPhone"]) ? string.Empty : dr["VendorAfterHoursPhone"]).ToString();
                            mUserID = Convert.ToInt32(Microsoft.VisualBasic.Information.IsDBNull(dr["UserID"]) ? 0 : dr["UserID"]);
                            mUserFirstName = (Microsoft.VisualBasic.Information.IsDBNull(dr["FirstName"]) ? string.Empty : dr["FirstName"]).ToString();
                            mUserLastName = (Microsoft.VisualBasic.Information.IsDBNull(dr["LastName"]) ? string.Empty : dr["LastName"]).ToString();
                            mUserPhone = (Microsoft.VisualBasic.Information.IsDBNull(dr["UserPhone"]) ? string.Empty : dr["UserPhone"]).ToString();
                            mUserMobile = (Microsoft.VisualBasic.Information.IsDBNull(dr["UserMobile"]) ? string.Empty : dr["UserMobile"]).ToString();
                            mUserEmail = (Microsoft.VisualBasic.Information.IsDBNull(dr["Email"]) ? string.Empty : dr["Email"]).ToString();

                            if (mUserID != 0) mLoaded = true;
                        }
                    }
                }
            }
        }
    }
}
