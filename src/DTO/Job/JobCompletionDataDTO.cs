using System;

namespace EasyLinkBusiness.DTO.Job
{
    public class JobCompletionDataDTO
    {
        public JobCompletionDataDTO()
        {
            
        }

        private DateTime? _JC_DateTime;

        public DateTime? JC_DateTime
        {
            get { return _JC_DateTime; }
            set { _JC_DateTime = value; }
        }

        private DateTime? _JC_DateTimeLANTEVIA;

        public DateTime? JC_DateTimeLANTEVIA
        {
            get { return _JC_DateTimeLANTEVIA; }
            set { _JC_DateTimeLANTEVIA = value; }
        }

        private int _JobId;

        public int JobId
        {
            get { return _JobId; }
            set { _JobId = value; }
        }


        private int? _JobStatus;

        public int? JobStatus
        {
            get { return _JobStatus; }
            set { _JobStatus = value; }
        }
    }
}
