using System;

using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DTO.Job
{
    public class JobInvoiceExportDTO
    {
        private DateTime mIncidentDate;
        private string mJobNo;
        private string mProjectID;
        private string mJobType;
        private string mCompleteCode;
        private string mInvoiceNo;
        private double mJobAmount;
        private bool mDocsAttached;
        private int mClientID;
        private decimal mGST;
        private int? mStateID;
        private string mTimezoneInfoID;

        public JobInvoiceExportDTO()
        {
        }

        public DateTime IncidentDate
        {
            get { return mIncidentDate; }
            set { mIncidentDate = value; }
        }

        public string JobNo
        {
            get { return mJobNo; }
            set { mJobNo = value; }
        }

        public string ProjectID
        {
            get { return mProjectID; }
            set { mProjectID = value; }
        }

        public string JobTypeCode
        {
            get { return mJobType; }
            set { mJobType = value; }
        }

        public string CompleteCode
        {
            get { return mCompleteCode; }
            set { mCompleteCode = value; }
        }

        public string InvoiceNo
        {
            get { return mInvoiceNo; }
            set { mInvoiceNo = value; }
        }

        public double JobAmount
        {
            get { return mJobAmount; }
            set { mJobAmount = value; }
        }

        public bool DocsAttached
        {
            get { return mDocsAttached; }
            set { mDocsAttached = value; }
        }

        public int ClientCompanyID
        {
            get { return mClientID; }
            set { mClientID = value; }
        }

        public decimal GST
        {
            get { return mGST; }
            set { mGST = value; }
        }

        public int? StateID
        {
            get { return mStateID; }
            set { mStateID = value; }
        }

        public string TimezoneInfoID
        {
            get { return mTimezoneInfoID; }
            set { mTimezoneInfoID = value; }
        }
    }
}
