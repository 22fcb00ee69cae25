using System;
using System.Diagnostics.CodeAnalysis;
using UOWPatternLib;

namespace EasyLinkBusiness.Models
{
    public class EHAJobTechnicianSignature : EntityBase
    {
        public System.Int32 ID { get; set; }
        public System.Int32 JobID { get; set; }
        public System.String ContractorLicenceNumber { get; set; }
        public System.String ContractorLicenceName { get; set; }
        public byte[] TechnicianSignature { get; set; }
        public System.Boolean IsDeleted { get; set; }
        public System.Int32 InsertedByID { get; set; }
        public System.DateTime InsertedDate { get; set; }
        public virtual EHAJobView EHAJobView { get; set; }
    }
}
