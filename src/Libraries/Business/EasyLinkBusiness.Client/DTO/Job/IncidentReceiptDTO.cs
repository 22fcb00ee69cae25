using System;
using static EasyLinkGlobals.Enums;

namespace EasyLinkBusiness.DTO.Job
{
    public class IncidentReceiptDTO
    {
        private int mJobID;
        private string mLastName;
        private string mReceiptNo;
        private DateTime mPurchaseDate;
        private string mCompanyName;
        private string mCompanyABN;
        private string mCompanyAddress;
        private string mCompanySuburb;
        private string mCompanyState;
        private string mCompanyPostcode;
        private string mProductName;
        private decimal mTotalCost;
        private decimal mGSTAmount;
        private string mEmailAddress;
        private string mSiteAddressLine1;
        private string mSiteAddressLine2;
        private int? mClientCompanyID;

        public IncidentReceiptDTO()
        {
        }

        public int JobID
        {
            get { return mJobID; }
            set { mJobID = value; }
        }

        public string Name
        {
            get { return mLastName; }
            set { mLastName = value; }
        }

        public string ReceiptNo
        {
            get { return mReceiptNo; }
            set { mReceiptNo = value; }
        }

        public DateTime PurchaseDate
        {
            get { return mPurchaseDate; }
            set { mPurchaseDate = value; }
        }

        public string CompanyName
        {
            get { return mCompanyName; }
            set { mCompanyName = value; }
        }

        public string CompanyABN
        {
            get { return mCompanyABN; }
            set { mCompanyABN = value; }
        }

        public string CompanyAddress
        {
            get { return mCompanyAddress; }
            set { mCompanyAddress = value; }
        }

        public string CompanySuburb
        {
            get { return mCompanySuburb; }
            set { mCompanySuburb = value; }
        }

        public string CompanyState
        {
            get { return mCompanyState; }
            set { mCompanyState = value; }
        }

        public string CompanyPostcode
        {
            get { return mCompanyPostcode; }
            set { mCompanyPostcode = value; }
        }

        public string ProductName
        {
            get { return mProductName; }
            set { mProductName = value; }
        }

        public decimal TotalCost
        {
            get { return mTotalCost; }
            set { mTotalCost = value; }
        }

        public decimal GSTAmount
        {
            get { return mGSTAmount; }
            set { mGSTAmount = value; }
        }

        public string EmailAddress
        {
            get { return mEmailAddress; }
            set { mEmailAddress = value; }
        }

        public string SiteAddressLine1
        {
            get { return mSiteAddressLine1; }
            set { mSiteAddressLine1 = value; }
        }

        public string SiteAddressLine2
        {
            get { return mSiteAddressLine2; }
            set { mSiteAddressLine2 = value; }
        }

        public int? ClientCompanyID
        {
            get { return mClientCompanyID; }
            set { mClientCompanyID = value; }
        }
    }
}
