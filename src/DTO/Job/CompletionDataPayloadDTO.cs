using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;

namespace EasyLinkBusiness.DTO.Job
{
    public class CompletionDataPayloadDTO
    {
        private string _emailTO;
        public string emailTO
        {
            get { return _emailTO; }
            set { _emailTO = value; }
        }

        private string _emailCC;
        public string emailCC
        {
            get { return _emailCC; }
            set { _emailCC = value; }
        }

        private string _emailBCC;
        public string emailBCC
        {
            get { return _emailBCC; }
            set { _emailBCC = value; }
        }

        private string _workCompleted;
        public string workCompleted
        {
            get { return _workCompleted; }
            set { _workCompleted = value; }
        }

        private string _completionCode;
        public string completionCode
        {
            get { return _completionCode; }
            set { _completionCode = value; }
        }

        private List<string> _jobRecommendations;
        public List<string> jobRecommendations
        {
            get { return _jobRecommendations; }
            set { _jobRecommendations = value; }
        }
        public CompletionDataPayloadDTO()
        {
            this.jobRecommendations = new List<string>();
        }
    }
}
