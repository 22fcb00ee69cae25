using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using static EasyLinkGlobals.Enums;
using EasyLinkGlobals;

namespace EasyLinkBusiness.JobImmutables
{
	public class ScopeType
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
		
		private int mPriceTypeID;
		public ScheduledJobPriceType PriceTypeID
		{
			get
			{
				return (ScheduledJobPriceType)mPriceTypeID;
			}
		}
		#endregion
		
		#region 'Utility Functions
		public ScopeType(int scopeTypeID)
		{
			this.mID = scopeTypeID;
		}
		
		public void Load()
		{
             using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
             {
                using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHAScopeType", conn))
                 {
                     cmd.CommandType = System.Data.CommandType.StoredProcedure;
                     cmd.Connection.Open();
                     cmd.Parameters.AddWithValue("@ID", mID);

                     using (SqlDataReader r = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                     {
                         while (r.Read())
                         {
                             mName = Convert.ToString((Microsoft.VisualBasic.Information.IsDBNull(r["Name"]) ? string.Empty : r["Name"]));
                             mStatus = Convert.ToBoolean((Microsoft.VisualBasic.Information.IsDBNull(r["Status"]) ? false : r["Status"]));
                             mListOrder = Convert.ToInt32((Microsoft.VisualBasic.Information.IsDBNull(r["ListOrder"]) ? 0 : r["ListOrder"]));
                             mPriceTypeID = Convert.ToInt32((Microsoft.VisualBasic.Information.IsDBNull(r["PriceTypeID"]) ? 0 : r["PriceTypeID"]));
                         }
                     }
                 }
             }

        }
		#endregion
		
		#region 'Static Functions
        public static List<EasyLinkListItem> GetScopeTypesForDDL(bool getActiveOnly)
        {
            List<EasyLinkListItem> lItems = new List<EasyLinkListItem>();
            lItems.Add(new EasyLinkListItem("", ""));

            using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHAScopeType", conn))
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

        public static ScheduledJobPriceType GetSchedulePriceType(int scopeTypeID)
        {
            ScopeType st = new ScopeType(scopeTypeID);
            st.Load();
            return st.PriceTypeID;
        }
		#endregion
	}
}
