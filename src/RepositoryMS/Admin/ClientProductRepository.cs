#region Using directives
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DTO;
using JLG.Libraries.Types;
using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.DTO.Admin.ClientProduct;
using UOWPatternLib;

#endregion

namespace EasyLinkBusiness.DataAccess.Repository.Admin {
    public class ClientProductRepository : RepositoryMS<MenuEHAClientProduct> {

        #region Constants
        public const int MaxLengthExternalID = 50;
        public const int MaxLengthProductCode = 100;
        public const int MaxLengthDescription = 4000;
        #endregion

        #region Constructor
        public ClientProductRepository(MultiContextUnitOfWork unitOfWork) {
            this.unitOfWork = unitOfWork;
        }
        #endregion

        #region CRUD Methods
        /// <summary>
        /// Returns a client product object based on its ID
        /// </summary>
        /// <param name="id">The client product ID</param>
        /// <returns></returns>
        public override MenuEHAClientProduct getEntityByID(int id) {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override System.Linq.IQueryable<MenuEHAClientProduct> GetQueryByID(int id) {
            return GetQuery().Where(p => p.ID == id);
        }

        /// <summary>
        /// Return client product by product ID
        /// </summary>
        public MenuEHAClientProduct GetByID(int ID) {
            return
                //  get query by the Context of this Repository
                Context<EasyLinkEntities>().MenuEHAClientProduct
                //  get the probe item
                .Where(_p => _p.ID == ID)
                //  return the projection
                .Select(_p => _p).FirstOrDefault();
        }

        /// <summary>
        /// Returns a list of client IDs of all clients that have an entry in MenuEHAClientProduct.
        /// </summary>
        /// <returns></returns>
        public List<int> GetClientList() {
            return (from _cp in Context<EasyLinkEntities>().MenuEHAClientProduct
                    select _cp.ClientCompanyID).Distinct().ToList();
        }

        /// <summary>
        /// Returns a count of client products of a client
        /// </summary>
        /// <param name="clientCompanyID">The client company ID</param>
        /// <returns></returns>
        public int GetProductCount(int clientCompanyID) {
            return
                //  get query by the Context of this Repository
                Context<EasyLinkEntities>().MenuEHAClientProduct

                //  get the probe item
                .Where(_cp => (_cp.Status == true) && (_cp.ClientCompanyID == clientCompanyID))

                //  return the projection
                .Select(_cp => _cp.ID).Count();
        }

        /// <summary>
        /// Return a list of client product by product IDs
        /// </summary>
        public List<MenuEHAClientProduct> GetProductsByIDList(List<int> IDs) {
            return
                //  get query by the Context of this Repository
                Context<EasyLinkEntities>().MenuEHAClientProduct

                //  get the probe item
                .Where(x => IDs.Contains(x.ID))

                //  return the projection
                .Select(_cp => _cp)
                .ToList();
        }

        public IQueryable<MenuEHAClientProduct> GetQueryByClientIDJobTypeGroupID(int clientCompanyID, int jobTypeGroupID) {
            return Context<EasyLinkEntities>().MenuEHAClientProduct
                                              .Where(_cp => (_cp.Status == true)
                                                  && (_cp.ClientCompanyID == clientCompanyID)
                                                  && _cp.JobTypeGroupID.HasValue
                                                  && (_cp.JobTypeGroupID.Value == jobTypeGroupID))
                                              .Select(_cp => _cp);
        }

        #endregion

        #region Additional queryables
        public IQueryable<MenuEHAClientProduct> GetQueryByClientJobTypeGroup(int clientID, int jobTypeGroupID, bool? statusFilter) {
            var query = GetQuery().Where(p => p.ClientCompanyID == clientID
                                           && p.JobTypeGroupID.HasValue
                                           && p.JobTypeGroupID.Value == jobTypeGroupID);

            if (statusFilter.HasValue) query = query.Where(p => p.Status == statusFilter.Value);

            return query;
        }

        protected internal IQueryable<MenuEHAClientProduct> GetQuery() {
            return Context<EasyLinkEntities>().MenuEHAClientProduct
                .Select(_p => _p);
        }

        protected internal IQueryable<MenuEHAClientProduct> GetQueryByClientCodeList(int clientCompanyID, List<string> productCodeList) {
            return GetQuery()
                .Where(p => p.ClientCompanyID == clientCompanyID && productCodeList.Contains(p.ProductCode));
        }

        protected internal IQueryable<MenuEHAClientProduct> GetQueryByIdList(List<int> idList) {
            return GetQuery().Where(x => idList.Contains(x.ID));
        }
        #endregion

        #region Referred functionality
        protected internal MenuEHAClientProduct AddNew(ClientProductSaveDTO clientProductData, int userID) {
            if (ValidateSaveData(clientProductData)) {
                if (userID == 0)
                    throw new System.Data.InvalidConstraintException("Inserted By ID is zero when creating new client product.");

                if (clientProductData.ClientProductID.HasValue)
                    if (clientProductData.ClientProductID.Value != 0)
                        throw new System.InvalidOperationException(String.Format("Adding new client product by client product ID {0} provided which feels wrong",
                            clientProductData.ClientProductID.Value));

                if (String.IsNullOrWhiteSpace(clientProductData.Description))
                    clientProductData.Description = String.Empty;

                if (clientProductData.Description.Length > MaxLengthDescription)
                    clientProductData.Description = clientProductData.Description.Substring(0, MaxLengthDescription);

                switch (clientProductData.ClientProductTypeID) {
                    case CPT.ApprovedPart:
                        return AddNewApprovedPart(clientProductData, userID);

                    case CPT.CompositeProduct:
                        return AddNewCompositeProduct(clientProductData, userID);

                    case CPT.NamedService:
                        return AddNewNamedService(clientProductData, userID);

                    case CPT.ServiceFee:
                        return AddNewServiceFee(clientProductData, userID);

                    default:
                        throw new System.NotSupportedException(String.Format("Unknown client product type ID {0}",
                            clientProductData.ClientProductTypeID));
                }
            }

            return null;
        }

        protected internal MenuEHAClientProduct Update(ClientProductSaveDTO clientProductData) {
            if (ValidateSaveData(clientProductData)) {
                if (!clientProductData.ClientProductID.HasValue)
                    throw new System.NullReferenceException("No Client Product ID provided to update");

                var productToUpdate = getEntityByID(clientProductData.ClientProductID.Value);

                if (productToUpdate == null)
                    throw new System.NullReferenceException(String.Format("Client Product not found for ID {0}",
                        clientProductData.ClientProductID.Value));

                if (String.IsNullOrWhiteSpace(clientProductData.Description))
                    clientProductData.Description = String.Empty;

                if (clientProductData.Description.Length > MaxLengthDescription)
                    clientProductData.Description = clientProductData.Description.Substring(0, MaxLengthDescription);

                if (!clientProductData.SalesPrice.HasValue)
                    clientProductData.SalesPrice = new decimal(0);

                if (!clientProductData.CostPrice.HasValue)
                    clientProductData.CostPrice = new decimal(0);

                switch (clientProductData.ClientProductTypeID) {
                    case CPT.ApprovedPart:
                        return UpdateApprovedPart(productToUpdate, clientProductData);

                    case CPT.CompositeProduct:
                        return UpdateCompositeProduct(productToUpdate, clientProductData);

                    case CPT.NamedService:
                        return UpdateNamedService(productToUpdate, clientProductData);

                    case CPT.ServiceFee:
                        return UpdateServiceFee(productToUpdate, clientProductData);

                    default:
                        throw new System.NotSupportedException(String.Format("Unknown client product type ID {0}",
                            clientProductData.ClientProductTypeID));
                }
            }

            return null;
        }

        private bool ValidateSaveData(ClientProductSaveDTO clientProductData) {
            if (clientProductData == null)
                throw new System.NullReferenceException("No client product data to create entity from.");

            if (clientProductData.ProductCode.Length > MaxLengthProductCode)
                throw new System.Data.InvalidConstraintException(String.Format("Product code {0} is too long {1}",
                    clientProductData.ProductCode, clientProductData.ProductCode.Length));

            if (!String.IsNullOrWhiteSpace(clientProductData.ExternalID))
                if (clientProductData.ExternalID.Length > MaxLengthExternalID)
                    throw new System.Data.InvalidConstraintException(String.Format("External ID {0} is too long {1}",
                    clientProductData.ExternalID, clientProductData.ExternalID.Length));
            
            return true;
        }

        private MenuEHAClientProduct AddNewApprovedPart(ClientProductSaveDTO clientProductData, int userID) {
            var entity = new MenuEHAClientProduct {
                ClientCompanyID = clientProductData.ClientCompanyID,
                ExternalID = String.Empty, // Approved part cannot have an external ID
                ProductCode = clientProductData.ProductCode,
                Description = clientProductData.Description,
                SalesPrice = clientProductData.SalesPrice.Value,
                ContractorCost = clientProductData.CostPrice.Value,
                JobTypeID = null,
                WorkTypeID = null,
                Status = true,
                InsertedByID = userID,
                InsertedDate = System.DateTime.Now,
                ZeroPriceJob = clientProductData.ZeroPriceJob,
                JobTypeGroupID = clientProductData.JobTypeGroupID,
                ClientProductTypeID = clientProductData.ClientProductTypeID,
                Inclusions = null,
                Exclusions = null,
                Instructions = null,
                HomeScheduledPriceTypeID = null,
                CertificatePriceRule = null,
                EstimatedDuration = null,
            };

            Context<EasyLinkEntities>().MenuEHAClientProduct.Add(entity);

            return entity;
        }

        private MenuEHAClientProduct AddNewCompositeProduct(ClientProductSaveDTO clientProductData, int userID) {
            if (String.IsNullOrWhiteSpace(clientProductData.ExternalID))
                clientProductData.ExternalID = string.Empty;

            var entity = new MenuEHAClientProduct {
                ClientCompanyID = clientProductData.ClientCompanyID,
                ExternalID = clientProductData.ExternalID,
                ProductCode = clientProductData.ProductCode,
                Description = clientProductData.Description,
                SalesPrice = clientProductData.SalesPrice.Value,
                ContractorCost = clientProductData.CostPrice.Value,
                JobTypeID = clientProductData.JobTypeID,
                WorkTypeID = clientProductData.WorkTypeID,
                Status = true,
                InsertedByID = userID,
                InsertedDate = System.DateTime.Now,
                ZeroPriceJob = clientProductData.ZeroPriceJob,
                JobTypeGroupID = null,
                ClientProductTypeID = clientProductData.ClientProductTypeID,
                Inclusions = null,
                Exclusions = null,
                Instructions = null,
                HomeScheduledPriceTypeID = null,
                CertificatePriceRule = null,
                EstimatedDuration = null,
            };

            Context<EasyLinkEntities>().MenuEHAClientProduct.Add(entity);

            return entity;
        }

        private MenuEHAClientProduct AddNewNamedService(ClientProductSaveDTO clientProductData, int userID) {
            var entity = new MenuEHAClientProduct {
                ClientCompanyID = clientProductData.ClientCompanyID,
                ExternalID = clientProductData.ExternalID,
                ProductCode = clientProductData.ProductCode,
                Description = clientProductData.Description,
                SalesPrice = clientProductData.SalesPrice.Value,
                ContractorCost = clientProductData.CostPrice.Value,
                JobTypeID = clientProductData.JobTypeID,
                WorkTypeID = CPLT.ServiceNamed,
                Status = true,
                InsertedByID = userID,
                InsertedDate = System.DateTime.Now,
                ZeroPriceJob = clientProductData.ZeroPriceJob,
                JobTypeGroupID = null,
                ClientProductTypeID = clientProductData.ClientProductTypeID,
                Inclusions = clientProductData.Inclusions,
                Exclusions = clientProductData.Exclusions,
                Instructions = clientProductData.Instructions,
                HomeScheduledPriceTypeID = clientProductData.HomeScheduledPriceTypeID,
                CertificatePriceRule = clientProductData.CertificatePriceRule,
                EstimatedDuration = clientProductData.EstimatedDuration,
            };

            Context<EasyLinkEntities>().MenuEHAClientProduct.Add(entity);

            return entity;
        }

        private MenuEHAClientProduct AddNewServiceFee(ClientProductSaveDTO clientProductData, int userID) {
            var entity = new MenuEHAClientProduct {
                ClientCompanyID = clientProductData.ClientCompanyID,
                ExternalID = String.Empty, // Service fee cannot have an external ID
                ProductCode = clientProductData.ProductCode,
                Description = clientProductData.Description,
                SalesPrice = clientProductData.SalesPrice.Value,
                ContractorCost = clientProductData.CostPrice.Value,
                JobTypeID = null,
                WorkTypeID = null,
                Status = true,
                InsertedByID = userID,
                InsertedDate = System.DateTime.Now,
                ZeroPriceJob = clientProductData.ZeroPriceJob,
                JobTypeGroupID = null,
                ClientProductTypeID = clientProductData.ClientProductTypeID,
                Inclusions = null,
                Exclusions = null,
                Instructions = null,
                HomeScheduledPriceTypeID = null,
                CertificatePriceRule = null,
                EstimatedDuration = null,
            };

            Context<EasyLinkEntities>().MenuEHAClientProduct.Add(entity);

            return entity;
        }

        private MenuEHAClientProduct UpdateApprovedPart(MenuEHAClientProduct productToUpdate, ClientProductSaveDTO clientProductData) {
            productToUpdate.ClientCompanyID = clientProductData.ClientCompanyID;
            productToUpdate.ExternalID = String.Empty; // Approved part cannot have an external ID
            productToUpdate.ProductCode = clientProductData.ProductCode;
            productToUpdate.Description = clientProductData.Description;
            productToUpdate.SalesPrice = clientProductData.SalesPrice.Value;
            productToUpdate.ContractorCost = clientProductData.CostPrice.Value;
            productToUpdate.JobTypeID = null;
            productToUpdate.WorkTypeID = null;
            productToUpdate.Status = clientProductData.Status;
            productToUpdate.ZeroPriceJob = clientProductData.ZeroPriceJob;
            productToUpdate.JobTypeGroupID = clientProductData.JobTypeGroupID;
            productToUpdate.ClientProductTypeID = clientProductData.ClientProductTypeID;
            productToUpdate.Inclusions = null;
            productToUpdate.Exclusions = null;
            productToUpdate.Instructions = null;
            productToUpdate.HomeScheduledPriceTypeID = null;
            productToUpdate.CertificatePriceRule = null;
            productToUpdate.EstimatedDuration = null;

            return productToUpdate;
        }

        private MenuEHAClientProduct UpdateCompositeProduct(MenuEHAClientProduct productToUpdate, ClientProductSaveDTO clientProductData) {
            productToUpdate.ClientCompanyID = clientProductData.ClientCompanyID;
            if (String.IsNullOrWhiteSpace(clientProductData.ExternalID))
                clientProductData.ExternalID = string.Empty;
            productToUpdate.ExternalID = clientProductData.ExternalID;
            productToUpdate.ProductCode = clientProductData.ProductCode;
            productToUpdate.Description = clientProductData.Description;
            productToUpdate.SalesPrice = clientProductData.SalesPrice.Value;
            productToUpdate.ContractorCost = clientProductData.CostPrice.Value;
            productToUpdate.JobTypeID = clientProductData.JobTypeID;
            productToUpdate.WorkTypeID = clientProductData.WorkTypeID;
            productToUpdate.Status = clientProductData.Status;
            productToUpdate.ZeroPriceJob = clientProductData.ZeroPriceJob;
            productToUpdate.JobTypeGroupID = null;
            productToUpdate.ClientProductTypeID = clientProductData.ClientProductTypeID;
            productToUpdate.Inclusions = null;
            productToUpdate.Exclusions = null;
            productToUpdate.Instructions = null;
            productToUpdate.HomeScheduledPriceTypeID = null;
            productToUpdate.CertificatePriceRule = null;
            productToUpdate.EstimatedDuration = null;
            
            return productToUpdate;
        }

        private MenuEHAClientProduct UpdateNamedService(MenuEHAClientProduct productToUpdate, ClientProductSaveDTO clientProductData) {
            productToUpdate.ClientCompanyID = clientProductData.ClientCompanyID;
            productToUpdate.ExternalID = clientProductData.ExternalID;
            productToUpdate.ProductCode = clientProductData.ProductCode;
            productToUpdate.Description = clientProductData.Description;
            productToUpdate.SalesPrice = clientProductData.SalesPrice.Value;
            productToUpdate.ContractorCost = clientProductData.CostPrice.Value;
            productToUpdate.JobTypeID = clientProductData.JobTypeID;
            productToUpdate.WorkTypeID = CPLT.ServiceNamed;
            productToUpdate.Status = clientProductData.Status;
            productToUpdate.ZeroPriceJob = clientProductData.ZeroPriceJob;
            productToUpdate.JobTypeGroupID = null;
            productToUpdate.ClientProductTypeID = clientProductData.ClientProductTypeID;
            productToUpdate.Inclusions = clientProductData.Inclusions;
            productToUpdate.Exclusions = clientProductData.Exclusions;
            productToUpdate.Instructions = clientProductData.Instructions;
            productToUpdate.HomeScheduledPriceTypeID = clientProductData.HomeScheduledPriceTypeID;
            productToUpdate.CertificatePriceRule = clientProductData.CertificatePriceRule;
            productToUpdate.EstimatedDuration = clientProductData.EstimatedDuration;
            
            return productToUpdate;
        }

        private MenuEHAClientProduct UpdateServiceFee(MenuEHAClientProduct productToUpdate, ClientProductSaveDTO clientProductData) {
            productToUpdate.ClientCompanyID = clientProductData.ClientCompanyID;
            productToUpdate.ExternalID = String.Empty; // Service fee cannot have an external ID
            productToUpdate.ProductCode = clientProductData.ProductCode;
            productToUpdate.Description = clientProductData.Description;
            productToUpdate.SalesPrice = clientProductData.SalesPrice.Value;
            productToUpdate.ContractorCost = clientProductData.CostPrice.Value;
            productToUpdate.JobTypeID = null;
            productToUpdate.WorkTypeID = null;
            productToUpdate.Status = clientProductData.Status;
            productToUpdate.ZeroPriceJob = clientProductData.ZeroPriceJob;
            productToUpdate.JobTypeGroupID = null;
            productToUpdate.ClientProductTypeID = clientProductData.ClientProductTypeID;
            productToUpdate.Inclusions = null;
            productToUpdate.Exclusions = null;
            productToUpdate.Instructions = null;
            productToUpdate.HomeScheduledPriceTypeID = null;
            productToUpdate.CertificatePriceRule = null;
            productToUpdate.EstimatedDuration = null;
            
            return productToUpdate;
        }
        #endregion
    }
}
