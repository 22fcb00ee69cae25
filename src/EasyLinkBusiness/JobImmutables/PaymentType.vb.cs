using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;

namespace EasyLinkBusiness.JobImmutables
{
	public class PaymentType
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
		
		private bool mUsesPaymentGateway;
		public bool UsesPaymentGateway
		{
			get
			{
				return mUsesPaymentGateway;
			}
		}
		#endregion
		
		#region 'Utility Functions
		public PaymentType(int paymentTypeID)
		{
			this.mID = paymentTypeID;
		}
		
		public void Load()
		{
             using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
             {
                using (SqlCommand cmd = new SqlCommand("prSEL_MenuEHAPaymentType", conn))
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
                             mUsesPaymentGateway = Convert.ToBoolean((Microsoft.VisualBasic.Information.IsDBNull(r["UsesPaymentGateway"]) ? false : r["UsesPaymentGateway"]));
                         }
                     }
                 }
             }

        }
		#endregion
		
		#region 'Static Functions
        public static List<EasyLinkListItem> GetPaymentTypesForDDL(bool getActiveOnly, bool includeHidden = false)
        {
            List<EasyLinkListItem> lItems = new List<EasyLinkListItem>();
            lItems.Add(new EasyLinkListItem("", ""));

            using (EasyLinkEntities ee = new EasyLinkEntities())
            {
                lItems.AddRange((from PT in ee.MenuEHAPaymentType
                                where (getActiveOnly == false || (getActiveOnly == true && PT.Status == true))
                                && (includeHidden == true || (includeHidden == false && (PT.Hidden == false || PT.Hidden == null)))
                                orderby PT.ListOrder
                                select new EasyLinkListItem()
                                {
                                    Text = PT.Name,
                                    Value = PT.ID.ToString()
                                }).ToList());
            }
            
            
            return lItems;
        }

        public static bool GetUsesPaymentGateway(int paymentTypeID)
        {
            PaymentType pt = new PaymentType(paymentTypeID);
            pt.Load();
            return pt.UsesPaymentGateway;
        }
		#endregion
	}
}
