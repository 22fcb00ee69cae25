using System;
using System.Data;
using System.Data.SqlClient;
using EasyLinkGlobals;
using Microsoft.VisualBasic;

namespace EasyLinkBusiness.KPIData
{
   public class Operations
   {
      private DateTime mStart;
      private DateTime mEnd;
      private DataTable mJobs;
      private DataTable mSalesData;
      private decimal mSales;
      private decimal mCosts;
      private decimal? mCostsPercent;
      private decimal mMargin;
      private decimal? mMarginPercent;
      private decimal? mMarkup;
      private decimal? mAvgValue;
      private decimal? mAvgCost;
      private int mOnTime;
      private string mJcCode;
      private string mJcCodeParts;
      private int? mClientID;
      private int? mVendorID;

      public DataTable JobsDT
      {
         get { return mJobs; }
      }

      public DataTable SalesDT
      {
         get { return mSalesData; }
      }

      public decimal Sales
      {
         get { return mSales; }
      }
      
      public decimal Costs
      {
         get { return mCosts; }
      }
      
      public decimal? CostsAsPercentage
      {
         get { return mCostsPercent; }
      }
      
      public decimal Margin
      {
         get { return mMargin; }
      }
      
      public decimal? MarginAsPercentage
      {
         get { return mMarginPercent; }
      }
      
      public decimal? Markup
      {
         get { return mMarkup; }
      }
      
      public decimal? AverageJobValue
      {
         get { return mAvgValue; }
      }
      
      public decimal? AverageJobCost
      {
         get { return mAvgCost; }
      }

      public Operations(DateTime startDate, DateTime endDate, int arrivalThreshold, string repairCode, string repairCodeParts, int? clientID, int? vendorID)
      {
         // all parameters are self-explanatory
         mStart = startDate;
         mEnd = endDate;
         mOnTime = arrivalThreshold;
         mJcCode = repairCode;
         mJcCodeParts = repairCodeParts;
         mClientID = clientID;
         mVendorID = vendorID;
      }

      public void Load()
      {
         DataSet results = new DataSet();
         
         using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
         {
            using (SqlCommand comm = new SqlCommand("prSEL_DALDEFENJobViewByVendor", conn))
            {
               comm.CommandType = CommandType.StoredProcedure;
               comm.Connection.Open();

               comm.Parameters.AddWithValue("@StartDate", mStart);
               comm.Parameters.AddWithValue("@EndDate", mEnd);
               comm.Parameters.AddWithValue("@ArrivalThreshold", mOnTime);
               comm.Parameters.AddWithValue("@RepairCode", mJcCode);
               comm.Parameters.AddWithValue("@RepairCodeParts", mJcCodeParts);
               if (mClientID.HasValue)
                  comm.Parameters.AddWithValue("@ClientID", mClientID.Value);
               if (mVendorID.HasValue)
                  comm.Parameters.AddWithValue("@VendorID", mVendorID.Value);

               using (SqlDataAdapter da = new SqlDataAdapter(comm))
               {
                  da.Fill(results);
               }
            }
         }

         mJobs = results.Tables[0];         

         // the second result contains other sales information
         if (results.Tables[1] != null)
         {
            if (results.Tables[1].Rows.Count > 0)
            {
               int jobCount = Convert.ToInt32(Interaction.IIf(Information.IsDBNull(results.Tables[1].Rows[0]["JobCount"]), 0, results.Tables[1].Rows[0]["JobCount"]));
               mSales = Convert.ToDecimal(Interaction.IIf(Information.IsDBNull(results.Tables[1].Rows[0]["JobValue"]), 0, results.Tables[1].Rows[0]["JobValue"]));
               mCosts = Convert.ToDecimal(Interaction.IIf(Information.IsDBNull(results.Tables[1].Rows[0]["JobCost"]), 0, results.Tables[1].Rows[0]["JobCost"]));
               PopulateSalesProperties(jobCount);
               BuildSalesDataTable();
            }
         }
      }

      private void PopulateSalesProperties(int jobCount)
      {
         // populate the internal fields
         if (mSales == 0)
         {
            mCostsPercent = null;
            mMarginPercent = null;            
         }
         else
         {
            mCostsPercent = mCosts / mSales;
            mMarginPercent = 1 - (mCosts / mSales);            
         }
         
         mMargin = mSales - mCosts;
         
         if (mCosts == 0)
         {
            mMarkup = null;
         }
         else
         {
            mMarkup = mMargin / mCosts;
         }

         if (jobCount == 0)
         {
            mAvgCost = null;
            mAvgValue = null;
         }
         else
         {
            mAvgValue = mSales / jobCount;
            mAvgCost = mCosts / jobCount;
         }
      }

      private void BuildSalesDataTable()
      {
         // build a data table out of all the data made available

         mSalesData = GetSalesDTSchema();

         DataRow dr = mSalesData.NewRow();
         dr["Metric"] = "Sales Generated";
         dr["Value"] = mSales;
         dr["IsPercent"] = false;
         mSalesData.Rows.Add(dr);

         dr = mSalesData.NewRow();
         dr["Metric"] = "Cost of Goods";
         dr["Value"] = mCosts;
         dr["IsPercent"] = false;
         mSalesData.Rows.Add(dr);

         dr = mSalesData.NewRow();
         dr["Metric"] = "Cost of Goods %";
         if (mCostsPercent.HasValue)
            dr["Value"] = mCostsPercent.Value;
         dr["IsPercent"] = true;
         mSalesData.Rows.Add(dr);

         dr = mSalesData.NewRow();
         dr["Metric"] = "Margin";
         dr["Value"] = mMargin;
         dr["IsPercent"] = false;
         mSalesData.Rows.Add(dr);
         
         dr = mSalesData.NewRow();
         dr["Metric"] = "Margin %";
         if (mMarginPercent.HasValue)
            dr["Value"] = mMarginPercent.Value;
         dr["IsPercent"] = true;
         mSalesData.Rows.Add(dr);

         dr = mSalesData.NewRow();
         dr["Metric"] = "Markup";
         if (mMarkup.HasValue)
            dr["Value"] = mMarkup.Value;
         dr["IsPercent"] = true;
         mSalesData.Rows.Add(dr);

         dr = mSalesData.NewRow();
         dr["Metric"] = "Average job value";
         if (mAvgValue.HasValue)
            dr["Value"] = mAvgValue.Value;
         dr["IsPercent"] = false;
         mSalesData.Rows.Add(dr);

         dr = mSalesData.NewRow();
         dr["Metric"] = "Average job cost";
         if (mAvgCost.HasValue)
            dr["Value"] = mAvgCost.Value;
         dr["IsPercent"] = false;
         mSalesData.Rows.Add(dr);
         
          mSalesData.AcceptChanges();
      }

      private DataTable GetSalesDTSchema()
      {
         DataTable dt = new DataTable();
         dt.Columns.Add("Metric", typeof(string));
         dt.Columns.Add("Value", typeof(decimal));
         dt.Columns["Value"].AllowDBNull = true;
         dt.Columns.Add("IsPercent", typeof(Boolean));
         return dt;
      }

      public static DataTable GetJobLocalityZonesCount(DateTime fromDate, DateTime toDate, int? clientID, int? vendorID, int? workTypeID, int? jobTypeGroupID)
      {
         DataSet results = new DataSet();

         using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
         {
            using (SqlCommand comm = new SqlCommand("prSEL_DALDEFENJobCountsByZone", conn))
            {
               comm.CommandType = CommandType.StoredProcedure;
               comm.Connection.Open();

               comm.Parameters.AddWithValue("@FromDate", fromDate);
               comm.Parameters.AddWithValue("@ToDate", toDate);
               if (clientID != null)
                  comm.Parameters.AddWithValue("@ClientCompanyID", clientID.Value);
               if (vendorID != null)
                  comm.Parameters.AddWithValue("@VendorID", vendorID.Value);
               if (workTypeID != null)
                  comm.Parameters.AddWithValue("@WorkTypeID", workTypeID.Value);
               if (jobTypeGroupID != null)
                  comm.Parameters.AddWithValue("@JobTypeGroupID", jobTypeGroupID.Value);

               using (SqlDataAdapter da = new SqlDataAdapter(comm))
               {
                  da.Fill(results);
               }
            }
         }

         return results.Tables[0];
      }

      public static DataTable GetJobLocalitySuburbsCount(int? zoneID, DateTime fromDate, DateTime toDate, int? clientID, int? vendorID, int? workTypeID, int? jobTypeGroupID)
      {
         DataSet results = new DataSet();

         using (SqlConnection conn = new SqlConnection(DatabaseCore.EasyBuild))
         {
            using (SqlCommand comm = new SqlCommand("prSEL_DALDEFENJobCountsBySuburbByZone", conn))
            {
               comm.CommandType = CommandType.StoredProcedure;
               comm.Connection.Open();

               if (zoneID != null)
                  comm.Parameters.AddWithValue("@ZoneID", zoneID.Value);
               else
                  comm.Parameters.AddWithValue("@ZoneID", DBNull.Value);

               comm.Parameters.AddWithValue("@FromDate", fromDate);
               comm.Parameters.AddWithValue("@ToDate", toDate);
               if (clientID != null)
                  comm.Parameters.AddWithValue("@ClientCompanyID", clientID.Value);
               if (vendorID != null)
                  comm.Parameters.AddWithValue("@VendorID", vendorID.Value);
               if (workTypeID != null)
                  comm.Parameters.AddWithValue("@WorkTypeID", workTypeID.Value);
               if (jobTypeGroupID != null)
                  comm.Parameters.AddWithValue("@JobTypeGroupID", jobTypeGroupID.Value);

               using (SqlDataAdapter da = new SqlDataAdapter(comm))
               {
                  da.Fill(results);
               }
            }
         }

         return results.Tables[0];
      }
   }
}
