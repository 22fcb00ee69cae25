using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository;
using EasyLinkBusiness.DataAccess.Repository.KPI;
using EasyLinkBusiness.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace EasyLinkBusiness.KPIData
{
    public partial class Dashboard
    {
        private partial class QuotedWorks
        {
            public static int GetQuoteInTimeRate(Dashboard.KPIRecord dispatch, ref Dashboard.KPIRecord QuoteInTimeRate)
            {
                Dates date = new Dates();
                date.Load();
                using (UnitOfWorkMC unitOfWorkMC = new UnitOfWorkMC())
                {
                    KPIRepository kpiRepository = new KPIRepository(unitOfWorkMC);
                    DateTime yearStart = date.YearStart.AddMonths(-1);
                    List<DateTime> allValues = (
                        from JV in kpiRepository.GetQuotedWorksProvidedQuoteInTimeBaseQuery(dispatch.ClientCompanyID, new int?(dispatch.GroupID), new int?(dispatch.SuburbCategoryID))
                        where JV.JRCVD_DateTime.HasValue && JV.JRCVD_DateTime.Value >= yearStart && JV.JRCVD_DateTime.Value < date.Tomorrow
                        select JV.JRCVD_DateTime.Value).ToList<DateTime>();
                    Dashboard.CalculateMetrics(allValues, ref QuoteInTimeRate, dispatch, false);
                    QuoteInTimeRate.IsReliant = false;
                    QuoteInTimeRate.HasValues = true;
                }
                return 1;
            }
        }
    }
}
