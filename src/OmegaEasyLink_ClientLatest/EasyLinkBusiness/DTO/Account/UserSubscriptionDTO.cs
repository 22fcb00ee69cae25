using EasyLinkBusiness.DTO;
using EasyLinkBusiness.DTO.JSON;
using JLG.Libraries.Types;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace EasyLinkBusiness.DTO.Account
{
    public class UserSubscriptionDTO : IParseToBaseJSON
    {
        #region DebuggerBrowserble Never fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<UserSubscriptionItemDTO> _UserSubscriptions;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean _EmailValid;
        #endregion

        #region Properties
        public List<UserSubscriptionItemDTO> UserSubscriptions
        {
            get
            {
                return _UserSubscriptions;
            }
            set
            {
                _UserSubscriptions = value;
            }
        }
        public Boolean EmailValid
        {
            get
            {
                return _EmailValid;
            }
            set
            {
                _EmailValid = value;
            }
        }
        #endregion

        #region Constructors
        public UserSubscriptionDTO()
        {
            UserSubscriptions = new List<UserSubscriptionItemDTO>();
        }
        #endregion

        #region Functions
        public DataTransferBaseJSON ParseToBaseJSON()
        {
            DataTransferBaseJSON returnJSON = DataTransferBaseJSON.CreateNewTransferBase();
            returnJSON.Data.Add("Subscriptions", UserSubscriptions);
            if (UserSubscriptions != null)
            {
                returnJSON.Data.Add("SelectedSubscriptionIDs", UserSubscriptions.Where(s => s.Selected).Select(s => s.ID).ToList());
                returnJSON.Data.Add("EmailValid", EmailValid);
            }
            else
            {
                returnJSON.Data.Add("SelectedSubscriptionIDs", new List<int>());
                returnJSON.Data.Add("EmailValid", EmailValid);
            }
            returnJSON.Status = true;
            return returnJSON;
        }
        #endregion
    }
    public class UserSubscriptionItemDTO
    {
        #region Debugger Browser never fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int32 _ID;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _Name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String _Description;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Boolean _Selected;

        #endregion

        #region Properties

        public Int32 ID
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
        public String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
        public String Description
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
        public Boolean Selected
        {
            get
            {
                return _Selected;
            }
            set
            {
                _Selected = value;
            }
        }

        #endregion
    }
}
