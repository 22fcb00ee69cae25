using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using EasyLinkGlobals;
using EasyLinkBusiness.CRMData;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.CRM
{
    public class ProductManagerRepository : RepositoryMS<CRMData.ProductManager>
    {
        public ProductManagerRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }
        #region Query Object

        public override CRMData.ProductManager getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<CRMData.ProductManager> GetQueryByID(int id)
        {
            return GetQuery().Where(pm => pm.ID == id);
        }

        #endregion
        #region Query Methods

        protected internal IQueryable<CRMData.ProductManager> GetQuery()
        {
            return Context<CRMData.EasyBuildClientEntities>().ProductManager.Select(_pm => _pm);
        }

        protected internal IQueryable<CRMData.ProductManager> GetQueryByClientID(int clientCompanyID)
        {
            return GetQuery().Where(pm => pm.ClientCompanyID == clientCompanyID);
        }

        protected internal SortedList<int, EasyLinkKVP<int, string>> GetLookupByClientID(int? clientCompanyID)
        {
            SortedList<int, EasyLinkKVP<int, string>> queryDictResult;

            IQueryable<ProductManager> qry = null;
            if (clientCompanyID != null) qry = GetQueryByClientID(clientCompanyID.Value);
            else qry = GetQuery();

            try
            {
                queryDictResult = new SortedList<int, EasyLinkKVP<int, string>>(qry.Where(pm => pm.Status == true).AsNoTracking()
                .Select(pm => new
                {
                    ProductID = pm.ProductID,
                    Name = pm.Name,
                    ProductManagerID = pm.ID
                }).ToDictionary(pm => pm.ProductID, pmd => new EasyLinkKVP<int, string>()
                {
                    Key = pmd.ProductManagerID,
                    Value = pmd.Name
                }));
            }
            catch (Exception)
            {
                var temp = qry.Where(pm => pm.Status == true).AsNoTracking().Select(pm => new
                {
                    ProductID = pm.ProductID,
                    Name = pm.Name,
                    ProductManagerID = pm.ID
                }).ToList();

                temp = temp.GroupBy(pm => pm.ProductID).Select(t => t.First()).ToList();

                queryDictResult = new SortedList<int, EasyLinkKVP<int, string>>(
                    temp.ToDictionary(
                        pm => pm.ProductID,
                        pmd => new EasyLinkKVP<int, string>()
                        {
                            Key = pmd.ProductManagerID,
                            Value = pmd.Name
                        }));
            }

            return queryDictResult;
        }
        #endregion
        #region Add/Upsert

        protected internal ProductManager Add(int clientCompanyID, int insertedByID, string name,
            string email, string importCode, int? productID, MenuClientSubscriptionProduct product)
        {
            if ((productID == null || productID.Value == 0)
                && product == null)
                throw new NullReferenceException("Unable to add Product Manager as not product to link it to");
            if (name.Length > 100) name = name.Substring(0, 100);
            if (!String.IsNullOrWhiteSpace(email))
                if (email.Length > 250) email = email.Substring(0, 250);
            if (importCode.Length > 20) importCode = importCode.Substring(0, 20);

            ProductManager insert = new ProductManager();

            insert.ClientCompanyID = clientCompanyID;
            insert.Status = true;
            insert.InsertedByID = insertedByID;
            insert.InsertedDate = DateTime.Now;
            insert.Name = name;
            insert.Email = email;
            insert.ImportCode = importCode;
            if (product == null)
                insert.ProductID = productID.Value;
            else
            {
                insert.MenuClientSubscriptionProduct = product;
            }

            unitOfWork.context<CRMData.EasyBuildClientEntities>().ProductManager.Add(insert);

            return insert;
        }

        protected internal ProductManager Update(ProductManager manager, int productManagerID, string name,
            string email, string importCode, bool status)
        {
            if (manager == null) manager = getEntityByID(productManagerID);

            if (manager != null)
            {
                if (name.Length > 100) name = name.Substring(0, 100);
                if (!String.IsNullOrWhiteSpace(email))
                    if (email.Length > 250) email = email.Substring(0, 250);
                if (importCode.Length > 20) importCode = importCode.Substring(0, 20);

                manager.Name = name;
                manager.Email = email;
                manager.ImportCode = importCode;
                manager.Status = status;
            }

            return manager;
        }

        protected internal ProductManager UpdateProtectedFields(ProductManager manager, int productManagerID,
            int? clientCompanyID, int? productID)
        {
            if (manager == null) manager = getEntityByID(productManagerID);

            if (manager != null)
            {
                if (clientCompanyID != null) manager.ClientCompanyID = clientCompanyID.Value;
                if (productID != null) manager.ProductID = productID.Value;
            }

            return manager;
        }
        #endregion
    }
}
