namespace EasyLinkBusiness.JobData
{
    /// <summary>
    /// Attachment types (MenuEHAAttachmentType IDs) of the documents a job receives from its sources
    /// </summary>
    public static class AttachmentSource
    {
        /// <summary>
        /// Reports saved by the infield (iPad) application
        /// </summary>
        public const int InfieldApp = 5;
    }
}
