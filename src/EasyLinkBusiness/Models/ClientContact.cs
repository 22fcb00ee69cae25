using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.Core.Objects.DataClasses;

namespace EasyLinkBusiness.Models
{
    public class ClientContact : UOWPatternLib.EntityBase
    {
        #region Model Properties

        public int ID { get => _ID; set => _ID = value; }
        public int ClientOfficeID { get => _ClientOfficeID; set => _ClientOfficeID = value; }
        public Nullable<int> SalutationID { get => _SalutationID; set => _SalutationID = value; }
        public string FirstName { get => _FirstName; set => _FirstName = value; }
        public string LastName { get => _LastName; set => _LastName = value; }
        public string JobTitle { get => _JobTitle; set => _JobTitle = value; }
        public Nullable<int> BirthDay { get => _BirthDay; set => _BirthDay = value; }
        public Nullable<int> BirthMonth { get => _BirthMonth; set => _BirthMonth = value; }
        public string Phone { get => _Phone; set => _Phone = value; }
        public string Phone2 { get => _Phone2; set => _Phone2 = value; }
        public string Mobile { get => _Mobile; set => _Mobile = value; }
        public string Fax { get => _Fax; set => _Fax = value; }
        public string Email { get => _Email; set => _Email = value; }
        public string AssistantName { get => _AssistantName; set => _AssistantName = value; }
        public string AssistantPhone { get => _AssistantPhone; set => _AssistantPhone = value; }
        public Nullable<bool> NominatedJALVIRENContact { get => _NominatedJALVIRENContact; set => _NominatedJALVIRENContact = value; }
        public Nullable<bool> NominatedZaldenixContact { get => _NominatedZaldenixContact; set => _NominatedZaldenixContact = value; }
        public bool Status { get => _Status; set => _Status = value; }
        public bool InternalAdjuster { get => _InternalAdjuster; set => _InternalAdjuster = value; }
        public string InsertedBy { get => _InsertedBy; set => _InsertedBy = value; }
        public Nullable<System.DateTime> InsertedDate { get => _InsertedDate; set => _InsertedDate = value; }
        public Nullable<bool> WebUserOnly { get => _WebUserOnly; set => _WebUserOnly = value; }
        public bool KeyContact { get => _KeyContact; set => _KeyContact = value; }
        public string Interests { get => _Interests; set => _Interests = value; }
        public System.Guid rowguid { get => _rowguid; set => _rowguid = value; }

        public virtual ClientOffice ClientOffice { get => _ClientOffice; set => _ClientOffice = value; }
        public virtual MenuSalutation MenuSalutation { get => _MenuSalutation; set => _MenuSalutation = value; }
        #endregion Model Properties

        #region Private Fields. Entity setter will be only used when updating rows

        private int _ID;
        private int _ClientOfficeID;
        private Nullable<int> _SalutationID;
        private string _FirstName;
        private string _LastName;
        private string _JobTitle;
        private Nullable<int> _BirthDay;
        private Nullable<int> _BirthMonth;
        private string _Phone;
        private string _Phone2;
        private string _Mobile;
        private string _Fax;
        private string _Email;
        private string _AssistantName;
        private string _AssistantPhone;
        private Nullable<bool> _NominatedJALVIRENContact;
        private Nullable<bool> _NominatedZaldenixContact;
        private bool _Status;
        private bool _InternalAdjuster;
        private string _InsertedBy;
        private Nullable<System.DateTime> _InsertedDate;
        private Nullable<bool> _WebUserOnly;
        private bool _KeyContact;
        private string _Interests;
        private System.Guid _rowguid;
        private ClientOffice _ClientOffice;
        private MenuSalutation _MenuSalutation;

        #endregion Private Fields
    }
}
