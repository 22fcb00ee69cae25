namespace EasyLinkBusiness.DTO.Job
{
    /// <summary>
    /// A recommendation offered for a job's completion code
    /// </summary>
    public class JobRecommendationDTO
    {
        public int RecommendationID { get; set; }
        public string Description { get; set; }
        public bool Status { get; set; }
        public int ListOrder { get; set; }
        public bool IsRequired { get; set; }
    }
}
