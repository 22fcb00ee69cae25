using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using EasyLinkGlobals;

namespace EasyLinkBusiness.JobData
{
    public class JobQuote
    {
        private int JobViewID;
        public int Quote;
        public string QuoteDetails;
        private string UserID;


        public class QuoteHeader
        {
            private int mID;
            private string mDesc;
            private bool mAccepted;
            private decimal mJobAmount;
            private decimal mVendorAmount;
            private decimal mMaterials;
            private int mJobID;
            private int mInsertedByID;
            private DateTime mInsertedDate;
            private string mUserName;


            private List<QuoteItem> mItems;

            public int QuoteHeaderID
            {
                get
                {
                    return mID;
                }
            }

            public string Description
            {
                get
                {
                    return mDesc;
                }
            }

            public bool Accepted
            {
                get
                {
                    return mAccepted;
                }
            }

            public decimal JobAmount
            {
                get
                {
                    return mJobAmount;
                }
            }

            public decimal Materials
            {
                get
                {
                    return mMaterials;
                }
            }

            public decimal VendorCost
            {
                get
                {
                    return mVendorAmount;
                }
            }

            public QuoteHeader(int jobID, string Desc,
                               decimal jobAmount, decimal vendorAmount, decimal materials,
                               int userID, List<QuoteItem> items)
            {
                mJobID = jobID;
                mDesc = Desc;
                mJobAmount = jobAmount;
                mVendorAmount = vendorAmount;
                mMaterials = materials;
                mInsertedByID = userID;
                mItems = items;
            }

            public QuoteHeader(int jobID, int quoteID)
            {
                mJobID = jobID;
                mID = quoteID;
            }

            public string Save()
            {
                string err = string.Empty;

                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    cn.Open();
                    using (SqlTransaction tr = cn.BeginTransaction())
                    {
                        try
                        {
                            Save(cn, tr);

                            tr.Commit();
                        }
                        catch (Exception ex)
                        {
                            tr.Rollback();
                            err = "Error saving Job Quote : " + ex.Message;
                        }
                    }
                }

                return err;
            }

            protected internal void Save(SqlConnection cn, SqlTransaction tr)
            {
                int idVal = SaveHeader(cn, tr);
                mID = idVal;
                if (idVal == 0) throw new DataException("No Job Quote Header ID created");

                foreach (QuoteItem item in mItems)
                {
                    item.QuoteHeaderID = idVal;

                    item.Save(cn, tr);
                }
            }

            public void Load()
            {
                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_EHAJobQuoteHeader", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection.Open();

                        cmd.Parameters.AddWithValue("@JobID", mJobID);

                        cmd.Parameters.AddWithValue("@ID", mID);

                        cmd.Parameters.AddWithValue("@Accepted", DBNull.Value);

                        using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            while (dr.Read())
                            {
                                mAccepted = Convert.IsDBNull(dr["Accepted"]) ? false : Convert.ToBoolean(dr["Accepted"]);

                                mJobAmount = Convert.IsDBNull(dr["JobAmount"]) ? 0m : Convert.ToDecimal(dr["JobAmount"]);

                                mMaterials = Convert.IsDBNull(dr["Materials"]) ? 0m : Convert.ToDecimal(dr["Materials"]);

                                mVendorAmount = Convert.IsDBNull(dr["VendorCost"]) ? 0m : Convert.ToDecimal(dr["VendorCost"]);

                                mDesc = Convert.IsDBNull(dr["Description"]) ? string.Empty : dr["Description"].ToString();
                            }
                        }
                    }
                }
            }

            public static DataTable GetQuoteHeadersDT(int jobID, bool accepted)
            {
                DataSet ds = new DataSet();

                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_EHAJobQuoteHeader", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection.Open();

                        cmd.Parameters.AddWithValue("@JobID", jobID);

                        cmd.Parameters.AddWithValue("@Accepted", accepted);

                        using (SqlDataAdapter adp = new SqlDataAdapter(cmd))
                        {
                            adp.Fill(ds);
                        }
                    }
                }

                return ds.Tables[0];
            }

            public static List<EasyLinkListItem> GetQuoteHeadersForDDL(int jobID, bool? accepted)
            {
                List<EasyLinkListItem> qItems = new List<EasyLinkListItem>();

                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_EHAJobQuoteHeader", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection.Open();

                        cmd.Parameters.AddWithValue("@JobID", jobID);

                        SqlParameter accPar = new SqlParameter("@Accepted", SqlDbType.Bit);
                        if (accepted.HasValue)
                        {
                            accPar.Value = accepted.Value;
                        }
                        else
                        {
                            accPar.Value = DBNull.Value;
                        }
                        cmd.Parameters.Add(accPar);

                        using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            while (dr.Read())
                            {
                                qItems.Add(new EasyLinkListItem(dr["ID"].ToString(), dr["Description"].ToString()));
                            }
                        }
                    }
                }

                return qItems;
            }

            public static void UpdateQuoteAccepted(int quoteHeaderID,
                                                   bool accepted)
            {
                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    UpdateQuoteAccepted(cn, null, quoteHeaderID, accepted);
                }
            }

            protected internal static void UpdateQuoteAccepted(SqlConnection cn,
                                                               SqlTransaction tr,
                                                               int quoteHeaderID,
                                                               bool accepted)
            {
                using (SqlCommand cmd = cn.CreateCommand())
                {
                    if (cmd.Connection.State != ConnectionState.Open) cmd.Connection.Open();

                    if (tr != null) cmd.Transaction = tr;

                    cmd.CommandText = "prUPD_EHAJobQuoteHeader";
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@QuoteHeaderID", quoteHeaderID);
                    cmd.Parameters.AddWithValue("@Accepted", accepted);

                    cmd.ExecuteNonQuery();
                }
            }

            public static bool HasAcceptedQuotes(DataTable quoteHeaders,
                                                 ref DataTable quoteItems)
            {
                bool result = false;

                if (quoteHeaders.Rows.Count > 0)
                {
                    int jobID = 0;
                    if (int.TryParse(quoteHeaders.Rows[0]["JobID"].ToString(), out jobID))
                    {
                        quoteItems = QuoteItem.GetQuoteItemsByJobDT(jobID, true);

                        result = QuoteItem.HasAcceptedQuotes(quoteItems);
                    }
                }

                return result;
            }

            public static bool UpdateVendorCosts(int jobID, decimal vendorCalloutCost,
                                                 decimal vendorRate, ref decimal totalVendorCost)
            {
                totalVendorCost = 0;

                DataTable quoteHeaders = QuoteHeader.GetQuoteHeadersDT(jobID, true);
                DataTable quoteItems = new DataTable();
                if (HasAcceptedQuotes(quoteHeaders, ref quoteItems))
                {
                    decimal qHeaderTotal = 0;
                    int currentHeaderID = 0;

                    using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                    {
                        cn.Open();

                        using (SqlTransaction tr = cn.BeginTransaction())
                        {
                            try
                            {
                                foreach (DataRow row in quoteItems.Rows)
                                {
                                    if (currentHeaderID != Convert.ToInt32(row["QuoteHeaderID"]))
                                    {
                                        // Not the first time in, so save the previous header's total
                                        if (currentHeaderID != 0)
                                        {
                                            QuoteHeader.UpdateVendorCost(cn, tr, currentHeaderID, qHeaderTotal);
                                        }

                                        totalVendorCost += qHeaderTotal; // add on previous quotes total
                                        // Update variables to current record
                                        currentHeaderID = Convert.ToInt32(row["QuoteHeaderID"]);
                                        qHeaderTotal = 0;
                                    }

                                    if (Convert.ToInt32(row["QuoteItemTypeID"]) != (int)Enums.QuoteItemType.Other)
                                    {
                                        if (Convert.ToInt32(row["QuoteItemTypeID"]) == (int)Enums.QuoteItemType.CallOut)
                                        {
                                            // callout cost is based on the vendor callout cost
                                            QuoteItem.UpdateVendorCost(cn, tr, Convert.ToInt32(row["ID"]), vendorCalloutCost);

                                            qHeaderTotal += (vendorCalloutCost * Convert.ToDecimal(row["Quantity"]));
                                        }
                                        else
                                        {
                                            // Labour cost is based on vendors rate
                                            QuoteItem.UpdateVendorCost(cn, tr, Convert.ToInt32(row["ID"]), vendorRate);

                                            qHeaderTotal += (vendorRate * Convert.ToDecimal(row["Quantity"]));
                                        }
                                    }
                                }

                                if (currentHeaderID != 0) QuoteHeader.UpdateVendorCost(cn, tr, currentHeaderID, qHeaderTotal);

                                tr.Commit();
                            }
                            catch (Exception)
                            {
                                tr.Rollback();

                                throw;
                            }
                        }
                    }

                    totalVendorCost += qHeaderTotal; // add on remaining totals

                    return true;
                }
                else
                {
                    return false;
                }
            }

            public static bool IntegrateQuoteInToJobPrices(int jobID,
                                                           int quoteHeaderID,
                                                           string uName,
                                                           int userID,
                                                           Enums.QuoteIntegrationMode integrationMode,
                                                           bool usedOverride = false)
            {
                DataTable quoteItems = JobQuote.QuoteItem.GetQuoteItemsDT(quoteHeaderID);

                JobPricing jp = new JobPricing(jobID);
                jp.Load();

                JobVendor jv = new JobVendor(jobID);
                string jvErr = jv.Load();
                if (!jvErr.Equals(string.Empty)) throw new Exception(jvErr);

                QuoteHeader qh = new QuoteHeader(jobID, quoteHeaderID);
                qh.Load();

                bool bPerform = false;


                // Determine whether or not we can do this Quote Integration

                switch (integrationMode)
                {
                    case Enums.QuoteIntegrationMode.QuoteAccepted:

                        if (qh.Accepted) // Has to be rejected first
                        {
                            bPerform = false;
                        }
                        else
                        {
                            bPerform = true;
                        }
                        break;

                    case Enums.QuoteIntegrationMode.QuoteRejected:

                        if (!qh.Accepted) // Has to be accepted first
                        {
                            bPerform = false;
                        }
                        else
                        {
                            bPerform = true;
                        }
                        break;
                }

                if (bPerform)
                {
                    decimal vendCost = qh.VendorCost;
                    decimal mats = qh.Materials;
                    decimal jobAmt = qh.JobAmount;

                    decimal newUnitAmt = 0;
                    decimal newMatAmt = 0;
                    decimal newJobAmt = 0;

                    string qNote = string.Empty;

                    switch (integrationMode)
                    {
                        case Enums.QuoteIntegrationMode.QuoteAccepted:

                            newUnitAmt = (jv.VendorPrice + vendCost);
                            newMatAmt = (jp.MaterialSpend + mats);
                            newJobAmt = (jp.JobAmount + jobAmt);
                            qNote = "acceptance";
                            break;

                        case Enums.QuoteIntegrationMode.QuoteRejected:

                            newUnitAmt = (jv.VendorPrice - vendCost);
                            newMatAmt = (jp.MaterialSpend - mats);
                            newJobAmt = (jp.JobAmount - jobAmt);
                            qNote = "rejection";
                            break;
                    }

                    // Update Job Amount

                    JobPricing jobPrices = new JobPricing(jobID,
                                                          Convert.ToDouble(newJobAmt),
                                                          Convert.ToDouble(newMatAmt),
                                                          uName,
                                                          Convert.ToDouble(jp.JobAmount));

                    string updJobDT = jobPrices.UpdateJobAmount(false);

                    if (!updJobDT.Equals(string.Empty)) throw new Exception(updJobDT);

                    // Update Vendor Amount
                    JobVendor jobVend = new JobVendor(jobID, jv.VendorID, jv.UserID, newUnitAmt);

                    bool isSaved = false;
                    jobVend.OperatorID = userID;

                    string updVendDT = jobVend.Save(ref isSaved);
                    if (!updVendDT.Equals(string.Empty)) throw new Exception(updVendDT);

                    string updVStr = "Job prices changed due to {0} of quote{5}.\r\n" +
                                     "Job amount changed from {1} to {2}.\r\n" +
                                     "Materials changed from {3} to {4}.";

                    string updVendStr = "Job costs changed due to {0} of quote{3}.\r\n" +
                                        "Vendor Cost changed from {1} to {2}";

                    string overrideStr = string.Empty;

                    if (usedOverride) overrideStr = " via manual override";

                    JobNotes notes = new JobNotes(jobID,
                                                  string.Format(updVStr, qNote,
                                                                Strings.FormatCurrency(jp.JobAmount), Strings.FormatCurrency(newJobAmt),
                                                                Strings.FormatCurrency(jp.MaterialSpend), Strings.FormatCurrency(newMatAmt),
                                                                overrideStr),
                                                  uName,
                                                  Enums.JobNoteTypes.ModerationWorking,
                                                  "");

                    string notesErr = notes.SaveNotes();

                    if (!notesErr.Equals(string.Empty)) throw new Exception(notesErr);

                    if (jv.VendorPrice != newUnitAmt)
                    {
                        // Save Vendor Notes on change in unit amount
                        notes = new JobNotes(jobID,
                                             string.Format(updVendStr, qNote,
                                                           Strings.FormatCurrency(jv.VendorPrice), Strings.FormatCurrency(newUnitAmt),
                                                           overrideStr),
                                             uName,
                                             Enums.JobNoteTypes.VendorPostingNote,
                                             "");

                        notesErr = notes.SaveNotes();

                        if (!notesErr.Equals(string.Empty)) throw new Exception(notesErr);
                    }
                }

                return bPerform;
            }

            private static void UpdateVendorCost(SqlConnection cn, SqlTransaction tr,
                                                 int quoteHeaderID, decimal vendorCost)
            {
                using (SqlCommand cmd = new SqlCommand("prUPD_EHAJobQuoteHeader", cn))
                {
                    if (tr != null) cmd.Transaction = tr;

                    cmd.CommandType = CommandType.StoredProcedure;

                    if (cn.State != ConnectionState.Open) cmd.Connection.Open();

                    cmd.Parameters.AddWithValue("@QuoteHeaderID", quoteHeaderID);

                    cmd.Parameters.AddWithValue("@VendorCost", vendorCost);

                    cmd.ExecuteNonQuery();
                }
            }

            private int SaveHeader(SqlConnection cn,
                                   SqlTransaction trans)
            {
                int ret = 0;

                if (cn.State != ConnectionState.Open) cn.Open();

                using (SqlCommand cmd = cn.CreateCommand())
                {
                    if (trans != null) cmd.Transaction = trans;

                    cmd.CommandText = "prINS_EHAJobQuoteHeader";

                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@JobID", mJobID);

                    cmd.Parameters.AddWithValue("@Description", mDesc);

                    cmd.Parameters.AddWithValue("@JobAmount", mJobAmount);

                    cmd.Parameters.AddWithValue("@VendorAmount", mVendorAmount);

                    cmd.Parameters.AddWithValue("@Materials", mMaterials);

                    cmd.Parameters.AddWithValue("@InsertedByID", mInsertedByID);


                    object val = cmd.ExecuteScalar();

                    if (val != null) ret = Convert.ToInt32(val);
                }

                return ret;
            }
        }

        public class QuoteItem
        {
            private int mID;
            private int mHeaderID;
            private string mDesc;
            private decimal mClientAmount;
            private decimal mVendorAmount;
            private decimal mQuantity;
            private Enums.QuoteItemType mItemType;
            private int mInsertedByID;


            public int QuoteHeaderID
            {
                get
                {
                    return mHeaderID;
                }
                set
                {
                    mHeaderID = value;
                }
            }


            public string Description
            {
                get
                {
                    return mDesc;
                }
            }

            public decimal ClientAmount
            {
                get
                {
                    return mClientAmount;
                }
            }

            public QuoteItem(string desc, decimal clientAmount, decimal vendorAmount,
                             decimal qty, Enums.QuoteItemType type, int userID)
            {
                mDesc = desc;
                mClientAmount = clientAmount;
                mVendorAmount = vendorAmount;
                mQuantity = qty;
                mItemType = type;
                mInsertedByID = userID;
            }

            public QuoteItem(int quoteItemID)
            {
                mID = quoteItemID;
            }

            public void Load()
            {
                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_EHAJobQuoteItem", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;

                        cmd.Parameters.AddWithValue("@QuoteItemID", mID);

                        cmd.Connection.Open();

                        using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            while (dr.Read())
                            {
                                mDesc = Convert.IsDBNull(dr["Description"]) ? string.Empty : dr["Description"].ToString();

                                mQuantity = Convert.IsDBNull(dr["Quantity"]) ? 0 : Convert.ToInt32(dr["Quantity"]);
                                mHeaderID = Convert.IsDBNull(dr["QuoteHeaderID"]) ? 0 : Convert.ToInt32(dr["QuoteHeaderID"]);

                                mItemType = (Enums.QuoteItemType)(Convert.IsDBNull(dr["QuoteItemTypeID"]) ? 0 : Convert.ToInt32(dr["QuoteItemTypeID"]));

                                mVendorAmount = Convert.IsDBNull(dr["VendorUnitAmount"]) ? 0m : Convert.ToDecimal(dr["VendorUnitAmount"]);

                                mClientAmount = Convert.IsDBNull(dr["ClientUnitAmount"]) ? 0m : Convert.ToDecimal(dr["ClientUnitAmount"]);
                            }
                        }
                    }
                }
            }

            public static DataTable GetQuoteItemsDT(int headerID)
            {
                DataSet ds = new DataSet();

                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_EHAJobQuoteItem", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection.Open();

                        cmd.Parameters.AddWithValue("@QuoteHeaderID", headerID);

                        using (SqlDataAdapter adp = new SqlDataAdapter(cmd))
                        {
                            adp.Fill(ds);
                        }
                    }
                }

                return ds.Tables[0];
            }

            public static DataTable GetQuoteItemsByJobDT(int jobID, bool accepted)
            {
                DataSet ds = new DataSet();

                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prSEL_EHAJobQuoteItem", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection.Open();

                        cmd.Parameters.AddWithValue("@JobID", jobID);

                        cmd.Parameters.AddWithValue("@Accepted", accepted);

                        using (SqlDataAdapter adp = new SqlDataAdapter(cmd))
                        {
                            adp.Fill(ds);
                        }
                    }
                }

                return ds.Tables[0];
            }

            protected internal static void UpdateVendorCost(SqlConnection cn, SqlTransaction tr,
                                                            int quoteItemID, decimal vendorCost)
            {
                using (SqlCommand cmd = new SqlCommand("prUPD_EHAJobQuoteItem", cn))
                {
                    if (tr != null) cmd.Transaction = tr;

                    cmd.CommandType = CommandType.StoredProcedure;

                    if (cn.State != ConnectionState.Open) cmd.Connection.Open();

                    cmd.Parameters.AddWithValue("@QuoteItemID", quoteItemID);
                    cmd.Parameters.AddWithValue("@VendorCost", vendorCost);

                    cmd.ExecuteNonQuery();
                }
            }

            protected internal void Save(SqlConnection cn, SqlTransaction trans)
            {
                if (mHeaderID == 0) throw new Exception("No quote header ID value");

                if (cn.State != ConnectionState.Open) cn.Open();

                using (SqlCommand cmd = cn.CreateCommand())
                {
                    if (trans != null) cmd.Transaction = trans;

                    cmd.CommandText = "prINS_EHAJobQuoteItem";

                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.AddWithValue("@QuoteHeaderID", mHeaderID);

                    cmd.Parameters.AddWithValue("@Description", mDesc);

                    cmd.Parameters.AddWithValue("@ClientUnitAmount", mClientAmount);

                    cmd.Parameters.AddWithValue("@VendorUnitAmount", mVendorAmount);

                    cmd.Parameters.AddWithValue("@Quantity", mQuantity);

                    cmd.Parameters.AddWithValue("@QuoteItemType", (int)mItemType);

                    cmd.Parameters.AddWithValue("@InsertedByID", mInsertedByID);


                    cmd.ExecuteNonQuery();
                }
            }

            protected internal static bool HasAcceptedQuotes(DataTable quoteItems)
            {
                bool result = false;

                foreach (DataRow row in quoteItems.Rows)
                {
                    int itemType = 0;

                    if (int.TryParse(row["QuoteItemTypeID"].ToString(), out itemType))
                    {
                        if (itemType != (int)Enums.QuoteItemType.CallOut)
                        {
                            result = true;
                            break;
                        }
                    }
                }

                return result;
            }
        }

        public JobQuote(int gJobViewID)
        {
            this.Quote = 0;

            this.JobViewID = gJobViewID;
        }

        public JobQuote(int gJobViewID, int gQuote, string gQuoteDetails, string gUser)
        {
            this.Quote = 0;

            this.JobViewID = gJobViewID;

            this.Quote = gQuote;

            this.QuoteDetails = gQuoteDetails;

            this.UserID = gUser;
        }

        public string Load()
        {
            string SQLString;
            string RetError = "";
            try
            {
                SQLString = "SELECT jv.Quote, jq.Details QuoteDetails FROM EHAJobView jv LEFT JOIN EHAJobQuoteDetail jq ON jq.JobViewID = jv.ID WHERE jv.ID = @ID";

                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand(SQLString, cn))
                    {
                        cmd.Connection.Open();
                        cmd.CommandType = CommandType.Text;

                        cmd.Parameters.AddWithValue("@ID", JobViewID);

                        using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            while (dr.Read())
                            {
                                if (!Convert.IsDBNull(dr["Quote"])) Quote = Convert.ToBoolean(dr["Quote"]) ? 1 : 0;

                                QuoteDetails = dr["QuoteDetails"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RetError = "Error occurred while retrieving Quote Details. Description: " + ex.Message;
            }

            return RetError;
        }

        public string Save()
        {
            string retError = string.Empty;
            try
            {
                using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
                {
                    using (SqlCommand cmd = new SqlCommand("prUPD_EHAJobQuote", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection.Open();

                        cmd.Parameters.Add("@JobViewID", SqlDbType.Int);
                        cmd.Parameters["@JobViewID"].Value = JobViewID;

                        cmd.Parameters.Add("@Quote", SqlDbType.Bit);
                        cmd.Parameters["@Quote"].Value = Quote;

                        cmd.Parameters.Add("@QuoteDetail", SqlDbType.VarChar, 1000);
                        cmd.Parameters["@QuoteDetail"].Value = string.IsNullOrEmpty(QuoteDetails) ? (object)DBNull.Value : QuoteDetails;

                        cmd.Parameters.Add("@AddedBy", SqlDbType.VarChar, 20);
                        cmd.Parameters["@AddedBy"].Value = UserID;

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                retError = "Error occurred while saving Quote Details. Description: " + ex.Message;
            }
            return retError;
        }

        public static bool IsAdditionalWorkRequired(int jobID, ref string additionalWorkDetails)
        {
            additionalWorkDetails = string.Empty;

            JobQuote jq = new JobQuote(jobID);
            string jobErr = jq.Load();

            if (!jobErr.Equals(string.Empty)) throw new DataException(jobErr);

            if (jq.Quote == 1)
            {
                additionalWorkDetails = jq.QuoteDetails;
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
