using System.Collections.Generic;
using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DTO.Admin
{
    public class ProductMessageConfigurationValidationDTO : IParseToBaseJSON
    {

        #region Backing

        private bool _EventIsValid;
        private bool _TemplateIsValid;
        private bool _ClientIsValid;
        private bool _IDIsValid;
        private bool _JobTypesAreValid;
        private EHAProductMessageConfig _MessageConfiguration;
        private bool _OverlapsAreAllowed;
        private bool _NoAllClientOverlap;
        private bool _NoClientOverlap;
        private bool _NoJobTypesOverlap;
        private int? _ClientCompanyID;

        #endregion

        public ProductMessageConfigurationValidationDTO()
        {
        }

        #region Properties

        public bool EventIsValid
        {
            get
            {
                return _EventIsValid;
            }
            set
            {
                _EventIsValid = value;
            }
        }

        public bool TemplateIsValid
        {
            get
            {
                return _TemplateIsValid;
            }
            set
            {
                _TemplateIsValid = value;
            }
        }

        public bool ClientIsValid
        {
            get
            {
                return _ClientIsValid;
            }
            set
            {
                _ClientIsValid = value;
            }
        }

        public bool IDIsValid
        {
            get
            {
                return _IDIsValid;
            }
            set
            {
                _IDIsValid = value;
            }
        }

        public bool JobTypesAreValid
        {
            get
            {
                return _JobTypesAreValid;
            }
            set
            {
                _JobTypesAreValid = value;
            }
        }

        public EHAProductMessageConfig MessageConfiguration
        {
            get
            {
                return _MessageConfiguration;
            }
            set
            {
                _MessageConfiguration = value;
            }
        }

        public bool OverlapsAreAllowed
        {
            get
            {
                return _OverlapsAreAllowed;
            }
            set
            {
                _OverlapsAreAllowed = value;
            }
        }

        public bool NoAllClientOverlap
        {
            get
            {
                return _NoAllClientOverlap;
            }
            set
            {
                _NoAllClientOverlap = value;
            }
        }

        public bool NoClientOverlap
        {
            get
            {
                return _NoClientOverlap;
            }
            set
            {
                _NoClientOverlap = value;
            }
        }

        public bool NoJobTypesOverlap
        {
            get
            {
                return _NoJobTypesOverlap;
            }
            set
            {
                _NoJobTypesOverlap = value;
            }
        }

        public int? ClientCompanyID
        {
            get
            {
                return _ClientCompanyID;
            }
            set
            {
                _ClientCompanyID = value;
            }
        }  

        public bool IsValid
        {
            get
            {
                return SchemaIsValid && NoOverlaps && !IsReadOnly;
            }
        }

        public bool NoOverlaps
        {
            get
            {
                if (OverlapsAreAllowed) return true;
                return NoAllClientOverlap && NoClientOverlap && NoJobTypesOverlap;
            }
        }
        #endregion

        #region Helpers

        public bool IsReadOnly
        {
            get
            {
                if (MessageConfiguration == null) return false;
                return MessageConfiguration.ReadOnly;
            }
        }
        protected internal bool SchemaIsValid
        {
            get { 
                return EventIsValid && TemplateIsValid && ClientIsValid && IDIsValid && JobTypesAreValid; 
            }
        }

        #endregion

        public DataTransferBaseJSON ParseToBaseJSON()
        {
            DataTransferBaseJSON transferData = new DataTransferBaseJSON();
            transferData.Data.Add("IsValid", IsValid);
            transferData.Data.Add("NoOverlaps", NoOverlaps);
            transferData.Data.Add("ValidationErrors", GetValidationErrors());
            transferData.Data.Add("ProductMessageConfigID", MessageConfiguration == null ? 0 : MessageConfiguration.ID);
            transferData.Status = true;

            return transferData;
            
        }

        #region Serialisation Helpers

        private Dictionary<string, string> GetValidationErrors()
        {
            Dictionary<string, string> transferErrors = new Dictionary<string, string>();

            if (IsValid) return transferErrors;

            if (!EventIsValid) transferErrors.Add("valEvent", "Invalid event");
            if (!TemplateIsValid) transferErrors.Add("valTemplate", "Invalid Template");
            if (!ClientIsValid) transferErrors.Add("valClient", "Invalid Client");
            if (!IDIsValid) transferErrors.Add("valNotFound", "Invalid Product Message Configuration");
            if (!JobTypesAreValid) transferErrors.Add("valJobTypes", "Invalid job types detected");
            if (IsReadOnly) transferErrors.Add("valReadOnly", "This message configuration is not user editable");
            if (NoOverlaps) return transferErrors;

            if (!NoAllClientOverlap) 
                if (ClientCompanyID.HasValue) transferErrors.Add("valClientOverlapAll", "An All client configuration already exists");
                else
                {
                    transferErrors.Add("valClientOverlapAllUpwards", "Per client configurations already exist that are incompatable with an all client configuration");
                }

            if (!NoClientOverlap) transferErrors.Add("valClientOverlap", "Another configuration exists for this client");
            if (!NoJobTypesOverlap) transferErrors.Add("valJobTypesOverlap", "This configuration overlaps job types with other configurations. This may be caused by configurations for all job types");

            return transferErrors;
        }

        #endregion

    }
}
