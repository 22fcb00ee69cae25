using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Utilities = EasyLinkBusiness.Utilities;
using EasyLinkBusiness.CRMData;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class MenuClientSubscriptionProductRepository : UOWPatternLib.RepositoryMS<MenuClientSubscriptionProduct>
    {
        public MenuClientSubscriptionProductRepository(UOWPatternLib.MultiContextUnitOfWork unitOfWork) { this.unitOfWork = unitOfWork; }

        public MenuClientSubscriptionProduct getEntityByID(int id) { return GetQueryByID(id).FirstOrDefault(); }

        public IQueryable<MenuClientSubscriptionProduct> GetQueryByID(int id)
        {
            IQueryable<MenuClientSubscriptionProduct> query = from _m in Context<EasyBuildClientEntities>().MenuClientSubscriptionProduct
                where _m.ID == id
                select _m;
            return query;
        }

        public IQueryable<MenuClientSubscriptionProduct> GetQueryByClientIDProductID(int clientCompanyID, int productID)
        {
            IQueryable<MenuClientSubscriptionProduct> query = from _m in Context<EasyBuildClientEntities>().MenuClientSubscriptionProduct
                where _m.Status && _m.ClientCompanyID == clientCompanyID && _m.ClientProductID == productID
                select _m;
            return query;
        }
        public List<EasyLinkListItem> GetProductsForDDLByClient(int clientCompanyID)
        {
            List<EasyLinkListItem> list = (from _m in Context<EasyBuildClientEntities>().MenuClientSubscriptionProduct
                                           where _m.Status && _m.ClientCompanyID == clientCompanyID
                                           select new EasyLinkListItem { Value = _m.ID.ToString(), Text = _m.Name }).ToList();
            return list;
        }

        protected internal IQueryable<MenuClientSubscriptionProduct> GetQueryByIDList(List<int> idList)
        {
            IQueryable<MenuClientSubscriptionProduct> query = from _m in Context<EasyBuildClientEntities>().MenuClientSubscriptionProduct
                where idList.Contains(_m.ID)
                select _m;
            return query;
        }

        protected internal IQueryable<MenuClientSubscriptionProduct> GetQueryByClient(int clientCompanyID)
        {
            IQueryable<MenuClientSubscriptionProduct> query = from _m in Context<EasyBuildClientEntities>().MenuClientSubscriptionProduct
                where _m.ClientCompanyID == clientCompanyID
                select _m;
            return query;
        }

        /// <summary>
        /// Get Client Subscription Products for DDL filtered to active only
        /// </summary>
        /// <returns></returns>
        public List<EasyLinkGlobals.EasyLinkKVP<string, string>> GetClientSubscriptionProductsForDDL()
        {
            List<EasyLinkGlobals.EasyLinkKVP<string, string>> list = (
                from _mcsp in Context<EasyBuildClientEntities>().MenuClientSubscriptionProduct
                where _mcsp.Status
                select new EasyLinkGlobals.EasyLinkKVP<string, string> { Key = _mcsp.ID.ToString(), Value = _mcsp.Name }
                ).ToList();
            return list;
        }

        /// <summary>
        /// Get all active client subscription products
        /// </summary>
        /// <returns></returns>
        public List<MenuClientSubscriptionProduct> GetClientSubscriptionProducts()
        {
            List<MenuClientSubscriptionProduct> list = (
                from _mcsp in Context<EasyBuildClientEntities>().MenuClientSubscriptionProduct
                where _mcsp.Status
                select _mcsp).ToList();
            return list;
        }

        /// <summary>
        /// Queries the database returning all <see cref="MenuClientSubscriptionProduct"/> records.
        /// </summary>
        /// <returns><see cref="IQueryable"/> of entities <seealso cref="MenuClientSubscriptionProduct"/> </returns>
        protected internal IQueryable<MenuClientSubscriptionProduct> GetQuery()
        {
            IQueryable<MenuClientSubscriptionProduct> result = from _c in Context<EasyBuildClientEntities>().MenuClientSubscriptionProduct select _c;
            return result;
        }

        [Obsolete("This method is not necessary. There is a GetQueryByClient(int) method whose output can be tailored to meet this use case.")]
        public List<MenuClientSubscriptionProduct> GetClientSubscriptionProductsByCompanyID(int clientCompanyID)
        {
            List<MenuClientSubscriptionProduct> list = (
                from _mcsp in Context<EasyBuildClientEntities>().MenuClientSubscriptionProduct
                where _mcsp.Status && _mcsp.ClientCompanyID == clientCompanyID
                select _mcsp
                ).ToList();
            return list;
        }

        /// <summary>
        /// Add a new client subscription product
        /// </summary>
        /// <param name="clientProductID">Client product number</param>
        /// <param name="clientCompanyID">Client company PK</param>
        /// <param name="name">Name of client subscription product</param>
        /// <param name="description">Description for product</param>
        /// <param name="listOrder">List order for products (if multiple products)</param>
        /// <param name="emailStatus">Should go to is prop mgr email status</param>
        /// <param name="maxProperties">Maximum allowed properties</param>
        /// <param name="insertedByID">PK of who created this record</param>
        /// <param name="productSpecificEmbargo">Product specific join embargo</param>
        /// <returns>created product entity</returns>
        protected internal MenuClientSubscriptionProduct Add(int clientProductID, int clientCompanyID,
            string name, string description, int listOrder, bool emailStatus, int maxProperties, int insertedByID, int? productSpecificEmbargo)
        {
            if (clientProductID == 0)
                throw new InvalidOperationException("Invalid client product ID");

            if (name.Length > 50)
                name = name.Substring(0, 50);

            if (description != null && description.Length > 500)
                description = description.Substring(0, 500);

            MenuClientSubscriptionProduct product = new MenuClientSubscriptionProduct();
            product.ClientProductID = clientProductID;
            product.ClientCompanyID = clientCompanyID;
            product.Name = name;
            product.Description = description;
            product.ListOrder = listOrder;
            product.Status = true;
            product.EmailCompletionToPropertyManager = emailStatus;
            product.MaximumAllowedProperties = maxProperties;
            product.InsertedByID = insertedByID;
            product.InsertedDate = DateTime.Now;
            product.ProductSpecificJoinEmbargo = productSpecificEmbargo;
            unitOfWork.context<EasyBuildClientEntities>().MenuClientSubscriptionProduct.Add(product);
            return product;
        }

        protected internal int GetNextClientProductID(int clientCompanyID)
        {
            MenuClientSubscriptionProductRepository repo = new MenuClientSubscriptionProductRepository(unitOfWork);
            return (from p in repo.GetQueryByClient(clientCompanyID)
                    orderby p.ClientProductID descending
                    select p.ClientProductID).FirstOrDefault() + 1;
        }

        /// <summary>
        /// Updates the active status of the current product
        /// </summary>
        /// <param name="product"></param>
        /// <param name="productID"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        protected internal MenuClientSubscriptionProduct UpdateStatus(MenuClientSubscriptionProduct product, int productID, bool status)
        {
            if (product == null)
                product = getEntityByID(productID);

            if (product != null)
                product.Status = status;
            return product;
        }

        /// <summary>
        /// Updates the shouldGoToEmail status of the current product
        /// </summary>
        /// <param name="product"></param>
        /// <param name="productID"></param>
        /// <param name="emailStatus"></param>
        /// <returns></returns>
        protected internal MenuClientSubscriptionProduct UpdateEmailProductManagerStatus(MenuClientSubscriptionProduct product, int productID, bool emailStatus)
        {
            if (product == null)
                product = getEntityByID(productID);

            if (product != null)
                product.EmailCompletionToPropertyManager = emailStatus;
            return product;
        }

    }

}
