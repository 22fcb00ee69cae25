using System;
using System.Data.Entity;
using System.Linq;
using EasyLinkBusiness.DataAccess;

namespace EasyLinkBusiness.KPIData
{
    /// <summary>
    /// Read-only queries over whichever EasyLink context holds the entity
    /// </summary>
    public class MyUnitOfWork : IDisposable
    {
        private readonly UnitOfWorkMC mUnitOfWork = new UnitOfWorkMC();

        public IQueryable<T> GetQuery<T>() where T : class
        {
            return mUnitOfWork.contextFor<T>().Set<T>().AsNoTracking();
        }

        public void Dispose()
        {
            mUnitOfWork.Dispose();
        }
    }

    public class DateKPIStat
    {
        public DateTime RxDate { get; set; }
        public string Name { get; set; }
        public int Count { get; set; }
    }

    public class JobKPIStat
    {
        public int JobTypeID { get; set; }
        public int Count { get; set; }
    }
}
