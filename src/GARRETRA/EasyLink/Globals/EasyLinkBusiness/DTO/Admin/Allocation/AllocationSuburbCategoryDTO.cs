using System.Collections.Generic;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;

namespace EasyLinkBusiness.DTO.Admin.Allocation
{
    /// <summary>
    /// The suburb category types an allocation admin can filter on, with the options of each drop-down type
    /// </summary>
    public class AllocationSuburbCategoryDTO
    {
        public List<MenuDALDEFENSuburbCategoryType> CategoryTypes { get; set; }
        public Dictionary<int, List<EasyLinkKVP<int, string>>> CategoryDDLs { get; set; }

        public AllocationSuburbCategoryDTO()
        {
            CategoryTypes = new List<MenuDALDEFENSuburbCategoryType>();
            CategoryDDLs = new Dictionary<int, List<EasyLinkKVP<int, string>>>();
        }
    }
}
