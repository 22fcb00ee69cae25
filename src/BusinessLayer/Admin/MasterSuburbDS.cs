using System;
using System.Linq;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DTO.Admin;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DomainObjectServices.Admin
{
    /// <summary>
    /// Business Logic for Suburb tables
    /// </summary>
    public class MasterSuburbDS
    {
        #region "Private Properties"
        private int mUserID;
        private Nullable<int> mSessionID;
        #endregion

        #region "Constructors"
        public MasterSuburbDS(int userID,
                              Nullable<int> sessionID)
        {
            mUserID = userID;
            mSessionID = sessionID;
        }
        #endregion

        #region "Business Methods"
        public MasterSuburbPickerPluginDTO GetSuburbByID(int suburbID)
        {
            MasterSuburbPickerPluginDTO msPluginDTO;

            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                MasterSuburbRepository repos = new MasterSuburbRepository(unitOfWork);

                msPluginDTO = new MasterSuburbPickerPluginDTO
                {
                    SearchResponses = (from suburb in repos.GetQuery()
                                       where suburb.SuburbID == suburbID
                                       select new MasterSuburbPickerPluginDTO.SuburbSearchItem
                                       {
                                           ID = suburb.SuburbID,
                                           Name = suburb.SuburbName + ", " + suburb.StateName + ", " + suburb.PostCode
                                       }).ToList()
                };
            }

            return msPluginDTO;
        }

        public MasterSuburbPickerPluginDTO SearchForSuburbByName(string searchPhrase, Nullable<int> maxResults)
        {
            if (maxResults.HasValue)
            {
                if (maxResults > 50)
                {
                    maxResults = 50;
                }
            }
            else
            {
                maxResults = 50;
            }

            MasterSuburbPickerPluginDTO msPluginDTO = new MasterSuburbPickerPluginDTO();
            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                MasterSuburbRepository repos = new MasterSuburbRepository(unitOfWork);

                msPluginDTO.SearchResponses = (from suburb in repos.GetQuery()
                                               where suburb.SuburbName.IndexOf(searchPhrase) >= 0
                                               orderby suburb.SuburbName
                                               select suburb).Take(maxResults.Value)
                                              .Select(suburb => new MasterSuburbPickerPluginDTO.SuburbSearchItem
                                              {
                                                  ID = suburb.SuburbID,
                                                  Name = suburb.SuburbName + ", " + suburb.StateName + ", " + suburb.PostCode
                                              }).ToList();
            }

            return msPluginDTO;
        }
        #endregion
    }
}
