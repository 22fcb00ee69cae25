using EasyLinkBusiness.DTO.EasyBuild;
using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.Models;
using EasyLinkGlobals;
using System.Collections.Generic;
using System.Linq;

namespace EasyLinkBusiness.DTO.Admin.Suburbs
{
    public class SuburbCategorisationSetupDTO : IParseToBaseJSON
    {
        public List<int> StatesOfInterest { get; set; }
        public List<MenuDALDEFENSuburbCategoryType> CategoryTypes { get; set; }
        public Dictionary<int, List<EasyLinkKVP<int,string>>> CategoryDDLs { get; set; }

        public SuburbCategorisationSetupDTO()
        {
            CategoryDDLs = new Dictionary<int, List<EasyLinkKVP<int, string>>>();
        }

        public DataTransferBaseJSON ParseToBaseJSON()
        {
            var dataTransferBase = DataTransferBaseJSON.CreateNewTransferBase();
            dataTransferBase.Status = true;

            dataTransferBase.Data.Add("StatesOfInterest",StatesOfInterest);
            dataTransferBase.Data.Add("Categories",CategoryTypes.Select(_t => new SuburbCategoryTypeItem(){CategoryTypeID = _t.ID, CategoryTypeName = _t.Name, UseSearchControl = _t.UseSearchControl}).ToList());

            var ddlItems = new List<SuburbCategoryItem>();
            dataTransferBase.Data.Add(
                "CategoryTypes",
                ddlItems
            );

            foreach (var pair in CategoryDDLs)
            {
                var catDDL = new SuburbCategoryItem();
                catDDL.CategoryTypeID = pair.Key;
                catDDL.Categories = pair.Value;
                ddlItems.Add(catDDL);
            }

            var columns = new List<string>();
            dataTransferBase.Data.Add(
                "Columns",
                columns
            );

            var columnModels = new List<JQGridColumn>();
            dataTransferBase.Data.Add(
                "ColumnModel",
                columnModels
            );

            columns.Add("");
            columnModels.Add(new JQGridColumn() { name = "id", hidden = true });

            columns.Add("Name");
            columnModels.Add(new JQGridColumn() { name = "Name", index = "Name", width = 100, resizable = false });

            columns.Add("State");
            columnModels.Add(new JQGridColumn() { name = "StateName", index = "StateID", width = 30, resizable = false, align = "center" });

            columns.Add("Postcode");
            columnModels.Add(new JQGridColumn() { name = "Postcode", index = "Postcode", width = 30, resizable = false, align = "center" });

            foreach (var catType in CategoryTypes.Where((t) => { return t.ShowInCategorisation; }).ToList())
            {
                columns.Add(catType.Name);

                columnModels.Add(new JQGridColumn()
                {
                    name = catType.Name.Replace(" ", ""),
                    index = catType.Name.Replace(" ", ""),
                    width = catType.DisplayColumnWidth == null ? 60 : catType.DisplayColumnWidth.Value,
                    resizable = false,
                    sortable = false
                });
            }
            
            return dataTransferBase;
        }

        public class SuburbCategoryTypeItem
        {
            public int CategoryTypeID { get; set; }
            public string CategoryTypeName { get; set; }
            public bool UseSearchControl { get; set; }
        }

        public class SuburbCategoryItem
        {
            public int CategoryTypeID { get; set; }
            public List<EasyLinkKVP<int, string>> Categories { get; set; }
        }

    }
}
