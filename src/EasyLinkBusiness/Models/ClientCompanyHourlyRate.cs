using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.Core.Objects.DataClasses;

namespace EasyLinkBusiness.Models
{
    public class ClientCompanyHourlyRate : UOWPatternLib.EntityBase
    {
        #region Model Properties

        public int ID { get => _ID; set => _ID = value; }
        public int ClientCompanyID { get => _ClientCompanyID; set => _ClientCompanyID = value; }
        public int CompanyID { get => _CompanyID; set => _CompanyID = value; }
        public int JobTypeGroupID { get => _JobTypeGroupID; set => _JobTypeGroupID = value; }
        public decimal InHoursHourlyRate { get => _InHoursHourlyRate; set => _InHoursHourlyRate = value; }
        public decimal OutHoursHourlyRate { get => _OutHoursHourlyRate; set => _OutHoursHourlyRate = value; }
        public decimal PublicHolidayHourlyRate { get => _PublicHolidayHourlyRate; set => _PublicHolidayHourlyRate = value; }
        public int InsertedByID { get => _InsertedByID; set => _InsertedByID = value; }
        public DateTime InsertedDate { get => _InsertedDate; set => _InsertedDate = value; }

        public virtual Employees Employees { get => _Employees; set => _Employees = value; }
        public virtual MenuJobTypeGroup MenuJobTypeGroup { get => _MenuJobTypeGroup; set => _MenuJobTypeGroup = value; }
        public virtual Company Company { get => _Company; set => _Company = value; }
        public virtual ClientCompany ClientCompany { get => _ClientCompany; set => _ClientCompany = value; }

        #endregion Model Properties

        #region Private Fields. Entity setter will be only used when updating rows

        private int _ID;
        private int _ClientCompanyID;
        private int _CompanyID;
        private int _JobTypeGroupID;
        private decimal _InHoursHourlyRate;
        private decimal _OutHoursHourlyRate;
        private decimal _PublicHolidayHourlyRate;
        private int _InsertedByID;
        private DateTime _InsertedDate;
        private Employees _Employees;
        private MenuJobTypeGroup _MenuJobTypeGroup;
        private Company _Company;
        private ClientCompany _ClientCompany;
        #endregion Private Fields
    }
}
