using EasyLinkGlobals;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace EasyLinkBusiness.AdminData
{
    public class Zones
    {
        #region Subclasses

        public class SuburbDTO
        {
            private List<OptionItem> mSuburbs = null;
            private string mMessage = string.Empty;

            public List<OptionItem> Suburbs
            {
                get { return mSuburbs; }
                set { mSuburbs = value; }
            }

            public string Message
            {
                get { return mMessage; }
                set { mMessage = value; }
            }

            protected internal SuburbDTO()
            {
                mSuburbs = new List<OptionItem>();
                mMessage = string.Empty;
            }
        }

        public class StatesDTO
        {
            private List<OptionItem> mStates = null;
            private string mMessage = string.Empty;

            public List<OptionItem> States
            {
                get { return mStates; }
                set { mStates = value; }
            }

            public string Message
            {
                get { return mMessage; }
                set { mMessage = value; }
            }

            public StatesDTO()
            {
                mStates = new List<OptionItem>();
                mMessage = string.Empty;
            }

            public void Load(List<EasyLinkKVP<Int32, string>> stateskvp)
            {
                foreach (var item in stateskvp)
                {
                    this.mStates.Add(new OptionItem { Text = item.Value, Value = item.Key.ToString() });
                }
            }
        }

        public class OptionItem
        {
            private string mValue = null;
            private string mText = null;

            public string Value
            {
                get { return mValue; }
                set { mValue = value; }
            }
            public string Text
            {
                get { return mText; }
                set { mText = value; }
            }

            protected internal OptionItem() { }
        }

        public class PostcodeDTO
        {
            private string mPostcode = null;
            private string mMessage = null;

            public string Postcode
            {
                get { return mPostcode; }
                set { mPostcode = value; }
            }
            public string Message
            {
                get { return mMessage; }
                set { mMessage = value; }
            }


            protected internal PostcodeDTO()
            {
                mMessage = string.Empty;
            }

            public static PostcodeDTO Factory()
            {
                return new PostcodeDTO();
            }
        }
        #endregion

        public static SuburbDTO GetSuburbsAJAX(int stateID, bool appendPostcodes)
        {
            SuburbDTO layout = new SuburbDTO();
            try
            {
                OptionItem item = new OptionItem();
                item.Value = string.Empty;
                item.Text = string.Empty;
                layout.Suburbs.Add(item);

                string cmdText;

                if (appendPostcodes)
                    cmdText = "prSEL_MenuCountryStateCitySuburbByStateID";
                else
                {
                    cmdText = "prSEL_MenuCountryStateCitySuburbByStateIDDS";
                }

                using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand command = new SqlCommand(cmdText, conn))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.Connection.Open();
                        command.Parameters.AddWithValue("@StateID", stateID);
                        using (SqlDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {

                            while (reader.Read())
                            {
                                item = new OptionItem();
                                item.Value = Interaction.IIf(Information.IsDBNull(reader["ID"]), 0, reader["ID"]).ToString();
                                item.Text = Interaction.IIf(Information.IsDBNull(reader["name"]), "", reader["name"]).ToString();
                                layout.Suburbs.Add(item);
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                layout.Message = "There was an error retrieving the suburb listing : " + ex.Message;
            }


            //Return
            return layout;

        }

        public static string GetPostcode(int suburbID)
        {
            string value = "";

            using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand command = new SqlCommand("prSEL_MenuCountryStateCitySuburbByID", conn))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@ID", suburbID);
                    command.Connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (reader.Read())
                            value = Interaction.IIf(Information.IsDBNull(reader["PostCode"]), "", reader["PostCode"]).ToString();
                    }
                }
            }

            return value;
        }

        public static int GetSuburbID(string suburb, string postCode, ref Int32 stateID)
        {
            int value = 0;
            using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand command = new SqlCommand("prSEL_MenuCountryStateCitySuburbByName", conn))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Connection.Open();
                    command.Parameters.AddWithValue("@Name", suburb);
                    command.Parameters.AddWithValue("@PostCode", postCode);

                    using (SqlDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (reader.Read())
                        {
                            value = Conversions.ToInteger(reader["ID"]);
                            stateID = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(reader["StateID"]), 0, reader["StateID"]));
                        }
                    }
                }
            }
            return value;
        }

        public static int GetZoneIDBySuburbID(int suburbID)
        {
            int zoneID = 0;
            using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_MenuCountryStateCitySuburbByID", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@ID", suburbID);
                    cmd.Connection.Open();
                    using (SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (reader.Read())
                        {
                            zoneID = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(reader["ZoneID"]), 0, reader["ZoneID"]));
                        }
                    }
                }
            }
            return zoneID;
        }

        public static DataTable GetZoneIDList()
        {
            DataTable dt = Functions.CreateKeyList();

            using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_MenuZone", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection.Open();

                    using (SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (reader.Read())
                        {
                            DataRow row = dt.NewRow();
                            row["ID"] = reader["ID"];
                            dt.Rows.Add(row);
                        }
                    }
                }
            }

            return dt;
        }

        public static string GetStreetTypeCode(int streetTypeID)
        {
            string value = string.Empty;

            using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                string sql = "SELECT Code FROM MenuStreetType WHERE Status = 1 AND ID = @ID";

                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@ID", streetTypeID);
                    cmd.Connection.Open();
                    object obj = cmd.ExecuteScalar();
                    if (!Information.IsDBNull(obj) & obj != null)
                        value = obj.ToString();
                }
            }

            return value;
        }
    }
}
