using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using EasyLinkGlobals;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Account;
using EasyLinkBusiness.DataAccess.Repository.Admin;

namespace EasyLinkBusiness.DomainObjectServices.Admin
{
    public class ClientProductDS
    {
        #region Constructors

        private int? mUserID = null;
        private int? mSessionID = null;

        public ClientProductDS(int? userID, int? sessionID)
        {
            mUserID = userID;
            mSessionID = sessionID;
        }

        #endregion

        #region Methods

        public DTO.Admin.ClientProduct.ClientProductGridDTO GetClientProductsForGrid
                (int pageNum, int pageSize, bool search, string searchField, string searchOper,
                string searchString, string sidx, string sord, int clientID, int jobTypeID, int statusID, int userID,
                int typeID)
        {
            DTO.Admin.ClientProduct.ClientProductGridDTO gridData = new DTO.Admin.ClientProduct.ClientProductGridDTO();
            gridData.PageSize = pageSize;
            gridData.PageNumber = pageNum;

            int startSeek = (pageNum - 1) * pageSize;

            string colSort = sidx + " " + sord;

            bool? statusParam = null;
            switch (statusID)
            {
                case 1:
                    statusParam = true;
                    break;
                case 0:
                    statusParam = false;
                    break;
            }

            int? jobTypeParam = null;
            if (jobTypeID != 0)
                jobTypeParam = jobTypeID;

            int? typeParam = null;
            if (typeID != 0)
                typeParam = typeID;

            using (var uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                var userRepos = new UserRepository(uow);
                var clientIDForUser = userRepos.GetClientCompanyIDByUserID(userID);
                if (clientIDForUser != null)
                    clientID = clientIDForUser.Value;
                var cpRepos = new vwClientProductRepository(uow);

                var gridEntities = cpRepos.GetDTOQuery(clientID, statusParam, typeParam, jobTypeParam)
                    .Where(x => (search ? 
                            x.ProductCode.IndexOf(searchString) >= 0
                        : true));

                gridData.RecordCount = gridEntities.Count();

                gridData.SourceData = gridEntities
                    .Distinct()
                    .OrderBy(colSort)
                    .Skip(startSeek)
                    .Take(pageSize)
                    .ToList();
            }
            return gridData;
        }

        public DTO.Admin.ClientProduct.ClientProductSaveDTO Save(DTO.Admin.ClientProduct.ClientProductSaveDTO clientProductSaveData, int userID)
        {
            if (clientProductSaveData == null)
                return DTO.Admin.ClientProduct.ClientProductSaveDTO.BuildForNullReference();

            clientProductSaveData = Validate(clientProductSaveData);

            if (clientProductSaveData.ValidationStatus)
            {
                using (var uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
                {
                    var clientProductRepos = new ClientProductRepository(uow);

                    if (!clientProductSaveData.ClientProductID.HasValue)
                        clientProductSaveData.ClientProductEntity = clientProductRepos.AddNew(clientProductSaveData, userID);
                    else
                    {
                        // Need to get entity as AS save may have happened
                        clientProductSaveData.ClientProductEntity = clientProductRepos.Update(clientProductSaveData);
                    }

                    uow.SaveAllChanges();
                }
            }

            return clientProductSaveData;
        }

        #region Lookup List Methods

        public List<EasyLinkKVP<string, string>> GetProductTypesForDDL(bool includeBlank)
        {
            List<EasyLinkKVP<string, string>> ddlContents = new List<EasyLinkKVP<string, string>>();
            if (includeBlank)
                ddlContents.Add(new EasyLinkKVP<string, string>()
                {
                    Key = "0",
                    Value = ""
                });

            using (var uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                var productTypeRepos = new MenuClientProductTypeRepository(uow);

                ddlContents.AddRange(productTypeRepos.GetQueryByActiveOrdered()
                    .Select(pt => new EasyLinkKVP<string,string>()
                    {
                        Key = pt.ID.ToString(),
                        Value = pt.Name
                    })
                    .ToList()
                );
            }

            return ddlContents;
        }

        public List<EasyLinkKVP<string, string>> GetHomeScheduledPriceTypesForDDL(bool includeBlank)
        {
            List<EasyLinkKVP<string, string>> ddlContents = new List<EasyLinkKVP<string, string>>();
            if (includeBlank)
                ddlContents.Add(new EasyLinkKVP<string, string>()
                {
                    Key = "0",
                    Value = ""
                });

            using (var uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                var hspTypeRepos = new MenuHomeScheduledPriceTypeRepository(uow);

                ddlContents.AddRange(hspTypeRepos.GetOrderedQueryByActive()
                    .Select(pt => new EasyLinkKVP<string, string>()
                    {
                        Key = pt.ID.ToString(),
                        Value = pt.DisplayName
                    })
                    .ToList()
                );
            }

            return ddlContents;
        }

        public List<EasyLinkKVP<string, string>> GetWorkTypesForDDL(bool includeBlank)
        {
            List<EasyLinkKVP<string, string>> ddlContents = new List<EasyLinkKVP<string, string>>();
            if (includeBlank)
                ddlContents.Add(new EasyLinkKVP<string, string>()
                {
                    Key = "0",
                    Value = ""
                });

            using (var uow = new UnitOfWorkMC())
            {
                var workTypeRepos = new DataAccess.Repository.Job.MenuWorkTypeRepository(uow);

                ddlContents.AddRange(workTypeRepos.GetForDDL(false));
            }

            return ddlContents;
        }

        #endregion

        #region Add/Edit Methods

        /// <summary>
        /// Gets the data to add or edit a client product.
        /// </summary>
        /// <param name="clientProductID">ID of the client product to retrieve. 0 for a new one.</param>
        /// <returns></returns>
        public DTO.Admin.ClientProduct.ClientProductDetailsDTO GetClientProduct(int clientProductID)
        {
            DTO.Admin.ClientProduct.ClientProductDetailsDTO cpDetails = new DTO.Admin.ClientProduct.ClientProductDetailsDTO();
            using (var uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                var clientProductRepos = new ClientProductRepository(uow);

                var jobTypeRepos = new JobTypeRepository(uow);
                var jobTypeGroupRepos = new JobTypeGroupRepository(uow);

                cpDetails.JobTypeGroups = new List<EasyLinkKVP<string, string>>();
                cpDetails.JobTypes = new List<EasyLinkKVP<string, string>>();

                cpDetails.JobTypes.Add(new EasyLinkKVP<string, string>
                {
                    Key = "0",
                    Value = string.Empty
                });

                cpDetails.JobTypeGroups.Add(new EasyLinkKVP<string, string>
                {
                    Key = "0",
                    Value = string.Empty
                });

                cpDetails.ClientProductEntity = clientProductRepos.getEntityByID(clientProductID);

                if (cpDetails.ClientProductEntity != null)
                {
                    // Get list of job types for Client... all of these
                    cpDetails.JobTypes.AddRange(jobTypeRepos.GetDDLJobTypesByClient(mUserID.Value, cpDetails.ClientProductEntity.ClientCompanyID));

                    // Get list of job type groups for Client... all of these
                    cpDetails.JobTypeGroups.AddRange(jobTypeGroupRepos.GetDDLJobTypeGroupsByClient(mUserID.Value, cpDetails.ClientProductEntity.ClientCompanyID));
                }
            }

            return cpDetails;
        }

        #endregion

        #region export/import

        // Make this internal as it is used from controller to get list of clients for the dropdown
        protected internal List<EasyLinkKVP<int, string>> GetClientProductClientIDListByUser(int userID)
        {
            List<int> relevantClientIDs = new List<int>();
            using (var uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                var cpRepos = new ClientProductRepository(uow);
                var userRepos = new UserRepository(uow);

                var clientIDForUser = userRepos.GetClientCompanyIDByUserID(userID);
                if (clientIDForUser != null)
                    relevantClientIDs.Add(clientIDForUser.Value);
                else
                {
                    relevantClientIDs.AddRange(cpRepos.GetClientList());
                }
            }

            List<EasyLinkKVP<int, string>> lst = new List<EasyLinkKVP<int, string>>();
            foreach (var clientID in relevantClientIDs)
            {
                lst.Add(new EasyLinkKVP<int, string>
                {
                    Key = clientID,
                    Value = ApplicationServices.EHAProductConfigurationAS.GetClientColloquialName(clientID, true)
                });
            }

            return lst;
        }

        // Make this internal as used in controller to export
        protected internal List<Models.vw_EHAClientProduct> GetProductsForExportByClient(int clientCompanyID)
        {
            using (var uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                var cpRepos = new vwClientProductRepository(uow);

                return cpRepos.GetQueryByClient(clientCompanyID)
                    .OrderBy(cp => cp.ClientProductTypeID)
                    .ThenBy(cp => cp.ProductCode)
                    .ToList();
            }
        }

        #endregion

        #region private validation methods

        private DTO.Admin.ClientProduct.ClientProductSaveDTO Validate(DTO.Admin.ClientProduct.ClientProductSaveDTO clientProductSaveData)
        {
            clientProductSaveData.ResetValidationState();

            // Perform checks that apply to whole page
            clientProductSaveData = ValidateBase(clientProductSaveData);

            if (clientProductSaveData.ValidationStatus)
            {
                // Checks for different product types
                switch (clientProductSaveData.ClientProductTypeID)
                {
                    case (int)EasyLinkGlobals.EnumFileHandling.ClientProductType.ApprovedPart:
                        return ValidateApprovedPart(clientProductSaveData);

                    case (int)EasyLinkGlobals.EnumFileHandling.ClientProductType.CompositeProduct:
                        return ValidateCompositeProduct(clientProductSaveData);

                    case (int)EasyLinkGlobals.EnumFileHandling.ClientProductType.NamedService:
                        return ValidateNamedService(clientProductSaveData);

                    case (int)EasyLinkGlobals.EnumFileHandling.ClientProductType.ServiceFee:
                        return ValidateServiceFee(clientProductSaveData);

                    default:
                        clientProductSaveData.InvalidProductType = true;
                        break;
                }
            }
            return clientProductSaveData;
        }

        private DTO.Admin.ClientProduct.ClientProductSaveDTO ValidateApprovedPart(DTO.Admin.ClientProduct.ClientProductSaveDTO clientProductSaveData)
        {
            if (!clientProductSaveData.JobTypeGroupID.HasValue)
                clientProductSaveData.InvalidJobTypeGroup = true;
            else
            {
                if (clientProductSaveData.JobTypeGroupID.Value == 0)
                    clientProductSaveData.InvalidJobTypeGroup = true;
            }

            return clientProductSaveData;
        }

        private DTO.Admin.ClientProduct.ClientProductSaveDTO ValidateCompositeProduct(DTO.Admin.ClientProduct.ClientProductSaveDTO clientProductSaveData)
        {
            // For work type, Comp Products can only "inherit" job type - no overrides from "fixed price" got JobTypes
            if (clientProductSaveData.JobTypeID.HasValue)
                if (clientProductSaveData.JobTypeID.Value != 0)
                    clientProductSaveData.InvalidJobType = true;

            if (clientProductSaveData.WorkTypeID.HasValue)
                if (!Enum.IsDefined(typeof(Enums.JobWorkType), clientProductSaveData.WorkTypeID.Value))
                    clientProductSaveData.InvalidWorkType = true;

            return clientProductSaveData;
        }

        private DTO.Admin.ClientProduct.ClientProductSaveDTO ValidateNamedService(DTO.Admin.ClientProduct.ClientProductSaveDTO clientProductSaveData)
        {
            // Check the External ID has a value
            if (string.IsNullOrWhiteSpace(clientProductSaveData.ExternalID))
                clientProductSaveData.InvalidExternalID = true;
            else
            {
                // Check that the External ID does not already exist for this client/product type?
                if (!CheckExternalIDNotInUse(clientProductSaveData.ClientCompanyID, clientProductSaveData.ClientProductTypeID,
                    clientProductSaveData.ExternalID, clientProductSaveData.ClientProductID))
                    clientProductSaveData.DuplicateExternalID = true;
            }

            // check job type has a value and is not the default "inherit"
            if (!clientProductSaveData.JobTypeID.HasValue)
                clientProductSaveData.InvalidJobType = true;
            else if (clientProductSaveData.JobTypeID.Value == 0)
                clientProductSaveData.InvalidJobType = true;

            // Check Home Scheduled Price Type has a value and a valid one selected
            if (!clientProductSaveData.HomeScheduledPriceTypeID.HasValue)
                clientProductSaveData.InvalidHomeScheduledPriceType = true;
            else if (!Enum.IsDefined(typeof(Enums.HomeScheduledPriceType), clientProductSaveData.HomeScheduledPriceTypeID.Value))
                clientProductSaveData.InvalidHomeScheduledPriceType = true;

            if (clientProductSaveData.CertificatePriceRule.HasValue)
                if (clientProductSaveData.CertificatePriceRule.Value < 0)
                    clientProductSaveData.CertificatePriceRule = null;

            if (clientProductSaveData.EstimatedDuration.HasValue)
                if (!(clientProductSaveData.EstimatedDuration.Value > 0))
                    clientProductSaveData.EstimatedDuration = null;

            return clientProductSaveData;
        }

        private DTO.Admin.ClientProduct.ClientProductSaveDTO ValidateServiceFee(DTO.Admin.ClientProduct.ClientProductSaveDTO clientProductSaveData)
        {
            return clientProductSaveData;
        }

        private DTO.Admin.ClientProduct.ClientProductSaveDTO ValidateBase(DTO.Admin.ClientProduct.ClientProductSaveDTO clientProductSaveData)
        {
            if (clientProductSaveData.ClientCompanyID == 0)
                clientProductSaveData.InvalidClientCompany = true;

            // Check product code has value and is not too long
            if (string.IsNullOrWhiteSpace(clientProductSaveData.ProductCode))
                clientProductSaveData.InvalidProductCode = true;
            else if (clientProductSaveData.ProductCode.Length > 100)
                clientProductSaveData.TooLongProductCode = true;

            // Check if existing client product ID has been passed, that it has only been passed to edit an existing record
            if (clientProductSaveData.ClientProductID.HasValue)
                if (!CheckClientProductExists(clientProductSaveData.ClientProductID.Value))
                    clientProductSaveData.ProductNotFound = true;

            // Client product cost
            if (!clientProductSaveData.SalesPrice.HasValue)
                clientProductSaveData.SalesPrice = 0;
            if (!clientProductSaveData.CostPrice.HasValue)
                clientProductSaveData.CostPrice = 0;

            // Check validity of cost and price
            if (clientProductSaveData.CostPrice.Value < 0)
                clientProductSaveData.InvalidCost = true;

            if (clientProductSaveData.SalesPrice.Value < 0)
                clientProductSaveData.InvalidPrice = true;

            if (!clientProductSaveData.ZeroPriceJob)
            {
                // default is false, so if it has this, then it is mandatory
                if (clientProductSaveData.CostPrice.Value == 0)
                    clientProductSaveData.InvalidCost = true;
                if (clientProductSaveData.SalesPrice.Value == 0)
                    clientProductSaveData.InvalidPrice = true;
            }

            // Check external ID is not too long
            if (!string.IsNullOrWhiteSpace(clientProductSaveData.ExternalID))
                if(clientProductSaveData.ExternalID.Length > 50)
                    clientProductSaveData.TooLongExternalID = true;

            return clientProductSaveData;
        }

        private bool CheckClientProductExists(int clientProductID)
        {
            using (var uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                var clientProductRepos = new ClientProductRepository(uow);

                return clientProductRepos.GetQueryByID(clientProductID).Any();
            }
        }

        private bool CheckExternalIDNotInUse(int clientCompanyID, int clientProductTypeID, string externalID, int? existingClientProductID)
        {
            using (var uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                var clientProductRepos = new ClientProductRepository(uow);

                var cpQuery = clientProductRepos.GetQuery().Where(cp => cp.ClientCompanyID == clientCompanyID
                        && cp.ClientProductTypeID == clientProductTypeID
                        && cp.ExternalID.Equals(externalID));

                if (existingClientProductID.HasValue)
                {
                    cpQuery = cpQuery.Where(cp => cp.ID != existingClientProductID.Value);
                }

                // if any found, return false, duplicate ID found
                return (!cpQuery.Any());
            }
        }

        #endregion

        #endregion
    }
}
