using System.Diagnostics;

namespace EasyLinkBusiness.DTO.Admin.ClientProduct
{
    /// <summary>
    /// Used to export just the ID, product code and description for parts
    /// </summary>
    public class ClientProductPartsListItemDTO
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        int _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _ProductCode;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string _Description;

        public ClientProductPartsListItemDTO() { }

        public int ID
        {
            get
            {
                return _ID;
            }

            set
            {
                _ID = value;
            }
        }

        public string ProductCode
        {
            get
            {
                return _ProductCode;
            }

            set
            {
                _ProductCode = value;
            }
        }

        public string Description
        {
            get
            {
                return _Description;
            }

            set
            {
                _Description = value;
            }
        }
    }
}
