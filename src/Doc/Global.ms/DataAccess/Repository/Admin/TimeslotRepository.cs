using EasyLinkBusiness.Models;
using System;
using System.Linq;
using UOWPatternLib;

namespace EasyLinkBusiness.DataAccess.Repository.Admin
{
    public class TimeslotRepository : RepositoryMS<EHATimeslot>
    {
        public TimeslotRepository(UOWPatternLib.MultiContextUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        #region public IQueryables

        public override EHATimeslot getEntityByID(int id)
        {
            return this.GetQueryByID(id).FirstOrDefault();
        }

        public override IQueryable<EHATimeslot> GetQueryByID(int id)
        {
            return this.GetQuery().Where(_t => _t.ID == id);
        }

        #region protected internal IQueryables

        protected internal IQueryable<EHATimeslot> GetQuery()
        {
            return Context<EasyLinkEntities>().EHATimeslot.Select(_t => _t);
        }

        protected internal IQueryable<EHATimeslot> FindTimeslot(TimeSpan appointment)
        {
            var ticks = appointment.Ticks;

            //Are there any general timeslots
            if (FindTimeslotAggressive(ticks).Any())
            {
                return FindTimeslotAggressive(ticks);
            }
            else
            {
                return this.GetQuery()
                            .OrderBy(t => t.StartTime)
                            .Where(t => 
                                t.Status && t.StartTime <= ticks && t.EndTime > ticks);
            }
        }

        /// <summary>
        /// Attempts to find general timeslots. Returns empty queryable with zero results if no general timeslot found.
        /// </summary>
        /// <param name="ticks"></param>
        /// <returns></returns>
        private IQueryable<EHATimeslot> FindTimeslotAggressive(long ticks)
        {
            return this.GetQuery().Where(t => t.Status && t.StartTime == ticks);
        }

        #endregion

        #endregion
    }
}
