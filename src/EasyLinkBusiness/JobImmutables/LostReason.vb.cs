using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using EasyLinkGlobals;

namespace EasyLinkBusiness.JobImmutables
{
	public class LostReason
	{
		#region 'Class default properties
		private int mID;
		public int ID
		{
			get
			{
				return mID;
			}
		}
		
		private string mName;
		public string Name
		{
			get
			{
				return mName;
			}
		}
		
		private bool mStatus;
		public bool Status
		{
			get
			{
				return mStatus;
			}
		}
		
		private int mListOrder;
		public int ListOrder
		{
			get
			{
				return mListOrder;
			}
		}
		
		private int mInsertedBy;
		private DateTime mInsertedDate;
		#endregion
		
		#region 'Utility Functions
		public LostReason(int lostReasonID)
		{
			this.mID = lostReasonID;
		}
		
		public void Load()
		{
             using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
             {
                using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHALostReason", conn))
                 {
                     cmd.Connection.Open();
                     cmd.CommandType = System.Data.CommandType.StoredProcedure;
                     cmd.Parameters.AddWithValue("@ID", mID);

                     using (SqlDataReader r = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                     {
                         while (r.Read())
                         {
                             mName = Convert.ToString((Microsoft.VisualBasic.Information.IsDBNull(r["Name"]) ? string.Empty : r["Name"]));
                             mStatus = Convert.ToBoolean((Microsoft.VisualBasic.Information.IsDBNull(r["Status"]) ? false : r["Status"]));
                             mListOrder = Convert.ToInt32((Microsoft.VisualBasic.Information.IsDBNull(r["ListOrder"]) ? 0 : r["ListOrder"]));
                             mInsertedBy = Convert.ToInt32((Microsoft.VisualBasic.Information.IsDBNull(r["InsertedByID"]) ? 0 : r["InsertedByID"]));
                             mInsertedDate = Convert.ToDateTime((Microsoft.VisualBasic.Information.IsDBNull(r["InsertedDate"]) ? DateTime.MinValue : r["InsertedDate"]));
                         }
                     }
                 }
             }

        }
		#endregion
		
		#region 'Static Functions
        public static List<EasyLinkListItem> GetLostReasonsForDDL(bool getActiveOnly)
        {
            List<EasyLinkListItem> lItems = new List<EasyLinkListItem>();
            lItems.Add(new EasyLinkListItem("", ""));

            using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHALostReason", conn))
                {
                    cmd.Connection.Open();
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    if (getActiveOnly)
                        cmd.Parameters.AddWithValue("@Status", true);

                    using (SqlDataReader r = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                    {
                        while (r.Read())
                            lItems.Add(new EasyLinkListItem(r["ID"].ToString(), r["Name"].ToString()));
                    }
                }
            }

            return lItems;
        }
		#endregion
	}
}
