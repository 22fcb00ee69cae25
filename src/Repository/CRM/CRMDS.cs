using System;
using System.Collections.Generic;
using System.Linq;

using EasyLinkGlobals;
using EasyLinkBusiness.Models;
using EasyLinkBusiness.CRMData;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Account;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DataAccess.Repository.CRM;

namespace EasyLinkBusiness.DomainObjectServices.CRM
{
    public class CRMDS
    {
        private int? _UserID;
        private int? _SessionID;

        public CRMDS(int? userID, int? sessionID)
        {
            _UserID = userID;
            _SessionID = sessionID;
        }

        public List<EasyLinkKVP<string, string>> GetCRMClientsForDDL(bool addBlank)
        {
            using (var uow = new UnitOfWorkMC())
            {
                List<EasyLinkKVP<string, string>> result = new List<EasyLinkKVP<string, string>>();
                int? userClient = null;

                var userRepo = new UserRepository(uow);
                userClient = userRepo.GetClientCompanyIDByUserID(_UserID.Value);
                var clientRepo = new ClientCompanyRepository(uow);

                if (userClient == null)
                {
                    if (addBlank == true)
                        result.Add(new EasyLinkKVP<string, string> { Key = "0", Value = string.Empty });

                    var memberRepo = new MemberRepository(uow);

                    var clients = memberRepo.GetClientIDList();
                    var clientCompanies = clientRepo.GetClientCompanyByIDList(clients);

                    result.AddRange(clientCompanies.Select(c => new EasyLinkKVP<string, string> { Key = c.ID.ToString(), Value = c.Name }).ToList());
                }
                else
                {
                    result.Add(new EasyLinkKVP<string, string> { Key = userClient.ToString(), Value = clientRepo.GetNameByID(userClient.Value) });
                }
                return result;
            }
        }

        public List<EasyLinkKVP<string, string>> GetCRMSourcesForDDL(int clientID)
        {
            using (var uow = new UnitOfWorkMC())
            {
                MenuMemberSourceRepository sourceRepo = new MenuMemberSourceRepository(uow);

                List<EasyLinkKVP<string, string>> result = sourceRepo.GetUserAssignableSources(clientID)
                                            .Where(s => s.Status == true)
                                            .OrderBy(s => s.ListOrder)
                                            .Select(s => new EasyLinkKVP<string, string> { Key = s.ID.ToString(), Value = s.Name }).ToList();

                return result;
            }
        }

        public List<EasyLinkKVP<string, string>> GetCRMDiscountTypesForDDL(bool addBlank)
        {
            using (var uow = new UnitOfWorkMC())
            {
                List<EasyLinkKVP<string, string>> result = new List<EasyLinkKVP<string, string>>();
                MenuDiscountTypeRepository productTypeRepo = new MenuDiscountTypeRepository(uow);
                IQueryable<MenuDiscountType> productTypes = productTypeRepo.GetQueryByStatus(true);

                //If there are product types in teh database
                if (productTypes.Count() > 0)
                    //Add product types
                    result.AddRange(productTypes.OrderBy(o => o.ListOrder).Select(c => new EasyLinkKVP<string, string> { Key = c.ID.ToString(), Value = c.Name }).ToList());
                else
                {
                    //If there are no product types in the database and using list is called check to see if we need to supply a blank
                    if (addBlank == true)
                        result.Add(new EasyLinkKVP<string, string> { Key = "0", Value = String.Empty });
                }
                //return the result
                return result;
            }
        }

        public List<EasyLinkKVP<string, string>> GetCRMProductsByClientForDDL(int clientCompanyID, bool addBlank)
        {
            List<EasyLinkKVP<string, string>> result = new List<EasyLinkKVP<string, string>>();
            if (addBlank == true)
                result.Add(new EasyLinkKVP<string, string> { Key = "0", Value = String.Empty });


            using (var uow = new UnitOfWorkMC())
            {
                MenuClientSubscriptionProductRepository productRepo = new MenuClientSubscriptionProductRepository(uow);
                result.AddRange(productRepo.GetQueryByClient(clientCompanyID)
                             .Where(p => p.Status == true)
                             .Select(p => new EasyLinkKVP<string, string> { Key = p.ID.ToString(), Value = p.Name })
                             .ToList());
            }
            return result;
        }

        public List<EasyLinkKVP<string, string>> GetCRMMenuMemberSourcesForDDL(bool addBlank)
        {
            using (var uow = new UnitOfWorkMC())
            {
                List<EasyLinkKVP<string, string>> result = new List<EasyLinkKVP<string, string>>();
                MenuMemberSourceRepository subscriberTypeRepo = new MenuMemberSourceRepository(uow);

                int? clientCompanyID = null;
                var userRepo = new UserRepository(uow);
                clientCompanyID = userRepo.GetClientCompanyIDByUserID(_UserID.Value);

                var subscriberTypes = subscriberTypeRepo.GetUserAssignableSources(clientCompanyID.HasValue ? clientCompanyID.Value : 0);
                //If there are subscriber types in teh database
                if (subscriberTypes.Count() > 0)
                    //Add Subscriber types
                    result.AddRange(subscriberTypes.Select(c => new EasyLinkKVP<string, string> { Key = c.ID.ToString(), Value = c.Name }).ToList());
                else
                {
                    //If there are no subscriber types in the database and using list is called check to see if we need to supply a blank
                    if (addBlank == true)
                        result.Add(new EasyLinkKVP<string, string> { Key = "0", Value = String.Empty });
                }
                //return the result
                return result;
            }
        }

        public List<EasyLinkKVP<string, string>> GetCRMMenuMemberSourcesForVoucherDDL(bool addBlank)
        {
            using (var uow = new UnitOfWorkMC())
            {
                List<EasyLinkKVP<string, string>> result = new List<EasyLinkKVP<string, string>>();
                MenuMemberSourceRepository subscriberTypeRepo = new MenuMemberSourceRepository(uow);

                int? clientCompanyID = null;
                var userRepo = new UserRepository(uow);
                clientCompanyID = userRepo.GetClientCompanyIDByUserID(_UserID.Value);

                var subscriberTypes = subscriberTypeRepo.GetUserVoucherableSources(clientCompanyID);
                //If there are subscriber types in teh database
                if (subscriberTypes.Count() > 0)
                    //Add Subscriber types
                    result.AddRange(subscriberTypes.Select(c => new EasyLinkKVP<string, string> { Key = c.ID.ToString(), Value = c.Name }).ToList());
                else
                {
                    //If there are no subscriber types in the database and using list is called check to see if we need to supply a blank
                    if (addBlank == true)
                        result.Add(new EasyLinkKVP<string, string> { Key = "0", Value = String.Empty });
                }
                //return the result
                return result;
            }
        }

        #region Product levers

        protected internal int? GetProductSpecificJoinEmbargo(int clientProductID)
        {
            using (var uow = new UnitOfWorkMC())
            {
                MenuClientSubscriptionProductRepository productRepo = new MenuClientSubscriptionProductRepository(uow);
                return productRepo.GetQueryByID(clientProductID)
                                               .Select(p => p.ProductSpecificJoinEmbargo).FirstOrDefault();
            }
        }

        #endregion
    }
}
