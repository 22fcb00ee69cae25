using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Admin;
using EasyLinkBusiness.DataAccess.Repository.Config;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DTO.CRM;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using static EasyLinkGlobals.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;


namespace EasyLinkBusiness.ApplicationServices
{
    public class EasyBuildAS
    {
        #region public static methods

        #region Salutation

        /// <summary>
        /// Find the salutation by the incoming name (Mr/Mrs/Ms/Miss)
        /// </summary>
        /// <param name="salutation"></param>
        /// <returns></returns>
        public static int? FindSalutationID(string salutation)
        {
            if (string.IsNullOrWhiteSpace(salutation)) return null;
            if (salutation.Equals("N/A", StringComparison.CurrentCultureIgnoreCase)) return 11;

            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuSalutationRepository repo =
                   new MenuSalutationRepository(uow);

                int id = repo.FindSalutationByNameQuery(salutation).Select(s => s.ID).FirstOrDefault();

                if (id == 0)
                    return null;
                else
                    return id;
            }
        }

        public static string GetSalutationName(int salutationID)
        {
            string name;

            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuSalutationRepository repo =
                   new MenuSalutationRepository(uow);

                name = repo.GetQueryByID(salutationID).Select(s => s.Name).FirstOrDefault();
            }

            return name;
        }
        #endregion

        #region Suburb

        /// <summary>
        /// Looks up the suburb by name and postcode. Returns null if not found
        /// </summary>
        /// <param name="suburbName"></param>
        /// <param name="postcode"></param>
        /// <returns></returns>
        public static int? FindSuburbID(string suburbName, string postcode)
        {
            if (string.IsNullOrWhiteSpace(suburbName) || string.IsNullOrWhiteSpace(postcode))
                return null;

            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuSuburbRepository repo =
                   new MenuSuburbRepository(uow);

                int? suburbID = LookupSuburbID(repo, suburbName, postcode);

                return suburbID;
            }
        }

        /// <summary>
        /// Finds a suburb using the suburb search override table. Returns null if not found.
        /// </summary>
        /// <param name="suburbSearchPhrase"></param>
        /// <returns></returns>
        public static int? FindSuburbIDViaSearchOverride(string suburbSearchPhrase)
        {
            if (string.IsNullOrWhiteSpace(suburbSearchPhrase))
                return null;

            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.Config.SearchOverrideRepository repo =
                   new SearchOverrideRepository(uow);

                int id = repo.GetQueryByTypeSearchPhrase(SearchOverrideType.Suburb, suburbSearchPhrase.Trim()).Select(d => d.OverrideKeyID).FirstOrDefault();

                if (id == 0)
                    return null;
                else
                    return id;

            }
        }

        /// <summary>
        /// Checks to see that the suburbs exist, if so, it checks if they are covered
        /// </summary>
        /// <param name="suburbNames"></param>
        /// <returns></returns>
        public static Dictionary<string, ProductSuburbSearchDTO> FindSuburbsAndCheck(int clientCompanyID, List<EasyLinkKVP<string, string>> suburbNames)
        {
            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                Dictionary<string, ProductSuburbSearchDTO> suburbDictionary = new Dictionary<string, ProductSuburbSearchDTO>();

                EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuSuburbRepository repo =
                   new MenuSuburbRepository(uow);

                foreach (EasyLinkKVP<string, string> suburbKVP in suburbNames)
                {
                    ProductSuburbSearchDTO suburb = new ProductSuburbSearchDTO();
                    suburb.SuburbName = suburbKVP.Key;
                    suburb.Postcode = suburbKVP.Value;
                    suburb.Found = false;
                    suburb.Covered = false;

                    int? suburbID = LookupSuburbID(repo, suburb.SuburbName, suburb.Postcode);

                    if (suburbID != null)
                    {
                        suburb.SuburbID = suburbID.Value;
                        suburb.Found = true;

                        // check the suburb against the products config for this client
                        suburb.Covered = EHAProductConfigurationAS.IsSuburbCovered(uow, clientCompanyID, suburb.SuburbID);
                    }

                    suburbDictionary.Add(suburbKVP.Key + suburbKVP.Value, suburb);

                }

                return suburbDictionary;
            }
        }

        /// <summary>
        /// Checks to see that the suburb exist, if so, it checks if they are covered AND handles scenario of duplicate suburb names/postcodes combinations -- EA-1154
        /// </summary>
        /// <param name="suburbNames"></param>
        /// <returns></returns>
        public static Dictionary<string, ProductSuburbSearchDTO> FindSuburbsAndCheckHandlingDuplicates(int clientCompanyID, List<EasyLinkKVP<string, string>> suburbNames)
        {
            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                Dictionary<string, ProductSuburbSearchDTO> suburbDictionary = new Dictionary<string, ProductSuburbSearchDTO>();

                EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuSuburbRepository repo =
                   new MenuSuburbRepository(uow);

                foreach (EasyLinkKVP<string, string> suburbKVP in suburbNames)
                {
                    ProductSuburbSearchDTO suburb = new ProductSuburbSearchDTO();
                    suburb.SuburbName = suburbKVP.Key;
                    suburb.Postcode = suburbKVP.Value;
                    suburb.Found = false;
                    suburb.Covered = false;

                    List<int> suburbIDList = LookupSuburbIDList(repo, suburb.SuburbName, suburb.Postcode);
                    
                    bool checkCovered = false;
                    if (suburbIDList != null) { 
                        foreach (int suburbID in suburbIDList)
                        {
                            if (!checkCovered)
                            {
                                suburb.SuburbID = suburbID;
                                suburb.Found = true;

                                // check the suburb against the products config for this client
                                suburb.Covered = EHAProductConfigurationAS.IsSuburbCovered(uow, clientCompanyID, suburb.SuburbID);

                                checkCovered = suburb.Covered; // Setting this to true will not allow the loop to check another suburb in Suburblist 
                            }
                        }
                    }

                    suburbDictionary.Add(suburbKVP.Key + suburbKVP.Value, suburb);

                }

                return suburbDictionary;
            }
        }

        /// <summary>
        /// Gets the suburb data from Master DB
        /// </summary>
        /// <param name="suburbID"></param>
        /// <returns></returns>
        public static EasyLinkBusiness.Models.vw_DALDEFENMasterSuburb GetSuburbData(int suburbID)
        {
            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.Admin.MasterSuburbRepository repo =
                    new MasterSuburbRepository(uow);

                return repo.getEntityByID(suburbID);
            }

        }

        public static string GetStateSymbol(States stateID)
        {
            switch (stateID)
            {
                case States.Australia:
                    return "A";

                case States.NewSouthWales:
                    return "N";

                case States.NorthernTerritory:
                    return "NT";

                case States.Queensland:
                    return "Q";

                case States.SouthAustralia:
                    return "S";

                case States.Tasmania:
                    return "T";

                case States.Victoria:
                    return "V";

                case States.WesternAustralia:
                    return "W";

                default:
                    int stateNumber = (int)stateID;

                    //New Zealand and all its states
                    if (stateNumber == 9 || (stateNumber >= 14 && stateNumber <= 28))
                        return "NZ";

                    return string.Empty;
            }
        }

        /// <summary>
        /// returns the Suburb Name by the given ID from the database
        /// </summary>
        /// <param name="suburbID"></param>
        /// <returns></returns>
        public static string GetSuburbName(int suburbID)
        {
            string name;

            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuSuburbRepository repo =
                   new EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuSuburbRepository(uow);

                name = repo.GetQueryByID(suburbID).Select(s => s.Name).FirstOrDefault();
            }

            return name;
        }

        /// <summary>
        /// Looks up the suburb by name and postcode. Returns null if not found
        /// </summary>
        /// <param name="repo"></param>
        /// <param name="suburbName"></param>
        /// <param name="postcode"></param>
        /// <returns></returns>
        private static int? LookupSuburbID(MenuSuburbRepository repo, string suburbName, string postcode)
        {
            int suburbID = repo.FindSuburbQueryByName(suburbName, postcode).Select(s => s.ID).FirstOrDefault();

            List<MenuCountryStateCitySuburb> suburbsByPostcode = null;
            if (suburbID == 0)
            {
                // no suburb with this name, try cleaning the name and finding it
                suburbsByPostcode = repo.GetSuburbsByPostcodeQuery(postcode).ToList();

                suburbID = FindSuburbIDByCleanedName(suburbName, postcode, suburbsByPostcode);
            }

            if (suburbID == 0)
            {
                suburbID = FindSuburbIDByShufflingName(suburbName, postcode, suburbsByPostcode);
            }

            if (suburbID == 0)
            {
                suburbID = FindSuburbIDByHandlingCommonAbbr(suburbName, postcode, suburbsByPostcode);
            }

            if (suburbID == 0)
                return null;
            else
                return suburbID;
        }

        /// <summary>
        /// Looks up all suburbs matching the name and postcode.
        /// </summary>
        /// <param name="repo"></param>
        /// <param name="suburbName"></param>
        /// <param name="postcode"></param>
        /// <returns></returns>
        private static List<int> LookupSuburbIDList(MenuSuburbRepository repo, string suburbName, string postcode)
        {
            List<int> suburbIDList = repo.FindSuburbQueryByName(suburbName, postcode).Select(s => s.ID).ToList();

            return suburbIDList;
        }

        private static int FindSuburbIDByCleanedName(string suburbName, string postcode, List<MenuCountryStateCitySuburb> suburbsByPostcode)
        {
            int suburbID = 0;

            if (suburbsByPostcode != null)
            {
                foreach (MenuCountryStateCitySuburb matchingSuburb in suburbsByPostcode)
                {
                    if (string.Compare(Regex.Replace(matchingSuburb.Name, "[^A-Za-z]", "").ToUpper(), Regex.Replace(suburbName, "[^A-Za-z]", "").ToUpper()) == 0)
                    {
                        suburbID = matchingSuburb.ID;
                        break;
                    }
                }
            }
            return suburbID;
        }

        private static int FindSuburbIDByShufflingName(string suburbName, string postcode, List<MenuCountryStateCitySuburb> suburbsByPostcode)
        {
            string[] splitArray = suburbName.Split(' ');
            int suburbID = 0;

            //shuffle for 2 words:
            if (splitArray.Count() == 2)
            {
                string newSuburbName = splitArray[1] + splitArray[0];

                suburbID = FindSuburbIDByCleanedName(newSuburbName, postcode, suburbsByPostcode);
            }
            else if (splitArray.Count() > 2)
            {
                //shuffle for more than 2 words:
                string newSuburbName = string.Empty;

                for (int count = 1; count <= splitArray.Count() - 1; count++)
                {
                    newSuburbName = newSuburbName + splitArray[count];
                }

                newSuburbName = newSuburbName + splitArray[0];

                suburbID = FindSuburbIDByCleanedName(newSuburbName, postcode, suburbsByPostcode);

                //shuffling for 2 parts of suburbs. E.g, WEST END COURT => COURT WEST END
                if (suburbID == 0)
                {
                    newSuburbName = splitArray[splitArray.Count()-1];

                    for(int count = 0; count < splitArray.Count()-1; count++)
                        newSuburbName = newSuburbName + splitArray[count];

                    suburbID = FindSuburbIDByCleanedName(newSuburbName, postcode, suburbsByPostcode);
                }
            }

            return suburbID;
        }

        private static int FindSuburbIDByHandlingCommonAbbr(string suburbName, string postcode, List<MenuCountryStateCitySuburb> suburbsByPostcode)
        {
            int suburbID = 0;

            string newSuburbName = suburbName.Replace("MT ", "MOUNT ");
            suburbID = FindSuburbIDByCleanedName(newSuburbName, postcode, suburbsByPostcode);

            if (suburbID == 0)
            {
                newSuburbName = suburbName.Replace("MOUNT ", "MT ");
                suburbID = FindSuburbIDByCleanedName(newSuburbName, postcode, suburbsByPostcode);
            }

            if (suburbID == 0)
            {
                newSuburbName = suburbName.Replace("SAINT ", "ST ");
                suburbID = FindSuburbIDByCleanedName(newSuburbName, postcode, suburbsByPostcode);
            }

            if (suburbID == 0)
            {
                newSuburbName = suburbName.Replace("ST ", "SAINT ");
                suburbID = FindSuburbIDByCleanedName(newSuburbName, postcode, suburbsByPostcode);
            }

            return suburbID;
        }

        #endregion

        #region Street Type

        public static int? FindStreetType(string streetTypeName)
        {
            if (string.IsNullOrWhiteSpace(streetTypeName)) return null;

            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuStreetTypeRepository repo =
               new MenuStreetTypeRepository(uow);

                int? streetID = LookupStreetType(repo, streetTypeName);

                if (streetID == null)
                    return null;
                else
                    return streetID;
            }
        }

        public static string GetStreetTypeName(int streetTypeID)
        {
            string name;

            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuStreetTypeRepository repo =
                   new EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuStreetTypeRepository(uow);

                name = repo.GetQueryByID(streetTypeID).Select(s => s.Name).FirstOrDefault();
            }

            return name;
        }

        /// <summary>
        /// Takes in a list of street type names and retrieves their respective StreetTypeIDs if found.
        /// </summary>
        /// <param name="streetTypes">List of street type names</param>
        /// <returns>Dictionary of street type names (key) and their StreetTypeID values (except for missing street types)</returns>
        public static Dictionary<string, int> FindStreetTypes(List<string> streetTypes)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                Dictionary<string, int> allStreetTypes = new Dictionary<string, int>();

                MenuStreetTypeRepository streetRepo = new MenuStreetTypeRepository(uow);

                foreach (string streetType in streetTypes)
                {
                    // Retrieve the StreetTypeID associated with the incoming street type name
                    int? streetTypeID = LookupStreetType(streetRepo, streetType);

                    if (streetTypeID.HasValue)
                        allStreetTypes.Add(streetType, streetTypeID.Value);
                }

                return allStreetTypes;
            }
        }

        #endregion

        #region EasyBuildJob/EasyBuildJobDetails

        /// <summary>
        /// Pull the ProjectID from vw_DALDEFEN_EBJobDetails based on the incoming EasyBuildJobID
        /// </summary>
        /// <param name="EasyBuildJobID"></param>
        /// <returns></returns>
        public static string GetProjectIDByEasyBuildJobID(int EasyBuildJobID)
        {
            string id;

            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.EasyBuild.vw_EHA_EBJobDetailsRepository repo = new DataAccess.Repository.EasyBuild.vw_EHA_EBJobDetailsRepository(uow);


                id = repo.GetQueryByID(EasyBuildJobID).Select(jd => jd.ProjectID).FirstOrDefault();
            }

            return id;
        }
        #endregion

        #region State

        public static int? FindState(string stateName)
        {
            using (UnitOfWorkMC uow = new UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuStateRepository repo = new EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuStateRepository(uow);

                int stateID = repo.LookupQueryByName(stateName).Select(s => s.ID).FirstOrDefault();

                // no state found
                if (stateID == 0)
                    return null;
                else
                    return stateID;
            }
        }

        public static string GetStateName(int stateID)
        {
            string name;

            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuStateRepository repo =
                   new EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuStateRepository(uow);

                name = repo.GetQueryByID(stateID).Select(s => s.Name).FirstOrDefault();
            }

            return name;
        }

        /// <summary>
        /// returns the timezone object for this state. not the Enum value but the actual windows tz info
        /// </summary>
        /// <param name="stateID"></param>
        /// <returns></returns>
        public static TimeZoneInfo GetStateTimezone(int stateID)
        {
            using (EasyLinkBusiness.DataAccess.UnitOfWorkMC uow = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuStateRepository repo =
                   new EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuStateRepository(uow);

                string tzName = repo.GetQueryByID(stateID).Select(s => s.TimezoneInfoID).FirstOrDefault();

                if (string.IsNullOrWhiteSpace(tzName))
                    return null;

                return TimeZoneInfo.FindSystemTimeZoneById(tzName);
            }
        }
     

        /// <summary>
        /// Looks up the street type by incoming name. Tries symbol and alias
        /// </summary>
        /// <param name="repo"></param>
        /// <param name="streetTypeName"></param>
        /// <returns>
        /// int? - A null value is returned when the StreetType does not exist.
        /// </returns>
        private static int? LookupStreetType(MenuStreetTypeRepository repo, string streetTypeName)
        {
            int streetTypeID = repo.FindStreetTypeByNameQuery(streetTypeName).Select(s => s.ID).FirstOrDefault();

            if (streetTypeID == 0)
                // no matching street type found by full name/Description
                // see if we can find the street type by the code
                streetTypeID = repo.FindStreetTypeByCodeQuery(streetTypeName).Select(s => s.ID).FirstOrDefault();

            if (streetTypeID == 0)
            {
                // no matching street type found by code
                // attempt to manually map it
                if (string.Compare(streetTypeName, "AVE", StringComparison.CurrentCultureIgnoreCase) == 0)
                    streetTypeName = "Av";
                else if (string.Compare(streetTypeName, "CRES", StringComparison.CurrentCultureIgnoreCase) == 0)
                    streetTypeName = "Cr";
                else if (string.Compare(streetTypeName, "GR", StringComparison.CurrentCultureIgnoreCase) == 0)
                    streetTypeName = "Gv";
                else if (string.Compare(streetTypeName, "GV", StringComparison.CurrentCultureIgnoreCase) == 0)
                    streetTypeName = "Gr";

                streetTypeID = repo.FindStreetTypeByCodeQuery(streetTypeName).Select(s => s.ID).FirstOrDefault();
            }

            if (streetTypeID == 0)
                return null;

            return streetTypeID;
        }

        /// <summary>
        /// Returns teh country ID for the supplied state ID, is used for VIC Image logic
        /// </summary>
        /// <param name="stateID"></param>
        /// <returns></returns>
        public static int GetStateCountryID(int? stateID)
        {
            if (stateID != null)
                return GetStateCountryID(stateID.Value);
            else
                throw new NullReferenceException("GetStateCountryID, null State supplied");
        }

        /// <summary>
        /// Returns teh country ID for the supplied state ID, is used for VIC Image logic
        /// </summary>
        /// <param name="stateID"></param>
        /// <returns></returns>
        public static int GetStateCountryID(int stateID)
        {
            int countryID;

            using (UnitOfWorkMC unitOfWork = new UnitOfWorkMC())
            {
                EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuStateRepository stateRepo = new EasyLinkBusiness.DataAccess.Repository.EasyBuild.MenuStateRepository(unitOfWork);

                countryID = stateRepo.GetQueryByID(stateID).Select(s => s.CountryID).FirstOrDefault();
            }

            return countryID;
        }
        #endregion

        #endregion
    }
}
