using System;
using System.Data;
using System.Data.SqlClient;

namespace EasyLinkBusiness.AdminData
{
    /// <summary>
    /// An appointment time slot (EHATimeslot; start and end are stored as TimeSpan ticks)
    /// </summary>
    public class TimeSlot
    {
        private int mID;
        private TimeSpan mStartTime;
        private TimeSpan mEndTime;

        public TimeSlot(int id)
        {
            mID = id;
        }

        public int ID
        {
            get { return mID; }
        }

        /// <summary>
        /// prSEL_EHATimeslotByID @ID -> StartTime, EndTime
        /// </summary>
        public void Load()
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            using (SqlCommand cmd = new SqlCommand("prSEL_EHATimeslotByID", cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@ID", mID);
                cn.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    if (r.Read())
                    {
                        mStartTime = new TimeSpan(Convert.ToInt64(r["StartTime"]));
                        mEndTime = new TimeSpan(Convert.ToInt64(r["EndTime"]));
                    }
                }
            }
        }

        public string GetFormattedTimeslot()
        {
            return EasyLinkGlobals.Functions.FormatTimespan(mStartTime, "h:mm tt") + " - " + EasyLinkGlobals.Functions.FormatTimespan(mEndTime, "h:mm tt");
        }

        /// <summary>
        /// The time slots (prSEL_EHATimeslot @Status -> ID, StartTime, EndTime, ...) with their start and end
        /// as TimeSpan in StartTimeSpan and EndTimeSpan
        /// </summary>
        public static DataTable GetTimeSlotDT(bool activeOnly)
        {
            DataSet ds = new DataSet();
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            using (SqlCommand cmd = new SqlCommand("prSEL_EHATimeslot", cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                if (activeOnly) cmd.Parameters.AddWithValue("@Status", true);
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(ds);
                }
            }

            DataTable dt = ds.Tables[0];
            dt.Columns.Add("StartTimeSpan", typeof(TimeSpan));
            dt.Columns.Add("EndTimeSpan", typeof(TimeSpan));
            foreach (DataRow r in dt.Rows)
            {
                r["StartTimeSpan"] = new TimeSpan(Convert.ToInt64(r["StartTime"]));
                r["EndTimeSpan"] = new TimeSpan(Convert.ToInt64(r["EndTime"]));
            }
            return dt;
        }
    }
}
