using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using EasyLinkGlobals;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace EasyLinkBusiness.JobData
{
    public class JobNotes
    {
        //A class for managing jobs notes

        #region properties
        private int NoteID = 0;
        //Stores EHAJobView.ID 
        private int JobViewID;
        //Actual note
        private string Notes;
        //User who created Note
        private string User;
        //Note type
        private Enums.JobNoteTypes NoteTypeID;
        //Project Lookup Value
        private string ProjectID;
        //Note Type Lookup Value
        private string NoteType;
        //Note Description Lookup Value
        private string NoteDescription;
        //Report Lookup Value
        private string Report;
        //Mnemonic Of Notes
        private string Mnemonic;

        public const int MaxNoteLength = 1000;

        #endregion 'properties

        //Constructors
        public JobNotes(int gJobViewID)
        {
            JobViewID = gJobViewID;
        }
        public JobNotes(int gJobViewID, string gNotes, string gUser, Enums.JobNoteTypes gNoteTypeID, string gMnemonic = "")
        {
            JobViewID = gJobViewID;
            Notes = gNotes;
            User = gUser;

            NoteTypeID= gNoteTypeID;
            Mnemonic = gMnemonic;
        }

        public JobNotes(int gNoteID, string gNotes, Enums.JobNoteTypes gNoteTypeID)
        {
            NoteID = gNoteID;
            Notes = gNotes;
            NoteTypeID = gNoteTypeID;
        }

        //Function to determine whether the note is an 'internal' note
        private static bool GetInternalValue(Enums.JobNoteTypes noteTypeID)
        {
            bool isInternal = true;
            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var cmd = new SqlCommand("prSEL_MenuEHAJobNoteType", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("ID", (int)noteTypeID);

                    cmd.Connection.Open();

                    using (var reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (reader.Read())
                        {
                            isInternal = Conversions.ToBoolean(Interaction.IIf(Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["Internal"])), true, RuntimeHelpers.GetObjectValue(reader["Internal"])));
                        }
                    }
                }
            }

            return isInternal;
        }

        private static bool GetInternalValue(Enums.JobNoteTypes noteTypeID, SqlConnection cn, SqlTransaction tr)
        {
            bool isInternal = true;

            using (var cmd = new SqlCommand("prSEL_MenuEHAJobNoteType", cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("ID", (int)noteTypeID);

                if (cn.State != ConnectionState.Open) cn.Open();
                if (tr != null) cmd.Transaction = tr;

                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        isInternal = Conversions.ToBoolean(Interaction.IIf(Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["Internal"])), true, RuntimeHelpers.GetObjectValue(reader["Internal"])));
                    }
                }
            }

            return isInternal;
        }

        //Function for inserting notes
        public string SaveNotes()
        {
            string result = "";

            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {

                try
                {
                    Save(cn, null);
                }
                catch (Exception ex)
                {
                    result = "An error occurred while inserting Notes! Description: " + ex.Message;
                }

            }

            return result;
        }

        public string SaveNotes(SqlConnection cn, SqlTransaction tr)
        {
            Save(cn, tr);

            return "";
        }

        protected internal void Save(SqlConnection cn, SqlTransaction tr)
        {
            //Make sure the note does not exceed the maximum allowable length
            if (Strings.Len(Notes) > MaxNoteLength)
            {
                //Keep only the first X Characters
                Notes = Strings.Left(Notes, MaxNoteLength);
            }

            bool isInternal = GetInternalValue(NoteTypeID, cn, tr);

            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandText = "prINS_EHAJobViewNote";

                if (cn.State != ConnectionState.Open) cn.Open(); //Transaction required open connections
                if (tr != null) cmd.Transaction = tr;

                //Assign command properties
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@JobViewID", JobViewID);
                cmd.Parameters.AddWithValue("@Notes", Notes);
                cmd.Parameters.AddWithValue("@Internal", isInternal);
                cmd.Parameters.AddWithValue("@NoteTypeID", NoteTypeID);
                cmd.Parameters.AddWithValue("@AddedBy", User);
                cmd.Parameters.AddWithValue("@Mnemonic", Mnemonic);

                cmd.ExecuteNonQuery();
            }
        }

        //Function for updating notes
        public void UpdateNotes()
        {
            //Make sure the note does not exceed the maximum allowable length
            if (Strings.Len(Notes) > MaxNoteLength)
            {
                //Keep only the first X Characters
                Notes = Strings.Left(Notes, MaxNoteLength);
            }

            //Define strings
            string cmdText = null;

            //Find out whether is internal
            bool isInternal = GetInternalValue(NoteTypeID);


            //Define command text
            cmdText = "UPDATE EHAJobViewNote SET Notes = @Note, Internal = @Internal, NoteTypeID = @NoteType WHERE ID = @NoteID";

            //define connection and command
            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var cmd = new SqlCommand(cmdText, cn))
                {
                    //Assign command properties
                    cmd.CommandType = CommandType.Text;

                    //Add parameters
                    cmd.Parameters.AddWithValue("@Note", Notes);
                    cmd.Parameters.AddWithValue("@Internal", isInternal);
                    cmd.Parameters.AddWithValue("@NoteID", NoteID);
                    cmd.Parameters.AddWithValue("@NoteType", (int)NoteTypeID);

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public static void DeleteNotes(int jobID, int NoteTypeID, SqlConnection cn, SqlTransaction tr)
        {
            //Function for deleting all notes by job view ID and note type

            //Define command
            using (var cmd = new SqlCommand("prDEL_EHAJobViewNotesByJobAndType", cn))
            {
                //Assign command properties
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Transaction = tr;

                //Add parameters
                cmd.Parameters.AddWithValue("@JobViewID", jobID);
                cmd.Parameters.AddWithValue("@NoteTypeID", NoteTypeID);

                cmd.ExecuteNonQuery();
            }
        }

        public static DataTable GetNoteGridSource(int jobID, bool hasInternalNotePermission, bool hasViewContractorPrice, bool isVendor, bool viewSystem, bool viewEmail, int? noteTypeFilter)
        {

            DataSet result = new DataSet();

            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {

                using (var cmd = new SqlCommand("prSEL_EHAJobViewNote", cn))
                {

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@JobViewID", jobID);

                    if (!hasInternalNotePermission)
                        cmd.Parameters.AddWithValue("@Internal", false);

                    if (!hasViewContractorPrice)
                        cmd.Parameters.AddWithValue("@ViewCosts", false);

                    if (isVendor)
                        cmd.Parameters.AddWithValue("@VendorMode", true);

                    var paramNoteTypeIDs = new SqlParameter("@NoteTypeIDs", SqlDbType.Structured);
                    paramNoteTypeIDs.Value = GetNoteTypeFilterValues(viewSystem, viewEmail, noteTypeFilter);
                    cmd.Parameters.Add(paramNoteTypeIDs);

                    cmd.Connection.Open();

                    using (var adapter = new SqlDataAdapter(cmd))
                    {
                        adapter.Fill(result);
                    }
                }

            }

            return result.Tables[0];

        }

        private static DataTable GetNoteTypeFilterValues(bool viewSystem, bool viewEmails, int? noteTypeFilter)
        {
            List<int> noteTypeFilterList = new List<int>();
            if (noteTypeFilter != null)
                noteTypeFilterList.Add(noteTypeFilter.Value);
            else
            {
                var displayTypes = new List<int>();
                displayTypes.Add((int)EasyLinkGlobals.Enums.DisplayType.Editable);
                if (viewEmails)
                    displayTypes.Add((int)EasyLinkGlobals.Enums.DisplayType.Viewable);
                if (viewSystem)
                    displayTypes.Add((int)EasyLinkGlobals.Enums.DisplayType.System);

                using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
                {

                    using (var cmd = new SqlCommand("prSEL_MenuEHAJobNoteTypeByDisplayType", cn))
                    {

                        cmd.CommandType = CommandType.StoredProcedure;

                        cmd.Connection.Open();

                        var paramDisplayTypes = new SqlParameter("@DisplayTypes", SqlDbType.Structured);
                        paramDisplayTypes.Value = Functions.BuildKeyList(displayTypes);
                        cmd.Parameters.Add(paramDisplayTypes);

                        using (var reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                        {

                            while (reader.Read())
                            {
                                noteTypeFilterList.Add(Conversions.ToInteger(reader["ID"]));
                            }

                        }

                    }

                }
            }

            return Functions.BuildKeyList(noteTypeFilterList);
        }

        public static string GetNote(int NoteID, [Optional, DefaultParameterValue(false)] ref bool isInternal)
        {

            //Set up SQL strings
            string cmdText;
            string returnStr = "";

            //Select internal value and notes from database by noteid
            cmdText = "SELECT Notes, Internal FROM EHAJobViewNote WHERE ID = @NoteID";
            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var cmd = new SqlCommand(cmdText, cn))
                {
                    cmd.CommandType = CommandType.Text;

                    cmd.Parameters.AddWithValue("@NoteID", NoteID);

                    cmd.Connection.Open();

                    using (var reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (reader.Read())
                        {
                            returnStr = reader["Notes"].ToString();
                            isInternal = Conversions.ToBoolean(Interaction.IIf(Information.IsDBNull(RuntimeHelpers.GetObjectValue(reader["Internal"])), true, RuntimeHelpers.GetObjectValue(reader["Internal"])));
                        }
                    }
                }
            }
            return returnStr;
        }

        public static string GetEmailSubject(int JobViewID)
        {

            //Set up SQL strings
            string cmdText;
            string returnStr = "";

            //Select job number and address from database by job view id
            cmdText = "SELECT Job_No, RTRIM(RTRIM(Address + ', ' + Suburb) + ', ' + PostCode) as Address FROM EHAJobView WHERE ID = @ID";
            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var cmd = new SqlCommand(cmdText, cn))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ID", JobViewID);

                    cmd.Connection.Open();

                    using (var reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (reader.Read())
                        {
                            returnStr = reader["Job_No"].ToString() + " - " + reader["Address"].ToString();
                            returnStr = Strings.Trim(returnStr);
                        }
                    }
                }
            }
            return returnStr;
        }

        public static string GetTitle(int ID)
        {

            string cmdText;
            string sTitle = "";

            cmdText = "SELECT Job_No + ' - ' + ISNULL(Address,'') JobTitle FROM EHaJobView WHERE ID = @ID";

            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {

                using (var cmd = new SqlCommand(cmdText, cn))
                {

                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ID", ID);

                    cmd.Connection.Open();

                    using (var reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (reader.Read())
                        {
                            sTitle = Convert.ToString(reader["JobTitle"]);
                        }
                    }

                }

            }

            return sTitle;
        }

        public static string AddEasyBuildJobStatus(int EasyBuildJobID, int jobStatus, int userID)
        {
            string err = "";

            try
            {
                int easyBuildUserID = EasyLinkBusiness.UserData.AdminUser.GetEasyBuildUserID(userID);

                if (easyBuildUserID == 0)
                    easyBuildUserID = 515; //User Automation

                using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (var cmd = new SqlCommand("prINS_JobStatus", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;

                        cmd.Parameters.AddWithValue("@JobID", EasyBuildJobID);
                        cmd.Parameters.AddWithValue("@StatusID", jobStatus);
                        cmd.Parameters.AddWithValue("@InsertedByID", easyBuildUserID);

                        cmd.Connection.Open();

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                err = "Error saving EasyBuild job status : " + ex.Message;
            }

            return err;
        }

        public static string AddEasyBuildJobSubStatus(int EasyBuildJobID, int jobSubStatus, int userID)
        {
            string err = "";

            try
            {
                int easyBuildUserID = EasyLinkBusiness.UserData.AdminUser.GetEasyBuildUserID(userID);

                if (easyBuildUserID == 0)
                    easyBuildUserID = 515; //User Automation

                using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (var cmd = new SqlCommand("prINS_JobSubStatus", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;

                        cmd.Parameters.AddWithValue("@JobID", EasyBuildJobID);
                        cmd.Parameters.AddWithValue("@SubStatusID", jobSubStatus);
                        cmd.Parameters.AddWithValue("@InsertedByID", easyBuildUserID);

                        cmd.Connection.Open();

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                err = "Error saving EasyBuild job sub status : " + ex.Message;
            }

            return err;
        }

        public static string SetNoteInternal(int noteID)
        {
            string err = string.Empty;

            try
            {
                SqlParameter[] prms = new SqlParameter[2];
                prms[0] = new SqlParameter("@Internal", SqlDbType.Bit);
                prms[0].Value = true;
                prms[1] = new SqlParameter("@ID", SqlDbType.Int);
                prms[1].Value = noteID;

                SetNoteInternalMode(prms);
            }
            catch (Exception ex)
            {
                err = "Error setting note to internal : " + ex.Message;
            }

            return err;
        }

        public static string SetNoteExternal(int noteID)
        {
            string err = string.Empty;

            try
            {
                SqlParameter[] prms = new SqlParameter[2];
                prms[0] = new SqlParameter("@Internal", SqlDbType.Bit);
                prms[0].Value = false;
                prms[1] = new SqlParameter("@ID", SqlDbType.Int);
                prms[1].Value = noteID;

                SetNoteInternalMode(prms);
            }
            catch (Exception ex)
            {
                err = "Error setting note to external : " + ex.Message;
            }

            return err;
        }

        private static void SetNoteInternalMode(SqlParameter[] prms)
        {
            string sqlStr = "UPDATE EHAJobViewNote SET Internal = @Internal WHERE ID = @ID";

            using (var cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (var cmd = new SqlCommand(sqlStr, cn))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddRange(prms);
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                }
            }
        }

    }

}
