namespace EasyLinkBusiness.DTO.Job
{
    public class RelatedJobDTO
    {
        /// <summary>
        /// default ctor
        /// </summary>
        public RelatedJobDTO() { }

        private int mJobID;
        /// <summary>
        /// the job id of the related job
        /// </summary>
        public int JobID
        {
            get { return mJobID; }
            set { mJobID = value; }
        }

        private string mClientCompany;
        public string ClientCompany
        {
            get { return mClientCompany; }
            set { mClientCompany = value; }
        }

        private string mJobNumber;
        /// <summary>
        /// the job number of the related job
        /// </summary>
        public string JobNumber
        {
            get { return mJobNumber; }
            set { mJobNumber = value; }
        }
        
        private int mRelationshipTypeID;
        /// <summary>
        /// the type of relationship this relatedjob has with the main job
        /// </summary>
        public int RelationshipTypeID
        {
            get { return mRelationshipTypeID; }
            set { mRelationshipTypeID = value; }
        }
    }
}
