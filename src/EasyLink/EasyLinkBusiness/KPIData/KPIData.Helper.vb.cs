using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using EasyLinkGlobals;
using EasyLinkBusiness;
using EasyLinkBusiness.DataAccess;
using EasyLinkBusiness.DataAccess.Repository;
using EasyLinkBusiness.DataAccess.Repository.EasyBuild;
using EasyLinkBusiness.DataAccess.Repository.KPI;
using EasyLinkBusiness.DataAccess.Repository.Job;
using EasyLinkBusiness.Models;

namespace EasyLinkBusiness.KPIData
{
	public partial class Dashboard
	{
		private partial class LostWorks
		{

			public static int GetLostJobReportStats(ref Dashboard.KPIRecord KPIReport, DateTime startDate, DateTime endDate, int clientIDEx, int vendorID, EasyLinkGlobals.Enums.KPIFrequency freq, int groupIDEx)
			{
				int result;
				int? groupID = groupIDEx;
				int? clientID = clientIDEx;
				if (groupIDEx == 0)
				{
					groupID = null;
				}
				if (clientIDEx == 0)
				{
					clientID = null;
				}
				using (EasyLinkBusiness.DataAccess.UnitOfWorkMC UOW = new EasyLinkBusiness.DataAccess.UnitOfWorkMC())
				{
					EasyLinkBusiness.DataAccess.Repository.KPI.KPIRepository KPIRepo = new EasyLinkBusiness.DataAccess.Repository.KPI.KPIRepository(UOW);
					EasyLinkBusiness.DataAccess.Repository.Job.JobRepository JobRepo = new EasyLinkBusiness.DataAccess.Repository.Job.JobRepository(UOW);
					EasyLinkBusiness.DataAccess.Repository.EasyBuild.CompanyRepository CompanyRepo = new EasyLinkBusiness.DataAccess.Repository.EasyBuild.CompanyRepository(UOW);
					KPIReport.CompanyID = CompanyRepo.GetCompanyIDByClientCompanyID((clientID != null) ? clientID.Value : 0);
					IQueryable<EasyLinkBusiness.Models.EHAJobView> source = null;
					if (KPIReport.KPIID == 19)
					{
						source = JobRepo.GetQueryScheduledLostReportSource(startDate, endDate, clientID, groupID);
					}
					else if (KPIReport.KPIID == 20)
					{
						source = JobRepo.GetQueryEmergencyLostReportSource(startDate, endDate, clientID, groupID);
					}
					else
					{
						throw new InvalidOperationException("Report function not valid for this KPI: " + KPIReport.KPIID.ToString());
					}
					List<EasyLinkBusiness.Models.EHAJobView> JobList = source.ToList<EasyLinkBusiness.Models.EHAJobView>();
					decimal? target = null;
					if (clientID != null)
					{
						ClientKPI kpi = new ClientKPI(KPIReport.KPIID, clientID.Value);
						kpi.Load();
						target = kpi.Target;
					}
					KPIReport.ReportStatistics = new List<Dashboard.KPIReportItem>();
					int count = JobList.Count;
					KPIReport.ReportStatistics.Add(new Dashboard.KPIReportItem
					{
						ItemType = "Full Range",
						Label = "Across Full Selected Range",
						ItemCount = new int?(count),
						PercentOfTotalOrTarget = target,
						KPIMeasure = new decimal(count)
					});
					foreach (var entry in (from n in JobList
					group n by n.JobTypeID into a
					select new
					{
						JobTypeID = (a.Key != null) ? a.Key.Value : 0,
						Total = a.Count((EasyLinkBusiness.Models.EHAJobView x) => x.ID != 0)
					}).ToList())
					{
						string code;
						EasyLinkBusiness.Models.MenuEHAJobType jobType = JobRepo.GetJobTypeByID(entry.JobTypeID);
						if (jobType != null)
						{
							code = jobType.Code;
						}
						else
						{
							code = "NO JOB TYPE";
						}
						KPIReport.ReportStatistics.Add(new Dashboard.KPIReportItem
						{
							ItemType = "Job Type",
							Label = code,
							ItemCount = new int?(entry.Total),
							PercentOfTotalOrTarget = new decimal((double)entry.Total / (double)count),
							KPIMeasure = Conversions.ToDecimal(Interaction.IIf((entry.Total == 0), 0, (double)JobList.Where(((EasyLinkBusiness.Models.EHAJobView n) => ((n.JobTypeID != null) ? n.JobTypeID.Value : 0) == entry.JobTypeID && ((n.JSCH_Ind != null) ? n.JSCH_Ind.Value : false) == (entry.JobTypeID == (int)Enums.JobType.PlannedLost) && n.ID != 0)).Count<EasyLinkBusiness.Models.EHAJobView>() / (double)entry.Total))
						});
					}
					List<Dashboard.KPIReportItem> ReportData = null;
					switch (freq)
					{
					case EasyLinkGlobals.Enums.KPIFrequency.Daily:
						ReportData = (from n in JobList
						group n by n.JRCVD_DateTime.GetValueOrDefault().Date into a
						select new
						{
							RxDate = a.FirstOrDefault<EasyLinkBusiness.Models.EHAJobView>().JRCVD_DateTime.GetValueOrDefault().Date,
							Total = a.Count((EasyLinkBusiness.Models.EHAJobView x) => x.ID != 0)
						}).OrderBy(x => x.RxDate).ToList().Select(n =>
						{
							DateTime rxDate = n.RxDate;
							return new Dashboard.KPIReportItem
							{
								ItemType = "Day",
								Label = n.RxDate.ToString(DTFormat.ShortDate),
								ItemCount = new int?(n.Total),
								PercentOfTotalOrTarget = ((target == null || decimal.ToInt32(target.Value) == 0) ? new decimal?(new decimal((double)n.Total / (double)count)) : new decimal?(new decimal((double)n.Total / (double)decimal.ToInt32(target.Value)))),
								KPIMeasure = Conversions.ToDecimal(Interaction.IIf(count == 0, 0, (double)JobList.Where(((EasyLinkBusiness.Models.EHAJobView x) => ((x.JSCH_Ind != null) ? x.JSCH_Ind.Value : false) == true && x.JRCVD_DateTime.GetValueOrDefault().Date == n.RxDate)).Count<EasyLinkBusiness.Models.EHAJobView>() / (double)n.Total))
							};
						}).ToList<Dashboard.KPIReportItem>();
						break;
					case EasyLinkGlobals.Enums.KPIFrequency.Weekly:
						ReportData = (from n in JobList
						group n by Dashboard.GetISOWeek(n.JRCVD_DateTime.GetValueOrDefault()) into a
						let firstDate = a.FirstOrDefault<EasyLinkBusiness.Models.EHAJobView>().JRCVD_DateTime.GetValueOrDefault().Date
						select new
						{
							RxDate = firstDate.AddDays((double)(Conversions.ToInteger(Interaction.IIf(firstDate.DayOfWeek == DayOfWeek.Sunday, 7, firstDate.DayOfWeek)) * -1)).AddDays(7.0),
							Total = a.Count((EasyLinkBusiness.Models.EHAJobView x) => x.ID != 0)
						}).OrderBy(x => x.RxDate).ToList().Select(n =>
						{
							DateTime rxDate = n.RxDate;
							return new Dashboard.KPIReportItem
							{
								ItemType = "Week",
								Label = "Week " + GeneralStatic.GetISOWeek(rxDate).ToString(),
								ItemCount = new int?(n.Total),
								PercentOfTotalOrTarget = ((target == null || decimal.ToInt32(target.Value) == 0) ? new decimal?(new decimal((double)n.Total / (double)count)) : new decimal?(new decimal((double)n.Total / (double)decimal.ToInt32(target.Value)))),
								KPIMeasure = Conversions.ToDecimal(Interaction.IIf(count == 0, 0, (double)JobList.Where(delegate(EasyLinkBusiness.Models.EHAJobView x)
								{
									bool? jsch_Ind = x.JSCH_Ind;
									return jsch_Ind.GetValueOrDefault() == true && jsch_Ind != null && x.JRCVD_DateTime.GetValueOrDefault().Date >= n.RxDate.AddDays(-6.0) && x.JRCVD_DateTime.GetValueOrDefault().Date <= n.RxDate;
								}).Count<EasyLinkBusiness.Models.EHAJobView>() / (double)n.Total))
							};
						}).ToList<Dashboard.KPIReportItem>();
						break;
					case EasyLinkGlobals.Enums.KPIFrequency.Monthly:
						ReportData = (from n in JobList
						group n by new
						{
							n.JRCVD_DateTime.GetValueOrDefault().Year,
							Month = n.JRCVD_DateTime.GetValueOrDefault().Month
						} into a
						select new
						{
							RxDate = a.FirstOrDefault<EasyLinkBusiness.Models.EHAJobView>().JRCVD_DateTime.GetValueOrDefault().Date,
							Total = a.Count((EasyLinkBusiness.Models.EHAJobView x) => x.ID != 0)
						}).OrderBy(x => x.RxDate).ToList().Select(n =>
						{
							DateTime rxDate = n.RxDate;
							return new Dashboard.KPIReportItem
							{
								ItemType = "Month",
								Label = n.RxDate.ToString("MMM yyyy"),
								ItemCount = new int?(n.Total),
								PercentOfTotalOrTarget = ((target == null || decimal.ToInt32(target.Value) == 0) ? new decimal?(new decimal((double)n.Total / (double)count)) : new decimal?(new decimal((double)n.Total / (double)decimal.ToInt32(target.Value)))),
								KPIMeasure = Conversions.ToDecimal(Interaction.IIf(count == 0, 0, (double)JobList.Where(delegate(EasyLinkBusiness.Models.EHAJobView x)
								{
									bool? jsch_Ind = x.JSCH_Ind;
									return jsch_Ind.GetValueOrDefault() == true && jsch_Ind != null && x.JRCVD_DateTime.GetValueOrDefault().Date.Year == n.RxDate.Year && x.JRCVD_DateTime.GetValueOrDefault().Date.Month == n.RxDate.Month;
								}).Count<EasyLinkBusiness.Models.EHAJobView>() / (double)n.Total))
							};
						}).ToList<Dashboard.KPIReportItem>();
						break;
					case EasyLinkGlobals.Enums.KPIFrequency.Quarterly:
						ReportData = (from n in JobList
						group n by new
						{
							n.JRCVD_DateTime.GetValueOrDefault().Year,
							Quarter = Dashboard.GetQuarter(n.JRCVD_DateTime.GetValueOrDefault().Month)
						} into a
						let firstDate = a.FirstOrDefault<EasyLinkBusiness.Models.EHAJobView>().JRCVD_DateTime.GetValueOrDefault().Date
						select new
						{
							RxDate = firstDate,
							Total = a.Count((EasyLinkBusiness.Models.EHAJobView x) => x.ID != 0)
						}).OrderBy(x => x.RxDate).ToList().Select(n =>
						{
							DateTime rxDate = n.RxDate;
							return new Dashboard.KPIReportItem
							{
								ItemType = "Quarter",
								Label = "Q" + Dashboard.GetQuarter(rxDate.Month).ToString() + " " + rxDate.Year.ToString(),
								ItemCount = new int?(n.Total),
								PercentOfTotalOrTarget = ((target == null || decimal.ToInt32(target.Value) == 0) ? new decimal?(new decimal((double)n.Total / (double)count)) : new decimal?(new decimal((double)n.Total / (double)decimal.ToInt32(target.Value)))),
								KPIMeasure = Conversions.ToDecimal(Interaction.IIf(count == 0, 0, (double)JobList.Where(delegate(EasyLinkBusiness.Models.EHAJobView x)
								{
									bool? jsch_Ind = x.JSCH_Ind;
									return jsch_Ind.GetValueOrDefault() == true && jsch_Ind != null && x.JRCVD_DateTime.GetValueOrDefault().Year == rxDate.Year && Dashboard.GetQuarter(x.JRCVD_DateTime.GetValueOrDefault().Month) == Dashboard.GetQuarter(rxDate.Month);
								}).Count<EasyLinkBusiness.Models.EHAJobView>() / (double)n.Total))
							};
						}).ToList<Dashboard.KPIReportItem>();
						break;
					}
					KPIReport.ReportStatistics.AddRange(ReportData);
					List<Dashboard.KPIReportItem> ReportData2 = JobList.Join(UOW.context<EasyLinkBusiness.Models.EasyBuildCoreEntities>().MenuCountryStateCitySuburb.DefaultIfEmpty<EasyLinkBusiness.Models.MenuCountryStateCitySuburb>(), (EasyLinkBusiness.Models.EHAJobView tq) => tq.SuburbID, (EasyLinkBusiness.Models.MenuCountryStateCitySuburb s) => (int?)s.ID, (EasyLinkBusiness.Models.EHAJobView tq, EasyLinkBusiness.Models.MenuCountryStateCitySuburb s) => new { tq = tq, s = s })
						.Join(UOW.context<EasyLinkBusiness.Models.EasyBuildCoreEntities>().MenuZone.DefaultIfEmpty<EasyLinkBusiness.Models.MenuZone>(), a => a.s.ZoneID, (EasyLinkBusiness.Models.MenuZone Z) => (int?)Z.ID, (a, Z) => new { ID = a.tq.ID, Name = Z.Name })
						.GroupBy(n => n.Name)
						.Select(a => new
						{
							Name = a.FirstOrDefault().Name,
							Total = a.Count(x => x.ID != 0)
						}).ToList()
						.Select(n => new Dashboard.KPIReportItem
						{
							ItemType = "Zone",
							Label = n.Name,
							ItemCount = new int?(n.Total),
							PercentOfTotalOrTarget = new decimal((double)n.Total / (double)count)
						}).ToList<Dashboard.KPIReportItem>();
					KPIReport.ReportStatistics.AddRange(ReportData2);
				}
				result = 1;
				return result;
			}
		}
	}
}
