using EasyLinkBusiness.DTO.CRM;
using EasyLinkBusiness.DTO.JSON;
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using EasyLinkGlobals;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.ApplicationServices;

namespace EasyLinkBusiness.DomainObjectServices.CRM
{
	public class ProductManagerDS
	{
		private int _UserID;
		private int? _SessionID;

		public ProductManagerDS(int userID, int? sessionID)
		{
			_UserID = userID;
			_SessionID = sessionID;
		}

		public GetProductManagerDTO GetProductManagerByID(int productManagerID)
		{
			GetProductManagerDTO retValue = new GetProductManagerDTO();

			using (DataAccess.UnitOfWorkMC u = new DataAccess.UnitOfWorkMC())
			{
				DataAccess.Repository.CRM.ProductManagerRepository pmrepo = new DataAccess.Repository.CRM.ProductManagerRepository(u);

				retValue.Manager = pmrepo.getEntityByID(productManagerID);
			
				if (retValue.Manager != null)
				{
					CRMDS crmDS = new CRMDS(_UserID,_SessionID);
					DataAccess.Repository.CRM.MenuClientSubscriptionProductRepository mcspr_repo = new DataAccess.Repository.CRM.MenuClientSubscriptionProductRepository(u);

					retValue.ClientName = ClientCompanyAS.GetName(retValue.Manager.ClientCompanyID);
					retValue.SelectableProducts = crmDS.GetCRMProductsByClientForDDL(retValue.Manager.ClientCompanyID,true);
					retValue.Product = mcspr_repo.getEntityByID(retValue.Manager.ProductID);
				}
			}

			return retValue;
		}

		public ProductManagerGridDTO GetGridData(int pageNum, int pageSize, string sidx, string sord, int statusFilter, int clientFilter)
		{
			ProductManagerGridDTO retValue = new ProductManagerGridDTO();

		    retValue.PageNumber = pageNum;
		    retValue.PageSize = pageSize;

		    string dynOrdering = BuildGridOrdering(sidx, sord);
		    int skip = (pageNum - 1) * pageSize;

		    bool? statusFilterValue = null;

		    if (statusFilter == 1) //Active Filter
		        statusFilterValue = true;
		    else if (statusFilter == 0) //Inactive Filter
		        statusFilterValue = false;

			using (DataAccess.UnitOfWorkMC u = new DataAccess.UnitOfWorkMC())
			{
                DataAccess.Repository.CRM.ProductManagerRepository pmrepo = new DataAccess.Repository.CRM.ProductManagerRepository(u);
                
                IQueryable<CRMData.ProductManager> ProductManagerQuery = pmrepo.GetQueryByClientID(clientFilter);

		        if (statusFilterValue.HasValue)
		            ProductManagerQuery = ProductManagerQuery.Where(pm => pm.Status == statusFilterValue.Value);

		        retValue.RecordCount = ProductManagerQuery.Count();
               retValue.Managers = ProductManagerQuery.OrderBy(dynOrdering).Skip(skip).Take(pageSize).Select(mp => new ProductManagerGridDTO.ProductManagerGridItemDTO()
		            {
		                ID = mp.ID,
                        Name = mp.Name,
		                Email = mp.Email,
                        Code = mp.ImportCode,
		                Status = (mp.Status ? "Active" : "Inactive")
		            }).ToList();
			}

			return retValue;
		}

		public CRMData.ProductManager AddNewProductManager(int clientCompanyID, string name, string email, string code, bool emailStatus, string productName, int? copyTriageProductID)
		{
            int clientCompanyIDCopy = clientCompanyID;
            int? copyTriageProdIDCopied = copyTriageProductID;

            if (clientCompanyIDCopy == 0)
                throw new EasyLinkException("Foreign Key violation on client company");

            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(code) || string.IsNullOrWhiteSpace(productName))
                throw new EasyLinkException("Not Null violation on Name or Import Code or Product Name");

            if (string.IsNullOrWhiteSpace(email))
                email = null;

            CRMData.ProductManager retValue = null;

            using (DataAccess.UnitOfWorkMC u = new DataAccess.UnitOfWorkMC())
            {
                DataAccess.Repository.CRM.MenuClientSubscriptionProductRepository mcspRepo = new DataAccess.Repository.CRM.MenuClientSubscriptionProductRepository(u);
                DataAccess.Repository.CRM.ProductManagerRepository pmrepo = new DataAccess.Repository.CRM.ProductManagerRepository(u);

                int scriptID = mcspRepo.GetNextClientProductID(clientCompanyIDCopy);
                int? sourceProductEmbargo = GetProductSpecificJoinEmbargo(copyTriageProdIDCopied);
                CRMData.MenuClientSubscriptionProduct clientProduct = mcspRepo.Add(scriptID, clientCompanyIDCopy, productName, ("EHA Product added to handle " + name), (scriptID * 10), emailStatus, 1, _UserID, sourceProductEmbargo);

                retValue = pmrepo.Add(clientCompanyIDCopy, _UserID, name, email, code, null, clientProduct);

                u.SaveAllChanges();

                if (copyTriageProdIDCopied.HasValue && (copyTriageProdIDCopied.Value != -1))
                {
                    #region  Copy Triage
                    DataAccess.Repository.Admin.ScriptLauncherRepository slRepo = new DataAccess.Repository.Admin.ScriptLauncherRepository(u);
                    DataAccess.Repository.EhaProduct.TriageFeeProductConfigRepository tfpcRepo = new DataAccess.Repository.EhaProduct.TriageFeeProductConfigRepository(u);

                    int oldProductID = copyTriageProdIDCopied.Value;
                    int oldClientCompanyID = clientCompanyIDCopy;

                    var existingLaunchers = slRepo.GetQuery().Where(sl => sl.Status == true && sl.ClientProductID.HasValue && sl.ClientProductID.Value == copyTriageProdIDCopied.Value).ToList();

                    foreach (var e in existingLaunchers)
                        slRepo.Add(e.ClientCompanyID, _UserID, e.ProblemDescription, e.WorkflowID,
                            clientProduct.ID,
                            e.ListOrder);

                    int oldClientProductID = mcspRepo.GetQueryByID(oldProductID).Select(p => p.ClientProductID).First();

                    var triageFeeConfigs = tfpcRepo.GetQuery().Where(
                        f => f.ClientCompanyID == oldClientCompanyID 
                            && f.Status == true 
                            && f.SubscriptionClientProductID.HasValue 
                            && f.SubscriptionClientProductID.Value == oldClientProductID).ToList();

                    foreach (var f in triageFeeConfigs)
                        tfpcRepo.Add(f.ClientCompanyID, clientProduct.ClientProductID, f.ClientProductID, f.PriceTypeID, _UserID);

                    u.SaveAllChanges();
                    #endregion
                }
            }

            return retValue;
		}

        public CRMData.ProductManager UpdateProductManager(int productManagerID,int? clientCompanyID,int? productID, string name, string email, string code, bool status, bool productStatus, bool emailStatus)
		{
            if (string.IsNullOrWhiteSpace(email))
                email = null;

            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(code))
                throw new EasyLinkException("Not Null violation on Name or Import Code");

            bool isSu = PermissionAS.IsUserSuperuser(_UserID);

			using (DataAccess.UnitOfWorkMC u = new DataAccess.UnitOfWorkMC())
			{
                DataAccess.Repository.CRM.ProductManagerRepository pmrepo = new DataAccess.Repository.CRM.ProductManagerRepository(u);
                DataAccess.Repository.CRM.MenuClientSubscriptionProductRepository MCSP = new DataAccess.Repository.CRM.MenuClientSubscriptionProductRepository(u);

				CRMData.ProductManager retValue = pmrepo.Update(null, productManagerID, name, email, code, status);

                if (retValue == null)
                    return null;

                //Update underlying CRMProduct
                CRMData.MenuClientSubscriptionProduct upcrmProduct
                    = MCSP.UpdateStatus(null, retValue.ProductID, productStatus);

                MCSP.UpdateEmailProductManagerStatus(upcrmProduct, upcrmProduct.ID, emailStatus);

                if (isSu)
                {
                    pmrepo.UpdateProtectedFields(retValue, retValue.ID, clientCompanyID, productID);
                }

				//save everything
				u.SaveAllChanges();

                return retValue;
			}
		}

        public DataTransferBaseJSON ValidateProductManager(int? productManagerID, int clientCompanyID, string importCode, string email, string name, int? productID, string productName, int? copyTriageProductID, bool pmStatus)
        {
            DataTransferBaseJSON validationObject = DataTransferBaseJSON.CreateNewTransferBase();

            if (string.IsNullOrWhiteSpace(importCode))
            {
                validationObject.ErrorMessages.Add("valNewNoCode", "No import code supplied");
                validationObject.ErrorMessages.Add("valUpdatewNoCode", "No import code supplied");
            }

            if (string.IsNullOrWhiteSpace(name))
            {
                validationObject.ErrorMessages.Add("valNewNoName", "Name not supplied");
                validationObject.ErrorMessages.Add("valUpdateNoName", "Name not supplied");
            }

            if (!string.IsNullOrWhiteSpace(email))
                if (!EasyLinkGlobals.Functions.IsEmailAddress(email))
                {
                    validationObject.ErrorMessages.Add("valNewBadEmail", string.Format("{0} is not a valid email address", email));
                    validationObject.ErrorMessages.Add("valUpdateBadEmail", string.Format("{0} is not a valid email address", email));
                }

            if (productID.HasValue)
            {
                if (productID.Value == 0)
                    validationObject.ErrorMessages.Add("valUpdateProduct", "No product selected");
            }
            else
            {
                if (!productManagerID.HasValue && string.IsNullOrWhiteSpace(productName))
                    validationObject.ErrorMessages.Add("valNewNoProductName", "Product Name not supplied");
            }
            
            if (clientCompanyID == 0)
            {
                validationObject.ErrorMessages.Add("valNewClientCompany", "No client company selected");
                validationObject.ErrorMessages.Add("valUpdateClientCompany", "No client company selected");
            }
            else
            {
                using (DataAccess.UnitOfWorkMC u = new DataAccess.UnitOfWorkMC())
                {
                    DataAccess.Repository.CRM.ProductManagerRepository pmrepo = new DataAccess.Repository.CRM.ProductManagerRepository(u);

                    if (!string.IsNullOrWhiteSpace(importCode))
                    {
                        IQueryable<CRMData.ProductManager> importCodeQuery = pmrepo.GetQueryByClientID(clientCompanyID);

                        if (productManagerID.HasValue)
                            importCodeQuery = importCodeQuery.Where(pm => pm.ID != productManagerID.Value);

                        importCodeQuery = importCodeQuery.Where(pm => pm.ImportCode.Equals(importCode, StringComparison.CurrentCultureIgnoreCase));

                        if (importCodeQuery.Any())
                        {
                            validationObject.ErrorMessages.Add("valNewDupeCode", "Import code is already in use for this client company");
                            validationObject.ErrorMessages.Add("valUpdateDupeCode", "Import code is already in use for this client company");
                        }
                    }

                    DataAccess.Repository.CRM.MenuClientSubscriptionProductRepository mcspRepo = new DataAccess.Repository.CRM.MenuClientSubscriptionProductRepository(u);

                    if (!productManagerID.HasValue && !string.IsNullOrWhiteSpace(productName))
                    {
                        var existingNameCheck = mcspRepo.GetQueryByClient(clientCompanyID).Where(p => p.Name.Equals(productName, StringComparison.CurrentCultureIgnoreCase));

                        if (existingNameCheck.Any())
                            validationObject.ErrorMessages.Add("valNewDupeProductName", "Product Name is already in use for this client");
                    }
                    if (!productManagerID.HasValue)
                        if (EHAProductConfigurationAS.IsClientSetupForTriage(clientCompanyID))
                            if (!copyTriageProductID.HasValue)
                                validationObject.ErrorMessages.Add("valNewNoCopyFrom", "No Product to copy triage problem types provided when needed.");
                            else
                            {
                                if (copyTriageProductID.Value < 1)
                                {
                                    if (copyTriageProductID.Value != -1)
                                        validationObject.ErrorMessages.Add("valNewNoCopyFrom", "No Product to copy triage problem types provided when needed.");
                                }
                                else
                                {
                                    var validCopyFrom = mcspRepo.GetQueryByID(copyTriageProductID.Value).Select(p => p.ClientCompanyID).FirstOrDefault();

                                    if (validCopyFrom != clientCompanyID)
                                        validationObject.ErrorMessages.Add("valNewBadCopyFrom", "Product to copy triage data from belongs to a different client.");

                                }
                            }



                    if (pmStatus && productID.HasValue && productManagerID.HasValue)
                    {
                        if (pmrepo.GetQuery().Any(pm => pm.Status == true && pm.ProductID == productID.Value && pm.ID != productManagerID.Value))
                            validationObject.ErrorMessages.Add("valUpdateBadProduct", "This Product is already being used with another product manager. It can't be assigned to this product manager.");
                    }
                }
            }

            validationObject.Status = !validationObject.ErrorMessages.Any();
            return validationObject;
        }

        public int GetProductManagerClientCompanyID(int productManagerID)
        {
            int retValue = -1;

            using (DataAccess.UnitOfWorkMC u = new DataAccess.UnitOfWorkMC())
            {
                DataAccess.Repository.CRM.ProductManagerRepository pmrepo = new DataAccess.Repository.CRM.ProductManagerRepository(u);
                retValue = pmrepo.GetQueryByID(productManagerID).Select(p => p.ClientCompanyID).FirstOrDefault();
            }

            return retValue;
        }

        public ProductManagerClientTriageDTO GetClientTriageData(int clientCompanyID)
        {
            ProductManagerClientTriageDTO retValue = new ProductManagerClientTriageDTO();

            retValue.TriageEnabled = EHAProductConfigurationAS.IsClientSetupForTriage(clientCompanyID);

            if (retValue.TriageEnabled)
            {
                using (DataAccess.UnitOfWorkMC u = new DataAccess.UnitOfWorkMC())
                {
                    DataAccess.Repository.Admin.ScriptLauncherRepository slRepo = new DataAccess.Repository.Admin.ScriptLauncherRepository(u);

                    var productIDList = slRepo.GetQuery()
                        .Where(sl => sl.ClientProductID.HasValue && sl.Status == true && sl.ClientCompanyID == clientCompanyID)
                        .Select(sl => sl.ClientProductID.Value).Distinct().ToList();

                    if (productIDList.Any())
                    {
                        DataAccess.Repository.CRM.MenuClientSubscriptionProductRepository cspRepo = new DataAccess.Repository.CRM.MenuClientSubscriptionProductRepository(u);
                        retValue.ProductsForDDL = cspRepo.GetQueryByIDList(productIDList).Where(p => p.Status).OrderBy(p => p.ListOrder).Select(p => new EasyLinkKVP<int, string>() { Key = p.ID, Value = p.Name }).ToList();
                    }

                }
            }

            return retValue;
        }

        private static string BuildGridOrdering(string sidx, string sord)
        {
            PropertyInfo property = string.IsNullOrWhiteSpace(sidx)
                ? null
                : typeof(CRMData.ProductManager).GetProperty(sidx.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

            if (property == null)
                throw new EasyLinkException("Invalid sort column");

            string direction = (sord ?? string.Empty).Trim();

            if (direction.Length == 0)
                return property.Name;

            if (direction.Equals("asc", StringComparison.OrdinalIgnoreCase)
                || direction.Equals("desc", StringComparison.OrdinalIgnoreCase)
                || direction.Equals("ascending", StringComparison.OrdinalIgnoreCase)
                || direction.Equals("descending", StringComparison.OrdinalIgnoreCase))
                return property.Name + " " + direction;

            throw new EasyLinkException("Invalid sort direction");
        }

        private int? GetProductSpecificJoinEmbargo(int? sourceProductID)
        {
            int? copyFromProductEmbargo = null;

            if (sourceProductID.HasValue)
                using (DataAccess.UnitOfWorkMC u = new DataAccess.UnitOfWorkMC())
                {
                    DataAccess.Repository.CRM.MenuClientSubscriptionProductRepository mcspRepo = new DataAccess.Repository.CRM.MenuClientSubscriptionProductRepository(u);
                    copyFromProductEmbargo = mcspRepo.GetQueryByID(sourceProductID.Value).Select(p => p.ProductSpecificJoinEmbargo).FirstOrDefault();
                }

            return copyFromProductEmbargo;
        }
    }
}
