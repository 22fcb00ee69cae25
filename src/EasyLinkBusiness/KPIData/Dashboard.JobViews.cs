using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.KPIData
{
    public partial class Dashboard
    {
        /// <summary>
        /// The jobs that pass every filter, read without tracking
        /// </summary>
        private static List<EHAJobView> GetEHAJobViews(params Expression<Func<EHAJobView, bool>>[] filters)
        {
            using (var uow = new UnitOfWorkMC())
            {
                IQueryable<EHAJobView> query = new JobRepository(uow).GetQuery().AsNoTracking();
                foreach (var filter in filters)
                    query = query.Where(filter);
                return query.ToList();
            }
        }
    }
}
