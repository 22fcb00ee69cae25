using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DTO.Config;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using System;
using System.Linq;

namespace EasyLinkBusiness.DomainObjectServices.Config
{
    public class SearchOverrideDS
    {
        #region Defining Member Variables

        private int _UserID;
        private int? _SessionID;

        #endregion

        #region Constructors

        public SearchOverrideDS(int userID, int? sessionID)
        {
            _UserID = userID;
            _SessionID = sessionID;
        }

        #endregion

        #region SearchOverride Repository Queries

        public SearchOverrideGridDTO GetSearchOverrides(Enums.SearchOverrideType searchOverrideTypeID)
        {
            SearchOverrideGridDTO retSearchOverrideGrid = new SearchOverrideGridDTO();

            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                DataAccess.Repository.Config.SearchOverrideRepository repSO = new DataAccess.Repository.Config.SearchOverrideRepository(unitOfWork);

                retSearchOverrideGrid.SearchOverrides = repSO.GetSuburbDTOQueryByType(searchOverrideTypeID).ToList();
            }

            return retSearchOverrideGrid;
        }

        public SearchOverrideDTO AddSearchOverride(Enums.SearchOverrideType searchOverrideTypeID, 
                                                    string overrideSearchPhrase, 
                                                    int? overrideKeyID)
        {
            SearchOverrideDTO retSearchOverride = ValidateSearchOverride(null, overrideSearchPhrase, overrideKeyID, searchOverrideTypeID);

            if (retSearchOverride.IsValid)
            {
                using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
                {
                    EasyLinkBusiness.DataAccess.Repository.Config.SearchOverrideRepository repSO = new DataAccess.Repository.Config.SearchOverrideRepository(unitOfWork);

                    EasyLinkBusiness.Models.EHASearchOverride addedSearchOverride = repSO.Add(searchOverrideTypeID, overrideSearchPhrase, overrideKeyID.Value, _UserID);
                    unitOfWork.SaveAllChanges();

                    retSearchOverride.SearchOverrideID = addedSearchOverride.ID;
                }
            }

            return retSearchOverride;
        }

        public SearchOverrideDTO DeleteSearchOverride(int searchOverrideID)
        {
            SearchOverrideDTO retSearchOverride = new SearchOverrideDTO();

            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                DataAccess.Repository.Config.SearchOverrideRepository repSO = new DataAccess.Repository.Config.SearchOverrideRepository(unitOfWork);

                repSO.Delete(searchOverrideID);
                unitOfWork.SaveAllChanges();

                retSearchOverride.SearchOverrideID = searchOverrideID;
            }

            return retSearchOverride;
        }

        private SearchOverrideDTO ValidateSearchOverride(int? searchOverrideID, 
                                                            string overrideSearchPhrase, 
                                                            int? overrideKeyID, 
                                                            Enums.SearchOverrideType searchOverrideTypeID)
        {
            SearchOverrideDTO retSearchOverride = new SearchOverrideDTO();

            // Check for complete data        
            if (overrideKeyID == null || string.IsNullOrWhiteSpace(overrideSearchPhrase))
                retSearchOverride.CompleteData = false;
            else
                retSearchOverride.CompleteData = true;

            if (overrideKeyID != null && overrideKeyID.Value < 1)
                retSearchOverride.CompleteData = false;

            if (retSearchOverride.CompleteData)
            {
                overrideSearchPhrase = overrideSearchPhrase.Trim();

                // Check if Override is a duplicate
                using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
                {
                    EasyLinkBusiness.DataAccess.Repository.Config.SearchOverrideRepository repSO = new DataAccess.Repository.Config.SearchOverrideRepository(unitOfWork);

                    IQueryable<EasyLinkBusiness.Models.EHASearchOverride> repSO1 = repSO.GetQueryByType(searchOverrideTypeID);

                    if (searchOverrideID != null)
                        repSO1 = repSO1.Where(d => d.ID != searchOverrideID.Value);

                    repSO1 = repSO1.Where(d => d.SearchPhrase.Equals(overrideSearchPhrase, StringComparison.CurrentCultureIgnoreCase));                    

                    retSearchOverride.IsDuplicate = repSO1.Any();
                }
            }
            else
                retSearchOverride.IsDuplicate = false;

            return retSearchOverride;
        }

        #endregion
    }
}
