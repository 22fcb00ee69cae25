using System;

namespace EasyLinkBusiness.DTO.Admin.Suburbs
{
    public class SuburbCategorisationItemContract
    {

        #region .Ctor

        public SuburbCategorisationItemContract()
        {

        }

        #endregion

        #region Public Properties

        public Int32 CategoryTypeID { get; set; }
        public Boolean DoNothing { get; set; }
        public Boolean ResetCategory { get; set; }
        public Int32? CategoryID { get; set; }

        #endregion
    }
}
