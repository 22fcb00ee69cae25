using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;


namespace EasyLinkBusiness.JobData
{
    public class JobImage
    {

        private int JobImageID;
        // Job Image variables
        public string FileName;
        public byte[] JobImagePhoto;


        public JobImage(int gID)
        {

            JobImageID = gID;
        }




        public string Load()
        {
            string msg = "";
            try
            {
                string strSQL = "prSEL_EHAJobViewImageByID";

                using (SqlConnection myConnection = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand myCommand = new SqlCommand(strSQL, myConnection))
                    {
                        myCommand.Connection.Open();
                        myCommand.CommandType = CommandType.StoredProcedure;
                        myCommand.Parameters.Add("@ID", SqlDbType.Int);
                        myCommand.Parameters["@ID"].Value = JobImageID;

                        using (SqlDataReader myReader = myCommand.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {

                            while (myReader.Read())
                            {
                                FileName = myReader["FilePath"].ToString();
                                if (Information.IsDBNull(myReader["JobImage"]))
                                    JobImagePhoto = null;
                                else
                                {
                                    JobImagePhoto = (byte[])myReader["JobImage"];
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                msg = "Error retrieving Job Image. Description = " + ex.Message;
            }
            return msg;
        }

    }
}
