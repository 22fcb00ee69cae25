using System;

namespace EasyLinkBusiness.DTO.Job
{
    public class SignatureDTO
    {
        /// <summary>
        /// ID of the job record in View: EasyLink_EHA.EHAJobView
        /// </summary>
        public int JobID;
        /// <summary>
        /// Base64 encoded string containing the signature file.
        /// </summary>
        public string SignatureBase64;
        public int? SignatureTypeID;
        public DateTime? SignatureDateTime;

        public SignatureDTO()
        { }

        public SignatureDTO(int jobId)
        {
            JobID = jobId;
        }
    }
}
