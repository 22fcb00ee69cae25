using System;
using System.Diagnostics;

namespace EasyLinkBusiness.DTO.Admin.ClientProduct
{
    public class ClientProductExportDTO
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _ExternalID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _ProductCode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _ProductType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _Description;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _SalesPrice;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _ContractorCost;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _ZeroPriceJob;           //Yes/No
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _WorkType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _JobType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _JobTypeGroup;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _Status;                 //Active/Inactive
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _HomeScheduledPriceType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _CertificatePriceRule;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _EstimatedDuration;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _Instructions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _Inclusions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _Exclusions;

        public ClientProductExportDTO() { }

        [Column("External ID", 20)]
        public string ExternalID
        {
            get
            {
                return _ExternalID;
            }

            set
            {
                _ExternalID = value;
            }
        }

        [Column("Product Code", 25)]
        public string ProductCode
        {
            get
            {
                return _ProductCode;
            }

            set
            {
                _ProductCode = value;
            }
        }

        [Column("Product Type", 20)]
        public string ProductType
        {
            get
            {
                return _ProductType;
            }

            set
            {
                _ProductType = value;
            }
        }

        [Column("Description", 50)]
        public string Description
        {
            get
            {
                return _Description;
            }

            set
            {
                _Description = value;
            }
        }

        [Column("Sales Price", 20)]
        public string SalesPrice
        {
            get
            {
                return _SalesPrice;
            }

            set
            {
                _SalesPrice = value;
            }
        }

        [Column("Contractor Cost", 20)]
        public string ContractorCost
        {
            get
            {
                return _ContractorCost;
            }

            set
            {
                _ContractorCost = value;
            }
        }

        [Column("Zero Price", 15)]
        public string ZeroPriceJob
        {
            get
            {
                return _ZeroPriceJob;
            }

            set
            {
                _ZeroPriceJob = value;
            }
        }

        [Column("Type of Work", 20)]
        public string WorkType
        {
            get
            {
                return _WorkType;
            }

            set
            {
                _WorkType = value;
            }
        }

        [Column("Job Type", 20)]
        public string JobType
        {
            get
            {
                return _JobType;
            }

            set
            {
                _JobType = value;
            }
        }

        [Column("Job Type Group", 20)]
        public string JobTypeGroup
        {
            get
            {
                return _JobTypeGroup;
            }

            set
            {
                _JobTypeGroup = value;
            }
        }

        [Column("Status", 15)]
        public string Status
        {
            get
            {
                return _Status;
            }

            set
            {
                _Status = value;
            }
        }

        [Column("Home Scheduled Price Type", 30)]
        public string HomeScheduledPriceType
        {
            get
            {
                return _HomeScheduledPriceType;
            }

            set
            {
                _HomeScheduledPriceType = value;
            }
        }

        [Column("Price Rule for Certificates", 30)]
        public string CertificatePriceRule
        {
            get
            {
                return _CertificatePriceRule;
            }

            set
            {
                _CertificatePriceRule = value;
            }
        }

        [Column("Estimated Duration", 20)]
        public string EstimatedDuration
        {
            get
            {
                return _EstimatedDuration;
            }

            set
            {
                _EstimatedDuration = value;
            }
        }

        [Column("Instructions", 50)]
        public string Instructions
        {
            get
            {
                return _Instructions;
            }

            set
            {
                _Instructions = value;
            }
        }

        [Column("Inclusions", 50)]
        public string Inclusions
        {
            get
            {
                return _Inclusions;
            }

            set
            {
                _Inclusions = value;
            }
        }

        [Column("Exclusions", 50)]
        public string Exclusions
        {
            get
            {
                return _Exclusions;
            }

            set
            {
                _Exclusions = value;
            }
        }
    }
}
