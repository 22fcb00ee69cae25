using System;
using System.Linq;
using UOWPatternLib;
using EasyLinkBusiness;
using System.Linq.Expressions;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.DataAccess.Repository.EasyBuild
{
    public class PublicHolidayRepository : RepositoryMS<Models.PublicHoliday>
    {
        public PublicHolidayRepository(MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #region Get Methods

        public override Models.PublicHoliday getEntityByID(int id)
        {
            return GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<Models.PublicHoliday> GetQueryByID(int id)
        {
            return this.GetQuery().Where(p => p.ID == id);
        }

        protected internal IQueryable<Models.PublicHoliday> GetQuery()
        {
            return Context<EasyBuildCoreEntities>().PublicHoliday.Select(_p => _p);
        }

        protected internal IQueryable<Models.PublicHoliday> GetQueryByDateRange(DateTime startDate, DateTime endDate)
        {
            DateTime fixedEndDate = new DateTime(endDate.Year, endDate.Month, endDate.Day).AddDays(1);
            var phQ = GetQuery().Where(p => p.HolidayDate > startDate && p.HolidayDate < fixedEndDate);
            return phQ;
        }

        protected internal IQueryable<Models.PublicHoliday> GetQueryByDateRange(DateTime? startDate, DateTime? endDate)
        {
            var phQ = GetQuery();
            if (startDate.HasValue)
            {
                phQ = phQ.Where(ph => ph.HolidayDate > startDate.Value);
            }
            if (endDate.HasValue)
            {
                var fixedEndDate = new DateTime(endDate.Value.Year, endDate.Value.Month, endDate.Value.Day).AddDays(1);
                phQ = phQ.Where(ph => ph.HolidayDate < fixedEndDate);
            }
            return phQ;
        }

        #endregion
        #region Attach and Deattach Methods

        #endregion
    }
}
