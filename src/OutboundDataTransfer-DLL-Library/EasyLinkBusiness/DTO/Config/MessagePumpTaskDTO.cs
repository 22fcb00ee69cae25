using EasyLinkBusiness.DTO.JSON;

namespace EasyLinkBusiness.DTO.Config
{
    public class MessagePumpTaskDTO : IParseToBaseJSON
    {
        public bool IsValid { get; set; }
        public bool BadPessimisticThreshold { get; set; }
        public bool BadBackoffThreshold { get; set; }
        public bool BadMaxRetries { get; set; }
        public bool BadJobEventID { get; set; }
        public bool BadClientID { get; set; }
        public bool BadHandlerID { get; set; }
        public bool BadName { get; set; }

        public MessagePumpTaskDTO ()
        {
            this.IsValid = true;
            this.BadPessimisticThreshold = false;
            this.BadClientID = false;
            this.BadHandlerID = false;
            this.BadJobEventID = false;
            this.BadMaxRetries = false;
            this.BadBackoffThreshold = false;
            this.BadName = false;
        }

        public DataTransferBaseJSON ParseToBaseJSON ()
        {
            var retValue = new DataTransferBaseJSON();
            retValue.Status = this.IsValid;
            if ( this.BadBackoffThreshold ) retValue.ErrorMessages.Add("valEditStartBackoff", "Backoff threshold failed server validation");
            if ( this.BadClientID ) retValue.ErrorMessages.Add("valEditClientCompany", "Client Company failed server validation");
            if ( this.BadHandlerID ) retValue.ErrorMessages.Add("valEditHandler", "Handler failed server validation");
            if ( this.BadJobEventID ) retValue.ErrorMessages.Add("valEditJobEvent", "Job Event failed server validation");
            if ( this.BadMaxRetries ) retValue.ErrorMessages.Add("valEditMaxRetries", "Maximum failed server validation");
            if ( this.BadPessimisticThreshold ) retValue.ErrorMessages.Add("valEditMovePessimistic", "Move pessimistic threshold failed server validation");
            if ( this.BadName ) retValue.ErrorMessages.Add("valEditName", "Name failed server validation");
            return retValue;
        }
    }
}
