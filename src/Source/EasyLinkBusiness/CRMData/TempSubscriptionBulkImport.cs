namespace EasyLinkBusiness.CRMData
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using UOWPatternLib;
    
    [Table("TempSubscriptionBulkImport")]
    public class TempSubscriptionBulkImport : EntityBase
    {
        #region Public Constructors
        
        public TempSubscriptionBulkImport()
        {
        }

        #endregion
        #region Public Properties
        
        [StringLength(50)]
        public string MEM_NBR { get; set; }

        [StringLength(250)]
        public string TITLE { get; set; }

        [StringLength(250)]
        public string FIRST_NAME { get; set; }

        [StringLength(250)]
        public string LAST_NAME { get; set; }

        [StringLength(250)]
        public string DATE_OF_BIRTH { get; set; }

        [StringLength(250)]
        public string PHONE { get; set; }

        [StringLength(250)]
        public string MOBILE { get; set; }

        [StringLength(250)]
        public string EMAIL { get; set; }

        [StringLength(250)]
        public string MEMBERSHIP_LEVEL { get; set; }

        [StringLength(250)]
        public string OCCUPANCY_TYPE { get; set; }

        [StringLength(250)]
        public string PROPERTY_MANAGER { get; set; }

        [StringLength(250)]
        public string JOIN_REASON { get; set; }

        [StringLength(50)]
        [Key]
        public string CONTRACT_ID { get; set; }

        [StringLength(250)]
        public string STREET_NO { get; set; }

        [StringLength(250)]
        public string STREET_NAME { get; set; }

        [StringLength(250)]
        public string STREET_TYPE { get; set; }

        [StringLength(250)]
        public string SUBURB { get; set; }

        [StringLength(250)]
        public string POSTCODE { get; set; }

        [StringLength(250)]
        public string CONTRACT_STATUS { get; set; }

        [StringLength(250)]
        public string LAST_UPD_DTE { get; set; }

        #endregion
    }
}
