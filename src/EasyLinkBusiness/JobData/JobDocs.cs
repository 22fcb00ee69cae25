using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;



namespace EasyLinkBusiness.JobData
{

    public class JobDocs
    {

        int JobViewID;
        int DocID;
        string User;
        int userID;
        int AttachmentTypeID;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gDocID">Doc ID</param>
        /// <param name="gUser">User Name</param>
        /// <param name="gJobID">Job ID</param>
        public JobDocs(int gDocID, string gUser, int gJobID)
        {
            DocID = gDocID;
            User = gUser;
            JobViewID = gJobID;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gJobViewID">Job ID</param>
        /// <param name="gUserID">User ID</param>
        public JobDocs(int gJobViewID, int gUserID, int attachmentTypeID)
        {
            JobViewID = gJobViewID;
            userID = gUserID;
            AttachmentTypeID = attachmentTypeID;
        }

        /// <summary>
        /// Get the Doc Grid DataTable
        /// </summary>
        /// <param name="jobID">Selected Job ID</param>
        /// <returns>Doc DataTable</returns>
        public static DataTable GetDocGridDT(int jobID)
        {
            DataSet Ds = new DataSet();
            using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(DatabaseCore.EasyBuild))
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("prSEL_EHAJobViewDoc", sqlConnection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@JobID", jobID);
                    cmd.Connection.Open();
                    using (System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter(cmd))
                        sda.Fill(Ds);
                }
            }
            return Ds.Tables[0];
        }

        /// <summary>
        /// Delete the Job Doc
        /// </summary>
        /// <returns>String Empty - Data Deleted, Otherwise error</returns>
        public string DeleteDoc()
        {
            string Result = string.Empty;
            string jobnote;
            string docName = GetDocName(DocID, JobViewID);

            using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(DatabaseCore.EasyBuild))
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("prDEL_EHAJobViewDoc", sqlConnection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@AttachmentID", DocID);
                    cmd.Connection.Open();
                    object opData = cmd.ExecuteScalar();
                    if (opData == null) JobViewID = 0;
                    else
                        JobViewID = Conversions.ToInteger(opData);
                }
            }

            jobnote = $"{User} deleted attachment {docName}";
            if (JobViewID != 0)
            {
                JobNotes jn = new JobNotes(JobViewID, jobnote, User, EasyLinkGlobals.Enums.JobNoteTypes.View, "");
                Result = jn.SaveNotes();
            }

            else
            {
                Result = "Job Audit note failed. Couldn't find job ID.";
            }

            return Result;
        }

        /// <summary>
        /// Get the Doc Name
        /// </summary>
        /// <param name="DocID">DocID</param>
        /// <param name="jobID">Job ID</param>
        private string GetDocName(int DocID, int jobID)
        {
            string result;
            using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(DatabaseCore.EasyBuild))
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("prSEL_EHAJobViewDoc", sqlConnection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ID", DocID);
                    cmd.Parameters.AddWithValue("@JobID", jobID);
                    cmd.Connection.Open();
                    result = Convert.ToString(cmd.ExecuteScalar());
                }
            }

            return result;
        }

        public int SaveDoc(string filePath, int fileLength, System.IO.Stream fileStream)
        {
            using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(DatabaseCore.EasyBuild))
                return SaveDoc(cn, null, filePath, fileLength, fileStream);
        }

        protected internal int SaveDoc(System.Data.SqlClient.SqlConnection cn, System.Data.SqlClient.SqlTransaction tr, string filePath, int fileLength, System.IO.Stream fileStream)
        {
            string fileType = System.IO.Path.GetExtension(filePath);
            string fileName = System.IO.Path.GetFileNameWithoutExtension(filePath);
            fileName = fileName.Replace(",", string.Empty).Replace(".", string.Empty);
            byte[] fileData = new byte[fileLength];
            fileStream.ReadExactly(fileData, 0, fileLength);

            using (System.Data.SqlClient.SqlCommand cmd = cn.CreateCommand())
            {
                if (cmd.Connection.State != ConnectionState.Open)
                    cmd.Connection.Open();

                if (tr != null)
                    cmd.Transaction = tr;

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "prINS_EHAJobDoc";
                cmd.Parameters.Add("@JobViewID", SqlDbType.Int);
                cmd.Parameters["@JobViewID"].Value = JobViewID;
                cmd.Parameters.Add("@FileName", SqlDbType.VarChar, 100);
                cmd.Parameters["@FileName"].Value = fileName;
                cmd.Parameters.Add("@FileAttachment", SqlDbType.Image);
                cmd.Parameters["@FileAttachment"].Value = fileData;
                cmd.Parameters.Add("@FileType", SqlDbType.VarChar, 5);
                cmd.Parameters["@FileType"].Value = fileType;
                cmd.Parameters.Add("@FileLength", SqlDbType.Int);
                cmd.Parameters["@FileLength"].Value = fileLength;

                cmd.Parameters.AddWithValue("@AttachmentTypeID", AttachmentTypeID);
                cmd.Parameters.AddWithValue("@InsertedByID", userID);

                System.Data.SqlClient.SqlParameter o = new System.Data.SqlClient.SqlParameter("@NewJobDocID", SqlDbType.Int);
                o.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(o);
                cmd.ExecuteNonQuery();

                if (o.Value == null || Information.IsDBNull(o.Value))
                    return 0;
                else
                    return Conversions.ToInteger(o.Value);
            }
        }

        public static FileDetails OpenFile(int docID)
        {
            FileDetails fileDets = default(FileDetails);
            fileDets.ErrorDesc = string.Empty;
            using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(DatabaseCore.EasyBuild))
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("prSEL_EHAJobViewDocAttachment", sqlConnection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection.Open();
                    cmd.Parameters.AddWithValue("@DocID", docID);
                    using (System.Data.SqlClient.SqlDataReader sdr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (sdr.Read())
                        {
                            //sets the file properties
                            fileDets.FileAtt = Information.IsDBNull(sdr["FileAttachment"]) ? null : (byte[])sdr["FileAttachment"];
                            fileDets.FileType = Information.IsDBNull(sdr["FileType"]) ? string.Empty : sdr["FileType"].ToString();
                            fileDets.FileLength = Information.IsDBNull(sdr["FileLength"]) ? 0 : Conversions.ToInteger(sdr["FileLength"]);
                            fileDets.FileName = Information.IsDBNull(sdr["FileName"]) ? "No Filename" : sdr["FileName"].ToString();
                        }

                        //closes the data reader
                        sdr.Close();
                    }
                }
            }

            if (fileDets.FileName == null)
                fileDets.ErrorDesc = "Document not found: " + docID.ToString();
            else
                fileDets.FileName = fileDets.FileName.Replace(",", string.Empty).Replace(".", string.Empty);
            return fileDets;
        }

        public static void UpdateExternalUpload(List<int> selectedDocs, int userID)
        {
            DataTable dtKeys = EasyLinkGlobals.Functions.BuildKeyList(selectedDocs);
            
            using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(DatabaseCore.EasyBuild))
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("prUPD_EHAJobViewDocExternalUpload", sqlConnection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection.Open();

                    System.Data.SqlClient.SqlParameter dt = new System.Data.SqlClient.SqlParameter("@DocID", SqlDbType.Structured);
                    dt.Value = dtKeys;
                    cmd.Parameters.Add(dt);
                    
                    cmd.Parameters.AddWithValue("@UserID", userID);

                    cmd.ExecuteNonQuery();
                }
            }
        }

        public struct FileDetails
        {
            public byte[] FileAtt;
            public string FileType;
            public int FileLength;
            public string FileName;
            public string ErrorDesc;
        }


    }

}
