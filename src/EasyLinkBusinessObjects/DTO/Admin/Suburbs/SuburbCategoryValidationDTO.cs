using EasyLinkBusiness.DTO.JSON;

namespace EasyLinkBusiness.DTO.Admin.Suburbs
{
    public class SuburbCategoryValidationDTO : IParseToBaseJSON
    {

        #region Backing fields
        private bool _IsValid;
        private bool _NameIsMissing;
        private bool _NameIsTooLong;
        private bool _NameIsDuplicated;

        string valNameIsMissing;
        string valNameIsTooLong;
        string valNameIsDuplicated;

        #endregion
        public SuburbCategoryValidationDTO()
        {
        }

        #region Properties

        public bool IsValid
        {
            get
            {
                return _IsValid;
            }
            set
            {
                _IsValid = value;
            }
        }

        public bool NameIsMissing
        {
            get
            {
                return _NameIsMissing;
            }
            set
            {
                _NameIsMissing = value;
            }
        }

        public bool NameIsTooLong
        {
            get
            {
                return _NameIsTooLong;
            }
            set
            {
                _NameIsTooLong = value;
            }
        }

        public bool NameIsDuplicated
        {
            get
            {
                return _NameIsDuplicated;
            }
            set
            {
                _NameIsDuplicated = value;
            }
        }

        #endregion
        #region Required implementations
        public void SetValidatorKeys(string nameIsMissing, string nameIsTooLong, string duplicateName)
        {
            valNameIsMissing = nameIsMissing;
            valNameIsDuplicated = duplicateName;
            valNameIsTooLong = nameIsTooLong;
        }
        #endregion
        #region Interface Requirements
        public DataTransferBaseJSON ParseToBaseJSON()
        {
            DataTransferBaseJSON baseJSON = DataTransferBaseJSON.CreateNewTransferBase();
            baseJSON.Status = true;

            if (IsValid) baseJSON.Data.Add("ValidationErrors", false);
            else
            {
                baseJSON.Data.Add("ValidationErrors", true);
                if (NameIsMissing) baseJSON.ErrorMessages.Add(valNameIsMissing, "Category Name field not supplied");
                if (NameIsDuplicated) baseJSON.ErrorMessages.Add(valNameIsDuplicated, "Category Name already exists for this category type");
                if (NameIsTooLong) baseJSON.ErrorMessages.Add(valNameIsTooLong, "Category Name contains too many characters");
            }

            return baseJSON;
        }
        #endregion
    }
}
