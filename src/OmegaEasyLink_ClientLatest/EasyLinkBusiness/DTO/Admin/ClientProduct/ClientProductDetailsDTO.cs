using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using System;
using System.Collections.Generic;
using System.Diagnostics;
namespace EasyLinkBusiness.DTO.Admin.ClientProduct
{
    public class ClientProductDetailsDTO : IParseToBaseJSON
    {
        #region    Debugger Browser never
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MenuEHAClientProduct _ClientProductEntity;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<EasyLinkKVP<String, String>> _JobTypes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<EasyLinkKVP<String, String>> _JobTypeGroups;

        #endregion

        #region Properties
        public MenuEHAClientProduct ClientProductEntity
        {
            get
            {
                return _ClientProductEntity;
            }
            set
            {
                _ClientProductEntity = value;
            }
        }
        public List<EasyLinkKVP<String, String>> JobTypes
        {
            get
            {
                return _JobTypes;
            }
            set
            {
                _JobTypes = value;
            }
        }
        public List<EasyLinkKVP<String, String>> JobTypeGroups
        {
            get
            {
                return _JobTypeGroups;
            }
            set
            {
                _JobTypeGroups = value;
            }
        }
        #endregion

        #region Functions

        public DataTransferBaseJSON ParseToBaseJSON()
        {
            DataTransferBaseJSON returnJSON = new DataTransferBaseJSON();
            if (ClientProductEntity == null)
            {
                returnJSON.Status = false;
                returnJSON.ErrorMessages.Add("valNotFoundFatal", "Entity was null when trying to PArse to JSON");
                return returnJSON;

            }
            returnJSON.Data.Add("CertificatePriceRule", ClientProductEntity.CertificatePriceRule.HasValue ? ClientProductEntity.CertificatePriceRule.Value.ToString() : string.Empty);
            returnJSON.Data.Add("ClientCompanyID", ClientProductEntity.ClientCompanyID);
            returnJSON.Data.Add("ClientProductTypeID", ClientProductEntity.ClientProductTypeID);
            returnJSON.Data.Add("ContractorCost", ClientProductEntity.ContractorCost);
            returnJSON.Data.Add("Description", ClientProductEntity.Description);
            returnJSON.Data.Add("EstimatedDuration", ClientProductEntity.EstimatedDuration.HasValue ? ClientProductEntity.EstimatedDuration.Value.ToString() : string.Empty);
            returnJSON.Data.Add("Exclusions", ClientProductEntity.Exclusions);
            returnJSON.Data.Add("ExternalID", ClientProductEntity.ExternalID);
            returnJSON.Data.Add("HomeScheduledPriceTypeID", ClientProductEntity.HomeScheduledPriceTypeID.HasValue ? ClientProductEntity.HomeScheduledPriceTypeID.Value : 0 );
            returnJSON.Data.Add("ClientProductID", ClientProductEntity.ID);
            returnJSON.Data.Add("Inclusions", ClientProductEntity.Inclusions);
            returnJSON.Data.Add("Instructions", ClientProductEntity.Instructions);
            returnJSON.Data.Add("JobTypeGroupID", ClientProductEntity.JobTypeGroupID.HasValue ? ClientProductEntity.JobTypeGroupID.Value : 0 );
            returnJSON.Data.Add("JobTypeID", ClientProductEntity.JobTypeID.HasValue ? ClientProductEntity.JobTypeID.Value : 0);
            returnJSON.Data.Add("ProductCode", ClientProductEntity.ProductCode);
            returnJSON.Data.Add("SalesPrice", ClientProductEntity.SalesPrice);
            returnJSON.Data.Add("Status", ClientProductEntity.Status);
            returnJSON.Data.Add("WorkTypeID", ClientProductEntity.WorkTypeID.HasValue ? ClientProductEntity.WorkTypeID.Value : 0);
            returnJSON.Data.Add("ZeroPriceJob", ClientProductEntity.ZeroPriceJob);
            if (JobTypes == null)
            {
                returnJSON.Data.Add("JobTypeSource", new List<EasyLinkKVP<String, String>>());
            }
            else
            {
                returnJSON.Data.Add("JobTypeSource", JobTypes);
            }
            if (JobTypeGroups == null)
            {
                returnJSON.Data.Add("JobTypeGroupSource", new List<EasyLinkKVP<String, String>>());
            }
            else
            {
                returnJSON.Data.Add("JobTypeGroupSource", JobTypeGroups);
            }
            returnJSON.Status = true;
            return returnJSON;
        }
        #endregion
    }
}
