using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace EasyLinkBusiness.JobData
{
    public class ScheduledJobDetails
    {
        private int mID;
        private int mJobID;
        private DateTime? mAppointmentDate;
        private int? mAppointmentTimeslotID;
        private int mWorkTypeID;
        private bool mQuoteAttached;
        private bool mScopeAttached;
        private string mVendorQuoteText;
        private string mScopeOfWork;
        private int? mScopeTypeID;
        private decimal? mAdminRate;
        private decimal? mAdminHours;
        private int? mAdminUser;
        private decimal? mQuotePrice;
        private decimal? mSalesPrice;
        private decimal? mGSTRate;
        private decimal? mQuoteMarkup;
        private decimal? mHourlyRate;
        private decimal? mMaterialsMarkup;
        private int? mPaymentTypeID;
        private int? mLostReasonID;
        private int mInsertedByID;
        private DateTime mInsertedDate;
        private string mTimezoneInfoID;
        private int? _ReferrerClientID;
        private int? _ReferrerJobTypeID;
        private string _ReferrerClient;
        private string _ReferrerJobType;
        private decimal? _CustomerDiscountRate;
        private decimal? _CustomerMarkupRate;

        public int ID
        {
            get { return mID; }
        }
        public int JobID
        {
            get { return mJobID; }
        }
        public bool QuoteAttached
        {
            get { return mQuoteAttached; }
            set { mQuoteAttached = value; }
        }

        public bool ScopeAttached
        {
            get { return mScopeAttached; }
            set { mScopeAttached = value; }
        }

        public int ScheduledWorkTypeID
        {
            get { return mWorkTypeID; }
            set { mWorkTypeID = value; }
        }
        public DateTime? AppointmentDate
        {
            get { return mAppointmentDate; }
            set { mAppointmentDate = value; }
        }
        public int? AppointmentDateID
        {
            get { return mAppointmentTimeslotID; }
            set { mAppointmentTimeslotID = value; }
        }
        public string VendorQuoteText
        {
            get { return mVendorQuoteText; }
            set { mVendorQuoteText = value; }
        }

        public string ScopeOfWork
        {
            get { return mScopeOfWork; }
            set { mScopeOfWork = value; }
        }

        public int? ScopeTypeID
        {
            get { return mScopeTypeID; }
            set { mScopeTypeID = value; }
        }
        
        public decimal? AdminHours
        {
            get { return mAdminHours; }
            set { mAdminHours = value; }
        }

        public decimal? AdminRate
        {
            get { return mAdminRate; }
            set { mAdminRate = value; }
        }

        public int? AdminUser
        {
            get { return mAdminUser; }
            set { mAdminUser = value; }
        }

        public decimal? QuotePrice
        {
            get { return mQuotePrice; }
            set { mQuotePrice = value; }
        }

        public decimal? QuoteMarkup
        {
            get { return mQuoteMarkup; }
            set { mQuoteMarkup = value; }
        }

        public decimal? HourlyRate
        {
            get { return mHourlyRate; }
            set { mHourlyRate = value; }
        }

        public decimal? SalesPrice
        {
            get { return mSalesPrice; }
            set { mSalesPrice = value; }
        }

        public decimal? MaterialsMarkup
        {
            get { return mMaterialsMarkup; }
            set { mMaterialsMarkup = value; }
        }

        public int? PaymentTypeID
        {
            get { return mPaymentTypeID; }
            set { mPaymentTypeID = value; }
        }
        public int? LostReasonID
        {
            get { return mLostReasonID; }
            set { mLostReasonID = value; }
        }
        public int InsertedByID
        {
            get { return mInsertedByID; }
        }
        public DateTime InsertedDate
        {
            get { return mInsertedDate; }
        }
        public string TimezoneInfoID
        {
            get { return mTimezoneInfoID; }
        }
        public string ReferrerClientCompany
        {
            get { return _ReferrerClient; }
        }

        public string ReferrerJobType
        {
            get { return _ReferrerJobType; }
        }

        public decimal? CustomerMarkupRate
        {
            get { return _CustomerMarkupRate; }
        }

        public decimal? CustomerDiscountRate
        {
            get { return _CustomerDiscountRate; }
        }

        public decimal? GSTRate
        {
            get { return mGSTRate; }
        }

        public ScheduledJobDetails(int jobID)
        {
            mJobID = jobID;
        }

        public void Load()
        {
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cm = new SqlCommand("prSEL_EHAJobViewScheduledByJobID", cn))
                {
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Connection.Open();
                    cm.Parameters.AddWithValue("@JobID", mJobID);
                    using (SqlDataReader dr = cm.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            mID = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(dr["ID"]), 0, dr["ID"]));
                            mQuoteAttached = Conversions.ToBoolean(Interaction.IIf(Information.IsDBNull(dr["QuoteAttached"]), false, dr["QuoteAttached"]));
                            mScopeAttached = Conversions.ToBoolean(Interaction.IIf(Information.IsDBNull(dr["ScopeAttached"]), false, dr["ScopeAttached"]));
                            mWorkTypeID = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(dr["EmergencyID"]), 0, dr["EmergencyID"]));
                            if (Information.IsDBNull(dr["AppointmentDate"]))
                                mAppointmentDate = null;
                            else
                            {
                                mAppointmentDate = Conversions.ToDate(dr["AppointmentDate"]);
                            }
                            if (Information.IsDBNull(dr["AppointmentTimeslotID"]))
                                mAppointmentTimeslotID = null;
                            else
                            {
                                mAppointmentTimeslotID = Conversions.ToInteger(dr["AppointmentTimeslotID"]);
                            }
                            mVendorQuoteText = Interaction.IIf(Information.IsDBNull(dr["VendorQuoteText"]), string.Empty, dr["VendorQuoteText"]).ToString();
                            mScopeOfWork = Interaction.IIf(Information.IsDBNull(dr["ScopeOfWork"]), string.Empty, dr["ScopeOfWork"]).ToString();
                            mAdminHours = (decimal?)Interaction.IIf(Information.IsDBNull(dr["AdminHours"]), null, dr["AdminHours"]);
                            mAdminRate = (decimal?)Interaction.IIf(Information.IsDBNull(dr["AdminRate"]), null, dr["AdminRate"]);
                            mAdminUser = (int?)Interaction.IIf(Information.IsDBNull(dr["AdminUser"]), null, dr["AdminUser"]);
                            mScopeTypeID = (int?)Interaction.IIf(Information.IsDBNull(dr["ScopeTypeID"]), null, dr["ScopeTypeID"]);
                            mQuotePrice = (decimal?)Interaction.IIf(Information.IsDBNull(dr["QuotePrice"]), null, dr["QuotePrice"]);
                            mQuoteMarkup = (decimal?)Interaction.IIf(Information.IsDBNull(dr["QuoteMarkup"]), null, dr["QuoteMarkup"]);
                            mHourlyRate = (decimal?)Interaction.IIf(Information.IsDBNull(dr["HourlyRate"]), null, dr["HourlyRate"]);
                            mMaterialsMarkup = (decimal?)Interaction.IIf(Information.IsDBNull(dr["MaterialsMarkup"]), null, dr["MaterialsMarkup"]);
                            mPaymentTypeID = (int?)Interaction.IIf(Information.IsDBNull(dr["PaymentTypeID"]), null, dr["PaymentTypeID"]);
                            mLostReasonID = (int?)Interaction.IIf(Information.IsDBNull(dr["LostReasonID"]), null, dr["LostReasonID"]);
                            mInsertedByID = Conversions.ToInteger(Interaction.IIf(Information.IsDBNull(dr["InsertedByID"]), 0, dr["InsertedByID"]));
                            mInsertedDate = Conversions.ToDate(Interaction.IIf(Information.IsDBNull(dr["InsertedDate"]), DateTime.MinValue, dr["InsertedDate"]));
                            mSalesPrice = (decimal?)Interaction.IIf(Information.IsDBNull(dr["SalesPrice"]), null, dr["SalesPrice"]);
                            mGSTRate = (decimal?)Interaction.IIf(Information.IsDBNull(dr["GSTRate"]), null, dr["GSTRate"]);
                            mTimezoneInfoID = Conversions.ToString(Interaction.IIf(Information.IsDBNull(dr["TimezoneInfoID"]), null, dr["TimezoneInfoID"]));
                            _ReferrerClientID = (int?)Interaction.IIf(Information.IsDBNull(dr["ReferrerClientCompanyID"]), null, dr["ReferrerClientCompanyID"]);
                            _ReferrerClient = Conversions.ToString(Interaction.IIf(Information.IsDBNull(dr["ReferrerClient"]), string.Empty, dr["ReferrerClient"]));
                            _ReferrerJobTypeID = (int?)Interaction.IIf(Information.IsDBNull(dr["ReferrerJobTypeID"]), null, dr["ReferrerJobTypeID"]);
                            _ReferrerJobType = Conversions.ToString(Interaction.IIf(Information.IsDBNull(dr["ReferrerJobType"]), string.Empty, dr["ReferrerJobType"]));
                            if (Information.IsDBNull(dr["CustomerMarkupRate"]))
                                _CustomerMarkupRate = null;
                            else
                            {
                                _CustomerMarkupRate = Conversions.ToDecimal(dr["CustomerMarkupRate"]);
                            }
                            if (Information.IsDBNull(dr["CustomerDiscountRate"]))
                                _CustomerDiscountRate = null;
                            else
                            {
                                _CustomerDiscountRate = Conversions.ToDecimal(dr["CustomerDiscountRate"]);
                            }
                        }
                    }
                }
            }
        }

        protected internal void Save(SqlConnection cn, SqlTransaction tr)
        {
            using (SqlCommand cm = cn.CreateCommand())
            {
                if (cm.Connection.State != ConnectionState.Open)
                    cm.Connection.Open();

                if (tr != null)
                    cm.Transaction = tr;

                cm.CommandText = "prUPD_EHAJobViewScheduled";
                cm.CommandType = CommandType.StoredProcedure;
                cm.Parameters.AddWithValue("@ID", mID);
                cm.Parameters.AddWithValue("@EmergencyID", mWorkTypeID);
                cm.Parameters.AddWithValue("@QuoteAttached", mQuoteAttached);
                cm.Parameters.AddWithValue("@ScopeAttached", mScopeAttached);
                if (mAppointmentDate == null)
                    cm.Parameters.AddWithValue("@Appointment", System.DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@Appointment", mAppointmentDate.Value);

                if (mAppointmentTimeslotID == null)
                    cm.Parameters.AddWithValue("@AppointmentTimeslotID", System.DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@AppointmentTimeslotID", mAppointmentTimeslotID);

                if (string.IsNullOrEmpty(mVendorQuoteText))
                    cm.Parameters.AddWithValue("@VendorQuoteText", System.DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@VendorQuoteText", Strings.Left(mVendorQuoteText, 2000));
                if (string.IsNullOrEmpty(mScopeOfWork))
                    cm.Parameters.AddWithValue("@ScopeOfWork", System.DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@ScopeOfWork", mScopeOfWork);
                if (mScopeTypeID == null)
                    cm.Parameters.AddWithValue("@ScopeTypeID", System.DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@ScopeTypeID", mScopeTypeID.Value);

                if (mAdminHours == null)
                    cm.Parameters.AddWithValue("@AdminHours", System.DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@AdminHours", mAdminHours.Value);

                if (mAdminRate == null)
                    cm.Parameters.AddWithValue("@AdminRate", System.DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@AdminRate", mAdminRate.Value);

                if (mAdminUser == null)
                    cm.Parameters.AddWithValue("@AdminUser", System.DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@AdminUser", mAdminUser.Value);

                if (mQuotePrice == null)
                    cm.Parameters.AddWithValue("@QuotePrice", System.DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@QuotePrice", mQuotePrice.Value);

                if (mSalesPrice == null)
                    cm.Parameters.AddWithValue("@SalesPrice", System.DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@SalesPrice", mSalesPrice.Value);

                if (mQuoteMarkup == null)
                    cm.Parameters.AddWithValue("@QuoteMarkup", System.DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@QuoteMarkup", mQuoteMarkup.Value);

                if (mHourlyRate == null)
                    cm.Parameters.AddWithValue("@HourlyRate", System.DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@HourlyRate", mHourlyRate.Value);

                if (mMaterialsMarkup == null)
                    cm.Parameters.AddWithValue("@MaterialsMarkup", System.DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@MaterialsMarkup", mMaterialsMarkup.Value);

                if (mPaymentTypeID == null)
                    cm.Parameters.AddWithValue("@PaymentTypeID", System.DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@PaymentTypeID", mPaymentTypeID.Value);

                if (mLostReasonID == null)
                    cm.Parameters.AddWithValue("@LostReasonID", System.DBNull.Value);
                else
                    cm.Parameters.AddWithValue("@LostReasonID", mLostReasonID.Value);

                cm.ExecuteNonQuery();
            }
        }

        public static System.Data.DataTable GetScheduledJobStatusHistoryDT(int jobID)
        {
            DataSet ds = new DataSet();
            using (SqlConnection cn = new SqlConnection(DatabaseCore.EasyBuild))
            {
                using (SqlCommand cm = new SqlCommand("prSEL_EHAJobViewStatusByScheduled", cn))
                {
                    cm.Connection.Open();
                    cm.CommandType = CommandType.StoredProcedure;
                    cm.Parameters.AddWithValue("@JobID", jobID);
                    using (SqlDataAdapter da = new SqlDataAdapter(cm))
                    {
                        da.Fill(ds);
                    }
                }
            }

            DataRow[] vendorsAssignedStatus = ds.Tables[0].Select("ID = 4");
            if (vendorsAssignedStatus.Count() == 1)
                if (System.Convert.IsDBNull(vendorsAssignedStatus[0]["StatusChange"]))
                    ds.Tables[0].Rows.Remove(vendorsAssignedStatus[0]);

            ds.Tables[0].AcceptChanges();

            return ds.Tables[0];
        }
    }
}
