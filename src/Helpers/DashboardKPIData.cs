using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.Validation;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq.Expressions;
using EasyLinkBusiness.Models;
using System.ComponentModel.Design;

namespace EasyLinkBusiness.KPIData
{
    public partial class Dashboard
    {
        private partial class QuotedWorks
        {
            public List<JobKPIStat> JobTypeCompletedCount()
            {
                using (var C = new MyUnitOfWork())
                {
                  return  (from n in C.GetQuery<EHAJobView>()
                              group n by n.JobTypeID into a
                              select new JobKPIStat { JobTypeID = a.Key??0, Count =  a.Count(x => x.ID != 0) } ).ToList();

                }
            }

            public List<DateKPIStat> JobReceivedDateCount()
            {
                using (var C = new MyUnitOfWork())
                {
                    return (from n in C.GetQuery<EHAJobView>()
                            group n by n.JRCVD_DateTime.GetValueOrDefault().Date into a
                            select new DateKPIStat { RxDate = a.FirstOrDefault().JRCVD_DateTime.GetValueOrDefault().Date, Count = a.Count(x => x.ID != 0) }).OrderBy(x => x.RxDate).ToList();
                }
            }

            public List<DateKPIStat> JobReceivedDateCountByWeek()
            {
                using (var C = new MyUnitOfWork())
                {
                    return (from n in C.GetQuery<EHAJobView>()
                            group n by Dashboard.GetISOWeek(n.JRCVD_DateTime.GetValueOrDefault()) into a
                            select new DateKPIStat { RxDate = a.FirstOrDefault().JRCVD_DateTime.GetValueOrDefault().Date.AddDays((a.FirstOrDefault().JRCVD_DateTime.GetValueOrDefault().Date.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)a.FirstOrDefault().JRCVD_DateTime.GetValueOrDefault().Date.DayOfWeek) * -1).AddDays(7), Count = a.Count(x => x.ID != 0) }).OrderBy(x => x.RxDate).ToList();
                }
            }

            public List<DateKPIStat> JobReceivedDateCountByMonth()
            {
                using (var C = new MyUnitOfWork())
                {
                    return (from n in C.GetQuery<EHAJobView>()
                            group n by new { n.JRCVD_DateTime.GetValueOrDefault().Year, n.JRCVD_DateTime.GetValueOrDefault().Month } into a
                            select new DateKPIStat { RxDate = a.FirstOrDefault().JRCVD_DateTime.GetValueOrDefault().Date, Count = a.Count(x => x.ID != 0) }).OrderBy(x => x.RxDate).ToList();
                }
            }

            public List<DateKPIStat> JobReceivedDateCountByQuarter()
            {
                using (var C = new MyUnitOfWork())
                {
                    return (from n in C.GetQuery<EHAJobView>()
                            group n by new { n.JRCVD_DateTime.GetValueOrDefault().Year, Quarter = Dashboard.GetQuarter(n.JRCVD_DateTime.GetValueOrDefault().Month) } into a
                            select new DateKPIStat { RxDate = a.FirstOrDefault().JRCVD_DateTime.GetValueOrDefault().Date.AddDays((int)a.FirstOrDefault().JRCVD_DateTime.GetValueOrDefault().Date.DayOfWeek * -1).AddDays(7), Count = a.Count(x => x.ID != 0) }).OrderBy(x => x.RxDate).ToList();
                }
            }

            public List<DateKPIStat> SuburdOriginKPI()
            {
                using (var C = new MyUnitOfWork())
                {
                    var Result = (from tq in C.GetQuery<EHAJobView>()
                                  join s in C.GetQuery<MenuCountryStateCitySuburb>() on tq.SuburbID equals s.ID
                                  join Z in C.GetQuery<MenuZone>() on s.ZoneID equals Z.ID
                                  select new { ID = tq.ID, Name = Z.Name })
                                  .GroupBy(n => n.Name).Select(n => new DateKPIStat { Name = n.FirstOrDefault().Name, Count = n.Count(x => x.ID != 0) }).ToList();
                    return Result;
                }
            }

            public List<JobKPIStat> SuburdOriginByJobTypeKPI()
            {
                using (var C = new MyUnitOfWork())
                {

                    return (from tq in C.GetQuery<EHAJobView>()
                            join s in C.GetQuery<MenuCountryStateCitySuburb>() on tq.SuburbID equals s.ID
                            join Z in C.GetQuery<MenuZone>() on s.ZoneID equals Z.ID
                            select new { t = tq, Name = Z.Name })
                                  .Select(n => new { n.t, n.Name })
                       .GroupBy(n => n.t.JobTypeID).Select(n => new JobKPIStat   { JobTypeID = n.Key ?? 0, Count = n.Count(x => x.t.ID != 0) }).ToList();
 
               }
            }

            public List<DateKPIStat> JobReceivedDateCountForQT()
            {
                using (var C = new MyUnitOfWork())
                {
                    return (from n in C.GetQuery<EHAJobView>()
                            group n by n.JRCVD_DateTime.GetValueOrDefault().Date into a
                            select new DateKPIStat { RxDate = a.FirstOrDefault().JRCVD_DateTime.GetValueOrDefault().Date, Count = a.Count(x => x.ID != 0) }).OrderBy(x => x.RxDate).ToList();
                }
            }

            public List<DateKPIStat> SuburdOriginKPIForQT()
            {
                using (var C = new MyUnitOfWork())
                {
                    var Result = (from tq in C.GetQuery<EHAJobView>()
                                  join s in C.GetQuery<MenuCountryStateCitySuburb>() on tq.SuburbID equals s.ID
                                  join Z in C.GetQuery<MenuZone>() on s.ZoneID equals Z.ID
                                  select new { ID = tq.ID, Name = Z.Name })
                                  .GroupBy(n => n.Name).Select(n => new DateKPIStat { Name = n.FirstOrDefault().Name, Count = n.Count(x => x.ID != 0) }).ToList();
                    return Result;
                }
            }
        }

    }
}
