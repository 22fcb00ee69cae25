using EasyLinkBusiness.DTO.JSON;

namespace EasyLinkBusiness.DTO.CRM
{
    public class CrmKpiValidationDTO : IParseToBaseJSON
    {
        public CrmKpiValidationDTO()
        {
            CantBeDrillDown = false;
            ChildMethodTooLong = false;
            InvalidParent = false;
            MissingParent = false;
            NameTooLong = false;
            NoMode = false;
            NoName = false;
            ParentDoesntExist = false;
            WhereTooLong = false;
        }

        public bool NoName { get; set; }
        
        public bool NameTooLong { get; set; }
        
        public bool NoMode { get; set; }
        
        public bool CantBeDrillDown { get; set; }
        
        public bool ParentDoesntExist { get; set; }
        
        public bool InvalidParent { get; set; }
        
        public bool WhereTooLong { get; set; }
        
        public bool ChildMethodTooLong { get; set; }
        
        public bool MissingParent { get; set; }

        public DataTransferBaseJSON ParseToBaseJSON()
        {
            DataTransferBaseJSON dtbj = new DataTransferBaseJSON();

            if (NoMode) dtbj.ErrorMessages.Add("valEditMode", "No Mode");
            if (NoName || NameTooLong) dtbj.ErrorMessages.Add("valEditName", (NoName ? "No Name" : "Name too long"));
            if (CantBeDrillDown) dtbj.ErrorMessages.Add("valEditDrillDown", "Cant be drill down");
            if (ParentDoesntExist || InvalidParent || MissingParent) dtbj.ErrorMessages.Add("valEditParentID", (ParentDoesntExist ? "ParentDoesnt exist" : (InvalidParent ? "Invalid Parent" : "MissingParent")));
            if (WhereTooLong) dtbj.ErrorMessages.Add("valEditWhere", "too long");
            if (ChildMethodTooLong) dtbj.ErrorMessages.Add("valEditChildMethod", "too long");

            dtbj.Status = (dtbj.ErrorMessages.Count == 0);
            return dtbj;
        }
    }
}
