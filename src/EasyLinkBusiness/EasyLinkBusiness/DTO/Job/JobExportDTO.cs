using EasyLinkBusiness.Utilities;
using System;
using System.ComponentModel.DataAnnotations;

namespace EasyLinkBusiness.DTO.Job
{
    public class JobExportDTO
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JobNo;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _ProjectID;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CreateDate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CreateTime;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Suburb;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JobType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _VendorName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Technician;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Quote;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Address;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerPhone;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CallerEmail;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JobMemberNo;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Comment;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _DispatchTime;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _EnrouteTime;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _ArrivalTime;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _ResponseTime;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CompletedDate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CompletedTime;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _CompletionCode;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JobAmount;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Status;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _MaterialsSpend;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Certificate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _ClientCompany;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _WorkType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JobSource;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _ProductName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Postcode;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _PaymentType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _ClientMemberNo;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _JAI;

        public JobExportDTO()
        {
        }

        [Column("Job No", 15)]
        public string JobNo
        {
            get { return _JobNo; }
            set { _JobNo = value; }
        }

        [Column("EasyBuild ID", 15)]
        public string ProjectID
        {
            get { return _ProjectID; }
            set { _ProjectID = value; }
        }

        [Column("Create Date", 15)]
        public string CreateDate
        {
            get { return _CreateDate; }
            set { _CreateDate = value; }
        }

        [Column("Create Time", 15)]
        public string CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }

        [Column("CallerName", 30)]
        public string CallerName
        {
            get { return _CallerName; }
            set { _CallerName = value; }
        }

        [Column("Suburb", 20)]
        public string Suburb
        {
            get { return _Suburb; }
            set { _Suburb = value; }
        }

        [Column("Job Type", 20)]
        public string JobType
        {
            get { return _JobType; }
            set { _JobType = value; }
        }

        [Column("Sub-Contractor", 40)]
        public string VendorName
        {
            get { return _VendorName; }
            set { _VendorName = value; }
        }

        [Column("Technician", 30)]
        public string Technician
        {
            get { return _Technician; }
            set { _Technician = value; }
        }

        [Column("Quote", 10)]
        public string Quote
        {
            get { return _Quote; }
            set { _Quote = value; }
        }

        [Column("Address", 35)]
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        [Column("Caller Phone", 15)]
        public string CallerPhone
        {
            get { return _CallerPhone; }
            set { _CallerPhone = value; }
        }

        [Column("Caller Email", 40)]
        public string CallerEmail
        {
            get { return _CallerEmail; }
            set { _CallerEmail = value; }
        }

        [Column("Member No", 15)]
        public string JobMemberNo
        {
            get { return _JobMemberNo; }
            set { _JobMemberNo = value; }
        }

        [Column("MDTComment", 15)]
        public string Comment
        {
            get { return _Comment; }
            set { _Comment = value; }
        }

        [Column("Dispatch Time", 15)]
        public string DispatchTime
        {
            get { return _DispatchTime; }
            set { _DispatchTime = value; }
        }

        [Column("Enroute Time", 15)]
        public string EnrouteTime
        {
            get { return _EnrouteTime; }
            set { _EnrouteTime = value; }
        }

        [Column("Arrival Time", 15)]
        public string ArrivalTime
        {
            get { return _ArrivalTime; }
            set { _ArrivalTime = value; }
        }

        [Column("Response Time (mins)", 22)]
        public string ResponseTime
        {
            get { return _ResponseTime; }
            set { _ResponseTime = value; }
        }

        [Column("Completed Date", 15)]
        public string CompletedDate
        {
            get { return _CompletedDate; }
            set { _CompletedDate = value; }
        }

        [Column("Completed Time", 15)]
        public string CompletedTime
        {
            get { return _CompletedTime; }
            set { _CompletedTime = value; }
        }

        [Column("JC_Code", 15)]
        public string CompletionCode
        {
            get { return _CompletionCode; }
            set { _CompletionCode = value; }
        }

        [Column("Job Amount", 15)]
        public string JobAmount
        {
            get { return _JobAmount; }
            set { _JobAmount = value; }
        }

        [Column("Status", 15)]
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        [Column("Material Spend", 15)]
        public string MaterialsSpend
        {
            get { return _MaterialsSpend; }
            set { _MaterialsSpend = value; }
        }

        [Column("Certificate", 15)]
        public string Certificate
        {
            get { return _Certificate; }
            set { _Certificate = value; }
        }

        [Column("Client Company", 30)]
        public string ClientCompany
        {
            get { return _ClientCompany; }
            set { _ClientCompany = value; }
        }

        [Column("Work Type", 15)]
        public string WorkType
        {
            get { return _WorkType; }
            set { _WorkType = value; }
        }

        [Column("Job Source", 20)]
        public string JobSource
        {
            get { return _JobSource; }
            set { _JobSource = value; }
        }

        [Column("Product", 15)]
        public string ProductName
        {
            get { return _ProductName; }
            set { _ProductName = value; }
        }

        [Column("Postcode", 15)]
        public string Postcode
        {
            get { return _Postcode; }
            set { _Postcode = value; }
        }

        [Column("Callout Type", 15)]
        public string PaymentType
        {
            get { return _PaymentType; }
            set { _PaymentType = value; }
        }

        [Column("Client Member Number", 25)]
        public string ClientMemberNo
        {
            get { return _ClientMemberNo; }
            set { _ClientMemberNo = value; }
        }

        [Column("JAI", 10)]
        public string JAI
        {
            get { return _JAI; }
            set { _JAI = value; }
        }
    }
}
