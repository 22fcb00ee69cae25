using EasyLinkBusiness.ApplicationServices;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DataAccess.Repository.EhaProduct;
using EasyLinkBusiness.DTO.Admin.Suburbs;
using EasyLinkBusiness.DTO.cp.ClientSuburb;
using EasyLinkBusiness.DTO.EasyBuild;
using EasyLinkBusiness.Models;
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace EasyLinkBusiness.DomainObjectServices.Product
{
    public class ClientSuburbDS
    {
        private int _UserID;
        private int? _SessionID;

        public ClientSuburbDS(int userID, int? sessionID)
        {
            _UserID = userID;
            _SessionID = sessionID;
        }

        public int GetInitialClientCompanyForFilter()
        {
            var clientCompanyID = UserAS.GetClientCompanyID(_UserID);
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                var repo = new ClientCompanySuburbRepository(uow);
                System.Linq.IQueryable<EasyLinkBusiness.CRMData.ClientCompanySuburb> ccss = null;
                if (clientCompanyID.HasValue)
                    ccss = repo.GetQueryByClientCompanyID(clientCompanyID.Value);
                else
                {
                    ccss = repo.GetQuery();
                }

                return ccss.Select(ccs => ccs.ClientCompanyID).FirstOrDefault();
            }
        }


        public ClientSuburbGridDTO GetClientSuburbListForGrid(int pageNum, int pageSize, string sortIndex, string sortOrder, bool searching, string searchField, string searchOper, string searchString, int clientCompanyFilter)
        {
            var ret = new ClientSuburbGridDTO();
            ret.PageSize = pageSize;
            ret.PageNumber = pageNum;
            var skip = (pageNum - 1) * pageSize;
            var orderByField = sortIndex + " " + sortOrder;

            var clientCompanyIDUser = UserAS.GetClientCompanyID(_UserID);
            if (clientCompanyIDUser.HasValue)
                if (clientCompanyIDUser.Value != clientCompanyFilter)
                    throw new EasyLinkAuthenticationException(string.Format("User {0} accessing client data {1}", _UserID, clientCompanyFilter));

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                var query = GetClientSuburbSearchQuery(uow, searchString, clientCompanyFilter);
                ret.RecordCount = query.Count();
                ret.DisplayPage = query.OrderBy(orderByField).Skip(skip).Take(pageSize).ToList();
            }

            return ret;
        }

        public SuburbSearchGridDTO GetSearchSuburbsList(int pageNum, int pageSize, string sortIndex, string sortOrder, bool searching, string searchField, string searchOper, string searchString)
        {
            var ret = new SuburbSearchGridDTO();
            ret.PageSize = pageSize;
            ret.PageNumber = pageNum;
            var skip = (pageNum - 1) * pageSize;
            var orderByField = sortIndex + " " + sortOrder;

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                var query = GetSuburbSearchQuery(uow, searchString);
                ret.RecordCount = query.Count();
                ret.PageData = query.OrderBy(orderByField).Skip(skip).Take(pageSize).ToList();
            }

            return ret;
        }

        public ClientSuburbDTO GetClientSuburbByID(int clientSuburbID)
        {
            var clientCompanyID = UserAS.GetClientCompanyID(_UserID);
            
            var ret = new ClientSuburbDTO();
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                var repo = new vw_SuburbClientSuburbRepo(uow);
                ret.SuburbData = repo.getEntityByID(clientSuburbID);
                if (clientCompanyID.HasValue)
                    if (ret.SuburbData.ClientCompanyID != clientCompanyID.Value)
                        throw new EasyLinkAuthenticationException(string.Format("User {0} accessing client data {1}", _UserID, ret.SuburbData.ClientCompanyID));
            }

            return ret;
        }

        public UpdateClientSuburbsDTO DeleteClientSuburbs(int? clientSuburbID, int clientCompanyID, string searchPhrase)
        {
            var ret = new UpdateClientSuburbsDTO();

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                var repo = new ClientCompanySuburbRepository(uow);
                var clientCompanyIDUser = UserAS.GetClientCompanyID(_UserID);
                if (clientSuburbID.HasValue)
                {
                    if (clientCompanyIDUser.HasValue)
                    {
                        var recordClientCompanyID = repo.GetQueryByID(clientSuburbID.Value).Select(cs => cs.ClientCompanyID).FirstOrDefault();
                        if (clientCompanyIDUser.Value != recordClientCompanyID)
                            throw new EasyLinkAuthenticationException(string.Format("User {0} accessing client data {1}", _UserID, recordClientCompanyID));
                    }
                    repo.Delete(clientSuburbID.Value);
                }
                else
                {
                    if (clientCompanyIDUser.HasValue)
                        if (clientCompanyIDUser.Value != clientCompanyID)
                            throw new EasyLinkAuthenticationException(string.Format("User {0} accessing client data {1}", _UserID, clientCompanyID));
                    // get the id list for the query
                    var queryIDList = GetClientSuburbSearchQuery(uow, searchPhrase, clientCompanyID).AsNoTracking().Select(cs => cs.ID).ToList();

                    foreach (var id in queryIDList)
                        repo.Delete(id);
                }
                uow.SaveAllChanges();
            }

            return ret;
        }

        public UpdateClientSuburbsDTO UpdateClientSuburbs(int? clientSuburbID, int clientCompanyID, string searchPhrase, string clientCompanyWithEffectDate)
        {
            var ret = new UpdateClientSuburbsDTO();

            DateTime effectDate = DateTime.MinValue;
            if (!DateTime.TryParse(clientCompanyWithEffectDate, out effectDate))
            {
                ret.InvalidDate = true;
                return ret;
            }

            var clientCompanyIDUser = UserAS.GetClientCompanyID(_UserID);


            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                var repo = new ClientCompanySuburbRepository(uow);
                if (clientSuburbID.HasValue)
                    repo.Update(clientSuburbID.Value, null, effectDate, _UserID, clientCompanyIDUser);
                else
                {
                    // get the id list for the query
                    var queryIDList = GetClientSuburbSearchQuery(uow, searchPhrase, clientCompanyID).AsNoTracking().Select(cs => cs.ID).ToList();
                    var queryList = repo.GetQueryByIDList(queryIDList).ToList();
                    foreach (var clientSuburb in queryList)
                        repo.Update(clientSuburb.ID, clientSuburb, effectDate, _UserID, clientCompanyIDUser);
                }
                uow.SaveAllChanges();
            }

            return ret;
        }

        public UpdateClientSuburbsDTO AddNewClientSuburbs(int clientCompanyID, string searchPhrase, string withEffectDate)
        {
            var ret = new UpdateClientSuburbsDTO();

            DateTime effectDate = DateTime.MinValue;
            if (!DateTime.TryParse(withEffectDate, out effectDate))
            {
                ret.InvalidDate = true;
                return ret;
            }


            var clientCompanyIDUser = UserAS.GetClientCompanyID(_UserID);
            if (clientCompanyIDUser.HasValue)
                if (clientCompanyIDUser.Value != clientCompanyID)
                    throw new EasyLinkAuthenticationException(string.Format("User {0} accessing client data {1}", _UserID, clientCompanyID));

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                var repo = new ClientCompanySuburbRepository(uow);
                // get the id list for the query
                var queryIDList = GetSuburbSearchQuery(uow, searchPhrase).AsNoTracking().Select(s => s.ID).ToList();
                foreach (var suburbID in queryIDList)
                {
                    if (!repo.GetQueryBySuburbIDClientID(suburbID, clientCompanyID).Any())
                    {
                        repo.Add(clientCompanyID, suburbID, _UserID, effectDate);
                        ret.AddedNew++;
                    }
                    else
                        ret.SkippedNew++;
                }

                uow.SaveAllChanges();
            }

            return ret;
        }

        public UpdateClientSuburbsDTO AddNewClientSuburb(int clientCompanyID, int suburbID, string withEffectDate)
        {
            var ret = new UpdateClientSuburbsDTO();

            DateTime effectDate = DateTime.MinValue;
            if (!DateTime.TryParse(withEffectDate, out effectDate))
            {
                ret.InvalidDate = true;
                return ret;
            }


            var clientCompanyIDUser = UserAS.GetClientCompanyID(_UserID);
            if (clientCompanyIDUser.HasValue)
                if (clientCompanyIDUser.Value != clientCompanyID)
                    throw new EasyLinkAuthenticationException(string.Format("User {0} accessing client data {1}", _UserID, clientCompanyID));

            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                var repo = new ClientCompanySuburbRepository(uow);
                if (!repo.GetQueryBySuburbIDClientID(suburbID, clientCompanyID).Any())
                {
                    repo.Add(clientCompanyID, suburbID, _UserID, effectDate);
                    ret.AddedNew++;
                }
                else
                    ret.SkippedNew++;

                uow.SaveAllChanges();
            }

            return ret;
        }



        private System.Linq.IQueryable<EasyLinkBusiness.CRMData.vw_SuburbClientSuburb> GetClientSuburbSearchQuery(UnitOfWorkMC uow, string searchPhrase, int clientCompanyID)
        {
            var repo = new vw_SuburbClientSuburbRepo(uow);
            var query = repo.GetQueryByClientID(clientCompanyID);

            if (!string.IsNullOrWhiteSpace(searchPhrase))
            {
                var searchHelper = new SuburbSearchHelper(searchPhrase);

                var searchType = searchHelper.FigureOutSearchType();
                switch (searchType)
                {
                    case SuburbSearchHelper.SearchTypeEnum.SuburbName:
                        query = query.Where(s => s.SuburbName.IndexOf(searchHelper.SuburbName) >= 0);
                        break;
                    case SuburbSearchHelper.SearchTypeEnum.Postcode:
                        query = query.Where(s => s.PostCode.IndexOf(searchHelper.Postcode) >= 0);
                        break;
                    case SuburbSearchHelper.SearchTypeEnum.PostcodeRange:
                        if (searchHelper.PostcodeStart != null)
                            query = query.Where(s => s.PostCode.CompareTo(searchHelper.PostcodeStart) >= 0);
                        if (searchHelper.PostcodeFinish != null)
                            query = query.Where(s => s.PostCode.CompareTo(searchHelper.PostcodeFinish) <= 0);
                        break;
                    case SuburbSearchHelper.SearchTypeEnum.PostCodeList:
                        query = query.Where(s => searchHelper.PostCodes.Contains(s.PostCode));
                        break;
                    case SuburbSearchHelper.SearchTypeEnum.Category:
                        var sRepo = new SuburbRepository(uow);
                        // find all suburbCategories that have names like the search string
                        var catQuery = sRepo.GetQuery().Where(s => s.EHASuburbCategory.Name.IndexOf(searchHelper.CategoryName) >= 0);
                        // get the ids
                        var catIDList = catQuery.Select(s => s.SuburbID).Distinct().ToList();
                        // our master DALDEFEN suburb query now only include suburbs with a category which have a name matching the search phrase
                        query = query.Where(s => catIDList.Contains(s.SuburbID));
                        break;
                    case SuburbSearchHelper.SearchTypeEnum.Country:
                        var cRepo = new vw_DALDEFENCountryRepository(uow);
                        // find all countries whose code contains the country code
                        var countryQuery = cRepo.GetQuery().Where(s => s.CountryCode.IndexOf(searchHelper.CountryCode) >= 0);
                        // get the ids
                        var countryCodeList = countryQuery.Select(s => s.CountryCode).ToList();
                        query = query.Where(s => countryCodeList.Contains(s.CountryCode));                            
                        break;
                }
            }

            return query;
        }

        private System.Linq.IQueryable<SimpleSuburb> GetSuburbSearchQuery(UnitOfWorkMC uow, string searchPhrase)
        {
            var repo = new MenuSuburbRepository(uow);
            var query = repo.GetSimpleSuburbDTOQuery();

            if (!string.IsNullOrWhiteSpace(searchPhrase))
            {
                var searchHelper = new SuburbSearchHelper(searchPhrase);

                var searchType = searchHelper.FigureOutSearchType();
                switch (searchType)
                {
                    case SuburbSearchHelper.SearchTypeEnum.SuburbName:
                        query = query.Where(s => s.Name.IndexOf(searchHelper.SuburbName) >= 0);
                        break;
                    case SuburbSearchHelper.SearchTypeEnum.Postcode:
                        query = query.Where(s => s.Postcode.IndexOf(searchHelper.Postcode) >= 0);
                        break;
                    case SuburbSearchHelper.SearchTypeEnum.PostcodeRange:
                        if (searchHelper.PostcodeStart != null)
                            query = query.Where(s => s.Postcode.CompareTo(searchHelper.PostcodeStart) >= 0);
                        if (searchHelper.PostcodeFinish != null)
                            query = query.Where(s => s.Postcode.CompareTo(searchHelper.PostcodeFinish) <= 0);
                        break;
                    case SuburbSearchHelper.SearchTypeEnum.PostCodeList:
                        query = query.Where(s => searchHelper.PostCodes.Contains(s.Postcode));
                        break;
                    case SuburbSearchHelper.SearchTypeEnum.Category:
                        var sRepo = new SuburbRepository(uow);
                        // find all suburbCategories that have names like the search string
                        var catQuery = sRepo.GetQuery().Where(s => s.EHASuburbCategory.Name.IndexOf(searchHelper.CategoryName) >= 0);
                        // get the ids
                        var catIDList = catQuery.Select(s => s.SuburbID).Distinct().ToList();
                        // our master DALDEFEN suburb query now only include suburbs with a category which have a name matching the search phrase
                        query = query.Where(s => catIDList.Contains(s.ID));
                        break;
                    case SuburbSearchHelper.SearchTypeEnum.Country:
                        var cRepo = new vw_DALDEFENCountryRepository(uow);
                        // find all countries whose code contains the country code
                        var countryQuery = cRepo.GetQuery().Where(s => s.CountryCode.IndexOf(searchHelper.CountryCode) >= 0);
                        // get the ids
                        var countryIDList = countryQuery.Select(s => s.CountryID).ToList();
                        query = query.Where(s => countryIDList.Contains(s.CountryID));
                        break;
                }
            }

            return query;
        }
    }
}
