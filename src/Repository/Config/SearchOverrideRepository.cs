using EasyLinkBusiness.DTO.Config;
using EasyLinkBusiness.Models;
using static EasyLinkGlobals.Enums;
using System;
using System.Data;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Config
{
    public class SearchOverrideRepository : RepositoryMS<EHASearchOverride>
    {
        public const int MaxSearchPhraseLength = 500;

        public SearchOverrideRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public override EHASearchOverride getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<EHASearchOverride> GetQueryByID(int id)
        {
            return GetQuery().Where(_d => _d.ID == id);
        }

        protected internal IQueryable<EHASearchOverride> GetQuery()
        {
            return (from _d in Context<EasyLinkEntities>().EHASearchOverride
                    select _d);
        }

        protected internal IQueryable<EHASearchOverride> GetQueryByType(SearchOverrideType searchOverrideTypeID)
        {
            return (from _d in GetQuery()
                    where _d.SearchOverrideTypeID == (int)searchOverrideTypeID
                    select _d);
        }

        protected internal IQueryable<EHASearchOverride> GetQueryByTypeSearchPhrase(SearchOverrideType overrideTypeID, string searchPhrase)
        {
            return (from _d in GetQuery()
                    where _d.SearchOverrideTypeID == (int)overrideTypeID
                    && _d.SearchPhrase.Equals(searchPhrase, StringComparison.CurrentCultureIgnoreCase)
                    select _d);
        }

        protected internal IQueryable<SearchOverrideGridItemDTO> GetSuburbDTOQueryByType(SearchOverrideType overrideTypeID)
        {
            return (from _d in Context<EasyLinkEntities>().EHASearchOverride
                    join _s in Context<EasyLinkEntities>().vw_DALDEFENMasterSuburb on _d.OverrideKeyID equals _s.SuburbID
                    where _d.SearchOverrideTypeID == (int)overrideTypeID
                    orderby _d.SearchPhrase
                    select new SearchOverrideGridItemDTO()
                    {
                        SuburbID = _s.SuburbID,
                        DodgySuburb = _d.SearchPhrase,
                        OverrideID = _d.ID,
                        GoodSuburb = _s.SuburbName + " " + _s.StateName + ", " + _s.PostCode
                    });
        }

        protected internal EHASearchOverride Add(SearchOverrideType overrideTypeID, string searchPhrase, int overrideKeyID, int insertedByID)
        {
            if (string.IsNullOrWhiteSpace(searchPhrase)) throw new NullReferenceException("Search Phrase was not provided");
            if (searchPhrase.Length > MaxSearchPhraseLength) throw new InvalidConstraintException("Search Phrase is too long: " + searchPhrase.Length.ToString());
            if (overrideKeyID < 1) throw new InvalidConstraintException("Override Key ID is not valid: " + overrideKeyID.ToString());

            var searchOverride = new EHASearchOverride
            {
                SearchOverrideTypeID = (int)overrideTypeID,
                SearchPhrase = searchPhrase.Trim(),
                OverrideKeyID = overrideKeyID,
                InsertedByID = insertedByID,
                InsertedDate = DateTime.Now,
            };

            Context<EasyLinkEntities>().EHASearchOverride.Add(searchOverride);

            return searchOverride;
        }

        protected internal int Delete(int searchOverrideID)
        {
            var searchOverride = new EHASearchOverride() { ID = searchOverrideID };
            var entitySet = Context<EasyLinkEntities>().EHASearchOverride;

            entitySet.Attach(searchOverride);
            entitySet.Remove(searchOverride);

            return searchOverrideID;
        }
    }
}
