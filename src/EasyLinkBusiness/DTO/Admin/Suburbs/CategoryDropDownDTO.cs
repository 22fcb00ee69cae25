using EasyLinkBusiness.DTO.JSON;
using EasyLinkGlobals;
using System;
using System.Collections.Generic;

namespace EasyLinkBusiness.DTO.Admin.Suburbs
{
    /// <summary>
    /// DTO for the provision of Category drop down lists
    /// </summary>
    public class CategoryDropDownDTO : IParseToBaseJSON
    {
        #region .Ctor

        public CategoryDropDownDTO()
        {

        }

        #endregion

        #region Public Properites

        /// <summary>
        /// The key for the kitchen sink Data contract
        /// </summary>
        public Int32 SuburbCategoryTypeID { get; set; }

        /// <summary>
        /// Source data for the CategoryDropDown lists
        /// </summary>
        public List<EasyLinkKVP<Int32, String>> CategoryDDLSource { get; set; }

        #endregion

        #region IParseToBaseJSON

        /// <summary>
        /// Turns right around and stick it into a return json data transfer basics
        /// </summary>
        public DataTransferBaseJSON ParseToBaseJSON()
        {
            DataTransferBaseJSON retValue = DataTransferBaseJSON.CreateNewTransferBase();

            retValue.Status = true;
            retValue.Data.Add("CategoryTypeID", SuburbCategoryTypeID);
            retValue.Data.Add("Categories", CategoryDDLSource);

            return retValue;
        }

        #endregion
    }
}
