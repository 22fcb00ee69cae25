using EasyLinkBusiness.DTO.EasyBuild;
using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.Models;
using System.Collections.Generic;
using System.Linq;

namespace EasyLinkBusiness.DTO.Admin.Suburbs
{
    public class AreasOfInterestDTO : IParseToBaseJSON
    {
        public List<SimpleState> StateList { get; set; }
        public List<MenuCountry> CountryList { get; set; }

        public DataTransferBaseJSON ParseToBaseJSON()
        {
            var dataTransferBase = DataTransferBaseJSON.CreateNewTransferBase();
            dataTransferBase.Status = true;

            var stateListItems = new List<AreasOfInterestDTOItem>();
            dataTransferBase.Data.Add(
                "AreasOfInterest",
                stateListItems
            );

            if (StateList != null)
            {
                foreach (var state in StateList)
                {
                    var stateListItem = new AreasOfInterestDTOItem();
                    stateListItem.StateID = state.ID;
                    stateListItem.StateName = string.IsNullOrWhiteSpace(state.LongName) ? state.Name : state.LongName;
                    var countryName = string.Empty;
                    if (CountryList != null)
                    {
                        countryName = CountryList.Where((_c) => { return _c.ID == state.CountryID; }).Select(_c => _c.Name).FirstOrDefault();
                        countryName = countryName == null ? string.Empty : countryName;
                    }
                    stateListItem.CountryName = countryName;

                    stateListItems.Add(stateListItem);
                }
            }
        
            return dataTransferBase;
        }

        public class AreasOfInterestDTOItem
        {
            public int StateID { get; set; }
            public string StateName { get; set; }
            public string CountryName { get; set; }
        }
    }
}
