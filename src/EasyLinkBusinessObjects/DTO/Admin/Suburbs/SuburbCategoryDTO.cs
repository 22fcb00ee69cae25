using EasyLinkBusiness.DTO.JSON;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DTO.Admin.Suburbs
{
    public class SuburbCategoryDTO : IParseToBaseJSON
    {

        #region Backing fields
        private EHASuburbCategory _Category;
        private int _SuburbCount;
        #endregion

        public SuburbCategoryDTO()
        {
        }

        #region Properties

        public EHASuburbCategory Category
        {
            get
            {
                return _Category;
            }
            set
            {
                _Category = value;
            }
        }

        public int SuburbCount
        {
            get
            {
                return _SuburbCount;
            }
            set
            {
                _SuburbCount = value;
            }
        }
        #endregion

        public DataTransferBaseJSON ParseToBaseJSON()
        {
            DataTransferBaseJSON baseJSON = DataTransferBaseJSON.CreateNewTransferBase();

            if (Category == null)
            {
                baseJSON.Status = false;
                baseJSON.ErrorMessages.Add("valNotFound", "Category could not be found");
                return baseJSON;
            }

            baseJSON.Data.Add("SuburbCategoryTypeID", Category.CategoryTypeID);
            baseJSON.Data.Add("SuburbCategoryID", Category.ID);
            baseJSON.Data.Add("Name", Category.Name);
            baseJSON.Data.Add("SuburbCount", SuburbCount);
            baseJSON.Status = true;

            return baseJSON;
        }
    }
}
